/*
 * Wraps a PlayerCardDisPlay_s card view as a clickable button that tracks a CardBtn_State: Awake
 * or Init builds the view once, SetState records the state and passes it to the view's select
 * image, and a click hands this button to the onClick delegate.
 */
using UnityEngine;

public class PlayerCardBtn_s : MonoBehaviour {

	public VoidDelegate onClick;

	public PlayerCardDisPlay_s m_card;
	CardBtn_State	m_eState;
	// Use this for initialization
	void Awake () {

		// An already assigned card skips creation, so Init and Awake can both run without building
		// a second view.
		if( m_card != null ) {
			return;
		}

		m_card	= ICreate.Create<PlayerCardDisPlay_s>(this.gameObject, "UI/MLB/TeamManagement/PlayerCard_s");
		m_card.Initialize();
		m_card.gameObject.SetActive(true);
	}

	public void Init() {
		Awake();
	}
	/// <summary>
	/// Raises the click event.
	/// </summary>
	void OnClick () {

		if( onClick != null ) {
			onClick(this);
		}

	}

	public void SetActive(bool bActive) {
		this.gameObject.SetActive(bActive);

		m_card.gameObject.SetActive(bActive);
	}

	public bool IsState(CardBtn_State eState) {
		if( m_eState == eState ) {
			return true;
		}
		return		false;
	}
	public void SetState(CardBtn_State state) {

		m_eState	= state;

		if( state == CardBtn_State.NORMAL ) {
			m_card.SetImage(state,false);
		}

		if( state == CardBtn_State.Lock) {
			m_card.SetImage(state,true);
		}

		if( state == CardBtn_State.SELECT ) {
			m_card.SetImage(state,true);
		}

		if( state == CardBtn_State.Fix ) {

			m_card.SetImage(state,true);
		}
	}


	public delegate	void	VoidDelegate( PlayerCardBtn_s go );
}
