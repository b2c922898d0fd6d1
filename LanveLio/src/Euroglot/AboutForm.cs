/*
 * Shows an about dialog. It fills its labels from the library's resources and the registration
 * singleton, shows an expiry warning with purchase and reminder buttons, and scrolls a credits
 * text box upward inside a panel that clips it. The constructor builds the controls, then
 * translates captions and checks expiry, then starts a one-shot 1.5 second timer that hands over
 * to a 50 ms scroll timer. The purchase and licenses buttons close the dialog with OK and set a
 * flag that the caller reads through ShowPurchaseForm or ShowLicensesForm once the dialog has
 * returned.
 */
using System.Drawing;
using System.Windows.Forms;
using LanveLio.Euroglot.Types;
using System;
using Microsoft.Win32;

namespace LanveLio.Euroglot
{
	/// <summary>
	/// Summary description for AboutForm.
	/// </summary>
	public class AboutForm : Form
	{
		private System.ComponentModel.IContainer components;

		// Controls
		private Button okButton;
		private Label versionLabel;
		private PictureBox logoPictureBox;
		private Label titleLabel;
		private Label copyrightLabel;
		private TextBox creditsTextBox;
		private Panel creditsPanel;
		private LinkLabel websiteLinkLabel;
		private LinkLabel emailLinkLabel;
		private Label registeredByLabel;
		private Label expirationLabel;
		private Button remindButton;
		private Button licensesButton;
		private Button purchaseButton;

		// Members
		private LanveLio.Euroglot.Properties.Settings config;
		EuroglotLib library;
		Registration reg;
		/// <summary>
		/// Null until startScrollTimer first fires, so any code that touches it must check for
		/// null.
		/// </summary>
		System.Windows.Forms.Timer scrollTimer;
		System.Windows.Forms.Timer startScrollTimer;


		// Constructors
		public AboutForm()
		{
			library = Euroglot.Library;
			config = Euroglot.Configuration;
			reg = Registration.Instance();

			// Must run before TranslateCaptions, which writes into the controls created here.
			InitializeComponent();
			TranslateCaptions();

			// Fill labels
			string platform_bits = "32-bit";

			// The version word comes from the library's resources, and the rest is fixed text plus
			// the assembly's product version.
			versionLabel.Text = library.GetResource("WORD_VERSION") + " " + Application.ProductVersion + " corporate " + platform_bits + ".\n with Automatic module. ";
			titleLabel.Text = Euroglot.ProgramName;

			creditsTextBox.Text =
				"Euroglot\r\n" +
				"\r\n" +
				"\r\n" +
				"\r\n" +
				"\r\n" +
				"\r\n" +
				"Programming:\r\n" +
				"Pieter Aalbers\r\n" +
				"\r\n" +
				"Additional programming:\r\n" +
				"Tom Berends\r\n" +
				"Koen Daalman\r\n" +
				"Ruben Faber\r\n" +
				"Erik Gerritsen\r\n" +
				"Bas Hendriks\r\n" +
				"Daan Jansma\r\n" +
				"Sander Kooistra\r\n" +
				"Wim Lammers\r\n" +
				"\r\n" +
				"Grammar rules:\r\n" +
				"Tom Berends\r\n" +
				"Jan Molenaar\r\n" +
				"Eva Nijland\r\n" +
				"Ineke Oosterhof\r\n" + 
				"\r\n" +
				"Database coordinator:\r\n" +
				"Jan Molenaar\r\n" +
				"\r\n" +
				"Database contents:\r\n" +
                "Anna Brouwer, Peter Claassen\r\n" +
                "Marie Dekker, Sophie Evers\r\n" +
                "Linda Fokkema, Sandra Geurts-de Wit\r\n" + 
                "Carla Hoekstra, Monique van Ingen\r\n" +
                "Els Jacobs, Nina Kramer\r\n" +
                "Rita Lubbers, Kees Mulder\r\n" +
                "Wilma Nauta, Greet Otten\r\n" +
                "Hanneke Peters, Lotte Quint\r\n" +
                "Truus Reinders, Gerard Smit\r\n" +
                "Bea Tromp, Clara Uyl\r\n" +
                "Ilse van Veen, Lucia Moreno\r\n" +
                "Dina Wolters, Greta Schneider\r\n" +
                "Giulia van Zanten-Bianchi, Mirjam Aarts\r\n" +
                "Klaus Weber, Dirk Bakker\r\n" +
                "Paola Conti, Chiara Conti\r\n" +
                "Jacob Vermeulen, Pierre Lambert\r\n" +
                "Nadia Willems, Mark Timmer\r\n" +
                "Carlos Ortega Ruiz, Joyce Blok\r\n" +
                "Yvonne Kuipers, Ineke Oosterhof\r\n" +
                "Miriam Hof, Arjen Visser\r\n" +
                "Femke van der Berg, Rosa van Dam\r\n";

			// Overrides the designer height, and this height is the value scrollTimer_Tick
			// compares against to know when the text has left the panel.
			creditsTextBox.Size = new Size(328, 850);
			copyrightLabel.Text =
				"Copyright LanveLio B.V. ©  2006 - 2011";

			
			// With both set to the OK button, Enter and Escape each close the dialog.
			AcceptButton = okButton;
			CancelButton = okButton;

			// Set timers
			startScrollTimer = new System.Windows.Forms.Timer();
			// Delays scrolling so the credits first sit still for 1.5 seconds.
			startScrollTimer.Interval = 1500;
			startScrollTimer.Tick += new EventHandler(startScrollTimer_Tick);
			startScrollTimer.Start();

            // Always hidden here, after UpdateExpires has set the purchase and remind buttons; the
            // remind button sits at the same location.
            licensesButton.Visible = false;

		}
        private bool showLicensesForm = false;
        private bool showPurchaseForm = false;

