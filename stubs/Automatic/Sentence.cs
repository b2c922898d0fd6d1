// Stand-in for the sentence of the automatic-translation engine (the real engine parses the
// sentence with grammar rules and generates the translation; that engine is not part of this
// code). This one translates word by word through the dictionary engine EuroglotLib: it splits
// the sentence into words and punctuation, looks up each word and each run of words that forms a
// dictionary expression (AllAmbigu, Lookup, GetOverview in the sentence's language pair), uses
// the longest expression, and per word or expression the concept and translation chosen by the
// user, else by an "always use this translation" record, else the first one. The alternatives are
// kept for the main window.

using System;
using System.Collections.Generic;
using System.Text;

using LanveLio.Euroglot;
using LanveLio.Euroglot.Types;

namespace LanveLio.Automatic
{
    public class Sentence : IDisposable
    {
        // The longest run of words tried as an expression.
        private const int MAX_EXPRESSION_WORDS = 5;

        private AutomaticLib automaticLibrary;
        private EuroglotLib library;
        private LayoutString input;
        private int sourceLanguage;
        private int targetLanguage;
        private List<Supplements> supplements;

        private List<string> tokens = new List<string>();
        private AutomaticSegment root;
        // One segment per token (word or punctuation), and the expressions found by the lookup.
        private List<AutomaticSegment> tokenSegments = new List<AutomaticSegment>();
        private List<AutomaticSegment> expressions = new List<AutomaticSegment>();
        // The segments the translation uses, in sentence order.
        private List<AutomaticSegment> used = new List<AutomaticSegment>();
        private bool lookedUp;
        // The stand-in's rules (AutomaticLib.RULES) this sentence applies.
        private bool[] rules;

        internal Sentence(AutomaticLib automaticLibrary, EuroglotLib library, LayoutString input,
            int sourceLanguage, int targetLanguage, List<Supplements> supplements)
        {
            this.automaticLibrary = automaticLibrary;
            this.library = library;
            this.input = input;
            this.sourceLanguage = sourceLanguage;
            this.targetLanguage = targetLanguage;
            this.supplements = new List<Supplements>();
            if (supplements != null)
            {
                this.supplements.AddRange(supplements);
            }
            rules = new bool[AutomaticLib.RULES.Length];
            for (int i = 0; i < rules.Length; i++)
            {
                rules[i] = true;
            }

            root = new AutomaticSegment(this, 0, 0, null);
            Split(input == null || input.str == null ? "" : input.str);
        }

        internal int SourceLanguage
        {
            get { return sourceLanguage; }
        }

        internal int TargetLanguage
        {
            get { return targetLanguage; }
        }

        #region Splitting

        /// <summary>
        /// Words are runs of letters and digits, with an apostrophe or hyphen inside; every other
        /// non-space character is a punctuation mark of its own.
        /// </summary>
        private void Split(string text)
        {
            int i = 0;
            while (i < text.Length)
            {
                char ch = text[i];
                if (char.IsWhiteSpace(ch))
                {
                    i++;
                    continue;
                }
                int start = i;
                if (char.IsLetterOrDigit(ch))
                {
                    i++;
                    while (i < text.Length &&
                        (char.IsLetterOrDigit(text[i]) ||
                         ((text[i] == '\'' || text[i] == '-') && i + 1 < text.Length && char.IsLetterOrDigit(text[i + 1]))))
                    {
                        i++;
                    }
                    AddToken(text.Substring(start, i - start), false);
                }
                else
                {
                    i++;
                    AddToken(text.Substring(start, 1), true);
                }
            }
            // The grids need a word in every sentence.
            if (tokens.Count == 0)
            {
                AddToken("", true);
            }
        }

        private void AddToken(string token, bool punctuation)
        {
            AutomaticSegment segment = new AutomaticSegment(this, tokens.Count, 1, token);
            segment.IsPunctuation = punctuation;
            segment.IsOpeningPunctuation = punctuation && token.Length == 1 && "([{¿¡".IndexOf(token[0]) >= 0;
            segment.ParentSegment = root;
            tokens.Add(token);
            tokenSegments.Add(segment);
        }

        #endregion

        #region Translating (under library.Lock())

        public void Translate()
        {
            LookupAll();
            Generate();
        }

        /// <summary>
        /// Translates again with the choices, filters and default translations in force; tsr is
        /// the kind of choice the caller changed. Looks the words up again when the target
        /// language or a rule changed.
        /// </summary>
        public void Retranslate(TranslationSelectResult tsr)
        {
            if (!lookedUp)
            {
                LookupAll();
            }
            Generate();
        }

