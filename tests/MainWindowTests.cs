using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanveLio.Euroglot;
using LanveLio.Euroglot.EuroglotGrid;
using Xunit;

namespace LanveLio.Tests
{
    /// <summary>
    /// The main window behind the licence wall (English to German unless said), driven through its
    /// controls as a user drives them.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Set only by Open, so it is null in tests that never open a window.
        /// </summary>
        MainFormPro form;

        public void Dispose()
        {
            if (form != null && !form.IsDisposed)
                form.Close();
        }

        /// <summary>
        /// 1 and 3 are English and German.
        /// </summary>
        MainFormPro Open(int source = 1, int target = 3)
        {
            form = Program.CreateMainForm(source, target);
            return form;
        }

        T Get<T>(string name, object owner = null)
        {
            return Program.Field<T>(owner ?? form, name);
        }

        /// <summary>Raises a control's event as the user's action would (OnKeyPress, OnDoubleClick ...).</summary>
        static void Raise(object control, string onMethod, EventArgs e)
        {
            // Looks the method up by the exact EventArgs type, which picks the overload for e.g.
            // OnKeyPress(KeyPressEventArgs).
            control.GetType().GetMethod(onMethod, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        /// <summary>Pumps messages until the lookup worker has finished and its results are shown.</summary>
        void Settle()
        {
            var worker = Get<System.ComponentModel.BackgroundWorker>("lookupWorker");
            // The lookup button is enabled again only once the results are shown.
            Program.Until(() => !worker.IsBusy && Get<Button>("lookupButton").Enabled);
        }

        /// <summary>Types the word into the input box and presses Enter.</summary>
        void Enter(string word)
        {
            TextBox input = Get<TextBox>("inputTextBox");
            input.Text = word;
            // '\r' is the Enter key.
            Raise(input, "OnKeyPress", new KeyPressEventArgs('\r'));
            Settle();
        }

        void Click(string name)
        {
            object c = Get<object>(name);
            if (c is ToolStripItem)
                ((ToolStripItem)c).PerformClick();
            else
                Raise(c, "OnClick", EventArgs.Empty);
            // Waits after every click. When no lookup started, the condition already holds and the
            // wait returns at once.
            Settle();
        }

        static string[] Rows(EuroglotGridBase grid)
        {
            return grid.Rows == null ? new string[0] : grid.Rows.Select(r => string.Join(", ", r.Select(w => w.Text))).ToArray();
        }

        string Status { get { return Get<ToolStripStatusLabel>("attributesToolStripLabel").Text; } }
        /// <summary>
        /// Shows the concept position as "current/total", e.g. "1/3".
        /// </summary>
        string Counter { get { return Get<ComboBox>("conceptComboBox").Text; } }

        [Fact]
        public void LookUpAWord()
        {
            Open();
            Enter("xyzzy");
            Assert.Empty(Rows(form.LeftGrid));
            // An unknown word leaves the counter empty.
            Assert.Equal("", Counter);

            Get<TextBox>("inputTextBox").Text = "bank";
            Click("lookupButton");
            Assert.Equal(new[] { "bank", "bank, riverbank, shore", "bank holiday" }, Rows(form.LeftGrid));
            Assert.Equal(new[] { "Bank, Geldinstitut", "Ufer", "gesetzlicher Feiertag" }, Rows(form.RightGrid));
            Assert.Equal("1/3", Counter);
            Assert.Equal("bank: noun", Status);

            Enter("xyzzy");
            // An unknown word after a hit keeps the previous three rows.
            Assert.Equal(3, Rows(form.LeftGrid).Length);
        }

        [Fact]
        public void NeighbouringEntries()
        {
            Open();
            Get<TextBox>("inputTextBox").Text = "ban";
            ComboBox around = Get<ComboBox>("surroundingsComboBox");
            // Typing alone fills the neighbouring entries, without a lookup.
            Assert.Equal(new[] { "ban", "bank", "bank holiday", "banks", "bench", "go for a walk" }, around.Items.Cast<string>());
            Assert.Equal("ban", around.Text);

            around.SelectedItem = "bank holiday";
            // Setting SelectedItem in code does not raise SelectionChangeCommitted, so it is
            // raised here as a user choice would.
            Raise(around, "OnSelectionChangeCommitted", EventArgs.Empty);
            Settle();
            Assert.Equal(new[] { "bank holiday" }, Rows(form.LeftGrid));
            Assert.Equal("bank holiday", Get<TextBox>("inputTextBox").Text);
        }

        [Fact]
        public void FormRecognitionAndExpressions()
        {
            Open();
            // Turns form recognition off, so "walked" finds nothing until the menu item turns it
            // on again.
            Click("formRecCheckBox");
            Enter("walked");
            Assert.Empty(Rows(form.LeftGrid));

            Click("formRecMenuItem");
            Assert.Equal(new[] { "walk", "take a walk, go for a walk" }, Rows(form.LeftGrid));
            Click("expressionsCheckbox");
            // Without expressions, only the single word remains.
            Assert.Equal(new[] { "walk" }, Rows(form.LeftGrid));
            Click("expressionsMenuItem");
            Assert.Equal(2, Rows(form.LeftGrid).Length);
        }

        [Fact]
        public void BrowseConcepts()
        {
            Open();
            Enter("bank");
            Click("conceptNextButton");
            Click("conceptNextButton");
            Assert.Equal("3/3", Counter);
            Assert.Equal(2, form.LeftGrid.CurrentIndex);
            Assert.Equal(2, form.RightGrid.CurrentIndex);
            // At the last concept, Next is disabled.
            Assert.False(Get<Button>("conceptNextButton").Enabled);

            Click("conceptPrevButton");
            Assert.Equal("2/3", Counter);
            Assert.Equal(1, form.RightGrid.CurrentIndex);

            ComboBox combo = Get<ComboBox>("conceptComboBox");
            combo.SelectedIndex = 0;
            Raise(combo, "OnSelectionChangeCommitted", EventArgs.Empty);
            Assert.Equal(0, form.LeftGrid.CurrentIndex);
            Assert.Equal(0, form.RightGrid.CurrentIndex);
            Assert.False(Get<Button>("conceptPrevButton").Enabled);
        }

        [Fact]
        public void ThesaurusView()
        {
            Open();
            Enter("bank");
            Click("conceptNextButton");
            Click("thesaurusMenuItem");
            Assert.True(Get<RadioButton>("thesaurusRadioButton").Checked);
            Assert.Equal(new[] { "bank", "riverbank", "shore" }, Rows(form.LeftGrid));
            // The second concept's synonyms, each with its translation.
            Assert.Equal(new[] { "Ufer", "Ufer", "Ufer" }, Rows(form.RightGrid));

            Click("overviewRadioButton");
            Assert.Equal(3, Rows(form.LeftGrid).Length);
            // Back in overview, the second concept is still current.
            Assert.Equal(1, form.LeftGrid.CurrentIndex);
        }

        [Fact]
        public void DetailedView()
        {
            Open();
            Enter("bank");
            Click("detailedMenuItem");
            Assert.IsType<DetailedGrid>(form.RightGrid);
            Assert.Equal(new[] { "An organisation that keeps, lends and exchanges money.", "bank  [bæŋk]", "Bank", "Geldinstitut" }, Rows(form.RightGrid));
            // The first cell's TransCode tells what each row holds.
            Assert.Equal(new[] { "English", "Phonetic", "Translation", "Translation" },
                form.RightGrid.Rows.Select(r => r[0].TransCode.ToString()));

            Click("detailedCheckbox");
            Assert.IsType<OverviewGrid>(form.RightGrid);
            Assert.Equal(3, Rows(form.RightGrid).Length);
        }

        [Fact]
        public void MorphologyWindow()
        {
            Open();
            // With PopupMorph on, a lookup opens the morphology window.
            Euroglot.Euroglot.Configuration.PopupMorph = true;
            Enter("walked");
            MorphologyForm morph = Get<MorphologyForm>("morphForm");
            Assert.True(morph.Visible);
            Assert.Equal(new[] { "present tense", "past tense", "participles" }, Get<ListBox>("morphFormsListBox", morph).Items.Cast<string>());
            MorphGrid forms = Get<MorphGrid>("morphGrid", morph);
            Assert.Equal(10, forms.Rows.Count);
            // Sorted, because the order of the marked indexes is not fixed.
            Assert.Equal(new[] { 5, 6, 7, 9 }, forms.Rows.CurrentIndexes.OrderBy(i => i));

            // Entered first, as focus would be, before Ctrl+C copies the selected form.
            Raise(forms, "OnEnter", EventArgs.Empty);
            Raise(forms, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
            Assert.Equal("walked", Clipboard.GetText());

            Enter("bank");
            Click("morphButton");
            // The same morphology window now shows bank's forms.
            Assert.Equal(new[] { "bank", "banks" }, Rows(forms));
        }

        [Fact]
        public void Pronunciation()
        {
            Open();
            Enter("bank");
            Assert.True(Get<Button>("souffleurButton").Enabled);
            Click("souffleurButton");
            Assert.EndsWith("bank-en.wav", Get<System.Media.SoundPlayer>("player", Euroglot.Euroglot.Library).SoundLocation);

            Click("conceptNextButton");
            Click("conceptNextButton");
            // The third concept has no recording, so the button is disabled.
            Assert.False(Get<Button>("souffleurButton").Enabled);
        }

        [Fact]
        public void Languages()
        {
            Open();
            // The source list is empty under this licence.
            Assert.Empty(Get<ComboBox>("sourceComboBox").Items);
            Enter("bench");
            // The switch swaps 1 and 3 and looks up again in the other direction.
            Click("switchLanguagesButton");
            Assert.Equal(3, Euroglot.Euroglot.Library.SourceLanguage);
            Assert.Equal(1, Euroglot.Euroglot.Library.TargetLanguage);
            Assert.Equal(new[] { "Bank, Geldinstitut", "Bank, Sitzbank" }, Rows(form.LeftGrid));
            Assert.Equal(new[] { "bank", "bench" }, Rows(form.RightGrid));

            form.RightGrid.SelectWord(1, 0);
            // A double click looks the translation up the other way, which also swaps the
            // languages back.
            Raise(form.RightGrid, "OnDoubleClick", EventArgs.Empty);
            Settle();
            Assert.Equal(1, Euroglot.Euroglot.Library.SourceLanguage);
            Assert.Equal(new[] { "bench" }, Rows(form.LeftGrid));
        }

        [Fact]
        public void History()
        {
            Open();
            Enter("bank");
            Enter("walk");
            Enter("house");
            var back = Get<ToolStripDropDownButton>("backDropDownButton");
            // Newest first, without the current word. Each entry reads "typed (lemma)".
            Assert.Equal(new[] { "walk (walk)", "bank (bank)" }, back.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

            Click("historyBackToolStripMenuItem");
            Assert.Equal("walk", Rows(form.LeftGrid)[0]);
            back.DropDownItems[0].PerformClick();
            Settle();
            Assert.Equal("bank", Rows(form.LeftGrid)[0]);
            Assert.Equal("bank", Get<TextBox>("inputTextBox").Text);
            var forward = Get<ToolStripDropDownButton>("forwardDropDownButton");
            // Forward lists the nearest entry first.
            Assert.Equal(new[] { "walk (walk)", "house (house)" }, forward.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

            Click("historyForwardToolStripMenuItem");
            Assert.Equal("walk", Rows(form.LeftGrid)[0]);
        }

        [Fact]
        public void CopyPasteClear()
        {
            Open();
            Enter("bank");
            // The right grid is made active and clicked, so Copy takes its selected word, "Bank".
            form.ActiveControl = form.RightGrid;
            Raise(form.RightGrid, "OnClick", EventArgs.Empty);
            Click("copyMenuItem");
            Assert.Equal("Bank", Clipboard.GetText());

            Clipboard.SetText("walk");
            // Paste also looks the pasted word up.
            Click("pasteButton");
            Assert.Equal("walk", Get<TextBox>("inputTextBox").Text);
            Assert.Equal("walk", Rows(form.LeftGrid)[0]);

            Click("clearMenuItem");
            Assert.Empty(Rows(form.LeftGrid));
            Assert.Empty(Rows(form.RightGrid));
            Assert.Equal("", Get<TextBox>("inputTextBox").Text);
            Assert.Equal("", Counter);
        }

        [Fact]
        public void HistoryKeepsEachLookupOnceAndAtMostTen()
        {
            Open();
            // Twelve lookups, "bank" twice. The earlier "bank" moves to its later place, and the
            // oldest, "walk", drops out. That leaves nine entries behind the current one, "banks
            // (bank)" newest and "bank (bank)" oldest.
            foreach (string word in new[] { "bank", "walk", "bank", "house", "shore", "bench", "stroll", "home", "riverbank", "walked", "banks", "bank holiday" })
                Enter(word);
            var back = Get<ToolStripDropDownButton>("backDropDownButton").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
            Assert.Equal(9, back.Length);
            Assert.Equal("banks (bank)", back[0]);
            Assert.Equal("bank (bank)", back[8]);
            Assert.DoesNotContain("walk (walk)", back);
        }

        [Fact]
        public void LookupAgainWithFewerConceptsStartsAtTheFirst()
        {
            Open();
            Enter("bank");
            Click("conceptNextButton");
            Click("conceptNextButton");
            // Two concepts remain while the third was shown, so the counter restarts at 1/2.
            Click("expressionsCheckbox");
            Assert.Equal(new[] { "bank", "bank, riverbank, shore" }, Rows(form.LeftGrid));
            Assert.Equal("1/2", Counter);
            Assert.True(Get<Button>("lookupButton").Enabled);
        }

        [Fact]
        public void MorphologyPopupSelectsTheFormsOfTheShownLemma()
        {
            Open(1, 0);
            Euroglot.Euroglot.Configuration.PopupMorph = true;
            Enter("walk");
            // Selects the translation, whose lemma the popup then uses.
            Raise(form.RightGrid, "OnClick", EventArgs.Empty);
            Enter("walked");
            MorphologyForm morph = Get<MorphologyForm>("morphForm");
            // The popup reuses the one morphology window.
            Assert.Null(Get<MorphologyForm>("secondMorphForm"));
            Assert.Equal("Morphology of walk", morph.Text);
            Assert.Equal(new[] { 5, 6, 7, 9 }, Get<MorphGrid>("morphGrid", morph).Rows.CurrentIndexes.OrderBy(i => i));

            Enter("banks");
            Click("conceptNextButton");
            Click("formRecCheckBox");
            // Toggling twice looks up again. The concept and the morphology grid's row stay at the
            // second one.
            Click("formRecCheckBox");
            Assert.Equal("2/3", Counter);
            Assert.Equal(1, Get<MorphGrid>("morphGrid", morph).Rows.CurrentIndex);
            Assert.True(Get<Button>("lookupButton").Enabled);

            ListBox variants = Get<ListBox>("morphFormsListBox", morph);
            // A right click near the bottom edge, below the items, clears the selection.
            Raise(variants, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, variants.Height - 5, 0));
            Assert.Equal(-1, variants.SelectedIndex);
        }

        [Fact]
        public void MorphologyGridSelection()
        {
            Open();
            Enter("bank");
            Click("morphButton");
            MorphologyForm morph = Get<MorphologyForm>("morphForm");
            MorphGrid forms = Get<MorphGrid>("morphGrid", morph);
            Assert.Equal(new[] { 0 }, forms.Rows.CurrentIndexes);

            // A table whose only variant has no forms: the list selects the variant, the grid has no row.
            var plural = new Euroglot.Types.MorphForms();
            plural.VariantName = "plural";
            var table = new Euroglot.Types.Morphology();
            table.Variants = new Euroglot.Types.MorphVariants { plural };
            table.language = 1;
            morph.UpdateMorph(table, new Euroglot.Types.EuroglotWord("bank"));
            Assert.Equal(new[] { "plural" }, Get<ListBox>("morphFormsListBox", morph).Items.Cast<string>());
            Assert.Empty(forms.Rows);
            // With no rows, the current index is -1.
            Assert.Equal(-1, forms.CurrentIndex);
        }
    }
}
