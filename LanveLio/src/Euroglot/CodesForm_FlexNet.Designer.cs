namespace LanveLio.Euroglot
{
    partial class CodesForm_FlexNet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodesForm_FlexNet));
            this.licensesSplitContainer = new System.Windows.Forms.SplitContainer();
            this.availableLicensesPanel = new System.Windows.Forms.Panel();
            this.availableCodesLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.availableDateLabel = new System.Windows.Forms.Label();
            this.availableFeatureNameLabel = new System.Windows.Forms.Label();
            this.availableNodeLockLabel = new System.Windows.Forms.Label();
            this.setActiveLicenseButton = new System.Windows.Forms.Button();
            this.availableLicensesLabel = new System.Windows.Forms.Label();
            this.activeLicensesPanel = new System.Windows.Forms.Panel();
            this.activeCodesLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.activeDateLabel = new System.Windows.Forms.Label();
            this.activeFeatureNameLabel = new System.Windows.Forms.Label();
            this.activeNodeLockLabel = new System.Windows.Forms.Label();
            this.activeTrialLabel = new System.Windows.Forms.Label();
            this.activeLicensesLabel = new System.Windows.Forms.Label();
            this.releaseLicenseButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.expirationLabel = new System.Windows.Forms.Label();
            this.remindButton = new System.Windows.Forms.Button();
            this.purchaseButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.licensesSplitContainer.Panel1.SuspendLayout();
            this.licensesSplitContainer.Panel2.SuspendLayout();
            this.licensesSplitContainer.SuspendLayout();
            this.availableLicensesPanel.SuspendLayout();
            this.availableCodesLayoutPanel.SuspendLayout();
            this.activeLicensesPanel.SuspendLayout();
            this.activeCodesLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // licensesSplitContainer
            // 
            this.licensesSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.licensesSplitContainer.Location = new System.Drawing.Point(2, 2);
            this.licensesSplitContainer.Name = "licensesSplitContainer";
            this.licensesSplitContainer.Panel1.Controls.Add(this.availableLicensesPanel);
            this.licensesSplitContainer.Panel1.Controls.Add(this.setActiveLicenseButton);
            this.licensesSplitContainer.Panel1.Controls.Add(this.availableLicensesLabel);
            this.licensesSplitContainer.Panel2.Controls.Add(this.activeLicensesPanel);
            this.licensesSplitContainer.Panel2.Controls.Add(this.activeLicensesLabel);
            this.licensesSplitContainer.Panel2.Controls.Add(this.releaseLicenseButton);
            this.licensesSplitContainer.Size = new System.Drawing.Size(581, 243);
            this.licensesSplitContainer.SplitterDistance = 287;
            this.licensesSplitContainer.TabIndex = 0;
            // 
            // availableLicensesPanel
            // 
            this.availableLicensesPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.availableLicensesPanel.AutoScroll = true;
            this.availableLicensesPanel.BackColor = System.Drawing.SystemColors.Window;
            this.availableLicensesPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.availableLicensesPanel.Controls.Add(this.availableCodesLayoutPanel);
            this.availableLicensesPanel.Location = new System.Drawing.Point(3, 23);
            this.availableLicensesPanel.Name = "availableLicensesPanel";
            this.availableLicensesPanel.Size = new System.Drawing.Size(241, 220);
            this.availableLicensesPanel.TabIndex = 55;
            // 
            // availableCodesLayoutPanel
            // 
            this.availableCodesLayoutPanel.AutoSize = true;
            this.availableCodesLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.availableCodesLayoutPanel.BackColor = System.Drawing.SystemColors.Control;
            this.availableCodesLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.availableCodesLayoutPanel.ColumnCount = 3;
            this.availableCodesLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.availableCodesLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.availableCodesLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.availableCodesLayoutPanel.Controls.Add(this.availableDateLabel, 0, 0);
            this.availableCodesLayoutPanel.Controls.Add(this.availableFeatureNameLabel, 0, 0);
            this.availableCodesLayoutPanel.Controls.Add(this.availableNodeLockLabel, 1, 0);
            this.availableCodesLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.availableCodesLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.availableCodesLayoutPanel.Name = "availableCodesLayoutPanel";
            this.availableCodesLayoutPanel.RowCount = 1;
            this.availableCodesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.availableCodesLayoutPanel.Size = new System.Drawing.Size(237, 17);
            this.availableCodesLayoutPanel.TabIndex = 4;
            // 
            // availableDateLabel
            // 
            this.availableDateLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.availableDateLabel.AutoSize = true;
            this.availableDateLabel.Location = new System.Drawing.Point(116, 2);
            this.availableDateLabel.Name = "availableDateLabel";
            this.availableDateLabel.Size = new System.Drawing.Size(30, 13);
            this.availableDateLabel.TabIndex = 3;
            this.availableDateLabel.Text = "Date";
            // 
            // availableFeatureNameLabel
            // 
            this.availableFeatureNameLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.availableFeatureNameLabel.AutoSize = true;
            this.availableFeatureNameLabel.Location = new System.Drawing.Point(8, 2);
            this.availableFeatureNameLabel.Name = "availableFeatureNameLabel";
            this.availableFeatureNameLabel.Size = new System.Drawing.Size(72, 13);
            this.availableFeatureNameLabel.TabIndex = 1;
            this.availableFeatureNameLabel.Text = "Feature name";
            // 
            // availableNodeLockLabel
            // 
            this.availableNodeLockLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.availableNodeLockLabel.AutoSize = true;
            this.availableNodeLockLabel.Location = new System.Drawing.Point(187, 2);
            this.availableNodeLockLabel.Name = "availableNodeLockLabel";
            this.availableNodeLockLabel.Size = new System.Drawing.Size(36, 13);
            this.availableNodeLockLabel.TabIndex = 2;
            this.availableNodeLockLabel.Text = "Locks";
            // 
            // setActiveLicenseButton
            // 
            this.setActiveLicenseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.setActiveLicenseButton.Image = global::LanveLio.Euroglot.Properties.Resources.ArrowForward;
            this.setActiveLicenseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.setActiveLicenseButton.Location = new System.Drawing.Point(250, 217);
            this.setActiveLicenseButton.Name = "setActiveLicenseButton";
            this.setActiveLicenseButton.Size = new System.Drawing.Size(34, 23);
            this.setActiveLicenseButton.TabIndex = 54;
            this.setActiveLicenseButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.setActiveLicenseButton.UseVisualStyleBackColor = true;
            this.setActiveLicenseButton.Click += new System.EventHandler(this.setActiveLicenseButton_Click);
            // 
            // availableLicensesLabel
            // 
            this.availableLicensesLabel.AutoSize = true;
            this.availableLicensesLabel.Location = new System.Drawing.Point(3, 7);
            this.availableLicensesLabel.Name = "availableLicensesLabel";
            this.availableLicensesLabel.Size = new System.Drawing.Size(91, 13);
            this.availableLicensesLabel.TabIndex = 0;
            this.availableLicensesLabel.Text = "Available licenses";
            // 
            // activeLicensesPanel
            // 
            this.activeLicensesPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.activeLicensesPanel.AutoScroll = true;
            this.activeLicensesPanel.BackColor = System.Drawing.SystemColors.Window;
            this.activeLicensesPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.activeLicensesPanel.Controls.Add(this.activeCodesLayoutPanel);
            this.activeLicensesPanel.Location = new System.Drawing.Point(43, 23);
            this.activeLicensesPanel.Name = "activeLicensesPanel";
            this.activeLicensesPanel.Size = new System.Drawing.Size(244, 220);
            this.activeLicensesPanel.TabIndex = 54;
            // 
            // activeCodesLayoutPanel
            // 
            this.activeCodesLayoutPanel.AutoSize = true;
            this.activeCodesLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.activeCodesLayoutPanel.BackColor = System.Drawing.SystemColors.Control;
            this.activeCodesLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.activeCodesLayoutPanel.ColumnCount = 4;
            this.activeCodesLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.activeCodesLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.activeCodesLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.activeCodesLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.activeCodesLayoutPanel.Controls.Add(this.activeDateLabel, 1, 0);
            this.activeCodesLayoutPanel.Controls.Add(this.activeFeatureNameLabel, 0, 0);
            this.activeCodesLayoutPanel.Controls.Add(this.activeNodeLockLabel, 2, 0);
            this.activeCodesLayoutPanel.Controls.Add(this.activeTrialLabel, 3, 0);
            this.activeCodesLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.activeCodesLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.activeCodesLayoutPanel.Name = "activeCodesLayoutPanel";
            this.activeCodesLayoutPanel.RowCount = 1;
            this.activeCodesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.activeCodesLayoutPanel.Size = new System.Drawing.Size(240, 17);
            this.activeCodesLayoutPanel.TabIndex = 5;
            // 
            // activeDateLabel
            // 
            this.activeDateLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.activeDateLabel.AutoSize = true;
            this.activeDateLabel.Location = new System.Drawing.Point(115, 2);
            this.activeDateLabel.Name = "activeDateLabel";
            this.activeDateLabel.Size = new System.Drawing.Size(30, 13);
            this.activeDateLabel.TabIndex = 4;
            this.activeDateLabel.Text = "Date";
            // 
            // activeFeatureNameLabel
            // 
            this.activeFeatureNameLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.activeFeatureNameLabel.AutoSize = true;
            this.activeFeatureNameLabel.Location = new System.Drawing.Point(8, 2);
            this.activeFeatureNameLabel.Name = "activeFeatureNameLabel";
            this.activeFeatureNameLabel.Size = new System.Drawing.Size(72, 13);
            this.activeFeatureNameLabel.TabIndex = 1;
            this.activeFeatureNameLabel.Text = "Feature name";
            // 
            // activeNodeLockLabel
            // 
            this.activeNodeLockLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.activeNodeLockLabel.AutoSize = true;
            this.activeNodeLockLabel.Location = new System.Drawing.Point(177, 2);
            this.activeNodeLockLabel.Name = "activeNodeLockLabel";
            this.activeNodeLockLabel.Size = new System.Drawing.Size(19, 13);
            this.activeNodeLockLabel.TabIndex = 2;
            this.activeNodeLockLabel.Text = "Lk";
            // 
            // activeTrialLabel
            // 
            this.activeTrialLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.activeTrialLabel.AutoSize = true;
            this.activeTrialLabel.Location = new System.Drawing.Point(211, 2);
            this.activeTrialLabel.Name = "activeTrialLabel";
            this.activeTrialLabel.Size = new System.Drawing.Size(17, 13);
            this.activeTrialLabel.TabIndex = 3;
            this.activeTrialLabel.Text = "Tr";
            // 
            // activeLicensesLabel
            // 
            this.activeLicensesLabel.AutoSize = true;
            this.activeLicensesLabel.Location = new System.Drawing.Point(3, 7);
            this.activeLicensesLabel.Name = "activeLicensesLabel";
            this.activeLicensesLabel.Size = new System.Drawing.Size(78, 13);
            this.activeLicensesLabel.TabIndex = 0;
            this.activeLicensesLabel.Text = "Active licenses";
            // 
            // releaseLicenseButton
            // 
            this.releaseLicenseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.releaseLicenseButton.Image = global::LanveLio.Euroglot.Properties.Resources.ArrowBack;
            this.releaseLicenseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.releaseLicenseButton.Location = new System.Drawing.Point(3, 217);
            this.releaseLicenseButton.Name = "releaseLicenseButton";
            this.releaseLicenseButton.Size = new System.Drawing.Size(34, 23);
            this.releaseLicenseButton.TabIndex = 53;
            this.releaseLicenseButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.releaseLicenseButton.UseVisualStyleBackColor = true;
            this.releaseLicenseButton.Click += new System.EventHandler(this.releaseLicenseButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(416, 254);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // expirationLabel
            // 
            this.expirationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.expirationLabel.AutoSize = true;
            this.expirationLabel.Location = new System.Drawing.Point(12, 248);
            this.expirationLabel.Name = "expirationLabel";
            this.expirationLabel.Size = new System.Drawing.Size(88, 13);
            this.expirationLabel.TabIndex = 9;
            this.expirationLabel.Text = "Euroglot expires?";
            // 
            // remindButton
            // 
            this.remindButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.remindButton.Location = new System.Drawing.Point(134, 264);
            this.remindButton.Name = "remindButton";
            this.remindButton.Size = new System.Drawing.Size(120, 23);
            this.remindButton.TabIndex = 55;
            this.remindButton.Text = "Remind me later.";
            this.remindButton.UseVisualStyleBackColor = true;
            this.remindButton.Visible = false;
            this.remindButton.Click += new System.EventHandler(this.remindButton_Click);
            // 
            // purchaseButton
            // 
            this.purchaseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.purchaseButton.Location = new System.Drawing.Point(8, 264);
            this.purchaseButton.Name = "purchaseButton";
            this.purchaseButton.Size = new System.Drawing.Size(120, 23);
            this.purchaseButton.TabIndex = 54;
            this.purchaseButton.Text = "Purchase";
            this.purchaseButton.UseVisualStyleBackColor = true;
            this.purchaseButton.Click += new System.EventHandler(this.purchaseButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(497, 254);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // CodesForm_FlexNet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 289);
            this.Controls.Add(this.purchaseButton);
            this.Controls.Add(this.remindButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.expirationLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.licensesSplitContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 325);
            this.Name = "CodesForm_FlexNet";
            this.ShowIcon = false;
            this.Text = "CodesForm_FlexNet";
            this.Load += new System.EventHandler(this.CodesForm_FlexNet_Load);
            this.licensesSplitContainer.Panel1.ResumeLayout(false);
            this.licensesSplitContainer.Panel1.PerformLayout();
            this.licensesSplitContainer.Panel2.ResumeLayout(false);
            this.licensesSplitContainer.Panel2.PerformLayout();
            this.licensesSplitContainer.ResumeLayout(false);
            this.availableLicensesPanel.ResumeLayout(false);
            this.availableLicensesPanel.PerformLayout();
            this.availableCodesLayoutPanel.ResumeLayout(false);
            this.availableCodesLayoutPanel.PerformLayout();
            this.activeLicensesPanel.ResumeLayout(false);
            this.activeLicensesPanel.PerformLayout();
            this.activeCodesLayoutPanel.ResumeLayout(false);
            this.activeCodesLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.SplitContainer licensesSplitContainer;
        private System.Windows.Forms.Label availableLicensesLabel;
        private System.Windows.Forms.Label activeLicensesLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button setActiveLicenseButton;
        private System.Windows.Forms.Button releaseLicenseButton;
        private System.Windows.Forms.Label expirationLabel;
        private System.Windows.Forms.Button remindButton;
        private System.Windows.Forms.Button purchaseButton;
        private System.Windows.Forms.Panel availableLicensesPanel;
        private System.Windows.Forms.Panel activeLicensesPanel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TableLayoutPanel availableCodesLayoutPanel;
        private System.Windows.Forms.Label availableFeatureNameLabel;
        private System.Windows.Forms.Label availableNodeLockLabel;
        private System.Windows.Forms.TableLayoutPanel activeCodesLayoutPanel;
        private System.Windows.Forms.Label activeFeatureNameLabel;
        private System.Windows.Forms.Label activeNodeLockLabel;
        private System.Windows.Forms.Label activeTrialLabel;
        private System.Windows.Forms.Label availableDateLabel;
        private System.Windows.Forms.Label activeDateLabel;
    }
}
