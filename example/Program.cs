// The host: it does for a player what Unity does. It loads the start scene from the game's assets, runs the
// frames, and reads the player's taps from standard input as typed commands:
//   <target> <method> [argument]   a tap: target is a component type (the first active one) or an object's name
//   press <button or key>          a touch button or a key, down for one frame
//   wait <seconds>                 runs the game for that long
//   show                           prints the active objects, their texts, toggles and touch zones that are on
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main()
	{
		GameAssets.Install();
		UnityEngine.SceneManagement.SceneManager.LoadScene(GameAssets.StartScene);
		StandIn.Frame();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			if (words[0] == "wait" && words.Length > 1) StandIn.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] == "press" && words.Length > 1) StandIn.Press(words[1]);
			else if (words[0] == "show") Show();
			else if (words.Length > 1)
			{
				StandIn.StartPending();
				Tap(words[0], words[1], words.Length > 2 ? words[2] : null);
				StandIn.Frame();
			}
			else Console.WriteLine("? <target> <method> [argument] | press <button or key> | wait <seconds> | show");
		}
	}

	static GameObject FindObject(string name)
	{
		return StandIn.Objects.FirstOrDefault(g => g.activeInHierarchy && (g.name == name || g.name == name + "(Clone)"));
	}

	static void Tap(string target, string methodName, string argument)
	{
		Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
			.FirstOrDefault(t => t.Name == target && typeof(Component).IsAssignableFrom(t));
		GameObject named = FindObject(target);
		Component[] candidates = type != null && UnityEngine.Object.FindObjectOfType(type) is Component found
			? new[] { found }
			: named != null ? named.GetComponents<Component>() : new Component[0];
		BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
		int count = argument == null ? 0 : 1;
		foreach (Component component in candidates)
		{
			MethodInfo method = component.GetType().GetMethods(flags).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == count);
			if (method == null) continue;
			try
			{
				object[] arguments = count == 0 ? null : new[] { Convert(argument, method.GetParameters()[0].ParameterType) };
				object result = method.Invoke(method.IsStatic ? null : component, arguments);
				if (method.ReturnType != typeof(void)) Console.WriteLine(result);
			}
			catch (Exception e) { Debug.LogException(e is TargetInvocationException ? e.InnerException : e); }
			return;
		}
		Console.WriteLine(candidates.Length == 0 ? "no active " + target : target + " has no " + methodName + " taking " + count + " argument(s)");
	}

	static object Convert(string argument, Type type)
	{
		if (type == typeof(GameObject)) return FindObject(argument);
		return System.Convert.ChangeType(argument, type, CultureInfo.InvariantCulture);
	}

	static void Show()
	{
		foreach (GameObject root in StandIn.Objects.Where(g => g.transform.parent == null && g.activeInHierarchy)) Show(root.transform, "");
	}

	static void Show(Transform current, string indent)
	{
		Text label = current.GetComponent<Text>();
		Toggle toggle = current.GetComponent<Toggle>();
		TouchController touch = current.GetComponent<TouchController>();
		Console.WriteLine(indent + current.name + (label != null ? ": \"" + label.text + "\"" : "") + (toggle != null ? (toggle.isOn ? ": on" : ": off") : ""));
		if (touch != null && touch.isActiveAndEnabled)
			Console.WriteLine(indent + "  zones on: " + string.Join(" ", touch.touchZones.Where(z => z.isEnabled && z.isGUIEnabled).Select(z => z.name)));
		for (int i = 0; i < current.childCount; i++)
			if (current.GetChild(i).gameObject.activeInHierarchy) Show(current.GetChild(i), indent + "  ");
	}
}
