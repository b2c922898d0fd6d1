#region using

using System;
using System.Drawing;
using System.Windows.Forms;
using LanveLio.Euroglot;
using LanveLio.Euroglot.Properties;

#endregion

namespace LanveLio.Automatic
{
    internal class DefaultTranslationsForm : Form
    {
        /// <summary>
        /// Set only in the Load handler, so it is null until the form has loaded.
        /// </summary>
        private Settings config;
        private AutomaticDefaultTranslationsUI defaultTranslations;
        private AutomaticForm mainForm;
        private System.ComponentModel.IContainer components;
        private DataGridView translationsDataGridView;
        private Button closeButton;

        #region Constructors

        public DefaultTranslationsForm(AutomaticForm form)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            mainForm = form;
            translationsDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        #endregion

        #region Methods

        private void TranslateCaptions()
        {
        }

        public void LoadSettings()
        {
            TranslateCaptions();

            // A zero location or zero size is treated as "never saved", and the default placement
            // is kept for it.
            if (config.DefaultTranslationsFormLocation != new Point(0, 0))
            {
                // Manual is required here; otherwise Windows Forms ignores the assigned Location.
                StartPosition = FormStartPosition.Manual;
                Location = config.DefaultTranslationsFormLocation;
            }
            if (config.DefaultTranslationsFormSize != new Size(0, 0))
            {
                Size = config.DefaultTranslationsFormSize;
            }
        }

        private void SaveSettings()
        {
            // Called from FormClosed, so whatever bounds the form had at closing are stored.
            config.DefaultTranslationsFormLocation =
                Location;
            config.DefaultTranslationsFormSize =
                Size;
        }

        public void UpdateDefaultTranslations(AutomaticDefaultTranslationsUI defaultTranslations)
        {
            this.defaultTranslations = defaultTranslations;
            
            translationsDataGridView.ClearSelection();
            translationsDataGridView.DataSource = defaultTranslations.List;
        }

        public void SelectTranslation(AutomaticDefaultTranslationUI translation)
        {
            translationsDataGridView.ClearSelection();

            if (ReferenceEquals(translation, null))
            {
                return;
            }

            // The grid row is matched to the translation only through SelectedIndex, so the grid
            // must be bound to this same list in the same order.
            defaultTranslations.Selected=translation;
            var selectedIndex = defaultTranslations.SelectedIndex;

            // The upper bound is checked because the list and the grid rows can differ in count.
            if (selectedIndex < translationsDataGridView.Rows.Count)
            {
                translationsDataGridView.Rows[selectedIndex].Selected=true;
            }
        }

        #endregion

        #region Event Handlers

        private void DefaultTranslationsForm_Load(object sender, EventArgs e)
        {
            // Settings are not loaded in the designer.
            if (Site != null && Site.DesignMode)
            {
                return;
            }
            
            config = Euroglot.Euroglot.Configuration;
            LoadSettings();
        }

        private void DefaultTranslationsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveSettings();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void translationsDataGridView_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
        }

        private void translationsDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 means the header row; the upper bound protects against clicks
            // beyond the list.
            if (e.RowIndex < 0 || e.RowIndex >= defaultTranslations.List.Count)
            {
                return;
            }

            defaultTranslations.SelectedIndex=e.RowIndex;
            // Clicking a row starts a new lookup in the main form with the selected default
            // translation.
            mainForm.AutomaticLookup(defaultTranslations.Selected.LookupWords,
                                     defaultTranslations.Selected.ConceptIDs,
                                     defaultTranslations.Selected.ConceptFilters);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.translationsDataGridView = new DataGridView();
            this.closeButton = new Button();
            ((System.ComponentModel.ISupportInitialize) (this.translationsDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // translationsDataGridView
            // 
            this.translationsDataGridView.AllowUserToAddRows = false;
            this.translationsDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.translationsDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.translationsDataGridView.Location = new Point(12, 13);
            this.translationsDataGridView.Name = "translationsDataGridView";
            this.translationsDataGridView.ReadOnly = true;
            this.translationsDataGridView.Size = new Size(493, 214);
            this.translationsDataGridView.TabIndex = 4;
            this.translationsDataGridView.CellClick += new DataGridViewCellEventHandler(this.translationsDataGridView_CellClick);
            this.translationsDataGridView.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.translationsDataGridView_UserDeletingRow);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.closeButton.Location = new Point(391, 233);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(114, 23);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // DefaultTranslationsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(517, 268);
            this.Controls.Add(this.translationsDataGridView);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "DefaultTranslationsForm";
            this.Text = "Default Translations";
            this.FormClosed += new FormClosedEventHandler(this.DefaultTranslationsForm_FormClosed);
            this.Load += new EventHandler(this.DefaultTranslationsForm_Load);
            ((System.ComponentModel.ISupportInitialize) (this.translationsDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
