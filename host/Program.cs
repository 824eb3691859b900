// Host: plays the Unity player's part for the game's scripts. It registers placeholder resources,
// makes ControlGame, builds the scenes, runs frames and turns typed commands into input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Each RunFrame advances one sixtieth of a second, and wait converts seconds into a count of
	/// these frames.
	/// </summary>
	const float Frame = 1f / 60;

	static int Main(string[] args)
	{
		Scenes.RegisterResources();
		Application.sceneBuilder = Scenes.Build;
		GameObject control = new GameObject("ControlGame");
		control.AddComponent<ControlGame>().googleAnalytics = control.AddComponent<GoogleAnalyticsV3>();
		// The first argument names the starting scene; without one, the menu scene principal_menu
		// is built.
		Scenes.Build(args.Length > 0 ? args[0] : "principal_menu");
		Player.RunFrame(Frame);
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			try
			{
				// Repeated spaces give no empty words, and a blank line gives no words at all,
				// which Run ignores.
				Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("cannot read: " + line);
			}
		}
		return 0;
	}

	static void Run(string[] words)
	{
		switch (words.FirstOrDefault())
		{
			case null:
				break;
			case "wait":
				// Seconds round to whole frames: wait 0.5 runs 30, wait 0.01 rounds 0.6 up to 1,
				// and a negative wait runs none.
				for (int frames = (int)Math.Round(Number(words[1]) * 60); frames > 0 && !Application.quitting; frames--)
					Player.RunFrame(Frame);
				break;
			// Three words mean a raw screen point, as in tap 640 360.
			case "tap" when words.Length == 3:
				Touch(new Vector2(Number(words[1]), Number(words[2])), 0);
				break;
			case "tap":
				Tap(words[1]);
				break;
			case "swipe":
				GameObject start = Find(words[1]);
				if (start != null)
					Touch(ScreenPoint(start), words[2] == "up" ? 50 : words[2] == "down" ? -50 : throw new FormatException(), words.Length > 3 ? Find(words[3]) : null);
				break;
			case "key":
				// The key is down for exactly one frame, and its name must match a KeyCode member,
				// case included.
				Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
				Player.RunFrame(Frame);
				Input.keysDown.Clear();
				break;
			case "look":
				Look();
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	/// <summary>
	/// At most two decimals, with trailing zeros dropped: 2 prints as 2, and 0.333 prints as 0.33.
	/// </summary>
	static string Show(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

	/// <summary>By name, else the first object with that tag.</summary>
	static GameObject Find(string name)
	{
		// An exact name wins; a tag is tried only when no name matches, and then the first match
		// in GameObject.All order is taken.
		GameObject found = GameObject.Find(name) ?? GameObject.All.FirstOrDefault(g => g.tag == name);
		if (found == null)
			Console.WriteLine("nothing is named " + name);
		return found;
	}

	static void Tap(string name)
	{
		GameObject target = Find(name);
		if (target == null)
			return;
		// A button is invoked directly, and only when the Button, its Image and every Canvas above
		// it are enabled. A missing Image counts as disabled, because null is not true. Objects
		// without a Button get a raw touch.
		Button button = target.GetComponent<Button>();
		if (button == null)
		{
			Touch(ScreenPoint(target), 0);
		}
		else if (!button.enabled || target.GetComponent<Image>()?.enabled != true || !Shown(target))
		{
			Console.WriteLine(name + " cannot be pressed");
		}
		else
		{
			button.onClick.Invoke();
			Player.RunFrame(Frame);
		}
	}

	/// <summary>A touch and a mouse click go down at start for one frame and lift the next, rise pixels higher;
	/// while the touch is held, a second finger taps other, if given.</summary>
	static void Touch(Vector2 start, float rise, GameObject other = null)
	{
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = start } };
		Input.mouseDown = true;
		Input.mousePosition = start;
		Player.RunFrame(Frame);
		Input.mouseDown = false;
		if (other != null)
			foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
			{
				Input.touches = new[] { new Touch { fingerId = 1, phase = phase, position = ScreenPoint(other) } };
				Player.RunFrame(Frame);
			}
		// The lift frame ends the touch rise pixels higher: a start of (300, 200) with rise 50
		// lifts at (300, 250). A touch takes two frames, or four with a second finger, and those
		// middle frames hold only that finger.
		Vector2 end = new Vector2(start.x, start.y + rise);
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = end } };
		Input.mousePosition = end;
		Player.RunFrame(Frame);
		// Touches are cleared so that later frames see no finger.
		Input.touches = new Touch[0];
	}

	static bool UnderCanvas(GameObject g) => Ancestors(g).Any(a => a.GetComponent<Canvas>() != null);

	/// <summary>
	/// An object without a Canvas gives null, and null != false holds, so only a disabled Canvas on
	/// g or above it hides g.
	/// </summary>
	static bool Shown(GameObject g) => Ancestors(g).All(a => a.GetComponent<Canvas>()?.enabled != false);

	static System.Collections.Generic.IEnumerable<GameObject> Ancestors(GameObject g)
	{
		for (Transform t = g.transform; t != null; t = t.parent)
			yield return t.gameObject;
	}

	static Vector3 ScreenPoint(GameObject g) => UnderCanvas(g) ? g.transform.position : Camera.main.WorldToScreenPoint(g.transform.position);

	static bool OnScreen(Vector3 p) => p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;

	/// <summary>Prints what the screen shows and what plays.</summary>
	static void Look()
	{
		foreach (GameObject g in GameObject.All)
		{
			Vector3 p = g.transform.position;
			foreach (Image image in g.GetComponents<Image>().Where(i => i.enabled && Shown(g)))
				Console.WriteLine("image " + g.name + " " + (image.sprite?.name ?? "none") + " at " + Show(p.x) + " " + Show(p.y));
			foreach (Text text in g.GetComponents<Text>().Where(t => t.enabled && Shown(g)))
				Console.WriteLine("text " + g.name + ": " + text.text);
			foreach (Renderer renderer in g.GetComponents<Renderer>().Where(r => r.enabled && (Camera.main == null || OnScreen(Camera.main.WorldToScreenPoint(p)))))
			{
				Vector3 s = g.transform.localScale;
				Console.WriteLine("renderer " + g.name + " at " + Show(p.x) + " " + Show(p.y) + " " + Show(p.z) + (s.x == 1 && s.y == 1 && s.z == 1 ? "" : " scale " + Show(s.x) + " " + Show(s.y) + " " + Show(s.z)));
			}
			foreach (AudioSource audio in g.GetComponents<AudioSource>().Where(a => a.isPlaying))
				Console.WriteLine("audio " + audio.clip.name + " at volume " + Show(audio.volume));
			foreach (ParticleSystem particles in g.GetComponents<ParticleSystem>().Where(s => s.isPlaying))
				Console.WriteLine("particles " + g.name + " rate " + Show(particles.emissionRate));
		}
		Console.WriteLine("listener volume " + Show(AudioListener.volume));
		Console.WriteLine("quality level " + QualitySettings.GetQualityLevel());
	}
}
