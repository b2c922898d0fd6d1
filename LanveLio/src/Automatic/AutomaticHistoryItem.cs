/*
 * Holds a sentence, its text form and a source and a target language number, and compares items by
 * their language pair.
 */
namespace LanveLio.Automatic
{
    public class AutomaticHistoryItem
    {
        internal Sentence sentence;
        internal string sentenceText;		// sentence converted to a string
        internal int SourceLanguage;
        internal int TargetLanguage;

        public string Text
        {
            get
            {
                return "test";
            }
        }

        /// <summary>
        /// Two items match when both language numbers agree; the sentence and its text are not
        /// compared, so items with different sentences can still match.
        /// </summary>
        internal bool Match(AutomaticHistoryItem item)
        {
            if (SourceLanguage != item.SourceLanguage)
            {
                return false;
            }

            if (TargetLanguage != item.TargetLanguage)
            {
                return false;
            }

            return true;
        }

    }
}
