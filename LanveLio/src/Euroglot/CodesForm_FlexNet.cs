/*
 * Shows the license codes held by the Registration singleton in two read-only tables: active codes
 * in one, available codes in the other. It also shows an expiry warning based on the library's
 * remaining-day count and the configured reminder threshold. The constructor takes the shared
 * library, configuration and registration objects, builds the designer controls, fills both
 * tables, then applies resource captions, which ends by computing the expiry state. Each code
 * becomes one auto-sized table row. The purchase button closes the form with DialogResult OK and
 * raises ShowPurchaseForm for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanveLio.Euroglot.Types;
using LanveLio.Euroglot.Properties;
using LanveLio.Euroglot;

using Microsoft.Win32;

namespace LanveLio.Euroglot
{
    public partial class CodesForm_FlexNet : Form
    {
        EuroglotLib library = null;
        Properties.Settings config = null;
        Registration reg = null;


        /// <summary>
        /// One CodeRow per code, in the order the rows were added to the matching table.
        /// </summary>
        List<CodeRow> activeRows;
        List<CodeRow> availableRows;


        bool showPurchaseForm;
        bool codesChanged;


        public CodesForm_FlexNet()
        {
            library = Euroglot.Library;
            config = Euroglot.Configuration;
            reg = Registration.Instance();

            activeRows = new List<CodeRow>();
            availableRows = new List<CodeRow>();


            // InitializeComponent must run first: AcceptButton, CancelButton and FillPanels use
            // designer controls that are null until it has run.
            InitializeComponent();
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;


            setActiveLicenseButton.Enabled = false;
            releaseLicenseButton.Enabled = false;

            FillPanels();


            // Runs after FillPanels and ends with UpdateExpires, so the label and button
            // visibility reflect the current expiry once construction finishes.
            TranslateCaptions();
        }

        public bool ShowPurchaseForm { get { return showPurchaseForm; } }
        public bool CodesChanged { get { return codesChanged; } }


        private void TranslateCaptions()
        {
            // Captions come from the library by resource key and replace the designer text.
            this.Text = library.GetResource("licentiegegevens");
            okButton.Text = library.GetResource("sluitenknop");
            cancelButton.Text = library.GetResource("annuleren");
            purchaseButton.Text = library.GetResource("euroglot_kopen");
            remindButton.Text = library.GetResource("verloop_herinnering");

            UpdateExpires();
        }


        private void FillPanels()
        {
            // An empty collection leaves a table with only its designer header row.
            foreach (FlexNetCode c in reg.Codes)
            {
                AddActiveRow(c);
            }

            foreach (FlexNetCode c in reg.AvailableCodes)
            {
                AddAvailableRow(c);
            }
        }

        /// <summary>
        /// Builds a four-column row: feature name, expiry date, a node-bind checkbox and a trial
        /// checkbox, matching the active table's four columns.
        /// </summary>
        private void AddActiveRow(FlexNetCode code)
        {
            CodeRow row = new CodeRow();

            row.featureLabel = new CodeLabel();
            row.featureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11f);
            row.featureLabel.Text = code.FeatureText;
            row.featureLabel.TextAlign = ContentAlignment.MiddleLeft;
            row.featureLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;

            row.dateLabel = new CodeLabel();
            row.dateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
            row.dateLabel.Text = code.ExpireDate;
            row.dateLabel.TextAlign = ContentAlignment.MiddleLeft;
            row.dateLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;

            row.nodeBind = new CodeCheckBox();
            row.nodeBind.Checked = code.Binds;

            row.trialLock = new CodeCheckBox();
            row.trialLock.Checked = code.IsTrial;
            row.nodeBind.Anchor = AnchorStyles.Right;

            activeRows.Add(row);

            // The designer creates the table with RowCount 1, holding the header in row 0. The
            // first code raises RowCount to 2 and is placed at index 2 - 1 = 1, directly under the
            // header.
            activeCodesLayoutPanel.RowCount += 1;
            activeCodesLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            activeCodesLayoutPanel.Controls.Add(row.featureLabel, 0, activeCodesLayoutPanel.RowCount - 1);
            activeCodesLayoutPanel.Controls.Add(row.dateLabel, 1, activeCodesLayoutPanel.RowCount - 1);
            activeCodesLayoutPanel.Controls.Add(row.nodeBind, 2, activeCodesLayoutPanel.RowCount - 1);
            activeCodesLayoutPanel.Controls.Add(row.trialLock, 3, activeCodesLayoutPanel.RowCount - 1);

        }

        /// <summary>
        /// Same as AddActiveRow but with no trial checkbox, because the available table has three
        /// columns; trialLock stays null in these rows.
        /// </summary>
        private void AddAvailableRow(FlexNetCode code)
        {
            CodeRow row = new CodeRow();

            row.featureLabel = new CodeLabel();
            row.featureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11f);
            row.featureLabel.Text = code.FeatureText;
            row.featureLabel.TextAlign = ContentAlignment.MiddleLeft;
            row.featureLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;

            row.dateLabel = new CodeLabel();
            row.dateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
            row.dateLabel.Text = code.ExpireDate;
            row.dateLabel.TextAlign = ContentAlignment.MiddleLeft;
            row.dateLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;

            row.nodeBind = new CodeCheckBox();
            row.nodeBind.Checked = code.Binds;

            row.nodeBind.Anchor = AnchorStyles.Right;


            availableRows.Add(row);

            availableCodesLayoutPanel.RowCount += 1;
            availableCodesLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            availableCodesLayoutPanel.Controls.Add(row.featureLabel, 0, availableCodesLayoutPanel.RowCount - 1);
            availableCodesLayoutPanel.Controls.Add(row.dateLabel, 1, availableCodesLayoutPanel.RowCount - 1);
            availableCodesLayoutPanel.Controls.Add(row.nodeBind, 2, availableCodesLayoutPanel.RowCount - 1);
        }

        /// <summary>
        /// Example with showDays 3: expires 5 fails 5 &lt; 3 but passes 5 &lt; 7, so the warning
        /// shows and remind stays hidden because showDays is not above 7. With showDays 30 and
        /// expires 20 the warning and the remind button both show. With showDays 7 and expires 10
        /// the label is cleared.
        /// </summary>
        private void UpdateExpires()
        {
            int expires = library.RegCodeExpires();
            int showDays = config.ShowExpiresDays;

            // A negative day count means the license has already expired, so only purchase is
            // offered.
            if (expires < 0)
            {
                expirationLabel.ForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Red);
                expirationLabel.Text = "Euroglot license has expired!";
                purchaseButton.Visible = true;
                remindButton.Visible = false;
            }
            else if (expires < showDays || expires < 7)
            {
                expirationLabel.ForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Red);
                expirationLabel.Text = "Euroglot license will expire in "
                    + expires.ToString() + (expires == 1 ? " day!" : " days!");
                purchaseButton.Visible = true;
                remindButton.Visible = (showDays > 7 ? true : false);
            }
            else
            {
                expirationLabel.Text = "";
                purchaseButton.Visible = false;
                remindButton.Visible = false;
            }
        }

        private void SaveRegChanges()
        {
        }

        private void CodesForm_FlexNet_Load(object sender, EventArgs e)
        {

        }
        private void okButton_Click(object sender, EventArgs e)
        {
            SaveRegChanges();
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Lowers the threshold so the warning hides until the license is nearer expiry. Example:
        /// expires 40 is clamped to 31, then 24 is stored; 40 &lt; 24 and 40 &lt; 7 both fail, so
        /// the warning hides. Expires 20 stores 13, which also hides it. Counts of 7 or below are
        /// stored unchanged and the 7-day rule keeps the warning up.
        /// </summary>
        private void remindButton_Click(object sender, EventArgs e)
        {
            int expires = library.RegCodeExpires();
            if (expires > 31)
            {
                expires = 31;
            }

            if (expires <= 31 && expires > 7)
            {
                expires -= 7;
            }

            config.ShowExpiresDays = expires;

            UpdateExpires();
        }

        /// <summary>
        /// The caller checks ShowPurchaseForm after the dialog closes to decide whether to open the
        /// purchase flow.
        /// </summary>
        private void purchaseButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            showPurchaseForm = true;
            Close();
        }


        private class CodeLabel : Label
        {
            public CodeLabel() : base() { }
        }

        /// <summary>
        /// Disabled on construction, so these checkboxes only show a code's flags and cannot be
        /// toggled.
        /// </summary>
        private class CodeCheckBox : CheckBox
        {
            internal CodeCheckBox()
                : base()
            {
                this.Enabled = false;
            }
        }

        /// <summary>
        /// Holds the controls of one table row so they can be kept together in activeRows or
        /// availableRows.
        /// </summary>
        private class CodeRow
        {
            public CodeLabel featureLabel;
            public CodeLabel dateLabel;
            public CodeCheckBox nodeBind;
            public CodeCheckBox trialLock;
        }

        private void setActiveLicenseButton_Click(object sender, EventArgs e)
        {
        }

        private void releaseLicenseButton_Click(object sender, EventArgs e)
        {
        }


    }
}
