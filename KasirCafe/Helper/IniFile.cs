/*
 * Reads and writes key=value settings in a text file in the program's startup folder. Nothing is
 * cached: each Read, Write and KeyExists call loads the whole file again. All three go through
 * Find, which walks the section headers and key lines. Write changes one line and then rewrites
 * the whole file. An instance opened with FileAccess.Read turns Write into a no-op.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace KasirCafe.Helper
{
    /// <summary>
    /// A plain INI file of [section] key=value lines, kept beside the program.
    /// </summary>
    public class IniFile
    {
        private readonly string _path;
        private readonly FileAccess _access;

        public IniFile(string fileName, FileAccess access)
        {
            _path = Path.Combine(Application.StartupPath, fileName);
            _access = access;
        }

        private List<string> Lines()
        {
            // A missing file counts as no lines, so Read returns empty, KeyExists returns false,
            // and the first Write creates the file.
            return File.Exists(_path) ? new List<string>(File.ReadAllLines(_path)) : new List<string>();
        }

        // index of the key's line in the section, or -1; sectionEnd is where a new key goes
        private int Find(List<string> lines, string key, string section, out int sectionEnd)
        {
            sectionEnd = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string l = lines[i].Trim();
                if (l.StartsWith("[") && l.EndsWith("]"))
                {
                    // Headers match exactly and case-sensitively after trimming. A second header
                    // with the same name turns inSection on again, so keys in a repeated section
                    // are still found.
                    inSection = l.Substring(1, l.Length - 2) == section;
                    if (inSection) sectionEnd = i + 1;
                    continue;
                }
                if (!inSection) continue;
                // Every line inside the section moves sectionEnd, blank ones included. For
                // example, with "[A]", "x=1", "", "[B]", a new key for A is inserted at index 3,
                // after the blank line and before "[B]".
                sectionEnd = i + 1;
                int eq = l.IndexOf('=');
                // eq > 0 skips lines with no '=' and lines that start with '='. Keys are trimmed
                // and compared case-sensitively, and the first match wins.
                if (eq > 0 && l.Substring(0, eq).Trim() == key) return i;
            }
            return -1;
        }

        public string Read(string key, string section)
        {
            var lines = Lines();
            int i = Find(lines, key, section, out _);
            // The value is everything after the first '=', trimmed, so "a = b=c" gives "b=c". A
            // missing key also gives empty, which only KeyExists can tell apart from an empty
            // value.
            return i < 0 ? string.Empty : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
        }

        public void Write(string key, string value, string section)
        {
            if (_access == FileAccess.Read) return;
            var lines = Lines();
            int i = Find(lines, key, section, out int end);
            // A replaced line is written as key=value with no spaces or indent. A new key goes at
            // sectionEnd, and a missing section is appended at the end of the file.
            if (i >= 0) lines[i] = key + "=" + value;
            else if (end >= 0) lines.Insert(end, key + "=" + value);
            else { lines.Add("[" + section + "]"); lines.Add(key + "=" + value); }
            File.WriteAllLines(_path, lines);
        }

        public bool KeyExists(string key, string section)
        {
            return Find(Lines(), key, section, out _) >= 0;
        }
    }
}
