using UnityEngine;

/// <summary>
/// A button that tells its registered screens when it is pressed, released and clicked, from the
/// UI kit's OnPress and OnClick messages.
/// </summary>
public class MyButton : MonoBehaviour
{
	public delegate void ButtonEvent(MyButton bt);

	private ButtonEvent downEvent;
	private ButtonEvent upEvent;
	private ButtonEvent clickEvent;

	public void registerButtonDownEvent(ButtonEvent e)
	{
		downEvent += e;
	}

	public void registerButtonUpEvent(ButtonEvent e)
	{
		upEvent += e;
	}

	public void registerButtonClickEvent(ButtonEvent e)
	{
		clickEvent += e;
	}

	void OnPress(bool isPressed)
	{
		ButtonEvent e = isPressed ? downEvent : upEvent;
		if (e != null)
		{
			e(this);
		}
	}

	void OnClick()
	{
		if (clickEvent != null)
		{
			clickEvent(this);
		}
	}
}
