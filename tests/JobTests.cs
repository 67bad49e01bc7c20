using UnityEngine;
using Xunit;
using static Program;

// The scripts' jobs in the scenes as the start lays them out, one after another.
public class JobTests {
	System.IO.StringWriter sounds = new();
	EffectsLauncher effects;
	MainMenuScript menu;

	public JobTests() {
		load("EnduranceMode");
		// Output is redirected only after load, so layOut's "level loaded" line stays out. The
		// captured output starts empty, which the empty-string checks rely on.
		System.Console.SetOut(sounds);
		effects = find<EffectsLauncher>("TargetGenerator");
		menu = find<MainMenuScript>("dfguimethodsplacer");
	}

	static void load(string level) {
		// Engine.scene is static, so this removes the previous test's objects before layOut builds
		// the new ones.
		Application.LoadLevel(level);
		layOut(level);
	}

	[Fact]
	public void effectStandsAtItsPlaceOnceThePoolHasLoaded() {
		effects.spawnEffectAtLocation(new Vector3(1, 2, 3), 2);
		Assert.Null(GameObject.Find("TargetHit(Clone)"));
		// A zero-length frame runs every Start, including CFX_SpawnSystem's, without moving the
		// clock. Index 2 is TargetHit in layOut's effect order.
		Engine.step(0);
		effects.spawnEffectAtLocation(new Vector3(1, 2, 3), 2);
		Assert.Equal(new Vector3(1, 2, 3), at("TargetHit(Clone)"));
	}

	[Fact]
	public void windBlowsFromTheSideItsDirectionGivesAndStops() {
		effects.spawnWindInDirection(-1);
		Assert.Equal((new Vector3(4, 12, 14), Quaternion.LookRotation(Vector3.forward)), (at("Wind"), effects.windfx.transform.rotation));
		effects.spawnWindInDirection(0);
		Assert.Equal((new Vector3(-4, 12, 14), Quaternion.LookRotation(Vector3.back)), (at("Wind"), effects.windfx.transform.rotation));
		Assert.True(find<ParticleSystem>("Wind").enableEmission);
		effects.disableWind();
		Assert.False(find<ParticleSystem>("Wind").enableEmission);
		Assert.Equal(new Vector3(-4, -12, 14), at("Wind"));
	}

	[Fact]
	public void soundPlaysAtThePlayersVolume() {
		menu.soundVolume = 75;
		effects.playSoundOnPlayer("drawbow");
		// The volume of 75 reaches the sound call as 0.75.
		Assert.Equal("sound drawbow at volume 0.75", sounds.ToString().Trim());
	}

	[Fact]
	public void arrowOnGoldTargetScoresAndRemovesItAnotherColliderDoesNothing() {
		spawnGold(new Vector3(5, 6, 14));
		Engine.step(0);
		// PointSystem.consecutive is static and carries over between tests, so only its change is
		// checked.
		int streak = PointSystem.consecutive;
		// A collider without the Arrow tag leaves points, streak and output unchanged.
		hit("GoldTarget", "Untagged");
		Assert.Equal((0, streak, ""), (find<PointSystem>("TimerContainer").points, PointSystem.consecutive, sounds.ToString()));
		hit("GoldTarget", "Arrow");
		Assert.Equal((500, streak + 1), (find<PointSystem>("TimerContainer").points, PointSystem.consecutive));
		Assert.Equal(new Vector3(5, 6, 14), at("GoldTargetHit(Clone)"));
		Assert.Contains("sound hitgold", sounds.ToString());
		Assert.Null(GameObject.Find("GoldTarget"));
	}

	[Fact]
	public void goldTargetFadesFifteenSecondsAfterItsStart() {
		spawnGold(new Vector3(5, 6, 14));
		// Play runs 149 frames (14.9 s), and then 3 more (15.2 s in all).
		play(14.9f);
		Assert.NotNull(GameObject.Find("GoldTarget"));
		play(0.3f);
		Assert.Null(GameObject.Find("GoldTarget"));
		Assert.Equal(new Vector3(5, 6, 14), at("TargetDisappear(Clone)"));
		Assert.Contains("sound vanish", sounds.ToString());
	}

