/*
 * Shows one word's morphology as a list of variant names beside a grid of all its forms, and keeps
 * the two selections in step. UpdateMorph fills the grid and builds two index tables: one from
 * variant to its first grid row, one from grid row back to its variant. ListBoxChanged and
 * GridChanged use these tables to move one control when the other changes, and changeFromGrid
 * stops the two from feeding back into each other. Enter events record which control last had
 * focus, and Ctrl+C, copy, send-to-Word and send-to-internet all read the selected text from that
 * control. The second flag picks which saved window bounds are restored on construction and
 * written back on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LanveLio.Euroglot.EuroglotGrid;
using LanveLio.Euroglot.Properties;
using LanveLio.Euroglot.Types;
using LanveLio.OfficeLink;
using Settings = LanveLio.Euroglot.Properties.Settings;

namespace LanveLio.Euroglot
{
    internal class MorphologyForm : Form
    {
        private IContainer components = null;
        private TableLayoutPanel morphLayoutPanel;
        private Button closeButton;
        private ListBox morphFormsListBox;
        private MorphGrid morphGrid;

        /// <summary>
        /// Shared settings object; window bounds, font, colours and the topmost flag are read from
        /// it, and bounds are written back on close.
        /// </summary>
        private Settings config = Euroglot.Configuration;

        private SendToInternet links;
        /// <summary>
        /// Grid row where each variant starts, indexed by list-box position; filled by
        /// UpdateFormsList.
        /// </summary>
        private List<int> morphFormIndexes;
        /// <summary>
        /// Variant index for each grid row, one entry per row; the inverse of morphFormIndexes.
        /// </summary>
        private List<int> morphFormIndexesReversed;
        /// <summary>
        /// True only while a grid selection change is being pushed to the list box, so the list box
        /// handler does not push it back.
        /// </summary>
        private bool changeFromGrid = false;
        /// <summary>
        /// Chooses between the Second* and the plain MorphForm location and size settings, so two
        /// instances keep separate bounds.
        /// </summary>
        private bool second;

        /// <summary>
        /// Language of the shown morphology, reported for words taken from the grid.
        /// </summary>
        private int language;
        /// <summary>
        /// Whichever of the list box or grid last received focus, set in controlChanged; decides
        /// where the selected word is read from.
        /// </summary>
        private Control activeControl;

        private EuroglotGridMenu gridMenu;
        private ToolStripMenuItem copyFromMenuItem;
        private ToolStripMenuItem sendToMenuItem;
        private ToolStripMenuItem sendToWordMenuItem;
        private Button speakButton;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MorphologyForm));
            this.morphLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.morphFormsListBox = new System.Windows.Forms.ListBox();
            this.morphGrid = new LanveLio.Euroglot.EuroglotGrid.MorphGrid();
            this.closeButton = new System.Windows.Forms.Button();
            this.speakButton = new System.Windows.Forms.Button();
            this.morphLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // morphLayoutPanel
            // 
            this.morphLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.morphLayoutPanel.ColumnCount = 2;
            this.morphLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.morphLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.morphLayoutPanel.Controls.Add(this.morphFormsListBox, 0, 0);
            this.morphLayoutPanel.Controls.Add(this.morphGrid, 1, 0);
            this.morphLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.morphLayoutPanel.Name = "morphLayoutPanel";
            this.morphLayoutPanel.RowCount = 1;
            this.morphLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.morphLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 295F));
            this.morphLayoutPanel.Size = new System.Drawing.Size(336, 154);
            this.morphLayoutPanel.TabIndex = 0;
            // 
            // morphFormsListBox
            // 
            this.morphFormsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.morphFormsListBox.FormattingEnabled = true;
            this.morphFormsListBox.IntegralHeight = false;
            this.morphFormsListBox.Location = new System.Drawing.Point(3, 3);
            this.morphFormsListBox.Name = "morphFormsListBox";
            this.morphFormsListBox.Size = new System.Drawing.Size(162, 148);
            this.morphFormsListBox.TabIndex = 0;
            this.morphFormsListBox.Click += new System.EventHandler(this.morphFormsListBox_Click);
            this.morphFormsListBox.SelectedIndexChanged += new System.EventHandler(this.morphFormsListBox_SelectedIndexChanged);
            this.morphFormsListBox.Enter += new System.EventHandler(this.morphFormsListBox_Enter);
            this.morphFormsListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.morphFormsListBox_ContextMenuAppears);
            // 
            // morphGrid
            // 
            this.morphGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.morphGrid.BackColor = System.Drawing.SystemColors.Window;
            this.morphGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.morphGrid.CurrentIndex = -1;
            this.morphGrid.DisableEvents = false;
            this.morphGrid.IsActiveGrid = false;
            this.morphGrid.Location = new System.Drawing.Point(171, 3);
            this.morphGrid.Name = "morphGrid";
            this.morphGrid.Rows = null;
            this.morphGrid.ScrollPosition = new System.Drawing.Point(0, 0);
            this.morphGrid.Size = new System.Drawing.Size(162, 148);
            this.morphGrid.SpecialHighlight = false;
            this.morphGrid.Style = LanveLio.Euroglot.EuroglotGrid.GridStyles.LeftOverview;
            this.morphGrid.SystemColors = true;
            this.morphGrid.TabIndex = 1;
            this.morphGrid.SelectionChanged += new System.EventHandler(this.morphGrid_SelectionChanged);
            this.morphGrid.Enter += new System.EventHandler(this.morphGrid_Enter);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(273, 172);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // speakButton
            // 
            this.speakButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.speakButton.Location = new System.Drawing.Point(192, 172);
            this.speakButton.Name = "speakButton";
            this.speakButton.Size = new System.Drawing.Size(75, 23);
            this.speakButton.TabIndex = 1;
            this.speakButton.Text = "Speak";
            this.speakButton.UseVisualStyleBackColor = true;
            this.speakButton.Click += new System.EventHandler(this.speakButton_Click);
            // 
            // MorphologyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 207);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.speakButton);
            this.Controls.Add(this.morphLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(200, 150);
            this.Name = "MorphologyForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Morphology";
            this.Activated += new System.EventHandler(this.MorphologyForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MorphologyForm_FormClosed);
            this.morphLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        /// <summary>
        /// Menu items must exist before TranslateCaptions runs, because it sets their text.
        /// Internet link items are added under the send-to item only when links are configured,
        /// which is also the only case in which links is assigned.
        /// </summary>
        public MorphologyForm(bool sec)
        {
            second = sec;
            InitializeComponent();

            gridMenu = new EuroglotGridMenu();

            copyFromMenuItem = gridMenu.AddMenuItem("kopieren",
                Properties.Resources.Copy, morphGrid_CopyClick, null);

            sendToMenuItem = gridMenu.AddMenuItem("verzendennaar",
                null, null, null);

            sendToWordMenuItem = gridMenu.AddMenuItem("Microsoft &Word",
                Properties.Resources.Word, morphGrid_SendToWordClick, sendToMenuItem);

            gridMenu.AddSeparator(null);

            if (Euroglot.InternetLinks != null)
            {
                links = Euroglot.InternetLinks;
                links.AddMenuItems(gridMenu, sendToMenuItem, sendToInternet_Click);
            }

            morphGrid.KeyDown += new KeyEventHandler(KeyPressed);
            morphGrid.ContextMenuAppears += morphGrid_ContextMenuAppears;

            morphFormsListBox.KeyDown += new KeyEventHandler(KeyPressed);

            morphFormIndexes = new List<int>();
            morphFormIndexesReversed = new List<int>();

            changeFromGrid = false;

            TranslateCaptions();

            // Enter and Escape both close the form.
            this.AcceptButton = this.closeButton;
            this.CancelButton = this.closeButton;

            Point location;
            if (second)
            {
                location = config.SecondMorphFormLocation;
            }
            else
            {
                location = config.MorphFormLocation;
            }
            // A saved location of (0,0) counts as never saved; otherwise StartPosition becomes
            // Manual, since with CenterParent the assigned Location would be replaced when the
            // form is shown.
            if (location != new Point(0, 0))
            {
                StartPosition = FormStartPosition.Manual;
                this.Location = location;
            }

            Size size;
            if (second)
            {
                size = config.SecondMorphFormSize;
            }
            else
            {
                size = config.MorphFormSize;
            }
            // Same rule for size: (0,0) keeps the designer size.
            if (size != new Size(0, 0))
            {
                this.Size = size;
            }
            speakButton.Enabled = false;
            speakButton.Visible = false;
            LoadSettings();
        }


        private void TranslateCaptions()
        {
            Text = Euroglot.GetResource("morfogroep");
            closeButton.Text = Euroglot.GetResource("sluitenknop");

            copyFromMenuItem.Text = Euroglot.GetResource("kopieren");
            sendToMenuItem.Text = Euroglot.GetResource("verzendennaar");
        }


        /// <summary>
        /// Public so settings changes can be reapplied: font, colours, topmost state and captions.
        /// </summary>
        public void LoadSettings()
        {
            morphFormsListBox.Font = config.GridFont;
            morphGrid.Font = config.GridFont;
            morphGrid.SystemColors = config.SystemColors;
            this.TopMost = config.MorphFormOnTop;
            TranslateCaptions();
        }


        public void Clear()
        {
            morphFormsListBox.Items.Clear();
            morphFormIndexes.Clear();
            morphFormIndexesReversed.Clear();
            morphGrid.ClearRows();
        }


        /// <summary>
        /// The grid and both index tables are cleared first, so a morphology with no variants
        /// leaves an empty form rather than the previous word's forms.
        /// </summary>
        public void UpdateMorph(Morphology morph, EuroglotWord word)
        {
            language = morph.language;
            Text = String.Format("{0} {1}", Euroglot.GetResource("morftitle"), word.Text);

            Clear();

            if ((morph != null) && (morph.Variants.Count > 0))
            {
                morphGrid.FillMorph(morph);
                UpdateFormsList(morph);
            }

            morphFormsListBox.Refresh();
            morphGrid.Refresh();
        }


        /// <summary>
        /// Example: variants with 3 and 2 forms give morphFormIndexes [0, 3] and
        /// morphFormIndexesReversed [0, 0, 0, 1, 1]. The first variant is then selected and synced
        /// to the grid, while BeginUpdate holds list box repainting until EndUpdate.
        /// </summary>
        private void UpdateFormsList(Morphology morph)
        {
            morphFormsListBox.BeginUpdate();
            morphFormsListBox.Items.Clear();
            morphFormIndexes.Clear();
            int index = 0;
            foreach (MorphForms variant in morph.Variants)
            {
                morphFormsListBox.Items.Add(variant.VariantName);
                morphFormIndexes.Add(index);
                // Running total of form counts, so each entry is the row where that variant
                // starts.
                index += variant.Count;
            }

            morphFormIndexesReversed.Clear();
            index = 0;
            foreach (MorphForms variant in morph.Variants)
            {
                // One entry per form row, each holding the owning variant's position.
                for (int i = 0; i < variant.Count; ++i)
                {
                    morphFormIndexesReversed.Add(index);
                }
                ++index;
            }

            if (morphFormIndexes.Count > 0)
            {
                morphFormsListBox.SelectedIndex = 0;
                ListBoxChanged();
            }

            morphFormsListBox.EndUpdate();
        }


        /// <summary>
        /// Selects the given row in column 0 and moves focus to the grid; does nothing when form is
        /// above Rows.Count.
        /// </summary>
        public void SelectWord(int form)
        {
            if (form <= morphGrid.Rows.Count)
            {
                morphGrid.SelectWord(form, 0);
                morphGrid.Select();
            }
        }


        /// <summary>
        /// Splits on 'f' into exactly two parts, else returns -1; the left part minus its first
        /// character is a variant index, and the right part is a row offset within that variant.
        /// Example: "x1f2" with morphFormIndexes [0, 3] gives 2 + 3 = 5. Non-numeric parts make
        /// Convert.ToInt32 throw FormatException.
        /// </summary>
        int findPos(string formVariant)
        {
            string[] parts = formVariant.Split('f');
            if (parts.Length != 2)
            {
                return -1;
            }

            int pos = Convert.ToInt32(parts[1]);
            int index = Convert.ToInt32(parts[0].Substring(1));
            pos += morphFormIndexes[index];
            return pos;
        }


        /// <summary>
        /// With no form variants it returns before DeselectAll, keeping the current grid selection;
        /// otherwise the selection is replaced by every position findPos can resolve.
        /// </summary>
        public void SelectWords(LookupItem lookupItem)
        {
            if (lookupItem.formVariants.Count == 0)
            {
                return;
            }

            morphGrid.DeselectAll();

            foreach (string formVariant in lookupItem.formVariants)
            {
                int pos = findPos(formVariant);
                if (pos != -1)
                {
                    morphGrid.AddSelectWord(pos, 0);
                }
            }

            morphGrid.Select();
        }


        /// <summary>
        /// Reads from the control that last had focus: the variant name in the list box or the word
        /// text in the grid. Returns null when that control has no selection or neither has had
        /// focus.
        /// </summary>
        string GetSelectedWord()
        {
            if (activeControl == morphFormsListBox)
            {
                if (morphFormsListBox.SelectedItem != null)
                {
                    return morphFormsListBox.SelectedItem.ToString();
                }
            }
            else if (activeControl == morphGrid)
            {
                EuroglotWord word = morphGrid.SelectedWord;
                if (word != null)
                {
                    return word.Text;
                }
            }

            return null;
        }


        /// <summary>
        /// List box entries are variant names in the screen language, while grid words are in the
        /// morphology's own language; -1 when neither control has had focus.
        /// </summary>
        int GetSelectedLanguage()
        {
            if (activeControl == morphFormsListBox)
            {
                return config.ScreenLanguage;
            }
            else if (activeControl == morphGrid)
            {
                return language;
            }

            return -1;
        }


        bool CanSpeak()
        {
            return false;
        }


        void Speak()
        {
        }


        /// <summary>
        /// Called from both Enter handlers; captures the form's ActiveControl at that moment.
        /// </summary>
        void controlChanged()
        {
            activeControl = ActiveControl;
            speakButton.Enabled = CanSpeak();
        }


        /// <summary>
        /// Moves the grid's current row to the first form of the chosen variant; for example index
        /// 1 with [0, 3] sets row 3.
        /// </summary>
        void ListBoxChanged()
        {
            if ((morphFormIndexes == null) || (morphFormIndexes.Count == 0))
            {
                return;
            }

            // SelectedIndex is -1 when nothing is selected (a right-click on empty space).
            int index = morphFormsListBox.SelectedIndex;
            if (index >= 0 && index < morphFormIndexes.Count)
            {
                morphGrid.CurrentIndex = morphFormIndexes[index];
            }
        }


        /// <summary>
        /// Selects the variant that owns the grid's current row; for example row 4 with [0, 0, 0,
        /// 1, 1] selects variant 1. Rows past the table are ignored.
        /// </summary>
        void GridChanged()
        {
            if ((morphFormIndexesReversed == null) || (morphFormIndexesReversed.Count == 0))
            {
                return;
            }

            int index = morphGrid.CurrentIndex;
            if ((index != EuroglotGridBase.RowNotSelected) && (index < morphFormIndexesReversed.Count))
            {
                morphFormsListBox.SelectedIndex = morphFormIndexesReversed[index];
            }
        }


        /// <summary>
        /// Shared by grid and list box. Ctrl+C is marked handled even when nothing is selected, so
        /// the control's own handling of the key does not also run; Alt+S goes to Speak.
        /// </summary>
        private void KeyPressed(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;

            if (e.Control)
            {
                if (key == Keys.C)
                {
                    string selectedWord = GetSelectedWord();
                    if (selectedWord != null)
                    {
                        Clipboard.SetText(selectedWord);
                    }
                    e.Handled = true;
                }
            }

            if (e.Alt)
            {
                if (key == Keys.S)
                {
                    Speak();
                    e.Handled = true;
                }
            }
        }


        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Restoring Normal first means the saved Location and Size are those of the normal window,
        /// not a minimized or maximized one. The internet link items added in the constructor are
        /// then removed from the shared links object.
        /// </summary>
        private void MorphologyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            WindowState = FormWindowState.Normal;
            if (second)
            {
                config.SecondMorphFormLocation = Location;
                config.SecondMorphFormSize = Size;
            }
            else
            {
                config.MorphFormLocation = Location;
                config.MorphFormSize = Size;
            }

            if (Euroglot.InternetLinks != null)
            {
                links = Euroglot.InternetLinks;
                links.RemoveMenuItems(sendToMenuItem);
            }
        }


        /// <summary>
        /// The menu appears only when the grid has a selected word, so its actions have text to
        /// work on.
        /// </summary>
        void morphGrid_ContextMenuAppears(object sender, PositionEventArgs e)
        {
            if (morphGrid.SelectedWord != null)
            {
                gridMenu.Show(morphGrid, e.position);
            }
        }


        /// <summary>
        /// A right click first selects the item under the pointer; IndexFromPoint gives -1 on empty
        /// space, which clears the selection and suppresses the menu. Focusing the list box lets
        /// its Enter handler set activeControl, so menu actions read from the list box.
        /// </summary>
        void morphFormsListBox_ContextMenuAppears(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                int index = morphFormsListBox.IndexFromPoint(e.Location);
                morphFormsListBox.SelectedIndex = index;
                this.ActiveControl = morphFormsListBox;

                if (morphFormsListBox.SelectedItem != null)
                {
                    gridMenu.Show(morphFormsListBox, e.Location);
                }
            }
        }


        private void morphGrid_Enter(object sender, EventArgs e)
        {
            controlChanged();
        }


        /// <summary>
        /// changeFromGrid is raised around GridChanged so the SelectedIndexChanged it triggers
        /// skips ListBoxChanged, which would otherwise move the grid back to the variant's first
        /// row.
        /// </summary>
        private void morphGrid_SelectionChanged(object sender, EventArgs e)
        {
            changeFromGrid = true;
            GridChanged();
            speakButton.Enabled = CanSpeak();
            changeFromGrid = false;
        }


        /// <summary>
        /// A null selection leaves the clipboard unchanged.
        /// </summary>
        void morphGrid_CopyClick(object sender, EventArgs e)
        {
            string selectedWord = GetSelectedWord();
            if (selectedWord != null)
            {
                Clipboard.SetText(GetSelectedWord());
            }
        }


        /// <summary>
        /// Does nothing when the Word link is switched off in settings or no active Word
        /// application is found.
        /// </summary>
        void morphGrid_SendToWordClick(object sender, EventArgs e)
        {
            if (config.SwitchOffWordLink)
            {
                return;
            }

            string selectedWord = GetSelectedWord();
            if (selectedWord != null)
            {
                WordLink wordLink = WordLink.GetActiveApplication();

                if (wordLink != null)
                {
                    // Removes a leading bracketed prefix and the space after it, so "[x] word"
                    // becomes "word"; because .* is greedy, everything up to the last "] " is
                    // removed.
                    string text = Regex.Replace(selectedWord, @"^\[.*\] ", "");
                    wordLink.AppendText(text);
                }
            }
        }


        /// <summary>
        /// Hands the selected word and its language to the shared links object; reached only from
        /// menu items added when links was assigned.
        /// </summary>
        internal void sendToInternet_Click(object sender, EventArgs e)
        {
            string searchWord = GetSelectedWord();

            if (searchWord != null)
            {
                InternetEventArgs ep = new InternetEventArgs();
                ep.language = GetSelectedLanguage();
                ep.searchWord = searchWord;
                links.sendToInternet_Click(sender, ep);
            }
        }


        private void morphFormsListBox_Enter(object sender, EventArgs e)
        {
            controlChanged();
        }


        private void morphFormsListBox_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Skipped while the change comes from the grid; see morphGrid_SelectionChanged.
        /// </summary>
        private void morphFormsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!changeFromGrid)
            {
                ListBoxChanged();
                speakButton.Enabled = CanSpeak();
            }
        }


        /// <summary>
        /// Rechecks for a running Word application each time the form is activated, showing the
        /// send-to-Word item only when one is found.
        /// </summary>
        private void MorphologyForm_Activated(object sender, EventArgs e)
        {
            bool isOfficeActive = (WordLink.GetActiveApplication() != null);
            sendToWordMenuItem.Visible = isOfficeActive;
        }

        private void speakButton_Click(object sender, EventArgs e)
        {
            Speak();
        }

    }
}
