// The start: does the engine's part for the scripts of src/, one typed command a line (README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

var scene = Scene.Build();
var shown = new List<string>();
// Empty at first, so the first pass runs no command and prints the whole starting state, since
// nothing has been shown yet.
var line = "";
do {
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try {
		switch (words.FirstOrDefault()) {
		case null:
			break;
		case "key":
			// Runs a zero-second frame with the key down. The word is a KeyCode name such as
			// Escape, or its number.
			Host.Frame(0, Enum.Parse<KeyCode>(words[1]));
			break;
		case "wait":
			// Cuts the wait into frames of at most half a second, so coroutine waits count down in
			// small steps: wait 1.2 gives frames of 0.5, 0.5 and about 0.2.
			for (var seconds = float.Parse(words[1]); seconds > 0; seconds -= 0.5f)
				Host.Frame(Math.Min(seconds, 0.5f));
			break;
		case "enter":
			// The collider's object is made here and never enters the scene dictionary, so it is
			// not listed in the state.
			scene["game"].SendMessage("OnTriggerEnter", new GameObject(words[1]).AddComponent<Collider>());
			break;
		case "damage":
			scene["body"].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(int.Parse(words[1]), 100);
			break;
		default:
			// A line such as "ApplicationManager.NextScene 2" names a script on game, one of its
			// public methods, and whole-number arguments.
			var name = words[0].Split('.');
			var script = scene["game"].GetComponent(name[0]);
			var method = name.Length == 2 ? script?.GetType().GetMethod(name[1]) : null;
			if (method == null)
				Console.WriteLine("unknown: " + line);
			else
				method.Invoke(script, words.Skip(1).Select(word => (object)int.Parse(word)).ToArray());
			break;
		}
	} catch (Exception e) {
		// Invoke wraps a script's exception, so its inner exception is reported. Bad input, such
		// as a missing or non-numeric word, also lands here.
		Console.WriteLine("error: " + (e.InnerException ?? e).Message);
	}
	var now = Scene.State(scene);
	// Prints only lines that differ from the last printout, so each command lists just what it
	// changed.
	foreach (var change in now.Except(shown))
		Console.WriteLine("  " + change);
	shown = now;
} while (!Application.quit && (line = Console.ReadLine()) != null);

public static class Scene {
	static readonly Type[] scripts = { typeof(AppManager), typeof(ApplicationManager), typeof(suvSelectionMenu),
		typeof(TheGreatActivator), typeof(terrainMenu), typeof(undeforCar), typeof(unlockDesert) };

	// The level "suv" as the inspector wires it: "game" carries the scripts, each field gets an
	// object of its name, inactive unless the scripts only switch it off; then its first frame.
	public static Dictionary<string, GameObject> Build() {
		// Clears the behaviours and coroutines of any earlier scene, so a second Build starts
		// alone.
		Host.Reset();
		Application.loadedLevelName = "suv";
		var scene = new Dictionary<string, GameObject>();
		// Makes each object on first request and shares it by name, so scripts with same-named
		// fields get the same object.
		GameObject Get(string name) {
			if (!scene.TryGetValue(name, out var found)) {
				scene[name] = found = new GameObject(name);
				found.SetActive(name.StartsWith("hideFinishRace"));
			}
			return found;
		}
		Get("car").AddComponent<AudioSource>();
		Get("isgamepaused").AddComponent<isGamePause>().enabled = false;
		Get("startCounting").AddComponent<lapTimer>().enabled = false;
		Get("ai").AddComponent<GeniusThinkingScript>();
		Get("lok").AddComponent<LevelReset>();
		var body = scene["body"] = new GameObject("body");
		body.AddComponent<SkinnedMeshRenderer>();
		var game = scene["game"] = new GameObject("game");
		foreach (var type in scripts) {
			var script = game.AddComponent(type);
			foreach (var field in type.GetFields()) {
				if (field.FieldType == typeof(GameObject))
					field.SetValue(script, Get(field.Name));
				else if (field.FieldType == typeof(GameObject[]))
					field.SetValue(script, new[] { Get(field.Name) });
				else if (field.FieldType == typeof(Transform))
					field.SetValue(script, body.transform);
			}
		}
		// A zero-second frame in which each enabled behaviour on an active object gets Awake and
		// Start.
		Host.Frame(0);
		return scene;
	}

	public static List<string> State(Dictionary<string, GameObject> scene) {
		var body = scene["body"].GetComponent<SkinnedMeshRenderer>();
		// Reads only the eleven shapes 0 to 10 and shows the nonzero ones as index=weight, so
		// "damage 10" shows 10=100.
		var damage = Enumerable.Range(0, 11).Where(i => body.GetBlendShapeWeight(i) != 0).Select(i => i + "=" + body.GetBlendShapeWeight(i));
		return scene.Values.Select(found => found.name + (found.activeSelf ? " on" : " off"))
			.Append("time scale " + Time.timeScale)
			.Append("car volume " + scene["car"].GetComponent<AudioSource>().volume)
			.Append("body blend shapes: " + string.Join(" ", damage))
			.Append("level asked: " + Application.levelAsked)
			.Append("Desert locked " + PlayerPrefs.GetInt("Desert locked", 1))
			.ToList();
	}
}
