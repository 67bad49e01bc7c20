// The start: plays the engine's part for one short round of the scripts, printing what happens.
using System;
using System.Linq;
using UnityEngine;

public class Program {
	static void Main() {
		layOut("MenuScene");
		play(0.1f);
		MainMenuScript menu = find<MainMenuScript>("dfguimethodsplacer");
		say("menu volumes", menu.musicVolume, menu.soundVolume);
		menu.soundVolume = 75;
		menu.playGameInstance();
		layOut(Application.loadedLevelName);
		spawnGold(new Vector3(10, 10, 14)).setSaw();
		new GameObject("Decoy").AddComponent<IllusionBehaviourScript>();
		play(0.1f);
		say("decoy starts", at("Decoy"));
		play(1);
		say("after 1.1 s: sawing gold, decoy", at("GoldTarget"), at("Decoy"));
		Time.timeScale = 0;
		play(1);
		say("paused 1 s: sawing gold", at("GoldTarget"));
		menu = find<MainMenuScript>("dfguimethodsplacer");
		menu.xButtonClicled();
		play(0.5f);
		say("resumed 0.5 s: sawing gold", at("GoldTarget"));
		hit("GoldTarget", "Arrow");
		hit("Decoy", "Arrow");
		say("score, streak, effects", find<PointSystem>("TimerContainer").points, PointSystem.consecutive, at("GoldTargetHit(Clone)"), at("TargetDisappear(Clone)"));
		EffectsLauncher effects = find<EffectsLauncher>("TargetGenerator");
		effects.spawnWindInDirection(-1);
		say("wind on", at("Wind"));
		effects.disableWind();
		say("wind off", at("Wind"));
		menu.backToMenu();
		layOut(Application.loadedLevelName);
		play(0.1f);
		MainOptionsScript options = find<MainOptionsScript>("dfguimethodsplacer");
		say("options volumes", options.musicVolume, options.soundVolume);
	}

	static void say(string what, params object[] values) => Console.WriteLine(what + ": " + string.Join(", ", values));

	// Lays out a level's scene objects by the names the scripts look them up.
	public static void layOut(string level) {
		say("level loaded", level);
		GameObject placer = new GameObject("dfguimethodsplacer");
		placer.AddComponent<MainMenuScript>();
		if (level == "MenuScene") {
			placer.AddComponent<MainOptionsScript>();
			return;
		}
		GameObject generator = new GameObject("TargetGenerator");
		generator.transform.position = new Vector3(0, 0, 14);
		EffectsLauncher effects = generator.AddComponent<EffectsLauncher>();
		// The seven effect prefabs, in the order of EffectsLauncher's indices.
		effects.effects = new[] { "TargetSpawn", "TargetDisappear", "TargetHit", "NegativeTargetHit", "PositiveBonusHit", "GoldTargetHit", "NegativeBonusHit" }.Select(name => new GameObject(name)).ToArray();
		effects.windfx = new GameObject("Wind");
		effects.windfx.AddComponent<ParticleSystem>();
		generator.AddComponent<TargetGenerate>();
		new GameObject("CFX_SpawnSystem").AddComponent<CFX_SpawnSystem>();
		new GameObject("TimerContainer").AddComponent<PointSystem>();
		new GameObject("Main Camera").AddComponent<PauseScript>();
	}

	public static T find<T>(string name) => GameObject.Find(name).GetComponent<T>();

	public static Vector3 at(string name) => GameObject.Find(name).transform.position;

	public static GoldTargetBehavior spawnGold(Vector3 spot) {
		GameObject target = new GameObject("GoldTarget");
		target.transform.position = spot;
		return target.AddComponent<GoldTargetBehavior>();
	}

	// A collider with this tag enters the named target, as the engine's physics would tell it.
	public static void hit(string name, string tag) {
		GameObject arrow = new GameObject(tag);
		arrow.tag = tag;
		GameObject.Find(name).SendMessage("OnTriggerEnter", arrow.AddComponent<Collider>());
	}

	// Runs frames of a tenth of a second for the given time.
	public static void play(float seconds) {
		for (int frame = 0; frame < Math.Round(seconds * 10); frame++) {
			Engine.step(0.1f);
		}
	}
}