	[Fact]
	public void goldTargetCirclesTheCenterItIsGiven() {
		GoldTargetBehavior target = spawnGold(new Vector3(1, 3, 14));
		target.setInitial();
		// After setInitial, the target stands 2 to the right of where it was placed.
		Assert.Equal(new Vector3(3, 3, 14), at("GoldTarget"));
		target.setCenterPosition(new Vector3(3, 5, 14));
		play(0.9f);
		// In nine frames, the offset (0, -2) from the center becomes (-2, 0), a quarter turn. The
		// floating-point trigonometry needs a tolerance.
		Assert.True((at("GoldTarget") - new Vector3(1, 5, 14)).magnitude < 0.001f);
	}

	[Fact]
	public void goldTargetSawsDownAndUpAgainAndAgain() {
		spawnGold(new Vector3(5, 10, 14)).setSaw();
		play(0.1f);
		foreach (float height in new float[] { 10, 4, 10, 4 }) {
			// Heights are compared to three decimals, one second apart.
			Assert.Equal(height, at("GoldTarget").y, 3);
			play(1);
		}
	}

	[Fact]
	public void goldTargetSlidesItsRowsThenLeavesWithoutFading() {
		spawnGold(new Vector3(40, 10, 14)).setSlide(new Vector3(0, 10, 14));
		play(2.5f);
		foreach (float row in new float[] { 8, 6, 4 }) {
			Assert.Equal(row, at("GoldTarget").y);
			play(4);
		}
		Assert.Null(GameObject.Find("GoldTarget"));
		// Unlike a fading target, this one leaves no sound in the output.
		Assert.Equal("", sounds.ToString());
	}

	[Fact]
	public void decoyLoopsThroughFieldPointsAndFadesForNoPoints() {
		new GameObject("Decoy").AddComponent<IllusionBehaviourScript>();
		Engine.step(0);
		Vector3 first = at("Decoy"), spot = first;
		int atFirst = 0;
		for (int frame = 0; frame < 600; frame++) {
			Engine.step(0.1f);
			spot = at("Decoy");
			// Every position must stay within TargetGenerate's field, at the generator's z of 14.
			Assert.True(spot.x >= 0 && spot.x <= 40 && spot.y >= 4 && spot.y <= 10 && spot.z == 14);
			atFirst += spot.Equals(first) ? 1 : 0;
		}
		// Once at the start, twice on each return.
		Assert.InRange(atFirst, 3, 599);
		hit("Decoy", "Arrow");
		// The disappear effect appears at the decoy's last spot, and no points are scored.
		Assert.Equal((spot, 0), (at("TargetDisappear(Clone)"), find<PointSystem>("TimerContainer").points));
		Assert.Contains("sound vanish", sounds.ToString());
	}

	[Fact]
	public void menuAndOptionsReadSavedVolumesOrDefaultsPlayAndBackSaveThem() {
		PlayerPrefs.DeleteAll();
		// The first pass finds no saved keys and gets the defaults of 100 and 1. The second pass
		// reads the 30 and 60 saved at the end of the first.
		foreach (var expected in new[] { (100f, 100f, 1f, 1f), (30f, 60f, 30f, 60f) }) {
			load("MenuScene");
			Engine.step(0);
			menu = find<MainMenuScript>("dfguimethodsplacer");
			MainOptionsScript options = find<MainOptionsScript>("dfguimethodsplacer");
			Assert.Equal(expected, (menu.musicVolume, menu.soundVolume, options.musicVolume, options.soundVolume));
			PlayerPrefs.SetFloat("musicvol", 30);
			PlayerPrefs.SetFloat("soundvol", 60);
		}
		(string, float, float) saved() => (Application.loadedLevelName, PlayerPrefs.GetFloat("musicvol", 0), PlayerPrefs.GetFloat("soundvol", 0));
		(menu.musicVolume, menu.soundVolume) = (20, 40);
		menu.playGameInstance();
		Assert.Equal(("EnduranceMode", 20f, 40f), saved());
		(menu.musicVolume, menu.soundVolume) = (50, 70);
		menu.backToMenu();
		Assert.Equal(("MenuScene", 50f, 70f), saved());
	}

	[Fact]
	public void xButtonResumesThePausedGame() {
		spawnGold(new Vector3(5, 10, 14)).setSaw();
		play(0.5f);
		Vector3 spot = at("GoldTarget");
		Time.timeScale = 0;
		// With timeScale at 0, deltaTime is 0, so 200 frames leave the target where it was.
		play(20);
		Assert.Equal(spot, at("GoldTarget"));
		menu.xButtonClicled();
		Assert.Equal(1, Time.timeScale);
		play(0.5f);
		Assert.NotEqual(spot, at("GoldTarget"));
	}
}
