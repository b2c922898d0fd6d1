// Stand-in for the rule filter list of the automatic-translation engine (the real engine's
// grammar rules are not part of this code): one row per rule of the stand-in (AutomaticLib.RULES),
// a bool column saying whether the sentence applies it and the rule's name, for FiltersForm's
// DataGridView.

using System.Data;

namespace LanveLio.Automatic
{
    public class AutomaticRuleFilterInfoGrid
    {
        public DataTable filters;

        public AutomaticRuleFilterInfoGrid()
        {
            filters = new DataTable("filters");
            filters.Columns.Add("Use", typeof(bool));
            filters.Columns.Add("Rule", typeof(string));
        }
    }
}
