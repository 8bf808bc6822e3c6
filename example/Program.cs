// The start: does the engine's part, building the level in code as its scene would, then runs one
// frame for each line of standard input and prints what the scripts did. See README.md.
using System;
using System.Linq;
using UnityEngine;

Level.Load ();
for (int frame = 1; !Application.quit && Console.ReadLine () is string line; frame++) {
	Level.Step (line);
	Level.Print (frame);
}

public static class Level {
	public static GameObject player, cylinder, zone, whale, screen;
	public static GameObject[] blocks;
	static bool inZone;

	public static void Load () {
		Engine.scene = Build;
		Engine.LoadLevel ();
	}

	static void Build () {
		Color green = new Color (0, 1, 0, 1), red = new Color (1, 0, 0, 1), blue = new Color (0, 0, 1, 1);
		player = new GameObject ("Player");
		var palette = player.AddComponent<colors> ();
		palette.matGreen = green;
		palette.matRed = red;
		palette.matBlue = blue;
		palette.matGreenTransparent = green with { a = 0.3f };
		palette.matRedTransparent = red with { a = 0.3f };
		palette.matBlueTransparent = blue with { a = 0.3f };
		palette.matMagentaTransparent = new Color (0.5f, 0, 0.5f, 0.3f);
		palette.matCyanTransparent = new Color (0, 0.5f, 0.5f, 0.3f);
		palette.matYellowTransparent = new Color (0.5f, 0.5f, 0, 0.3f);

		cylinder = new GameObject ("Pulse");
		cylinder.AddComponent<Renderer> ();
		cylinder.SetActive (false);
		var sonar = player.AddComponent<Sonar> ();
		sonar.matGreen = new Material { name = "matGreen", color = green };
		sonar.matRed = new Material { name = "matRed", color = red };
		sonar.matBlue = new Material { name = "matBlue", color = blue };
		sonar.cylinder = cylinder;
		sonar.maxDistance = 6;
		player.AddComponent<SetRotation> ();
		player.AddComponent<Collider> ();

		// One block a flag, 0.5 to 3 units off along -z; the On ones start see-through.
		var flags = new[] { "greenOn", "redOn", "blueOn", "greenOff", "redOff", "blueOff" };
		blocks = flags.Select ((flag, n) => {
			var block = new GameObject (flag);
			block.transform.position = new Vector3 (0, 0, -0.5f - n * 0.5f);
			block.AddComponent<Renderer> ();
			block.AddComponent<Collider> ().isTrigger = n < 3;
			var area = block.AddComponent<checkArea> ();
			area.player = player;
			typeof (checkArea).GetField (flag).SetValue (area, true);
			return block;
		}).ToArray ();

		zone = new GameObject ("Zone");
		zone.transform.position = new Vector3 (0, 0, 5);
		zone.AddComponent<Collider> ().isTrigger = true;
		zone.AddComponent<CheckTrigger> ();
		inZone = false;

		whale = new GameObject ("Whale");
		whale.transform.position = new Vector3 (0, 0, 10);
		whale.AddComponent<CheckWhale> ().player = player;

		screen = new GameObject ("Screen");
		screen.AddComponent<Renderer> ();
		screen.AddComponent<TextureLoopScript> ().textures = Enumerable.Range (0, 3).Select (n => new Texture { name = "texture" + n }).ToArray ();
	}

	// A frame: the words of the line are the axes held (name, or name=value); at=x,y,z moves the player.
	public static void Step (string line) {
		Input.axes.Clear ();
		foreach (var word in line.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
			var pair = word.Split ('=');
			if (pair[0] == "at") {
				var p = pair[1].Split (',').Select (float.Parse).ToArray ();
				player.transform.position = new Vector3 (p[0], p[1], p[2]);
			}
			else
				Input.axes[pair[0]] = pair.Length > 1 ? float.Parse (pair[1]) : 1;
		}
		// Stands in for physics: the zone's trigger fires as the player comes within 1 unit of it.
		var near = Vector3.Distance (player.transform.position, zone.transform.position) < 1;
		if (near && !inZone)
			zone.SendMessage ("OnTriggerEnter", player.GetComponent<Collider> ());
		inZone = near;
		Engine.Frame (0.25f);
	}

	public static void Print (int frame) {
		var sonar = player.GetComponent<Sonar> ();
		Console.WriteLine ($"frame {frame}, level {Application.loadedLevel}");
		Console.WriteLine ($"  pulse {(cylinder.activeSelf ? "shown" : "hidden")}, scale {cylinder.transform.localScale.x}, {cylinder.GetComponent<Renderer> ().material}; lastColor {sonar.lastColor}");
		Console.WriteLine ($"  rotation {player.transform.rotation}, texture {screen.GetComponent<Renderer> ().material.mainTexture}, collision {zone.GetComponent<CheckTrigger> ().collision}");
		foreach (var block in blocks)
			Console.WriteLine ($"  {block.name}: {block.GetComponent<Renderer> ().material.color}, isTrigger {block.GetComponent<Collider> ().isTrigger}");
	}
}
