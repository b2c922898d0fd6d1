/*
 * Extends the base settings dialog with an automatic tab, a default translations file, a reading
 * screen tab and a speech option, all mapped to the shared config object. LoadSettings copies
 * config values into the controls and into private fields that hold the chosen path, fonts and
 * colors. Button handlers change those fields through file, font and color dialogs and refresh a
 * preview text box or tooltip. SaveSettings writes the controls and fields back to config before
 * calling the base. TranslateCaptions swaps the English captions for library resources when a
 * library exists.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LanveLio.Euroglot
{
	internal class DisplaySettingsFormPro : DisplaySettingsForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox popupMorphCheckBox;
		private System.Windows.Forms.CheckBox morphRecCheckBox;
		private System.Windows.Forms.TabPage automaticTabPage;
		private System.Windows.Forms.CheckBox showAutomaticStartupCheckBox;
		private System.Windows.Forms.Button defaultTranslationsPathChangeButton;
		private System.Windows.Forms.OpenFileDialog defaultTranslationsLocationFileDialog;
		private System.Windows.Forms.GroupBox defaultTranslationsListBox;
		private System.Windows.Forms.Label defaultTranslationsPathLabel;
		private System.Windows.Forms.CheckBox defaultTranslationsListEnabledBox;
		private System.Windows.Forms.TabPage readingScreenTabPage;
		private System.Windows.Forms.CheckBox alwaysOnTopCheckBox;
		private System.Windows.Forms.GroupBox readingScreenTooltipGroupBox;
		private System.Windows.Forms.Button readingScreenTooltipForegroundButton;
		private System.Windows.Forms.Button readingScreenTooltipBackgroundButton;
		private System.Windows.Forms.Button readingScreenTooltipFontButton;
		private ReadingScreenToolTip exampleReadingScreenToolTip;
		private System.Windows.Forms.ColorDialog readingScreenTooltipColorDialog;
		private System.Windows.Forms.GroupBox readingScreenTextboxGroupBox;
		private System.Windows.Forms.RichTextBox readingScreenExampleTextBox;
		private System.Windows.Forms.Button readingScreenTextboxFontButton;
		private System.Windows.Forms.Button readingScreenDefaultButton;
		private System.Windows.Forms.TabPage speachTabPage;
		private System.Windows.Forms.CheckBox useTTSInsteadOfSouffleurCheckBox;

        /// <summary>
        /// Holds the full path of the translations file, while the label shows only the file name
        /// from Euroglot.GetFileName; SaveSettings stores this field, not the label.
        /// </summary>
        private string defaultTranslationsLocationPath;
        /// <summary>
        /// These four fields hold the pending reading screen choices, separate from the preview
        /// controls, and reach config only in SaveSettings; a cancelled dialog leaves them as they
        /// were.
        /// </summary>
        private Font readingScreenSelectedTextBoxFont;
        private Font readingScreenSelectedTooltipFont;
        private Color readingScreenSelectedTooltipBackColor;
        private Color readingScreenSelectedTooltipForeColor;

		/// <summary>
		/// Disposing components also disposes exampleReadingScreenToolTip, because
		/// InitializeComponent creates it with that container.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Adds new controls into morphologyTabPage and settingsTabControl, which come from the
        /// base class, so the base constructor must have built them first. The three new tab pages
        /// are appended after the base pages. Layout stays suspended until every control is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.popupMorphCheckBox = new System.Windows.Forms.CheckBox();
            this.morphRecCheckBox = new System.Windows.Forms.CheckBox();
            this.automaticTabPage = new System.Windows.Forms.TabPage();
            this.defaultTranslationsListBox = new System.Windows.Forms.GroupBox();
            this.defaultTranslationsPathLabel = new System.Windows.Forms.Label();
            this.defaultTranslationsPathChangeButton = new System.Windows.Forms.Button();
            this.defaultTranslationsListEnabledBox = new System.Windows.Forms.CheckBox();
            this.showAutomaticStartupCheckBox = new System.Windows.Forms.CheckBox();
            this.defaultTranslationsLocationFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.readingScreenTabPage = new System.Windows.Forms.TabPage();
            this.readingScreenDefaultButton = new System.Windows.Forms.Button();
            this.readingScreenTextboxGroupBox = new System.Windows.Forms.GroupBox();
            this.readingScreenExampleTextBox = new System.Windows.Forms.RichTextBox();
            this.readingScreenTextboxFontButton = new System.Windows.Forms.Button();
            this.readingScreenTooltipGroupBox = new System.Windows.Forms.GroupBox();
            this.readingScreenTooltipForegroundButton = new System.Windows.Forms.Button();
            this.readingScreenTooltipBackgroundButton = new System.Windows.Forms.Button();
            this.readingScreenTooltipFontButton = new System.Windows.Forms.Button();
            this.alwaysOnTopCheckBox = new System.Windows.Forms.CheckBox();
            this.exampleReadingScreenToolTip = new LanveLio.Euroglot.ReadingScreenToolTip(this.components);
            this.readingScreenTooltipColorDialog = new System.Windows.Forms.ColorDialog();
            this.speachTabPage = new System.Windows.Forms.TabPage();
            this.useTTSInsteadOfSouffleurCheckBox = new System.Windows.Forms.CheckBox();
            this.morphologyTabPage.SuspendLayout();
            this.settingsTabControl.SuspendLayout();
            this.automaticTabPage.SuspendLayout();
            this.defaultTranslationsListBox.SuspendLayout();
            this.readingScreenTabPage.SuspendLayout();
            this.readingScreenTextboxGroupBox.SuspendLayout();
            this.readingScreenTooltipGroupBox.SuspendLayout();
            this.speachTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(311, 214);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(230, 214);
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(128, 214);
            // 
            // morphologyTabPage
            // 
            this.morphologyTabPage.Controls.Add(this.morphRecCheckBox);
            this.morphologyTabPage.Controls.Add(this.popupMorphCheckBox);
            this.morphologyTabPage.Controls.SetChildIndex(this.popupMorphCheckBox, 0);
            this.morphologyTabPage.Controls.SetChildIndex(this.morphRecCheckBox, 0);
            // 
            // settingsTabControl
            // 
            this.settingsTabControl.Controls.Add(this.automaticTabPage);
            this.settingsTabControl.Controls.Add(this.readingScreenTabPage);
            this.settingsTabControl.Controls.Add(this.speachTabPage);
            // 
            // popupMorphCheckBox
            // 
            this.popupMorphCheckBox.AutoSize = true;
            this.popupMorphCheckBox.Location = new System.Drawing.Point(15, 51);
            this.popupMorphCheckBox.Name = "popupMorphCheckBox";
            this.popupMorphCheckBox.Size = new System.Drawing.Size(189, 17);
            this.popupMorphCheckBox.TabIndex = 12;
            this.popupMorphCheckBox.Text = "Show morphology after recognition";
            this.popupMorphCheckBox.UseVisualStyleBackColor = true;
            // 
            // morphRecCheckBox
            // 
            this.morphRecCheckBox.AutoSize = true;
            this.morphRecCheckBox.Location = new System.Drawing.Point(16, 29);
            this.morphRecCheckBox.Name = "morphRecCheckBox";
            this.morphRecCheckBox.Size = new System.Drawing.Size(135, 17);
            this.morphRecCheckBox.TabIndex = 16;
            this.morphRecCheckBox.Text = "Recognize Morphology";
            this.morphRecCheckBox.UseVisualStyleBackColor = true;
            this.morphRecCheckBox.CheckedChanged += new System.EventHandler(this.morphRecCheckBox_CheckedChanged);
            // 
            // automaticTabPage
            // 
            this.automaticTabPage.Controls.Add(this.defaultTranslationsListBox);
            this.automaticTabPage.Controls.Add(this.showAutomaticStartupCheckBox);
            this.automaticTabPage.Location = new System.Drawing.Point(4, 22);
            this.automaticTabPage.Name = "automaticTabPage";
            this.automaticTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.automaticTabPage.Size = new System.Drawing.Size(379, 181);
            this.automaticTabPage.TabIndex = 3;
            this.automaticTabPage.Text = "Automatic";
            this.automaticTabPage.UseVisualStyleBackColor = true;
            // 
            // defaultTranslationsListBox
            // 
            this.defaultTranslationsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.defaultTranslationsListBox.Controls.Add(this.defaultTranslationsPathLabel);
            this.defaultTranslationsListBox.Controls.Add(this.defaultTranslationsPathChangeButton);
            this.defaultTranslationsListBox.Controls.Add(this.defaultTranslationsListEnabledBox);
            this.defaultTranslationsListBox.Location = new System.Drawing.Point(7, 78);
            this.defaultTranslationsListBox.Name = "defaultTranslationsListBox";
            this.defaultTranslationsListBox.Size = new System.Drawing.Size(205, 97);
            this.defaultTranslationsListBox.TabIndex = 4;
            this.defaultTranslationsListBox.TabStop = false;
            this.defaultTranslationsListBox.Text = "Default translations list";
            // 
            // defaultTranslationsPathLabel
            // 
            this.defaultTranslationsPathLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.defaultTranslationsPathLabel.AutoSize = true;
            this.defaultTranslationsPathLabel.Location = new System.Drawing.Point(17, 24);
            this.defaultTranslationsPathLabel.Name = "defaultTranslationsPathLabel";
            this.defaultTranslationsPathLabel.Size = new System.Drawing.Size(67, 13);
            this.defaultTranslationsPathLabel.TabIndex = 0;
            this.defaultTranslationsPathLabel.Text = "file name.tdb";
            // 
            // defaultTranslationsPathChangeButton
            // 
            this.defaultTranslationsPathChangeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.defaultTranslationsPathChangeButton.Location = new System.Drawing.Point(124, 68);
            this.defaultTranslationsPathChangeButton.Name = "defaultTranslationsPathChangeButton";
            this.defaultTranslationsPathChangeButton.Size = new System.Drawing.Size(75, 23);
            this.defaultTranslationsPathChangeButton.TabIndex = 3;
            this.defaultTranslationsPathChangeButton.Text = "Change";
            this.defaultTranslationsPathChangeButton.UseVisualStyleBackColor = true;
            this.defaultTranslationsPathChangeButton.Click += new System.EventHandler(this.defaultTranslationsPathChangeButton_Click);
            // 
            // defaultTranslationsListEnabledBox
            // 
            this.defaultTranslationsListEnabledBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.defaultTranslationsListEnabledBox.AutoSize = true;
            this.defaultTranslationsListEnabledBox.Location = new System.Drawing.Point(20, 46);
            this.defaultTranslationsListEnabledBox.Name = "defaultTranslationsListEnabledBox";
            this.defaultTranslationsListEnabledBox.Size = new System.Drawing.Size(45, 17);
            this.defaultTranslationsListEnabledBox.TabIndex = 1;
            this.defaultTranslationsListEnabledBox.Text = "Use";
            this.defaultTranslationsListEnabledBox.UseVisualStyleBackColor = true;
            // 
            // showAutomaticStartupCheckBox
            // 
            this.showAutomaticStartupCheckBox.AutoSize = true;
            this.showAutomaticStartupCheckBox.Location = new System.Drawing.Point(16, 6);
            this.showAutomaticStartupCheckBox.Name = "showAutomaticStartupCheckBox";
            this.showAutomaticStartupCheckBox.Size = new System.Drawing.Size(149, 17);
            this.showAutomaticStartupCheckBox.TabIndex = 0;
            this.showAutomaticStartupCheckBox.Text = "Show automatic at startup";
            this.showAutomaticStartupCheckBox.UseVisualStyleBackColor = true;
            this.showAutomaticStartupCheckBox.CheckedChanged += new System.EventHandler(this.showAutomaticStartupCheckBox_CheckedChanged);
            // 
            // defaultTranslationsLocationFileDialog
            // 
            this.defaultTranslationsLocationFileDialog.DefaultExt = "tdb";
            // 
            // readingScreenTabPage
            // 
            this.readingScreenTabPage.Controls.Add(this.readingScreenDefaultButton);
            this.readingScreenTabPage.Controls.Add(this.readingScreenTextboxGroupBox);
            this.readingScreenTabPage.Controls.Add(this.readingScreenTooltipGroupBox);
            this.readingScreenTabPage.Controls.Add(this.alwaysOnTopCheckBox);
            this.readingScreenTabPage.Cursor = System.Windows.Forms.Cursors.Default;
            this.readingScreenTabPage.Location = new System.Drawing.Point(4, 22);
            this.readingScreenTabPage.Name = "readingScreenTabPage";
            this.readingScreenTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.readingScreenTabPage.Size = new System.Drawing.Size(379, 181);
            this.readingScreenTabPage.TabIndex = 4;
            this.readingScreenTabPage.Text = "Reading Screen";
            this.readingScreenTabPage.UseVisualStyleBackColor = true;
            // 
            // readingScreenDefaultButton
            // 
            this.readingScreenDefaultButton.Location = new System.Drawing.Point(225, 6);
            this.readingScreenDefaultButton.Name = "readingScreenDefaultButton";
            this.readingScreenDefaultButton.Size = new System.Drawing.Size(148, 23);
            this.readingScreenDefaultButton.TabIndex = 15;
            this.readingScreenDefaultButton.Text = "Default";
            this.readingScreenDefaultButton.UseVisualStyleBackColor = true;
            this.readingScreenDefaultButton.Click += new System.EventHandler(this.readingScreenDefaultButton_Click);
            // 
            // readingScreenTextboxGroupBox
            // 
            this.readingScreenTextboxGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.readingScreenTextboxGroupBox.Controls.Add(this.readingScreenExampleTextBox);
            this.readingScreenTextboxGroupBox.Controls.Add(this.readingScreenTextboxFontButton);
            this.readingScreenTextboxGroupBox.Location = new System.Drawing.Point(6, 29);
            this.readingScreenTextboxGroupBox.Name = "readingScreenTextboxGroupBox";
            this.readingScreenTextboxGroupBox.Size = new System.Drawing.Size(367, 48);
            this.readingScreenTextboxGroupBox.TabIndex = 14;
            this.readingScreenTextboxGroupBox.TabStop = false;
            this.readingScreenTextboxGroupBox.Text = "Text box";
            // 
            // readingScreenExampleTextBox
            // 
            this.readingScreenExampleTextBox.Location = new System.Drawing.Point(119, 11);
            this.readingScreenExampleTextBox.Name = "readingScreenExampleTextBox";
            this.readingScreenExampleTextBox.Size = new System.Drawing.Size(235, 31);
            this.readingScreenExampleTextBox.TabIndex = 11;
            this.readingScreenExampleTextBox.Text = "";
            // 
            // readingScreenTextboxFontButton
            // 
            this.readingScreenTextboxFontButton.AutoSize = true;
            this.readingScreenTextboxFontButton.Location = new System.Drawing.Point(6, 19);
            this.readingScreenTextboxFontButton.Name = "readingScreenTextboxFontButton";
            this.readingScreenTextboxFontButton.Size = new System.Drawing.Size(94, 23);
            this.readingScreenTextboxFontButton.TabIndex = 10;
            this.readingScreenTextboxFontButton.Text = "Set Font";
            this.readingScreenTextboxFontButton.UseVisualStyleBackColor = true;
            this.readingScreenTextboxFontButton.Click += new System.EventHandler(this.readingScreenTextboxFontButton_Click);
            // 
            // readingScreenTooltipGroupBox
            // 
            this.readingScreenTooltipGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.readingScreenTooltipGroupBox.Controls.Add(this.readingScreenTooltipForegroundButton);
            this.readingScreenTooltipGroupBox.Controls.Add(this.readingScreenTooltipBackgroundButton);
            this.readingScreenTooltipGroupBox.Controls.Add(this.readingScreenTooltipFontButton);
            this.readingScreenTooltipGroupBox.Location = new System.Drawing.Point(6, 83);
            this.readingScreenTooltipGroupBox.Name = "readingScreenTooltipGroupBox";
            this.readingScreenTooltipGroupBox.Size = new System.Drawing.Size(367, 92);
            this.readingScreenTooltipGroupBox.TabIndex = 2;
            this.readingScreenTooltipGroupBox.TabStop = false;
            this.readingScreenTooltipGroupBox.Text = "Tooltip";
            // 
            // readingScreenTooltipForegroundButton
            // 
            this.readingScreenTooltipForegroundButton.AutoSize = true;
            this.readingScreenTooltipForegroundButton.Location = new System.Drawing.Point(106, 19);
            this.readingScreenTooltipForegroundButton.Name = "readingScreenTooltipForegroundButton";
            this.readingScreenTooltipForegroundButton.Size = new System.Drawing.Size(94, 23);
            this.readingScreenTooltipForegroundButton.TabIndex = 12;
            this.readingScreenTooltipForegroundButton.Text = "Set Foreground";
            this.readingScreenTooltipForegroundButton.UseVisualStyleBackColor = true;
            this.readingScreenTooltipForegroundButton.Click += new System.EventHandler(this.readingScreenTooltipForegroundButton_Click);
            // 
            // readingScreenTooltipBackgroundButton
            // 
            this.readingScreenTooltipBackgroundButton.AutoSize = true;
            this.readingScreenTooltipBackgroundButton.Location = new System.Drawing.Point(6, 19);
            this.readingScreenTooltipBackgroundButton.Name = "readingScreenTooltipBackgroundButton";
            this.readingScreenTooltipBackgroundButton.Size = new System.Drawing.Size(94, 23);
            this.readingScreenTooltipBackgroundButton.TabIndex = 10;
            this.readingScreenTooltipBackgroundButton.Text = "Set Background";
            this.readingScreenTooltipBackgroundButton.UseVisualStyleBackColor = true;
            this.readingScreenTooltipBackgroundButton.Click += new System.EventHandler(this.readingScreenTooltipBackgroundButton_Click);
            // 
            // readingScreenTooltipFontButton
            // 
            this.readingScreenTooltipFontButton.AutoSize = true;
            this.readingScreenTooltipFontButton.Location = new System.Drawing.Point(6, 48);
            this.readingScreenTooltipFontButton.Name = "readingScreenTooltipFontButton";
            this.readingScreenTooltipFontButton.Size = new System.Drawing.Size(94, 23);
            this.readingScreenTooltipFontButton.TabIndex = 9;
            this.readingScreenTooltipFontButton.Text = "Set Font";
            this.readingScreenTooltipFontButton.UseVisualStyleBackColor = true;
            this.readingScreenTooltipFontButton.Click += new System.EventHandler(this.readingScreenTooltipFontButton_Click);
            // 
            // alwaysOnTopCheckBox
            // 
            this.alwaysOnTopCheckBox.AutoSize = true;
            this.alwaysOnTopCheckBox.Location = new System.Drawing.Point(7, 6);
            this.alwaysOnTopCheckBox.Name = "alwaysOnTopCheckBox";
            this.alwaysOnTopCheckBox.Size = new System.Drawing.Size(92, 17);
            this.alwaysOnTopCheckBox.TabIndex = 1;
            this.alwaysOnTopCheckBox.Text = "Always on top";
            this.alwaysOnTopCheckBox.UseVisualStyleBackColor = true;
            // 
            // exampleReadingScreenToolTip
            // 
            this.exampleReadingScreenToolTip.Font = null;
            this.exampleReadingScreenToolTip.Offset = new System.Drawing.Point(0, 0);
            this.exampleReadingScreenToolTip.OwnerDraw = true;
            this.exampleReadingScreenToolTip.Width = 0F;
            // 
            // speachTabPage
            // 
            this.speachTabPage.Controls.Add(this.useTTSInsteadOfSouffleurCheckBox);
            this.speachTabPage.Location = new System.Drawing.Point(4, 22);
            this.speachTabPage.Name = "speachTabPage";
            this.speachTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.speachTabPage.Size = new System.Drawing.Size(379, 181);
            this.speachTabPage.TabIndex = 5;
            this.speachTabPage.Text = "Speach";
            this.speachTabPage.UseVisualStyleBackColor = true;
            // 
            // useTTSInsteadOfSouffleurCheckBox
            // 
            this.useTTSInsteadOfSouffleurCheckBox.AutoSize = true;
            this.useTTSInsteadOfSouffleurCheckBox.Location = new System.Drawing.Point(6, 158);
            this.useTTSInsteadOfSouffleurCheckBox.Name = "useTTSInsteadOfSouffleurCheckBox";
            this.useTTSInsteadOfSouffleurCheckBox.Size = new System.Drawing.Size(163, 17);
            this.useTTSInsteadOfSouffleurCheckBox.TabIndex = 17;
            this.useTTSInsteadOfSouffleurCheckBox.Text = "Use TTS instead of Souffleur";
            this.useTTSInsteadOfSouffleurCheckBox.UseVisualStyleBackColor = true;
            // 
            // DisplaySettingsFormPro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(393, 249);
            this.Name = "DisplaySettingsFormPro";
            this.morphologyTabPage.ResumeLayout(false);
            this.morphologyTabPage.PerformLayout();
            this.settingsTabControl.ResumeLayout(false);
            this.automaticTabPage.ResumeLayout(false);
            this.automaticTabPage.PerformLayout();
            this.defaultTranslationsListBox.ResumeLayout(false);
            this.defaultTranslationsListBox.PerformLayout();
            this.readingScreenTabPage.ResumeLayout(false);
            this.readingScreenTabPage.PerformLayout();
            this.readingScreenTextboxGroupBox.ResumeLayout(false);
            this.readingScreenTextboxGroupBox.PerformLayout();
            this.readingScreenTooltipGroupBox.ResumeLayout(false);
            this.readingScreenTooltipGroupBox.PerformLayout();
            this.speachTabPage.ResumeLayout(false);
            this.speachTabPage.PerformLayout();
            this.ResumeLayout(false);

        }
		
		/// <summary>
		/// The base captions are set first; without a library the English texts from
		/// InitializeComponent stay.
		/// </summary>
		protected override void TranslateCaptions() {
			base.TranslateCaptions();

			if(library == null) {
				return;
			}

			this.automaticTabPage.Text										= this.library.GetResource("automatic");
			this.popupMorphCheckBox.Text									= this.library.GetResource("morfpopup");
			this.morphRecCheckBox.Text										= this.library.GetResource("morfrecognition");
			this.showAutomaticStartupCheckBox.Text							= this.library.GetResource("showautomatic");
			this.defaultTranslationsListBox.Text							= this.library.GetResource("gebruikersvertalingen");
			this.defaultTranslationsListEnabledBox.Text						= this.library.GetResource("tdbenabled");
			this.defaultTranslationsPathChangeButton.Text					= this.library.GetResource("openen+");
			this.readingScreenTabPage.Text									= this.library.GetResource("leesvenster");
			this.alwaysOnTopCheckBox.Text									= this.library.GetResource("altijdboven");
			this.readingScreenTextboxGroupBox.Text							= this.library.GetResource("leesvenster");
			this.readingScreenTooltipGroupBox.Text							= this.library.GetResource("alleentooltipvertaling");
			this.readingScreenTooltipFontButton.Text						= this.library.GetResource("selecteerlettertype");
			this.readingScreenTextboxFontButton.Text						= this.library.GetResource("selecteerlettertype");
			this.readingScreenDefaultButton.Text							= this.library.GetResource("systeeminstellingen");
			this.readingScreenTooltipBackgroundButton.Text					= this.library.GetResource("achtergrondkleur");
			this.readingScreenTooltipForegroundButton.Text					= this.library.GetResource("lettertypekleur");
			// This text is only shown by ShowTooltip, so it takes effect on the next preview.
			this.readingScreenExampleText									= this.library.GetResource("teksthierneerzetten");
		}

		/// <summary>
		/// Preview tooltip text used until TranslateCaptions supplies a resource.
		/// </summary>
		private string readingScreenExampleText = "Example";

		/// <summary>
		/// The base constructor runs first, so its tab pages exist before InitializeComponent adds
		/// to them.
		/// </summary>
		public DisplaySettingsFormPro() : base() {
            // Remove options components.
            InitializeComponent();
			// The speech tab is detached but its check box still exists, so LoadSettings and
			// SaveSettings keep reading and writing UseTTSInsteadOfSouffleurToggle.
			this.settingsTabControl.Controls.Remove(this.speachTabPage);
			// Hidden, yet still loaded, saved and still gating popupMorphCheckBox through its
			// CheckedChanged handler.
			this.morphRecCheckBox.Hide();	
		}

		/// <summary>
		/// Fills this form's controls first, then lets the base load its own settings.
		/// </summary>
		protected override void LoadSettings() {
			this.morphRecCheckBox.Checked = config.MorphRecognition;
			this.popupMorphCheckBox.Checked = config.PopupMorph;
			// Setting Checked only raises CheckedChanged when the value changes, so with
			// MorphRecognition false and the box already unchecked the handler never runs; this
			// disables the popup box explicitly. Example: config false, box false, no event, popup
			// disabled here.
			if(!this.morphRecCheckBox.Checked) {
				this.popupMorphCheckBox.Enabled = false;
			}
			this.showAutomaticStartupCheckBox.Checked = config.ShowAutomaticForm;
			this.defaultTranslationsListEnabledBox.Checked = config.AutomaticDefaultTranslationsEnabled;
			this.defaultTranslationsLocationPath = config.AutomaticDefaultTranslationsPath;
			this.defaultTranslationsPathLabel.Text = Euroglot.GetFileName(this.defaultTranslationsLocationPath);
			this.alwaysOnTopCheckBox.Checked = config.readingScreenTopMostToggle;
			this.readingScreenSelectedTextBoxFont = config.readingScreenFont;
			this.readingScreenSelectedTooltipFont = config.readingScreenTooltipFont;
			this.readingScreenSelectedTooltipBackColor = config.readingScreenTooltipBackColor;
			this.readingScreenSelectedTooltipForeColor = config.readingScreenTooltipForeColor;
			// The previews get the stored font and colors so the sample matches config when the
			// form opens.
			this.readingScreenExampleTextBox.Font = this.readingScreenSelectedTextBoxFont;
			this.exampleReadingScreenToolTip.Font = this.readingScreenSelectedTooltipFont;
			this.exampleReadingScreenToolTip.BackColor = this.readingScreenSelectedTooltipBackColor;
			this.exampleReadingScreenToolTip.ForeColor = this.readingScreenSelectedTooltipForeColor;
			this.useTTSInsteadOfSouffleurCheckBox.Checked = config.UseTTSInsteadOfSouffleurToggle;
			
			base.LoadSettings();
		}

		/// <summary>
		/// Saves even the hidden and detached controls, then calls the base to save its settings.
		/// </summary>
		protected override void SaveSettings() {
			config.MorphRecognition = this.morphRecCheckBox.Checked;
			config.PopupMorph = this.popupMorphCheckBox.Checked;
			config.ShowAutomaticForm = this.showAutomaticStartupCheckBox.Checked;
			config.AutomaticDefaultTranslationsEnabled = this.defaultTranslationsListEnabledBox.Checked;
			config.AutomaticDefaultTranslationsPath = this.defaultTranslationsLocationPath;
			config.readingScreenTopMostToggle = this.alwaysOnTopCheckBox.Checked;
			config.readingScreenFont = this.readingScreenSelectedTextBoxFont;
			config.readingScreenTooltipForeColor = this.readingScreenSelectedTooltipForeColor;
			config.readingScreenTooltipBackColor = this.readingScreenSelectedTooltipBackColor;
			config.readingScreenTooltipFont = this.readingScreenSelectedTooltipFont;
			config.UseTTSInsteadOfSouffleurToggle = this.useTTSInsteadOfSouffleurCheckBox.Checked;
			base.SaveSettings();
		}
		
		/// <summary>
		/// Shows the DisplaySettingsForm in a specified section
		/// </summary>
		/// <param name="chapter">What tab to show initially</param>
		public override bool SetTab(Chapter chapter) {
			// The base gets the first chance to select a tab; only chapters it does not handle
			// reach the switch.
			if(base.SetTab(chapter)) {
				return true;
			}

			switch(chapter) {
				case Chapter.AUTOMATIC:
					// These indices assume the base class puts three tab pages ahead of the ones
					// added here, with the automatic page following them.
					this.settingsTabControl.SelectedIndex = 3;
					return true;
				case Chapter.READINGSCREEN:
					this.settingsTabControl.SelectedIndex = 4;
					return true;
				// Returns false so the caller knows no tab was selected for this chapter.
				default:
					return false;
			}
			
		}

		/// <summary>
		/// The tooltip is hidden and shown again so it redraws with the new font or colors, placed
		/// at 170, 180 relative to this form.
		/// </summary>
		private void ShowTooltip() {
			this.exampleReadingScreenToolTip.Hide(this);
			this.exampleReadingScreenToolTip.Show(this.readingScreenExampleText, this, 170, 180);
		}

		/// <summary>
		/// Keeps popupMorphCheckBox.Enabled equal to morphRecCheckBox.Checked; the popup box keeps
		/// its checked state while disabled, and that state is still saved.
		/// </summary>
		private void morphRecCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.morphRecCheckBox.Checked) {
				this.popupMorphCheckBox.Enabled = true;
			} else {
				this.popupMorphCheckBox.Enabled = false;
			}
		}

		private void showAutomaticStartupCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			
		}
		

		/// <summary>
		/// On Cancel neither the path nor the label changes.
		/// </summary>
		private void defaultTranslationsPathChangeButton_Click(object sender, System.EventArgs e)
		{
			DialogResult result = this.defaultTranslationsLocationFileDialog.ShowDialog();
			if(result == DialogResult.OK) {
				this.defaultTranslationsLocationPath = this.defaultTranslationsLocationFileDialog.FileName;
				this.defaultTranslationsPathLabel.Text = Euroglot.GetFileName(this.defaultTranslationsLocationPath);
			}
		}

		/// <summary>
		/// The dialog opens on the current preview font. If an ArgumentException is thrown while
		/// showing the dialog or applying the font, both the field and the preview go back to the
		/// font held in savedFont.
		/// </summary>
		private void readingScreenTooltipFontButton_Click(object sender, System.EventArgs e)
		{
			
			Font savedFont = this.readingScreenSelectedTooltipFont;
			FontDialog dialog = new FontDialog();
			dialog.Font = this.exampleReadingScreenToolTip.Font;
			dialog.AllowScriptChange = false;
			dialog.AllowVerticalFonts = false;
			dialog.AllowSimulations = false;
			dialog.ShowEffects = false;
			dialog.ScriptsOnly = true;
			try {
				DialogResult result = dialog.ShowDialog();
				if(result == DialogResult.OK) {
					this.readingScreenSelectedTooltipFont = dialog.Font;
					this.exampleReadingScreenToolTip.Font = this.readingScreenSelectedTooltipFont;
					this.ShowTooltip();
				}
			} catch(ArgumentException ) {
				MessageBox.Show("An invalid font was selected and cannot be applied.");
				this.readingScreenSelectedTooltipFont = savedFont;
				this.exampleReadingScreenToolTip.Font = savedFont;
			}
			dialog.Dispose();
		}

		/// <summary>
		/// The color dialog is shared with the foreground button, so it is seeded each time with
		/// the current background choice.
		/// </summary>
		private void readingScreenTooltipBackgroundButton_Click(object sender, System.EventArgs e)
		{
			this.readingScreenTooltipColorDialog.Color = this.readingScreenSelectedTooltipBackColor;
			DialogResult result = this.readingScreenTooltipColorDialog.ShowDialog();
			if(result == DialogResult.OK) {
				this.readingScreenSelectedTooltipBackColor = this.readingScreenTooltipColorDialog.Color;
				this.exampleReadingScreenToolTip.BackColor = this.readingScreenSelectedTooltipBackColor;
				this.ShowTooltip();
			}
		}

		private void readingScreenTooltipForegroundButton_Click(object sender, System.EventArgs e)
		{
			// Seeded with the current foreground choice, since the background button may have left
			// another color in the shared dialog.
			this.readingScreenTooltipColorDialog.Color = this.readingScreenSelectedTooltipForeColor;
			DialogResult result = this.readingScreenTooltipColorDialog.ShowDialog();
			if(result == DialogResult.OK) {
				this.readingScreenSelectedTooltipForeColor = this.readingScreenTooltipColorDialog.Color;
				this.exampleReadingScreenToolTip.ForeColor = this.readingScreenSelectedTooltipForeColor;
				this.ShowTooltip();
			}
		}

		private void readingScreenTextboxFontButton_Click(object sender, System.EventArgs e)
		{
			// Kept so the selection and the example box can go back to it if the chosen font is
			// rejected, as in the tooltip handler.
			Font savedFont = this.readingScreenSelectedTextBoxFont;
			FontDialog dialog = new FontDialog();
			dialog.Font = this.readingScreenExampleTextBox.Font;
			dialog.AllowScriptChange = false;
			dialog.AllowVerticalFonts = false;
			dialog.AllowSimulations = false;
			dialog.ShowEffects = false;
			dialog.ScriptsOnly = true;
			// Unlike the tooltip handler, no ShowTooltip call is made, because the example text
			// box itself shows the font.
			try {
				DialogResult result = dialog.ShowDialog();
				if(result == DialogResult.OK) {
					this.readingScreenSelectedTextBoxFont = dialog.Font;
					this.readingScreenExampleTextBox.Font = this.readingScreenSelectedTextBoxFont;
				}
			} catch(ArgumentException ) {
				MessageBox.Show("An invalid font was selected and cannot be applied.");
				this.readingScreenSelectedTextBoxFont = savedFont;
				this.readingScreenExampleTextBox.Font = savedFont;
			}
			dialog.Dispose();
		}

		/// <summary>
		/// Resets only the four selection fields to the default control font and the system Info
		/// colors. The preview controls and alwaysOnTopCheckBox are left as they are, and the
		/// values reach config on the next SaveSettings.
		/// </summary>
		private void readingScreenDefaultButton_Click(object sender, System.EventArgs e)
		{
			this.readingScreenSelectedTextBoxFont = System.Windows.Forms.Control.DefaultFont;
			this.readingScreenSelectedTooltipBackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Info);
			this.readingScreenSelectedTooltipForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.InfoText);
			this.readingScreenSelectedTooltipFont = System.Windows.Forms.Control.DefaultFont;
		}
		

	}
}
