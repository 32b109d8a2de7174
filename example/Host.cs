// The host's side of the engine stand-in: starts the game in scene 1, runs frames, delivers taps
// and keys, and prints what is on screen as text.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Half the width of the 1280-unit UI: what lies further to a side is off screen.
	/// </summary>
	private const float HALF_UI_WIDTH = 640f;

	private static bool hasPrefabs;

	/// <summary>
	/// The game quit, or a gameplay scene this program does not hold was loaded.
	/// </summary>
	public static bool ended
	{
		get { return EngineHost.hasQuit || Application.loadedLevel >= GameController.SCENE_HIGH_WAY; }
	}

	public static void Start()
	{
		if (!hasPrefabs)
		{
			hasPrefabs = true;
			Scenes.RegisterPrefabs();
			EngineHost.sceneLoader = Scenes.Load;
		}
		Application.LoadLevel(1);
		EngineHost.Step();
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * EngineHost.FRAME_RATE) && !ended; i++)
		{
			EngineHost.Step();
		}
	}

	/// <summary>
	/// Presses, releases and clicks the shown object of that name, then runs the frame.
	/// </summary>
	public static bool Tap(string name)
	{
		GameObject target;
		if (!Tappables().TryGetValue(name, out target))
		{
			return false;
		}
		target.SendMessage("OnPress", true);
		target.SendMessage("OnPress", false);
		target.SendMessage("OnClick");
		EngineHost.PressMouse();
		EngineHost.Step();
		return true;
	}

	public static void Key(KeyCode key)
	{
		EngineHost.PressKey(key);
		EngineHost.Step();
	}

	/// <summary>
	/// The current screen, the text of every shown label, models, music and what can be tapped.
	/// </summary>
	public static string Print()
	{
		if (Platform.isFakeLoadingShowing)
		{
			return "screen: launch splash\n";
		}
		StringBuilder text = new StringBuilder();
		UISwitcher switcher = MonoInstance<UISwitcher>.instance;
		UIBase current = switcher == null ? null : switcher.getCurrentUI(true);
		text.AppendLine("screen: " + (current == null ? "none" : current.name));
		List<string> models = new List<string>();
		foreach (GameObject go in Shown())
		{
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && label.text != "")
			{
				text.AppendLine("  " + go.name + ": " + label.text.Replace("\n", " / "));
			}
			Transform parent = go.transform.parent;
			if (parent != null && (parent.GetComponent<P_CarSwitcher>() != null || parent.GetComponent<P_WeaponSwitcher>() != null))
			{
				models.Add(go.name);
			}
		}
		if (models.Count > 0)
		{
			text.AppendLine("models: " + string.Join(" ", models));
		}
		AudioController audio = MonoInstance<AudioController>.instance;
		if (audio != null && audio.musicSource.isPlaying && !audio.musicSource.mute)
		{
			text.AppendLine("music: " + audio.musicSource.clip.name);
		}
		List<string> taps = new List<string>();
		foreach (KeyValuePair<string, GameObject> pair in Tappables())
		{
			UIButton button = pair.Value.GetComponent<UIButton>();
			taps.Add(button != null && !string.IsNullOrEmpty(button.normalSprite) ? pair.Key + "(" + button.normalSprite + ")" : pair.Key);
		}
		text.AppendLine("tap: " + string.Join(" ", taps));
		return text.ToString();
	}

	/// <summary>
	/// Active objects within the screen's width, depth first in scene order.
	/// </summary>
	private static List<GameObject> Shown()
	{
		List<GameObject> shown = new List<GameObject>();
		Stack<Transform> open = new Stack<Transform>();
		List<GameObject> roots = EngineHost.SceneRoots();
		for (int i = roots.Count - 1; i >= 0; i--)
		{
			open.Push(roots[i].transform);
		}
		while (open.Count > 0)
		{
			Transform t = open.Pop();
			if (!t.gameObject.activeSelf)
			{
				continue;
			}
			float x = 0f;
			for (Transform p = t; p != null; p = p.parent)
			{
				x += p.localPosition.x;
			}
			if (Math.Abs(x) < HALF_UI_WIDTH)
			{
				shown.Add(t.gameObject);
			}
			for (int i = t.childCount - 1; i >= 0; i--)
			{
				open.Push(t.GetChild(i));
			}
		}
		return shown;
	}

	/// <summary>
	/// Shown objects with an enabled collider, each by the shortest end of its path that no other has.
	/// </summary>
	private static Dictionary<string, GameObject> Tappables()
	{
		List<string> paths = new List<string>();
		List<GameObject> targets = new List<GameObject>();
		foreach (GameObject go in Shown())
		{
			BoxCollider collider = go.GetComponent<BoxCollider>();
			if (collider != null && collider.enabled)
			{
				string path = go.name;
				for (Transform p = go.transform.parent; p != null; p = p.parent)
				{
					path = p.name + "/" + path;
				}
				paths.Add("/" + path);
				targets.Add(go);
			}
		}
		Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
		for (int i = 0; i < paths.Count; i++)
		{
			string[] parts = paths[i].Substring(1).Split('/');
			for (int n = 1; n <= parts.Length; n++)
			{
				string end = "/" + string.Join("/", parts, parts.Length - n, n);
				if (paths.FindAll(p => p.EndsWith(end)).Count == 1)
				{
					named[end.Substring(1)] = targets[i];
					break;
				}
			}
		}
		return named;
	}
}
