// Stand-in for NGUI's UIWidgetContainer, UIButtonColor and UIButton, with the game's own additions
// (Text, onClickEx, ClickDelegate, onCommonClickEvent with parameter, OnState, onPress, DefaultClickSound).
// A click (UICamera.Notify "OnClick") runs the handlers that are set at that moment. ClickDelegate holds
// the game's own ClickDelegate (a void() delegate declared in src/, which stubs/ cannot name), so it is
// kept as a Delegate and called without arguments.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
	public enum State
	{
		Normal,
		Pressed,
		Disabled,
	}
}

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public UIEventListener.VoidDelegate onClickEx;
	public Delegate ClickDelegate;
	public Action<object> onCommonClickEvent;
	public object parameter;
	public Action<State> OnState;
	public Action<bool> onPress;

	// The sound the game plays for this button; sound keeps state only here.
	public Enum DefaultClickSound;

	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	string mNormalSprite;
	string mText;
	// Off when a script disables the button: NGUI then turns its collider off, so no touch reaches the object.
	internal bool mIsEnabled = true;
	State mState = State.Normal;

	public bool isEnabled
	{
		get { return mIsEnabled && enabled; }
		set
		{
			mIsEnabled = value;
			SetState(value ? State.Normal : State.Disabled);
		}
	}

	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			if (mState == State.Normal) SetSprite(value);
		}
	}

	// The caption, shown by the button's label.
	public string Text
	{
		get { return mText; }
		set
		{
			mText = value;
			UILabel[] labels = GetComponentsInChildren<UILabel>();
			if (labels.Length > 0) labels[0].text = value;
		}
	}

	public void SetChangeDefaultSprite(string spriteName)
	{
		mNormalSprite = spriteName;
		SetSprite(spriteName);
	}

	void OnPress(bool isPressed)
	{
		if (!isEnabled) return;
		SetState(isPressed ? State.Pressed : State.Normal);
		if (onPress != null) onPress(isPressed);
	}

	void OnClick()
	{
		if (!isEnabled) return;
		UIEventListener.VoidDelegate clickEx = onClickEx;
		Delegate click = ClickDelegate;
		Action<object> common = onCommonClickEvent;
		object param = parameter;
		EventDelegate.Execute(onClick);
		if (clickEx != null) clickEx(gameObject);
		if (click != null) click.DynamicInvoke();
		if (common != null) common(param);
	}

	void SetState(State state)
	{
		mState = state;
		string sprite = state == State.Pressed ? pressedSprite : state == State.Disabled ? disabledSprite : mNormalSprite;
		if (!string.IsNullOrEmpty(sprite)) SetSprite(sprite);
		if (OnState != null) OnState(state);
	}

	// The sprite on the button's own object shows its state.
	void SetSprite(string spriteName)
	{
		UISprite sprite = NGUITools.Has<UISprite>(gameObject);
		if (sprite != null) sprite.spriteName = spriteName;
	}
}