        /// <summary>
        /// Read by the caller after the dialog closes; set only by licensesButton_Click.
        /// </summary>
        public bool ShowLicensesForm
        {
            get { return showLicensesForm; }
        }

        public bool ShowPurchaseForm
        {
            get { return showPurchaseForm; }
        }

		// Methods
		private void TranslateCaptions() {
			this.Text = library.GetResource("aboutTitle");
			purchaseButton.Text = library.GetResource("euroglot_kopen");
			remindButton.Text = library.GetResource("verloop_herinnering");
			licensesButton.Text = library.GetResource("licentiegegevens");

			// User name
			if (reg.LicenseeName == "") {
				registeredByLabel.Text = "";
			}
			else {
				registeredByLabel.Text = library.GetResource("geregistreerdDoor") + " " + reg.LicenseeName;
			}
			// Expiration date
			UpdateExpires();
		}


		private void UpdateExpires() {
			int expires = library.RegCodeExpires();
			int showdays = config.ShowExpiresDays;
			// Negative days means already expired, so purchase is offered and reminding makes no
			// sense.
			if (expires < 0) {
				expirationLabel.ForeColor = Color.FromKnownColor(KnownColor.Red);
				expirationLabel.Text = "Euroglot license has expired!";
				purchaseButton.Visible = true;
				remindButton.Visible = false;
			}
			else if (expires < showdays || expires < 7) {
				expirationLabel.ForeColor = Color.FromKnownColor(KnownColor.Red);
				expirationLabel.Text = "Euroglot license will expire in " + expires +
					(expires == 1 ? " day!" : " days!");
				purchaseButton.Visible = true;
				// At or below a threshold of 7 the warning can no longer be postponed, so the
				// remind button is hidden.
				remindButton.Visible = showdays > 7;
			}
			else {
				expirationLabel.Text = "";
				purchaseButton.Visible = false;
				remindButton.Visible = false;
			}
		}

		private void startScrollTimer_Tick(object sender, EventArgs e)
		{
			// One-shot: it stops itself and hands over to the 50 ms scroll timer, which moves the
			// text about 20 pixels per second.
			startScrollTimer.Stop();
			scrollTimer = new System.Windows.Forms.Timer();
			scrollTimer.Interval = 50;
			scrollTimer.Tick += new EventHandler(scrollTimer_Tick);
			scrollTimer.Start();
		}

		private void scrollTimer_Tick(object sender, EventArgs e)
		{
			Point p = creditsTextBox.Location;
			p.Y -= 1;
			// Wraps once the text has moved its full height above the panel. With a height of 850,
			// Y counts down from 37 to -850 and then jumps to the panel height (129), so the text
			// enters again from the bottom.
			if (Math.Abs(p.Y) == creditsTextBox.Height) {
				p.Y = creditsPanel.Height;
			}
			creditsTextBox.Location = p;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// The credits stop scrolling once the box is closed.
			startScrollTimer.Dispose();
			// scrollTimer exists only if the 1.5 second start delay elapsed before closing.
			if (scrollTimer != null)
				scrollTimer.Dispose();
			base.OnFormClosed(e);
		}


