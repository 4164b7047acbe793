// The start: plays Unity's part. It registers the scene builders, loads the first scene, runs frames
// paced in real time and carries out the typed commands, one a line, until input ends.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Real-time point set by the wait command: no command is taken before it, and the frame loop
	/// keeps running until it passes even after input ends.
	/// </summary>
	private static float waitUntil;

	public static void Main(string[] args)
	{
		Scenes.Register();
		// The first argument names the starting scene, or Splash by default; a name no builder was
		// registered for makes Host.LoadScene throw KeyNotFoundException.
		Host.LoadScene(args.Length > 0 ? args[0] : "Splash");
		BlockingCollection<string> lines = new BlockingCollection<string>();
		// Console.ReadLine blocks, so it runs on a background thread and the frame loop only polls
		// the queue; CompleteAdding at end of input is what lets the loop end.
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null)
				lines.Add(line);
			lines.CompleteAdding();
		}) { IsBackground = true }.Start();
		Stopwatch clock = Stopwatch.StartNew();
		while (!lines.IsCompleted || Time.realtimeSinceStartup < waitUntil)
		{
			Host.Frame();
			// Each frame adds Host.Step, 0.02 s, to realtimeSinceStartup, so the sleep keeps about
			// 50 frames a second: after 10 frames the frame clock reads 200 ms, and if 150 ms have
			// really passed it sleeps 50; frames that fall behind get a negative value and run
			// without sleeping until they catch up.
			int sleep = (int)(Time.realtimeSinceStartup * 1000 - clock.ElapsedMilliseconds);
			if (sleep > 0)
				Thread.Sleep(sleep);
			// At most one command runs per frame, and none while a wait is pending.
			if (Time.realtimeSinceStartup >= waitUntil && lines.TryTake(out string command))
				Run(command);
		}
	}

	/// <summary>Carries out one command: click, press, wait or show.</summary>
	public static void Run(string command)
	{
		// Repeated spaces yield no empty words, and a blank line yields none at all.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
		case "click":
			if (words.Length < 3)
				Console.WriteLine("usage: click OBJECT METHOD [ARG]");
			else
				Click(words[1], words[2], words.Length > 3 ? words[3] : null);
			break;
		case "press":
			if (words.Length > 1)
				NativeDialogs.Instance.Press(words[1], words.Skip(2).ToArray());
			break;
		case "wait":
			// The invariant culture makes "0.5" parse as half a second whatever the machine's
			// locale.
			if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
				waitUntil = Time.realtimeSinceStartup + seconds;
			else
				Console.WriteLine("usage: wait SECONDS");
			break;
		case "show":
			foreach (GameObject go in Host.Objects)
				if (go.activeInHierarchy && (rest == string.Empty ? go.transform.parent == null : go.name == rest))
					Show(go, string.Empty);
			if (NativeDialogs.Instance.OpenDialog != null)
				Console.WriteLine("[Dialog] " + NativeDialogs.Instance.OpenDialog);
			break;
		default:
			Console.WriteLine("commands: click OBJECT METHOD [ARG], press BUTTON [FIELD...], wait SECONDS, show [OBJECT]");
			break;
		}
	}

	/// <summary>What a button, slider or toggle wired in the Inspector does: the named method of the loaded object's component that has it, the object active or not.</summary>
	private static void Click(string objectName, string methodName, string arg)
	{
		// The fallback searches every object Host lists, which reaches objects that
		// GameObject.Find does not return.
		GameObject go = GameObject.Find(objectName) ?? Host.Objects.FirstOrDefault(x => x.name == objectName);
		if (go == null)
		{
			Console.WriteLine("no object " + objectName);
			return;
		}
		int count = arg == null ? 0 : 1;
		foreach (Component c in go.GetComponents<Component>())
		{
			// A method is matched by name and by a parameter count of zero or one, depending on
			// whether ARG was given; the first component, in GetComponents order, that has one is
			// the only one invoked.
			MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == count);
			if (m == null)
				continue;
			Type type = count == 0 ? null : m.GetParameters()[0].ParameterType;
			try
			{
				// Enum parameters take a member name, such as GUN for Prize; others are converted,
				// so "3" becomes the int for OnGunButtonClick(3).
				object[] args = count == 0 ? new object[0] : new[] { type.IsEnum ? Enum.Parse(type, arg) : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture) };
				object result = m.Invoke(c, args);
				if (result != null)
					Console.WriteLine(methodName + " -> " + result);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
			{
				// An unknown enum name, a string that is not a number or a value out of range for
				// the parameter type all end here.
				Console.WriteLine(methodName + " takes " + type.Name + ", not " + arg);
			}
			return;
		}
		Console.WriteLine(objectName + " has no " + methodName);
	}

	/// <summary>Prints the active object and its children with what their Texts, Sliders and Images show.</summary>
	private static void Show(GameObject go, string indent)
	{
		string shown = go.GetComponent<Text>() is Text t ? " \"" + t.text + "\"" + (t.enabled ? string.Empty : " (hidden)") : string.Empty;
		if (go.GetComponent<Slider>() is Slider s)
			shown += " [" + s.value.ToString("0.##") + "]";
		if (go.GetComponent<Image>() is Image i && i.sprite != null)
			shown += " <" + i.sprite.name + ">";
		Console.WriteLine(indent + go.name + shown);
		// A child that is not activeSelf is skipped along with its whole subtree.
		foreach (Transform child in go.transform)
			if (child.gameObject.activeSelf)
				Show(child.gameObject, indent + "  ");
	}
}
