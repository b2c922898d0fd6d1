using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using LanveLio.Automatic;
using LanveLio.Automatic.Grid;
using LanveLio.Euroglot;
using LanveLio.Euroglot.Types;
using LanveLio.Euroglot.EuroglotGrid;
using Xunit;
using E = LanveLio.Euroglot.Euroglot;

namespace LanveLio.Tests
{
    /// <summary>
    /// The automatic translation window (Tools > Automatic) behind the licence wall, with the
    /// main window it works with, English to German: choosing the language pair, translating the
    /// text, stopping, inspecting a word, picking another translation, breaking an idiom, "always
    /// use this translation", and switching languages, edit mode, copy, paste, select all and clear.
    /// </summary>
    public class AutomaticWindowTests : IDisposable
    {
        // An inflected form (walked), an ambiguous word (bank), an expression with two meanings
        // (look up) and a word the dictionary lacks (xyzzy).
        const string Text = "I walked to the bank. Look up xyzzy at the bank.";

        AutomaticForm form;
        MainFormPro main;
        bool looked;

        public AutomaticWindowTests()
        {
            form = Program.CreateAutomaticForm();
            main = (MainFormPro)Get(form, "mainForm");
            main.LookupComplete += (sender, args) => looked = true;
        }

        public void Dispose()
        {
            main.Close();
            Application.DoEvents();
            E.ExitAutomaticLibrary();
            E.Library.Dispose();
        }

        static object Get(object o, string name)
        {
            return Program.Field<object>(o, name);
        }

        static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(o, args);
        }

        static void WaitFor(Func<bool> done)
        {
            Assert.True(Program.Until(done, 5));
        }

        void Click(string control)
        {
            object item = Get(form, control);
            if (item is Button)
                ((Button)item).PerformClick();
            else
                ((ToolStripItem)item).PerformClick();
        }

        // Waits until the sends of "always use" records and the queue are done and the window has
        // shown the result.
        void WaitTranslated()
        {
            WaitFor(() => !((System.ComponentModel.BackgroundWorker)Get(E.automaticCode, "sendDefaultTranslationsWorker")).IsBusy
                && !E.automaticCode.Translating && !E.automaticCode.IsLocked());
            for (int i = 0; i < 10; i++)
            {
                System.Threading.Thread.Sleep(20);
                Application.DoEvents();
            }
        }

        void TranslateText(string text)
        {
            ((Control)Get(form, "editSourceTextBox")).Text = text;
            Click("translateButton");
            WaitTranslated();
        }

        static string Line(AutomaticLineData line)
        {
            return line.GetLayoutString(0, 0).str;
        }

        string Target(int sentence)
        {
            return Line(E.automaticCode.Grid.targetLines[sentence]);
        }

