// Stand-in for the NGUI-style UI kit: widgets keep their state for the host to print, a tap arrives
// as the OnPress and OnClick messages, and Localization reads Resources/Localization.txt.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);

	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
	public UIAtlas atlas;

	/// <summary>
	/// Sizes are not kept: nothing here draws.
	/// </summary>
	public void SetDimensions(int w, int h)
	{
	}
}

public class UISpriteData
{
	public string name;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Disabled
	}

	/// <summary>
	/// The state only tints the button, which nothing here draws.
	/// </summary>
	public void SetState(State state, bool instant)
	{
	}
}

/// <summary>
/// A disabled button turns its collider off, so taps no longer reach it.
/// </summary>
public class UIButton : UIButtonColor
{
	public string normalSprite;

	public bool isEnabled
	{
		get
		{
			BoxCollider c = GetComponent<BoxCollider>();
			return c != null && c.enabled;
		}
		set
		{
			GetComponent<BoxCollider>().enabled = value;
			SetState(value ? State.Normal : State.Disabled, true);
		}
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}

	void OnClick()
	{
		if (onClick != null)
		{
			onClick(gameObject);
		}
	}
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

public class TweenAlpha : MonoBehaviour
{
}

public class TweenScale : MonoBehaviour
{
}

public class TweenPosition : MonoBehaviour
{
}

public class UIButtonOffset : MonoBehaviour
{
}

/// <summary>
/// Reads the KEY,English table once; a missing key reads as itself.
/// </summary>
public static class Localization
{
	private static Dictionary<string, string> texts;

	public static string Get(string key)
	{
		if (texts == null)
		{
			texts = new Dictionary<string, string>();
			TextAsset table = Resources.Load("Localization", typeof(TextAsset)) as TextAsset;
			foreach (string line in table.text.Split('\n'))
			{
				int comma = line.IndexOf(',');
				if (comma > 0)
				{
					texts[line.Substring(0, comma)] = line.Substring(comma + 1).TrimEnd('\r').Replace("\\n", "\n");
				}
			}
		}
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}
}