        public bool SetTargetLanguage(int language)
        {
            if (!automaticLibrary.CanGenerate(language))
            {
                return false;
            }
            if (language != targetLanguage)
            {
                targetLanguage = language;
                lookedUp = false;
                // A chosen translation belongs to the old language; the chosen concept stays.
                foreach (AutomaticSegment segment in AllSegments())
                {
                    segment.SelectedFocusNr = -1;
                }
            }
            return true;
        }

        private void LookupAll()
        {
            ActiveXDBs dbs = new ActiveXDBs();
            dbs.MainDictsEnabled = true;
            dbs.MorphDictsEnabled = rules[AutomaticLib.RULE_FORMS];
            dbs.ActiveSupplements.AddRange(supplements);

            int oldSource = library.SourceLanguage;
            int oldTarget = library.TargetLanguage;
            library.SourceLanguage = sourceLanguage;
            library.TargetLanguage = targetLanguage;
            try
            {
                for (int i = 0; i < tokens.Count; i++)
                {
                    AutomaticSegment segment = tokenSegments[i];
                    if (!segment.IsPunctuation)
                    {
                        Lookup(segment, tokens[i], dbs);
                    }
                }

                List<AutomaticSegment> found = new List<AutomaticSegment>();
                for (int i = 0; rules[AutomaticLib.RULE_EXPRESSIONS] && i < tokens.Count; i++)
                {
                    for (int length = MAX_EXPRESSION_WORDS; length > 1; length--)
                    {
                        string text = Words(i, length);
                        if (text == null)
                        {
                            continue;
                        }
                        AutomaticSegment expression = FindExpression(i, length);
                        if (expression == null)
                        {
                            expression = new AutomaticSegment(this, i, length, text);
                            expression.ParentSegment = root;
                        }
                        Lookup(expression, text, dbs);
                        if (expression.HasLexeme)
                        {
                            found.Add(expression);
                            break;
                        }
                    }
                }
                expressions = found;
            }
            finally
            {
                library.SourceLanguage = oldSource;
                library.TargetLanguage = oldTarget;
            }
            lookedUp = true;
        }

        /// <summary>
        /// The words from token start on joined by spaces, or null when the run holds
        /// punctuation or passes the end.
        /// </summary>
        private string Words(int start, int length)
        {
            if (start + length > tokens.Count)
            {
                return null;
            }
            StringBuilder text = new StringBuilder();
            for (int i = start; i < start + length; i++)
            {
                if (tokenSegments[i].IsPunctuation)
                {
                    return null;
                }
                if (i > start)
                {
                    text.Append(' ');
                }
                text.Append(tokens[i]);
            }
            return text.ToString();
        }

        private AutomaticSegment FindExpression(int start, int length)
        {
            foreach (AutomaticSegment expression in expressions)
            {
                if (expression.Start == start && expression.Length == length)
                {
                    return expression;
                }
            }
            return null;
        }

