/*
 * Stores an AIPlayer reference on a GameObject so other code can read it back from that object.
 */
using UnityEngine; 

public class LinkData : MonoBehaviour
{
	AIPlayer		m_AIPlayer;

	public void SetAIPlayer( AIPlayer aiPlayer )
	{
		m_AIPlayer = aiPlayer;
	}
	
	public AIPlayer GetAIPlayer()
	{
		return m_AIPlayer;
	}

}
