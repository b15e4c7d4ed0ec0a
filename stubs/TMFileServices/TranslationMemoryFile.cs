// Stand-in for the translation memory that the native TM file-services engine opens
// (ITask.OpenTranslationMemory of Drarovex.Interop.TMFileServices). The memory is a plain UTF-8
// text file, one translation unit a line: target language, source text and target text separated
// by tabs (a tab, line break or backslash inside a text is written \t, \n, \\). Matching is exact
// after white space is folded, else fuzzy by edit distance.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Drarovex.Interop.TMFileServices
{
    internal sealed class TranslationMemoryFile
    {
        private readonly string _path;
        private readonly bool _writable;
        private readonly string _targetLanguage;
        private readonly List<Unit> _units = new List<Unit>();
        private bool _changed;

        private TranslationMemoryFile(string path, bool writable, string targetLanguage)
        {
            _path = path;
            _writable = writable;
            _targetLanguage = targetLanguage;
        }

        /// <summary>The target language the memory was opened for (a culture name), or "".</summary>
        public string TargetLanguage
        {
            get { return _targetLanguage; }
        }

        public int Count
        {
            get { return _units.Count; }
        }

        /// <summary>
        /// Reads the memory. One opened for reading must exist; one opened for writing may not
        /// exist yet and is created when it is saved. A target locale other than 0 limits the
        /// look-ups to the units of that language and gives new units that language.
        /// </summary>
        public static TranslationMemoryFile Open(string path, tmaTmAccessMode mode, int targetLocale)
        {
            if (string.IsNullOrEmpty(path))
                throw new ArgumentException("No translation memory location is given.");
            string language = targetLocale == 0 ? "" : new CultureInfo(targetLocale).Name;
            TranslationMemoryFile memory = new TranslationMemoryFile(path, mode != tmaTmAccessMode.tmaTmAccessRead, language);
            if (!File.Exists(path))
            {
                if (!memory._writable)
                    throw new FileNotFoundException("The translation memory " + path + " does not exist.", path);
                return memory;
            }
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] fields = line.Split('\t');
                if (fields.Length == 3)
                    memory._units.Add(new Unit(fields[0], Unescape(fields[1]), Unescape(fields[2])));
            }
            return memory;
        }

        /// <summary>The best match for a source text, or null when none reaches 50%.</summary>
        public Match Lookup(string source)
        {
            string key = Normalize(source);
            Match best = null;
            foreach (Unit unit in _units)
            {
                if (!InLanguage(unit))
                    continue;
                int score = Similarity(key, unit.Key);
                if (score >= 50 && (best == null || score > best.Score))
                {
                    best = new Match(unit.Target, score);
                    if (score == 100)
                        break;
                }
            }
            return best;
        }

        /// <summary>
        /// Adds a translation, or replaces the target of the unit with the same source text in the
        /// same language. Returns whether it was added, updated or already there.
        /// </summary>
        public UpdateResult AddOrUpdate(string source, string target, string targetLanguage)
        {
            if (!_writable)
                throw new InvalidOperationException("The translation memory " + _path + " is open for reading only.");
            string language = string.IsNullOrEmpty(_targetLanguage) ? (targetLanguage ?? "") : _targetLanguage;
            string key = Normalize(source);
            foreach (Unit unit in _units)
            {
                if (unit.Key == key && string.Equals(unit.Language, language, StringComparison.OrdinalIgnoreCase))
                {
                    if (unit.Target == target)
                        return UpdateResult.Unchanged;
                    unit.Target = target;
                    _changed = true;
                    return UpdateResult.Updated;
                }
            }
            _units.Add(new Unit(language, source, target));
            _changed = true;
            return UpdateResult.Added;
        }

        /// <summary>Writes the memory back when units were added or changed.</summary>
        public void Save()
        {
            if (!_changed)
                return;
            StringBuilder text = new StringBuilder();
            foreach (Unit unit in _units)
                text.Append(unit.Language).Append('\t').Append(Escape(unit.Source)).Append('\t').Append(Escape(unit.Target)).Append('\n');
            File.WriteAllText(_path, text.ToString(), new UTF8Encoding(false));
            _changed = false;
        }

        /// <summary>The text with its white space folded to single spaces and trimmed.</summary>
        public static string Normalize(string text)
        {
            return string.Join(" ", text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Percent similarity of two texts: 100 for equal ones, else 100 less the character edit
        /// distance as a share of the longer text (at most 99).
        /// </summary>
        internal static int Similarity(string a, string b)
        {
            if (a == b)
                return 100;
            int longer = Math.Max(a.Length, b.Length);
            if (Math.Min(a.Length, b.Length) * 2 < longer)
                return 0;
            int[] previous = new int[b.Length + 1];
            int[] current = new int[b.Length + 1];
            for (int j = 0; j <= b.Length; j++)
                previous[j] = j;
            for (int i = 1; i <= a.Length; i++)
            {
                current[0] = i;
                for (int j = 1; j <= b.Length; j++)
                {
                    int cost = a[i - 1] == b[j - 1] ? 0 : 1;
                    current[j] = Math.Min(Math.Min(current[j - 1] + 1, previous[j] + 1), previous[j - 1] + cost);
                }
                int[] swap = previous;
                previous = current;
                current = swap;
            }
            return Math.Min(99, 100 - (int)Math.Ceiling(100.0 * previous[b.Length] / longer));
        }

        private bool InLanguage(Unit unit)
        {
            return _targetLanguage.Length == 0 || unit.Language.Length == 0
                || string.Equals(unit.Language, _targetLanguage, StringComparison.OrdinalIgnoreCase);
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "").Replace("\n", "\\n");
        }

        private static string Unescape(string text)
        {
            StringBuilder result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    char next = text[++i];
                    result.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next);
                }
                else
                {
                    result.Append(text[i]);
                }
            }
            return result.ToString();
        }

        private sealed class Unit
        {
            public Unit(string language, string source, string target)
            {
                Language = language;
                Source = source;
                Key = Normalize(source);
                Target = target;
            }

            public readonly string Language;
            public readonly string Source;
            public readonly string Key;
            public string Target;
        }
    }

    internal sealed class Match
    {
        public Match(string target, int score)
        {
            Target = target;
            Score = score;
        }

        public readonly string Target;
        public readonly int Score;
    }

    internal enum UpdateResult
    {
        Unchanged,
        Added,
        Updated
    }
}
