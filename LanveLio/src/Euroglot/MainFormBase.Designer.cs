using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using LanveLio.Euroglot.Properties;
using LanveLio.Euroglot.EuroglotGrid;
using LanveLio.OfficeLink;

namespace LanveLio.Euroglot
{
	partial class MainFormBase
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormBase));
			this.gridLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.leftContainer = new LanveLio.Euroglot.EuroglotGrid.GridContainer();
			this.rightContainer = new LanveLio.Euroglot.EuroglotGrid.GridContainer();
			this.detailedCheckbox = new System.Windows.Forms.CheckBox();
			this.overviewRadioButton = new System.Windows.Forms.RadioButton();
			this.thesaurusRadioButton = new System.Windows.Forms.RadioButton();
			this.languageLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.sourceComboBox = new System.Windows.Forms.ComboBox();
			this.targetComboBox = new System.Windows.Forms.ComboBox();
			this.switchLanguagesButton = new System.Windows.Forms.Button();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editSeperatorMenuItem = new System.Windows.Forms.ToolStripSeparator();
			this.clearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.overviewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.thesaurusMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.detailedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.expressionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewSeperatorMenuItem = new System.Windows.Forms.ToolStripSeparator();
			this.souffleurToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.morphologyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.historyForwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.historyBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsSeperatorMenuItem = new System.Windows.Forms.ToolStripSeparator();
			this.codesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.shopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mainFormToolStrip = new System.Windows.Forms.ToolStrip();
			this.backDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.forwardDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.clipboardToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.copyButton = new System.Windows.Forms.ToolStripButton();
			this.pasteButton = new System.Windows.Forms.ToolStripButton();
			this.officeToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.copyFromWordButton = new System.Windows.Forms.ToolStripButton();
			this.copyFromExcelButton = new System.Windows.Forms.ToolStripButton();
			this.sendToWordButton = new System.Windows.Forms.ToolStripButton();
			this.sendToInternet1Button = new System.Windows.Forms.ToolStripButton();
			this.sendToInternet2Button = new System.Windows.Forms.ToolStripButton();
			this.settingsToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.settingsButton = new System.Windows.Forms.ToolStripButton();
			this.lookupButton = new System.Windows.Forms.Button();
			this.morphButton = new System.Windows.Forms.Button();
			this.souffleurButton = new System.Windows.Forms.Button();
			this.lookupLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.inputContainer = new LanveLio.Euroglot.SimpleContainer();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.attributesToolStripLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.conceptPrevButton = new System.Windows.Forms.Button();
			this.conceptComboBox = new System.Windows.Forms.ComboBox();
			this.conceptNextButton = new System.Windows.Forms.Button();
			this.mainFormContentPanel = new System.Windows.Forms.Panel();
			this.togglesGroupBox = new System.Windows.Forms.GroupBox();
			this.expressionsCheckbox = new System.Windows.Forms.CheckBox();
			this.getLicensesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gridLayoutPanel.SuspendLayout();
			this.languageLayoutPanel.SuspendLayout();
			this.menuStrip.SuspendLayout();
			this.mainFormToolStrip.SuspendLayout();
			this.lookupLayoutPanel.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.mainFormContentPanel.SuspendLayout();
			this.togglesGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridLayoutPanel
			// 
			this.gridLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.gridLayoutPanel.ColumnCount = 2;
			this.gridLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.gridLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.gridLayoutPanel.Controls.Add(this.leftContainer, 0, 0);
			this.gridLayoutPanel.Controls.Add(this.rightContainer, 1, 0);
			this.gridLayoutPanel.Location = new System.Drawing.Point(14, 33);
			this.gridLayoutPanel.Name = "gridLayoutPanel";
			this.gridLayoutPanel.RowCount = 1;
			this.gridLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.gridLayoutPanel.Size = new System.Drawing.Size(564, 214);
			this.gridLayoutPanel.TabIndex = 20;
			// 
			// leftContainer
			// 
			this.leftContainer.BackColor = System.Drawing.SystemColors.Window;
			this.leftContainer.Content = null;
			this.leftContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.leftContainer.Location = new System.Drawing.Point(3, 3);
			this.leftContainer.Name = "leftContainer";
			this.leftContainer.Size = new System.Drawing.Size(276, 208);
			this.leftContainer.TabIndex = 21;
			// 
			// rightContainer
			// 
			this.rightContainer.BackColor = System.Drawing.SystemColors.Window;
			this.rightContainer.Content = null;
			this.rightContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rightContainer.Location = new System.Drawing.Point(285, 3);
			this.rightContainer.Name = "rightContainer";
			this.rightContainer.Size = new System.Drawing.Size(276, 208);
			this.rightContainer.TabIndex = 22;
			// 
			// detailedCheckbox
			// 
			this.detailedCheckbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.detailedCheckbox.AutoSize = true;
			this.detailedCheckbox.Location = new System.Drawing.Point(493, 13);
			this.detailedCheckbox.Name = "detailedCheckbox";
			this.detailedCheckbox.Size = new System.Drawing.Size(65, 17);
			this.detailedCheckbox.TabIndex = 6;
			this.detailedCheckbox.Text = "Detailed";
			this.detailedCheckbox.UseVisualStyleBackColor = true;
			this.detailedCheckbox.Click += new System.EventHandler(this.DetailedCheckbox_Click);
			// 
			// overviewRadioButton
			// 
			this.overviewRadioButton.AutoSize = true;
			this.overviewRadioButton.Location = new System.Drawing.Point(6, 12);
			this.overviewRadioButton.Name = "overviewRadioButton";
			this.overviewRadioButton.Size = new System.Drawing.Size(70, 17);
			this.overviewRadioButton.TabIndex = 1;
			this.overviewRadioButton.TabStop = true;
			this.overviewRadioButton.Text = "Overview";
			this.overviewRadioButton.UseVisualStyleBackColor = true;
			this.overviewRadioButton.Click += new System.EventHandler(this.OverviewRadioButton_Click);
			// 
			// thesaurusRadioButton
			// 
			this.thesaurusRadioButton.AutoSize = true;
			this.thesaurusRadioButton.Location = new System.Drawing.Point(102, 12);
			this.thesaurusRadioButton.Name = "thesaurusRadioButton";
			this.thesaurusRadioButton.Size = new System.Drawing.Size(75, 17);
			this.thesaurusRadioButton.TabIndex = 2;
			this.thesaurusRadioButton.TabStop = true;
			this.thesaurusRadioButton.Text = "Thesaurus";
			this.thesaurusRadioButton.UseVisualStyleBackColor = true;
			this.thesaurusRadioButton.Click += new System.EventHandler(this.ThesaurusRadioButton_Click);
			// 
			// languageLayoutPanel
			// 
			this.languageLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.languageLayoutPanel.AutoSize = true;
			this.languageLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.languageLayoutPanel.ColumnCount = 3;
			this.languageLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.languageLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.languageLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.languageLayoutPanel.Controls.Add(this.sourceComboBox, 0, 0);
			this.languageLayoutPanel.Controls.Add(this.targetComboBox, 2, 0);
			this.languageLayoutPanel.Controls.Add(this.switchLanguagesButton, 1, 0);
			this.languageLayoutPanel.Location = new System.Drawing.Point(14, 3);
			this.languageLayoutPanel.Name = "languageLayoutPanel";
			this.languageLayoutPanel.RowCount = 1;
			this.languageLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.languageLayoutPanel.Size = new System.Drawing.Size(563, 28);
			this.languageLayoutPanel.TabIndex = 10;
			// 
			// sourceComboBox
			// 
			this.sourceComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.sourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.sourceComboBox.FormattingEnabled = true;
			this.sourceComboBox.Location = new System.Drawing.Point(0, 3);
			this.sourceComboBox.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.sourceComboBox.Name = "sourceComboBox";
			this.sourceComboBox.Size = new System.Drawing.Size(253, 21);
			this.sourceComboBox.TabIndex = 11;
			this.sourceComboBox.SelectionChangeCommitted += new System.EventHandler(this.sourceComboBox_SelectionChangeCommitted);
			// 
			// targetComboBox
			// 
			this.targetComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.targetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.targetComboBox.FormattingEnabled = true;
			this.targetComboBox.Location = new System.Drawing.Point(310, 3);
			this.targetComboBox.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.targetComboBox.Name = "targetComboBox";
			this.targetComboBox.Size = new System.Drawing.Size(253, 21);
			this.targetComboBox.TabIndex = 12;
			this.targetComboBox.SelectionChangeCommitted += new System.EventHandler(this.targetComboBox_SelectionChangeCommitted);
			// 
			// switchLanguagesButton
			// 
			this.switchLanguagesButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.switchLanguagesButton.Image = global::LanveLio.Euroglot.Properties.Resources.Switch;
			this.switchLanguagesButton.Location = new System.Drawing.Point(259, 3);
			this.switchLanguagesButton.Name = "switchLanguagesButton";
			this.switchLanguagesButton.Size = new System.Drawing.Size(45, 22);
			this.switchLanguagesButton.TabIndex = 13;
			this.switchLanguagesButton.UseVisualStyleBackColor = true;
			this.switchLanguagesButton.Click += new System.EventHandler(this.switchLanguagesButton_Click);
			this.switchLanguagesButton.MouseLeave += new System.EventHandler(this.switchLanguagesButton_MouseLeave);
			this.switchLanguagesButton.MouseHover += new System.EventHandler(this.switchLanguagesButton_MouseHover);
			// 
			// menuStrip
			// 
			this.menuStrip.BackColor = System.Drawing.SystemColors.Control;
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.editMenuItem,
            this.viewMenuItem,
            this.toolsMenuItem,
            this.helpMenuItem});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(592, 24);
			this.menuStrip.TabIndex = 0;
			this.menuStrip.Text = "menuStrip1";
			// 
			// fileMenuItem
			// 
			this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitMenuItem});
			this.fileMenuItem.Name = "fileMenuItem";
			this.fileMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileMenuItem.Text = "File";
			// 
			// exitMenuItem
			// 
			this.exitMenuItem.Name = "exitMenuItem";
			this.exitMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
			this.exitMenuItem.Size = new System.Drawing.Size(134, 22);
			this.exitMenuItem.Text = "Exit";
			this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
			// 
			// editMenuItem
			// 
			this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyMenuItem,
            this.pasteMenuItem,
            this.editSeperatorMenuItem,
            this.clearMenuItem});
			this.editMenuItem.Name = "editMenuItem";
			this.editMenuItem.Size = new System.Drawing.Size(39, 20);
			this.editMenuItem.Text = "Edit";
			// 
			// copyMenuItem
			// 
			this.copyMenuItem.Image = global::LanveLio.Euroglot.Properties.Resources.Copy;
			this.copyMenuItem.Name = "copyMenuItem";
			this.copyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.copyMenuItem.Size = new System.Drawing.Size(152, 22);
			this.copyMenuItem.Text = "Copy";
			this.copyMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);
			// 
			// pasteMenuItem
			// 
			this.pasteMenuItem.Image = global::LanveLio.Euroglot.Properties.Resources.Paste;
			this.pasteMenuItem.Name = "pasteMenuItem";
			this.pasteMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.pasteMenuItem.Size = new System.Drawing.Size(152, 22);
			this.pasteMenuItem.Text = "Paste";
			this.pasteMenuItem.Click += new System.EventHandler(this.pasteMenuItem_Click);
			// 
			// editSeperatorMenuItem
			// 
			this.editSeperatorMenuItem.Name = "editSeperatorMenuItem";
			this.editSeperatorMenuItem.Size = new System.Drawing.Size(149, 6);
			// 
			// clearMenuItem
			// 
			this.clearMenuItem.Image = global::LanveLio.Euroglot.Properties.Resources.Delete;
			this.clearMenuItem.Name = "clearMenuItem";
			this.clearMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton)
									| System.Windows.Forms.Keys.Back)
									| System.Windows.Forms.Keys.Space)
									| System.Windows.Forms.Keys.Control)));
			this.clearMenuItem.Size = new System.Drawing.Size(152, 22);
			this.clearMenuItem.Text = "Clear";
			this.clearMenuItem.Click += new System.EventHandler(this.clearMenuItem_Click);
			// 
			// viewMenuItem
			// 
			this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.overviewMenuItem,
            this.thesaurusMenuItem,
            this.detailedMenuItem,
            this.expressionsMenuItem,
            this.viewSeperatorMenuItem,
            this.souffleurToolStripMenuItem,
            this.morphologyMenuItem,
            this.toolStripMenuItem1,
            this.historyForwardToolStripMenuItem,
            this.historyBackToolStripMenuItem});
			this.viewMenuItem.Name = "viewMenuItem";
			this.viewMenuItem.Size = new System.Drawing.Size(44, 20);
			this.viewMenuItem.Text = "View";
			// 
			// overviewMenuItem
			// 
			this.overviewMenuItem.Name = "overviewMenuItem";
			this.overviewMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.V)));
			this.overviewMenuItem.Size = new System.Drawing.Size(181, 22);
			this.overviewMenuItem.Text = "Overview";
			this.overviewMenuItem.Click += new System.EventHandler(this.overviewMenuItem_Click);
			// 
			// thesaurusMenuItem
			// 
			this.thesaurusMenuItem.Name = "thesaurusMenuItem";
			this.thesaurusMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.T)));
			this.thesaurusMenuItem.Size = new System.Drawing.Size(181, 22);
			this.thesaurusMenuItem.Text = "Thesaurus";
			this.thesaurusMenuItem.Click += new System.EventHandler(this.thesaurusMenuItem_Click);
			// 
			// detailedMenuItem
			// 
			this.detailedMenuItem.Name = "detailedMenuItem";
			this.detailedMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D)));
			this.detailedMenuItem.Size = new System.Drawing.Size(181, 22);
			this.detailedMenuItem.Text = "Detailed";
			this.detailedMenuItem.Click += new System.EventHandler(this.detailedMenuItem_Click);
			// 
			// expressionsMenuItem
			// 
			this.expressionsMenuItem.Name = "expressionsMenuItem";
			this.expressionsMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E)));
			this.expressionsMenuItem.Size = new System.Drawing.Size(181, 22);
			this.expressionsMenuItem.Text = "Expressions";
			this.expressionsMenuItem.CheckedChanged += new System.EventHandler(this.expressionsMenuItem_CheckedChanged);
			this.expressionsMenuItem.Click += new System.EventHandler(this.expressionsMenuItem_Click);
			// 
			// viewSeperatorMenuItem
			// 
			this.viewSeperatorMenuItem.Name = "viewSeperatorMenuItem";
			this.viewSeperatorMenuItem.Size = new System.Drawing.Size(178, 6);
			// 
			// souffleurToolStripMenuItem
			// 
			this.souffleurToolStripMenuItem.Name = "souffleurToolStripMenuItem";
			this.souffleurToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
			this.souffleurToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
			this.souffleurToolStripMenuItem.Text = "Souffleur";
			this.souffleurToolStripMenuItem.Click += new System.EventHandler(this.souffleurMenuItem_Click);
			// 
			// morphologyMenuItem
			// 
			this.morphologyMenuItem.Name = "morphologyMenuItem";
			this.morphologyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.M)));
			this.morphologyMenuItem.Size = new System.Drawing.Size(181, 22);
			this.morphologyMenuItem.Text = "Morphology";
			this.morphologyMenuItem.Click += new System.EventHandler(this.morphologyMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(178, 6);
			// 
			// historyForwardToolStripMenuItem
			// 
			this.historyForwardToolStripMenuItem.Enabled = false;
			this.historyForwardToolStripMenuItem.Name = "historyForwardToolStripMenuItem";
			this.historyForwardToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
									| System.Windows.Forms.Keys.MButton) 
									| System.Windows.Forms.Keys.Space) 
									| System.Windows.Forms.Keys.Control)));
			this.historyForwardToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
			this.historyForwardToolStripMenuItem.Text = "Next";
			this.historyForwardToolStripMenuItem.Click += new System.EventHandler(this.nextToolStripMenuItem_Click);
			// 
			// historyBackToolStripMenuItem
			// 
			this.historyBackToolStripMenuItem.Enabled = false;
			this.historyBackToolStripMenuItem.Name = "historyBackToolStripMenuItem";
			this.historyBackToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
									| System.Windows.Forms.Keys.Space) 
									| System.Windows.Forms.Keys.Control)));
			this.historyBackToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
			this.historyBackToolStripMenuItem.Text = "Previous";
			this.historyBackToolStripMenuItem.Click += new System.EventHandler(this.previousToolStripMenuItem_Click);
			// 
			// toolsMenuItem
			// 
			this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsWindowMenuItem,
            this.toolsSeperatorMenuItem,
            this.getLicensesToolStripMenuItem,
            this.codesToolStripMenuItem,
            this.shopToolStripMenuItem});
			this.toolsMenuItem.Name = "toolsMenuItem";
			this.toolsMenuItem.Size = new System.Drawing.Size(48, 20);
			this.toolsMenuItem.Text = "Tools";
			// 
			// settingsWindowMenuItem
			// 
			this.settingsWindowMenuItem.Image = global::LanveLio.Euroglot.Properties.Resources.Settings;
			this.settingsWindowMenuItem.Name = "settingsWindowMenuItem";
			this.settingsWindowMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.O)));
			this.settingsWindowMenuItem.Size = new System.Drawing.Size(155, 22);
			this.settingsWindowMenuItem.Text = "Settings";
			this.settingsWindowMenuItem.Click += new System.EventHandler(this.settingsWindowMenuItem_Click);
			// 
			// toolsSeperatorMenuItem
			// 
			this.toolsSeperatorMenuItem.Name = "toolsSeperatorMenuItem";
			this.toolsSeperatorMenuItem.Size = new System.Drawing.Size(152, 6);
			// 
			// codesToolStripMenuItem
			// 
			this.codesToolStripMenuItem.Image = global::LanveLio.Euroglot.Properties.Resources.Licenses;
			this.codesToolStripMenuItem.Name = "codesToolStripMenuItem";
			this.codesToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			this.codesToolStripMenuItem.Text = "License codes";
			this.codesToolStripMenuItem.Click += new System.EventHandler(this.codesToolStripMenuItem_Click);
			// 
			// shopToolStripMenuItem
			// 
			this.shopToolStripMenuItem.Name = "shopToolStripMenuItem";
			this.shopToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			this.shopToolStripMenuItem.Text = "Shop";
			this.shopToolStripMenuItem.Click += new System.EventHandler(this.shopToolStripMenuItem_Click);
			// 
			// helpMenuItem
			// 
			this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpWindowMenuItem,
            this.helpIndexToolStripMenuItem,
            this.aboutMenuItem});
			this.helpMenuItem.Name = "helpMenuItem";
			this.helpMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpMenuItem.Text = "Help";
			// 
			// helpWindowMenuItem
			// 
			this.helpWindowMenuItem.Image = global::LanveLio.Euroglot.Properties.Resources.Help;
			this.helpWindowMenuItem.Name = "helpWindowMenuItem";
			this.helpWindowMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.helpWindowMenuItem.Size = new System.Drawing.Size(130, 22);
			this.helpWindowMenuItem.Text = "Help";
			this.helpWindowMenuItem.Click += new System.EventHandler(this.helpWindowMenuItem_Click);
			// 
			// helpIndexToolStripMenuItem
			// 
			this.helpIndexToolStripMenuItem.Name = "helpIndexToolStripMenuItem";
			this.helpIndexToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
			this.helpIndexToolStripMenuItem.Text = "Help Index";
			this.helpIndexToolStripMenuItem.Click += new System.EventHandler(this.helpIndexToolStripMenuItem_Click);
			// 
			// aboutMenuItem
			// 
			this.aboutMenuItem.Name = "aboutMenuItem";
			this.aboutMenuItem.Size = new System.Drawing.Size(130, 22);
			this.aboutMenuItem.Text = "About";
			this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
			// 
			// mainFormToolStrip
			// 
			this.mainFormToolStrip.BackColor = System.Drawing.SystemColors.Control;
			this.mainFormToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mainFormToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backDropDownButton,
            this.forwardDropDownButton,
            this.clipboardToolStripSeparator,
            this.copyButton,
            this.pasteButton,
            this.officeToolStripSeparator,
            this.copyFromWordButton,
            this.copyFromExcelButton,
            this.sendToWordButton,
            this.sendToInternet1Button,
            this.sendToInternet2Button,
            this.settingsToolStripSeparator,
            this.settingsButton});
			this.mainFormToolStrip.Location = new System.Drawing.Point(0, 24);
			this.mainFormToolStrip.Name = "mainFormToolStrip";
			this.mainFormToolStrip.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.mainFormToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.mainFormToolStrip.Size = new System.Drawing.Size(592, 25);
			this.mainFormToolStrip.TabIndex = 0;
			this.mainFormToolStrip.Text = "Main Form Toolstrip";
			this.mainFormToolStrip.SizeChanged += new System.EventHandler(this.mainFormToolStrip_SizeChanged);
			// 
			// backDropDownButton
			// 
			this.backDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.backDropDownButton.Enabled = false;
			this.backDropDownButton.Image = global::LanveLio.Euroglot.Properties.Resources.NavBack;
			this.backDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.backDropDownButton.Name = "backDropDownButton";
			this.backDropDownButton.Size = new System.Drawing.Size(29, 22);
			this.backDropDownButton.Text = "Back";
			// 
			// forwardDropDownButton
			// 
			this.forwardDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.forwardDropDownButton.Enabled = false;
			this.forwardDropDownButton.Image = global::LanveLio.Euroglot.Properties.Resources.NavForward;
			this.forwardDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.forwardDropDownButton.Name = "forwardDropDownButton";
			this.forwardDropDownButton.Size = new System.Drawing.Size(29, 22);
			this.forwardDropDownButton.Text = "Forward";
			// 
			// clipboardToolStripSeparator
			// 
			this.clipboardToolStripSeparator.Name = "clipboardToolStripSeparator";
			this.clipboardToolStripSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// copyButton
			// 
			this.copyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.copyButton.Image = global::LanveLio.Euroglot.Properties.Resources.Copy;
			this.copyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.copyButton.Name = "copyButton";
			this.copyButton.Size = new System.Drawing.Size(23, 22);
			this.copyButton.Text = "Copy";
			this.copyButton.Click += new System.EventHandler(this.copyButton_Click);
			// 
			// pasteButton
			// 
			this.pasteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.pasteButton.Image = global::LanveLio.Euroglot.Properties.Resources.Paste;
			this.pasteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.pasteButton.Name = "pasteButton";
			this.pasteButton.Size = new System.Drawing.Size(23, 22);
			this.pasteButton.Text = "Paste";
			this.pasteButton.Click += new System.EventHandler(this.pasteButton_Click);
			// 
			// officeToolStripSeparator
			// 
			this.officeToolStripSeparator.Name = "officeToolStripSeparator";
			this.officeToolStripSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// copyFromWordButton
			// 
			this.copyFromWordButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.copyFromWordButton.Image = global::LanveLio.Euroglot.Properties.Resources.FromWord16;
			this.copyFromWordButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.copyFromWordButton.Name = "copyFromWordButton";
			this.copyFromWordButton.Size = new System.Drawing.Size(23, 22);
			this.copyFromWordButton.Text = "toolStripButton1";
			this.copyFromWordButton.Click += new System.EventHandler(this.copyFromWordButton_Click);
			// 
			// copyFromExcelButton
			// 
			this.copyFromExcelButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.copyFromExcelButton.Image = global::LanveLio.Euroglot.Properties.Resources.FromExcel16;
			this.copyFromExcelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.copyFromExcelButton.Name = "copyFromExcelButton";
			this.copyFromExcelButton.Size = new System.Drawing.Size(23, 22);
			this.copyFromExcelButton.Text = "Copy from Excel";
			this.copyFromExcelButton.Click += new System.EventHandler(this.copyFromExcel_Click);
			// 
			// sendToWordButton
			// 
			this.sendToWordButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.sendToWordButton.Image = global::LanveLio.Euroglot.Properties.Resources.ToWord16;
			this.sendToWordButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sendToWordButton.Name = "sendToWordButton";
			this.sendToWordButton.Size = new System.Drawing.Size(23, 22);
			this.sendToWordButton.Text = "Send to Microsoft Word";
			this.sendToWordButton.Click += new System.EventHandler(this.sendToWordButton_Click);
			// 
			// sendToInternet1Button
			// 
			this.sendToInternet1Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.sendToInternet1Button.Image = ((System.Drawing.Image)(resources.GetObject("sendToInternet1Button.Image")));
			this.sendToInternet1Button.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sendToInternet1Button.Name = "sendToInternet1Button";
			this.sendToInternet1Button.Size = new System.Drawing.Size(23, 22);
			this.sendToInternet1Button.Text = "Send to internet1";
			this.sendToInternet1Button.Click += new System.EventHandler(this.sendToInternet1Button_Click);
			// 
			// sendToInternet2Button
			// 
			this.sendToInternet2Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.sendToInternet2Button.Image = ((System.Drawing.Image)(resources.GetObject("sendToInternet2Button.Image")));
			this.sendToInternet2Button.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sendToInternet2Button.Name = "sendToInternet2Button";
			this.sendToInternet2Button.Size = new System.Drawing.Size(23, 22);
			this.sendToInternet2Button.Text = "Send to internet2";
			this.sendToInternet2Button.Click += new System.EventHandler(this.sendToInternet2Button_Click);
			// 
			// settingsToolStripSeparator
			// 
			this.settingsToolStripSeparator.Name = "settingsToolStripSeparator";
			this.settingsToolStripSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// settingsButton
			// 
			this.settingsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.settingsButton.Image = global::LanveLio.Euroglot.Properties.Resources.Settings;
			this.settingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.settingsButton.Name = "settingsButton";
			this.settingsButton.Size = new System.Drawing.Size(23, 22);
			this.settingsButton.Text = "Settings";
			this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
			// 
			// lookupButton
			// 
			this.lookupButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lookupButton.Location = new System.Drawing.Point(500, 324);
			this.lookupButton.Name = "lookupButton";
			this.lookupButton.Size = new System.Drawing.Size(78, 23);
			this.lookupButton.TabIndex = 56;
			this.lookupButton.Text = "Lookup";
			this.lookupButton.UseVisualStyleBackColor = true;
			this.lookupButton.Click += new System.EventHandler(this.lookupButton_Click);
			// 
			// morphButton
			// 
			this.morphButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.morphButton.Location = new System.Drawing.Point(413, 324);
			this.morphButton.Name = "morphButton";
			this.morphButton.Size = new System.Drawing.Size(81, 23);
			this.morphButton.TabIndex = 55;
			this.morphButton.Text = "Morphology";
			this.morphButton.UseVisualStyleBackColor = true;
			this.morphButton.Click += new System.EventHandler(this.morphButton_Click);
			// 
			// souffleurButton
			// 
			this.souffleurButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.souffleurButton.Location = new System.Drawing.Point(332, 324);
			this.souffleurButton.Name = "souffleurButton";
			this.souffleurButton.Size = new System.Drawing.Size(75, 23);
			this.souffleurButton.TabIndex = 54;
			this.souffleurButton.Text = "Souffleur";
			this.souffleurButton.UseVisualStyleBackColor = true;
			this.souffleurButton.Click += new System.EventHandler(this.souffleurButton_Click);
			// 
			// lookupLayoutPanel
			// 
			this.lookupLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.lookupLayoutPanel.ColumnCount = 2;
			this.lookupLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.08818F));
			this.lookupLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.91182F));
			this.lookupLayoutPanel.Controls.Add(this.inputContainer, 0, 0);
			this.lookupLayoutPanel.Location = new System.Drawing.Point(14, 291);
			this.lookupLayoutPanel.Name = "lookupLayoutPanel";
			this.lookupLayoutPanel.RowCount = 1;
			this.lookupLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.lookupLayoutPanel.Size = new System.Drawing.Size(564, 28);
			this.lookupLayoutPanel.TabIndex = 40;
			// 
			// inputContainer
			// 
			this.inputContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
									| System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.inputContainer.Content = null;
			this.inputContainer.Location = new System.Drawing.Point(3, 3);
			this.inputContainer.Name = "inputContainer";
			this.inputContainer.Size = new System.Drawing.Size(276, 24);
			this.inputContainer.TabIndex = 0;
			// 
			// statusStrip
			// 
			this.statusStrip.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.attributesToolStripLabel});
			this.statusStrip.Location = new System.Drawing.Point(0, 405);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
			this.statusStrip.Size = new System.Drawing.Size(592, 22);
			this.statusStrip.TabIndex = 0;
			this.statusStrip.Text = "statusStrip1";
			// 
			// attributesToolStripLabel
			// 
			this.attributesToolStripLabel.Name = "attributesToolStripLabel";
			this.attributesToolStripLabel.Size = new System.Drawing.Size(577, 17);
			this.attributesToolStripLabel.Spring = true;
			this.attributesToolStripLabel.Text = "Attributes";
			this.attributesToolStripLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// conceptPrevButton
			// 
			this.conceptPrevButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.conceptPrevButton.Image = global::LanveLio.Euroglot.Properties.Resources.ArrowBack;
			this.conceptPrevButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.conceptPrevButton.Location = new System.Drawing.Point(14, 323);
			this.conceptPrevButton.Name = "conceptPrevButton";
			this.conceptPrevButton.Size = new System.Drawing.Size(34, 23);
			this.conceptPrevButton.TabIndex = 51;
			this.conceptPrevButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.conceptPrevButton.UseVisualStyleBackColor = true;
			this.conceptPrevButton.Click += new System.EventHandler(this.conceptPrevButton_Click);
			// 
			// conceptComboBox
			// 
			this.conceptComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.conceptComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.conceptComboBox.FormattingEnabled = true;
			this.conceptComboBox.Location = new System.Drawing.Point(54, 325);
			this.conceptComboBox.Name = "conceptComboBox";
			this.conceptComboBox.Size = new System.Drawing.Size(56, 21);
			this.conceptComboBox.TabIndex = 53;
			this.conceptComboBox.SelectionChangeCommitted += new System.EventHandler(this.conceptComboBox_SelectionChangeCommitted);
			// 
			// conceptNextButton
			// 
			this.conceptNextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.conceptNextButton.Image = global::LanveLio.Euroglot.Properties.Resources.ArrowForward;
			this.conceptNextButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.conceptNextButton.Location = new System.Drawing.Point(116, 324);
			this.conceptNextButton.Name = "conceptNextButton";
			this.conceptNextButton.Size = new System.Drawing.Size(34, 23);
			this.conceptNextButton.TabIndex = 52;
			this.conceptNextButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.conceptNextButton.UseVisualStyleBackColor = true;
			this.conceptNextButton.Click += new System.EventHandler(this.conceptNextButton_Click);
			// 
			// mainFormContentPanel
			// 
			this.mainFormContentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.mainFormContentPanel.Controls.Add(this.togglesGroupBox);
			this.mainFormContentPanel.Controls.Add(this.conceptNextButton);
			this.mainFormContentPanel.Controls.Add(this.conceptComboBox);
			this.mainFormContentPanel.Controls.Add(this.conceptPrevButton);
			this.mainFormContentPanel.Controls.Add(this.lookupLayoutPanel);
			this.mainFormContentPanel.Controls.Add(this.souffleurButton);
			this.mainFormContentPanel.Controls.Add(this.morphButton);
			this.mainFormContentPanel.Controls.Add(this.lookupButton);
			this.mainFormContentPanel.Controls.Add(this.languageLayoutPanel);
			this.mainFormContentPanel.Controls.Add(this.gridLayoutPanel);
			this.mainFormContentPanel.Location = new System.Drawing.Point(0, 52);
			this.mainFormContentPanel.Name = "mainFormContentPanel";
			this.mainFormContentPanel.Size = new System.Drawing.Size(592, 350);
			this.mainFormContentPanel.TabIndex = 0;
			// 
			// togglesGroupBox
			// 
			this.togglesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.togglesGroupBox.BackColor = System.Drawing.SystemColors.Control;
			this.togglesGroupBox.Controls.Add(this.expressionsCheckbox);
			this.togglesGroupBox.Controls.Add(this.detailedCheckbox);
			this.togglesGroupBox.Controls.Add(this.overviewRadioButton);
			this.togglesGroupBox.Controls.Add(this.thesaurusRadioButton);
			this.togglesGroupBox.Location = new System.Drawing.Point(14, 253);
			this.togglesGroupBox.Name = "togglesGroupBox";
			this.togglesGroupBox.Size = new System.Drawing.Size(564, 35);
			this.togglesGroupBox.TabIndex = 30;
			this.togglesGroupBox.TabStop = false;
			// 
			// expressionsCheckbox
			// 
			this.expressionsCheckbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.expressionsCheckbox.AutoSize = true;
			this.expressionsCheckbox.Location = new System.Drawing.Point(382, 13);
			this.expressionsCheckbox.Name = "expressionsCheckbox";
			this.expressionsCheckbox.Size = new System.Drawing.Size(82, 17);
			this.expressionsCheckbox.TabIndex = 5;
			this.expressionsCheckbox.Text = "Expressions";
			this.expressionsCheckbox.UseVisualStyleBackColor = true;
			this.expressionsCheckbox.Click += new System.EventHandler(this.ExpressionsCheckbox_Click);
			// 
			// getLicensesToolStripMenuItem
			// 
			this.getLicensesToolStripMenuItem.Name = "getLicensesToolStripMenuItem";
			this.getLicensesToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			this.getLicensesToolStripMenuItem.Text = "Get licenses";
			this.getLicensesToolStripMenuItem.Click += new System.EventHandler(this.getLicensesToolStripMenuItem_Click);
			// 
			// MainFormBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(592, 427);
			this.Controls.Add(this.mainFormContentPanel);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.mainFormToolStrip);
			this.Controls.Add(this.menuStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip;
			this.MinimumSize = new System.Drawing.Size(530, 325);
			this.Name = "MainFormBase";
			this.Text = "Euroglot";
			this.Activated += new System.EventHandler(this.MainForm_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormBase_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainFormBase_FormClosed);
			this.Load += new System.EventHandler(this.MainFormBase_Load);
			this.gridLayoutPanel.ResumeLayout(false);
			this.languageLayoutPanel.ResumeLayout(false);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.mainFormToolStrip.ResumeLayout(false);
			this.mainFormToolStrip.PerformLayout();
			this.lookupLayoutPanel.ResumeLayout(false);
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.mainFormContentPanel.ResumeLayout(false);
			this.mainFormContentPanel.PerformLayout();
			this.togglesGroupBox.ResumeLayout(false);
			this.togglesGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

        #region Custom Attributes

		private IContainer components;

		protected TableLayoutPanel gridLayoutPanel;
		protected RadioButton overviewRadioButton;
		protected RadioButton thesaurusRadioButton;
		private TableLayoutPanel languageLayoutPanel;
		private ComboBox sourceComboBox;
		private ComboBox targetComboBox;
		private Button switchLanguagesButton;
		private ToolStripMenuItem fileMenuItem;
		private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem editMenuItem;
        private ToolStripMenuItem copyMenuItem;
        private ToolStripMenuItem pasteMenuItem;
        private ToolStripSeparator editSeperatorMenuItem;
        private ToolStripMenuItem clearMenuItem;
		private ToolStripMenuItem settingsWindowMenuItem;
		protected ToolStripMenuItem viewMenuItem;
        private ToolStripMenuItem overviewMenuItem;
        private ToolStripMenuItem thesaurusMenuItem;
        protected ToolStripMenuItem detailedMenuItem;
		private ToolStripMenuItem helpMenuItem;
		private ToolStripMenuItem helpWindowMenuItem;
		private ToolStripMenuItem aboutMenuItem;
		private ToolStrip mainFormToolStrip;
        private Button lookupButton;
		private Button morphButton;
        private Button souffleurButton;
		protected StatusStrip statusStrip;
		private Button conceptPrevButton;
		private ComboBox conceptComboBox;
		private Button conceptNextButton;
		private ToolStripButton copyButton;
		private ToolStripButton pasteButton;
		private ToolStripButton settingsButton;
		private ToolStripSeparator settingsToolStripSeparator;
		private ToolStripSeparator clipboardToolStripSeparator;
        private ToolStripDropDownButton backDropDownButton;
		private ToolStripDropDownButton forwardDropDownButton;
		protected ToolStripStatusLabel attributesToolStripLabel;
		protected GroupBox togglesGroupBox;
		private ToolStripSeparator viewSeperatorMenuItem;
		private ToolStripMenuItem morphologyMenuItem;
		private ToolStripSeparator toolsSeperatorMenuItem;
		protected ToolStripMenuItem codesToolStripMenuItem;
		private ToolStripSeparator officeToolStripSeparator;
		private ToolStripButton sendToWordButton;
		protected ToolStripMenuItem toolsMenuItem;
		protected MenuStrip menuStrip;
        private GridContainer leftContainer;
        private GridContainer rightContainer;
        protected LanveLio.Euroglot.SimpleContainer inputContainer;
        private ToolStripButton copyFromWordButton;
        protected CheckBox detailedCheckbox;
		protected TableLayoutPanel lookupLayoutPanel;
		private ToolStripButton sendToInternet1Button;
		private ToolStripButton sendToInternet2Button;
		protected ToolStripMenuItem expressionsMenuItem;
		private Panel mainFormContentPanel;
		protected CheckBox expressionsCheckbox;
		private ToolStripButton copyFromExcelButton;
		private ToolStripMenuItem souffleurToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem historyForwardToolStripMenuItem;
		private ToolStripMenuItem historyBackToolStripMenuItem;
		private ToolStripMenuItem helpIndexToolStripMenuItem;
		private ToolStripMenuItem shopToolStripMenuItem;
		private ToolStripMenuItem getLicensesToolStripMenuItem;


        protected override void Dispose(bool disposing)
        {
            DisposePart(disposing);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#endregion
                #region Event Handlers

		#region Main Form menu events
		private void exitMenuItem_Click(object sender, EventArgs e) {
            this.Close();
        }
		private void historyItem_Click(object sender, EventArgs e) {
			ToolStripItem linkItem = (ToolStripItem)sender;
			HistoryItem historyItem = (HistoryItem)linkItem.Tag;
			HistoryLookup(historyItem);
		}

		private void copyButton_Click(object sender, EventArgs e) {
            Copy();
        }

		private void copyMenuItem_Click(object sender, EventArgs e) {
            Copy();
        }

		private void pasteButton_Click(object sender, EventArgs e) {
            Paste();
        }

		private void pasteMenuItem_Click(object sender, EventArgs e) {
            Paste();
        }

		private void clearMenuItem_Click(object sender, EventArgs e) {
            Clear();
        }

        private void copyFromWordButton_Click(object sender, EventArgs e) {
            GetWordText();
        }

		private void copyFromExcel_Click(object sender, EventArgs e) {
        }

		private void sendToWordButton_Click(object sender, EventArgs e) {
			SendToWord();
		}

		private void sendToInternet_Click(object sender, EventArgs e) {
			SendToInternet(sender);
		}

		private void sendToInternet1Button_Click(object sender, EventArgs e) {
			SendToInternet(sender);
		}

		private void sendToInternet2Button_Click(object sender, EventArgs e) {
			SendToInternet(sender);
		}

		private void overviewMenuItem_Click(object sender, EventArgs e) {
            ShowingOverview = true;
        }

        private void OverviewRadioButton_Click(object sender, EventArgs e) {
            ToggleThesaurus(false);
        }

		private void thesaurusMenuItem_Click(object sender, EventArgs e) {
            ShowingThesaurus = true;
        }

		private void ThesaurusRadioButton_Click(object sender, EventArgs e) {
            ToggleThesaurus(true);
        }

		private void detailedMenuItem_Click(object sender, EventArgs e) {
            ShowingDetailed = (!ShowingDetailed);
        }

		private void DetailedCheckbox_Click(object sender, EventArgs e) {
            ToggleDetailed(detailedCheckbox.Checked);
        }

		private void expressionsMenuItem_Click(object sender, EventArgs e) {
			ShowingExpressions = (!ShowingExpressions);
		}

		private void expressionsMenuItem_CheckedChanged(object sender, EventArgs e) {
		}

		private void ExpressionsCheckbox_Click(object sender, EventArgs e) {
			ToggleExpressions(expressionsCheckbox.Checked);
		}

		private void switchLanguagesButton_Click(object sender, EventArgs e) {
            SwitchLanguages();
        }

		private void switchLanguagesButton_MouseHover(object sender, EventArgs e) {
			rightGrid.SpecialHighlight = true;
		}

		private void switchLanguagesButton_MouseLeave(object sender, EventArgs e) {
			rightGrid.SpecialHighlight = false;
		}

		private void sourceComboBox_SelectionChangeCommitted(object sender, EventArgs e) {
			SetSourceLanguage(LanguageCaptions.IndexOf(sourceComboBox.Text));
			Clear();
        }

		private void targetComboBox_SelectionChangeCommitted(object sender, EventArgs e) {
            SetTargetLanguage(LanguageCaptions.IndexOf(targetComboBox.Text));
            LookupAgain();
        }

		private void inputTextBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                Lookup();
                e.Handled = true;
            }
        }

		protected void inputTextBox_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\r') {
                e.Handled = true;
                Lookup();
            }
        }

		private void inputTextBox_TextChanged(object sender, EventArgs e) {
            ShowSurroundings(inputTextBox.Text);
        }

		private void conceptComboBox_SelectionChangeCommitted(object sender, EventArgs e) {
            int selectedConcept = ((ComboBox)sender).SelectedIndex;

            if (selectedConcept >= 0 && selectedConcept < currentLookupData.Concepts) {
                Concept = selectedConcept;
                ConceptChanged();
                UpdateConceptComboBox();
            }
        }

		private void conceptPrevButton_Click(object sender, EventArgs e) {
            if (Concept > 0 && currentLookupData != null) {
                Concept--;
                ConceptChanged();
                UpdateConceptComboBox();
            }
        }

		private void conceptNextButton_Click(object sender, EventArgs e) {
            if (currentLookupData != null && Concept < currentLookupData.Concepts - 1) {
                Concept++;
                ConceptChanged();
                UpdateConceptComboBox();
            }
        }

		private void lookupButton_Click(object sender, EventArgs e) {
			Lookup();
        }

		private void morphologyMenuItem_Click(object sender, EventArgs e) {
            ShowMorphology();
        }

		private void morphButton_Click(object sender, EventArgs e) {
            ShowMorphology();
        }

		private void souffleurMenuItem_Click(object sender, EventArgs e)
		{
			if (config.UseTTSInsteadOfSouffleurToggle) {
				Speak();
			} else {
				PlaySouffleur();
			}
		}

		private void souffleurButton_Click(object sender, EventArgs e) {
			if (config.UseTTSInsteadOfSouffleurToggle) {
				Speak();
			} else {
				PlaySouffleur();
			}
		}

		private void nextToolStripMenuItem_Click(object sender, EventArgs e) {
			if ((currentHistory + 1) >= lookupHistory.Count)
				return;

			HistoryItem item = lookupHistory[currentHistory + 1];
			HistoryLookup(item);
		}

		private void previousToolStripMenuItem_Click(object sender, EventArgs e) {
			if (currentHistory == 0)
				return;

			HistoryItem item = lookupHistory[currentHistory - 1];
			HistoryLookup(item);
		}

		private void settingsWindowMenuItem_Click(object sender, EventArgs e) {
            ShowSettings(Chapter.INDEX);
        }

		private void settingsButton_Click(object sender, EventArgs e) {
            ShowSettings(Chapter.INDEX);
        }

		private void aboutMenuItem_Click(object sender, EventArgs e) {
			Euroglot.ShowAboutForm();
        }

		private void getLicensesToolStripMenuItem_Click(object sender, EventArgs e) {
			Euroglot.ShowGetCodesDialog();
		}

		private void codesToolStripMenuItem_Click(object sender, EventArgs e) {
			Euroglot.ShowCodesDialog();
		}

		private void shopToolStripMenuItem_Click(object sender, EventArgs e) {
			Euroglot.ShowPurchaseDialog();
		}

		private void helpWindowMenuItem_Click(object sender, EventArgs e) {
            Euroglot.ShowHelp(this, Chapter.MAIN);
        }

		private void helpIndexToolStripMenuItem_Click(object sender, EventArgs e) {
			Euroglot.ShowHelp(this, Chapter.INDEX);
		}

		protected virtual void leftGrid_ContextMenuAppears(object sender, PositionEventArgs e) {
			if (leftGrid.SelectedWord != null) {
				gridMenu.Show(leftGrid, e.position);
			}
		}

		protected virtual void rightGrid_ContextMenuAppears(object sender, PositionEventArgs e) {
			if (rightGrid.SelectedWord != null) {
				gridMenu.Show(rightGrid, e.position);
			}
		}

		private void lookupContextMenuItem_Click(object sender, EventArgs e) {
			switch (ActiveGrid) {
			case MainFormGrid.Left:
				Lookup(leftGrid.SelectedWord.Text, true, true, -1);
				break;
			case MainFormGrid.Right:
				SwitchLanguages(rightGrid.SelectedWord.Text);
				break;
			}
		}

		#endregion

		#region Main Form grid events

		protected void leftGrid_Enter(object sender, EventArgs e) {
            ActiveGrid = MainFormGrid.Left;
			UpdateLeftSelection();
		}

		private void leftGrid_Click(object sender, EventArgs e) {
            if (ActiveGrid != MainFormGrid.Left) {
                leftGrid_Enter(sender, e);
            }
        }

		private void leftGrid_WordClicked(object sender, EventArgs e) {
            if (leftGrid.SelectedWord!= null) {
                Lookup(leftGrid.SelectedWord.Text, true, true, -1);
            }
        }

		private void leftGrid_Scrolled(object sender, EventArgs e) {
            if (!config.ShowingDetailed) {
                rightGrid.ScrollVertical(leftGrid.ScrollPosition.Y);
                rightGrid.Refresh();
            }
        }

		private void leftGrid_SelectionChanged(object sender, EventArgs e) {
            if (leftGrid.SelectedWord != null) {
                leftFocus = leftGrid.SelectedWord.FocusNumber;
                if (ActiveGrid == MainFormGrid.Left) {
                    UpdateLeftSelection();
                }
            }
        }

		protected void rightGrid_Enter(object sender, EventArgs e) {
            ActiveGrid = MainFormGrid.Right;
			UpdateRightSelection();
		}

		private void rightGrid_Click(object sender, EventArgs e) {
			if (ActiveGrid != MainFormGrid.Right) {
                rightGrid_Enter(sender, e);
            }
        }

		private void rightGrid_WordClicked(object sender, EventArgs e) {
            if (rightGrid.SelectedWord != null) {
                SwitchLanguages(rightGrid.SelectedWord.Text);
            }
        }

		private void rightGrid_Scrolled(object sender, EventArgs e) {
            leftGrid.ScrollVertical(rightGrid.ScrollPosition.Y);
            leftGrid.Refresh();
        }

		private void rightGrid_SelectionChanged(object sender, EventArgs e) {
            if (rightGrid.SelectedWord!= null) {
                rightFocus = rightGrid.SelectedWord.FocusNumber;
                if (ActiveGrid == MainFormGrid.Right) {
                    UpdateRightSelection();
                }
            }
        }

        #endregion

		private void MainFormBase_Load(object sender, EventArgs e) {
			if (this.Site != null && this.Site.DesignMode) {
				return;
			}

			LoadSettings();
			CheckLanguages();
            UpdateConceptComboBox();
			UpdateTitle();
			CheckRegistrationWritable();
		}

        private void MainForm_Activated(object sender, EventArgs e) {
			FocusInput();
            if (!config.SwitchOffWordLink)
			{
				if (config.WordLinkActivateTimeout > 0) {
					System.Threading.Thread.Sleep(config.WordLinkActivateTimeout);
				}
				
				bool wordLinkAvailable = WordLink.GetActiveApplication() != null;
                copyFromWordButton.Visible = wordLinkAvailable;
                sendToWordButton.Visible = wordLinkAvailable; 
                sendToWordMenuItem.Visible = wordLinkAvailable;

                if (wordLinkAvailable) 
				{
                    if (AutomaticWordLink())
					{
                        GetWordText();
                    }
                    else
					{
						copyFromWordButton.Enabled = WordSelected();
                    }
                }
                officeToolStripSeparator.Visible = (wordLinkAvailable || sendToInternet1Button.Visible || sendToInternet2Button.Visible);
            }
            this.Refresh();
        }

        protected virtual bool AutomaticWordLink() 
		{
			return config.AutomaticWordLink;
        }
        
		private void MainFormBase_FormClosed(object sender, FormClosedEventArgs e) {
			this.WindowState = FormWindowState.Normal;
            SaveSettings();
		}

		private void MainFormBase_FormClosing(object sender, FormClosingEventArgs e) {
			if (e.CloseReason == CloseReason.WindowsShutDown || e.CloseReason == CloseReason.TaskManagerClosing) {
				Application.Exit();
			}
        }

		private void MainFormBase_Cleared(object sender, EventArgs e) {
            inputTextBox.Clear();
        }
		#endregion
	}
}
