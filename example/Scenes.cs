// The engine's part for this game: builds the scenes (0 transit, 1 menu, 2 garage) and the
// screens' prefabs as the editor saved them, with blank placeholders for the art. Scenes 3 to 7
// are gameplay, which this program does not hold.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Set while the prefabs are registered and given to every shine sprite, so RegisterPrefabs
	/// must run before any scene is built.
	/// </summary>
	private static UIAtlas menuAtlas;

	public static void Load(int level)
	{
		// Echoes the scene number, so the transcript shows each load, including each pass through
		// scene 0.
		Console.WriteLine("scene " + level);
		if (level == 0)
		{
			// Scene 0 holds only this controller, whose Start asks GameController to load the next
			// scene.
			Obj("GameLoadingController", null).AddComponent<GameLoadingController>();
		}
		else if (level == 1)
		{
			BuildMenu();
		}
		else if (level == 2)
		{
			BuildGarage();
		}
		else
		{
			// Builds nothing here; Host.ended then reports the run as over, since loadedLevel has
			// reached the gameplay range.
			Console.WriteLine("scene " + level + " is a gameplay scene, which this program does not hold: the run ends here");
		}
	}

	/// <summary>
	/// The assets that the screens load by their prefabName.
	/// </summary>
	public static void RegisterPrefabs()
	{
		// Run only once, because Host.Start guards it with hasPrefabs.
		EngineHost.Build(() =>
		{
			GameObject atlas = Obj("MenuAtlas", null);
			menuAtlas = atlas.AddComponent<UIAtlas>();
			// The shine entries share the prefix that SpriteAnimation gives its animations.
			string[] sprites = { "94", "icon_map_3", "icon_map_4", "shine1", "shine10", "shine2", "shine3", "shine4", "shine5", "shine6", "shine7", "shine8", "shine9" };
			foreach (string sprite in sprites)
			{
				menuAtlas.spriteList.Add(new UISpriteData { name = sprite });
			}
			// Registered under the object's name, which is the name the atlas can be looked up by.
			EngineHost.RegisterPrefab(atlas.name, atlas);

			// These getters need no build step: Fill alone gives each empty public field a
			// placeholder, and each array comes out empty.
			Prefab<UIGameModeGetter>(null, 0);
			Prefab<P_UIUpgradeGetter>(null, 0);
			Prefab<UIRateDialogGetter>(g =>
			{
				Label("txtRate", g, "Enjoying the game? Rate it!");
				ShowHideAnimation(g, "ui_show", "ui_hide");
			}, 0);
			Prefab<UIStoreGetter>(g =>
			{
				g.upcartext = Label("upcartext", g, "Every car to the top level");
				g.upweapontext = Label("upweapontext", g, "Every gun and rocket to the top level");
				g.bultext = Label("bultext", g, "More rockets, without end");
			}, Platform.COINS_ADD.Length);
			Prefab<UISettingGetter>(g =>
			{
				g.texSelectedList = Textures("on", "off");
				g.texGravityCtrlList = Textures("gravity_on", "gravity_off");
				g.texBtCtrlList = Textures("button_on", "button_off");
				g.ojHighwayCtrl = Obj("ojHighwayCtrl", g);
				// Both control buttons sit under ojHighwayCtrl. Host skips the children of an
				// inactive object, so hiding that object hides both buttons from the screen print.
				g.btCtrlGravity = Button("btCtrlGravity", g.ojHighwayCtrl.transform);
				g.btCtrlButton = Button("btCtrlButton", g.ojHighwayCtrl.transform);
			}, 0);
			Prefab<UIDailyBonusGetter>(g =>
			{
				// The arrays are sized before Fill runs, so Fill sees them as set and leaves them
				// alone.
				g.posList = new Transform[7];
				g.bonusContainerList = new GameObject[6];
				g.collecttext = new UILabel[6];
				g.textlist = new UILabel[6];
				for (int i = 0; i < g.posList.Length; i++)
				{
					g.posList[i] = Obj("day" + (i + 1), g).transform;
					// Sets x = -480 + 160·i, which puts day1 at -480 and day7 at +480. Both lie
					// inside the 640 half width, so Host counts every day slot as on screen when
					// the getter sits at x 0.
					g.posList[i].localPosition = new Vector3(-480f + 160f * i, 0f, 0f);
				}
				for (int i = 0; i < g.bonusContainerList.Length; i++)
				{
					g.bonusContainerList[i] = Obj("bonusContainer" + i, g);
					g.textlist[i] = Label("textlist" + i, g.bonusContainerList[i].transform, "");
					g.collecttext[i] = Label("collecttext" + i, g.bonusContainerList[i].transform, "");
				}
				g.currentBonusContainer = Obj("currentBonusContainer", g);
				g.currentday = Label("currentday", g.currentBonusContainer.transform, "");
				g.txtCurrentMoneyAdd = Label("txtCurrentMoneyAdd", g.currentBonusContainer.transform, "");
				// Places the shine animation inside the current bonus container, so it shows and
				// hides with that container.
				SpriteAnimation(g.currentBonusContainer.transform);
			}, 0);
			Prefab<UIExitGameDialogGetter>(g =>
			{
				g.title = Label("title", g, "Leave the game?").transform;
				g.posTitle1 = Obj("posTitle1", g).transform;
				// Only y differs among these four anchors; x stays 0, so Host keeps them in the
				// shown list.
				g.posTitle1.localPosition = new Vector3(0f, 300f, 0f);
				g.posTitle2 = Obj("posTitle2", g).transform;
				g.posTitle2.localPosition = new Vector3(0f, 100f, 0f);
				g.posBottom1 = Obj("posBottom1", g).transform;
				g.posBottom1.localPosition = new Vector3(0f, -300f, 0f);
				g.posBottom2 = Obj("posBottom2", g).transform;
				g.posBottom2.localPosition = new Vector3(0f, -100f, 0f);
			}, 0);
		});
	}

	private static void BuildMenu()
	{
		BuildCommon();
		Obj("GameMenuController", null).AddComponent<GameMenuController>();

		UIMainMenu mainMenu = Screen<UIMainMenu>();
		// The main menu's UI stands in the scene from the start instead of coming from a prefab.
		mainMenu.uiGetter = SceneUI<UIMainMenuGetter>(mainMenu);
		ShowHideAnimation(mainMenu.uiGetter, "ui_show");
		SpriteAnimation(mainMenu.uiGetter.transform);

		Screen<UIGameMode>();
		Screen<UIStore>();
		Screen<UISetting>();
		Screen<UIDailyBonus>();
		Screen<UIRateDialog>();
		Screen<UIExitGameDialog>();
		UISureDialog sureDialog = Screen<UISureDialog>();
		sureDialog.uiGetter = SceneUI<UISureDialogGetter>(sureDialog);

		UIChapter chapter = Screen<UIChapter>();
		// This getter is built by hand because its list needs a curve. Part returns null for a
		// non-component type such as AnimationCurve, so Fill could not supply one.
		UIChapterGetter g = Obj("UIChapterUI", chapter).AddComponent<UIChapterGetter>();
		chapter.uiGetter = g;
		g.chapterList = Obj("chapterList", g).AddComponent<UIChapterList>();
		g.chapterList.transformRoot = g.chapterList.transform;
		g.chapterList.curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		g.chapterOne = Obj("page", g.chapterList).AddComponent<UIChapterItemsHolder>();
		// Creates one button per mission, named mission1 upward. Host can tap each one by that
		// name when no other shown path ends the same way.
		g.chapterOne.items = new UIChapterMissionItem[GameController.CHAPTER_MISSION_AMOUNTS];
		for (int i = 0; i < g.chapterOne.items.Length; i++)
		{
			g.chapterOne.items[i] = MissionItem("mission" + (i + 1), g.chapterOne);
		}
		g.commingSoon = Label("commingSoon", g.chapterList, "More chapters are coming soon").transform;
		g.tip = Obj("tip", g);
		g.txtHintCollectStar = Label("txtHintCollectStar", g.tip.transform, "");
		g.imgHintCollectStar = Obj("imgHintCollectStar", g.tip.transform).AddComponent<UISprite>();
		g.bkbutton = Button("bkbutton", g.tip.transform);
		g.animHintCollectStar = g.tip.AddComponent<Animation>();
		g.animHintCollectStar.clips.Add(new AnimationState { name = "ui_chapter_star_hint_show", length = 1f });
		g.animHintCollectStar.clips.Add(new AnimationState { name = "ui_chapter_star_hint_hide", length = 0.5f });
		// These arrays are empty rather than null, so the Fill below leaves them empty.
		g.holders = new UIChapterItemsHolder[0];
		g.missionItems = new UIChapterMissionItem[0];
		// Fills only what is still null, after the hand-built parts above.
		Fill(g, 0);
	}

	private static void BuildGarage()
	{
		BuildCommon();
		Obj("P_GameStateController", null).AddComponent<P_GameStateController>();
		TutorialController tutorial = Obj("TutorialController", null).AddComponent<TutorialController>();
		tutorial.ojPlayHint = Label("ojPlayHint", tutorial, "Tap Play to start the mission").gameObject;
		P_CarSwitcher cars = Obj("P_CarSwitcher", null).AddComponent<P_CarSwitcher>();
		// The models hang under their switcher. Host.Print lists every shown child of a
		// P_CarSwitcher or P_WeaponSwitcher on its models line.
		cars.cars = Models(cars, "car");
		P_WeaponSwitcher guns = Obj("P_WeaponSwitcher", null).AddComponent<P_WeaponSwitcher>();
		guns.weapons = Models(guns, "gun");
		P_WeaponSwitcher rockets = Obj("P_WeaponSwitcher2", null).AddComponent<P_WeaponSwitcher>();
		rockets.isRocket = true;
		rockets.weapons = Models(rockets, "rocket");

		P_UICarport carport = Screen<P_UICarport>();
		// Built by hand so each count label sits under its own container object, and hiding the
		// container hides the label.
		P_UICarportGetter c = Obj("P_UICarportUI", carport).AddComponent<P_UICarportGetter>();
		carport.uiGetter = c;
		c.ojCanBuyNum_Car = Obj("ojCanBuyNum_Car", c);
		c.txtCanBuyNum_Car = Label("txtCanBuyNum_Car", c.ojCanBuyNum_Car.transform, "");
		c.ojCanBuyNum_Gun = Obj("ojCanBuyNum_Gun", c);
		c.txtCanBuyNum_Gun = Label("txtCanBuyNum_Gun", c.ojCanBuyNum_Gun.transform, "");
		c.ojCanBuyNum_Rocket = Obj("ojCanBuyNum_Rocket", c);
		c.txtCanBuyNum_Rocket = Label("txtCanBuyNum_Rocket", c.ojCanBuyNum_Rocket.transform, "");
		// The fields set above are non-null, so Fill adds placeholders only for the remaining
		// fields.
		Fill(c, 0);

		Screen<P_UIUpgrade>();
		P_UIUnlockBuyDialog unlock = Screen<P_UIUnlockBuyDialog>();
		P_UIUnlockBuyDialogGetter u = Obj("P_UIUnlockBuyDialogUI", unlock).AddComponent<P_UIUnlockBuyDialogGetter>();
		unlock.uiGetter = u;
		u.carobj = Obj("carobj", u);
		u.iconcar = Obj("iconcar", u.carobj.transform).AddComponent<UISprite>();
		Fill(u, 0);
	}

	/// <summary>
	/// What both the menu and the garage hold: the switcher with its curtain, the audio and the money bar.
	/// </summary>
	private static void BuildCommon()
	{
		UISwitcher switcher = Obj("UISwitcher", null).AddComponent<UISwitcher>();
		UIShowHideAnimCurtain curtain = switcher.gameObject.AddComponent<UIShowHideAnimCurtain>();
		curtain.curtain = Obj("curtain", switcher).AddComponent<UISprite>();
		// The curtain sprite starts disabled, so it is not drawn until the switch animation turns
		// it on.
		curtain.curtain.enabled = false;
		switcher.switchAnim = curtain;

		AudioController audio = Obj("AudioController", null).AddComponent<AudioController>();
		audio.musicSource = Obj("music", audio).AddComponent<AudioSource>();
		audio.soundSource = Obj("sound", audio).AddComponent<AudioSource>();
		// The order must match AudioType, because AudioController.play indexes clips by (int)type:
		// clips[0] "menu" serves MENU and clips[1] serves GET_MONEY. Host prints the clip name on
		// its music line.
		audio.clips = new AudioClip[] { new AudioClip { name = "menu" }, new AudioClip { name = "get_money" } };

		UIHead head = Screen<UIHead>();
		head.uiGetter = SceneUI<UIHeadGetter>(head);
	}

	private static UIChapterMissionItem MissionItem(string name, Component page)
	{
		GameObject bt = Button(name, page);
		bt.AddComponent<TweenPosition>();
		bt.AddComponent<UIButtonOffset>();
		UIChapterMissionItem item = bt.AddComponent<UIChapterMissionItem>();
		item.btMission = bt;
		// Fill must run before the tweens below, because it creates the currentmission placeholder
		// they are added to. Each array field of the item gets 3 entries.
		Fill(item, 3);
		item.currentmission.gameObject.AddComponent<TweenAlpha>();
		item.currentmission.gameObject.AddComponent<TweenScale>();
		return item;
	}

	private static GameObject[] Models(Component switcher, string kind)
	{
		// Makes five models per kind, one for each of the five bought-list slots that GameData
		// keeps.
		GameObject[] models = new GameObject[5];
		for (int i = 0; i < models.Length; i++)
		{
			models[i] = Obj(kind + (i + 1), switcher);
			// Starts inactive, so Host shows no model until a switcher activates the one at the
			// current index.
			models[i].SetActive(false);
		}
		return models;
	}

	private static void ShowHideAnimation(MonoBehaviour ui, params string[] clips)
	{
		Animation animation = ui.gameObject.AddComponent<Animation>();
		foreach (string clip in clips)
		{
			// Each clip is given a length of 0.5 seconds.
			animation.clips.Add(new AnimationState { name = clip, length = 0.5f });
		}
		ui.gameObject.AddComponent<UIShowHideAnimtion>().animationHolder = animation;
	}

	private static void SpriteAnimation(Transform parent)
	{
		UISprite sprite = Obj("shine", parent).AddComponent<UISprite>();
		sprite.atlas = menuAtlas;
		UISpriteAnimationFixed animation = sprite.gameObject.AddComponent<UISpriteAnimationFixed>();
		animation.mPrefix = "shine";
		animation.deltaTime = 3f;
	}

	private static T Screen<T>() where T : UIBase, new()
	{
		T screen = Obj(typeof(T).Name, null).AddComponent<T>();
		// The object and prefabName both take the type's name, which matches the root name that
		// Prefab gives the getter's prefab.
		screen.prefabName = typeof(T).Name;
		return screen;
	}

	/// <summary>
	/// A screen's UI that stands in the scene from the start.
	/// </summary>
	private static T SceneUI<T>(UIBase screen) where T : MonoBehaviour, new()
	{
		// Named after the screen plus "UI", for example UIMainMenuUI, and placed under the screen.
		T getter = Obj(screen.name + "UI", screen).AddComponent<T>();
		Fill(getter, 0);
		return getter;
	}

	/// <summary>
	/// A prefab named as its screen, the getter's name without "Getter".
	/// </summary>
	private static void Prefab<T>(Action<T> build, int arrayLength) where T : MonoBehaviour, new()
	{
		// For example, P_UIUpgradeGetter gives "P_UIUpgrade", the same as the prefabName set by
		// Screen<P_UIUpgrade>().
		GameObject root = Obj(typeof(T).Name.Replace("Getter", ""), null);
		T getter = root.AddComponent<T>();
		if (build != null)
		{
			// Runs before Fill, so the fields the build sets are kept and only the rest get
			// placeholders.
			build(getter);
		}
		Fill(getter, arrayLength);
		EngineHost.RegisterPrefab(root.name, root);
	}

	/// <summary>
	/// Gives every reference of the getter that is still empty a placeholder below it, named as the
	/// field: buttons (bt...) take taps, and arrays get arrayLength items.
	/// </summary>
	private static void Fill(MonoBehaviour getter, int arrayLength)
	{
		// Covers only public instance fields declared on the getter's own type; inherited fields
		// are untouched.
		foreach (FieldInfo f in getter.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
		{
			// Value-type fields box to non-null and are skipped, as is every reference already
			// set.
			if (f.GetValue(getter) != null)
			{
				continue;
			}
			if (f.FieldType.IsArray)
			{
				// An arrayLength of 0 gives an empty array rather than null.
				Array items = Array.CreateInstance(f.FieldType.GetElementType(), arrayLength);
				for (int i = 0; i < arrayLength; i++)
				{
					// A field f with arrayLength 3 yields items named f0, f1 and f2, each typed by
					// the element type.
					items.SetValue(Part(f.Name + i, f.FieldType.GetElementType(), getter), i);
				}
				f.SetValue(getter, items);
			}
			else
			{
				f.SetValue(getter, Part(f.Name, f.FieldType, getter));
			}
		}
	}

	private static object Part(string name, Type type, Component parent)
	{
		if (type == typeof(Texture))
		{
			return new Texture { name = name };
		}
		if (type == typeof(GameObject))
		{
			// Tells buttons apart by name alone, for example a field named btBack or bkbutton. Any
			// other GameObject field becomes a plain object that cannot be tapped.
			bool isButton = name.StartsWith("bt") || name.EndsWith("bt") || name.EndsWith("button");
			return isButton ? Button(name, parent) : Obj(name, parent);
		}
		if (type == typeof(Transform))
		{
			return Obj(name, parent).transform;
		}
		if (type == typeof(MyButton))
		{
			// Gets a collider through Button, so Host can tap it. Host's OnPress and OnClick
			// messages then reach MyButton's handlers.
			return Button(name, parent).AddComponent<MyButton>();
		}
		// Any other component type gets its own object. Other types, such as strings or curves,
		// stay null.
		return typeof(Component).IsAssignableFrom(type) ? Obj(name, parent).AddComponent(type) : null;
	}

	private static Texture[] Textures(params string[] names)
	{
		return Array.ConvertAll(names, name => new Texture { name = name });
	}

	private static GameObject Obj(string name, Component parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			// A null parent leaves the object at the root of the scene.
			go.transform.parent = parent.transform;
		}
		return go;
	}

	private static GameObject Button(string name, Component parent)
	{
		GameObject go = Obj(name, parent);
		// The enabled BoxCollider is what makes Host.Tappables list this object. The UIButton's
		// normalSprite, when set, is printed next to its tap name.
		go.AddComponent<BoxCollider>();
		go.AddComponent<UISprite>();
		go.AddComponent<UIButton>();
		return go;
	}

	private static UILabel Label(string name, Component parent, string text)
	{
		UILabel label = Obj(name, parent).AddComponent<UILabel>();
		// Host prints only enabled labels with non-empty text, so a label made with "" stays out
		// of the print until something sets its text.
		label.text = text;
		return label;
	}
}