        /// <summary>
        /// The word's lemmas (AllAmbigu), their concepts (Lookup) and per concept the overview row
        /// of translations.
        /// </summary>
        private void Lookup(AutomaticSegment segment, string text, ActiveXDBs dbs)
        {
            List<int> ids = new List<int>();
            List<List<EuroglotWord>> translations = new List<List<EuroglotWord>>();
            List<string> lemmas = new List<string>();
            List<string> types = new List<string>();

            List<LookupItem> items = library.AllAmbigu(text, dbs);
            if (items.Count > 0)
            {
                EuroglotLookupData data = library.Lookup(items.ToArray(), dbs);
                EuroglotView view = library.GetOverview(data, 0, -1, -1);
                for (int i = 0; view != null && i < view.Source.Count && i < view.Target.Count; i++)
                {
                    ids.Add(view.Source[i].conceptID);
                    translations.Add(new List<EuroglotWord>(view.Target[i]));
                    string type = WordType(data, i, view.Source[i]);
                    if (!types.Contains(type))
                    {
                        types.Add(type);
                    }
                    // A word typed with other capitals (at the start of a sentence) gets the
                    // dictionary's spelling as its source, so the main window's strict search
                    // finds it.
                    foreach (EuroglotWord word in view.Source[i])
                    {
                        if (string.Compare(word.Text, text, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            segment.Sources[0] = word.Text;
                        }
                    }
                }
                foreach (LookupItem item in items)
                {
                    string lemma = item.lemma.ToLowerInvariant();
                    if (!lemmas.Contains(lemma))
                    {
                        lemmas.Add(lemma);
                    }
                }
            }
            segment.SetConcepts(ids, translations, lemmas.Count > 1 || types.Count > 1);
        }

        /// <summary>
        /// The word type of the looked-up source word of the concept: the first part of its
        /// attributes ("noun, feminine").
        /// </summary>
        private string WordType(EuroglotLookupData data, int concept, WordRow sourceRow)
        {
            EuroglotWord word = sourceRow[0];
            foreach (EuroglotWord w in sourceRow)
            {
                if (w.Emphasis || w.TransCode == TransCode.IgnoreCaseAndDiacritics)
                {
                    word = w;
                    break;
                }
            }
            string attributes = library.GetAttributes(data, concept, Sides.Source, word.FocusNumber);
            int comma = attributes.IndexOf(',');
            return comma < 0 ? attributes : attributes.Substring(0, comma);
        }

        #endregion

        #region Generating (no engine calls)

        /// <summary>
        /// From left to right: the expression that starts here (the longest found) if it has a
        /// concept left to use, else the word; for each the concept and translation to use.
        /// </summary>
        private void Generate()
        {
            AutomaticDefaultTranslations defaults = rules[AutomaticLib.RULE_DEFAULTS]
                ? automaticLibrary.GetDefaulTranslations()
                : new AutomaticDefaultTranslations();

            List<AutomaticSegment> result = new List<AutomaticSegment>();
            int i = 0;
            while (i < tokens.Count)
            {
                AutomaticSegment segment = tokenSegments[i];
                foreach (AutomaticSegment expression in expressions)
                {
                    if (expression.Start == i && expression.HasUsableConcept())
                    {
                        segment = expression;
                    }
                }
                Choose(segment, defaults);
                result.Add(segment);
                i += segment.Length;
            }
            used = result;

            foreach (AutomaticSegment segment in AllSegments())
            {
                bool isUsed = used.Contains(segment);
                if (!isUsed)
                {
                    segment.UsedConcept = -1;
                    segment.UsedTranslation = -1;
                }
                segment.SetFilters(!isUsed && CoveredByUsed(segment));
            }
        }

        private bool CoveredByUsed(AutomaticSegment segment)
        {
            foreach (AutomaticSegment u in used)
            {
                if (u != segment && u.Length > 1 && u.Covers(segment))
                {
                    return true;
                }
            }
            return false;
        }

        private void Choose(AutomaticSegment segment, AutomaticDefaultTranslations defaults)
        {
            segment.UsedConcept = -1;
            segment.UsedTranslation = -1;
            List<int> ids = segment.GetConceptIDs();

            // The user's choice for this sentence.
            int index = ids.IndexOf(segment.SelectedConceptID);
            if (index >= 0 && segment.IsUsable(index))
            {
                Use(segment, index, segment.FindTranslation(index, segment.SelectedFocusNr, null));
                return;
            }

            // "Always use this translation".
            foreach (AutomaticDefaultTranslation record in defaults)
            {
                if (record.AppliesTo(segment))
                {
                    index = ids.IndexOf(record.SelectedConcept);
                    if (index >= 0 && segment.IsUsable(index))
                    {
                        Use(segment, index, segment.FindTranslation(index, record.Focus, record.Translation));
                        return;
                    }
                }
            }

            // The first concept left.
            for (index = 0; index < ids.Count; index++)
            {
                if (segment.IsUsable(index))
                {
                    Use(segment, index, 0);
                    return;
                }
            }
        }

        private static void Use(AutomaticSegment segment, int concept, int translation)
        {
            segment.UsedConcept = concept;
            segment.UsedTranslation = translation < 0 ? 0 : translation;
        }

        private List<AutomaticSegment> AllSegments()
        {
            List<AutomaticSegment> all = new List<AutomaticSegment>(tokenSegments);
            all.AddRange(expressions);
            return all;
        }

        #endregion

        #region Grid data

        public AutomaticSentenceData CreateSentenceData()
        {
            AutomaticSentenceData data = new AutomaticSentenceData();
            data.SourceLang = sourceLanguage;
            data.TargetLang = targetLanguage;

            List<string> unknown = new List<string>();
            foreach (AutomaticSegment segment in used)
            {
                for (int i = segment.Start; i < segment.Start + segment.Length; i++)
                {
                    data.Source.Add(new AutomaticWordData(tokens[i], null, segment));
                }

                string sourceText = Words(segment.Start, segment.Length);
                if (sourceText == null)
                {
                    sourceText = tokens[segment.Start];
                }
                if (!segment.IsPunctuation && segment.UsedConcept < 0)
                {
                    unknown.Add(sourceText);
                }
                string targetText = segment.TargetText(sourceText);
                string[] words = targetText.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    data.Target.Add(new AutomaticWordData(targetText, null, segment));
                }
                foreach (string word in words)
                {
                    data.Target.Add(new AutomaticWordData(word, null, segment));
                }
            }

            if (unknown.Count > 0)
            {
                data.TargetRemarks.Add(new AutomaticLineRemark(
                    "Not translated (not in the dictionary): " + string.Join(", ", unknown.ToArray()),
                    AutomaticLineRemark.RemarkType.Warning));
            }
            return data;
        }

