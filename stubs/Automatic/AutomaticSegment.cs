// Stand-in for the segment of the automatic-translation engine (the real engine's parser,
// grammar rules and generator are not part of this code). A segment is one dictionary word, one
// multi-word expression, one punctuation mark or the root of a sentence. It keeps what the
// dictionary engine EuroglotLib found for its words (concepts, their translations in the
// sentence's language pair) and which concept and translation the sentence uses.

using System;
using System.Collections.Generic;

using LanveLio.Euroglot.Types;

namespace LanveLio.Automatic
{
    public class AutomaticSegment : IAutomaticSegment
    {
        private Sentence sentence;
        private IAutomaticSegment parentSegment;
        private LSCompoundFeatureEnum lsCompoundFeature;
        private int position;

        // The first token and the number of tokens of the sentence this segment covers.
        internal int Start;
        internal int Length;
        internal bool IsPunctuation;
        internal bool IsOpeningPunctuation;

        private List<string> sources = new List<string>();
        private List<int> conceptIDs = new List<int>();
        private List<ConceptFilterStatus> conceptFilters = new List<ConceptFilterStatus>();
        // Per concept, in the order of conceptIDs: its translations (overview row of the target side).
        internal List<List<EuroglotWord>> Translations = new List<List<EuroglotWord>>();
        internal bool SyntacticAmbigu;

        // The concept and translation in use (indexes into conceptIDs and Translations); -1 when
        // the segment is not used or has nothing to use.
        internal int UsedConcept = -1;
        internal int UsedTranslation = -1;

        // The user's choice for this sentence (SelectTranslation): a concept and a translation
        // focus number (-1: any translation of that concept).
        internal int SelectedConceptID = -1;
        internal int SelectedFocusNr = -1;
        internal TranslationSelectResult SelectedResult = TranslationSelectResult.BEST;

        // Concepts the user ruled out for this sentence (FilterIdiom, breaking an expression).
        internal List<int> ManualFiltered = new List<int>();

        internal AutomaticSegment(Sentence sentence, int start, int length, string source)
        {
            this.sentence = sentence;
            Start = start;
            Length = length;
            if (source != null)
            {
                sources.Add(source);
            }
        }

        #region IAutomaticSegment

        public bool SourceEqual(IAutomaticSegment seg)
        {
            AutomaticSegment other = seg as AutomaticSegment;
            if (other == null || other.sources.Count != sources.Count)
            {
                return false;
            }
            for (int i = 0; i < sources.Count; i++)
            {
                if (string.Compare(sources[i], other.sources[i], StringComparison.CurrentCultureIgnoreCase) != 0)
                {
                    return false;
                }
            }
            return true;
        }

        public IAutomaticSegment ParentSegment
        {
            get { return parentSegment; }
            set { parentSegment = value; }
        }

        /// <summary>
        /// A word or expression is its own idiom; punctuation and the root have none.
        /// </summary>
        public IAutomaticSegment TopIdiomSegment
        {
            get { return IsIdiom ? this : null; }
        }

        public IAutomaticSegment TopLexemeSegment
        {
            get { return HasLexeme ? this : null; }
        }

        public LSCompoundFeatureEnum LSCompoundFeature
        {
            get { return lsCompoundFeature; }
            set { lsCompoundFeature = value; }
        }

        public bool IsIdiom
        {
            get { return !IsPunctuation && Length > 0; }
        }

        public bool HasLexeme
        {
            get { return conceptIDs.Count > 0; }
        }

        public bool IsRClitic
        {
            get { return IsPunctuation && IsOpeningPunctuation; }
        }

        public bool IsLClitic
        {
            get { return IsPunctuation && !IsOpeningPunctuation; }
        }

        public bool IsSyntacticAmbigu
        {
            get { return SyntacticAmbigu; }
        }

        public bool IsSemanticAmbigu
        {
            get { return conceptIDs.Count > 1; }
        }

        public int Position
        {
            get { return position; }
            set { position = value; }
        }

        #endregion

