// The host's part: registers the two scenes, starts on the home scene, runs the player loop and takes typed
// commands in place of taps, one a line (see README).
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// The scenes must be registered before Host.Load looks the name up in Host.Scenes, and the first
// Frame runs Start on the home scene's scripts before any command is read.
Scenes.Register();
Host.Load("AlienEvolution_Home");
Host.Frame();
// ReadLine gives null at the end of input, which ends the loop; blank lines are skipped.
for (string line; (line = Console.ReadLine()) != null;)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	// When commands come from a file, each is echoed so that the transcript shows which command
	// caused the lines after it.
	if (Console.IsInputRedirected)
		Console.WriteLine("> " + line);
	// A bad command, such as a missing argument or a number that will not parse, prints the
	// exception's type and message, and reading goes on.
	try
	{
		Command(words);
	}
	catch (Exception e)
	{
		Console.WriteLine(e.GetType().Name + ": " + e.Message);
	}
}

// Parses with the invariant culture so that "0.5" means the same on any locale.
static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

static void Command(string[] words)
{
	switch (words[0])
	{
		case "wait":
			// Host.Run turns seconds into whole frames of Time.deltaTime, so "wait 1" runs 50
			// frames.
			Host.Run(Number(words[1]));
			return;
		case "touch":
			Input.Hold(Number(words[1]), Number(words[2]));
			return;
		case "release":
			Input.Release();
			return;
		case "show":
			foreach (var o in Host.Active)
				Show(o);
			return;
	}
	// Any other first word names an active object, the second the method, and all further words
	// are joined into one value, as in "MyGameController OnApplicationPause true".
	var target = GameObject.Find(words[0]);
	if (target == null)
		Console.WriteLine("No active object " + words[0]);
	else if (words.Length < 3)
		target.SendMessage(words[1]);
	else
		target.SendMessage(words[1], Value(string.Join(' ', words[2..])));
	// A tap lands inside a frame.
	Host.Frame();
}

// Tries int, then bool, then float, so "3" is sent as an int, "2.5" as a float, "true" as a bool
// and anything else as the text itself.
static object Value(string word)
{
	if (int.TryParse(word, out var whole))
		return whole;
	if (bool.TryParse(word, out var flag))
		return flag;
	if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
		return number;
	return word;
}

// Prints one line per object: its position, its scale only when x is not 1, then parts for
// whichever of Text, Image and SpriteRenderer it carries.
static void Show(GameObject o)
{
	var text = o.GetComponent<Text>();
	var image = o.GetComponent<Image>();
	var sprite = o.GetComponent<SpriteRenderer>();
	var scale = o.transform.localScale.x;
	Console.WriteLine(o.name + " at " + o.transform.position
		+ (scale != 1 ? " scale " + scale.ToString("0.00") : "")
		+ (text != null ? " text \"" + text.text.Replace("\n", " ") + "\"" : "")
		+ (image != null ? " image " + (image.sprite?.name ?? "-") + " fill " + image.fillAmount.ToString("0.00") + " " + image.color : "")
		+ (sprite != null ? " sprite " + (sprite.sprite?.name ?? "-") + " " + sprite.color : ""));
}
