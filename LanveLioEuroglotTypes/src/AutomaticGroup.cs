/*
 * Gathers the source and target words that come from the same top idiom or lexeme segment.
 * GetGroupSegment picks that key segment for a word's segment, and ConvertGroup finds the group
 * already made for it in a shared list or adds a new one. SourceAdd and TargetAdd then file words
 * and point each word back to its group.
 */
#region Using Directives

using System.Collections.Generic;

#endregion

namespace LanveLio.Euroglot.Types {
public class AutomaticGroup {
    public List<AutomaticWordData> source;
    public List<AutomaticWordData> target;

    public IAutomaticSegment lexicalSegment;

    public AutomaticGroup() {
        source = new List<AutomaticWordData>();
        target = new List<AutomaticWordData>();
    }

    public void SourceAdd(AutomaticWordData item) {
        source.Add(item);
        item.Group = this;
    }

    public void TargetAdd(AutomaticWordData item) {
        target.Add(item);
        item.Group = this;
    }

    /// <summary>
    /// Segments are matched by reference, so two distinct segment objects give two groups; a null
    /// segment returns null and leaves the list unchanged.
    /// </summary>
    public static AutomaticGroup ConvertGroup(IAutomaticSegment groupSegment,
                                              List<AutomaticGroup> groups) {

        if (groupSegment == null) {
            return null;
        }
        foreach (AutomaticGroup ag in groups) {
            if (ag.lexicalSegment == groupSegment) {
                return ag;
            }
        }
        AutomaticGroup agn = new AutomaticGroup();
        agn.lexicalSegment = groupSegment;
        groups.Add(agn);
        return agn;
    }

    /// <summary>
    /// The idiom segment wins; the lexeme segment is tried only when there is no idiom and
    /// HasLexeme is true, so the result may be null.
    /// </summary>
    public static IAutomaticSegment GetGroupSegment(IAutomaticSegment segment) {
        IAutomaticSegment r = segment.TopIdiomSegment;
        if (r == null && segment.HasLexeme) {
            r = segment.TopLexemeSegment;
        }
        return r;
    }
}
}
