/*
 * Shows an embedded shop page for buying the licence, with a licence expiry warning below it. When
 * the website is reachable, the constructor builds the shop query from the main product, the
 * non-trial features, the screen language and the first host ID. When it is not, the page is
 * hidden and a no-connection message is shown instead. Navigation inside the embedded browser is
 * kept to shop and payment pages. Other links are cancelled, and the web or mail links among them
 * are opened by the system.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using LanveLio.Euroglot.Properties;

namespace LanveLio.Euroglot
{
    public class PurchaseForm : Form
    {
        private IContainer components = null;
        private Label expirationLabel;
        private Button okButton;
        private Panel productsPanel;
        private WebBrowser purchaseWebPage;
        private TextBox noInternetTextBox;

        private EuroglotLib library;
        private Settings config;
        private Registration reg;

		private List<ProductRow> activeRows;


        private class ProductRow
        {
            public Image productImage;
            public LinkLabel productText;
            public LinkLabel price;
            public Button buyNowButton;
            public string shopURL;
        }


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PurchaseForm));
            this.expirationLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.productsPanel = new System.Windows.Forms.Panel();
            this.noInternetTextBox = new System.Windows.Forms.TextBox();
            this.purchaseWebPage = new System.Windows.Forms.WebBrowser();
            this.productsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // expirationLabel
            // 
            this.expirationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.expirationLabel.AutoSize = true;
            this.expirationLabel.Location = new System.Drawing.Point(12, 414);
            this.expirationLabel.Name = "expirationLabel";
            this.expirationLabel.Size = new System.Drawing.Size(88, 13);
            this.expirationLabel.TabIndex = 10;
            this.expirationLabel.Text = "Euroglot expires?";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(537, 409);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 11;
            this.okButton.Text = "ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // productsPanel
            // 
            this.productsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.productsPanel.Controls.Add(this.noInternetTextBox);
            this.productsPanel.Controls.Add(this.purchaseWebPage);
            this.productsPanel.Location = new System.Drawing.Point(13, 12);
            this.productsPanel.Name = "productsPanel";
            this.productsPanel.Size = new System.Drawing.Size(599, 391);
            this.productsPanel.TabIndex = 12;
            // 
            // noInternetTextBox
            // 
            this.noInternetTextBox.AcceptsReturn = true;
            this.noInternetTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.noInternetTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.noInternetTextBox.Enabled = false;
            this.noInternetTextBox.Location = new System.Drawing.Point(20, 28);
            this.noInternetTextBox.Multiline = true;
            this.noInternetTextBox.Name = "noInternetTextBox";
            this.noInternetTextBox.Size = new System.Drawing.Size(538, 35);
            this.noInternetTextBox.TabIndex = 2;
            this.noInternetTextBox.Text = "There is no connection to the webserver of Euroglot.\r\nPlease check your internet connection.";
            this.noInternetTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // purchaseWebPage
            // 
            this.purchaseWebPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.purchaseWebPage.Location = new System.Drawing.Point(0, 0);
            this.purchaseWebPage.MinimumSize = new System.Drawing.Size(20, 20);
            this.purchaseWebPage.Name = "purchaseWebPage";
            this.purchaseWebPage.Size = new System.Drawing.Size(599, 391);
            this.purchaseWebPage.TabIndex = 0;
            this.purchaseWebPage.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.purchaseWebPage_Navigated);
            this.purchaseWebPage.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.purchaseWebPage_Navigating);
            // 
            // PurchaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 444);
            this.Controls.Add(this.productsPanel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.expirationLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "PurchaseForm";
            this.Text = "Purchase Euroglot";
            this.productsPanel.ResumeLayout(false);
            this.productsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        public PurchaseForm()
        {
            library = Euroglot.Library;
            config = Euroglot.Configuration;

            reg = Registration.Instance();

            InitializeComponent();
            TranslateCaptions();

            if (Euroglot.WebsiteConnectionPossible())
            {
                string purchaseURL =
                    "product=" + library.GetMainPlatformProduct();

                string language = "&language=" + config.ScreenLanguage;
                string hostids;

                // Only the first host ID is sent.
                hostids = "&hostid=" + library.GetHostIDs()[0];

                // extract features not ending with "_T"
                string features = "";
                // Features ending in "_T" are treated as trial features: they are left out of the
                // list and only noted.
                string[] featureArray = library.GetFeatures().Split(',');
                bool trialFeature = false;
                foreach (string feature in featureArray)
                {
                    if (feature.EndsWith("_T"))
                    {
                        trialFeature = true;
                    }
                    else
                    {
                        if (features.Length != 0)
                        {
                            features += ',';
                        }
                        features += feature;
                    }
                }
                features = "&features=" + features;
                // The product gets a trailing "T" only when every feature is a trial one.
                // "A_T,B_T" yields an empty list and a T suffix, while "A,B_T" yields features=A
                // and no T.
                if (trialFeature && features.Length == "&features=".Length)
                {
                    purchaseURL += "T";
                }

                purchaseWebPage.Visible = true;
                noInternetTextBox.Visible = false;
                string address = "http://www.appshop.example/appstore.php?" + purchaseURL + features + language + hostids;
                Navigate(address);
            }
            else
            {
                purchaseWebPage.Visible = false;
                noInternetTextBox.Visible = true;
            }
        }


        /// <summary>
        /// Periods in the no-connection message become line breaks, so each sentence sits on its
        /// own line of the multiline box. The expiry label is refreshed here too.
        /// </summary>
        private void TranslateCaptions()
        {
            Text = library.GetResource("euroglot_kopen");
            
            okButton.Text = library.GetResource("sluitenknop");
            noInternetTextBox.Text = library.GetResource("geen_verbinding").Replace(".", ".\n");

            UpdateExpires();
        }


        /// <summary>
        /// A negative day count means expired. From 0 to 30 days a red countdown is shown, with
        /// "day" singular only for 1; for example 5 gives "will expire in 5 days!". From 31 days on
        /// the label is emptied.
        /// </summary>
        private void UpdateExpires()
        {
            int days = library.RegCodeExpires();
            int showDays = config.ShowExpiresDays;

            if (days < 0)
            {
                expirationLabel.ForeColor = Color.FromKnownColor(KnownColor.Red);
                expirationLabel.Text = "Euroglot license has expired!";
            }
            else if (days < 31)
            {
                expirationLabel.ForeColor = Color.FromKnownColor(KnownColor.Red);
                expirationLabel.Text = "Euroglot license will expire in " + days.ToString() + (days == 1 ? " day!" : " days!");
            }
            else
            {
                expirationLabel.Text = "";
            }
        }


        private void Navigate (String address) 
        {
            if (String.IsNullOrEmpty(address)) return;
            if (address.Equals("about:blank")) return;
            if (!address.StartsWith("http://") &&
                !address.StartsWith("https://"))
            {
                address = "http://" + address;
            }
            try
            {
               purchaseWebPage.Navigate(new Uri(address));
            }
            catch (System.UriFormatException)
            {
                return;
            }
        } 

        private void purchaseWebPage_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
        }

        /// <summary>
        /// Shop pages stay in the embedded browser unless their URL contains "external", and so do
        /// pages on the payment host. Every other navigation is cancelled, and only http, https and
        /// mailto targets are then opened with the system's default handler; other schemes are
        /// dropped.
        /// </summary>
        private void purchaseWebPage_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string url = e.Url.AbsoluteUri;
            bool systemBrowser = true;
            if (url.StartsWith ("http://www.appshop.example/") && !url.Contains("external"))
            {
                systemBrowser = false;
            }
            if (url.IndexOf("icepay.eu") != -1)
            {
                systemBrowser = false;
            }

            if (systemBrowser)
            {
                e.Cancel = true;
                string scheme = e.Url.Scheme;
                if (scheme == Uri.UriSchemeHttp || scheme == Uri.UriSchemeHttps || scheme == Uri.UriSchemeMailto)
                {
                    System.Diagnostics.Process.Start(url);
                }
            }
        }


        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
