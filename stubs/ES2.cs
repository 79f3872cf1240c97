// Stand-in for Easy Save 2 (ES2): values kept in files under Application.persistentDataPath.
// "power?tag=level" is the entry "level" of the file "power"; a path with no tag is the file's one
// entry.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace ES2Types { }
namespace ES3Types { }

public static class ES2 {
	private static string FileOf (string path, out string tag) {
		string[] parts = path.Split("?tag=");
		tag = parts.Length > 1 ? parts[1] : "";
		return Path.Combine(Application.persistentDataPath, parts[0]);
	}

	private static Dictionary<string, JsonElement> Read (string file) {
		return System.IO.File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(file)) : new Dictionary<string, JsonElement>();
	}

	/// <summary>Whether the file exists.</summary>
	public static bool Exists (string path) {
		return System.IO.File.Exists(FileOf(path, out _));
	}

	public static void Save<T> (T data, string path) {
		string file = FileOf(path, out string tag);
		Dictionary<string, JsonElement> entries = Read(file);
		entries[tag] = JsonSerializer.SerializeToElement(data);
		Directory.CreateDirectory(Application.persistentDataPath);
		System.IO.File.WriteAllText(file, JsonSerializer.Serialize(entries));
	}

	public static T Load<T> (string path) {
		string file = FileOf(path, out string tag);
		return Read(file)[tag].Deserialize<T>();
	}
}
