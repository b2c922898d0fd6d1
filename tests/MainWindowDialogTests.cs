using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LanveLio.Euroglot;
using LanveLio.Euroglot.EuroglotGrid;
using Xunit;
using W = Microsoft.Office.Interop.Word;

namespace LanveLio.Tests
{
    /// <summary>
    /// The main window's tools, help, licence dialogs and exit, behind the licence wall (English to
    /// German), driven through its menus and dialogs as a user drives them.
    /// </summary>
    public class MainWindowDialogTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts on a new main window.
        /// </summary>
        MainFormPro form = Program.CreateMainForm();

        public void Dispose()
        {
            // Tests that exit or abort have already disposed the window.
            if (!form.IsDisposed)
                form.Close();
        }

        static T Get<T>(object owner, string name)
        {
            return Program.Field<T>(owner, name);
        }

        T Get<T>(string name) { return Get<T>(form, name); }

        static void Click(object owner, string name)
        {
            // Menu items and toolbar buttons are ToolStripItems. Anything else must be a Button,
            // or the cast throws InvalidCastException.
            object c = Get<object>(owner, name);
            if (c is ToolStripItem)
                ((ToolStripItem)c).PerformClick();
            else
                ((Button)c).PerformClick();
        }

        /// <summary>Pumps messages until the condition holds (lookups, server checks) or the time is up.</summary>
        static void Until(Func<bool> done, int seconds = 10)
        {
            Program.Until(done, seconds);
        }

        void Enter(string word)
        {
            // Setting Text to the value it already holds raises no TextChanged, so the box is
            // cleared first. That way even a repeated word counts as typed.
            Get<TextBox>("inputTextBox").Text = "";
            Get<TextBox>("inputTextBox").Text = word;
            Click(form, "lookupButton");
            // The worker finishing is not enough. The results are shown only once the lookup
            // button is enabled again.
            Until(() => !Get<BackgroundWorker>("lookupWorker").IsBusy && Get<Button>("lookupButton").Enabled);
        }

        static string[] Rows(EuroglotGridBase grid)
        {
            // A grid without rows gives an empty array. A row of the words bank, riverbank and
            // shore becomes "bank, riverbank, shore".
            return grid.Rows == null ? new string[0] : grid.Rows.Select(r => string.Join(", ", r.Select(w => w.Text))).ToArray();
        }

        [Fact]
        public void SupplementsAreLockedAndTheSwitchesApply()
        {
            bool[] enabled = null;
            // WithDialogs returns the form names and message texts of the dialogs shown. The
            // callback handles each dialog in turn.
            var shown = Program.WithDialogs(() => Click(form, "dictionariesMenuItem"), d =>
            {
                // Read before anything changes: under this licence all seven supplement switches
                // are disabled.
                enabled = Get<GroupBox>(d, "supplementsBox").Controls.OfType<CheckBox>().Select(c => c.Enabled).ToArray();
                Get<CheckBox>(d, "mainWDBEnableCheckBox").Checked = false;
                Get<CheckBox>(d, "morphRecCheckBox").Checked = false;
                Click(d, "okButton");
            });
            Assert.Equal(new[] { "DictSettingsForm" }, shown);
            Assert.Equal(7, enabled.Length);
            Assert.DoesNotContain(true, enabled);
            // Switching morphology off in the dialog also unticks the main window's form
            // recognition box.
            Assert.False(Get<CheckBox>("formRecCheckBox").Checked);
            Enter("bank");
            // With the main dictionary off, nothing is found.
            Assert.Empty(Rows(form.LeftGrid));

            Program.WithDialogs(() => Click(form, "dictionariesMenuItem"), d =>
            {
                Get<CheckBox>(d, "mainWDBEnableCheckBox").Checked = true;
                Click(d, "okButton");
            });
            Enter("bank");
            Assert.Equal(new[] { "bank", "bank, riverbank, shore", "bank holiday" }, Rows(form.LeftGrid));
            // The second visit touched only the main dictionary, so morphology stays off.
            Assert.False(Euroglot.Euroglot.Configuration.MorphRecognition);
        }

