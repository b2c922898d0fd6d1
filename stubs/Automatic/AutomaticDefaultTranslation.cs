// Stand-in for the translation database of the automatic-translation engine (the real engine is
// not part of this code): the records that the user's "Always use this translation" makes, and
// their list. AutomaticLib keeps the list in the file named in the settings, one record a line,
// so the choices survive a restart; Sentence applies a record to a word or expression with the
// same concepts in the same language pair.

using System;
using System.Collections.Generic;
using System.Text;

using LanveLio.Euroglot.Types;

namespace LanveLio.Automatic
{
    public class AutomaticDefaultTranslation
    {
        protected List<int> conceptIDs;
        protected List<ConceptFilterStatus> conceptFilters;
        protected int selectedConceptID;
        protected int focusNr;
        protected List<string> lookupWords;
        protected string translationText;
        protected int sourceLanguage;
        protected int targetLanguage;
        protected TranslationSelectResult tsr;

        public AutomaticDefaultTranslation()
        {
            conceptIDs = new List<int>();
            conceptFilters = new List<ConceptFilterStatus>();
            selectedConceptID = -1;
            focusNr = -1;
            lookupWords = new List<string>();
            translationText = "";
            sourceLanguage = -1;
            targetLanguage = -1;
            tsr = TranslationSelectResult.AlwaysTranslate;
        }

        public AutomaticDefaultTranslation(AutomaticDefaultTranslation other)
        {
            conceptIDs = new List<int>(other.conceptIDs);
            conceptFilters = new List<ConceptFilterStatus>(other.conceptFilters);
            selectedConceptID = other.selectedConceptID;
            focusNr = other.focusNr;
            lookupWords = new List<string>(other.lookupWords);
            translationText = other.translationText;
            sourceLanguage = other.sourceLanguage;
            targetLanguage = other.targetLanguage;
            tsr = other.tsr;
        }

        public List<int> ConceptIDs
        {
            get { return conceptIDs; }
        }

        public List<ConceptFilterStatus> ConceptFilters
        {
            get { return conceptFilters; }
        }

        public TranslationSelectResult TSR
        {
            get { return tsr; }
        }

        internal int SelectedConcept
        {
            get { return selectedConceptID; }
        }

        internal int Focus
        {
            get { return focusNr; }
        }

        internal string Translation
        {
            get { return translationText; }
        }

        /// <summary>
        /// True when the segment has the record's concepts, in order, in the record's language
        /// pair.
        /// </summary>
        internal bool AppliesTo(AutomaticSegment segment)
        {
            List<int> ids = segment.GetConceptIDs();
            if (segment.SourceLanguage != sourceLanguage || segment.TargetLanguage != targetLanguage ||
                ids.Count == 0 || ids.Count != conceptIDs.Count)
            {
                return false;
            }
            for (int i = 0; i < ids.Count; i++)
            {
                if (ids[i] != conceptIDs[i])
                {
                    return false;
                }
            }
            return true;
        }

        #region File line

        // source language, target language, TSR, selected concept, focus number, concept ids,
        // concept filters, translation, lookup words...: separated by tabs; lists by commas.

        internal string ToLine()
        {
            List<string> fields = new List<string>();
            fields.Add(sourceLanguage.ToString());
            fields.Add(targetLanguage.ToString());
            fields.Add(tsr.ToString());
            fields.Add(selectedConceptID.ToString());
            fields.Add(focusNr.ToString());
            List<string> ids = new List<string>();
            foreach (int id in conceptIDs)
            {
                ids.Add(id.ToString());
            }
            fields.Add(string.Join(",", ids.ToArray()));
            List<string> filters = new List<string>();
            foreach (ConceptFilterStatus filter in conceptFilters)
            {
                filters.Add(filter.ToString());
            }
            fields.Add(string.Join(",", filters.ToArray()));
            fields.Add(Escape(translationText));
            foreach (string word in lookupWords)
            {
                fields.Add(Escape(word));
            }
            return string.Join("\t", fields.ToArray());
        }

        /// <summary>
        /// The record of a line written by ToLine; null for a line that is not one.
        /// </summary>
        internal static AutomaticDefaultTranslation FromLine(string line)
        {
            string[] fields = line.Split('\t');
            if (fields.Length < 8)
            {
                return null;
            }
            AutomaticDefaultTranslation record = new AutomaticDefaultTranslation();
            record.sourceLanguage = int.Parse(fields[0]);
            record.targetLanguage = int.Parse(fields[1]);
            record.tsr = (TranslationSelectResult)Enum.Parse(typeof(TranslationSelectResult), fields[2]);
            record.selectedConceptID = int.Parse(fields[3]);
            record.focusNr = int.Parse(fields[4]);
            foreach (string id in fields[5].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                record.conceptIDs.Add(int.Parse(id));
            }
            foreach (string filter in fields[6].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                record.conceptFilters.Add((ConceptFilterStatus)Enum.Parse(typeof(ConceptFilterStatus), filter));
            }
            record.translationText = Unescape(fields[7]);
            for (int i = 8; i < fields.Length; i++)
            {
                record.lookupWords.Add(Unescape(fields[i]));
            }
            return record;
        }

        private static string Escape(string text)
        {
            return (text ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string text)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    i++;
                    switch (text[i])
                    {
                        case 't': result.Append('\t'); break;
                        case 'r': result.Append('\r'); break;
                        case 'n': result.Append('\n'); break;
                        default: result.Append(text[i]); break;
                    }
                }
                else
                {
                    result.Append(text[i]);
                }
            }
            return result.ToString();
        }

        #endregion
    }

    public class AutomaticDefaultTranslations : List<AutomaticDefaultTranslation>
    {
    }
}
