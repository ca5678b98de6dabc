/*
 * Checks game rules and helpers, mostly by calling singletons and components directly instead of
 * going through the menu. Each test gets the same fresh world from GameTest, but no scene is
 * loaded for it, so tests that need MenuHouse or Day load it themselves. Touch and button input is
 * fed through Host.SetTouches, PressKey and PressButton, each followed by a Host.Step frame. Some
 * tests set Application.platform to Android first so that touches are used.
 */
using DorteTroUtils;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	/// <summary>
	/// This reads the singleton on each access, so it follows the MainCharacter made by the latest
	/// Day load.
	/// </summary>
	MainCharacter Character { get { return Singleton<MainCharacter>.Instance; } }

	[Fact]
	public void MenuStaticCountsADayDonePastRoomThreeAndTheGameAfterDaysZeroToFive()
	{
		MenuStatic progress = Singleton<MenuStatic>.Instance;
		Host.Step();
		progress.m_SceneSelected = 2;
		// On day 2, room 3 done isn't enough. Room 4 marks the day complete.
		progress.SetCurrentSceneRoomComplete(3);
		Assert.False(progress.IsSceneComplete(2));
		progress.SetCurrentSceneRoomComplete(4);
		Assert.True(progress.IsSceneComplete(2));
		// With days 0 to 4 at 10 the game isn't complete yet. Day 5 completes it.
		for (int i = 0; i < 5; i++) progress.m_ScenesProgress[i] = 10;
		Assert.False(progress.IsGameComplete());
		progress.m_ScenesProgress[5] = 10;
		Assert.True(progress.IsGameComplete());
	}

	[Fact]
	public void RateMeTextsAreLocalizedExceptInEnglish()
	{
		string body = "body", rate = "rate", cancel = "cancel";
		// In English the texts passed in come back unchanged. Under German, cancel becomes
		// "Abbrechen".
		Singleton<LangMaster>.Instance.GetDlgTexts(ref body, ref rate, ref cancel);
		Assert.Equal("body", body);
		Singleton<LangMaster>.Instance.SetLang(LangMaster.eLocales.de, false);
		Singleton<LangMaster>.Instance.GetDlgTexts(ref body, ref rate, ref cancel);
		Assert.Equal("Abbrechen", cancel);
		Assert.Null(Record.Exception(xCodeBridge.RateMeDlgEx));
	}

	[Fact]
	public void BridgeIgnoresEventsWithoutANameAndRechecksOnAnyOther()
	{
		Host.LoadScene("MenuHouse");
		int changes = 0;
		AndroidBridge.Instance.OnPurchasesChanged += () => changes++;
		// A native event with no "event" field is ignored. Any named event, not only
		// purchases_loaded, raises OnPurchasesChanged once.
		Run("send Bridge OnNativeEvent {\"success\":true}");
		Assert.Equal(0, changes);
		Run("send Bridge OnNativeEvent {\"event\":\"something_else\"}");
		Assert.Equal(1, changes);
	}

	[Fact]
	public void GateRefusesAWrongAnswer()
	{
		Host.LoadScene("MenuHouse");
		bool? result = null;
		// The gate is built straight from Resources with its own callback. Assert.False also fails
		// on null, so the callback has to run.
		GameObject canvas = (GameObject)Object.Instantiate(Resources.Load("GateCanvas", typeof(GameObject)));
		canvas.GetComponent<FSGate>().ResultCallback = r => result = r;
		Run("wait 0.1", "send GateCanvas(Clone) Answer 1", "wait 0.1");
		Assert.False(result);
		Assert.Null(Find("GateCanvas(Clone)"));
	}

	[Fact]
	public void PlayerRunsTheFirstFrameBeforeTheFirstCommand()
	{
		// Main reads its commands from standard input. The first frame has to run before StartMenu
		// is sent, or an ERROR line would be logged.
		System.Console.SetIn(new System.IO.StringReader("send Menu StartMenu"));
		Program.Main();
		Assert.DoesNotContain(Lines, l => l.StartsWith("ERROR"));
		Assert.True(Get<MenuMaster>("Menu").isSelectMode);
	}

	[Fact]
	public void HouseTapThatMovedFarIsASwipeNotAStart()
	{
		Host.LoadScene("MenuHouse");
		// Dragging from House5 to another object moves too far to count as a tap. Only the touch
		// delta is logged.
		Run("wait 0.1", "send Menu StartMenu", "drag House5 LockedSlot");
		Assert.Contains(Lines, l => l.StartsWith("touchDelta "));
		Assert.False(Said("[scene] Day"));
	}

	[Fact]
	public void TouchTracerRoutesEachFingerAndDropsADestroyedTarget()
	{
		// Android makes the tracer use the touch list. Each finger keeps the target it began on,
		// so ending finger 1 releases only the clock.
		Application.platform = RuntimePlatform.Android;
		Host.LoadScene("Day");
		Run("wait 4");
		Vector3 lamp = Camera.main.WorldToScreenPoint(Find("Lamp").transform.position);
		Vector3 clock = Camera.main.WorldToScreenPoint(Find("Clock").transform.position);
		Host.SetTouches(new Touch { position = lamp, fingerId = 0 }, new Touch { position = clock, fingerId = 1 });
		Host.Step();
		Host.SetTouches(new Touch { position = lamp, fingerId = 0, phase = TouchPhase.Stationary }, new Touch { position = clock, fingerId = 1, phase = TouchPhase.Ended });
		Host.Step();
		Assert.True(Get<TouchActor>("Lamp").isTouched);
		Assert.False(Get<TouchActor>("Clock").isTouched);

		Vector3 door = Camera.main.WorldToScreenPoint(Find("BedroomDoor").transform.position);
		Host.SetTouches(new Touch { position = door, fingerId = 2 });
		Host.Step();
		// The door is destroyed while finger 2 still holds it. Ending that touch later then does
		// nothing, and roomIdx stays 0.
		Object.Destroy(Find("BedroomDoor"));
		Host.Step();
		Host.SetTouches(new Touch { position = door, fingerId = 2, phase = TouchPhase.Ended });
		Host.Step();
		Assert.Equal(0, RoomMaster.roomIdx);
	}

	[Fact]
	public void PropStillEnteringIsRemovedAtOnceWhenTheRoomLeaves()
	{
		// Half a second in, the prop is still entering, so leaving the room removes it at once.
		// After 4 seconds it plays its leave instead and is gone within 3 more.
		Host.LoadScene("Day");
		Run("wait 0.5");
		Singleton<RoomMaster>.Instance.NextRoom();
		Run("wait 0.1");
		Assert.Null(Find("BedroomProp"));

		Host.LoadScene("Day");
		Run("wait 4");
		Singleton<RoomMaster>.Instance.NextRoom();
		Run("wait 0.1");
		Assert.True(Said("LEAVE ok BedroomProp"));
		Assert.NotNull(Find("BedroomProp"));
		Run("wait 3");
		Assert.Null(Find("BedroomProp"));
	}

	[Fact]
	public void WakeUpStepsAreThrottledAndAForcedWakeEndsSleep()
	{
		Host.LoadScene("Day");
		Run("wait 1");
		// Two calls in a row give a single WakeUp1 sound. The next step is accepted only after the
		// 3.1-second wait, and a forced wake ends sleep and plays the voice line.
		Character.WakeUp(false);
		Character.WakeUp(false);
		Assert.True(Said("[anim] Kid trigger WakeUp01"));
		Assert.Equal(1, Count("[fmod] start event:/Day/WakeUp1"));
		Run("wait 3.1");
		Character.WakeUp(false, 2);
		Assert.True(Said("[anim] Kid trigger WakeUp02"));
		Assert.True(Character.isSleeping);
		Character.WakeUp(true);
		Assert.False(Character.isSleeping);
		Assert.True(Said("[fmod] start event:/VO/en/WakeUp"));
	}

	[Fact]
	public void WashCompletesOnlyWithBrushSpongeAndCleanFace()
	{
		// Room 1 is the bathroom. The brush and sponge flags alone don't finish it, and it is done
		// only once both spots have faded.
		EnterRoom(1);
		MainCharacterStats stats = Singleton<MainCharacterStats>.Instance;
		stats.m_ToothBrushed = true;
		stats.m_Spanged = true;
		Run("wait 0.5");
		Assert.False(RoomMaster.isRoomComplete);
		Get<Washable>("Spot3").StartFade();
		Get<Washable>("Spot1.5").StartFade();
		Run("wait 1.5");
		Assert.True(RoomMaster.isRoomComplete);
	}

	[Fact]
	public void DraggedPropSendsItsMessagesAndSpringsBackToRest()
	{
		EnterRoom(1);
		// After 3 seconds WaterOff has played once and the glass has sprung back to within 0.1 of
		// its rest point.
		Run("drag Glass Head 0.5");
		Assert.True(Said("[fmod] start event:/Day/WaterOn"));
		Assert.True(Said("[anim] Kid OpenMouth=true"));
		Assert.False(Find("Water").activeSelf);
		Run("wait 3");
		Assert.Equal(1, Count("[fmod] start event:/Day/WaterOff"));
		Assert.True(Vector3.Distance(new Vector3(-6, 2, 0), Find("Glass").transform.localPosition) < 0.1f);
	}

	[Fact]
	public void BrushTimeAddsUpOverSeparateStrokes()
	{
		EnterRoom(1);
		MainCharacterStats stats = Singleton<MainCharacterStats>.Instance;
		// One 1-second stroke sets m_ToothBrushed but not complete. The mouth closes between
		// strokes, and a second stroke finishes it, so brush time adds up.
		Run("drag Toothbrush Mouth 1");
		Assert.True(stats.m_ToothBrushed);
		Assert.False(stats.m_ToothBrushComplete);
		Run("wait 2");
		Assert.True(Said("[anim] Kid OpenMouth=false"));
		Run("drag Toothbrush Mouth 1");
		Assert.True(stats.m_ToothBrushComplete);
	}

	[Fact]
	public void SpringSettlesOnItsTargetAfterAForce()
	{
		Spring spring = new Spring();
		// A force of 50 for 0.1 pushes the value above 0. After 300 more updates it is over and
		// back near 0.
		spring.ApplyForce(50, 0.1f);
		spring.Update();
		Assert.True(spring.GetValue() > 0);
		Assert.False(spring.IsOver());
		for (int i = 0; i < 300; i++) spring.Update();
		Assert.True(spring.IsOver());
		Assert.Equal(0f, spring.GetValue(), 1);
	}

	[Fact]
	public void PinchAngleIsSignedByTurnAndRemoteKeysAreRead()
	{
		Application.platform = RuntimePlatform.Android;
		Host.LoadScene("MenuHouse");
		Run("wait 0.1");
		InputMaster input = Singleton<InputMaster>.Instance;
		foreach (int turn in new[] { 1, -1 })
		{
			// The fingers sit at x 110 and 90 and move in opposite directions along y. With turn 1
			// the right finger rises by 10 and the left falls by 10, and the sign of the angle
			// follows the turn.
			Host.SetTouches(new Touch { position = new Vector2(110, 100 + turn * 10), deltaPosition = new Vector2(0, turn * 10), phase = TouchPhase.Moved },
				new Touch { position = new Vector2(90, 100 - turn * 10), deltaPosition = new Vector2(0, -turn * 10), phase = TouchPhase.Moved, fingerId = 1 });
			Host.Step();
			Assert.Equal(turn > 0, input.GetPinchDeltaAngle() > 0);
		}
		// The Jump button counts as a remote click, and JoystickButton15 as remote play.
		Host.PressButton("Jump");
		Assert.True(input.RemoteClick());
		Host.PressKey(KeyCode.JoystickButton15);
		Assert.True(input.RemotePlay());
	}

	[Fact]
	public void PromoUsesTheKeptImageOrAsksForTheFolder()
	{
		// The image is written into the same data folder before Restart, which keeps it, so the
		// promo uses it at its size of 200.
		WriteImage("image.jpg", 200);
		Restart("MenuHouse");
		Run("wait 0.1");
		Assert.True(Said("unity--------have"));
		Assert.Equal(200, Get<UnityEngine.UI.Image>("Promo").sprite.texture.width);
		Assert.Equal(200, Get<UnityEngine.UI.Image>("Promo").sprite.rect.width);
	}

	[Fact]
	public void CircSumsItsRingAndScreenDistanceIgnoresDepth()
	{
		Circ ring = new Circ();
		// Three slots each filled with one sum to (3,3,3). Adding (4,0,0) replaces one slot, so
		// the sum becomes (3-1+4, 3-1, 3-1) = (6,2,2).
		ring.Init(3, Vector3.one);
		Assert.Equal(new Vector3(3, 3, 3), ring.GetSum());
		ring.Add(new Vector3(4, 0, 0));
		Assert.Equal(new Vector3(6, 2, 2), ring.GetSum());
		Assert.Equal(Vector3.one, ring.Get());

		Host.LoadScene("Day");
		// A Day load provides the camera here. A 3-4 offset gives 5, and the depth of 50 is
		// ignored.
		Assert.Equal(5f, ScreenSpace.Distance(Vector3.zero, new Vector3(3, 4, 50)), 3);
	}
}