		private void websiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            System.Diagnostics.Process.Start("http://www.translator.example");
		}

		private void emailLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("mailto:info@translator.example");
		}

		private void remindButton_Click(object sender, EventArgs e) {
			// Sets the next warning threshold to a week before expiry, capped at 31 days. For
			// example, 40 days gives 31, then 24; 20 gives 13; 5 stays 5, so the warning still
			// shows because 5 < 7.
			int expires = library.RegCodeExpires();
			if (expires > 31) expires = 31;
			if (expires <= 31 && expires > 7) expires -= 7;
			config.ShowExpiresDays = expires;
			// Re-evaluates at once, so the warning and buttons reflect the new threshold.
			UpdateExpires();
		}

		private void licensesButton_Click(object sender, EventArgs e) {
			// The DialogResult and flag are set before Close so the caller sees OK together with
			// the requested follow-up form.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			showLicensesForm = true;
			Close();
		}

		private void purchaseButton_Click(object sender, EventArgs e) {
			DialogResult = System.Windows.Forms.DialogResult.OK;
			showPurchaseForm = true;
			Close();
		}


		// Windows Forms Designer code
		#region Windows Forms Designer code
		protected override void Dispose( bool disposing )
		{
			// Only on explicit disposal are the designer's components released; the timers are
			// disposed in OnFormClosed instead.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.okButton = new System.Windows.Forms.Button();
			this.versionLabel = new System.Windows.Forms.Label();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.titleLabel = new System.Windows.Forms.Label();
			this.copyrightLabel = new System.Windows.Forms.Label();
			this.creditsTextBox = new System.Windows.Forms.TextBox();
			this.creditsPanel = new System.Windows.Forms.Panel();
			this.websiteLinkLabel = new System.Windows.Forms.LinkLabel();
			this.emailLinkLabel = new System.Windows.Forms.LinkLabel();
			this.registeredByLabel = new System.Windows.Forms.Label();
			this.expirationLabel = new System.Windows.Forms.Label();
			this.remindButton = new System.Windows.Forms.Button();
			this.licensesButton = new System.Windows.Forms.Button();
			this.purchaseButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
			this.creditsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.Location = new System.Drawing.Point(273, 277);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// versionLabel
			// 
			this.versionLabel.AutoSize = true;
			this.versionLabel.Location = new System.Drawing.Point(143, 41);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(42, 13);
			this.versionLabel.TabIndex = 4;
			this.versionLabel.Text = "Version";
			// 
			// logoPictureBox
			// 
			this.logoPictureBox.Image = global::LanveLio.Euroglot.Properties.Resources.EuroglotLogo;
			this.logoPictureBox.Location = new System.Drawing.Point(12, 12);
			this.logoPictureBox.Name = "logoPictureBox";
			this.logoPictureBox.Size = new System.Drawing.Size(124, 90);
			this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.logoPictureBox.TabIndex = 2;
			this.logoPictureBox.TabStop = false;
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.titleLabel.Location = new System.Drawing.Point(142, 12);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(77, 20);
			this.titleLabel.TabIndex = 3;
			this.titleLabel.Text = "Euroglot";
			// 
			// copyrightLabel
			// 
			this.copyrightLabel.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
			this.copyrightLabel.AutoSize = true;
			this.copyrightLabel.Location = new System.Drawing.Point(9, 282);
			this.copyrightLabel.Name = "copyrightLabel";
			this.copyrightLabel.Size = new System.Drawing.Size(205, 13);
			this.copyrightLabel.TabIndex = 6;
			this.copyrightLabel.Text = "Copyright LanveLio B.V. ©  2006";
			// 
			// creditsTextBox
			// 
			this.creditsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.creditsTextBox.Cursor = System.Windows.Forms.Cursors.Default;
			this.creditsTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.creditsTextBox.Location = new System.Drawing.Point(0, 37);
			this.creditsTextBox.Multiline = true;
			this.creditsTextBox.Name = "creditsTextBox";
			this.creditsTextBox.ReadOnly = true;
			this.creditsTextBox.Size = new System.Drawing.Size(328, 728);
			this.creditsTextBox.TabIndex = 0;
			this.creditsTextBox.TabStop = false;
			this.creditsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// creditsPanel
			// 
			this.creditsPanel.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.creditsPanel.Controls.Add(this.creditsTextBox);
			this.creditsPanel.Location = new System.Drawing.Point(12, 135);
			this.creditsPanel.Name = "creditsPanel";
			this.creditsPanel.Size = new System.Drawing.Size(336, 129);
			this.creditsPanel.TabIndex = 5;
			// 
			// websiteLinkLabel
			// 
			this.websiteLinkLabel.AutoSize = true;
			this.websiteLinkLabel.Location = new System.Drawing.Point(143, 76);
			this.websiteLinkLabel.Name = "websiteLinkLabel";
			this.websiteLinkLabel.Size = new System.Drawing.Size(83, 13);
			this.websiteLinkLabel.TabIndex = 1;
			this.websiteLinkLabel.TabStop = true;
			this.websiteLinkLabel.Text = "www.translator.example";
			this.websiteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.websiteLinkLabel_LinkClicked);
			// 
			// emailLinkLabel
			// 
			this.emailLinkLabel.AutoSize = true;
			this.emailLinkLabel.Location = new System.Drawing.Point(143, 89);
			this.emailLinkLabel.Name = "emailLinkLabel";
			this.emailLinkLabel.Size = new System.Drawing.Size(84, 13);
			this.emailLinkLabel.TabIndex = 2;
			this.emailLinkLabel.TabStop = true;
			this.emailLinkLabel.Text = "info@translator.example";
			this.emailLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.emailLinkLabel_LinkClicked);
			// 
			// registeredByLabel
			// 
			this.registeredByLabel.AutoSize = true;
			this.registeredByLabel.Location = new System.Drawing.Point(143, 54);
			this.registeredByLabel.Name = "registeredByLabel";
			this.registeredByLabel.Size = new System.Drawing.Size(53, 13);
			this.registeredByLabel.TabIndex = 7;
			this.registeredByLabel.Text = "John Doe";
			// 
			// expirationLabel
			// 
			this.expirationLabel.AutoSize = true;
			this.expirationLabel.Location = new System.Drawing.Point(12, 110);
			this.expirationLabel.Name = "expirationLabel";
			this.expirationLabel.Size = new System.Drawing.Size(88, 13);
			this.expirationLabel.TabIndex = 8;
			this.expirationLabel.Text = "Euroglot expires?";
			// 
			// remindButton
			// 
			this.remindButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.remindButton.Location = new System.Drawing.Point(228, 105);
			this.remindButton.Name = "remindButton";
			this.remindButton.Size = new System.Drawing.Size(120, 23);
			this.remindButton.TabIndex = 9;
			this.remindButton.Text = "Remind me later.";
			this.remindButton.UseVisualStyleBackColor = true;
			this.remindButton.Visible = false;
			this.remindButton.Click += new System.EventHandler(this.remindButton_Click);
			// 
			// licensesButton
			// 
			this.licensesButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.licensesButton.Location = new System.Drawing.Point(228, 105);
			this.licensesButton.Name = "licensesButton";
			this.licensesButton.Size = new System.Drawing.Size(120, 23);
			this.licensesButton.TabIndex = 10;
			this.licensesButton.Text = "Licenses";
			this.licensesButton.UseVisualStyleBackColor = true;
			this.licensesButton.Click += new System.EventHandler(this.licensesButton_Click);
			// 
			// purchaseButton
			// 
			this.purchaseButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.purchaseButton.Location = new System.Drawing.Point(228, 79);
			this.purchaseButton.Name = "purchaseButton";
			this.purchaseButton.Size = new System.Drawing.Size(120, 23);
			this.purchaseButton.TabIndex = 55;
			this.purchaseButton.Text = "Purchase";
			this.purchaseButton.UseVisualStyleBackColor = true;
			this.purchaseButton.Click += new System.EventHandler(this.purchaseButton_Click);
			// 
			// AboutForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(360, 312);
			this.Controls.Add(this.purchaseButton);
			this.Controls.Add(this.licensesButton);
			this.Controls.Add(this.remindButton);
			this.Controls.Add(this.expirationLabel);
			this.Controls.Add(this.registeredByLabel);
			this.Controls.Add(this.emailLinkLabel);
			this.Controls.Add(this.websiteLinkLabel);
			this.Controls.Add(this.creditsPanel);
			this.Controls.Add(this.copyrightLabel);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.logoPictureBox);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About Euroglot";
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
			this.creditsPanel.ResumeLayout(false);
			this.creditsPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
