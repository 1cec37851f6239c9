/*
 * Reads and writes single keys in .ini text by loading the whole file and scanning its trimmed
 * lines; a write saves every line back. SectionOf and KeyOf classify each line and Same compares
 * names. Lines that are neither a header nor a key, such as blanks, are skipped on reads and kept
 * unchanged on writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CardPrint.Core
{
    /// <summary>
    /// Reads and writes .ini files with the signatures of the Windows profile functions, in managed
    /// code. Section and key names are matched case-insensitively.
    /// </summary>
    public static class SetIniFile
    {
        public static int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath)
        {
            // The default is returned when the file, the section or the key is missing; the first
            // match ends the scan.
            string value = def;
            if (File.Exists(filePath))
            {
                string current = null;
                foreach (string raw in File.ReadAllLines(filePath))
                {
                    string line = raw.Trim();
                    string header = SectionOf(line);
                    if (header != null)
                    {
                        // A later section with the same name is searched too, unlike in the write
                        // below.
                        current = header;
                    }
                    else if (Same(current, section) && Same(KeyOf(line), key))
                    {
                        // Everything after the first '=' is the value, so "a=b=c" gives "b=c".
                        value = line.Substring(line.IndexOf('=') + 1).Trim();
                        break;
                    }
                }
            }
            // Cut to size-1 characters, leaving room for a terminator as the Windows call does:
            // size 5 turns "abcdefg" into "abcd" and returns 4, and size 0 gives an empty string.
            if (value.Length > size - 1) value = value.Substring(0, Math.Max(0, size - 1));
            retVal.Clear();
            retVal.Append(value);
            return value.Length;
        }

        /// <summary>Updates or adds the key; creates the file, not its folder.</summary>
        public static long WritePrivateProfileString(string section, string key, string val, string filePath)
        {
            List<string> lines = File.Exists(filePath) ? new List<string>(File.ReadAllLines(filePath)) : new List<string>();
            int sectionAt = -1;
            // A new key goes after the section's last non-blank line, so blank lines before the
            // next header stay below it.
            int insertAt = lines.Count;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                string header = SectionOf(line);
                if (header != null)
                {
                    // Only the first section with the name is searched; the next header ends the
                    // scan.
                    if (sectionAt >= 0) break;
                    if (Same(header, section))
                    {
                        sectionAt = i;
                        insertAt = i + 1;
                    }
                }
                else if (sectionAt >= 0)
                {
                    if (line.Length > 0) insertAt = i + 1;
                    if (Same(KeyOf(line), key))
                    {
                        lines[i] = key + "=" + val;
                        File.WriteAllLines(filePath, lines.ToArray());
                        return 1;
                    }
                }
            }
            // A missing section is appended at the end, with the key as its first line.
            if (sectionAt < 0)
            {
                lines.Add("[" + section + "]");
                insertAt = lines.Count;
            }
            lines.Insert(insertAt, key + "=" + val);
            File.WriteAllLines(filePath, lines.ToArray());
            return 1;
        }

        /// <summary>The name of a "[name]" line, else null.</summary>
        private static string SectionOf(string line)
        {
            return line.StartsWith("[") && line.EndsWith("]") ? line.Substring(1, line.Length - 2).Trim() : null;
        }

        /// <summary>The key of a "key=value" line, else null.</summary>
        private static string KeyOf(string line)
        {
            int equals = line.IndexOf('=');
            return equals < 0 ? null : line.Substring(0, equals).Trim();
        }

        private static bool Same(string name, string wanted)
        {
            return name != null && string.Equals(name, wanted, StringComparison.OrdinalIgnoreCase);
        }
    }
}