        [Fact]
        public void SettingsSwitchTheScreenLanguageAndApply()
        {
            TabPage firstTab = null;
            var shown = Program.WithDialogs(() => Click(form, "settingsWindowMenuItem"), d =>
            {
                firstTab = Get<TabControl>(d, "settingsTabControl").SelectedTab;
                // Index 0 gives the Dutch texts asserted below. Toolbar option 2 gives 32-pixel
                // icons, and the defaults give 16.
                Get<ComboBox>(d, "screenLanguageComboBox").SelectedIndex = 0;
                Get<ComboBox>(d, "toolbarComboBox").SelectedIndex = 2;
                Get<CheckBox>(d, "systemColorsCheckBox").Checked = false;
                // What the font dialog leaves in the example grid.
                Get<Control>(d, "appearanceGrid").Font = new System.Drawing.Font("DejaVu Sans", 14f);
                Click(d, "okButton");
            });
            Assert.Equal(new[] { "DisplaySettingsFormPro" }, shown);
            // The dialog opens on the view page.
            Assert.Equal("viewTabPage", firstTab.Name);
            Assert.Equal("&Zoek op", Get<Button>("lookupButton").Text);
            // The & marks the access key, so it is stripped before comparing.
            Assert.Equal("Bestand", Get<ToolStripMenuItem>("fileMenuItem").Text.Replace("&", ""));
            Assert.Equal(32, Get<ToolStrip>("mainFormToolStrip").ImageScalingSize.Height);
            Assert.Equal(14f, form.LeftGrid.Font.Size);
            Assert.False(form.LeftGrid.SystemColors);

            // Reset restores the defaults; OK applies them.
            Program.WithDialogs(() => Click(form, "settingsWindowMenuItem"), d => { Click(d, "resetButton"); Click(d, "okButton"); });
            // Reset picks the guessed screen language, not a fixed one.
            Assert.Equal(Generic.GuessScreenLanguage(), Euroglot.Euroglot.Configuration.ScreenLanguage);
            Assert.Equal(16, Get<ToolStrip>("mainFormToolStrip").ImageScalingSize.Height);
            Assert.True(form.LeftGrid.SystemColors);
        }

        [Fact]
        public void ReadingScreenTooltipAndFullSearch()
        {
            Click(form, "readingScreenMenuItem");
            ReadingScreenForm reading = Get<ReadingScreenForm>("readingScreenForm");
            RichTextBox text = Get<RichTextBox>(reading, "readingScreenTextBox");
            text.Text = "I went to the bank yesterday.";
            // Lets the box lay out the new text before character positions are asked for.
            Application.DoEvents();
            Action<string> hover = word =>
            {
                // IndexOf + 1 lands inside the word rather than on its first letter. The 2 and 4
                // pixel offsets move off the character's top-left corner into the glyph.
                System.Drawing.Point p = text.GetPositionFromCharIndex(text.Text.IndexOf(word) + 1);
                // There is no real mouse here, so the move is raised through the protected
                // handler.
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(text, new object[] { new MouseEventArgs(MouseButtons.None, 0, p.X + 2, p.Y + 4, 0) });
            };
            hover("bank");
            ReadingScreenToolTip tip = Get<ReadingScreenToolTip>(reading, "toolTip");
            // The tooltip is filled asynchronously, so the test waits for text that starts with
            // the hovered word.
            Until(() => tip.Text != null && tip.Text.StartsWith("bank"));
            // Format: the word, a colon, its translations, then two newlines.
            Assert.Equal("bank: Bank, Geldinstitut, Ufer\n\n", tip.Text);

            // In full search mode, hovering looks the word up in the main window.
            Click(reading, "fullSearchToolStripMenuItem");
            hover("went");
            Until(() => !Get<BackgroundWorker>("lookupWorker").IsBusy);
            hover("bank");
            Until(() => Rows(form.LeftGrid).FirstOrDefault() == "bank");
            Assert.Equal(new[] { "bank", "bank, riverbank, shore" }, Rows(form.LeftGrid).Take(2));
            Click(reading, "closeMenuItem");
            // Close disposes the reading screen, not just hides it.
            Assert.True(reading.IsDisposed);
        }

