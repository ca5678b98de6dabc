/*
 * Drives the Day scene and its menu with scripted Run steps (wait, tap, click, drag, send) and
 * checks the tagged output lines, such as [anim], [fmod], [scene] and [audio], through Lines, Said
 * and Count. Every test starts from Host.LoadScene or EnterRoom. It then alternates steps with
 * assertions on those lines, on scene objects, and on state kept in MainCharacter,
 * MainCharacterStats, RoomMaster statics and MenuStatic, so each assertion depends on the steps
 * before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DayJobTests : GameTest
{
	MainCharacter Character { get { return Singleton<MainCharacter>.Instance; } }
	MainCharacterStats Stats { get { return Singleton<MainCharacterStats>.Instance; } }

	[Fact]
	public void RoomsRunToTheEndAndBackToTheMenuWithTheDayDone()
	{
		Host.LoadScene("MenuHouse");
		// The Bedroom's door is released once more while the Bathroom waits to enter.
		Run("wait 0.1", "send Menu StartMenu", "tap House5", "wait 4", "tap BedroomDoor");
		// Rooms must start in this order; each pass checks that its room began before its door is
		// tapped and 5 s pass to move on.
		foreach (string room in new[] { "Bedroom", "Bathroom", "Kitchen", "Hall" })
		{
			Assert.True(Said("room START " + room));
			Run("tap " + room + "Door", "wait 5");
		}
		Assert.True(Said("  THE SCENE COMPLETE!!!! --->>>  "));
		Assert.Contains(Lines, l => l.EndsWith(" trigger Wave"));
		// Lines.Last throws when no line starts with [scene], so this also requires a scene load
		// to have been logged, and the last one must be the menu.
		Run("wait 2");
		Assert.Equal("[scene] MenuHouse", Lines.Last(l => l.StartsWith("[scene]")));
		Assert.True(Singleton<MenuStatic>.Instance.IsSceneComplete(5));
	}

	[Fact]
	public void HomeButtonFadesToTheMenuAndTheDayResumesInItsRoom()
	{
		Host.LoadScene("Day");
		// At 4 s the first click only reports the button off screen; the later click, after the
		// Bedroom door and 5 s, goes back to the menu.
		Run("wait 4", "click HomeButton");
		Assert.True(Said("HomeButton is off screen"));
		Run("tap BedroomDoor", "wait 5", "click HomeButton", "wait 1");
		Assert.True(Said("[scene] MenuHouse"));
		Assert.Equal(1, Singleton<MenuStatic>.Instance.GetSceneRoomComplete(5));

		// Clearing Lines limits Said to the second visit, which must resume at the Bathroom and
		// not replay the Bedroom.
		Lines.Clear();
		Run("send Menu StartMenu", "tap House5", "wait 1");
		Assert.True(Said("room START Bathroom"));
		Assert.False(Said("room START Bedroom"));
	}

	[Fact]
	public void LampAdvancesTheRoomStage()
	{
		Host.LoadScene("Day");
		Run("wait 4", "tap Lamp", "wait 1.5");
		Assert.True(Said("[anim] Lamp trigger Action"));
		Assert.Equal(1, RoomMaster.inRoomStage);
		Assert.True(Said("[fmod] start event:/Day/BedroomMorning"));
		Assert.True(Singleton<MenuStatic>.Instance.GetSceneLight(5));
	}

	[Fact]
	public void AlarmWakesTheCharacterStepByStep()
	{
		Host.LoadScene("Day");
		Run("wait 4", "tap Lamp", "wait 1.5");
		// Five Clock taps 3.5 s apart: the character is still asleep before each one and awake
		// only after the fifth.
		for (int i = 0; i < 5; i++)
		{
			Assert.True(Character.isSleeping);
			Run("tap Clock", "wait 3.5");
		}
		Assert.True(Said("[anim] Kid trigger WakeUp02"));
		Assert.False(Character.isSleeping);
		Assert.True(Said("[fmod] start event:/VO/en/WakeUp"));
		Assert.True(RoomMaster.isRoomComplete);
	}

	[Fact]
	public void BrushSpongeAndGlassWashTheFace()
	{
		EnterRoom(1);
		// Two brush spots at the start, both gone 2 s after brushing, yet the room also waits for
		// the sponge and the glass.
		Assert.Equal(2, Character.brushSpotCount);
		Run("drag Toothbrush Mouth 2.5");
		Assert.True(Said("[anim] Kid OpenMouth=true"));
		Assert.True(Stats.m_ToothBrushComplete);
		Assert.True(Get<ParticleSystem>("Foam").isPlaying);
		Run("wait 2");
		Assert.Equal(0, Character.brushSpotCount);
		Assert.False(RoomMaster.isRoomComplete);

		Run("drag Sponge Head 0.5", "wait 2");
		Assert.True(Said("[fmod] start event:/Day/Joy"));
		Run("drag Glass Head 0.5");
		Assert.True(Stats.m_WasherDone);
		Assert.False(Get<ParticleSystem>("Foam").isPlaying);
		Assert.True(RoomMaster.isRoomComplete);
	}

	[Fact]
	public void KitchenMouthChewBadFoodAndNoodle()
	{
		EnterRoom(2);
		string kid = Character.m_Animator.name;
		Run("send Character OpenMouthN 5", "wait 0.5");
		Assert.True(Said("[fmod] start event:/Day/OpenMouth"));
		Assert.True(Said("[fmod] start event:/Day/CloseMouth"));
		Run("send Character BadFoodN 3", "wait 0.5");
		Assert.True(Said("[fmod] start event:/Day/BadFoodIn"));
		Assert.True(Said("[fmod] start event:/Day/BadFoodOut"));

		Run("send Noodle WakeUp");
		NoodleOne noodle = Get<NoodleOne>("Noodle");
		// The woken noodle gives 10 Rigidbody and 9 HingeJoint components among active objects.
		Assert.Equal(10, Object.FindObjectsOfType(typeof(Rigidbody)).Length);
		Assert.Equal(9, Object.FindObjectsOfType(typeof(HingeJoint)).Length);
		noodle.EatMe();
		// UpdateEating is called by hand with one Host.Step each, for at most 12 rounds, stopping
		// as soon as Find returns null.
		for (int i = 0; i < 12 && Find("Noodle") != null; i++)
		{
			noodle.UpdateEating();
			Host.Step();
		}
		Assert.Null(Find("Noodle"));

		for (int i = 0; i < 3; i++) Character.Eat(1f, null);
		Run("wait 0.1");
		Assert.True(Said("[anim] " + kid + " Chew=true"));
		Assert.True(RoomMaster.isRoomComplete);
	}

	[Fact]
	public void HallBagEntersAndPackingCompletesOnItsTime()
	{
		EnterRoom(2);
		Run("tap KitchenDoor", "wait 5");
		Assert.True(Said("[anim] Bag play BagEnter"));
		Assert.False(RoomMaster.isRoomComplete);
		Run("wait 60");
		Assert.True(RoomMaster.isRoomComplete);
	}

	[Fact]
	public void TouchingTheHeadSwitchesCharactersOutsideTheBedroom()
	{
		Host.LoadScene("Day");
		Run("wait 4", "tap Head", "wait 1");
		Assert.Equal("Kid", Character.m_Animator.name);

		EnterRoom(1);
		Lines.Clear();
		// Two taps in a row log ForceIdle only once and put Kid2 in charge, with Kid at (5, -1, 0)
		// and Kid2 at (-2, -1, 0).
		Run("tap Head", "tap Head", "wait 1");
		Assert.Equal(1, Count("[anim] Kid trigger ForceIdle"));
		Assert.Equal("Kid2", Character.m_Animator.name);
		Assert.True(Vector3.Distance(new Vector3(5, -1, 0), Find("Kid").transform.position) < 0.01f);
		Assert.True(Vector3.Distance(new Vector3(-2, -1, 0), Find("Kid2").transform.position) < 0.01f);
		Run("drag Toothbrush Mouth 2.5", "drag Sponge Head 0.5", "wait 1");
		Assert.True(Said("[anim] Kid2 OpenMouth=true"));
		Assert.True(Said("[anim] Kid2 Joy=true"));
		Assert.False(Get<ParticleSystem>("Foam").isPlaying);

		Run("send CharSwitchLerp SWitch", "wait 1");
		Assert.Equal("LerpKid2", Character.m_Animator.name);
		Assert.True(Vector3.Distance(Find("LerpPrimarySpot").transform.position, Find("LerpKid2").transform.position) < 0.1f);
		Assert.True(Vector3.Distance(new Vector3(5, -1, 0), Find("Kid").transform.position) < 0.01f);
	}

	[Fact]
	public void LightingFollowsPresetsShadowsAndScreenShape()
	{
		Host.LoadScene("Day");
		Run("wait 4");
		Assert.Equal(10f, Camera.main.orthographicSize);
		Assert.Equal(0.5f, Get<Light>("Sun").shadowStrength, 2);
		Run("tap Lamp", "wait 3");
		Assert.Equal(0.7f, RenderSettings.ambientLight.b, 2);

		// The screen is resized before the second LoadScene, and after it the camera size reads
		// 8.27 instead of 10.
		Screen.width = 1280;
		Screen.height = 720;
		Host.LoadScene("Day");
		Run("wait 1");
		Assert.Equal(8.27f, Camera.main.orthographicSize, 2);
	}

	[Fact]
	public void ShakerShakesTheCameraAndVibrates()
	{
		EnterRoom(2);
		Run("tap KitchenDoor", "wait 5", "tap ShakeButton", "wait 2.5");
		Assert.False(Find("Shaker").activeSelf);
		// Vector3 equality allows up to 1e-5 of distance, so NotEqual needs the camera to have
		// moved farther than that from rest.
		Vector3 rest = Camera.main.transform.position;
		Run("tap ShakeButton", "wait 0.4");
		Assert.True(Said("[vibrate]"));
		Assert.NotEqual(rest, Camera.main.transform.position);
	}

	[Fact]
	public void EyesLookHeadShakesAndMoodColours()
	{
		Host.LoadScene("Day");
		Run("wait 4", "tap Head", "wait 0.5");
		Color mood = Get<SpriteRenderer>("Kid").material.color;
		Assert.True(mood.r > mood.g && mood.r > mood.b);
		Assert.NotEqual(-0.8f, Find("LeftEye").transform.localPosition.x);

		// localEulerAngles comes back wrapped to [0, 360), with 359.9995 and above read as 0, so a
		// head turned slightly negative would read near 360 and fail the range check below.
		Assert.Equal(0f, Find("Head").transform.localEulerAngles.y);

		Run("tap BedroomDoor", "wait 5");
		// ToArray runs the lazy Select at once, so the eight 0.4 s waits happen here, in order,
		// each followed by one reading.
		float[] angles = Enumerable.Range(0, 8).Select(i =>
		{
			Run("wait 0.4");
			return Find("Head").transform.localEulerAngles.y;
		}).ToArray();
		Assert.All(angles, a => Assert.InRange(a, 0f, 10.001f));
		Assert.NotEqual(angles.Min(), angles.Max());

		Run("send Character OpenMouthN 5", "wait 2");
		mood = Get<SpriteRenderer>("Kid").material.color;
		Assert.True(mood.b > mood.r && mood.b > mood.g);
	}

	[Fact]
	public void HallPropsParticlesSoundsAndBounds()
	{
		EnterRoom(2);
		Run("tap KitchenDoor", "wait 5");
		Assert.True(Said("[fmod] start event:/VO/en/End"));
		Assert.False(Get<ParticleSystem>("Steam").isPlaying);
		Run("send Steam Play");
		Assert.True(Get<ParticleSystem>("Steam").isPlaying);
		Run("send Bell PlaySound", "send Bell PlaySound", "send Bell PlaySound");
		// Each Bell line's last character minus '1' gives a zero-based index: a line ending in 3
		// gives 2. The first must be 0 or 1, and the next two follow on modulo 3, for example 1,
		// 2, 0.
		int[] played = Lines.Where(l => l.StartsWith("[audio] Bell Bell")).Select(l => l.Last() - '1').ToArray();
		Assert.InRange(played[0], 0, 1);
		Assert.Equal(new[] { played[0], (played[0] + 1) % 3, (played[0] + 2) % 3 }, played);
		Assert.Equal(500f, Get<MeshFilter>("GlowMesh").mesh.bounds.size.x);
	}

	[Fact]
	public void AnimationTestScriptsPlayAfterTheirDelay()
	{
		Host.LoadScene("Day");
		Run("wait 4");
		Assert.True(Said("[anim] AnimatedClip play TestClip"));
		// At 4 s the clip has played but the AniTester jump has not; the jump comes after the
		// further 1.5 s and the CharAniTest tap.
		Assert.False(Said("[anim] AniTester trigger doJump"));
		Run("wait 1.5", "tap CharAniTest");
		Assert.True(Said("[anim] AniTester trigger doJump"));
		Assert.True(Said("[anim] AniTestAnimation play _testJump"));
		Assert.True(Said("[anim] CharAniTestKid trigger wakeUp"));
	}
}
