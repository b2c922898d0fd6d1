/*
 * Shows the rule filters of one Sentence in a grid and applies a filter as soon as the user clicks
 * its checkbox. UpdateFilters must run first: it stores the sentence and binds its filter list to
 * the grid. After that, each click on a first-column checkbox is committed at once and passed to
 * the sentence's Filter method with the row index, and then FiltersChanged is raised so listeners
 * can react to the new filtering.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.ComponentModel;

namespace LanveLio.Automatic
{
    public class FiltersForm : Form
    {
        #region Custom Event
        public event SelectionChangedHandler SelectionChanged;
        public delegate void SelectionChangedHandler(AutomaticSegment newSelection);

        public event FiltersChangedHandler FiltersChanged;
        public delegate void FiltersChangedHandler();
        #endregion 

        #region Member variables
        /// <summary>
        /// Set by UpdateFilters and used by the checkbox handler, which filters this sentence by
        /// grid row index.
        /// </summary>
        private Sentence currentSentence;
        #endregion        

        #region Designer variables
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.DataGridView filtersDataGridView;
        #endregion

        #region Constructor
        public FiltersForm()
        {
            InitializeComponent();
            this.Text = Euroglot.Euroglot.Library.GetResource("regelfilters");
            this.closeButton.Text = Euroglot.Euroglot.Library.GetResource("VensterSluiten");
        }
        #endregion

        #region Delegate Methods
        public void UpdateFilters(Sentence sen)
        {
            // A null sentence leaves the earlier sentence and grid binding in place.
            if (sen == null) return;

            this.currentSentence = sen;

            // get the filters
            AutomaticRuleFilterInfoGrid grid = currentSentence.GetFilters();
            
            // Grid rows follow the order of grid.filters, so a row index here is the index Filter
            // receives.
            filtersDataGridView.DataSource = grid.filters;
        }
        #endregion

        #region Event firing methods
        private void OnSelectionChanged(AutomaticSegment newSelection)
        {
            // Raising the event with no subscribers does nothing.
            if (SelectionChanged != null)
            {
                SelectionChanged(newSelection);
            }
        }
        #endregion

        #region Event Handlers
        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FiltersForm_Load(object sender, EventArgs e)
        {

        }

        private void filters_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // end of edit on each click on column of checkbox
            if (filtersDataGridView.IsCurrentCellDirty)
            {
                DataGridViewCell c = filtersDataGridView.CurrentCell;
                // Only checkbox cells in column 0 holding a bool apply a filter; edits in any
                // other cell return without filtering.
                if (c.ColumnIndex != 0 || !(c.Value is bool))
                    return;

                // The cell value is read before CommitEdit and negated, so select is the state the
                // click switches to.
                bool select = !(bool)c.Value;
                // The click is committed, so the cell is clean again and the next click on it
                // raises this event too.
                filtersDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);

                // call apply filters method 
                currentSentence.Filter(c.RowIndex, select);

                // update delegate
                FiltersChanged();
            }
        }
        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.closeButton = new System.Windows.Forms.Button();
            this.filtersDataGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.filtersDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(391, 233);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(114, 23);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // filtersDataGridView
            // 
            this.filtersDataGridView.AllowUserToAddRows = false;
            this.filtersDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.filtersDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.filtersDataGridView.Location = new System.Drawing.Point(12, 13);
            this.filtersDataGridView.Name = "filtersDataGridView";
            this.filtersDataGridView.ReadOnly = false;
            this.filtersDataGridView.Size = new System.Drawing.Size(493, 214);
            this.filtersDataGridView.TabIndex = 2;
            this.filtersDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
            // 
            // FiltersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 268);
            this.Controls.Add(this.filtersDataGridView);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FiltersForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Filters";
            this.Load += new System.EventHandler(this.FiltersForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.filtersDataGridView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
