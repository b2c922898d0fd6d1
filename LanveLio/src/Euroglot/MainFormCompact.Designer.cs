namespace LanveLio.Euroglot
{
    partial class MainFormCompact
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.surroundingsComboBox = new System.Windows.Forms.ComboBox();
            this.togglesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // surroundingsComboBox
            // 
            this.surroundingsComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.surroundingsComboBox.FormattingEnabled = true;
            this.surroundingsComboBox.Location = new System.Drawing.Point(287, 3);
            this.surroundingsComboBox.Name = "surroundingsComboBox";
            this.surroundingsComboBox.Size = new System.Drawing.Size(278, 21);
            this.surroundingsComboBox.TabIndex = 2;
            this.surroundingsComboBox.SelectionChangeCommitted += new System.EventHandler(this.surroundingsComboBox_SelectionChangeCommitted);
            // 
            // MainFormCompact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(592, 410);
            this.Name = "MainFormCompact";
            this.Text = "";
            this.togglesGroupBox.ResumeLayout(false);
            this.togglesGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox surroundingsComboBox;
    }
}
