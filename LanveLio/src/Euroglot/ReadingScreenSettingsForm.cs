/*
 * Lets the user edit the reading-screen options: always-on-top, the text box font, and the tooltip
 * font and colours. On Load the form fetches the shared configuration and resource library,
 * translates its captions and copies the stored values into working fields and preview controls.
 * The button handlers change only those fields and previews, and OK writes them back through
 * SaveSettings before closing, while Cancel closes without writing. If the configuration is null,
 * loading stops early and the designer captions and defaults stay in place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanveLio.Euroglot.Properties;
using LanveLio.Euroglot.Types;

namespace LanveLio.Euroglot
{
    internal partial class ReadingScreenSettingsForm : Form
    {
        /// <summary>
        /// Replaced by a translated resource in TranslateCaptions and then shown both in the
        /// example text box and in the tooltip preview.
        /// </summary>
        private String exampleText = "Example";
        protected Settings config;
        protected EuroglotLib library;
        private Font selectedTextBoxFont;
        private Font selectedTooltipFont;
        /// <summary>
        /// Both colour fields hold Color.Empty until LoadSettings fills them from config.
        /// </summary>
        private Color selectedTooltipBackColor;
        private Color selectedTooltipForeColor;

        public ReadingScreenSettingsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the stored options into working fields and the previews; nothing reaches config
        /// until SaveSettings, so Cancel discards every change made in the dialog.
        /// </summary>
        protected virtual void LoadSettings()
        {
            alwaysOnTopCheckBox.Checked = config.readingScreenTopMostToggle;
            selectedTextBoxFont = config.readingScreenFont;
            selectedTooltipFont = config.readingScreenTooltipFont;
            selectedTooltipBackColor = config.readingScreenTooltipBackColor;
            selectedTooltipForeColor = config.readingScreenTooltipForeColor;
            exampleTextBox.Font = selectedTextBoxFont;
            exampleReadingScreenToolTip.Font = selectedTooltipFont;
            exampleReadingScreenToolTip.BackColor = selectedTooltipBackColor;
            exampleReadingScreenToolTip.ForeColor = selectedTooltipForeColor;
        }

        protected virtual void SaveSettings()
        {
            config.readingScreenTopMostToggle = alwaysOnTopCheckBox.Checked;
            config.readingScreenTooltipForeColor = selectedTooltipForeColor;
            config.readingScreenTooltipBackColor = selectedTooltipBackColor;
            config.readingScreenTooltipFont = selectedTooltipFont;
            config.readingScreenFont = selectedTextBoxFont;
        }

        /// <summary>
        /// Passing true disables the text box font button and previews DefaultFont; false
        /// re-enables it and previews selectedTextBoxFont. selectedTextBoxFont itself is not
        /// changed either way.
        /// </summary>
        private void EnableTextBoxControls(bool p)
        {
            font2Button.Enabled = !p;
            if (p)
                exampleTextBox.Font = DefaultFont;
            else
                exampleTextBox.Font = selectedTextBoxFont;
        }

        private void TranslateCaptions()
        {
            // Leading '&' characters are trimmed from this caption only, because a form title
            // shows them literally instead of treating them as access-key markers.
            Text = library.GetResource("opties").TrimStart(new[] { '&' });
            cancelButton.Text = library.GetResource("annuleren");
            alwaysOnTopCheckBox.Text = library.GetResource("altijdboven");
            textBoxGroupBox.Text = library.GetResource("leesvenster");
            tooltipGroupBox.Text = library.GetResource("alleentooltipvertaling");
            fontButton.Text = library.GetResource("selecteerlettertype");
            font2Button.Text = library.GetResource("selecteerlettertype");
            defaultButton.Text = library.GetResource("systeeminstellingen");
            backgroundButton.Text = library.GetResource("achtergrondkleur");
            foregroundButton.Text = library.GetResource("lettertypekleur");
            // This must run before Load assigns exampleText to the example text box, or the
            // untranslated default would appear there.
            exampleText = library.GetResource("teksthierneerzetten");
        }


        private void backgroundButton_Click(object sender, EventArgs e)
        {
            // The single colour dialog is shared by both colour buttons, so it is seeded with the
            // preview's current colour each time it opens.
            this.tooltipColorDialog.Color = this.exampleReadingScreenToolTip.BackColor;
            var r = this.tooltipColorDialog.ShowDialog();
            if (r == DialogResult.OK)
            {
                selectedTooltipBackColor = tooltipColorDialog.Color;
                exampleReadingScreenToolTip.BackColor = selectedTooltipBackColor;
                ShowTooltip();
            }
        }

        private void foregroundButton_Click(object sender, EventArgs e)
        {
            this.tooltipColorDialog.Color = this.exampleReadingScreenToolTip.ForeColor;
            DialogResult r = tooltipColorDialog.ShowDialog();
            if (r == DialogResult.OK)
            {
                selectedTooltipForeColor = this.tooltipColorDialog.Color;
                exampleReadingScreenToolTip.ForeColor = selectedTooltipForeColor;
                ShowTooltip();
            }
        }

        /// <summary>
        /// The tooltip is hidden and then shown again at client offset (170, 180) relative to the
        /// form, so the preview appears again with the changed colour or font.
        /// </summary>
        private void ShowTooltip()
        {
            this.exampleReadingScreenToolTip.Hide(this);
            this.exampleReadingScreenToolTip.Show(exampleText, this, 170, 180);
        }


        private void fontButton_Click(object sender, EventArgs e)
        {
            // Kept so the selection and the preview can be restored if applying the chosen font
            // throws.
            var f2 = selectedTooltipFont;

            var f = new FontDialog();
            f.Font = exampleReadingScreenToolTip.Font;
            f.AllowScriptChange = false;
            f.AllowVerticalFonts = false;
            f.AllowSimulations = false;
            f.ShowEffects = false;
            // The dialog options here are the same as in font2Button_Click, so both font pickers
            // offer the same choices.
            f.ScriptsOnly = true;
            try
            {
                var r = f.ShowDialog();
                if (r == DialogResult.OK)
                {
                    selectedTooltipFont = f.Font;
                    exampleReadingScreenToolTip.Font = selectedTooltipFont;
                    ShowTooltip();
                }
            }
            catch (ArgumentException)
            {
                MessageBox.Show("An invalid font was selected and cannot be applied.");
                selectedTooltipFont = f2;
                exampleReadingScreenToolTip.Font = f2;
            }
            f.Dispose();
        }

        private void font2Button_Click(object sender, EventArgs e)
        {
            // Saved so the text box selection and preview can be put back if applying the new font
            // throws. Unlike the tooltip, the text box shows the font directly, so no re-show is
            // needed.
            var f2 = this.selectedTextBoxFont;

            var f = new FontDialog();
            f.Font = this.exampleTextBox.Font;
            f.AllowScriptChange = false;
            f.AllowVerticalFonts = false;
            f.AllowSimulations = false;
            f.ShowEffects = false;
            f.ScriptsOnly = true;
            try
            {
                var r = f.ShowDialog();
                if (r == DialogResult.OK)
                {
                    this.selectedTextBoxFont = f.Font;
                    this.exampleTextBox.Font = this.selectedTextBoxFont;
                }
            }
            catch (ArgumentException)
            {
                MessageBox.Show("An invalid font was selected and cannot be applied.");
                this.selectedTextBoxFont = f2;
                this.exampleTextBox.Font = f2;
            }
            f.Dispose();
        }


        private void alwaysOnTopCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Saving comes before closing, so the caller sees the updated config as soon as the
            // dialog returns OK.
            this.SaveSettings();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void ReadingScreenSettingsForm_Load(object sender, EventArgs e)
        {
            // config and library are read at load time, not in the constructor, so they stay null
            // until Load runs. TranslateCaptions and LoadSettings both depend on them.
            this.config = Euroglot.Configuration;
            this.library = Euroglot.Library;

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;

            // With no configuration the form skips translation and loading, so captions and
            // previews keep their designer values.
            if (this.config == null)
            {
                return;
            }

            TranslateCaptions();
            
            // Called after TranslateCaptions and before the example text is assigned, so the
            // preview shows the translated text in the stored font.
            this.LoadSettings();
            this.exampleTextBox.Text = this.exampleText;
        }

        /// <summary>
        /// Resets only the working fields, to the form's DefaultFont and the system Info and
        /// InfoText tooltip colours. These values reach config only if OK is then pressed.
        /// </summary>
        private void defaultButton_Click(object sender, EventArgs e)
        {
            this.selectedTextBoxFont = DefaultFont;
            this.selectedTooltipBackColor = Color.FromKnownColor(KnownColor.Info);
            this.selectedTooltipForeColor = Color.FromKnownColor(KnownColor.InfoText);
            this.selectedTooltipFont = DefaultFont;
        }
    }
}
