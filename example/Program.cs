// The start: does Unity's part for the game's scripts. It builds the scene, then reads the player's
// commands from standard input, one a line, runs the frames and relays the input and the buttons.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "saves");
Dictionary<string, GameObject> scene = Scene.Build();
gameStats stats = scene["GlobalControl"].GetComponent<GlobalControl>().gameStats;

string line;
while ((line = Console.ReadLine()) != null) {
	line = line.Trim();
	if (line == "" || line.StartsWith("#")) continue;
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string rest = line.Substring(words[0].Length).Trim();
	switch (words[0]) {
		case "frames": PlayerLoop.Run(int.Parse(words[1])); break;
		case "tap": PlayerLoop.PressMouse(); break;
		case "key": PlayerLoop.PressKey(Enum.Parse<KeyCode>(words[1], true)); break;
		case "axis": PlayerLoop.HoldAxis(string.Join(" ", words[1..^1]), Number(words[^1])); break;
		case "pref": PlayerPrefs.SetInt(words[1], int.Parse(words[2])); break;
		case "pause": PlayerLoop.Pause(true); break;
		case "resume": PlayerLoop.Pause(false); break;
		case "send": Send(rest); break;
		case "set": Set(rest); break;
		case "print": Print(rest); break;
		default: Console.WriteLine("unknown command: " + line); break;
	}
}

static float Number (string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

// The scene object whose name the text begins with (the longest such name), and the words after it.
GameObject Target (string text, out string after) {
	string name = scene.Keys.Where(n => text == n || text.StartsWith(n + " ") || text.StartsWith(n + ".")).OrderByDescending(n => n.Length).FirstOrDefault();
	after = name == null ? text : text.Substring(name.Length).TrimStart(' ', '.');
	if (name == null) Console.WriteLine("unknown target: " + text);
	return name == null ? null : scene[name];
}

// TARGET METHOD [ARG]: ARG is a number, a scene object's name (its Transform is passed) or text.
void Send (string text) {
	object target = text.StartsWith("gameStats ") ? stats : Target(text, out text);
	if (target == null) return;
	if (target is gameStats) text = text.Substring("gameStats ".Length);
	string[] words = text.Split(' ', 2);
	object arg = null;
	if (words.Length > 1) {
		arg = int.TryParse(words[1], out int n) ? n : scene.TryGetValue(words[1], out GameObject g) ? g.transform : words[1];
	}
	if (target is GameObject go) {
		go.SendMessage(words[0], arg);
	} else if (stats.GetType().GetMethod(words[0]) is MethodInfo m) {
		m.Invoke(stats, arg == null ? null : new[] { arg });
	} else {
		Console.WriteLine("unknown method: " + words[0]);
	}
}

// TARGET.MEMBER VALUE: a public field or property of one of TARGET's components.
void Set (string text) {
	GameObject target = Target(text, out text);
	if (target == null) return;
	string[] words = text.Split(' ', 2);
	foreach (Component c in target.GetComponents<Component>()) {
		FieldInfo field = c.GetType().GetField(words[0]);
		PropertyInfo property = c.GetType().GetProperty(words[0]);
		Type type = field?.FieldType ?? property?.PropertyType;
		if (type == null) continue;
		string[] parts = words[1].Split(' ');
		object value = type == typeof(Vector3) ? new Vector3(Number(parts[0]), Number(parts[1]), Number(parts[2]))
			: Convert.ChangeType(words[1], type, CultureInfo.InvariantCulture);
		field?.SetValue(c, value);
		property?.SetValue(c, value);
		return;
	}
	Console.WriteLine("unknown member: " + words[0]);
}

void Print (string text) {
	if (text == "gameStats") {
		Console.WriteLine("gameStats: " + Members(stats));
		return;
	}
	GameObject target = Target(text, out text);
	if (target == null) return;
	Console.WriteLine(target.name + " active " + target.activeSelf + " at " + target.transform.position);
	foreach (Component c in target.GetComponents<Component>()) Console.WriteLine("  " + c.GetType().Name + ": " + Members(c));
}

// The public fields and properties of a component or asset, but for the engine's own Object and Component.
static string Members (object o) {
	IEnumerable<MemberInfo> members = o.GetType().GetFields().Cast<MemberInfo>().Concat(o.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0));
	return string.Join(", ", members.Where(m => m.DeclaringType != typeof(UnityEngine.Object) && m.DeclaringType != typeof(Component))
		.Select(m => m.Name + " " + (m is FieldInfo f ? f.GetValue(o) : ((PropertyInfo)m).GetValue(o))));
}
