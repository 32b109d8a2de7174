using UnityEngine;

/// <summary>
/// Base of every screen. show creates the UI from prefabName when there is none, runs
/// onInternalUIInit once for each new UI, switches the screen on and plays the UI's show
/// animation; hide plays the hide animation and then switches the screen off.
/// </summary>
public class UIBase : MonoBehaviour
{
	public string prefabName;
	public int uiDepth;
	public bool isAddToUIStack = true;
	public UICreator creator = new UICreator();

	private MonoBehaviour initedUIGetter;

	public virtual void show()
	{
		if (internalGetUIGetter() == null)
		{
			internalCreateUI();
		}
		MonoBehaviour uiGetter = internalGetUIGetter();
		if (uiGetter != initedUIGetter)
		{
			initedUIGetter = uiGetter;
			onInternalUIInit();
		}
		showImp();
		UIShowHideAnimBase anim = uiGetter.GetComponent<UIShowHideAnimBase>();
		if (anim != null)
		{
			// A show that comes while the screen is still hiding keeps the screen on.
			anim.onHideAnimOver = null;
			anim.startShow();
		}
	}

	public virtual void hide()
	{
		MonoBehaviour uiGetter = internalGetUIGetter();
		UIShowHideAnimBase anim = uiGetter == null ? null : uiGetter.GetComponent<UIShowHideAnimBase>();
		if (anim == null)
		{
			hideImp();
			return;
		}
		anim.onHideAnimOver = onHideAnimOver;
		anim.startHide();
	}

	private void onHideAnimOver(UIShowHideAnimBase anim)
	{
		anim.onHideAnimOver = null;
		hideImp();
	}

	public virtual void showImp()
	{
		gameObject.SetActive(true);
	}

	public virtual void hideImp()
	{
		gameObject.SetActive(false);
	}

	protected virtual void internalCreateUI()
	{
	}

	protected virtual MonoBehaviour internalGetUIGetter()
	{
		return null;
	}

	protected virtual void internalSetUIGetterNull()
	{
	}

	/// <summary>
	/// Registers this screen's button handlers on every MyButton of its UI, hidden ones included.
	/// </summary>
	protected virtual void onInternalUIInit()
	{
		foreach (MyButton bt in internalGetUIGetter().GetComponentsInChildren<MyButton>(true))
		{
			registerButtonEvent(bt);
		}
	}

	protected virtual void registerButtonEvent(MyButton bt)
	{
		bt.registerButtonDownEvent(onButtonDown);
		bt.registerButtonUpEvent(onButtonUp);
		bt.registerButtonClickEvent(onButtonClick);
	}

	public virtual void onButtonDown(MyButton bt)
	{
	}

	public virtual void onButtonUp(MyButton bt)
	{
	}

	public virtual void onButtonClick(MyButton bt)
	{
	}

	public void setUIDepth(int depth)
	{
		uiDepth = depth;
	}

	/// <summary>
	/// Turns the colliders of the UI back on, so its buttons take taps.
	/// </summary>
	public void acceptInput()
	{
		foreach (BoxCollider c in internalGetUIGetter().GetComponentsInChildren<BoxCollider>(true))
		{
			c.enabled = true;
		}
	}

	/// <summary>
	/// Null buttons are skipped, so a prefab can leave out buttons that a mode does not use.
	/// </summary>
	public static void AddBtnDelegateEvent(GameObject _btn, UIEventListener.VoidDelegate _btnDelegate)
	{
		if (_btn != null)
		{
			UIEventListener _listener = UIEventListener.Get(_btn);
			_listener.onClick += _btnDelegate;
		}
	}

	public static void RemoveBtnDelegateEvent(GameObject _btn, UIEventListener.VoidDelegate _btnDelegate)
	{
		if (_btn != null)
		{
			UIEventListener _listener = UIEventListener.Get(_btn);
			_listener.onClick -= _btnDelegate;
		}
	}
}
