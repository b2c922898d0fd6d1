using System;
using System.Windows.Forms;
using LanveLio.Euroglot.Types;

namespace LanveLio.Euroglot
{
    /// <summary>
    /// Main form with a compact input screen, plus a list of surroundings for a lookup probe.
    /// </summary>
    partial class MainFormCompact : MainFormBase
    {
        public MainFormCompact()
        {
            InitializeComponent();

            // The combo box goes into column 1, row 0 of the lookup layout, beside the input.
            this.lookupLayoutPanel.Controls.Add(surroundingsComboBox, 1, 0);

            this.Cleared += new EventHandler(MainFormCompact_Cleared);
        }

        /// <summary>
        /// Look up the contents of the dictionary for a given text, displaying the result on the 
        /// grid.
        /// </summary>
        protected void Lookup()
        {
            string text = null;
            // With full match on, the chosen neighbouring entry is looked up instead of the typed
            // text.
            if(this.activedbs.FullMatchEnabled)
                text = surroundingsComboBox.Text;
            else
                text = inputTextBox.Text;
            this.Lookup(text, true, true, -1);
        }


        private void ClearSurroundingsComboBox()
        {
            // The null check covers a Cleared event raised before the combo box exists.
            if (surroundingsComboBox != null)
            {
                surroundingsComboBox.Items.Clear();
                surroundingsComboBox.Text = "";
            }
        }

        /// <summary>
        /// When evaluating a find event on a dictionary, we also look up surroundings of a term
        /// </summary>
        /// <param name="text">The word, for which we look up the surroundings</param>
        protected void ShowSurroundings(string text)
        {
            surroundingsComboBox.Items.Clear();
            // An empty probe leaves the list empty, with no library call.
            if (text == null || text.Length == 0)
                return;
            MonitorBoxValues values = library.GetSurroundings(text, this.activedbs);
            // A null result leaves the list cleared, and the text is left unchanged.
            if (values == null)
                return;
            // fill up the surroundings combo box 
            surroundingsComboBox.BeginUpdate();
            foreach (MonitorBoxWord word in values)
                surroundingsComboBox.Items.Add(word.Text);
            // The shown text is the entry at CenterWord, which is the probed term's own position
            // in the list.
            surroundingsComboBox.Text = values[values.CenterWord].Text;
            surroundingsComboBox.EndUpdate();
        }

        private void surroundingsComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.Lookup((string)surroundingsComboBox.SelectedItem, false, true, -1);
        }

        private void MainFormCompact_Cleared(object sender, EventArgs e)
        {
            ClearSurroundingsComboBox();
        }


    }
}