        // Clicks the word of the sentence in the source grid and waits for the main window.
        void ClickWord(int sentence, int word)
        {
            WaitFor(() => !((System.ComponentModel.BackgroundWorker)Get(main, "lookupWorker")).IsBusy);
            looked = false;
            Control content = (Control)Get(form.SourceGrid, "content");
            AutomaticWordUI w = (AutomaticWordUI)Call(content, "FindInDisplayData", E.automaticCode.Grid.sourceLines[sentence][word]);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, (int)w.Bounds.X + 2, (int)w.Bounds.Y + 2, 0);
            Call(content, "OnMouseDown", click);
            Call(content, "OnMouseUp", click);
            WaitFor(() => looked);
        }

        // The main window's meanings: concept ids, greyed when not in use.
        // (The main window may list more: expressions holding the word.)
        List<string> MainRows(int count)
        {
            List<string> rows = new List<string>();
            for (int i = 0; i < count; i++)
            {
                GridRow row = main.LeftGrid.Rows[i];
                rows.Add(row.ConceptID + (row.Filtered == ConceptFilterStatus.NotDisabled ? "" : " greyed"));
            }
            return rows;
        }

        // Right-clicks the word of a row in one of the main window's grids and clicks the menu
        // item if the context menu offers it.
        bool UseMenu(EuroglotGridBase grid, int row, int word, string item)
        {
            grid.SelectWord(row, word);
            Call(grid, "OnContextMenu", new System.Drawing.Point(5, 5));
            ToolStripMenuItem menuItem = (ToolStripMenuItem)Get(main, item);
            bool offered = menuItem.Available;
            looked = false;
            ((ContextMenuStrip)Get(main, "gridMenu")).Close();
            if (offered)
            {
                menuItem.PerformClick();
                WaitTranslated();
                WaitFor(() => looked);
            }
            return offered;
        }

        string ComboText(string name)
        {
            return ((ComboBox)Get(form, name)).Text;
        }

        void ChooseLanguage(string combo, string language)
        {
            ComboBox box = (ComboBox)Get(form, combo);
            box.SelectedItem = language;
            Call(box, "OnSelectionChangeCommitted", EventArgs.Empty);
        }

        [Fact]
        public void ChoosingTheLanguagePairSetsWhatIsTranslatedAndIsSaved()
        {
            ComboBox source = (ComboBox)Get(form, "sourceComboBox");
            Assert.Equal(6, source.Items.Count);
            Assert.Equal("English", ComboText("sourceComboBox"));
            Assert.Equal("German", ComboText("targetComboBox"));
            Assert.True(((ToolStripItem)Get(form, "translateButton")).Enabled);

            // The pair chosen is the window's own: closing it leaves the main dictionary's pair.
            int mainTarget = E.Configuration.TargetLanguage;
            ChooseLanguage("targetComboBox", "French");
            AutomaticForm closed = form;
            form.Close();
            Assert.Equal(mainTarget, E.Configuration.TargetLanguage);
            // The closed window no longer hears the main window's lookups.
            Assert.DoesNotContain(((Delegate)Get(main, "LookupComplete")).GetInvocationList(), d => d.Target == closed);
            Assert.Equal(2, E.Configuration.AutomaticTargetLanguage);

            Call(main, "ShowAutomatic");
            form = (AutomaticForm)Get(main, "automaticForm");
            Assert.Equal("French", ComboText("targetComboBox"));
            TranslateText("I walked to the bank.");
            Assert.Equal("I marcher to the banque.", Target(0));
        }

        [Fact]
        public void TranslatesEachSentenceWordByWord()
        {
            TranslateText(Text);

            AutomaticGridContentData grid = E.automaticCode.Grid;
            Assert.Equal(2, grid.sourceLines.Count);
            Assert.Equal(2, grid.targetLines.Count);
            Assert.Equal("I walked to the bank.", Line(grid.sourceLines[0]));
            Assert.Equal("I gehen to the Bank.", Target(0));
            Assert.Equal("nachschlagen xyzzy at the Bank.", Target(1));
            // The ambiguous words are coloured; the unknown word is remarked on.
            Assert.Equal(System.Drawing.Color.DarkOrange, new AutomaticWordUI(grid.sourceLines[0][4]).ForeColor);
            Assert.Equal(System.Drawing.Color.Green, new AutomaticWordUI(grid.sourceLines[0][1]).ForeColor);
            Assert.Contains("xyzzy", grid.targetLines[1].TooltipText);
        }

        [Fact]
        public void ALongSentenceIsShownOnOneLineOfAWideWindow()
        {
            // Thirty-eight words and marks: two lines of the window, one line once it fills the
            // screen.
            string sentence = "I go to it and I go to it and I go to it and I go to it and I go to it and I go to it and I go to it and I go.";
            TranslateText(sentence);
            Assert.Equal(3, form.SourceGrid.LinesForSentence(0));

            form.Bounds = Screen.PrimaryScreen.WorkingArea;
            Application.DoEvents();
            Assert.Equal(2, form.SourceGrid.LinesForSentence(0));
            Assert.Equal(sentence, form.SourceGrid.Text.Trim());
        }

        [Fact]
        public void NewGridDataReplacesWhatTheGridShowsAndSelects()
        {
            TranslateText(Text);
            ClickWord(1, 1);
            AutomaticGrid grid = form.SourceGrid;
            Assert.Equal(1, grid.SelectedSentenceNr);

            // Only the first sentence: the second one, selected, is gone, and so is the range
            // clicked in it.
            AutomaticGridContentData first = new AutomaticGridContentData();
            first.sourceLines.Add(E.automaticCode.Grid.sourceLines[0]);
            first.targetLines.Add(E.automaticCode.Grid.targetLines[0]);
            grid.GridData = first;
            Assert.Null(grid.SelectedSentence);
            Assert.False(grid.HasSelection);
            Assert.Equal("I walked to the bank.", grid.Text.Trim());

            // No sentences: nothing is shown.
            grid.GridData = new AutomaticGridContentData();
            Assert.Equal("", grid.Text);
        }

        [Fact]
        public void AClickedWordIsShownAsTheTextRangeItMakes()
        {
            TranslateText("I walked to the bank.");
            ClickWord(0, 4);
            Assert.Equal("bank", form.SourceGrid.SelectedText);

            Control content = (Control)Get(form.SourceGrid, "content");
            AutomaticWordUI w = (AutomaticWordUI)Call(content, "FindInDisplayData", E.automaticCode.Grid.sourceLines[0][4]);
            int blue = 0;
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(content.Width, content.Height))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                    Call(content, "DrawGrid", g);
                for (int x = (int)w.Bounds.Left; x < (int)w.Bounds.Right; x++)
                    for (int y = (int)w.Bounds.Top; y < (int)w.Bounds.Bottom; y++)
                        if (bitmap.GetPixel(x, y).ToArgb() == System.Drawing.Color.Blue.ToArgb())
                            blue++;
            }
            Assert.True(blue > 0);
        }

        [Fact]
        public void StopEmptiesTheQueue()
        {
            // The first sentence's worker waits for the dictionary while Stop is clicked.
            E.Library.Lock();
            ((Control)Get(form, "editSourceTextBox")).Text = Text + " " + Text;
            Click("translateButton");
            Assert.True(((ToolStripItem)Get(form, "stopTranslatingButton")).Enabled);
            Click("stopTranslatingButton");
            E.Library.Unlock();
            WaitTranslated();

            Assert.Single(E.automaticCode.Grid.targetLines);
            Assert.True(((ToolStripItem)Get(form, "translateButton")).Enabled);
        }

        [Fact]
        public void ClickingAWordListsItsMeaningsInTheMainWindow()
        {
            TranslateText(Text);

            ClickWord(0, 4);
            Assert.Equal(new[] { "101", "102 greyed" }, MainRows(2));
            Assert.Equal(101, main.GetActiveGridConceptID());

            ClickWord(1, 1);
            Assert.Equal(new[] { "109", "110 greyed" }, MainRows(2));
        }

        [Fact]
        public void UsingAnotherTranslationOrConceptRetranslatesThatSentence()
        {
            TranslateText(Text);
            ClickWord(0, 4);

            Assert.True(UseMenu(main.RightGrid, 1, 0, "useThisTranslationMenuItem"));
            Assert.Equal("I gehen to the Ufer.", Target(0));
            Assert.Equal("nachschlagen xyzzy at the Bank.", Target(1));
            Assert.Equal(new[] { "101 greyed", "102" }, MainRows(2));
            Assert.Equal(102, main.GetActiveGridConceptID());

            ClickWord(1, 1);
            Assert.True(UseMenu(main.LeftGrid, 1, 0, "useThisConceptMenuItem"));
            Assert.Equal("sich bessern xyzzy at the Bank.", Target(1));

            // Once cleared, no sentence is left to retranslate.
            Click("clearMenuItem");
            Assert.False(UseMenu(main.RightGrid, 1, 0, "useThisTranslationMenuItem"));
        }

        [Fact]
        public void DontUseThisIdiomTranslatesItsWordsOneByOne()
        {
            TranslateText(Text);
            ClickWord(1, 1);

            // Offered on the meaning not in use; not on a single word.
            Assert.False(UseMenu(main.LeftGrid, 0, 0, "breakThisIdiomMenuItem"));
            Assert.True(UseMenu(main.LeftGrid, 1, 0, "breakThisIdiomMenuItem"));
            Assert.Equal("schauen hinauf xyzzy at the Bank.", Target(1));
            ClickWord(0, 4);
            Assert.False(UseMenu(main.LeftGrid, 1, 0, "breakThisIdiomMenuItem"));
        }

        void EnableDefaultTranslationsList(string path)
        {
            E.Configuration.AutomaticDefaultTranslationsEnabled = true;
            E.Configuration.AutomaticDefaultTranslationsPath = path;
            // What OK in Settings does: the main window reloads its settings and the window's.
            Call(main, "LoadSettings");
        }

        [Fact]
        public void AlwaysUseThisTranslationIsKeptListedAndUndone()
        {
            string path = System.IO.Path.GetTempFileName();
            System.IO.File.Delete(path);
            EnableDefaultTranslationsList(path);
            TranslateText(Text);
            ClickWord(0, 4);

            Assert.True(UseMenu(main.RightGrid, 1, 0, "alwaysUseThisTranslationMenuItem"));
            WaitTranslated();
            Assert.Equal("I gehen to the Ufer.", Target(0));
            Assert.Equal("nachschlagen xyzzy at the Ufer.", Target(1));

            // The next start reads the record from the list's file.
            Dispose();
            form = Program.CreateAutomaticForm();
            main = (MainFormPro)Get(form, "mainForm");
            EnableDefaultTranslationsList(path);
            TranslateText(Text);
            Assert.Equal("I gehen to the Ufer.", Target(0));

            Click("defaultTranslationsToolStripMenuItem");
            DataGridView list = (DataGridView)Get(Get(form, "defaultTranslationsForm"), "translationsDataGridView");
            Assert.Equal(1, list.Rows.Count);
            Assert.Equal("bank", list.Rows[0].Cells["SourceText"].Value);
            Assert.Equal("Ufer", list.Rows[0].Cells["TranslationText"].Value);

            list.Rows[0].Selected = true;
            DeleteSelectedAndSeeThemUndone(list, path);
        }

        // The Delete key on the list's selected rows: their records leave the list's file and the
        // text is translated again without them.
        void DeleteSelectedAndSeeThemUndone(DataGridView list, string path)
        {
            Call(list, "ProcessDeleteKey", Keys.Delete);
            WaitTranslated();
            Assert.Equal("I gehen to the Bank.", Target(0));
            Assert.Equal("nachschlagen xyzzy at the Bank.", Target(1));
            Assert.DoesNotContain("Ufer", System.IO.File.ReadAllText(path));
            System.IO.File.Delete(path);
        }

        [Fact]
        public void AlwaysUseThisTranslationReportsAListThatCannotBeSaved()
        {
            EnableDefaultTranslationsList(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "no such folder", "defaults.txt"));
            TranslateText(Text);
            ClickWord(0, 4);

            List<string> shown = Program.WithDialogs(() =>
            {
                main.RightGrid.SelectWord(1, 0);
                Call(main.RightGrid, "OnContextMenu", new System.Drawing.Point(5, 5));
                ((ContextMenuStrip)Get(main, "gridMenu")).Close();
                ((ToolStripMenuItem)Get(main, "alwaysUseThisTranslationMenuItem")).PerformClick();
                WaitTranslated();
            });
            Assert.Single(shown);
            Assert.StartsWith("An error in the automatic library", shown[0]);
            Assert.Contains("no such folder", shown[0]);
        }

        [Fact]
        public void DeletingTwoDefaultTranslationsAtOnceUndoesBoth()
        {
            string path = System.IO.Path.GetTempFileName();
            EnableDefaultTranslationsList(path);
            TranslateText(Text);
            ClickWord(0, 4);
            Assert.True(UseMenu(main.RightGrid, 1, 0, "alwaysUseThisTranslationMenuItem"));
            WaitTranslated();
            ClickWord(1, 1);
            Assert.True(UseMenu(main.RightGrid, 1, 0, "alwaysUseThisTranslationMenuItem"));
            WaitTranslated();
            Assert.Equal("sich bessern xyzzy at the Ufer.", Target(1));

            Click("defaultTranslationsToolStripMenuItem");
            DataGridView list = (DataGridView)Get(Get(form, "defaultTranslationsForm"), "translationsDataGridView");
            Assert.Equal(2, list.Rows.Count);
            list.Rows[0].Selected = true;
            list.Rows[1].Selected = true;
            DeleteSelectedAndSeeThemUndone(list, path);
        }

        [Fact]
        public void SwitchEditCopyPasteSelectAllAndClear()
        {
            TranslateText("I walked to the bank.");

            // Back-translation: the translation becomes the text, in the other direction.
            Click("switchLanguagesButton");
            WaitTranslated();
            Assert.Equal("German", ComboText("sourceComboBox"));
            Assert.Equal("I gehen to the Bank.", Line(E.automaticCode.Grid.sourceLines[0]));
            Assert.Equal("I walk to the bank.", Target(0));

            form.ActiveControl = form.TargetGrid;
            Click("selectAllMenuItem");
            Click("copyMenuItem");
            Assert.Equal("I walk to the bank.", Clipboard.GetText().Trim());

            // Edit mode from the Tools menu shows the text in the edit boxes.
            Control edit = (Control)Get(form, "editSourceTextBox");
            Click("editModeMenuItem");
            Assert.True(edit.Visible);
            Assert.Equal("I gehen to the Bank.\n", edit.Text);

            Clipboard.SetText("Look up xyzzy.");
            form.ActiveControl = edit;
            ((TextBoxBase)edit).SelectAll();
            Click("pasteMenuItem");
            Assert.Equal("Look up xyzzy.", edit.Text);

            // Rich text copied elsewhere, pasted as plain text.
            DataObject rich = new DataObject(DataFormats.Rtf, @"{\rtf1\ansi\fs40 I walked.\par}");
            rich.SetData(DataFormats.Text, "I walked.");
            Clipboard.SetDataObject(rich);
            ((TextBoxBase)edit).SelectAll();
            ((CustomRichTextBox)edit).Paste(DataFormats.GetFormat(DataFormats.Text));
            Assert.Equal("I walked.", edit.Text);

            Click("clearMenuItem");
            Assert.Null(E.automaticCode.Grid);
            Assert.Equal("", edit.Text);
        }
    }
}
