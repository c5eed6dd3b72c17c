// The host's part, which Unity plays on the device: it starts a scene, runs frames of 1/30 s and
// feeds the player's taps and keys, typed one a line:
//   tap X Y       a tap at screen pixel X, Y (from the bottom-left corner), one frame
//   key Escape    a key, one frame
//   wait S        S seconds of frames with no input
//   show          each active object: name, position, rotation, colour, texture offset, text
// Arguments: the scene to start in (MenuA, EndGame, Cutscene or InGame) and the screen size, WIDTHxHEIGHT.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	const float frameSeconds = 1 / 30f;

	public static void Main(string[] args) {
		string[] size = (args.Length > 1 ? args[1] : "1136x640").Split('x');
		Host.SetScreen(int.Parse(size[0]), int.Parse(size[1]));
		Start(args.Length > 0 ? args[0] : GlobalSettings.SCENE_MENU_A);
		string line;
		while((line = Console.ReadLine()) != null)
			Run(line);
	}
	
	// loads the scene and runs its first frame
	public static void Start(string scene) {
		Scenes.Register();
		Application.LoadLevel(scene);
		Host.Frame(0);
		Host.Frame(frameSeconds);
	}
	
	public static void Run(string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
			return;
		if(words[0] == "tap") {
			Host.Tap(float.Parse(words[1]), float.Parse(words[2]));
			Host.Frame(frameSeconds);
		}
		else if(words[0] == "key") {
			Host.Key(Enum.Parse<KeyCode>(words[1]));
			Host.Frame(frameSeconds);
		}
		else if(words[0] == "wait") {
			for(int i = 0; i < Math.Round(float.Parse(words[1]) / frameSeconds); i++)
				Host.Frame(frameSeconds);
		}
		else if(words[0] == "show") {
			Show();
		}
		else {
			Console.WriteLine("unknown command: " + command);
		}
	}
	
	static void Show() {
		foreach(GameObject o in Host.objects.Where(o => o.activeSelf)) {
			string line = o.name + " at " + o.transform.position + " rotation " + o.transform.rotation;
			if(o.renderer != null)
				line += " colour " + o.renderer.material.color + " offset " + o.renderer.material.mainTextureOffset;
			TextMesh text = (TextMesh) o.transform.GetComponent("TextMesh");
			if(text != null)
				line += " text \"" + text.text.Split('\n')[0] + "\"";
			Console.WriteLine(line);
		}
	}
}
