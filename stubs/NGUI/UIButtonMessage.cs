// Replacement for the NGUI library's UIButtonMessage: when its object gets the input message that
// matches trigger (OnClick(), OnHover(bool), OnPress(bool)), and it is enabled, it
// sends functionName to target (its own object when target is null) with its object as argument.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
	}

	public GameObject target;

	public string functionName;

	public Trigger trigger = Trigger.OnClick;

	private void OnHover(bool isOver)
	{
		if (enabled && ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut)))
		{
			Send();
		}
	}

	private void OnPress(bool isPressed)
	{
		if (enabled && isPressed && trigger == Trigger.OnPress)
		{
			Send();
		}
	}

	private void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick)
		{
			Send();
		}
	}

	private void Send()
	{
		if (string.IsNullOrEmpty(functionName))
		{
			return;
		}
		GameObject receiver = target != null ? target : gameObject;
		receiver.SendMessage(functionName, gameObject);
	}
}
