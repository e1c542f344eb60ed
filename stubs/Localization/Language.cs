// Stands in for the M2H "Localization" package's Language class: strings come from a plain
// KEY=text file (Languages/English.txt next to the game binary) instead of Unity resources.
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>The languages this stand-in knows; only English ships with the game.</summary>
public enum LanguageCode
{
	EN
}

public static class Language
{
	private static readonly object loadLock = new object();
	private static Dictionary<string, string> strings;

	/// <summary>Path of the strings file for the current language.</summary>
	public static string FilePath
	{
		get { return Path.Combine(AppContext.BaseDirectory, "Languages", "English.txt"); }
	}

	/// <summary>The current language; always English.</summary>
	public static LanguageCode CurrentLanguage()
	{
		return LanguageCode.EN;
	}

	/// <summary>
	/// The key's text in the current language. An unknown key returns the key itself, so callers
	/// always get a non-null string. Throws FileNotFoundException if the strings file is missing.
	/// </summary>
	public static string Get(string key)
	{
		if (key == null)
		{
			return string.Empty;
		}
		Dictionary<string, string> table = Load();
		string text;
		if (table.TryGetValue(key, out text))
		{
			return text;
		}
		return key;
	}

	private static Dictionary<string, string> Load()
	{
		Dictionary<string, string> table = strings;
		if (table != null)
		{
			return table;
		}
		lock (loadLock)
		{
			if (strings == null)
			{
				strings = Parse(FilePath);
			}
			return strings;
		}
	}

	private static Dictionary<string, string> Parse(string path)
	{
		if (!File.Exists(path))
		{
			throw new FileNotFoundException("Language strings file not found: " + path, path);
		}
		Dictionary<string, string> table = new Dictionary<string, string>(StringComparer.Ordinal);
		foreach (string rawLine in File.ReadAllLines(path))
		{
			string line = rawLine.Trim();
			if (line.Length == 0 || line[0] == '#')
			{
				continue;
			}
			int eq = line.IndexOf('=');
			if (eq <= 0)
			{
				continue;
			}
			string key = line.Substring(0, eq).Trim();
			string text = line.Substring(eq + 1).Replace("\\n", "\n");
			table[key] = text;
		}
		return table;
	}
}
