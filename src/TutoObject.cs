/// <summary>
/// On Awake, picks the GameObject array that matches TutoManager's current tutorial type and builds
/// m_Type with one code for each slot. The code is 1 when the name after its first underscore is
/// Tutorial_Explain, 2 for any of the six Tutorial_Balloon suffixes and 3 for Tutorial_Touch. It is
/// 0 for any other name and for empty slots. ENTRY uses m_TutoEntry, while TRADE, TRAIN, RECRUIT,
/// ATTACK and DEFENCE each use their own array. For any other tutorial type m_Type is not assigned.
/// </summary>
public class TutoObject : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject[] m_TutoEntry;
	public UnityEngine.GameObject[] m_TutoTrade;
	public UnityEngine.GameObject[] m_TutoTrain;
	public UnityEngine.GameObject[] m_TutoRecruit;
	public UnityEngine.GameObject[] m_TutoAttack;
	public UnityEngine.GameObject[] m_TutoDefence;
	public UnityEngine.GameObject m_InGamePause;
	/// <summary>
	/// Filled by Awake; index i holds the code for slot i of the array chosen there, so its length
	/// follows that array.
	/// </summary>
	[UnityEngine.HideInInspector]
	public int[] m_Type;
	public TutoObject()
	{
	}
	/// <summary>
	/// Runs once when the component loads, so TutoManager must already report the right tutorial
	/// type by then. A later change of type does not rebuild m_Type.
	/// </summary>
	private void Awake()
	{
		// Scratch values reused on every iteration: the underscore position and the name suffix.
		string text = string.Empty;
		int num = 0;
		// Only one array is classified per Awake; the others are not read.
		if (Singlton<TutoManager>.I.GetTutoType() != eTutoType.ENTRY)
		{
			if (Singlton<TutoManager>.I.GetTutoType() == eTutoType.TRADE)
			{
				// Sized to the chosen array, so an empty array yields an empty m_Type.
				this.m_Type = new int[this.m_TutoTrade.Length];
				int i = 0;
				while (i < this.m_Type.Length)
				{
					if (this.m_TutoTrade[i] != null)
					{
						// When the name has no underscore, IndexOf returns -1 and Substring(0)
						// keeps the whole name. "Trade_Tutorial_Touch" gives index 5 and suffix
						// "Tutorial_Touch", so code 3. A bare "Tutorial_Touch" gives the suffix
						// "Touch" and so maps to 0.
						num = ((UnityEngine.Object)this.m_TutoTrade[i]).name.IndexOf("_");
						text = ((UnityEngine.Object)this.m_TutoTrade[i]).name.Substring(num + 1);
						if (text.Equals("Tutorial_Explain"))
						{
							this.m_Type[i] = 1;
						}
						else if (text.Equals("Tutorial_BalloonTL") || text.Equals("Tutorial_BalloonTC") || text.Equals("Tutorial_BalloonTR") || text.Equals("Tutorial_BalloonBL") || text.Equals("Tutorial_BalloonBC") || text.Equals("Tutorial_BalloonBR"))
						{
							// All six balloon suffixes share code 2. A new suffix has to be added
							// in each of the six branches, or it falls to 0.
							this.m_Type[i] = 2;
						}
						else if (text.Equals("Tutorial_Touch"))
						{
							this.m_Type[i] = 3;
						}
						else
						{
							this.m_Type[i] = 0;
						}
					}
					else
					{
						// Empty slots get 0 like unknown names, which keeps m_Type index-aligned
						// with the array.
						this.m_Type[i] = 0;
					}
					i++;
				}
			}
			else if (Singlton<TutoManager>.I.GetTutoType() == eTutoType.TRAIN)
			{
				// Same classification as the TRADE branch, applied to m_TutoTrain.
				this.m_Type = new int[this.m_TutoTrain.Length];
				int i = 0;
				while (i < this.m_Type.Length)
				{
					if (this.m_TutoTrain[i] != null)
					{
						num = ((UnityEngine.Object)this.m_TutoTrain[i]).name.IndexOf("_");
						text = ((UnityEngine.Object)this.m_TutoTrain[i]).name.Substring(num + 1);
						if (text.Equals("Tutorial_Explain"))
						{
							this.m_Type[i] = 1;
						}
						else if (text.Equals("Tutorial_BalloonTL") || text.Equals("Tutorial_BalloonTC") || text.Equals("Tutorial_BalloonTR") || text.Equals("Tutorial_BalloonBL") || text.Equals("Tutorial_BalloonBC") || text.Equals("Tutorial_BalloonBR"))
						{
							this.m_Type[i] = 2;
						}
						else if (text.Equals("Tutorial_Touch"))
						{
							this.m_Type[i] = 3;
						}
						else
						{
							this.m_Type[i] = 0;
						}
					}
					else
					{
						this.m_Type[i] = 0;
					}
					i++;
				}
			}
			else if (Singlton<TutoManager>.I.GetTutoType() == eTutoType.RECRUIT)
			{
				// Same classification, applied to m_TutoRecruit.
				this.m_Type = new int[this.m_TutoRecruit.Length];
				int i = 0;
				while (i < this.m_Type.Length)
				{
					if (this.m_TutoRecruit[i] != null)
					{
						num = ((UnityEngine.Object)this.m_TutoRecruit[i]).name.IndexOf("_");
						text = ((UnityEngine.Object)this.m_TutoRecruit[i]).name.Substring(num + 1);
						if (text.Equals("Tutorial_Explain"))
						{
							this.m_Type[i] = 1;
						}
						else if (text.Equals("Tutorial_BalloonTL") || text.Equals("Tutorial_BalloonTC") || text.Equals("Tutorial_BalloonTR") || text.Equals("Tutorial_BalloonBL") || text.Equals("Tutorial_BalloonBC") || text.Equals("Tutorial_BalloonBR"))
						{
							this.m_Type[i] = 2;
						}
						else if (text.Equals("Tutorial_Touch"))
						{
							this.m_Type[i] = 3;
						}
						else
						{
							this.m_Type[i] = 0;
						}
					}
					else
					{
						this.m_Type[i] = 0;
					}
					i++;
				}
			}
			else if (Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK)
			{
				// Same classification, applied to m_TutoAttack.
				this.m_Type = new int[this.m_TutoAttack.Length];
				int i = 0;
				while (i < this.m_Type.Length)
				{
					if (this.m_TutoAttack[i] != null)
					{
						num = ((UnityEngine.Object)this.m_TutoAttack[i]).name.IndexOf("_");
						text = ((UnityEngine.Object)this.m_TutoAttack[i]).name.Substring(num + 1);
						if (text.Equals("Tutorial_Explain"))
						{
							this.m_Type[i] = 1;
						}
						else if (text.Equals("Tutorial_BalloonTL") || text.Equals("Tutorial_BalloonTC") || text.Equals("Tutorial_BalloonTR") || text.Equals("Tutorial_BalloonBL") || text.Equals("Tutorial_BalloonBC") || text.Equals("Tutorial_BalloonBR"))
						{
							this.m_Type[i] = 2;
						}
						else if (text.Equals("Tutorial_Touch"))
						{
							this.m_Type[i] = 3;
						}
						else
						{
							this.m_Type[i] = 0;
						}
					}
					else
					{
						this.m_Type[i] = 0;
					}
					i++;
				}
			}
			else if (Singlton<TutoManager>.I.GetTutoType() == eTutoType.DEFENCE)
			{
				// Same classification, applied to m_TutoDefence.
				this.m_Type = new int[this.m_TutoDefence.Length];
				int i = 0;
				while (i < this.m_Type.Length)
				{
					if (this.m_TutoDefence[i] != null)
					{
						num = ((UnityEngine.Object)this.m_TutoDefence[i]).name.IndexOf("_");
						text = ((UnityEngine.Object)this.m_TutoDefence[i]).name.Substring(num + 1);
						if (text.Equals("Tutorial_Explain"))
						{
							this.m_Type[i] = 1;
						}
						else if (text.Equals("Tutorial_BalloonTL") || text.Equals("Tutorial_BalloonTC") || text.Equals("Tutorial_BalloonTR") || text.Equals("Tutorial_BalloonBL") || text.Equals("Tutorial_BalloonBC") || text.Equals("Tutorial_BalloonBR"))
						{
							this.m_Type[i] = 2;
						}
						else if (text.Equals("Tutorial_Touch"))
						{
							this.m_Type[i] = 3;
						}
						else
						{
							this.m_Type[i] = 0;
						}
					}
					else
					{
						this.m_Type[i] = 0;
					}
					i++;
				}
			}
		}
		else
		{
			// ENTRY path. Its name rules must stay in step with the five branches above, because
			// each branch repeats the same string checks.
			this.m_Type = new int[this.m_TutoEntry.Length];
			int i = 0;
			while (i < this.m_Type.Length)
			{
				if (this.m_TutoEntry[i] != null)
				{
					num = ((UnityEngine.Object)this.m_TutoEntry[i]).name.IndexOf("_");
					text = ((UnityEngine.Object)this.m_TutoEntry[i]).name.Substring(num + 1);
					if (text.Equals("Tutorial_Explain"))
					{
						this.m_Type[i] = 1;
					}
					else if (text.Equals("Tutorial_BalloonTL") || text.Equals("Tutorial_BalloonTC") || text.Equals("Tutorial_BalloonTR") || text.Equals("Tutorial_BalloonBL") || text.Equals("Tutorial_BalloonBC") || text.Equals("Tutorial_BalloonBR"))
					{
						this.m_Type[i] = 2;
					}
					else if (text.Equals("Tutorial_Touch"))
					{
						this.m_Type[i] = 3;
					}
					else
					{
						this.m_Type[i] = 0;
					}
				}
				else
				{
					this.m_Type[i] = 0;
				}
				i++;
			}
		}
	}
}
