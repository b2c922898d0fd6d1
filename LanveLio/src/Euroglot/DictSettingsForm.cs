/*
 * A dialog that lets the user switch the main dictionary, morphology recognition and licensed
 * supplement dictionaries on or off, reading from and writing back to the shared configuration.
 * The constructor takes the shared library and configuration, builds the controls, enables only
 * the supplement boxes that the library's registration check allows, and hides the user-dictionary
 * group and the strict and exact options. On Load, saved values fill the boxes before the captions
 * are replaced with library resource strings. OK writes every box back to the configuration and
 * closes with OK, while Cancel closes without writing anything.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanveLio.Euroglot.Types;

namespace LanveLio.Euroglot
{
	public class DictSettingsForm: Form
	{
        /// <summary>
        /// Settings object from Euroglot.Configuration; LoadSettings reads it and SaveSettings
        /// assigns its properties.
        /// </summary>
        private LanveLio.Euroglot.Properties.Settings config;
        private EuroglotLib library;

        private string userDictPath;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.GroupBox supplementsBox;
        private System.Windows.Forms.CheckBox chemicalCheckBox;
        private System.Windows.Forms.CheckBox tradeCheckBox;
        private System.Windows.Forms.CheckBox technicalCheckBox;
        private System.Windows.Forms.CheckBox legalCheckBox;
        private System.Windows.Forms.CheckBox medicalCheckBox;
        private System.Windows.Forms.CheckBox computechnicalCheckBox;
        private System.Windows.Forms.GroupBox userDictBox;
        private System.Windows.Forms.CheckBox userDictEnabledBox;
        private System.Windows.Forms.Label userDictFileNameLabel;
        private System.Windows.Forms.Button userDictChangeButton;
        private System.Windows.Forms.OpenFileDialog userDictOpenFileDialog;
        private System.Windows.Forms.CheckBox mainWDBEnableCheckBox;
        private System.Windows.Forms.CheckBox morphRecCheckBox;
        private System.Windows.Forms.CheckBox strictnessCheckBox;
        private System.Windows.Forms.CheckBox proverbCheckBox;
        protected System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.CheckBox exactCheckBox;

		public DictSettingsForm()
		{
            this.library = Euroglot.Library;
            this.config = Euroglot.Configuration;
			InitializeComponent();
            // Every supplement box starts disabled, and each is then re-enabled only when
            // RegCanUse reports that supplement usable. A disabled box can still come out checked
            // from LoadSettings, and SaveSettings writes Checked regardless of Enabled, so a
            // stored supplement that is not allowed stays in the saved list.
            this.tradeCheckBox.Enabled = false;
            this.chemicalCheckBox.Enabled			= false;
			this.computechnicalCheckBox.Enabled		= false;
			this.legalCheckBox.Enabled				= false;
			this.medicalCheckBox.Enabled			= false;
			this.technicalCheckBox.Enabled			= false;
            this.proverbCheckBox.Enabled = false;
			if(library.RegCanUse(RegistrationPart.Supplement,(int)Supplements.Trade))
			{
                this.tradeCheckBox.Enabled = true;
			}

            if (library.RegCanUse(RegistrationPart.Supplement, (int)Supplements.Legal))
			{
                this.legalCheckBox.Enabled = true;
			}

            if (library.RegCanUse(RegistrationPart.Supplement, (int)Supplements.Medical))
			{
                this.medicalCheckBox.Enabled = true;
			}

			if(library.RegCanUse(RegistrationPart.Supplement,(int)Supplements.Chemical))
			{
                this.chemicalCheckBox.Enabled = true;
			}

            if (library.RegCanUse(RegistrationPart.Supplement, (int)Supplements.Computechnical))
			{
                this.computechnicalCheckBox.Enabled = true;
			}

            if (library.RegCanUse(RegistrationPart.Supplement, (int)Supplements.Technical))
			{
                this.technicalCheckBox.Enabled = true;
			}

            if (library.RegCanUse(RegistrationPart.Supplement, (int)Supplements.Proverb))
			{
                this.proverbCheckBox.Enabled = true;
			}

            // These controls are only hidden, not removed: the strict and exact boxes still
            // round-trip their values through LoadSettings and SaveSettings.
            this.userDictBox.Visible = false;
            this.strictnessCheckBox.Visible = false;
            this.exactCheckBox.Visible = false;
		}

		/// <summary>
		/// Replaces designer captions with strings from GetResource under fixed keys; the OK button
		/// and the user-dictionary controls keep their designer text.
		/// </summary>
		private void TranslateCaptions()
		{
			this.Text = library.GetResource("woordenboeken_titel");
            this.cancelButton.Text = library.GetResource("annuleren");
			this.mainWDBEnableCheckBox.Text = library.GetResource("mainenabled");
            this.strictnessCheckBox.Text = library.GetResource("search_strict");
			this.morphRecCheckBox.Text = library.GetResource("grammatica");

            this.supplementsBox.Text = library.GetResource("supplementen:");
			this.chemicalCheckBox.Text = library.GetResource("chemic");
			this.computechnicalCheckBox.Text = library.GetResource("comput");
			this.legalCheckBox.Text =  library.GetResource("legal");
			this.medicalCheckBox.Text =  library.GetResource("medica");
			this.technicalCheckBox.Text =  library.GetResource("techni");
			this.tradeCheckBox.Text =  library.GetResource("trade");
            this.proverbCheckBox.Text = library.GetResource("proverb");
		}

		/// <summary>
		/// Copies the four boolean settings into their boxes first, so they are set even when the
		/// supplement list is missing.
		/// </summary>
		private void LoadSettings()
		{
            this.mainWDBEnableCheckBox.Checked = config.MainWDBEnabled;
			this.strictnessCheckBox.Checked = config.StrictnessEnabled;
            this.exactCheckBox.Checked = config.ExactEnabled;
            this.morphRecCheckBox.Checked = config.MorphRecognition;

            ArrayList supplements = config.ActiveSupplements;
            // With no stored list, every supplement box keeps its designer default of unchecked.
            if (supplements == null) return;

            // ArrayList.Contains compares with Equals, so the list must hold boxed Supplements
            // values; a boxed int with the same number would not match.
            this.chemicalCheckBox.Checked = supplements.Contains(Supplements.Chemical);
            this.computechnicalCheckBox.Checked = supplements.Contains(Supplements.Computechnical);
            this.legalCheckBox.Checked = supplements.Contains(Supplements.Legal);
            this.medicalCheckBox.Checked = supplements.Contains(Supplements.Medical);
            this.technicalCheckBox.Checked = supplements.Contains(Supplements.Technical);
            this.tradeCheckBox.Checked = supplements.Contains(Supplements.Trade);
            this.proverbCheckBox.Checked = supplements.Contains(Supplements.Proverb);
		}

        /// <summary>
        /// Writes every box back to the configuration, overwriting the previous values rather than
        /// merging with them.
        /// </summary>
        private void SaveSettings()
        {
            this.config.MainWDBEnabled = this.mainWDBEnableCheckBox.Checked;
            this.config.StrictnessEnabled = this.strictnessCheckBox.Checked;
            this.config.ExactEnabled = this.exactCheckBox.Checked;
            this.config.MorphRecognition = this.morphRecCheckBox.Checked;

            ArrayList supplements = this.config.ActiveSupplements;
            // Reuses the existing list by clearing it, or creates one when none is stored, so the
            // list afterwards holds exactly the checked supplements.
            if (supplements == null)
            {
                supplements = new ArrayList();
                this.config.ActiveSupplements = supplements;
            }
            else
            {
                supplements.Clear();
            }


            // Entries are added in this fixed order. For example, with Legal and Trade checked the
            // list ends as [Legal, Trade], whatever order they were stored in before.
            InsertIntoListIf(supplements, Supplements.Chemical, this.chemicalCheckBox.Checked);
            InsertIntoListIf(supplements, Supplements.Computechnical, this.computechnicalCheckBox.Checked);
            InsertIntoListIf(supplements, Supplements.Legal, this.legalCheckBox.Checked);
            InsertIntoListIf(supplements, Supplements.Medical, this.medicalCheckBox.Checked);
            InsertIntoListIf(supplements, Supplements.Technical, this.technicalCheckBox.Checked);
            InsertIntoListIf(supplements, Supplements.Trade, this.tradeCheckBox.Checked);
            InsertIntoListIf(supplements, Supplements.Proverb, this.proverbCheckBox.Checked);

            // Assigns the list back through the setter on both paths, including when the same
            // instance was cleared and refilled.
            this.config.ActiveSupplements = supplements;

		}

        /// <summary>
        /// Adds p boxed as a Supplements value, the form that LoadSettings' Contains checks expect.
        /// </summary>
        private void InsertIntoListIf(IList l, Supplements p, bool condition)
        {
            if (condition) l.Add(p);
        }

		/// <summary>
		/// Saves before setting DialogResult, so a caller that sees OK gets a configuration that
		/// has already been updated.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
            SaveSettings();
			this.DialogResult = DialogResult.OK;
            Close();
		}

        /// <summary>
        /// Skips SaveSettings, so the dialog leaves the configuration untouched; the designer also
        /// gives this button DialogResult.Cancel.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
            Close();
		}

        /// <summary>
        /// LoadSettings sets only Checked and TranslateCaptions sets only Text, so the two calls do
        /// not overwrite each other.
        /// </summary>
        private void SupplementsForm_Load(object sender, System.EventArgs e)
		{
			LoadSettings();
			TranslateCaptions();
		}

        private void userDictChangeButton_Click(object sender, System.EventArgs e)
		{
            
		}

        /// <summary>
        /// When disposing, releases the designer's component container before the base form's own
        /// cleanup.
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

        #region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.okButton = new System.Windows.Forms.Button();
            this.supplementsBox = new System.Windows.Forms.GroupBox();
            this.proverbCheckBox = new System.Windows.Forms.CheckBox();
            this.tradeCheckBox = new System.Windows.Forms.CheckBox();
            this.technicalCheckBox = new System.Windows.Forms.CheckBox();
            this.legalCheckBox = new System.Windows.Forms.CheckBox();
            this.medicalCheckBox = new System.Windows.Forms.CheckBox();
            this.computechnicalCheckBox = new System.Windows.Forms.CheckBox();
            this.chemicalCheckBox = new System.Windows.Forms.CheckBox();
            this.userDictBox = new System.Windows.Forms.GroupBox();
            this.userDictChangeButton = new System.Windows.Forms.Button();
            this.userDictFileNameLabel = new System.Windows.Forms.Label();
            this.userDictEnabledBox = new System.Windows.Forms.CheckBox();
            this.userDictOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.mainWDBEnableCheckBox = new System.Windows.Forms.CheckBox();
            this.morphRecCheckBox = new System.Windows.Forms.CheckBox();
            this.strictnessCheckBox = new System.Windows.Forms.CheckBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.exactCheckBox = new System.Windows.Forms.CheckBox();
            this.supplementsBox.SuspendLayout();
            this.userDictBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(226, 220);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // supplementsBox
            // 
            this.supplementsBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.supplementsBox.Controls.Add(this.proverbCheckBox);
            this.supplementsBox.Controls.Add(this.tradeCheckBox);
            this.supplementsBox.Controls.Add(this.technicalCheckBox);
            this.supplementsBox.Controls.Add(this.legalCheckBox);
            this.supplementsBox.Controls.Add(this.medicalCheckBox);
            this.supplementsBox.Controls.Add(this.computechnicalCheckBox);
            this.supplementsBox.Controls.Add(this.chemicalCheckBox);
            this.supplementsBox.Location = new System.Drawing.Point(223, 12);
            this.supplementsBox.Name = "supplementsBox";
            this.supplementsBox.Padding = new System.Windows.Forms.Padding(20);
            this.supplementsBox.Size = new System.Drawing.Size(159, 202);
            this.supplementsBox.TabIndex = 4;
            this.supplementsBox.TabStop = false;
            this.supplementsBox.Text = "Active supplements";
            // 
            // proverbCheckBox
            // 
            this.proverbCheckBox.AutoSize = true;
            this.proverbCheckBox.Location = new System.Drawing.Point(23, 174);
            this.proverbCheckBox.Name = "proverbCheckBox";
            this.proverbCheckBox.Size = new System.Drawing.Size(68, 17);
            this.proverbCheckBox.TabIndex = 6;
            this.proverbCheckBox.Text = "Proverbs";
            this.proverbCheckBox.UseVisualStyleBackColor = true;
            // 
            // tradeCheckBox
            // 
            this.tradeCheckBox.AutoSize = true;
            this.tradeCheckBox.Location = new System.Drawing.Point(23, 151);
            this.tradeCheckBox.Name = "tradeCheckBox";
            this.tradeCheckBox.Size = new System.Drawing.Size(54, 17);
            this.tradeCheckBox.TabIndex = 5;
            this.tradeCheckBox.Text = "Trade";
            this.tradeCheckBox.UseVisualStyleBackColor = true;
            // 
            // technicalCheckBox
            // 
            this.technicalCheckBox.AutoSize = true;
            this.technicalCheckBox.Location = new System.Drawing.Point(23, 128);
            this.technicalCheckBox.Name = "technicalCheckBox";
            this.technicalCheckBox.Size = new System.Drawing.Size(73, 17);
            this.technicalCheckBox.TabIndex = 4;
            this.technicalCheckBox.Text = "Technical";
            this.technicalCheckBox.UseVisualStyleBackColor = true;
            // 
            // legalCheckBox
            // 
            this.legalCheckBox.AutoSize = true;
            this.legalCheckBox.Location = new System.Drawing.Point(23, 105);
            this.legalCheckBox.Name = "legalCheckBox";
            this.legalCheckBox.Size = new System.Drawing.Size(52, 17);
            this.legalCheckBox.TabIndex = 3;
            this.legalCheckBox.Text = "Legal";
            this.legalCheckBox.UseVisualStyleBackColor = true;
            // 
            // medicalCheckBox
            // 
            this.medicalCheckBox.AutoSize = true;
            this.medicalCheckBox.Location = new System.Drawing.Point(23, 82);
            this.medicalCheckBox.Name = "medicalCheckBox";
            this.medicalCheckBox.Size = new System.Drawing.Size(63, 17);
            this.medicalCheckBox.TabIndex = 2;
            this.medicalCheckBox.Text = "Medical";
            this.medicalCheckBox.UseVisualStyleBackColor = true;
            // 
            // computechnicalCheckBox
            // 
            this.computechnicalCheckBox.AutoSize = true;
            this.computechnicalCheckBox.Location = new System.Drawing.Point(23, 59);
            this.computechnicalCheckBox.Name = "computechnicalCheckBox";
            this.computechnicalCheckBox.Size = new System.Drawing.Size(102, 17);
            this.computechnicalCheckBox.TabIndex = 1;
            this.computechnicalCheckBox.Text = "Computechnical";
            this.computechnicalCheckBox.UseVisualStyleBackColor = true;
            // 
            // chemicalCheckBox
            // 
            this.chemicalCheckBox.AutoSize = true;
            this.chemicalCheckBox.Location = new System.Drawing.Point(23, 36);
            this.chemicalCheckBox.Name = "chemicalCheckBox";
            this.chemicalCheckBox.Size = new System.Drawing.Size(69, 17);
            this.chemicalCheckBox.TabIndex = 0;
            this.chemicalCheckBox.Text = "Chemical";
            this.chemicalCheckBox.UseVisualStyleBackColor = true;
            // 
            // userDictBox
            // 
            this.userDictBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.userDictBox.Controls.Add(this.userDictChangeButton);
            this.userDictBox.Controls.Add(this.userDictFileNameLabel);
            this.userDictBox.Controls.Add(this.userDictEnabledBox);
            this.userDictBox.Location = new System.Drawing.Point(12, 117);
            this.userDictBox.Name = "userDictBox";
            this.userDictBox.Size = new System.Drawing.Size(205, 97);
            this.userDictBox.TabIndex = 3;
            this.userDictBox.TabStop = false;
            this.userDictBox.Text = "User dictionary";
            // 
            // userDictChangeButton
            // 
            this.userDictChangeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.userDictChangeButton.Location = new System.Drawing.Point(124, 68);
            this.userDictChangeButton.Name = "userDictChangeButton";
            this.userDictChangeButton.Size = new System.Drawing.Size(75, 23);
            this.userDictChangeButton.TabIndex = 2;
            this.userDictChangeButton.Text = "Change";
            this.userDictChangeButton.UseVisualStyleBackColor = true;
            this.userDictChangeButton.Click += new System.EventHandler(this.userDictChangeButton_Click);
            // 
            // userDictFileNameLabel
            // 
            this.userDictFileNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.userDictFileNameLabel.AutoSize = true;
            this.userDictFileNameLabel.Location = new System.Drawing.Point(17, 24);
            this.userDictFileNameLabel.Name = "userDictFileNameLabel";
            this.userDictFileNameLabel.Size = new System.Drawing.Size(70, 13);
            this.userDictFileNameLabel.TabIndex = 0;
            this.userDictFileNameLabel.Text = "file name.udb";
            // 
            // userDictEnabledBox
            // 
            this.userDictEnabledBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.userDictEnabledBox.AutoSize = true;
            this.userDictEnabledBox.Location = new System.Drawing.Point(20, 46);
            this.userDictEnabledBox.Name = "userDictEnabledBox";
            this.userDictEnabledBox.Size = new System.Drawing.Size(59, 17);
            this.userDictEnabledBox.TabIndex = 1;
            this.userDictEnabledBox.Text = "Enable";
            this.userDictEnabledBox.UseVisualStyleBackColor = true;
            // 
            // userDictOpenFileDialog
            // 
            this.userDictOpenFileDialog.DefaultExt = "udb";
            this.userDictOpenFileDialog.Filter = "User dictionaries(*.udb)|*.udb|All Files(*.*)|*.*";
            // 
            // mainWDBEnableCheckBox
            // 
            this.mainWDBEnableCheckBox.AutoSize = true;
            this.mainWDBEnableCheckBox.Location = new System.Drawing.Point(32, 48);
            this.mainWDBEnableCheckBox.Name = "mainWDBEnableCheckBox";
            this.mainWDBEnableCheckBox.Size = new System.Drawing.Size(132, 17);
            this.mainWDBEnableCheckBox.TabIndex = 1;
            this.mainWDBEnableCheckBox.Text = "Enable main dictionary";
            this.mainWDBEnableCheckBox.UseVisualStyleBackColor = true;
            // 
            // morphRecCheckBox
            // 
            this.morphRecCheckBox.AutoSize = true;
            this.morphRecCheckBox.Location = new System.Drawing.Point(32, 71);
            this.morphRecCheckBox.Name = "morphRecCheckBox";
            this.morphRecCheckBox.Size = new System.Drawing.Size(135, 17);
            this.morphRecCheckBox.TabIndex = 2;
            this.morphRecCheckBox.Text = "Recognize Morphology";
            this.morphRecCheckBox.UseVisualStyleBackColor = true;
            // 
            // strictnessCheckBox
            // 
            this.strictnessCheckBox.AutoSize = true;
            this.strictnessCheckBox.Location = new System.Drawing.Point(32, 94);
            this.strictnessCheckBox.Name = "strictnessCheckBox";
            this.strictnessCheckBox.Size = new System.Drawing.Size(85, 17);
            this.strictnessCheckBox.TabIndex = 5;
            this.strictnessCheckBox.Text = "Search strict";
            this.strictnessCheckBox.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(307, 220);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 13;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // exactCheckBox
            // 
            this.exactCheckBox.AutoSize = true;
            this.exactCheckBox.Location = new System.Drawing.Point(136, 94);
            this.exactCheckBox.Name = "exactCheckBox";
            this.exactCheckBox.Size = new System.Drawing.Size(53, 17);
            this.exactCheckBox.TabIndex = 14;
            this.exactCheckBox.Text = "Exact";
            this.exactCheckBox.UseVisualStyleBackColor = true;
            // 
            // DictSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 255);
            this.Controls.Add(this.exactCheckBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.strictnessCheckBox);
            this.Controls.Add(this.morphRecCheckBox);
            this.Controls.Add(this.mainWDBEnableCheckBox);
            this.Controls.Add(this.userDictBox);
            this.Controls.Add(this.supplementsBox);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 280);
            this.Name = "DictSettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SupplementsForm";
            this.Load += new System.EventHandler(this.SupplementsForm_Load);
            this.supplementsBox.ResumeLayout(false);
            this.supplementsBox.PerformLayout();
            this.userDictBox.ResumeLayout(false);
            this.userDictBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
