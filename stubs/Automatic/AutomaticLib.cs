// Stand-in for the automatic-translation engine library (the real one parses with grammar rules
// read from its rule files and generates the translation; it is not part of this code). This one
// works through the dictionary engine EuroglotLib: it translates the languages the dictionary
// holds, word by word and expression by expression (see Sentence). Its "rules" are its own steps,
// which a sentence can switch off; its translation database is the list of "always use this
// translation" records, kept in the file named in the settings.

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using LanveLio.Euroglot;
using LanveLio.Euroglot.Types;

namespace LanveLio.Automatic
{
    public class AutomaticLib : IDisposable
    {
        internal const int RULE_EXPRESSIONS = 0;
        internal const int RULE_FORMS = 1;
        internal const int RULE_DEFAULTS = 2;
        internal static readonly string[] RULES =
        {
            "Multi-word expressions",
            "Inflected forms",
            "Default translations"
        };

        private const string FILE_HEADER =
            "# Default translations: source language, target language, TSR, concept, focus number, concepts, filters, translation, lookup words";

        private EuroglotLib library;

        private readonly object sync = new object();
        private int totalReadLines;
        private int totalReadRules;
        private bool rulesPresent;

        private AutomaticDefaultTranslations defaultTranslations = new AutomaticDefaultTranslations();
        private string defaultTranslationsPath;

        public AutomaticLib(EuroglotLib lib)
        {
            library = lib;
        }

        /// <summary>
        /// The folder of the real engine's grammar files; the stand-in reads none.
        /// </summary>
        public void SetCGPath(string path)
        {
        }

        public void Dispose()
        {
            UnloadRules();
        }

        #region Languages

        public bool CanParse(int lang)
        {
            return lang >= 0 && lang < library.N_Languages;
        }

        public bool CanGenerate(int lang)
        {
            return lang >= 0 && lang < library.N_Languages;
        }

        public bool CanTranslate(int src, int tgt)
        {
            return CanParse(src) && CanGenerate(tgt);
        }

        #endregion

        #region Rules

        public int GetTotalReadLines()
        {
            lock (sync)
            {
                return totalReadLines;
            }
        }

        public int GetTotalReadRules()
        {
            lock (sync)
            {
                return totalReadRules;
            }
        }

        /// <summary>
        /// Starts a new read: the counters start again.
        /// </summary>
        public void SetBRead()
        {
            lock (sync)
            {
                totalReadLines = 0;
                totalReadRules = 0;
            }
        }

        public void UnloadRules()
        {
            lock (sync)
            {
                rulesPresent = false;
            }
        }

        /// <summary>
        /// The stand-in's rules are its own steps (RULES): no file is read.
        /// </summary>
        public void LoadRulesADB()
        {
            lock (sync)
            {
                totalReadRules = RULES.Length;
                rulesPresent = true;
            }
        }

        public bool RulesPresent()
        {
            lock (sync)
            {
                return rulesPresent;
            }
        }

        #endregion

        #region Default translations

        /// <summary>
        /// Reads the list from the file; a file that does not exist yet gives an empty list. The
        /// file is the one SetDefaultTranslations writes from now on.
        /// </summary>
        public void LoadDefaultTranslations(string path)
        {
            AutomaticDefaultTranslations list = new AutomaticDefaultTranslations();
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    if (line.Length == 0 || line.StartsWith("#"))
                    {
                        continue;
                    }
                    AutomaticDefaultTranslation record = AutomaticDefaultTranslation.FromLine(line);
                    if (record != null)
                    {
                        list.Add(record);
                    }
                }
            }
            lock (sync)
            {
                defaultTranslations = list;
                defaultTranslationsPath = path;
            }
        }

        /// <summary>
        /// Keeps a copy of the list and writes it to the file LoadDefaultTranslations read.
        /// </summary>
        public void SetDefaultTranslations(AutomaticDefaultTranslations list)
        {
            AutomaticDefaultTranslations copy = new AutomaticDefaultTranslations();
            foreach (AutomaticDefaultTranslation record in list)
            {
                copy.Add(new AutomaticDefaultTranslation(record));
            }
            string path;
            lock (sync)
            {
                defaultTranslations = copy;
                path = defaultTranslationsPath;
            }
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            List<string> lines = new List<string>();
            lines.Add(FILE_HEADER);
            foreach (AutomaticDefaultTranslation record in copy)
            {
                lines.Add(record.ToLine());
            }
            File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
        }

        public AutomaticDefaultTranslations GetDefaulTranslations()
        {
            lock (sync)
            {
                return defaultTranslations;
            }
        }

        #endregion

        /// <summary>
        /// Splits the input into words and punctuation; the dictionary is consulted by
        /// Sentence.Translate.
        /// </summary>
        public Sentence CreateSentence(LayoutString input, int src, int tgt, List<Supplements> supplements)
        {
            return new Sentence(this, library, input, src, tgt, supplements);
        }
    }
}