        [Fact]
        public void SendToInternetOpensTheChannelAddress()
        {
            // Nothing selected: nothing is opened.
            Click(form, "sendToInternet1Button");
            Enter("bank");
            // The button takes its label from the first channel in internet.txt.
            Assert.Equal("Google", Get<ToolStripButton>("sendToInternet1Button").Text);
            // The browser opener is the host's; under Mono without one Process.Start throws.
            var e = Assert.Throws<Win32Exception>(() => Click(form, "sendToInternet1Button"));
            // The exception comes from the button's own handler.
            Assert.Contains("SendToInternet.sendToInternet_Click", e.StackTrace);

            // internet.txt edited to give Google only a Dutch link, then read again: for an
            // English word the button opens nothing.
            string saved = File.ReadAllText("internet.txt");
            try
            {
                // One channel per line: name, icon, then an address in which <WORD> stands for the
                // word.
                File.WriteAllText("internet.txt", "Google google.png http://www.google.nl/search?q=<WORD>\n");
                // Read again so the edited file takes effect.
                Euroglot.Euroglot.InternetLinks.Read();
                // No exception this time: with only a Dutch link, an English word opens nothing.
                Click(form, "sendToInternet1Button");
            }
            finally
            {
                File.WriteAllText("internet.txt", saved);
                Euroglot.Euroglot.InternetLinks.Read();
            }
        }

        [Fact]
        public void WordSelectionIsLookedUpAndTranslationsSentToWord()
        {
            // Word's optional COM parameters are passed by ref as Type.Missing.
            object missing = Type.Missing;
            W.Application word = new W.ApplicationClass();
            try
            {
                word.Visible = true;
                word.Documents.Add(ref missing, ref missing, ref missing, ref missing).Content.Text = "The bank is old. We walked home.";
                // Characters 20 up to 26 of "The bank is old. We walked home." are "walked".
                object s = 20, e = 26;
                word.ActiveDocument.Range(ref s, ref e).Select();
                Euroglot.Euroglot.Configuration.AutomaticWordLink = false;
                // The window comes to the front (Activated does not fire without a window manager).
                typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
                // Activation enables copying from Word while Word has a selection.
                Assert.True(Get<ToolStripButton>("copyFromWordButton").Enabled);
                Click(form, "copyFromWordButton");
                Until(() => form.LeftGrid.Rows != null && form.LeftGrid.Rows.Count > 0);
                Assert.Equal("walked", Get<TextBox>("inputTextBox").Text);
                // Form recognition turns "walked" into the lemma "walk".
                Assert.Equal("walk", form.LeftGrid.SelectedWord.Text);

                // Send to Word types the selected translation into the document.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.RightGrid, new object[] { EventArgs.Empty });
                Click(form, "sendToWordButton");
                // "gehen" replaces "walked". Word's Content.Text ends with the paragraph mark \r.
                Assert.Equal("The bank is old. We gehen home.\r", word.ActiveDocument.Content.Text);

                // Morphology window: Send to > Microsoft Word.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.LeftGrid, new object[] { EventArgs.Empty });
                Click(form, "morphButton");
                MorphologyForm morph = Get<MorphologyForm>("morphForm");
                Control grid = Get<Control>(morph, "morphGrid");
                morph.ActiveControl = grid;
                ((EuroglotGridBase)grid).SelectWord(3, 0);
                Click(morph, "sendToWordMenuItem");
                // The last word of the chosen form follows "gehen" directly. The rest of the
                // document follows it, hence StartsWith.
                Assert.StartsWith("The bank is old. We gehen" + ((EuroglotGridBase)grid).SelectedWord.Text.Split(' ').Last(), word.ActiveDocument.Content.Text);
                morph.Close();
            }
            finally
            {
                // Quit runs in finally so no Word process stays running when an assertion fails.
                word.Quit(ref missing, ref missing, ref missing);
            }
        }