        /// <summary>
        /// The concept ids the dictionary found (the id space of WordRow.conceptID). The list is
        /// kept for the segment's life and changed in place.
        /// </summary>
        public List<int> GetConceptIDs()
        {
            return conceptIDs;
        }

        /// <summary>
        /// Parallel to GetConceptIDs: NotDisabled for the concept in use, Normal for the other
        /// concepts it could use, ParentDisabled for the concepts of a word inside an expression in
        /// use, Manual for the concepts the user ruled out.
        /// </summary>
        public List<ConceptFilterStatus> GetConceptFilters()
        {
            return conceptFilters;
        }

        public List<AutomaticSegment> GetIdiomSegments()
        {
            List<AutomaticSegment> idioms = new List<AutomaticSegment>();
            if (IsIdiom)
            {
                idioms.Add(this);
            }
            return idioms;
        }

        /// <summary>
        /// The source text of the segment, as typed.
        /// </summary>
        public List<string> Sources
        {
            get { return sources; }
        }

        /// <summary>
        /// True when the concept is one of this segment's and the segment is an expression of
        /// more than one word.
        /// </summary>
        public bool LemmaIsCompound(int conceptID)
        {
            return Length > 1 && conceptIDs.Contains(conceptID);
        }

        public int SourceLanguage
        {
            get { return sentence.SourceLanguage; }
        }

        public int TargetLanguage
        {
            get { return sentence.TargetLanguage; }
        }

        internal Sentence Sentence
        {
            get { return sentence; }
        }

        internal bool Covers(AutomaticSegment other)
        {
            return other.Start >= Start && other.Start + other.Length <= Start + Length;
        }

        /// <summary>
        /// Sets the concepts found by a lookup, keeping the list objects.
        /// </summary>
        internal void SetConcepts(List<int> ids, List<List<EuroglotWord>> translations, bool syntacticAmbigu)
        {
            conceptIDs.Clear();
            conceptIDs.AddRange(ids);
            Translations = translations;
            SyntacticAmbigu = syntacticAmbigu;
            conceptFilters.Clear();
            for (int i = 0; i < ids.Count; i++)
            {
                conceptFilters.Add(ConceptFilterStatus.Normal);
            }
            UsedConcept = -1;
            UsedTranslation = -1;
        }

        internal bool IsUsable(int index)
        {
            return !ManualFiltered.Contains(conceptIDs[index]) && Translations[index].Count > 0;
        }

        internal bool HasUsableConcept()
        {
            for (int i = 0; i < conceptIDs.Count; i++)
            {
                if (IsUsable(i))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The index of the translation with the focus number in the concept's row, or -1.
        /// </summary>
        internal int FindTranslation(int index, int focusNr, string text)
        {
            List<EuroglotWord> row = Translations[index];
            for (int i = 0; i < row.Count; i++)
            {
                if (row[i].FocusNumber == focusNr)
                {
                    return i;
                }
            }
            for (int i = 0; text != null && i < row.Count; i++)
            {
                if (row[i].Text == text)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Sets the statuses of the concepts: in use, the chosen one NotDisabled and the others
        /// Normal; not in use because an expression covers it, ParentDisabled; ruled out, Manual.
        /// </summary>
        internal void SetFilters(bool coveredByExpression)
        {
            for (int i = 0; i < conceptIDs.Count; i++)
            {
                ConceptFilterStatus status = ConceptFilterStatus.Normal;
                if (ManualFiltered.Contains(conceptIDs[i]))
                {
                    status = ConceptFilterStatus.Manual;
                }
                else if (coveredByExpression)
                {
                    status = ConceptFilterStatus.ParentDisabled;
                }
                else if (i == UsedConcept)
                {
                    status = ConceptFilterStatus.NotDisabled;
                }
                conceptFilters[i] = status;
            }
        }

        /// <summary>
        /// The target text: the translation in use, or the source as typed when there is none.
        /// </summary>
        internal string TargetText(string sourceText)
        {
            if (UsedConcept < 0 || UsedTranslation < 0)
            {
                return sourceText;
            }
            return Translations[UsedConcept][UsedTranslation].Text;
        }
    }
}
