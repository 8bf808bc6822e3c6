// One test a job of the scripts, then the branches they rest on, all through the example's level on
// the stand-in engine.
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts from a freshly built level:
	/// Engine.LoadLevel drops the old objects and coroutines first. Application.loadedLevel is not
	/// reset, so tests compare against the value they read.
	/// </summary>
	public JobTests () { Level.Load (); }

	/// <summary>
	/// Each Step adds 0.25 to Engine.time, so count frames span count quarter-seconds of game
	/// clock.
	/// </summary>
	static void Frames (int count, string line) {
		for (int n = 0; n < count; n++)
			Level.Step (line);
	}

	static Color ColorOf (GameObject block) { return block.GetComponent<Renderer> ().material.color; }

	static bool IsTrigger (GameObject block) { return block.GetComponent<Collider> ().isTrigger; }

	[Fact]
	public void SonarPulseGrowsWhileHeldThenHidesAndResetsOnRelease () {
		var pulse = Level.cylinder;
		Level.Step ("SonarGreen");
		Assert.True (pulse.activeSelf);
		Assert.Same (Level.player.GetComponent<Sonar> ().matGreen, pulse.GetComponent<Renderer> ().material);
		Assert.Equal (new Vector3 (1.5f, 1.5f, 1.5f), pulse.transform.localScale);
		// Six frames held in all: the pulse is hidden by then and has stopped at scale 4.
		Frames (5, "SonarGreen");
		Assert.False (pulse.activeSelf);
		Assert.Equal (new Vector3 (4, 4, 4), pulse.transform.localScale);
		// Holding the key past that point does not start a new pulse.
		Level.Step ("SonarGreen");
		Assert.Equal (new Vector3 (4, 4, 4), pulse.transform.localScale);
		// An empty line releases every axis, which resets the scale to 1 but keeps lastColor.
		Level.Step ("");
		Assert.False (pulse.activeSelf);
		Assert.Equal (new Vector3 (1, 1, 1), pulse.transform.localScale);
		Assert.Equal (1, Level.player.GetComponent<Sonar> ().lastColor);
		Level.Step ("SonarGreen");
		Assert.True (pulse.activeSelf);
		Assert.Equal (new Vector3 (1.5f, 1.5f, 1.5f), pulse.transform.localScale);
	}

	[Theory]
	[InlineData ("SonarGreen SonarRed", 1)]
	[InlineData ("SonarRed", 2)]
	[InlineData ("SonarBlue", 3)]
	public void HeldKeysPickThePulseColour (string keys, int lastColor) {
		var sonar = Level.player.GetComponent<Sonar> ();
		Level.Step (keys);
		Assert.Equal (lastColor, sonar.lastColor);
		Assert.Same (new[] { sonar.matGreen, sonar.matRed, sonar.matBlue }[lastColor - 1], Level.cylinder.GetComponent<Renderer> ().material);
	}

	[Fact]
	public void PulseTurnsBlocksSolidAsItReachesThemAndAnotherColourTurnsThemBack () {
		var palette = Level.player.GetComponent<colors> ();
		// Blocks follow Build's flag order: the three On blocks start see-through in their base
		// colour, and the Off blocks start as opaque mixes.
		Assert.Equal (new[] { palette.matGreenTransparent, palette.matRedTransparent, palette.matBlueTransparent,
			new Color (0.5f, 0, 0.5f, 1), new Color (0, 0.5f, 0.5f, 1), new Color (0.5f, 0.5f, 0, 1) }, Level.blocks.Select (ColorOf));
		var greenOn = Level.blocks[0];
		// greenOn sits 0.5 units off: the first frame's pulse has not reached it, and the second
		// has.
		Level.Step ("SonarGreen");
		Assert.Equal (palette.matGreenTransparent, ColorOf (greenOn));
		Assert.True (IsTrigger (greenOn));
		Level.Step ("SonarGreen");
		Assert.Equal (palette.matGreen, ColorOf (greenOn));
		Assert.False (IsTrigger (greenOn));
		// The release is needed so that the red key counts as a new press.
		Level.Step ("");
		Level.Step ("SonarRed");
		Assert.Equal (palette.matGreenTransparent, ColorOf (greenOn));
		Assert.True (IsTrigger (greenOn));
	}

	[Theory]
	[InlineData ("SonarGreen")]
	[InlineData ("SonarBlue")]
	public void MixedBlockAnswersEitherOfItsBases (string key) {
		// blocks[4] is redOff, 2.5 units off, and shows cyan, a mix of green and blue, so either
		// base key reaches it within six frames.
		var redOff = Level.blocks[4];
		Level.Step ("SonarRed");
		Assert.Equal (Level.player.GetComponent<colors> ().matCyanTransparent, ColorOf (redOff));
		Assert.True (IsTrigger (redOff));
		Level.Step ("");
		Frames (6, key);
		Assert.Equal (new Color (0, 0.5f, 0.5f, 1), ColorOf (redOff));
		Assert.False (IsTrigger (redOff));
	}

	[Fact]
	public void NextRoomLoadsTheNextLevelOnceAPressAndExitQuits () {
		var level = Application.loadedLevel;
		// Only the first of the two held frames counts as a press, so one level loads.
		Frames (2, "NextRoom");
		Assert.Equal (level + 1, Application.loadedLevel);
		Level.Step ("Exit");
		Assert.True (Application.quit);
	}

	[Fact]
	public void WhaleLoadsTheNextLevelOnlyWithin2Point5Units () {
		var level = Application.loadedLevel;
		// The whale is at z 10: 7.4 is 2.6 away, and 7.6 is 2.4 away.
		Level.Step ("at=0,0,7.4");
		Assert.Equal (level, Application.loadedLevel);
		Level.Step ("at=0,0,7.6");
		Assert.Equal (level + 1, Application.loadedLevel);
	}

	[Fact]
	public void TriggerZoneLatchesCollisionOnEntry () {
		var zone = Level.zone.GetComponent<CheckTrigger> ();
		// The zone is at z 5: 3.5 is 1.5 away, 4.5 is within 1 unit, and leaving does not clear
		// the flag.
		Level.Step ("at=0,0,3.5");
		Assert.False (zone.collision);
		Level.Step ("at=0,0,4.5");
		Assert.True (zone.collision);
		Level.Step ("at=0,0,0");
		Assert.True (zone.collision);
	}

	[Fact]
	public void GyroRotateXTurnsThePlayerAboutUpAndGyroRotateYDoesNot () {
		Level.Step ("GyroRotateY=45");
		Assert.Equal (new Quaternion (0, 0, 0, 1), Level.player.transform.rotation);
		Level.Step ("GyroRotateX=90");
		Assert.Equal (Quaternion.AngleAxis (90, Vector3.up), Level.player.transform.rotation);
	}

	[Fact]
	public void ScreenTextureStepsEachDurationAndWraps () {
		var screen = Level.screen;
		// The texture is read after each of six frames: the first texture shows for one frame,
		// then each for two, and the sequence wraps to 0.
		var shown = Enumerable.Range (0, 6).Select (n => {
			Level.Step ("");
			return screen.GetComponent<Renderer> ().material.mainTexture;
		}).ToArray ();
		Assert.Equal (new[] { 0, 1, 1, 2, 2, 0 }.Select (n => screen.GetComponent<TextureLoopScript> ().textures[n]), shown);
	}
}
