/*
 * Tests of the house menu. Each one starts from a fresh world, loads MenuHouse, drives it with
 * text commands and checks the lines the world logs into Lines. Some tests reload the scene or
 * call Restart partway through. Reloading shows what survives in Singleton state, and Restart
 * shows what PlayerPrefs keeps. The areas covered include the menu's stages, house browsing and
 * selection, language, the purchase gate and restore, the promo image, the back key, the FPS
 * toggle and the carousel.
 */
using System.Linq;
using com.unity3d.player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuJobTests : GameTest
{
	/// <summary>
	/// This runs after the base constructor has reset the world, so every test begins in MenuHouse
	/// after a short wait.
	/// </summary>
	public MenuJobTests()
	{
		Host.LoadScene("MenuHouse");
		Run("wait 0.1");
	}

	/// <summary>
	/// The wait lets the gate show its question. Words 0 and 2 are parsed as integers and their
	/// product is sent, so "3 x 4" answers 12. A question of any other shape makes int.Parse throw.
	/// </summary>
	void AnswerGate()
	{
		Run("wait 0.1");
		string[] question = Get<Text>("Question").text.Split(' ');
		Run("send GateCanvas(Clone) Answer " + int.Parse(question[0]) * int.Parse(question[2]));
	}

	[Fact]
	public void StagesRunFromPlayToSelectAndResumeOnReturn()
	{
		Run("click PlayButton");
		Assert.True(Said("[anim] CameraRig StateNumber=1"));
		Run("send Menu GotoSelect", "send Env SunIsUp", "send Menu StartMenu");
		Assert.True(Said("[anim] Env StateNumber=2"));
		Assert.True(Get<MenuMaster>("Menu").isSelectMode);

		// MenuStatic survives the reload, so the menu comes back at stage 2 instead of starting
		// over.
		Host.LoadScene("MenuHouse");
		Assert.Equal(2, Get<MenuMaster>("Menu").m_StateIdx);
		// Progress 10 on days 0 to 5 counts as a completed game (see RuleTests), and that moves
		// the next load on to stage 3.
		for (int i = 0; i < 6; i++) Singleton<MenuStatic>.Instance.m_ScenesProgress[i] = 10;
		Host.LoadScene("MenuHouse");
		Assert.Equal(3, Get<MenuMaster>("Menu").m_StateIdx);
	}

	[Fact]
	public void SwipeBrowsesTheHouses()
	{
		// Each browsing swipe moves the camera to another house's height and plays one Change
		// event, which is why the count is 2.
		Run("send Menu StartMenu", "wait 1", "swipe 0 200", "wait 2");
		Assert.Equal(40f, Camera.main.transform.position.y, 0);
		Run("swipe 0 -150", "wait 2");
		Assert.Equal(80f, Camera.main.transform.position.y, 0);
		Assert.Equal(2, Count("[fmod] start event:/Menu/Change"));
		// A 10-pixel swipe doesn't browse. It selects the house in view, here index 4, and loads
		// Day.
		Run("swipe 0 10", "wait 0.5");
		Assert.True(Said("[scene] Day"));
		Assert.Equal(4, Singleton<MenuStatic>.Instance.m_SceneSelected);
	}

	[Fact]
	public void TappingAHouseStartsItsDayAndACompletedOneWaves()
	{
		// Before StartMenu, tapping a house loads nothing.
		Run("tap House0");
		Assert.False(Said("[scene] Day"));
		Run("send Menu StartMenu", "tap House5");
		Assert.True(Said("[scene] Day"));
		Assert.Equal(5, Singleton<MenuStatic>.Instance.m_SceneSelected);

		// Day 3 is marked complete and selected. Clearing Lines means only what the next tap logs
		// is checked, and a completed house waves instead of loading Day.
		Singleton<MenuStatic>.Instance.m_ScenesProgress[3] = 10;
		Singleton<MenuStatic>.Instance.m_SceneSelected = 3;
		Host.LoadScene("MenuHouse");
		Lines.Clear();
		Run("wait 0.1", "send Menu StartMenu", "tap House3");
		Assert.True(Said("[anim] House3Kid trigger Wave"));
		Assert.False(Said("[scene] Day"));
	}

	[Fact]
	public void ChosenLanguageSetsLogoTextsAndVoiceAndIsKept()
	{
		// Choosing German swaps the logo objects and picks the German story voice once the menu
		// reaches GotoSelect.
		Run("click LangDE", "wait 0.1");
		Assert.True(Find("de").activeSelf);
		Assert.False(Find("en").activeSelf);
		Assert.True(Said("[anim] Languages trigger Action"));
		Run("send Menu GotoSelect");
		Assert.True(Said("[fmod] start event:/VO/de/Story"));

		// Restart resets the world but keeps PlayerPrefs, so the language and its texts come back.
		Restart("MenuHouse");
		Run("wait 0.1");
		Assert.True(Find("de").activeSelf);
		Assert.Equal("Käufe zurücksetzen", Get<Text>("RestoreTitle").text);
	}

	[Fact]
	public void StoryVoiceStopsOnSkip()
	{
		Run("send Menu GotoSelect", "click SkipButton");
		Assert.True(Said("[fmod] start event:/VO/en/Story"));
		Assert.True(Said("[fmod] stop event:/VO/en/Story"));
	}

	[Fact]
	public void IntroMoviePlaysOnlyBeforeTheFirstSunrise()
	{
		// The logo movie plays on the first load. After a sunrise the next load plays none.
		Assert.True(Said("[movie] logo.mp4"));
		Run("send Env SunIsUp");
		Lines.Clear();
		Host.LoadScene("MenuHouse");
		Assert.False(Said("[movie] logo.mp4"));
	}

	[Fact]
	public void FirstRunHidesUntilSunriseAndPlayHidesInSelectMode()
	{
		// The hint stays hidden until sunrise, and select mode hides PlayButton. A click on the
		// hidden button is only logged, with no sound.
		Run("wait 0.1");
		Assert.False(Find("FirstRunHint").activeSelf);
		Assert.True(Find("PlayButton").activeSelf);
		Run("send Env SunIsUp", "send Menu StartMenu");
		Assert.True(Find("FirstRunHint").activeSelf);
		Assert.False(Find("PlayButton").activeSelf);
		Run("click PlayButton");
		Assert.True(Said("PlayButton is hidden"));
		Assert.False(Said("[fmod] start event:/Menu/Click"));

		// After Restart the hint shows at once, since sunrise is kept in PlayerPrefs.
		Restart("MenuHouse");
		Run("wait 0.1");
		Assert.True(Find("FirstRunHint").activeSelf);
	}

	[Fact]
	public void LockedCharacterGoesThroughTheGateToTheStoreAndStaysLockedUnpaid()
	{
		// The locked slot opens the gate, and a right answer asks the store for character_2. The
		// store reports it unpaid, so the gate closes and the slot stays locked.
		Run("send Menu StartMenu", "tap LockedSlot");
		Assert.NotNull(Find("GateCanvas(Clone)"));
		AnswerGate();
		Run("wait 0.1");
		Assert.True(Said("[store] purchase character_2: not paid"));
		Assert.Null(Find("GateCanvas(Clone)"));
		Assert.True(Find("LockedSlot").activeSelf);
		Assert.False(Find("LockedKid").activeSelf);
	}

	[Fact]
	public void ShopItemBuysThroughTheGateAndGreysOutOnceOwned()
	{
		// While the item isn't owned it stays fully opaque. Once it is marked owned and restored,
		// it drops to half alpha and its button turns off.
		Run("click ShopItem");
		AnswerGate();
		Assert.True(Said("[store] purchase character_3: not paid"));
		Run("wait 0.1");
		Assert.Equal(1f, Get<Image>("ShopItem").color.a);

		UnityPlayer.MarkOwned("character_3");
		Run("click Restore", "wait 0.1");
		Assert.Equal(0.5f, Get<Image>("ShopItem").color.a);
		Assert.False(Get<Button>("ShopItem").enabled);
	}

	[Fact]
	public void RestoreUnlocksAnOwnedCharacterWithItsEffect()
	{
		// The collider turns off as soon as the restore lands, while the slot itself hides only
		// after the unlock effect's wait.
		UnityPlayer.MarkOwned("character_2");
		Run("click Restore", "wait 0.1");
		Assert.True(Said("[store] restore: 1 owned"));
		Assert.True(Said("[AndroidBridge::OnNativeEvent] json: {\"event\":\"purchases_loaded\"}"));
		Assert.True(Said("[anim] Board trigger Unlock"));
		Assert.True(Find("LockedKid").activeSelf);
		Assert.True(Get<ParticleSystem>("SparkLeft").isPlaying);
		Assert.False(Get<BoxCollider>("LockedSlot").enabled);
		Run("wait 1.5");
		Assert.False(Find("LockedSlot").activeSelf);
	}

	[Fact]
	public void MoreAppsShowsThePromoImageTheNativeSideWrites()
	{
		// With no image in the data folder the first check logs this line. WriteImage then writes
		// a JPEG header sized 160, and clicking Promo loads it within a second.
		Run("wait 0.1");
		Assert.True(Said("unity--------not"));
		WriteImage("promo.jpg", 160);
		Run("click Promo", "wait 1");
		Assert.Equal(160, Get<Image>("Promo").sprite.texture.width);
		Assert.Equal(160, Get<Image>("Promo").sprite.rect.width);
	}

	[Fact]
	public void BackKeyClosesTheTopScreenThenQuits()
	{
		// Escape closes the topmost screen first and quits only when nothing is left open. In Day
		// it goes back to MenuHouse.
		Run("click SettingsButton");
		Assert.True(Find("Settings").activeSelf);
		Run("key Escape");
		Assert.False(Find("Settings").activeSelf);
		Assert.False(Host.quit);
		Run("key Escape");
		Assert.True(Said("[quit]"));

		Restart("Day");
		Run("wait 0.1", "key Escape");
		Assert.True(Said("[scene] MenuHouse"));
	}

	[Fact]
	public void FpsCounterShowsTheRateAndFlipRateToggles()
	{
		Run("wait 0.5");
		Assert.Equal("30--1", Get<Text>("FPS").text);
		// Each click flips the target rate between 60 and 30, and the change back to 30 is logged.
		Run("click FPS");
		Assert.Equal(60, Application.targetFrameRate);
		Run("click FPS");
		Assert.Equal(30, Application.targetFrameRate);
		Assert.True(Said("fps to 30"));
	}

	[Fact]
	public void ButtonsPlayTheirClickAndTrigger()
	{
		Run("click PlayButton");
		Assert.True(Said("[fmod] start event:/Menu/Click"));
		Assert.True(Said("[anim] PlayButton trigger Action"));
		// ActionAlt is called directly, with no command for it.
		Get<BtnController>("PlayButton").ActionAlt();
		Assert.True(Said("[anim] PlayButton trigger ActionAlt"));
	}

	[Fact]
	public void CarouselTurnsWithASwipeAndStarsFollowTheirAlpha()
	{
		// A horizontal swipe turns the carousel past position 1. Dragging Env onto itself brings
		// its velocity to about zero.
		Run("swipe 300 0");
		Carousel carousel = Get<Carousel>("Carousel");
		Assert.True(carousel.m_CurPos > 1);
		Assert.Equal(20f, Vector3.Distance(carousel.transform.position, Find("CarouselItem1").transform.position), 3);
		Run("drag Env Env 1");
		Assert.Equal(0f, carousel.m_CurVel, 1);

		Color own = Get<SpriteRenderer>("Star1").color;
		// Setting the group alpha keeps each star's own colour and replaces only its alpha.
		Run("set Stars m_AnimatedA 0.4", "wait 0.1");
		Assert.Equal(new Color(own.r, own.g, own.b, 0.4f), Get<SpriteRenderer>("Star1").color);
	}
}