        #endregion

        #region Choices (no engine calls)

        /// <summary>
        /// Makes the concept (and with a focus number, that translation) the sentence's choice for
        /// the segment that has it: the given segment, else a word or expression overlapping it.
        /// Choosing a word inside an expression in use breaks up the expression.
        /// </summary>
        public void SelectTranslation(ReTranslateWithSelectionArguments arguments)
        {
            AutomaticSegment segment = FindOwner(arguments.Segment, arguments.ConceptID);
            if (segment == null)
            {
                arguments.SetResult(false, TranslationSelectResult.BEST);
                return;
            }
            segment.SelectedConceptID = arguments.ConceptID;
            segment.SelectedFocusNr = arguments.FocusNr;
            segment.SelectedResult = TranslationSelectResult.SelectedConceptSpecific;
            segment.ManualFiltered.Remove(arguments.ConceptID);

            foreach (AutomaticSegment u in used)
            {
                if (u != segment && u.Length > 1 && u.Covers(segment))
                {
                    u.ManualFiltered.AddRange(u.GetConceptIDs());
                }
            }
            arguments.SetResult(true, TranslationSelectResult.SelectedConceptSpecific);
        }

        private AutomaticSegment FindOwner(AutomaticSegment segment, int conceptID)
        {
            if (segment == null)
            {
                return null;
            }
            if (segment.Sentence == this && segment.GetConceptIDs().Contains(conceptID))
            {
                return segment;
            }
            foreach (AutomaticSegment other in AllSegments())
            {
                bool overlaps = other.Start < segment.Start + segment.Length &&
                                segment.Start < other.Start + other.Length;
                if (overlaps && other.GetConceptIDs().Contains(conceptID))
                {
                    return other;
                }
            }
            return null;
        }

        /// <summary>
        /// "Don't use this idiom": rules out, for this sentence, every concept of the expression
        /// that has the concept, so the expression is no longer used and its words are translated
        /// one by one.
        /// </summary>
        public void FilterIdiom(int conceptID)
        {
            foreach (AutomaticSegment segment in AllSegments())
            {
                if (segment.GetConceptIDs().Contains(conceptID))
                {
                    foreach (int id in segment.GetConceptIDs())
                    {
                        if (!segment.ManualFiltered.Contains(id))
                        {
                            segment.ManualFiltered.Add(id);
                        }
                    }
                    segment.SelectedConceptID = -1;
                    segment.SelectedFocusNr = -1;
                }
            }
        }

        /// <summary>
        /// True when a word or expression of the sentence is one the record is about.
        /// </summary>
        public bool UsesTranslationFilter(AutomaticDefaultTranslation defaultTranslation)
        {
            foreach (AutomaticSegment segment in AllSegments())
            {
                if (defaultTranslation.AppliesTo(segment))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Drops the sentence's own choices of that kind, so the default translations apply.
        /// </summary>
        public void RemoveTranslationFilters(TranslationSelectResult tsr)
        {
            foreach (AutomaticSegment segment in AllSegments())
            {
                if (segment.SelectedConceptID != -1 && segment.SelectedResult == tsr)
                {
                    segment.SelectedConceptID = -1;
                    segment.SelectedFocusNr = -1;
                }
            }
        }

        #endregion

        #region Rule filters

        public AutomaticRuleFilterInfoGrid GetFilters()
        {
            AutomaticRuleFilterInfoGrid grid = new AutomaticRuleFilterInfoGrid();
            for (int i = 0; i < rules.Length; i++)
            {
                grid.filters.Rows.Add(rules[i], AutomaticLib.RULES[i]);
            }
            return grid;
        }

        /// <summary>
        /// Switches rule row on or off for this sentence; the next Retranslate applies it.
        /// </summary>
        public void Filter(int row, bool select)
        {
            if (row < 0 || row >= rules.Length)
            {
                return;
            }
            rules[row] = select;
            lookedUp = false;
        }

        #endregion

        public void Dispose()
        {
            used.Clear();
            expressions.Clear();
            tokenSegments.Clear();
        }
    }
}
