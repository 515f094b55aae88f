using System.Collections.Generic;
using System.IO;

namespace BlendSync
{
	/// <summary>
	/// Reads and writes the values of an ini file in managed code: [Section] lines, then Key=Value lines.
	/// </summary>
	public class IniFile
	{
		public string path;

		public IniFile(string INIPath)
		{
			path = INIPath;
		}

		public void IniWriteValue(string Section, string Key, string Value)
		{
			List<string> lines = ReadLines();
			int i = FindKey(lines, Section, Key);
			if (i >= 0)
			{
				lines[i] = Key + "=" + Value;
			}
			else
			{
				int s = lines.IndexOf("[" + Section + "]");
				if (s < 0)
				{
					lines.Add("[" + Section + "]");
					s = lines.Count - 1;
				}
				lines.Insert(s + 1, Key + "=" + Value);
			}
			File.WriteAllLines(path, lines);
		}

		/// <summary>
		/// The value of Key in Section, at most Size characters, or Default when there is none.
		/// </summary>
		public string IniReadValue(string Section, string Key, int Size, string Default)
		{
			List<string> lines = ReadLines();
			int i = FindKey(lines, Section, Key);
			if (i < 0) return Default;
			string xVal = lines[i].Substring(Key.Length + 1);
			return xVal.Length > Size ? xVal.Substring(0, Size) : xVal;
		}

		List<string> ReadLines()
		{
			return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
		}

		int FindKey(List<string> lines, string Section, string Key)
		{
			for (int i = lines.IndexOf("[" + Section + "]") + 1; i > 0 && i < lines.Count && !lines[i].StartsWith("["); i++)
			{
				if (lines[i].StartsWith(Key + "=")) return i;
			}
			return -1;
		}
	}
}