        [Fact]
        public void HelpFilesAreLookedForNextToTheProgram()
        {
            // F1. The program here is the test host, whose folder holds no help file; the
            // English.chm shipped in the working directory is not the program's.
            string cwd = Environment.CurrentDirectory;
            try
            {
                // The data folder holds English.chm, but the program's startup folder does not.
                Environment.CurrentDirectory = Program.DataDir;
                Assert.True(File.Exists("English.chm"));
                Assert.False(File.Exists(Path.Combine(Application.StartupPath, "English.chm")));
                var shown = Program.WithDialogs(() => Click(form, "helpWindowMenuItem"));
                // Exactly one message, the one saying no help is installed.
                Assert.StartsWith("No help files installed.", Assert.Single(shown));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void AboutShowsVersionAndExpiryAndRemindsLater()
        {
            string version = null, expiry = null;
            // These start at the opposite of the expected values, so a callback that never ran
            // fails the asserts.
            bool remindBefore = false, remindAfter = true;
            var shown = Program.WithDialogs(() => Click(form, "aboutMenuItem"), d =>
            {
                version = Get<Label>(d, "versionLabel").Text;
                expiry = Get<Label>(d, "expirationLabel").Text;
                remindBefore = Get<Button>(d, "remindButton").Visible;
                Click(d, "remindButton");
                // Remind later hides its own button.
                remindAfter = Get<Button>(d, "remindButton").Visible;
                Click(d, "purchaseButton");
            });
            // Purchase closes the box; without a connection to the shop nothing else opens.
            Assert.Equal(new[] { "AboutForm" }, shown);
            Assert.StartsWith("Version 5.0.0 ", version);
            Assert.Equal("Euroglot license will expire in 0 days!", expiry);
            Assert.True(remindBefore);
            Assert.False(remindAfter);
            // Remind later leaves 0 stored here.
            Assert.Equal(0, Euroglot.Euroglot.Configuration.ShowExpiresDays);
        }

        [Fact]
        public void GetLicensesSendsTheOrderAndFetchesNone()
        {
            var shown = Program.WithDialogs(() =>
            {
                Click(form, "getLicensesToolStripMenuItem");
                // Pumps until the private static flag shows the server check has finished.
                Until(() => (bool)typeof(Euroglot.Euroglot).GetField("checkedLicensesOnServer", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
            }, d =>
            {
                // The spaces around the number are trimmed. The exact-element Contains below
                // proves the stored value has none.
                d.Controls.OfType<TextBox>().First().Text = " ORD-4711 ";
                // Setting DialogResult closes the modal dialog.
                d.DialogResult = DialogResult.OK;
            });
            Assert.Equal(new[] { "GetCodesForm_FlexNet", "Euroglot fetched no new licenses." }, shown);
            Assert.Contains("ORD-4711", Euroglot.Euroglot.Configuration.PurchasesByOrderNr.Cast<string>());
            // The server returned no registrations.
            Assert.Equal(0, Euroglot.Euroglot.Library.GetNrOfRegEntries());
        }

        [Fact]
        public void ShopNeedsAConnection()
        {
            // No dialog appears for the shop.
            Assert.Empty(Program.WithDialogs(() => Click(form, "shopToolStripMenuItem")));
            using (PurchaseForm purchase = new PurchaseForm())
            {
                purchase.Show();
                Assert.False(Get<WebBrowser>(purchase, "purchaseWebPage").Visible);
                Assert.True(Get<TextBox>(purchase, "noInternetTextBox").Visible);
                Assert.Equal("Euroglot license will expire in 0 days!", Get<Label>(purchase, "expirationLabel").Text);
            }
        }

        [Fact]
        public void CancelledDialogsChangeNothing()
        {
            Euroglot.Euroglot.Configuration.ToolbarOption = 2;
            // Stored first, so the check on a new Settings below shows that Cancel wrote nothing.
            Euroglot.Euroglot.SaveConfig();
            Program.WithDialogs(() => Click(form, "settingsWindowMenuItem"), d =>
            {
                Get<ComboBox>(d, "screenLanguageComboBox").SelectedIndex = 0;
                Click(d, "cancelButton");
            });
            // Reset, then Cancel.
            Program.WithDialogs(() => Click(form, "settingsWindowMenuItem"), d =>
            {
                Click(d, "resetButton");
                Click(d, "cancelButton");
            });
            Assert.Equal(2, Euroglot.Euroglot.Configuration.ToolbarOption);
            // A new Settings instance reads the stored values, not the in-memory configuration.
            Assert.Equal(2, new Euroglot.Properties.Settings().ToolbarOption);
            Program.WithDialogs(() => Click(form, "dictionariesMenuItem"), d =>
            {
                Get<CheckBox>(d, "mainWDBEnableCheckBox").Checked = false;
                Click(d, "cancelButton");
            });
            // Until(() => false, 1) simply pumps for one second, so any message the cancel might
            // raise would be caught.
            var shown = Program.WithDialogs(() => { Click(form, "getLicensesToolStripMenuItem"); Until(() => false, 1); },
                d => { d.Controls.OfType<TextBox>().First().Text = "ORD-1"; d.DialogResult = DialogResult.Cancel; });
            Assert.Equal(new[] { "GetCodesForm_FlexNet" }, shown);
            // After Cancel no order list exists at all.
            Assert.Null(Euroglot.Euroglot.Configuration.PurchasesByOrderNr);
            // 1 is the English screen, which the "&Look up" text confirms.
            Assert.Equal(1, Euroglot.Euroglot.Configuration.ScreenLanguage);
            Assert.Equal("&Look up", Get<Button>("lookupButton").Text);
            Enter("bank");
            // Three rows: the main dictionary is still on.
            Assert.Equal(3, Rows(form.LeftGrid).Length);
        }

        [Fact]
        public void ReadingScreenSettingsShowTheStoredLooks()
        {
            // Set before the form is built, so it shows these stored looks.
            Euroglot.Euroglot.Configuration.readingScreenFont = new System.Drawing.Font("DejaVu Sans", 14f);
            Euroglot.Euroglot.Configuration.readingScreenTooltipFont = new System.Drawing.Font("DejaVu Sans", 16f);
            Euroglot.Euroglot.Configuration.readingScreenTooltipBackColor = System.Drawing.Color.LightBlue;
            Euroglot.Euroglot.Configuration.readingScreenTooltipForeColor = System.Drawing.Color.DarkRed;
            using (ReadingScreenSettingsForm settings = new ReadingScreenSettingsForm())
            {
                settings.Show();
                ReadingScreenToolTip tip = Get<ReadingScreenToolTip>(settings, "exampleReadingScreenToolTip");
                Assert.Equal(14f, Get<RichTextBox>(settings, "exampleTextBox").Font.Size);
                Assert.Equal(16f, tip.Font.Size);
                Assert.Equal(System.Drawing.Color.LightBlue, tip.BackColor);
                Assert.Equal(System.Drawing.Color.DarkRed, tip.ForeColor);
            }
            // Tools > Settings, Reading Screen page.
            float size = 0;
            Program.WithDialogs(() => Click(form, "settingsWindowMenuItem"), d =>
            {
                size = Get<RichTextBox>(d, "readingScreenExampleTextBox").Font.Size;
                Click(d, "cancelButton");
            });
            Assert.Equal(14f, size);
        }

        [Fact]
        public void AutomaticLibraryErrorAbortEndsTheProgram()
        {
            // Creates automaticCode. ExitAutomaticLibrary in finally undoes this even when an
            // assert fails.
            Euroglot.Euroglot.InitAutomaticLibrary();
            try
            {
                // OnError is private, so the error is raised through reflection.
                Action error = () => typeof(Automatic.AutomaticCode).GetMethod("OnError", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Euroglot.Euroglot.automaticCode, new object[] { new ApplicationException("Loading grammar failed.") });
                // The error arrives on the UI thread; the user answers Abort.
                var shown = Program.WithDialogs(error, d => d.DialogResult = DialogResult.Abort);
                Assert.StartsWith("An error in the automatic library has occured.", Assert.Single(shown));
                Assert.True(form.IsDisposed);

                // Before the main form exists.
                form = Program.CreateMainForm();
                // Clearing the private mainForm field gives the state before any main form exists.
                // Abort still disposes the open window.
                typeof(Euroglot.Euroglot).GetField("mainForm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                Program.WithDialogs(error, d => d.DialogResult = DialogResult.Abort);
                Assert.True(form.IsDisposed);
            }
            finally
            {
                Euroglot.Euroglot.ExitAutomaticLibrary();
            }
        }

        [Fact]
        public void ExitSavesTheSettingsAndEnds()
        {
            // A size other than the default, so the saved value can be recognised.
            form.Size = new System.Drawing.Size(800, 600);
            Click(form, "exitMenuItem");
            Assert.True(form.IsDisposed);
            // What EuroglotMain.Main and Application_Exit do once the window has closed.
            Euroglot.Euroglot.SaveConfig();
            Euroglot.Euroglot.ExitAutomaticLibrary();
            Euroglot.Euroglot.ExitLibrary();
            EuroglotMain.Application_Exit(null, EventArgs.Empty);

            var stored = new Euroglot.Properties.Settings();
            Assert.Equal(new System.Drawing.Size(800, 600), stored.MainFormSize);
            // English to German is stored as 1 and 3.
            Assert.Equal(1, stored.SourceLanguage);
            Assert.Equal(3, stored.TargetLanguage);
        }
    }
}
