namespace LanveLio.Automatic
{
    partial class AutomaticForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose ( bool disposing )
        {
            DisposePart(disposing);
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
        private void InitializeComponent ()
        {
            LanveLio.Automatic.Grid.AutomaticGridContentDataUI automaticGridContentDataUI1 = new LanveLio.Automatic.Grid.AutomaticGridContentDataUI();
            LanveLio.Automatic.Grid.AutomaticGridContentDataUI automaticGridContentDataUI2 = new LanveLio.Automatic.Grid.AutomaticGridContentDataUI();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutomaticForm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openWordDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.clearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filtersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultTranslationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.historyBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.editModeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.speachToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.translateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.translateWordDocumentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopTranslatingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.automaticFormToolStrip = new System.Windows.Forms.ToolStrip();
            this.backDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.clipboardToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.copyButton = new System.Windows.Forms.ToolStripButton();
            this.pasteButton = new System.Windows.Forms.ToolStripButton();
            this.clearButton = new System.Windows.Forms.ToolStripButton();
            this.translateToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.editModeButton = new System.Windows.Forms.ToolStripButton();
            this.translateButton = new System.Windows.Forms.ToolStripButton();
            this.stopTranslatingButton = new System.Windows.Forms.ToolStripButton();
            this.officeToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.translateWordDocumentButton = new System.Windows.Forms.ToolStripButton();
            this.copyFromExcelButton = new System.Windows.Forms.ToolStripButton();
            this.sendToInternet1Button = new System.Windows.Forms.ToolStripButton();
            this.sendToInternet2Button = new System.Windows.Forms.ToolStripButton();
            this.settingsToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.settingsButton = new System.Windows.Forms.ToolStripButton();
            this.automaticFormContentPanel = new System.Windows.Forms.Panel();
            this.languageLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.sourceComboBox = new System.Windows.Forms.ComboBox();
            this.targetComboBox = new System.Windows.Forms.ComboBox();
            this.switchLanguagesButton = new System.Windows.Forms.Button();
            this.gridsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.editSourceTextBox = new CustomRichTextBox();
            this.sourceGrid = new LanveLio.Automatic.Grid.AutomaticGrid();
            this.editTargetTextBox = new CustomRichTextBox();
            this.targetGrid = new LanveLio.Automatic.Grid.AutomaticGrid();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.translationEngineToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.speachToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.menuStrip.SuspendLayout();
            this.automaticFormToolStrip.SuspendLayout();
            this.automaticFormContentPanel.SuspendLayout();
            this.languageLayoutPanel.SuspendLayout();
            this.gridsSplitContainer.Panel1.SuspendLayout();
            this.gridsSplitContainer.Panel2.SuspendLayout();
            this.gridsSplitContainer.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.editMenuItem,
            this.viewMenuItem,
            this.toolsMenuItem,
            this.helpMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(712, 24);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openWordDocumentToolStripMenuItem,
            this.closeMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileMenuItem.Text = "File";
            // 
            // openWordDocumentToolStripMenuItem
            // 
            this.openWordDocumentToolStripMenuItem.Name = "openWordDocumentToolStripMenuItem";
            this.openWordDocumentToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.openWordDocumentToolStripMenuItem.Text = "Open Word Document";
            this.openWordDocumentToolStripMenuItem.Click += new System.EventHandler(this.openWordDocumentToolStripMenuItem_Click);
            // 
            // closeMenuItem
            // 
            this.closeMenuItem.Name = "closeMenuItem";
            this.closeMenuItem.Size = new System.Drawing.Size(194, 22);
            this.closeMenuItem.Text = "Close";
            this.closeMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // editMenuItem
            // 
            this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutMenuItem,
            this.copyMenuItem,
            this.pasteMenuItem,
            this.selectAllMenuItem,
            this.toolStripSeparator4,
            this.clearMenuItem});
            this.editMenuItem.Name = "editMenuItem";
            this.editMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editMenuItem.Text = "Edit";
            // 
            // cutMenuItem
            // 
            this.cutMenuItem.Image = global::LanveLio.Euroglot.Properties.Resources.CutHS;
            this.cutMenuItem.Name = "cutMenuItem";
            this.cutMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutMenuItem.Size = new System.Drawing.Size(164, 22);
            this.cutMenuItem.Text = "Cut";
            this.cutMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Image = global::LanveLio.Euroglot.Properties.Resources.Copy;
            this.copyMenuItem.Name = "copyMenuItem";
            this.copyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyMenuItem.Size = new System.Drawing.Size(164, 22);
            this.copyMenuItem.Text = "Copy";
            this.copyMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Image = global::LanveLio.Euroglot.Properties.Resources.Paste;
            this.pasteMenuItem.Name = "pasteMenuItem";
            this.pasteMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteMenuItem.Size = new System.Drawing.Size(164, 22);
            this.pasteMenuItem.Text = "Paste";
            this.pasteMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // selectAllMenuItem
            // 
            this.selectAllMenuItem.Name = "selectAllMenuItem";
            this.selectAllMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllMenuItem.Size = new System.Drawing.Size(164, 22);
            this.selectAllMenuItem.Text = "Select All";
            this.selectAllMenuItem.Click += new System.EventHandler(this.selectAllMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(161, 6);
            // 
            // clearMenuItem
            // 
            this.clearMenuItem.Image = global::LanveLio.Euroglot.Properties.Resources.Delete;
            this.clearMenuItem.Name = "clearMenuItem";
            this.clearMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.RButton)));
            this.clearMenuItem.Size = new System.Drawing.Size(164, 22);
            this.clearMenuItem.Text = "Clear";
            this.clearMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuItem,
            this.filtersMenuItem,
            this.defaultTranslationsToolStripMenuItem,
            this.toolStripSeparator5,
            this.historyBackToolStripMenuItem});
            this.viewMenuItem.Name = "viewMenuItem";
            this.viewMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewMenuItem.Text = "View";
            // 
            // treeViewMenuItem
            // 
            this.treeViewMenuItem.Name = "treeViewMenuItem";
            this.treeViewMenuItem.Size = new System.Drawing.Size(176, 22);
            this.treeViewMenuItem.Text = "Tree View";
            this.treeViewMenuItem.Click += new System.EventHandler(this.treeViewMenuItem_Click);
            // 
            // filtersMenuItem
            // 
            this.filtersMenuItem.Name = "filtersMenuItem";
            this.filtersMenuItem.Size = new System.Drawing.Size(176, 22);
            this.filtersMenuItem.Text = "Filters";
            this.filtersMenuItem.Click += new System.EventHandler(this.filtersMenuItem_Click);
            // 
            // defaultTranslationsToolStripMenuItem
            // 
            this.defaultTranslationsToolStripMenuItem.Name = "defaultTranslationsToolStripMenuItem";
            this.defaultTranslationsToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.defaultTranslationsToolStripMenuItem.Text = "Default translations";
            this.defaultTranslationsToolStripMenuItem.Click += new System.EventHandler(this.defaultTranslationsMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(173, 6);
            // 
            // historyBackToolStripMenuItem
            // 
            this.historyBackToolStripMenuItem.Enabled = false;
            this.historyBackToolStripMenuItem.Name = "historyBackToolStripMenuItem";
            this.historyBackToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.LButton)));
            this.historyBackToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.historyBackToolStripMenuItem.Text = "Previous";
            // 
            // toolsMenuItem
            // 
            this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsWindowMenuItem,
            this.toolStripSeparator3,
            this.editModeMenuItem,
            this.speachToolStripMenuItem,
            this.toolStripMenuItem1,
            this.translateMenuItem,
            this.translateWordDocumentMenuItem,
            this.stopTranslatingMenuItem});
            this.toolsMenuItem.Name = "toolsMenuItem";
            this.toolsMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsMenuItem.Text = "Tools";
            // 
            // settingsWindowMenuItem
            // 
            this.settingsWindowMenuItem.Image = global::LanveLio.Euroglot.Properties.Resources.Settings;
            this.settingsWindowMenuItem.Name = "settingsWindowMenuItem";
            this.settingsWindowMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.O)));
            this.settingsWindowMenuItem.Size = new System.Drawing.Size(213, 22);
            this.settingsWindowMenuItem.Text = "Settings";
            this.settingsWindowMenuItem.Click += new System.EventHandler(this.settingsWindowMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(210, 6);
            // 
            // editModeMenuItem
            // 
            this.editModeMenuItem.Image = global::LanveLio.Euroglot.Properties.Resources.EditDocument;
            this.editModeMenuItem.Name = "editModeMenuItem";
            this.editModeMenuItem.Size = new System.Drawing.Size(213, 22);
            this.editModeMenuItem.Text = "Edit mode";
            this.editModeMenuItem.Click += new System.EventHandler(this.editModeToolStripMenuItem_Click);
            // 
            // speachToolStripMenuItem
            // 
            this.speachToolStripMenuItem.Name = "speachToolStripMenuItem";
            this.speachToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.speachToolStripMenuItem.Text = "Speach";
            this.speachToolStripMenuItem.Click += new System.EventHandler(this.speachToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(210, 6);
            // 
            // translateMenuItem
            // 
            this.translateMenuItem.Name = "translateMenuItem";
            this.translateMenuItem.Size = new System.Drawing.Size(213, 22);
            this.translateMenuItem.Text = "Translate Edit Box";
            this.translateMenuItem.Click += new System.EventHandler(this.translateToolStripButton_Click);
            // 
            // translateWordDocumentMenuItem
            // 
            this.translateWordDocumentMenuItem.Image = global::LanveLio.Euroglot.Properties.Resources.Word;
            this.translateWordDocumentMenuItem.Name = "translateWordDocumentMenuItem";
            this.translateWordDocumentMenuItem.Size = new System.Drawing.Size(213, 22);
            this.translateWordDocumentMenuItem.Text = "Translate Word Document";
            this.translateWordDocumentMenuItem.Click += new System.EventHandler(this.translateWordDocumentMenuItem_Click);
            // 
            // stopTranslatingMenuItem
            // 
            this.stopTranslatingMenuItem.Image = global::LanveLio.Euroglot.Properties.Resources.StopHS;
            this.stopTranslatingMenuItem.Name = "stopTranslatingMenuItem";
            this.stopTranslatingMenuItem.Size = new System.Drawing.Size(213, 22);
            this.stopTranslatingMenuItem.Text = "Stop translating";
            this.stopTranslatingMenuItem.Click += new System.EventHandler(this.stopTranslatingMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpWindowMenuItem,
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
            this.helpWindowMenuItem.Size = new System.Drawing.Size(118, 22);
            this.helpWindowMenuItem.Text = "Help";
            this.helpWindowMenuItem.Click += new System.EventHandler(this.helpWindowMenuItem_Click);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(118, 22);
            this.aboutMenuItem.Text = "About";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // automaticFormToolStrip
            // 
            this.automaticFormToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.automaticFormToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backDropDownButton,
            this.clipboardToolStripSeparator,
            this.copyButton,
            this.pasteButton,
            this.clearButton,
            this.translateToolStripSeparator,
            this.editModeButton,
            this.speachToolStripButton,
            this.translateButton,
            this.stopTranslatingButton,
            this.officeToolStripSeparator,
            this.translateWordDocumentButton,
            this.copyFromExcelButton,
            this.sendToInternet1Button,
            this.sendToInternet2Button,
            this.settingsToolStripSeparator,
            this.settingsButton});
            this.automaticFormToolStrip.Location = new System.Drawing.Point(0, 24);
            this.automaticFormToolStrip.Name = "automaticFormToolStrip";
            this.automaticFormToolStrip.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.automaticFormToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.automaticFormToolStrip.Size = new System.Drawing.Size(712, 25);
            this.automaticFormToolStrip.TabIndex = 2;
            this.automaticFormToolStrip.Text = "Automatic Form Toolstrip";
            this.automaticFormToolStrip.SizeChanged += new System.EventHandler(this.automaticFormToolStrip_SizeChanged);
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
            this.backDropDownButton.Click += new System.EventHandler(this.backDropDownButton_Click);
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
            // clearButton
            // 
            this.clearButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.clearButton.Image = global::LanveLio.Euroglot.Properties.Resources.Delete;
            this.clearButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(23, 22);
            this.clearButton.Text = "Clear";
            this.clearButton.ToolTipText = "Clear";
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // translateToolStripSeparator
            // 
            this.translateToolStripSeparator.Name = "translateToolStripSeparator";
            this.translateToolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // editModeButton
            // 
            this.editModeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editModeButton.Image = global::LanveLio.Euroglot.Properties.Resources.Edit;
            this.editModeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editModeButton.Name = "editModeButton";
            this.editModeButton.Size = new System.Drawing.Size(23, 22);
            this.editModeButton.Text = "Edit mode";
            this.editModeButton.Click += new System.EventHandler(this.editModeButton_Click);
            // 
            // translateButton
            // 
            this.translateButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.translateButton.Image = ((System.Drawing.Image)(resources.GetObject("translateButton.Image")));
            this.translateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.translateButton.Name = "translateButton";
            this.translateButton.Size = new System.Drawing.Size(23, 22);
            this.translateButton.Text = "Translate text";
            this.translateButton.Click += new System.EventHandler(this.translateToolStripButton_Click);
            // 
            // stopTranslatingButton
            // 
            this.stopTranslatingButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stopTranslatingButton.Image = global::LanveLio.Euroglot.Properties.Resources.StopHS;
            this.stopTranslatingButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stopTranslatingButton.Name = "stopTranslatingButton";
            this.stopTranslatingButton.Size = new System.Drawing.Size(23, 22);
            this.stopTranslatingButton.Text = "Stop translating";
            this.stopTranslatingButton.Click += new System.EventHandler(this.stopTranslatingToolStripButton_Click);
            // 
            // officeToolStripSeparator
            // 
            this.officeToolStripSeparator.Name = "officeToolStripSeparator";
            this.officeToolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // translateWordDocumentButton
            // 
            this.translateWordDocumentButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.translateWordDocumentButton.Image = global::LanveLio.Euroglot.Properties.Resources.Word;
            this.translateWordDocumentButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.translateWordDocumentButton.Name = "translateWordDocumentButton";
            this.translateWordDocumentButton.Size = new System.Drawing.Size(23, 22);
            this.translateWordDocumentButton.Text = "Translate Word Document";
            this.translateWordDocumentButton.Click += new System.EventHandler(this.translateWordDocumentButton_Click);
            // 
            // copyFromExcelButton
            // 
            this.copyFromExcelButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyFromExcelButton.Image = global::LanveLio.Euroglot.Properties.Resources.FromExcel16;
            this.copyFromExcelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyFromExcelButton.Name = "copyFromExcelButton";
            this.copyFromExcelButton.Size = new System.Drawing.Size(23, 22);
            this.copyFromExcelButton.Text = "Copy from Excel";
            this.copyFromExcelButton.Click += new System.EventHandler(this.copyFromExcelButton_Click);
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
            // automaticFormContentPanel
            // 
            this.automaticFormContentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.automaticFormContentPanel.Controls.Add(this.languageLayoutPanel);
            this.automaticFormContentPanel.Controls.Add(this.gridsSplitContainer);
            this.automaticFormContentPanel.Location = new System.Drawing.Point(0, 52);
            this.automaticFormContentPanel.Name = "automaticFormContentPanel";
            this.automaticFormContentPanel.Size = new System.Drawing.Size(712, 405);
            this.automaticFormContentPanel.TabIndex = 3;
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
            this.languageLayoutPanel.Location = new System.Drawing.Point(4, 3);
            this.languageLayoutPanel.Name = "languageLayoutPanel";
            this.languageLayoutPanel.RowCount = 1;
            this.languageLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.languageLayoutPanel.Size = new System.Drawing.Size(705, 28);
            this.languageLayoutPanel.TabIndex = 11;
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
            this.sourceComboBox.Size = new System.Drawing.Size(324, 21);
            this.sourceComboBox.TabIndex = 11;
            this.sourceComboBox.SelectionChangeCommitted += new System.EventHandler(this.sourceComboBox_SelectionChangeCommitted);
            // 
            // targetComboBox
            // 
            this.targetComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.targetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.targetComboBox.FormattingEnabled = true;
            this.targetComboBox.Location = new System.Drawing.Point(381, 3);
            this.targetComboBox.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.targetComboBox.Name = "targetComboBox";
            this.targetComboBox.Size = new System.Drawing.Size(324, 21);
            this.targetComboBox.TabIndex = 12;
            this.targetComboBox.SelectionChangeCommitted += new System.EventHandler(this.targetComboBox_SelectionChangeCommitted);
            // 
            // switchLanguagesButton
            // 
            this.switchLanguagesButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.switchLanguagesButton.Image = global::LanveLio.Euroglot.Properties.Resources.Switch;
            this.switchLanguagesButton.Location = new System.Drawing.Point(330, 3);
            this.switchLanguagesButton.Name = "switchLanguagesButton";
            this.switchLanguagesButton.Size = new System.Drawing.Size(45, 22);
            this.switchLanguagesButton.TabIndex = 13;
            this.switchLanguagesButton.UseVisualStyleBackColor = true;
            this.switchLanguagesButton.Click += new System.EventHandler(this.switchLanguagesButton_Click);
            // 
            // gridsSplitContainer
            // 
            this.gridsSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridsSplitContainer.IsSplitterFixed = true;
            this.gridsSplitContainer.Location = new System.Drawing.Point(0, 34);
            this.gridsSplitContainer.Name = "gridsSplitContainer";
            // 
            // gridsSplitContainer.Panel1
            // 
            this.gridsSplitContainer.Panel1.Controls.Add(this.editSourceTextBox);
            this.gridsSplitContainer.Panel1.Controls.Add(this.sourceGrid);
            // 
            // gridsSplitContainer.Panel2
            // 
            this.gridsSplitContainer.Panel2.Controls.Add(this.editTargetTextBox);
            this.gridsSplitContainer.Panel2.Controls.Add(this.targetGrid);
            this.gridsSplitContainer.Size = new System.Drawing.Size(712, 371);
            this.gridsSplitContainer.SplitterDistance = 356;
            this.gridsSplitContainer.TabIndex = 7;
            // 
            // editSourceTextBox
            // 
            this.editSourceTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editSourceTextBox.Location = new System.Drawing.Point(4, 4);
            this.editSourceTextBox.Name = "editSourceTextBox";
            this.editSourceTextBox.Size = new System.Drawing.Size(349, 364);
            this.editSourceTextBox.TabIndex = 1;
            this.editSourceTextBox.Text = "";
            this.editSourceTextBox.TextChanged += new System.EventHandler(this.editSourceTextBox_TextChanged);
            this.editSourceTextBox.Enter += new System.EventHandler(this.all_FocusChanged);
            this.editSourceTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editSourceTextBox_KeyDown);
            this.editSourceTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.editSourceTextBox_KeyUp);
            this.editSourceTextBox.Leave += new System.EventHandler(this.all_FocusChanged);
            // 
            // sourceGrid
            // 
            this.sourceGrid.ActiveSegment = LanveLio.Euroglot.Types.AutomaticGridContentData.ActiveSegment.Source;
            this.sourceGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sourceGrid.GridData = automaticGridContentDataUI1;
            this.sourceGrid.HScrollPosition = 0;
            this.sourceGrid.Location = new System.Drawing.Point(4, 4);
            this.sourceGrid.Name = "sourceGrid";
            this.sourceGrid.SelectedSentence = null;
            this.sourceGrid.SelectedSentenceNr = -1;
            this.sourceGrid.SelectedWord = null;
            this.sourceGrid.Size = new System.Drawing.Size(349, 364);
            this.sourceGrid.TabIndex = 0;
            this.sourceGrid.VScrollPosition = 0;
            this.sourceGrid.Enter += new System.EventHandler(this.all_FocusChanged);
            this.sourceGrid.Leave += new System.EventHandler(this.all_FocusChanged);
            // 
            // editTargetTextBox
            // 
            this.editTargetTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editTargetTextBox.Location = new System.Drawing.Point(2, 3);
            this.editTargetTextBox.Name = "editTargetTextBox";
            this.editTargetTextBox.Size = new System.Drawing.Size(349, 364);
            this.editTargetTextBox.TabIndex = 2;
            this.editTargetTextBox.Text = "";
            this.editTargetTextBox.TextChanged += new System.EventHandler(this.editTargetTextBox_TextChanged);
            // 
            // targetGrid
            // 
            this.targetGrid.ActiveSegment = LanveLio.Euroglot.Types.AutomaticGridContentData.ActiveSegment.Source;
            this.targetGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.targetGrid.GridData = automaticGridContentDataUI2;
            this.targetGrid.HScrollPosition = 0;
            this.targetGrid.Location = new System.Drawing.Point(4, 4);
            this.targetGrid.Name = "targetGrid";
            this.targetGrid.SelectedSentence = null;
            this.targetGrid.SelectedSentenceNr = -1;
            this.targetGrid.SelectedWord = null;
            this.targetGrid.Size = new System.Drawing.Size(345, 365);
            this.targetGrid.TabIndex = 0;
            this.targetGrid.VScrollPosition = 0;
            this.targetGrid.Enter += new System.EventHandler(this.all_FocusChanged);
            this.targetGrid.Leave += new System.EventHandler(this.all_FocusChanged);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.translationEngineToolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 460);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(712, 22);
            this.statusStrip.TabIndex = 7;
            this.statusStrip.Text = "statusStrip1";
            // 
            // translationEngineToolStripStatusLabel
            // 
            this.translationEngineToolStripStatusLabel.Name = "translationEngineToolStripStatusLabel";
            this.translationEngineToolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // speachToolStripButton
            // 
            this.speachToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.speachToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("speachToolStripButton.Image")));
            this.speachToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.speachToolStripButton.Name = "speachToolStripButton";
            this.speachToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.speachToolStripButton.Text = "Speach";
            this.speachToolStripButton.Click += new System.EventHandler(this.speachToolStripButton_Click);
            // 
            // AutomaticForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 482);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.automaticFormContentPanel);
            this.Controls.Add(this.automaticFormToolStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "AutomaticForm";
            this.Text = "Euroglot Automatic Module";
            this.Activated += new System.EventHandler(this.AutomaticForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutomaticForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AutomaticForm_FormClosed);
            this.Load += new System.EventHandler(this.AutomaticForm_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.automaticFormToolStrip.ResumeLayout(false);
            this.automaticFormToolStrip.PerformLayout();
            this.automaticFormContentPanel.ResumeLayout(false);
            this.automaticFormContentPanel.PerformLayout();
            this.languageLayoutPanel.ResumeLayout(false);
            this.gridsSplitContainer.Panel1.ResumeLayout(false);
            this.gridsSplitContainer.Panel2.ResumeLayout(false);
            this.gridsSplitContainer.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Controllers

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem treeViewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filtersMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsWindowMenuItem;
        private System.Windows.Forms.ToolStrip automaticFormToolStrip;
        private System.Windows.Forms.ToolStripButton copyButton;
        private System.Windows.Forms.ToolStripButton pasteButton;
        private System.Windows.Forms.ToolStripSeparator officeToolStripSeparator;
        private System.Windows.Forms.ToolStripButton sendToInternet1Button;
        private System.Windows.Forms.ToolStripButton sendToInternet2Button;
        private System.Windows.Forms.ToolStripSeparator settingsToolStripSeparator;
        private System.Windows.Forms.ToolStripButton settingsButton;
        private System.Windows.Forms.ToolStripButton clearButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton copyFromExcelButton;
        private System.Windows.Forms.ToolStripButton translateWordDocumentButton;
        private System.Windows.Forms.ToolStripSeparator translateToolStripSeparator;
        private System.Windows.Forms.ToolStripButton editModeButton;
        private System.Windows.Forms.Panel automaticFormContentPanel;
        private Grid.AutomaticGrid sourceGrid;
        private Grid.AutomaticGrid targetGrid;
        private System.Windows.Forms.SplitContainer gridsSplitContainer;
        private CustomRichTextBox editSourceTextBox;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel translationEngineToolStripStatusLabel;
        private System.Windows.Forms.ToolStripButton translateButton;
        private CustomRichTextBox editTargetTextBox;
        private System.Windows.Forms.ToolStripMenuItem defaultTranslationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton stopTranslatingButton;
        private System.Windows.Forms.ToolStripMenuItem openWordDocumentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem translateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem translateWordDocumentMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopTranslatingMenuItem;
        private System.Windows.Forms.TableLayoutPanel languageLayoutPanel;
        private System.Windows.Forms.ComboBox sourceComboBox;
        private System.Windows.Forms.ComboBox targetComboBox;
        private System.Windows.Forms.Button switchLanguagesButton;
        private System.Windows.Forms.ToolStripMenuItem selectAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editModeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpWindowMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton backDropDownButton;
        private System.Windows.Forms.ToolStripSeparator clipboardToolStripSeparator;
        #endregion
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem historyBackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem speachToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripButton speachToolStripButton;

    }
}
