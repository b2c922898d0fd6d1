using System.ComponentModel;
using System.Windows.Forms;

namespace LanveLio.Euroglot
{
    partial class ReadingScreenSettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private CheckBox alwaysOnTopCheckBox;
        private GroupBox tooltipGroupBox;
        private ColorDialog tooltipColorDialog;
        private Button backgroundButton;
        private Button fontButton;
       private ReadingScreenToolTip exampleReadingScreenToolTip;
       protected Button okButton;
       protected Button cancelButton;
       private GroupBox textBoxGroupBox;
       private Button font2Button;
       private RichTextBox exampleTextBox;
       private Button foregroundButton;
       private Button defaultButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
           this.components = new System.ComponentModel.Container();
           this.alwaysOnTopCheckBox = new System.Windows.Forms.CheckBox();
           this.tooltipGroupBox = new System.Windows.Forms.GroupBox();
           this.foregroundButton = new System.Windows.Forms.Button();
           this.backgroundButton = new System.Windows.Forms.Button();
           this.fontButton = new System.Windows.Forms.Button();
           this.tooltipColorDialog = new System.Windows.Forms.ColorDialog();
           this.okButton = new System.Windows.Forms.Button();
           this.cancelButton = new System.Windows.Forms.Button();
           this.textBoxGroupBox = new System.Windows.Forms.GroupBox();
           this.exampleTextBox = new System.Windows.Forms.RichTextBox();
           this.font2Button = new System.Windows.Forms.Button();
           this.exampleReadingScreenToolTip = new LanveLio.Euroglot.ReadingScreenToolTip(this.components);
           this.defaultButton = new System.Windows.Forms.Button();
           this.tooltipGroupBox.SuspendLayout();
           this.textBoxGroupBox.SuspendLayout();
           this.SuspendLayout();
           // 
           // alwaysOnTopCheckBox
           // 
           this.alwaysOnTopCheckBox.AutoSize = true;
           this.alwaysOnTopCheckBox.Location = new System.Drawing.Point(12, 12);
           this.alwaysOnTopCheckBox.Name = "alwaysOnTopCheckBox";
           this.alwaysOnTopCheckBox.Size = new System.Drawing.Size(92, 17);
           this.alwaysOnTopCheckBox.TabIndex = 0;
           this.alwaysOnTopCheckBox.Text = "Always on top";
           this.alwaysOnTopCheckBox.UseVisualStyleBackColor = true;
           this.alwaysOnTopCheckBox.CheckedChanged += new System.EventHandler(this.alwaysOnTopCheckBox_CheckedChanged);
           // 
           // tooltipGroupBox
           // 
           this.tooltipGroupBox.Controls.Add(this.foregroundButton);
           this.tooltipGroupBox.Controls.Add(this.backgroundButton);
           this.tooltipGroupBox.Controls.Add(this.fontButton);
           this.tooltipGroupBox.Location = new System.Drawing.Point(12, 110);
           this.tooltipGroupBox.Name = "tooltipGroupBox";
           this.tooltipGroupBox.Size = new System.Drawing.Size(360, 92);
           this.tooltipGroupBox.TabIndex = 1;
           this.tooltipGroupBox.TabStop = false;
           this.tooltipGroupBox.Text = "Tooltip";
           // 
           // foregroundButton
           // 
           this.foregroundButton.AutoSize = true;
           this.foregroundButton.Location = new System.Drawing.Point(106, 19);
           this.foregroundButton.Name = "foregroundButton";
           this.foregroundButton.Size = new System.Drawing.Size(94, 23);
           this.foregroundButton.TabIndex = 12;
           this.foregroundButton.Text = "Set Foreground";
           this.foregroundButton.UseVisualStyleBackColor = true;
           this.foregroundButton.Click += new System.EventHandler(this.foregroundButton_Click);
           // 
           // backgroundButton
           // 
           this.backgroundButton.AutoSize = true;
           this.backgroundButton.Location = new System.Drawing.Point(6, 19);
           this.backgroundButton.Name = "backgroundButton";
           this.backgroundButton.Size = new System.Drawing.Size(94, 23);
           this.backgroundButton.TabIndex = 10;
           this.backgroundButton.Text = "Set Background";
           this.backgroundButton.UseVisualStyleBackColor = true;
           this.backgroundButton.Click += new System.EventHandler(this.backgroundButton_Click);
           // 
           // fontButton
           // 
           this.fontButton.AutoSize = true;
           this.fontButton.Location = new System.Drawing.Point(6, 48);
           this.fontButton.Name = "fontButton";
           this.fontButton.Size = new System.Drawing.Size(94, 23);
           this.fontButton.TabIndex = 9;
           this.fontButton.Text = "Set Font";
           this.fontButton.UseVisualStyleBackColor = true;
           this.fontButton.Click += new System.EventHandler(this.fontButton_Click);
           // 
           // okButton
           // 
           this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
           this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
           this.okButton.Location = new System.Drawing.Point(226, 219);
           this.okButton.Name = "okButton";
           this.okButton.Size = new System.Drawing.Size(75, 23);
           this.okButton.TabIndex = 11;
           this.okButton.Text = "OK";
           this.okButton.UseVisualStyleBackColor = true;
           this.okButton.Click += new System.EventHandler(this.okButton_Click);
           // 
           // cancelButton
           // 
           this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
           this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
           this.cancelButton.Location = new System.Drawing.Point(307, 219);
           this.cancelButton.Name = "cancelButton";
           this.cancelButton.Size = new System.Drawing.Size(75, 23);
           this.cancelButton.TabIndex = 12;
           this.cancelButton.Text = "Cancel";
           this.cancelButton.UseVisualStyleBackColor = true;
           this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
           // 
           // textBoxGroupBox
           // 
           this.textBoxGroupBox.Controls.Add(this.exampleTextBox);
           this.textBoxGroupBox.Controls.Add(this.font2Button);
           this.textBoxGroupBox.Location = new System.Drawing.Point(12, 36);
           this.textBoxGroupBox.Name = "textBoxGroupBox";
           this.textBoxGroupBox.Size = new System.Drawing.Size(360, 68);
           this.textBoxGroupBox.TabIndex = 13;
           this.textBoxGroupBox.TabStop = false;
           this.textBoxGroupBox.Text = "Text box";
           // 
           // exampleTextBox
           // 
           this.exampleTextBox.Location = new System.Drawing.Point(119, 11);
           this.exampleTextBox.Name = "exampleTextBox";
           this.exampleTextBox.Size = new System.Drawing.Size(235, 31);
           this.exampleTextBox.TabIndex = 11;
           this.exampleTextBox.Text = "";
           // 
           // font2Button
           // 
           this.font2Button.AutoSize = true;
           this.font2Button.Location = new System.Drawing.Point(6, 19);
           this.font2Button.Name = "font2Button";
           this.font2Button.Size = new System.Drawing.Size(94, 23);
           this.font2Button.TabIndex = 10;
           this.font2Button.Text = "Set Font";
           this.font2Button.UseVisualStyleBackColor = true;
           this.font2Button.Click += new System.EventHandler(this.font2Button_Click);
           // 
           // exampleReadingScreenToolTip
           // 
           this.exampleReadingScreenToolTip.Font = null;
           this.exampleReadingScreenToolTip.OwnerDraw = true;
           this.exampleReadingScreenToolTip.Width = 0F;
           // 
           // defaultButton
           // 
           this.defaultButton.Location = new System.Drawing.Point(12, 219);
           this.defaultButton.Name = "defaultButton";
           this.defaultButton.Size = new System.Drawing.Size(155, 23);
           this.defaultButton.TabIndex = 14;
           this.defaultButton.Text = "Default";
           this.defaultButton.UseVisualStyleBackColor = true;
           this.defaultButton.Click += new System.EventHandler(this.defaultButton_Click);
           // 
           // ReadingScreenSettingsForm
           // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.ClientSize = new System.Drawing.Size(394, 254);
           this.Controls.Add(this.defaultButton);
           this.Controls.Add(this.textBoxGroupBox);
           this.Controls.Add(this.okButton);
           this.Controls.Add(this.cancelButton);
           this.Controls.Add(this.tooltipGroupBox);
           this.Controls.Add(this.alwaysOnTopCheckBox);
           this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
           this.MaximizeBox = false;
           this.MinimizeBox = false;
           this.Name = "ReadingScreenSettingsForm";
           this.ShowIcon = false;
           this.ShowInTaskbar = false;
           this.Text = "ReadingScreenSettingsForm";
           this.Load += new System.EventHandler(this.ReadingScreenSettingsForm_Load);
           this.tooltipGroupBox.ResumeLayout(false);
           this.tooltipGroupBox.PerformLayout();
           this.textBoxGroupBox.ResumeLayout(false);
           this.textBoxGroupBox.PerformLayout();
           this.ResumeLayout(false);
           this.PerformLayout();

        }

        #endregion
    }
}
