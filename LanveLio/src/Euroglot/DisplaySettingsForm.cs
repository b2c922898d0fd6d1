/*
 * A modal settings dialog that shows the stored configuration in three tabs and writes edits back.
 * On Load it takes the shared configuration, resource library and internet link channels from
 * Euroglot, fills the channel lists, translates the captions and then copies config values into
 * the controls. OK copies the control values back and saves them, and Cancel closes without
 * writing. Reset shows the defaults through a temporary settings object. The screen language and
 * toolbar combo boxes must be filled before LoadSettings sets their SelectedIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using LanveLio;

namespace LanveLio.Euroglot
{
    class DisplaySettingsForm : Form
    {
        protected Properties.Settings config;
        protected EuroglotLib library;
        protected SendToInternet links;
        /// <summary>
        /// Set by Reset and read by OK. It is never cleared, so once Reset is pressed, every later
        /// OK on this form instance calls config.Reset before saving.
        /// </summary>
        private bool resetPressed;
        private System.ComponentModel.IContainer components;
        protected Button cancelButton;
        protected Button okButton;
        protected Button resetButton;
        private TabPage linksTabPage;
        private ComboBox barButton2ComboBox;
        private ComboBox barButton1ComboBox;
        private Label barButtonsLabel;
        private CheckedListBox activeChannelsCheckedListBox;
        private Label activeChannelsLabel;
        private CheckBox switchOffWordLinkCheckBox;
        private CheckBox automaticWordLinkCheckBox;
        protected TabPage morphologyTabPage;
        private CheckBox bothSidesMorphCheckBox;
        private CheckBox morphOnTopCheckBox;
        private TabPage viewTabPage;
        private EuroglotGrid.OverviewGrid appearanceGrid;
        private Button fontButton;
        private CheckBox systemColorsCheckBox;
        private Label screenLanguageLabel;
        private ComboBox screenLanguageComboBox;
        protected TabControl settingsTabControl;
        private CheckBox allAmbiguCheckBox;
        private Label toolbarLabel;
        private ComboBox toolbarComboBox;

        /// <summary>
        /// The position in this array is the value stored in config.ToolbarOption. The field is
        /// static, so translated names written by UpdateToolbarOptions are shared by every
        /// instance. That method writes slots 0 to 2, so the array needs at least three entries.
        /// </summary>
        private static string[] toolbarOptions = new string[] { "Small", "SmallText", "Medium" };

        public DisplaySettingsForm()
        {
            InitializeComponent();
            // The box stays hidden, but LoadSettings and SaveSettings still read and write its
            // value, so AllAmbigu is saved back unchanged unless Reset was used.
            this.allAmbiguCheckBox.Visible = false;
        }

        /// <summary>
        /// Copies config into the controls. It is called from Load after TranslateCaptions, and
        /// from Reset with a temporary defaults object in config. A stored index outside the filled
        /// combo items makes SelectedIndex throw.
        /// </summary>
        protected virtual void LoadSettings()
        {
            this.appearanceGrid.Font = config.GridFont;
            this.systemColorsCheckBox.Checked = config.SystemColors;
            this.allAmbiguCheckBox.Checked = config.AllAmbigu;
            this.automaticWordLinkCheckBox.Checked = config.AutomaticWordLink;
            this.switchOffWordLinkCheckBox.Checked = config.SwitchOffWordLink;
            // Setting Checked raises switchOffWordLinkCheckBox_CheckedChanged only when the value
            // changes. This line covers the disabled state without relying on that event.
            if (this.switchOffWordLinkCheckBox.Checked) this.automaticWordLinkCheckBox.Enabled = false;

            this.morphOnTopCheckBox.Checked = config.MorphFormOnTop;
            this.bothSidesMorphCheckBox.Checked = config.BothSidesMorph;

            this.screenLanguageComboBox.SelectedIndex = config.ScreenLanguage;
            this.toolbarComboBox.SelectedIndex = config.ToolbarOption;

            ArrayList barButtonChoices = config.SendToInternetButtonChoices;
            // With fewer than two stored choices, both button combos keep whatever they already
            // show.
            if (barButtonChoices.Count >= 2)
            {
                barButton1ComboBox.Text = barButtonChoices[0].ToString();
                barButton2ComboBox.Text = barButtonChoices[1].ToString();
            }

            ArrayList activeCh = config.SendToInternetActiveChannels;
            // Each channel row is checked when its name is in the stored list. The list is
            // compared with Contains, which uses Equals on the items.
            for (int i = 0; i < activeChannelsCheckedListBox.Items.Count; i++)
            {
                this.activeChannelsCheckedListBox.SetItemChecked(i, activeCh.Contains(this.activeChannelsCheckedListBox.Items[i]));
            }
        }

        /// <summary>
        /// Reverses LoadSettings. The config lists are cleared and refilled in place rather than
        /// replaced. The button choices are always saved as exactly two entries, even when a combo
        /// has no selection and its Text is empty.
        /// </summary>
        protected virtual void SaveSettings()
        {
            config.GridFont = this.appearanceGrid.Font;
            config.SystemColors = this.systemColorsCheckBox.Checked;
            config.AllAmbigu = this.allAmbiguCheckBox.Checked;
            config.AutomaticWordLink = this.automaticWordLinkCheckBox.Checked;
            config.SwitchOffWordLink = this.switchOffWordLinkCheckBox.Checked;
            config.MorphFormOnTop = this.morphOnTopCheckBox.Checked;
            config.BothSidesMorph = this.bothSidesMorphCheckBox.Checked;

            config.ScreenLanguage = this.screenLanguageComboBox.SelectedIndex;
            config.ToolbarOption = this.toolbarComboBox.SelectedIndex;

            config.SendToInternetButtonChoices.Clear();
            config.SendToInternetButtonChoices.Add(barButton1ComboBox.Text);
            config.SendToInternetButtonChoices.Add(barButton2ComboBox.Text);

            config.SendToInternetActiveChannels.Clear();
            // Checked channels are stored in the order they appear in the list box.
            config.SendToInternetActiveChannels.AddRange(activeChannelsCheckedListBox.CheckedItems);

            config.Save();
        }

        /// <summary>
        /// When library is null this returns at once. The designer captions stay, and the screen
        /// language and toolbar combos stay empty.
        /// </summary>
        protected virtual void TranslateCaptions()
        {
            if (library == null) return;
            this.Text = library.GetResource("instellingen_title");
            this.viewTabPage.Text = library.GetResource("beeld");
            this.morphologyTabPage.Text = library.GetResource("morfogroep");
            this.linksTabPage.Text = library.GetResource("wordlink");
            this.cancelButton.Text = library.GetResource("annuleren");
            // Drops the first character of the resource text.
            this.resetButton.Text = library.GetResource("reset+").Substring(1);
            this.screenLanguageLabel.Text = library.GetResource("schermtaal");
            this.fontButton.Text = library.GetResource("selecteerlettertype");
            this.systemColorsCheckBox.Text = library.GetResource("systeemkleur");
            this.morphOnTopCheckBox.Text = library.GetResource("morfaltijdboven");
            this.bothSidesMorphCheckBox.Text = library.GetResource("bothsidesmorf");
            this.automaticWordLinkCheckBox.Text = library.GetResource("autowordlink");
            this.switchOffWordLinkCheckBox.Text = library.GetResource("switchoffwordlink");
            this.activeChannelsLabel.Text = library.GetResource("actieveinternetlinks");
            this.barButtonsLabel.Text = library.GetResource("internetlinkknoppen");
            // These rebuild the combo items, so they must run before LoadSettings picks the
            // selected indices.
            FillScreenLanguageComboBox();
            UpdateToolbarOptions();
            FillToolbarComboBox();
        }

        private void FillScreenLanguageComboBox()
        {
            // Refreshes Euroglot.LanguageCaptions first. The order of that list gives the
            // ScreenLanguage index.
            Euroglot.UpdateLanguageCaptions();
            this.screenLanguageComboBox.Items.Clear();
            List<string> source = Euroglot.LanguageCaptions;
            foreach (string val in source)
            {
                this.screenLanguageComboBox.Items.Add(val);
            }
        }

        /// <summary>
        /// Overwrites the shared static array with translated names, keeping the slot order that
        /// ToolbarOption indexes.
        /// </summary>
        private void UpdateToolbarOptions()
        {
            toolbarOptions[0] = library.GetResource("smallToolbar");
            toolbarOptions[1] = library.GetResource("smallTextToolbar");
            toolbarOptions[2] = library.GetResource("mediumToolbar");
        }

        private void FillToolbarComboBox()
        {
            this.toolbarComboBox.Items.Clear();
            foreach (string option in toolbarOptions)
            {
                this.toolbarComboBox.Items.Add(option);
            }
        }

        /// <summary>
        /// INDEX opens the first tab (View) and GRAMMAR opens the second (Morphology). Any other
        /// chapter leaves the tab unchanged and returns false.
        /// </summary>
        public virtual bool SetTab(Chapter chapter)
        {
            switch (chapter)
            {
                case Chapter.INDEX:
                    this.settingsTabControl.SelectedIndex = 0;
                    return true;

                case Chapter.GRAMMAR:
                    this.settingsTabControl.SelectedIndex = 1;
                    return true;
            }
            return false;
        }

        private void systemColorsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only changes the preview grid. The value reaches config on OK.
            this.appearanceGrid.SystemColors = this.systemColorsCheckBox.Checked;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Settings are written before the form closes; after Reset, over the restored
            // defaults. Cancel closes without saving.
            if (this.resetPressed)
                this.config.Reset();
            this.SaveSettings();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void DisplaySettingsForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Euroglot.ShowHelp(this, Chapter.SETTINGS);
        }

        /// <summary>
        /// The dialog's result is not checked, and the grid takes fontDialog.Font either way. Like
        /// the colours, the font is only previewed until OK saves GridFont.
        /// </summary>
        private void fontButton_Click(object sender, EventArgs e)
        {
            System.Drawing.Font origFont = this.appearanceGrid.Font;
            FontDialog fontDialog = new FontDialog();
            fontDialog.Font = this.appearanceGrid.Font;
            fontDialog.AllowScriptChange = false;
            fontDialog.AllowVerticalFonts = false;
            fontDialog.AllowSimulations = false;
            fontDialog.ShowEffects = false;
            fontDialog.ScriptsOnly = true;
            try
            {
                fontDialog.ShowDialog();
                this.appearanceGrid.Font = fontDialog.Font;
            }
            catch (System.ArgumentException)
            {
                // If the chosen font is rejected with ArgumentException, the grid gets back the
                // font it had before the dialog opened.
                MessageBox.Show("An invalid font was selected and cannot be applied.");
                this.appearanceGrid.Font = origFont;
            }
            fontDialog.Dispose();
        }

        protected void resetButton_Click(object sender, EventArgs e)
        {
            // Reset shows the defaults and guesses the screen language again. The stored settings
            // are reset only on OK, so Cancel still leaves them as they were.
            Properties.Settings stored = this.config;
            // A fresh Settings object keeps the shared config untouched while defaults are loaded
            // into the controls.
            this.config = new Properties.Settings();
            foreach (System.Configuration.SettingsProperty p in this.config.Properties)
                this.config[p.Name] = new System.Configuration.SettingsPropertyValue(p).PropertyValue;
            // The screen language is guessed rather than taken from the default.
            this.config.ScreenLanguage = Generic.GuessScreenLanguage();
            this.LoadSettings();
            // Points config back at the shared object, so later saves and the OK reset act on it
            // and not on the temporary one.
            this.config = stored;
            this.resetPressed = true;
        }

        private void SettingsForm_Load(object sender, EventArgs e)
        {
            // In the designer there is no running application, so loading stops here.
            if (this.Site != null && this.Site.DesignMode)
                return;
            this.config = Euroglot.Configuration;
            this.library = Euroglot.Library;
            this.links = Euroglot.InternetLinks;
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.appearanceGrid.LeftOverviewMode();
            this.appearanceGrid.FillExample();
            // With no configuration or channel source, the channel lists, captions and loaded
            // values are all skipped.
            if (this.config == null || this.links == null) { return; }
            ArrayList networks = this.links.ChannelNames;
            // All three controls list the same channel names, which LoadSettings then matches
            // against the stored strings.
            this.barButton1ComboBox.Items.AddRange(networks.ToArray());
            this.barButton2ComboBox.Items.AddRange(networks.ToArray());
            this.activeChannelsCheckedListBox.Items.AddRange(networks.ToArray());
            // A single click toggles a channel rather than first selecting the row.
            this.activeChannelsCheckedListBox.CheckOnClick = true;

            this.TranslateCaptions();
            this.LoadSettings();
        }

        /// <summary>
        /// Automatic Word link is greyed out while Word link is switched off. Its checked value is
        /// still saved as it is.
        /// </summary>
        private void switchOffWordLinkCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.switchOffWordLinkCheckBox.Checked)
            {
                this.automaticWordLinkCheckBox.Enabled = false;
            }
            else
            {
                this.automaticWordLinkCheckBox.Enabled = true;
            }
        }

        private void rightClickMenuItemsCheckedListBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only components is disposed here. The child controls are released by the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the View, Morphology and Links tabs in that order, which fixes the indices SetTab
        /// uses, and wires every event handler. The OK and Cancel buttons also carry DialogResult
        /// values.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.resetButton = new System.Windows.Forms.Button();
            this.linksTabPage = new System.Windows.Forms.TabPage();
            this.barButton2ComboBox = new System.Windows.Forms.ComboBox();
            this.barButton1ComboBox = new System.Windows.Forms.ComboBox();
            this.barButtonsLabel = new System.Windows.Forms.Label();
            this.activeChannelsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.activeChannelsLabel = new System.Windows.Forms.Label();
            this.switchOffWordLinkCheckBox = new System.Windows.Forms.CheckBox();
            this.automaticWordLinkCheckBox = new System.Windows.Forms.CheckBox();
            this.morphologyTabPage = new System.Windows.Forms.TabPage();
            this.bothSidesMorphCheckBox = new System.Windows.Forms.CheckBox();
            this.morphOnTopCheckBox = new System.Windows.Forms.CheckBox();
            this.viewTabPage = new System.Windows.Forms.TabPage();
            this.toolbarLabel = new System.Windows.Forms.Label();
            this.toolbarComboBox = new System.Windows.Forms.ComboBox();
            this.allAmbiguCheckBox = new System.Windows.Forms.CheckBox();
            this.appearanceGrid = new LanveLio.Euroglot.EuroglotGrid.OverviewGrid();
            this.fontButton = new System.Windows.Forms.Button();
            this.systemColorsCheckBox = new System.Windows.Forms.CheckBox();
            this.screenLanguageLabel = new System.Windows.Forms.Label();
            this.screenLanguageComboBox = new System.Windows.Forms.ComboBox();
            this.settingsTabControl = new System.Windows.Forms.TabControl();
            this.linksTabPage.SuspendLayout();
            this.morphologyTabPage.SuspendLayout();
            this.viewTabPage.SuspendLayout();
            this.settingsTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(307, 219);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(226, 219);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // resetButton
            // 
            this.resetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.resetButton.Location = new System.Drawing.Point(124, 219);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(96, 23);
            this.resetButton.TabIndex = 8;
            this.resetButton.Text = "Reset";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // linksTabPage
            // 
            this.linksTabPage.Controls.Add(this.barButton2ComboBox);
            this.linksTabPage.Controls.Add(this.barButton1ComboBox);
            this.linksTabPage.Controls.Add(this.barButtonsLabel);
            this.linksTabPage.Controls.Add(this.activeChannelsCheckedListBox);
            this.linksTabPage.Controls.Add(this.activeChannelsLabel);
            this.linksTabPage.Controls.Add(this.switchOffWordLinkCheckBox);
            this.linksTabPage.Controls.Add(this.automaticWordLinkCheckBox);
            this.linksTabPage.Location = new System.Drawing.Point(4, 22);
            this.linksTabPage.Name = "linksTabPage";
            this.linksTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.linksTabPage.Size = new System.Drawing.Size(379, 181);
            this.linksTabPage.TabIndex = 2;
            this.linksTabPage.Text = "Links";
            this.linksTabPage.UseVisualStyleBackColor = true;
            // 
            // barButton2ComboBox
            // 
            this.barButton2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.barButton2ComboBox.FormattingEnabled = true;
            this.barButton2ComboBox.Location = new System.Drawing.Point(194, 122);
            this.barButton2ComboBox.Name = "barButton2ComboBox";
            this.barButton2ComboBox.Size = new System.Drawing.Size(162, 21);
            this.barButton2ComboBox.TabIndex = 17;
            // 
            // barButton1ComboBox
            // 
            this.barButton1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.barButton1ComboBox.FormattingEnabled = true;
            this.barButton1ComboBox.Location = new System.Drawing.Point(193, 94);
            this.barButton1ComboBox.Name = "barButton1ComboBox";
            this.barButton1ComboBox.Size = new System.Drawing.Size(163, 21);
            this.barButton1ComboBox.TabIndex = 16;
            // 
            // barButtonsLabel
            // 
            this.barButtonsLabel.AutoSize = true;
            this.barButtonsLabel.Location = new System.Drawing.Point(191, 77);
            this.barButtonsLabel.Name = "barButtonsLabel";
            this.barButtonsLabel.Size = new System.Drawing.Size(121, 13);
            this.barButtonsLabel.TabIndex = 15;
            this.barButtonsLabel.Text = "Internet link bar buttons:";
            // 
            // activeChannelsCheckedListBox
            // 
            this.activeChannelsCheckedListBox.FormattingEnabled = true;
            this.activeChannelsCheckedListBox.Location = new System.Drawing.Point(13, 93);
            this.activeChannelsCheckedListBox.Name = "activeChannelsCheckedListBox";
            this.activeChannelsCheckedListBox.Size = new System.Drawing.Size(167, 79);
            this.activeChannelsCheckedListBox.TabIndex = 14;
            // 
            // activeChannelsLabel
            // 
            this.activeChannelsLabel.AutoSize = true;
            this.activeChannelsLabel.Location = new System.Drawing.Point(13, 77);
            this.activeChannelsLabel.Name = "activeChannelsLabel";
            this.activeChannelsLabel.Size = new System.Drawing.Size(143, 13);
            this.activeChannelsLabel.TabIndex = 13;
            this.activeChannelsLabel.Text = "Active internet link channels:";
            // 
            // switchOffWordLinkCheckBox
            // 
            this.switchOffWordLinkCheckBox.AutoSize = true;
            this.switchOffWordLinkCheckBox.Location = new System.Drawing.Point(16, 29);
            this.switchOffWordLinkCheckBox.Name = "switchOffWordLinkCheckBox";
            this.switchOffWordLinkCheckBox.Size = new System.Drawing.Size(121, 17);
            this.switchOffWordLinkCheckBox.TabIndex = 12;
            this.switchOffWordLinkCheckBox.Text = "Switch off Word link";
            this.switchOffWordLinkCheckBox.UseVisualStyleBackColor = true;
            this.switchOffWordLinkCheckBox.CheckedChanged += new System.EventHandler(this.switchOffWordLinkCheckBox_CheckedChanged);
            // 
            // automaticWordLinkCheckBox
            // 
            this.automaticWordLinkCheckBox.AutoSize = true;
            this.automaticWordLinkCheckBox.Location = new System.Drawing.Point(16, 6);
            this.automaticWordLinkCheckBox.Name = "automaticWordLinkCheckBox";
            this.automaticWordLinkCheckBox.Size = new System.Drawing.Size(121, 17);
            this.automaticWordLinkCheckBox.TabIndex = 10;
            this.automaticWordLinkCheckBox.Text = "Automatic Word link";
            this.automaticWordLinkCheckBox.UseVisualStyleBackColor = true;
            // 
            // morphologyTabPage
            // 
            this.morphologyTabPage.Controls.Add(this.bothSidesMorphCheckBox);
            this.morphologyTabPage.Controls.Add(this.morphOnTopCheckBox);
            this.morphologyTabPage.Location = new System.Drawing.Point(4, 22);
            this.morphologyTabPage.Name = "morphologyTabPage";
            this.morphologyTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.morphologyTabPage.Size = new System.Drawing.Size(379, 181);
            this.morphologyTabPage.TabIndex = 1;
            this.morphologyTabPage.Text = "Morphology";
            this.morphologyTabPage.UseVisualStyleBackColor = true;
            // 
            // bothSidesMorphCheckBox
            // 
            this.bothSidesMorphCheckBox.AutoSize = true;
            this.bothSidesMorphCheckBox.Location = new System.Drawing.Point(16, 74);
            this.bothSidesMorphCheckBox.Name = "bothSidesMorphCheckBox";
            this.bothSidesMorphCheckBox.Size = new System.Drawing.Size(220, 17);
            this.bothSidesMorphCheckBox.TabIndex = 14;
            this.bothSidesMorphCheckBox.Text = "Show both source and target morphology";
            this.bothSidesMorphCheckBox.UseVisualStyleBackColor = true;
            // 
            // morphOnTopCheckBox
            // 
            this.morphOnTopCheckBox.AutoSize = true;
            this.morphOnTopCheckBox.Location = new System.Drawing.Point(16, 6);
            this.morphOnTopCheckBox.Name = "morphOnTopCheckBox";
            this.morphOnTopCheckBox.Size = new System.Drawing.Size(188, 17);
            this.morphOnTopCheckBox.TabIndex = 4;
            this.morphOnTopCheckBox.Text = "Morphology window always on top";
            this.morphOnTopCheckBox.UseVisualStyleBackColor = true;
            // 
            // viewTabPage
            // 
            this.viewTabPage.Controls.Add(this.toolbarLabel);
            this.viewTabPage.Controls.Add(this.toolbarComboBox);
            this.viewTabPage.Controls.Add(this.allAmbiguCheckBox);
            this.viewTabPage.Controls.Add(this.appearanceGrid);
            this.viewTabPage.Controls.Add(this.fontButton);
            this.viewTabPage.Controls.Add(this.systemColorsCheckBox);
            this.viewTabPage.Controls.Add(this.screenLanguageLabel);
            this.viewTabPage.Controls.Add(this.screenLanguageComboBox);
            this.viewTabPage.Location = new System.Drawing.Point(4, 22);
            this.viewTabPage.Name = "viewTabPage";
            this.viewTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.viewTabPage.Size = new System.Drawing.Size(379, 181);
            this.viewTabPage.TabIndex = 0;
            this.viewTabPage.Text = "View";
            this.viewTabPage.UseVisualStyleBackColor = true;
            // 
            // toolbarLabel
            // 
            this.toolbarLabel.AutoSize = true;
            this.toolbarLabel.Location = new System.Drawing.Point(158, 50);
            this.toolbarLabel.Name = "toolbarLabel";
            this.toolbarLabel.Size = new System.Drawing.Size(43, 13);
            this.toolbarLabel.TabIndex = 13;
            this.toolbarLabel.Text = "Toolbar";
            // 
            // toolbarComboBox
            // 
            this.toolbarComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolbarComboBox.FormattingEnabled = true;
            this.toolbarComboBox.Location = new System.Drawing.Point(158, 66);
            this.toolbarComboBox.Name = "toolbarComboBox";
            this.toolbarComboBox.Size = new System.Drawing.Size(146, 21);
            this.toolbarComboBox.TabIndex = 12;
            // 
            // allAmbiguCheckBox
            // 
            this.allAmbiguCheckBox.AutoSize = true;
            this.allAmbiguCheckBox.Location = new System.Drawing.Point(158, 125);
            this.allAmbiguCheckBox.Name = "allAmbiguCheckBox";
            this.allAmbiguCheckBox.Size = new System.Drawing.Size(148, 17);
            this.allAmbiguCheckBox.TabIndex = 11;
            this.allAmbiguCheckBox.Text = "Show all ambiguous forms";
            this.allAmbiguCheckBox.UseVisualStyleBackColor = true;
            // 
            // appearanceGrid
            // 
            this.appearanceGrid.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left));
            this.appearanceGrid.BackColor = System.Drawing.SystemColors.Window;
            this.appearanceGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.appearanceGrid.CurrentIndex = -1;
            this.appearanceGrid.DisableEvents = false;
            this.appearanceGrid.IsActiveGrid = false;
            this.appearanceGrid.Location = new System.Drawing.Point(6, 6);
            this.appearanceGrid.Name = "appearanceGrid";
            this.appearanceGrid.Rows = null;
            this.appearanceGrid.ScrollPosition = new System.Drawing.Point(0, 0);
            this.appearanceGrid.Size = new System.Drawing.Size(140, 136);
            this.appearanceGrid.SpecialHighlight = false;
            this.appearanceGrid.Style = LanveLio.Euroglot.EuroglotGrid.GridStyles.LeftOverview;
            this.appearanceGrid.SystemColors = true;
            this.appearanceGrid.TabIndex = 10;
            // 
            // fontButton
            // 
            this.fontButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.fontButton.AutoSize = true;
            this.fontButton.Location = new System.Drawing.Point(6, 152);
            this.fontButton.Name = "fontButton";
            this.fontButton.Size = new System.Drawing.Size(72, 23);
            this.fontButton.TabIndex = 8;
            this.fontButton.Text = "Set Font";
            this.fontButton.UseVisualStyleBackColor = true;
            this.fontButton.Click += new System.EventHandler(this.fontButton_Click);
            // 
            // systemColorsCheckBox
            // 
            this.systemColorsCheckBox.AutoSize = true;
            this.systemColorsCheckBox.Location = new System.Drawing.Point(158, 102);
            this.systemColorsCheckBox.Name = "systemColorsCheckBox";
            this.systemColorsCheckBox.Size = new System.Drawing.Size(111, 17);
            this.systemColorsCheckBox.TabIndex = 9;
            this.systemColorsCheckBox.Text = "Use system colors";
            this.systemColorsCheckBox.UseVisualStyleBackColor = true;
            this.systemColorsCheckBox.CheckedChanged += new System.EventHandler(this.systemColorsCheckBox_CheckedChanged);
            // 
            // screenLanguageLabel
            // 
            this.screenLanguageLabel.AutoSize = true;
            this.screenLanguageLabel.Location = new System.Drawing.Point(155, 6);
            this.screenLanguageLabel.Name = "screenLanguageLabel";
            this.screenLanguageLabel.Size = new System.Drawing.Size(88, 13);
            this.screenLanguageLabel.TabIndex = 2;
            this.screenLanguageLabel.Text = "Screenlanguage:";
            // 
            // screenLanguageComboBox
            // 
            this.screenLanguageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.screenLanguageComboBox.FormattingEnabled = true;
            this.screenLanguageComboBox.Location = new System.Drawing.Point(158, 22);
            this.screenLanguageComboBox.Name = "screenLanguageComboBox";
            this.screenLanguageComboBox.Size = new System.Drawing.Size(146, 21);
            this.screenLanguageComboBox.TabIndex = 3;
            // 
            // settingsTabControl
            // 
            this.settingsTabControl.Controls.Add(this.viewTabPage);
            this.settingsTabControl.Controls.Add(this.morphologyTabPage);
            this.settingsTabControl.Controls.Add(this.linksTabPage);
            this.settingsTabControl.Location = new System.Drawing.Point(1, 1);
            this.settingsTabControl.Name = "settingsTabControl";
            this.settingsTabControl.SelectedIndex = 0;
            this.settingsTabControl.Size = new System.Drawing.Size(387, 207);
            this.settingsTabControl.TabIndex = 11;
            // 
            // DisplaySettingsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(394, 254);
            this.Controls.Add(this.settingsTabControl);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplaySettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DisplaySettingsForm_HelpButtonClicked);
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.linksTabPage.ResumeLayout(false);
            this.linksTabPage.PerformLayout();
            this.morphologyTabPage.ResumeLayout(false);
            this.morphologyTabPage.PerformLayout();
            this.viewTabPage.ResumeLayout(false);
            this.viewTabPage.PerformLayout();
            this.settingsTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
