// The scenes MenuHouse and Day and the prefabs, built in code from the project's own classes as Unity's
// scene files would hold them: objects, inspector fields, button bindings, colliders on the Touchable layer.
using System;
using System.Globalization;
using System.Linq;
using DorteTroUtils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each builder creates its objects in code and sets their public fields directly. Register files
/// the builders with Host under the names used by LoadScene, DWMenuItem.m_SceneName and
/// FadeOutLoad.m_Scene2Load.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Touch writes this index straight into GameObject.layer, whereas DragSprigFixed sets its own
	/// layer at Start by looking up the name "Touchable".
	/// </summary>
	const int TOUCHABLE = 8;

	public static void Register()
	{
		Host.Scene("MenuHouse", MenuHouse);
		Host.Scene("Day", Day);
		Host.Prefab("GateCanvas", () =>
		{
			GameObject canvas = Make("GateCanvas");
			// m_Question is set right after AddComponent, before FSGate.Start runs, so Start finds
			// the Text it writes the question into.
			canvas.AddComponent<FSGate>().m_Question = Make("Question", canvas).AddComponent<Text>();
			return canvas;
		});
	}

	/// <summary>
	/// The coordinates always become the local position: relative to the parent when one is given,
	/// world space otherwise. Make("Mouth", character, 0, -0.5f) sits half a unit below the
	/// character's origin.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// An existing BoxCollider is reused, so an object that already has one gets it resized rather
	/// than a second added. Depth defaults to 1, and the box is solid unless trigger is set.
	/// </summary>
	static BoxCollider Box(GameObject go, float w, float h, float d = 1, bool trigger = false)
	{
		BoxCollider box = go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
		box.size = new Vector3(w, h, d);
		box.isTrigger = trigger;
		return box;
	}

	static GameObject Touch(GameObject go, float w, float h)
	{
		Box(go, w, h);
		go.layer = TOUCHABLE;
		return go;
	}

	/// <summary>
	/// The listener evaluates action(target) at click time. Several calls on one object share one
	/// Button whose listeners run in the order added, so PlayButton runs GotoPlay, then PlayClick,
	/// then Action.
	/// </summary>
	static T Click<T>(GameObject go, Func<T, Action> action) where T : Component
	{
		T target = go.GetComponent<T>() ?? go.AddComponent<T>();
		Button button = go.GetComponent<Button>() ?? go.AddComponent<Button>();
		button.onClick.AddListener(() => action(target)());
		return target;
	}

	static Camera MakeCamera(float z, float size)
	{
		Camera camera = Make("Main Camera", null, 0, 0, z).AddComponent<Camera>();
		camera.orthographicSize = size;
		return camera;
	}

	/// <summary>
	/// A second call on the same object returns the Animator the first call added.
	/// </summary>
	static Animator Anim(GameObject go) { return go.GetComponent<Animator>() ?? go.AddComponent<Animator>(); }

	static void MenuHouse()
	{
		Camera camera = MakeCamera(-66.5f, 12);
		camera.gameObject.AddComponent<CameraAnimated>();
		// The menu's buttons stand on a screen-space canvas: they move with the camera.
		GameObject canvas = Make("Canvas", camera.gameObject, 0, 0, 10);
		Make("EventSystem").AddComponent<EventSystem>();
		GameObject input = Make("Input");
		input.AddComponent<TouchTracer>();
		input.AddComponent<FullScreenSwipe>();
		input.AddComponent<ScreenStack>();
		Make("Lang").AddComponent<LangMaster>();
		Make("Bridge").AddComponent<AndroidBridge>();
		Animator cameraRig = Anim(Make("CameraRig"));
		GameObject env = Make("Env");
		Animator envAnim = Anim(env);
		env.AddComponent<MenuController>().m_AmbientLight = new Color(0.6f, 0.6f, 0.7f);

		GameObject menu = Make("Menu");
		MenuMaster master = menu.AddComponent<MenuMaster>();
		master.m_CameraAnim = cameraRig;
		master.m_EnvAnim = envAnim;
		master.m_PlaySound = "event:/Menu/Play";
		master.m_StorySoundStr = "Story";
		HouseCamera houseCamera = menu.AddComponent<HouseCamera>();
		houseCamera.m_ChangeSnd = "event:/Menu/Change";
		menu.AddComponent<MenuControllerCam>().m_HouseCamera = houseCamera;
		// Six houses at the root, 20 units apart on y, so House5 stands at (0, 100). Each gets an
		// 8x8 box, two kids two units below its centre at x -1 and 1, a room transform and a spot.
		houseCamera.m_MenuItems = Enumerable.Range(0, 6).Select(i =>
		{
			GameObject house = Make("House" + i, null, 0, i * 20);
			DWMenuItem item = house.AddComponent<DWMenuItem>();
			Box(house, 8, 8);
			item.m_SceneName = "Day";
			item.m_Character = Anim(Make("House" + i + "Kid", house, -1, -2));
			item.m_CharacterSecondary = Anim(Make("House" + i + "Kid2", house, 1, -2));
			item.m_DayRoom = Make("House" + i + "Room", house).transform;
			Make("House" + i + "Spot", house).AddComponent<DummyGizmo>();
			return item;
		}).ToArray();

		GameObject play = Make("PlayButton", canvas);
		Anim(play);
		play.AddComponent<hackUIDisablePlay>();
		play.AddComponent<UIButtonSndComponent>().m_ClickSnd = "event:/Menu/Click";
		play.AddComponent<Button>().onClick.AddListener(master.GotoPlay);
		Click<UIButtonSndComponent>(play, s => s.PlayClick);
		Click<BtnController>(play, b => b.Action);
		Click<UiButtonSkip>(Make("SkipButton", canvas), s => s.StopStory);

		GameObject languages = Make("Languages", canvas);
		Anim(languages);
		// There is one button per eLocales value, named from the upper-cased name: en gives LangEN
		// and swt gives LangSWT. m_MyLang is set on the component Click returned.
		foreach (LangMaster.eLocales locale in Enum.GetValues(typeof(LangMaster.eLocales)))
		{
			UIButtonLang lang = Click<UIButtonLang>(Make("Lang" + locale.ToString().ToUpper(), languages), l => l.DoSetLang);
			lang.m_MyLang = locale;
			lang.m_ClickSnd = "event:/Menu/Click";
		}
		GameObject logo = Make("Logo");
		logo.AddComponent<AutoLocalizer>();
		// The logo's children are named with the lower-case locale names, the same strings
		// LangMaster.GetLocalLogoCode returns.
		foreach (LangMaster.eLocales locale in Enum.GetValues(typeof(LangMaster.eLocales)))
			Make(locale.ToString(), logo).AddComponent<SpriteRenderer>();

		GameObject stars = Make("Stars");
		stars.AddComponent<StarsAni>().m_Sprites = new[] { new Color(1, 0.9f, 0.5f), new Color(0.6f, 0.8f, 1) }.Select((color, i) =>
		{
			SpriteRenderer star = Make("Star" + i, stars).AddComponent<SpriteRenderer>();
			star.color = color;
			return star;
		}).ToArray();
		GameObject carousel = Make("Carousel", null, 30, 100);
		carousel.AddComponent<Carousel>().m_Items = Enumerable.Range(0, 3).Select(i => Make("CarouselItem" + i, carousel).transform).ToArray();

		GameObject restore = Make("Restore", canvas);
		// Click returns the RestorePurchasesButton its listener calls, so the title Text lands on
		// that same component.
		Click<RestorePurchasesButton>(restore, r => r.RestorePurchases).m_buttonTitle = Make("RestoreTitle", restore).AddComponent<Text>();
		GameObject shop = Make("ShopItem", canvas);
		shop.AddComponent<Image>();
		shop.AddComponent<PurchasesMenuButton>();
		Click<AndroidProductListItem>(shop, p => p.Purchase).m_productId = "character_3";

		// The locked slot gets a 3x3 box on the Touchable layer. Its product item receives the
		// hidden LockedKid, both spark systems, the board and the Unlock trigger name.
		GameObject slot = Touch(Make("LockedSlot", null, 10, 96), 3, 3);
		GameObject board = Make("Board", slot);
		Anim(board);
		Make("BoardBack", board).AddComponent<SpriteRenderer>();
		GameObject lockedKid = Make("LockedKid", slot);
		lockedKid.SetActive(false);
		AndroidProductItem product = slot.AddComponent<AndroidProductItem>();
		product.m_productId = "character_2";
		product.m_characterObjects = new[] { lockedKid };
		product.m_leftParticles = Make("SparkLeft", slot).AddComponent<ParticleSystem>();
		product.m_rightParticles = Make("SparkRight", slot).AddComponent<ParticleSystem>();
		product.m_animationTrigger = "Unlock";
		product.m_board = board;

		GameObject promo = Make("Promo", canvas);
		promo.AddComponent<Image>();
		promo.AddComponent<UIButtonMoreGames>();
		Click<webPromo>(promo, p => p.ShowMoreApps);
		Make("Intro").AddComponent<VideoPlayer>();
		GameObject firstRun = Make("FirstRun");
		firstRun.AddComponent<RunCountActivator>();
		Make("FirstRunHint", firstRun);

		// Settings starts inactive, and its back button's listener hides it again. SettingsButton
		// sits outside it on the canvas, so it stays active to reopen it.
		GameObject settings = Make("Settings", canvas);
		GameObject back = Make("SettingsBack", settings);
		back.AddComponent<Button>().onClick.AddListener(() => settings.SetActive(false));
		// GetComponent returns the Button added on the line above, so BackButtonScreen and the
		// hiding listener share one Button.
		settings.AddComponent<BackButtonScreen>().m_backButton = back.GetComponent<Button>();
		settings.SetActive(false);
		Make("SettingsButton", canvas).AddComponent<Button>().onClick.AddListener(() => settings.SetActive(true));
		GameObject fps = Make("FPS", canvas);
		fps.AddComponent<Text>();
		Click<FPS>(fps, f => f.FlipRate);
	}

	static void Day()
	{
		Camera camera = MakeCamera(-10, 8.27f);
		camera.gameObject.AddComponent<CameraSpecsController>();
		camera.gameObject.AddComponent<GameCamera>();
		camera.gameObject.AddComponent<ZenrevoConfig>();
		camera.gameObject.AddComponent<ScreenSpace>();
		GameObject input = Make("Input");
		input.AddComponent<TouchTracer>();
		input.AddComponent<FullScreenSwipe>();
		input.AddComponent<EventSystem>();
		GameObject sun = Make("Sun");
		sun.AddComponent<Light>().shadowStrength = 0.3f;
		sun.AddComponent<DirectionaCtrl>();
		GameObject lights = Make("Lights");
		lights.AddComponent<Light>();
		lights.AddComponent<LightMaster>();

		// The character, its two kids and the face it is touched and washed on.
		GameObject character = Make("Character");
		// Head and mouth are trigger boxes placed relative to the character: a 4x4 head two units
		// up and a 2x1 mouth half a unit down.
		GameObject head = Make("Head", character, 0, 2);
		Anim(head);
		head.AddComponent<MainHead>();
		head.AddComponent<DragRecieverHead>().m_SpongeParticles = Make("SpongeFx", head).AddComponent<ParticleSystem>();
		Box(head, 4, 4, 1, true);
		GameObject mouth = Make("Mouth", character, 0, -0.5f);
		mouth.AddComponent<DragRecieverMouth>();
		Box(mouth, 2, 1, 1, true);
		GameObject foam = Make("Foam", mouth);
		foam.AddComponent<ParticleSystem>();
		ToothPasteComplete paste = foam.AddComponent<ToothPasteComplete>();
		Transform primarySpot = Make("PrimarySpot", null, -2, -1).transform;
		// Kid stands at x 0 and Kid2 at x 4 under the character, both sharing head, mouth, primary
		// spot and foam. Kid adds their Animators before MainCharacter reads kids[0] and kids[1]
		// below.
		CharSwitchContext[] kids = new[] { "Kid", "Kid2" }.Select((kidName, i) =>
		{
			CharSwitchContext context = Kid(Make(kidName, character, i * 4), head);
			context.gameObject.AddComponent<SpriteRenderer>();
			context.m_Mouth = mouth.transform;
			context.m_PrimaryActiveSpot = primarySpot;
			context.m_ToothComplete = paste;
			return context;
		}).ToArray();
		// CharSwitchLERP is the switcher of a scene that uses it instead of CharSwitch: here it drives a pair of its own.
		CharSwitchLERP lerp = Make("CharSwitchLerp").AddComponent<CharSwitchLERP>();
		// The LERP pair stands apart at x 10 and 12, with spots two units below each.
		lerp.m_Chars = new[] { Kid(Make("LerpKid", null, 10, 4), head), Kid(Make("LerpKid2", null, 12, 4), head) };
		lerp.m_PrimaryActiveSpot = Make("LerpPrimarySpot", null, 10, 2).transform;
		lerp.m_SecondaryActiveSpot = Make("LerpSecondarySpot", null, 12, 2).transform;
		MainCharacter main = character.AddComponent<MainCharacter>();
		main.m_Animator = kids[0].m_Animator;
		main.m_Secondary = kids[1].m_Animator;
		main.m_Head = head.transform;
		main.m_Mouth = mouth.transform;
		main.m_EatSnd = "event:/Day/Eat";
		main.m_JoySnd = "event:/Day/Joy";
		MainCharSound sound = character.AddComponent<MainCharSound>();
		sound.m_WakeUpVOLocalized = "WakeUp";
		sound.m_PokaPokaSound = "event:/Day/PokaPoka";
		sound.m_SleepLoop = "event:/Day/SleepLoop";
		sound.m_WakeUp = new[] { "event:/Day/WakeUp1", "event:/Day/WakeUp2", "event:/Day/WakeUp3" };
		sound.m_TouchSleep = "event:/Day/TouchSleep";
		sound.m_TouchAwake = "event:/Day/TouchAwake";
		sound.m_OpenMouth = "event:/Day/OpenMouth";
		sound.m_CloseMouth = "event:/Day/CloseMouth";
		sound.m_BadFoodIn = "event:/Day/BadFoodIn";
		sound.m_BadFoodOut = "event:/Day/BadFoodOut";
		// Materials come from the SpriteRenderers added while building the kids, in the kids'
		// order, so index 0 is Kid's.
		character.AddComponent<MainCharColor>().m_Materials = kids.Select(kid => kid.GetComponent<SpriteRenderer>().material).ToArray();
		MainCharBreath breath = character.AddComponent<MainCharBreath>();
		breath.m_BreathSnd = "event:/Day/Breath";
		character.AddComponent<MainCharacterStats>();
		EyeComponent eyes = character.AddComponent<EyeComponent>();
		eyes.m_LeftEye = Make("LeftEye", head, -0.8f, 0.5f).transform;
		eyes.m_RightEye = Make("RightEye", head, 0.8f, 0.5f).transform;
		// The switcher gets the same kids array; its secondary spot lives on the switcher, while
		// the primary spot sits on each context.
		CharSwitch charSwitch = Make("CharSwitch").AddComponent<CharSwitch>();
		charSwitch.m_Chars = kids;
		charSwitch.m_SecondaryActiveSpot = Make("SecondarySpot", null, 5, -1).transform;

		// The rooms, walked in order; each has a prop and a door that slide in and out.
		GameObject roomMaster = Make("RoomMaster");
		RoomMaster rooms = roomMaster.AddComponent<RoomMaster>();
		rooms.m_TransitionSnd = "event:/Day/Transition";
		string[] names = { "Bedroom", "Bathroom", "Kitchen", "Hall" };
		// Each room's m_AnimationNumber and its door's NextRoomTrigger.m_MyIdx equal its index in
		// m_Rooms, which the lines below also rely on when picking bedroom through hall.
		rooms.m_Rooms = names.Select((roomName, i) =>
		{
			GameObject roomObject = Make(roomName, roomMaster);
			Room room = roomObject.AddComponent<Room>();
			room.m_AnimationNumber = i;
			room.m_AmbientSnd = "event:/Day/" + roomName;
			Transition(Make(roomName + "Prop", roomObject, -9, 6));
			// Transition returns the object it was given, so the door goes straight on to Touch
			// for a 2x3 box on the Touchable layer.
			Touch(Transition(Make(roomName + "Door", roomObject, 10, -6)), 2, 3).AddComponent<NextRoomTrigger>().m_MyIdx = i;
			return room;
		}).ToArray();
		GameObject bedroom = rooms.m_Rooms[0].gameObject, bathroom = rooms.m_Rooms[1].gameObject;
		GameObject kitchen = rooms.m_Rooms[2].gameObject, hall = rooms.m_Rooms[3].gameObject;

		rooms.m_Rooms[0].m_AmbientSndSecondStage = "event:/Day/BedroomMorning";
		bedroom.AddComponent<CompleteWakeUp>();
		// Morning, like Alarm, starts inactive and is the object a touched prop's TouchActor is
		// handed as m_Controlled.
		Preset(Make("Night", bedroom), new Color(0.1f, 0.1f, 0.3f));
		GameObject morning = Make("Morning", bedroom);
		morning.AddComponent<AdvanceRoomStg>();
		Preset(morning, new Color(1f, 0.9f, 0.7f));
		morning.SetActive(false);
		Switch(Make("Lamp", bedroom, -8, 4), morning);
		GameObject alarm = Make("Alarm", bedroom);
		alarm.AddComponent<WakeUp>().m_ReactionDelay = 1;
		alarm.SetActive(false);
		Switch(Make("Clock", bedroom, 8, 4), alarm);
		// DragSprigFixed requires a BoxCollider, so AddComponent brings one along and Box resizes
		// that one to 8x2. The toothbrush, sponge and glass below get theirs the same way.
		breath.m_Blanket = Make("Blanket", bedroom, 0, -6).AddComponent<DragSprigFixed>();
		Box(breath.m_Blanket.gameObject, 8, 2);

		bathroom.AddComponent<CompleteWash>();
		GameObject brush = Make("Toothbrush", bathroom, 6, -4);
		brush.AddComponent<DragSprigFixed>();
		brush.AddComponent<ToothBrush>();
		brush.AddComponent<Cleaner>();
		Box(brush, 0.8f, 0.8f, 0.8f);
		GameObject sponge = Make("Sponge", bathroom, -6, -4);
		sponge.AddComponent<DragSprigFixed>();
		sponge.AddComponent<JoyBrush>();
		Box(sponge, 1.5f, 1.5f);
		GameObject glass = Make("Glass", bathroom, -6, 2);
		glass.AddComponent<DragSprigFixed>();
		Box(glass, 1.5f, 2);
		// Water starts inactive inside the glass, whose WaterGlass holds its transform; the
		// glass's BiPolarSnd carries the on and off sounds.
		GameObject water = Make("Water", glass);
		water.AddComponent<WaterFlow>().m_Particles = Make("WaterFx", water).AddComponent<ParticleSystem>();
		water.AddComponent<Washer>();
		water.SetActive(false);
		glass.AddComponent<WaterGlass>().m_WaterFlow = water.transform;
		BiPolarSnd glassSound = glass.AddComponent<BiPolarSnd>();
		glassSound.m_ActivationSnd = "event:/Day/WaterOn";
		glassSound.m_DeActivationSnd = "event:/Day/WaterOff";
		foreach (Vector2 spot in new[] { new Vector2(3, -2.25f), new Vector2(1.5f, -1.4f) })
		{
			// Each spot is named from its x in invariant form, giving Spot3 and Spot1.5. Its
			// trigger box is 10 deep, reaching 5 units either side in local z.
			GameObject dirt = Make("Spot" + spot.x.ToString(CultureInfo.InvariantCulture), bathroom, spot.x, spot.y);
			dirt.AddComponent<SpriteRenderer>();
			dirt.AddComponent<Washable>();
			Box(dirt, 1.2f, 1.2f, 10, true);
		}

		kitchen.AddComponent<CompleteEat>();
		GameObject noodle = Make("Noodle", kitchen, -4, -4);
		NoodleOne noodleOne = noodle.AddComponent<NoodleOne>();
		noodleOne.m_SleepObject = Make("NoodleBowl", noodle).transform;
		// This prefab is registered without a name, and what Host.Prefab returns becomes the
		// noodle's segment prototype: a Rigidbody with a HingeJoint.
		noodleOne.m_SegmentProto = Host.Prefab(null, () =>
		{
			GameObject segment = Make("NoodleSegment");
			segment.AddComponent<Rigidbody>();
			segment.AddComponent<HingeJoint>();
			return segment;
		});

		hall.AddComponent<CompletePack>();
		TransitionCrl bag = Make("Bag", hall, 4, -4).AddComponent<TransitionCrl>();
		bag.m_EnterClip = new AnimationClip { name = "BagEnter" };
		bag.m_LeaveClip = new AnimationClip { name = "BagLeave" };
		SimpleSnd music = Make("Music", hall).AddComponent<SimpleSnd>();
		music.m_ActiveLoop = "event:/Day/Music";
		music.m_IsLoco = true;
		GameObject bell = Make("Bell", hall);
		foreach (string clip in new[] { "Bell1", "Bell2", "Bell3" })
			bell.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
		// The three AudioSources stay on Bell, each with an empty named clip, while SoundRandom's
		// m_Sounds is given a new empty array.
		bell.AddComponent<SoundRandom>().m_Sounds = new AudioSource[0];
		GameObject steam = Make("Steam", hall);
		steam.AddComponent<ParticleSystem>();
		steam.AddComponent<ParticlePlayer>();
		GameObject shaker = Make("Shaker", hall);
		shaker.AddComponent<CameraShaker>();
		Switch(Make("ShakeButton", hall, -9, -6), shaker);
		GameObject glow = Make("Glow", hall);
		glow.AddComponent<ForceFrustum>();
		Make("GlowMesh", glow).AddComponent<MeshFilter>();

		GameObject next = Make("NextButton", null, 9, -7);
		next.AddComponent<NextRoomBtn>().m_ApearSnd = "event:/Day/NextAppear";
		// The lambda captures rooms, so the button advances the RoomMaster this Day call built.
		next.AddComponent<Button>().onClick.AddListener(() => rooms.NextRoom());
		GameObject home = Make("HomeButton", null, -9, 7);
		home.AddComponent<InGameHomeBtn>();
		Click<UiButtonReset>(home, r => r.LoadHouse);
		GameObject fade = Make("Fade");
		fade.AddComponent<SpriteRenderer>();
		// "MenuHouse" is the name Register gave the menu builder.
		fade.AddComponent<FadeOutLoad>().m_Scene2Load = "MenuHouse";
		GameObject fadeIn = Make("FadeIn");
		fadeIn.AddComponent<SpriteRenderer>();
		fadeIn.AddComponent<FadeIn>();

		// The animation test scripts.
		Make("AniTestAnimation", null, -10, -7).AddComponent<Animation>().gameObject.AddComponent<_aniTestAnimation>();
		Anim(Make("AniTester", null, -10, -7)).gameObject.AddComponent<_aniTester>();
		Make("AnimatedClip", null, -10, -7).AddComponent<_animatedClip>().m_Clip = new AnimationClip { name = "TestClip" };
		// The test objects sit at x -10; CharAniTest alone gets a 1x1 box on the Touchable layer,
		// plus an animated child.
		GameObject charTest = Touch(Make("CharAniTest", null, -10, 7), 1, 1);
		charTest.AddComponent<_charAniTest>();
		Anim(Make("CharAniTestKid", charTest));
	}

	// A kid of the character: its own animator, the character's head.
	static CharSwitchContext Kid(GameObject kid, GameObject head)
	{
		// The context is returned so each caller can set its own spots and mouth.
		CharSwitchContext context = kid.AddComponent<CharSwitchContext>();
		context.m_Animator = Anim(kid);
		context.m_Head = head.transform;
		return context;
	}

	static GameObject Transition(GameObject prop)
	{
		ActiveTransition transition = prop.AddComponent<ActiveTransition>();
		transition.m_EnterSnd = "event:/Day/PropIn";
		transition.m_LeaveSnd = "event:/Day/PropOut";
		return prop;
	}

	static void Preset(GameObject go, Color ambient)
	{
		// One colour serves as both the ambient and the camera background.
		LightPreset preset = go.AddComponent<LightPreset>();
		preset.m_Ambient = ambient;
		preset.m_CameraBgd = ambient;
	}

	static void Switch(GameObject prop, GameObject controlled)
	{
		Anim(prop);
		Box(prop, 2, 2);
		// The TouchActor is handed the object it controls: Morning for Lamp, Alarm for Clock,
		// Shaker for ShakeButton.
		prop.AddComponent<TouchActor>().m_Controlled = controlled;
	}
}
