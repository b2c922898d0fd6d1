// Stand-in for the selection arguments of the automatic-translation engine (the real engine is
// not part of this code): the user's "Use this concept / translation" for a segment, and what
// Sentence.SelectTranslation made of it.

using LanveLio.Euroglot.Types;

namespace LanveLio.Automatic
{
    public class ReTranslateWithSelectionArguments
    {
        private AutomaticSegment segment;
        private int conceptID;
        private int focusNr;
        private bool canRetranslate;
        private TranslationSelectResult result = TranslationSelectResult.BEST;

        /// <summary>
        /// focusNr -1 chooses the concept only.
        /// </summary>
        public ReTranslateWithSelectionArguments(AutomaticSegment segment, int conceptID, int focusNr)
        {
            this.segment = segment;
            this.conceptID = conceptID;
            this.focusNr = focusNr;
        }

        /// <summary>
        /// True once SelectTranslation found the concept in the sentence.
        /// </summary>
        public bool CanRetranslate()
        {
            return canRetranslate;
        }

        public TranslationSelectResult GetResult()
        {
            return result;
        }

        internal AutomaticSegment Segment
        {
            get { return segment; }
        }

        internal int ConceptID
        {
            get { return conceptID; }
        }

        internal int FocusNr
        {
            get { return focusNr; }
        }

        internal void SetResult(bool canRetranslate, TranslationSelectResult result)
        {
            this.canRetranslate = canRetranslate;
            this.result = result;
        }
    }
}
