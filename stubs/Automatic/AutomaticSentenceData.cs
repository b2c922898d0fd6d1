// Stand-in for the sentence data of the automatic-translation engine (the real engine is not
// part of this code): the source and target words of one translated sentence, with their
// remarks and languages, as AutomaticCode turns them into grid lines (AutomaticLineData).

using System.Collections.Generic;

using LanveLio.Euroglot.Types;

namespace LanveLio.Automatic
{
    public class AutomaticSentenceData
    {
        public List<AutomaticWordData> Source = new List<AutomaticWordData>();
        public List<AutomaticWordData> Target = new List<AutomaticWordData>();
        public List<AutomaticLineRemark> SourceRemarks = new List<AutomaticLineRemark>();
        public List<AutomaticLineRemark> TargetRemarks = new List<AutomaticLineRemark>();
        public int SourceLang;
        public int TargetLang;
    }
}
