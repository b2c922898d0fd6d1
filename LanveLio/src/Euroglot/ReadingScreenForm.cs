/*
 * Shows a window of text in which the word under the mouse pointer is translated as the pointer
 * moves. Mouse moves go through a distance filter, then word boundary rules pick the word under
 * the pointer, and the word is handed to lookupThis. lookupThis either runs a BackgroundWorker
 * that builds tooltip text from the library, or asks the main form for a full lookup. The
 * completion handler shows the tooltip on the UI thread. A shared counter, suspendTranslations,
 * pauses lookups while a mouse button or Ctrl is held. A close delegate, installed through
 * setCloseEvent and shared with the parent, ties closing this window to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using LanveLio.Euroglot.Properties;
using System.Windows.Forms;

namespace LanveLio.Euroglot
{
    public class ReadingScreenForm : Form
    {
        /// <summary>
        /// The pointer must move more than this many pixels from the last handled position before a
        /// new lookup is attempted.
        /// </summary>
        static readonly double MAX_MOUSE_DELTA = 5;
        /// <summary>
        /// The largest allowed distance in pixels between the pointer and the position reported for
        /// the nearest character; pointers farther away are ignored.
        /// </summary>
        static readonly double MAX_CHARTOMOUSE_DELTA = 20;
        static readonly float TOOLTIP_WIDTH = 300f;
        /// <summary>
        /// Only possibleExpressions uses this: it caps multi-word phrases at SURROUNDING_WORDS + 1
        /// words.
        /// </summary>
        static readonly int SURROUNDING_WORDS = 3;

        MainFormBase mainForm;
        EuroglotLib library;
        LanveLio.Euroglot.Types.ActiveXDBs activedbs;
        Properties.Settings config;
        ReadingScreenToolTip toolTip;

        /// <summary>
        /// The point where the tooltip is shown; the completion handler reads it when the lookup
        /// ends, so the tooltip follows the latest handled pointer position.
        /// </summary>
        Point currentMousePoint;
        Point previousMousePosition;
        bool ctrlPressed;
        /// <summary>
        /// The character range of the word last looked up. It is reset to (0,0) after a cancelled
        /// or failed lookup so the same word is looked up again on the next move.
        /// </summary>
        CharacterRange currentWordRange;
        /// <summary>
        /// Translations run only while this is zero; mouse-button and Ctrl handlers raise and lower
        /// it in pairs.
        /// </summary>
        int suspendTranslations;

        /// <summary>
        /// Carries the expressions into the worker and the built text and success flag back out; it
        /// travels boxed through RunWorkerAsync and e.Result.
        /// </summary>
        private struct LookupWorkerArguments
        {
            internal string[] expressions;
            internal string lookupResult;
            internal bool result;

            internal LookupWorkerArguments(string[] eX)
            {
                expressions = eX;
                lookupResult = null;
                result = false;
            }
        }

        protected BackgroundWorker lookupWorker;
        protected object lookupWorkerArguments;

        private event EventHandler CloseForm;

        private IContainer components;
        private RichTextBox readingScreenTextBox;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolsMenuItem;
        private ToolStripMenuItem closeMenuItem;
        private ToolStripMenuItem tooltipTranslationsToolStripMenuItem;
        private ToolStripMenuItem fullSearchToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private Label testLabel;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem helpWindowMenuItem;
        private ToolStripMenuItem aboutMenuItem;
        private ToolStripMenuItem settingsWindowMenuItem;

        /// <summary>
        /// InitializeComponent must run before TranslateCaptions and LoadSettings, which set menu
        /// items and the text box. toolTip must exist before LoadSettings, which sets its colours
        /// and font.
        /// </summary>
        internal ReadingScreenForm(MainFormBase parentForm)
        {
            library = Euroglot.Library;
            config = Euroglot.Configuration;
            mainForm = parentForm;
            activedbs = null;
            InitializeComponent();
            toolTip = new ReadingScreenToolTip();
            toolTip.ShowAlways = true;
            toolTip.ReshowDelay = 0;
            toolTip.InitialDelay = 0;
            toolTip.Width = TOOLTIP_WIDTH;
            toolTip.Offset = new Point(0, 10);
            currentMousePoint = new Point(0, 0);
            currentWordRange = new CharacterRange(0, 0);
            TranslateCaptions();
            CloseForm = null;
            LoadSettings();
            suspendTranslations = 0;
            previousMousePosition = new Point(0, 0);

            lookupWorker = new BackgroundWorker();

            // Tell the background worker to support cancelling
            lookupWorker.WorkerSupportsCancellation = true;

            // Hook up the DoWork event to the event handler below
            lookupWorker.DoWork += new DoWorkEventHandler(lookupWorker_DoWork);

            // Hook up the RunWorkerCompleted event to the event handler below
            lookupWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(lookupWorker_RunWorkerCompleted);
            // The initial text is a resource string that replaces the empty text set by the
            // designer.
            readingScreenTextBox.Text = library.GetResource("teksthierneerzetten");
        }

        /// <summary>
        /// Replaces the designer's English captions with library resources looked up by key.
        /// </summary>
        private void TranslateCaptions()
        {
            Text = library.GetResource("leesvenster");
            this.closeMenuItem.Text = library.GetResource("sluiten");
            this.toolsMenuItem.Text = library.GetResource("extra+");
            this.tooltipTranslationsToolStripMenuItem.Text = library.GetResource("alleentooltipvertaling");
            this.fullSearchToolStripMenuItem.Text = library.GetResource("volledigevertaling");
            settingsWindowMenuItem.Text = library.GetResource("instellingen");
        }

        /// <summary>
        /// Pushes the configuration into the menu check marks, window topmost state, fonts and
        /// tooltip colours, then refreshes captions.
        /// </summary>
        internal void LoadSettings()
        {
            tooltipTranslationsToolStripMenuItem.Checked = config.readingScreenTooltipTranslations;
            fullSearchToolStripMenuItem.Checked = config.readingScreenFullSearch;
            TopMost = config.readingScreenTopMostToggle;
            readingScreenTextBox.Font = config.readingScreenFont;
            toolTip.BackColor = config.readingScreenTooltipBackColor;
            toolTip.ForeColor = config.readingScreenTooltipForeColor;
            toolTip.Font = config.readingScreenTooltipFont;
            TranslateCaptions();
        }

        internal void AddTextToScreen(string text)
        {
            readingScreenTextBox.Text += text;
        }

        /// <summary>
        /// ev is passed by ref, so the caller's own delegate variable gets this form's close
        /// handler added. CloseForm then holds the same combined delegate, so raising it from
        /// either side closes this form and notifies the caller's other handlers.
        /// </summary>
        internal void setCloseEvent(ref EventHandler ev)
        {
            ev += new EventHandler(ReadingScreenForm_CloseReadingScreen);
            CloseForm = ev;
        }

        /// <summary>
        /// Runs only from MouseMove, so e is a MouseEventArgs. Example: pointer (105,42), nearest
        /// character at (100,40) gives a distance of about 5.39, which is under 20, so the lookup
        /// goes ahead. If the word is the one already shown, only the tooltip moves.
        /// </summary>
        private void ReadingScreenForm_TranslationEvent(object sender, EventArgs e)
        {
            if (suspendTranslations > 0)
            {
                return;
            }

            if (!Focused)
            {
                Focus();
            }

            MouseEventArgs me = e as MouseEventArgs;

            Point pt = new Point(me.X, me.Y);

            // GetCharIndexFromPosition returns the nearest character even when the pointer is over
            // blank space, hence the distance check that follows.
            int l = readingScreenTextBox.GetCharIndexFromPosition(pt);
            Point chPt = readingScreenTextBox.GetPositionFromCharIndex(l);
            Point d = new Point(chPt.X - pt.X, chPt.Y - pt.Y);
            double delta = Math.Sqrt(d.X * d.X + d.Y * d.Y);
            if (delta > MAX_CHARTOMOUSE_DELTA)
            {
                return;
            }

            currentMousePoint = pt;

            CharacterRange cr = findWord(readingScreenTextBox.Text, l);

            if (cr == currentWordRange)
            {
                repositionTooltip();
                return;
            }

            string[] expressions = new string[1];
            expressions[0] = readingScreenTextBox.Text.Substring(cr.First, cr.Length);

            // currentWordRange changes only when a lookup actually started. If a busy worker was
            // cancelled instead, the old range stays and the next move retries the new word.
            if (lookupThis(expressions))
            {
                currentWordRange = cr;
            }
        }

        /// <summary>
        /// Returns every run of 1 to SURROUNDING_WORDS + 1 consecutive words that contains the
        /// centre word, shortest first. Example: words a b c d e, centre 2: "c", "b c", "c d", "a b
        /// c", "b c d", "c d e", "a b c d", "b c d e". A run that would pass the end of the array
        /// stops that length.
        /// </summary>
        private string[] possibleExpressions(string[] words, int centerWordIndex)
        {
            List<string> subEx = new List<string>();

            int length = words.Length;

            for (int l = 0; l <= SURROUNDING_WORDS; l++)
            {
                int start = centerWordIndex - l;
                if (start < 0)
                {
                    start = 0;
                }

                while (start <= centerWordIndex)
                {
                    if (start + l >= length)
                    {
                        break;
                    }

                    string ex = "";
                    for (int c = 0; c <= l; c++)
                    {
                        if (c > 0)
                        {
                            ex += " ";
                        }
                        ex += words[start + c];
                    }

                    subEx.Add(ex);
                    start++;
                }
            }
            return subEx.ToArray();
        }

        /// <summary>
        /// Splits text into word ranges. Adjacent boundaries produce no empty range, but the final
        /// range is always added, even when empty. Example: "Hi, you." gives (0,2), (4,3) and
        /// (8,0).
        /// </summary>
        private CharacterRange[] findWords(string sentence)
        {
            int p = 0, start = 0;
            int length = sentence.Length;

            List<CharacterRange> words = new List<CharacterRange>();

            while (p < length)
            {
                if (isWordBoundary(sentence, p))
                {
                    if (p != start)
                    {
                        words.Add(new CharacterRange(start, p - start));
                    }

                    start = p + 1;
                }
                p++;
            }
            words.Add(new CharacterRange(start, length - start));

            return words.ToArray();
        }

        /// <summary>
        /// Widens from chIndex in both directions to the nearest sentence boundaries; the boundary
        /// characters themselves are excluded.
        /// </summary>
        private CharacterRange findSentence(string text, int chIndex)
        {
            int start = chIndex;
            while (start != 0 && !isSentenceBoundary(text, start - 1))
            {
                start--;
            }

            while (chIndex < text.Length && !isSentenceBoundary(text, chIndex))
            {
                chIndex++;
            }
            return new CharacterRange(start, chIndex - start);
        }

        /// <summary>
        /// Works like findSentence but with word boundaries. Example: "the cat." at index 5 gives
        /// (4,3), "cat". At index 3, the space, the right scan stops at once and the left scan
        /// gives (0,3), "the". Empty text gives (0,0).
        /// </summary>
        private CharacterRange findWord(string text, int chIndex)
        {
            int start = chIndex;
            while (start != 0 && !isWordBoundary(text, start - 1))
            {
                start--;
            }

            while (chIndex < text.Length && !isWordBoundary(text, chIndex))
            {
                chIndex++;
            }
            return new CharacterRange(start, chIndex - start);
        }

        private string[] getSubStrings(string text, CharacterRange[] ranges)
        {
            string[] parts = new string[ranges.Length];
            int p = 0;
            foreach (CharacterRange r in ranges)
            {
                parts[p] = text.Substring(r.First, r.Length);
                p++;
            }
            return parts;
        }

        /// <summary>
        /// Whitespace and the listed quote, bracket and punctuation marks always split words, so an
        /// apostrophe splits "don't" in two. A comma, full stop or hyphen splits only when no
        /// letter follows, so "well-known" stays one word.
        /// </summary>
        private bool isWordBoundary(string text, int index)
        {
            char c = text[index];
            if (Char.IsWhiteSpace(c))
            {
                return true;
            }
            if (In(c, ',', '.', '-'))
            {
                if (index + 1 < text.Length)
                {
                    if (Char.IsLetter(text[index + 1]))
                    {
                        return false;
                    }
                }

                return true;
            }
            if (In(c, '"', '“', '”', '\'', '‘', '’', '(', '[', '{', ')', ']', '}', '?', '¿', ':', ';', '!', '¡'))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A comma, colon or line feed also ends a sentence here, and a listed mark followed by a
        /// letter does not.
        /// </summary>
        private bool isSentenceBoundary(string text, int index)
        {
            char c = text[index];
            if (In(c, '.', ',', ':', ';', '!', '?', '\n'))
            {
                if (index + 1 < text.Length)
                {
                    if (Char.IsLetter(text[index + 1]))
                    {
                        return false;
                    }
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares with object.Equals, so value types are boxed for each comparison; with no
        /// values it returns false.
        /// </summary>
        public static bool In<T>(T obj, params T[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (object.Equals(obj, values[i]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Holds a new ActiveXDBs built from the argument. ExpressionsEnabled is switched off on
        /// that new instance, not on the argument, and the lookups in the worker then use it.
        /// </summary>
        internal void SetActiveXDBs(Types.ActiveXDBs activedbs)
        {
            this.activedbs = new Types.ActiveXDBs(activedbs);
            this.activedbs.ExpressionsEnabled = false;
        }

        /// <summary>
        /// In tooltip mode a running worker is only told to cancel, and false is returned without
        /// starting anything; the caller then retries on a later move. Full search is handled
        /// separately and still runs when tooltip mode is off. The method returns true when neither
        /// mode is on.
        /// </summary>
        private bool lookupThis(string[] expressions)
        {
            if (config.readingScreenTooltipTranslations)
            {
                toolTip.Hide(readingScreenTextBox);

                if (lookupWorker.IsBusy)
                {
                    lookupWorker.CancelAsync();
                    return false;
                }
                else
                {
                    lookupWorkerArguments = new LookupWorkerArguments(expressions);
                    lookupWorker.RunWorkerAsync(lookupWorkerArguments);
                }
            }
            if (config.readingScreenFullSearch)
            {
                mainForm.AllLookup(expressions, false,false, true);
            }
            return true;
        }

        /// <summary>
        /// Re-shows the tooltip's current text at the new pointer point. It does nothing while a
        /// lookup runs, because the completion handler will show the fresh text.
        /// </summary>
        private void repositionTooltip()
        {
            if (config.readingScreenTooltipTranslations)
            {
                if (lookupWorker.IsBusy)
                {
                    return;
                }

                toolTip.Hide(readingScreenTextBox);
                toolTip.Show(toolTip.Text, readingScreenTextBox, currentMousePoint);
            }
        }

        /// <summary>
        /// Runs on the worker thread. The argument is unboxed into a local copy, so the filled copy
        /// must be boxed back into e.Result or the completion handler would see nothing.
        /// </summary>
        internal void lookupWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            if (e == null)
            {
                return;
            }

            // The library is held locked for the whole lookup, so calls into it from other threads
            // wait until the worker finishes; it is released also when the lookup throws.
            library.Lock();
            try
            {
                if(e.Argument.GetType() == typeof(LookupWorkerArguments))
                {
                    LookupWorkerArguments args = (LookupWorkerArguments)e.Argument;
                    lookupWorker_DoWork_Lookup(ref worker, ref args);
                    e.Result = args;
                }
            }
            finally
            {
                library.Unlock();
            }
        }
        
        /// <summary>
        /// Output for each expression is one "lemma: t1, t2" line per matching item, with duplicate
        /// translations removed, then a blank line. An expression with no items gives "expr: ?"
        /// plus a newline. Example with two items: "x: a, b\ny: c\n\n". Cancellation stops the
        /// loops early, and result is set to false so the partial text is never shown.
        /// </summary>
        private void lookupWorker_DoWork_Lookup(ref BackgroundWorker worker, ref LookupWorkerArguments args)
        {
                if (!worker.CancellationPending)
                {
                    args.lookupResult = "";
                    foreach (string ex in args.expressions)
                    {
                        List<Types.LookupItem> expressions = new List<Types.LookupItem>();
                        expressions.AddRange(library.AllAmbigu(ex, activedbs));
                        if (expressions.Count > 0)
                        {
                            foreach (Types.LookupItem expression in expressions)
                            {
                                if (worker.CancellationPending)
                                {
                                    break;
                                }
                                args.lookupResult += expression.lemma;
                                args.lookupResult += ": ";
                                Types.EuroglotLookupData expressionsLookup = library.Lookup(expression.lemma, expression.type, activedbs);
                                library.FetchConcepts(expressionsLookup);
                                List<string> expressionTranslations = new List<string>();
                                // Concepts are read after FetchConcepts, which is called on the
                                // lookup data first.
                                uint conc = expressionsLookup.Concepts;
                                for (uint i = 0; i < conc; i++)
                                {
                                    if (worker.CancellationPending)
                                    {
                                        break;
                                    }
                                    Types.WordRow replyW = library.GetOverviewRow(expressionsLookup, i, LanveLio.Euroglot.Types.Sides.ANAL);
                                    foreach (LanveLio.Euroglot.Types.EuroglotWord w in replyW)
                                    {
                                        // Only SIDE2 words from the overview rows count as
                                        // translations.
                                        if (w.TransCode == Types.TransCode.SIDE2 && !expressionTranslations.Contains(w.Text))
                                        {
                                            expressionTranslations.Add(w.Text);
                                        }
                                    }
                                }
                                // The separator goes before every translation except the first.
                                bool firstTranslation = true;
                                foreach (string expTran in expressionTranslations)
                                {
                                    if (!firstTranslation)
                                    {
                                        args.lookupResult += ", ";
                                    }
                                    firstTranslation = false;
                                    args.lookupResult += expTran;
                                }
                                args.lookupResult += "\n";
                            }
                        }
                        else
                        {
                            args.lookupResult += ex;
                            args.lookupResult += ": ?";
                        }
                        args.lookupResult += "\n";
                    }
                }
            if (worker.CancellationPending)
            {
                args.result = false;
            }
            else
            {
                args.result = true;
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the UI thread, so the tooltip and focus can be touched
        /// here.
        /// </summary>
        private void lookupWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // First, handle the case where an exception was thrown.
            if (e.Error != null)
            {
                Euroglot.TranslateBackgroundError(e,this);
            }
            else
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                // A cancel requested during this run, by lookupThis or MouseLeave, discards the
                // result and clears the range so the word can be looked up again.
                if (worker.CancellationPending)
                {
                    currentWordRange = new CharacterRange(0, 0);
                    return;
                }

                string lookupResult = null;
                bool result = false;
                if (e.Result.GetType() == typeof(LookupWorkerArguments))
                {
                    LookupWorkerArguments args = (LookupWorkerArguments)e.Result;
                    lookupResult = args.lookupResult;
                    result = args.result;

                    if (result)
                    {
                        if (!Focused)
                        {
                            Focus();
                        }
                        toolTip.Show(lookupResult, readingScreenTextBox, currentMousePoint);
                    }
                    else
                    {
                        currentWordRange = new CharacterRange(0, 0);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// CloseForm is cleared before Close so that FormClosing, which raises CloseForm when it is
        /// set, does not call this handler again.
        /// </summary>
        private void ReadingScreenForm_CloseReadingScreen(object sender, EventArgs e)
        {
            CloseForm -= ReadingScreenForm_CloseReadingScreen;
            CloseForm = null;
            Close();
        }

        /// <summary>
        /// On a close that did not start from the shared delegate, this raises it so the caller's
        /// handlers run; this form's handler then clears CloseForm.
        /// </summary>
        private void ReadingScreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CloseForm != null)
            {
                CloseForm(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Pauses lookups while a button is held, so dragging a selection does not trigger
        /// translations.
        /// </summary>
        private void readingScreenTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            suspendTranslations++;
        }

        private void readingScreenTextBox_MouseUp(object sender, MouseEventArgs e)
        {
            suspendTranslations--;
        }

        private void readingScreenTextBox_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void readingScreenTextBox_MouseHover(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// previousMousePosition changes only when a move is handled, so small moves add up.
        /// Example: from (10,10), (13,14) is 5 px and is ignored, while (14,14) is about 5.66 px
        /// and is handled.
        /// </summary>
        private void readingScreenTextBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (suspendTranslations == 0)
            {
                Point p = new Point(previousMousePosition.X - e.X, previousMousePosition.Y - e.Y);
                double delta = Math.Sqrt(p.X * p.X + p.Y * p.Y);
                if (delta > MAX_MOUSE_DELTA)
                {
                    previousMousePosition = new Point(e.X, e.Y);
                    ReadingScreenForm_TranslationEvent(sender, e);
                }
            }
        }

        /// <summary>
        /// Cancels any running lookup so its result is dropped rather than shown after the pointer
        /// has left.
        /// </summary>
        private void readingScreenTextBox_MouseLeave(object sender, EventArgs e)
        {
            lookupWorker.CancelAsync();
            if (config.readingScreenTooltipTranslations)
            {
                toolTip.Hide(readingScreenTextBox);
            }
        }

        /// <summary>
        /// CheckOnClick has already toggled the item. The other mode is set to the opposite, so the
        /// menu keeps tooltip and full-search modes mutually exclusive.
        /// </summary>
        private void tooltipTranslationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            config.readingScreenTooltipTranslations = tooltipTranslationsToolStripMenuItem.Checked;
            if (!config.readingScreenTooltipTranslations)
            {
                toolTip.Hide(readingScreenTextBox);
            }
            fullSearchToolStripMenuItem.Checked = !tooltipTranslationsToolStripMenuItem.Checked;
            config.readingScreenFullSearch = fullSearchToolStripMenuItem.Checked;
        }

        private void fullSearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            config.readingScreenFullSearch = fullSearchToolStripMenuItem.Checked;
            tooltipTranslationsToolStripMenuItem.Checked = !fullSearchToolStripMenuItem.Checked;
            config.readingScreenTooltipTranslations = tooltipTranslationsToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Raises the shared delegate from setCloseEvent, which closes this form through
        /// ReadingScreenForm_CloseReadingScreen and notifies the caller's handlers.
        /// </summary>
        private void closeMenuItem_Click(object sender, EventArgs e)
        {
            CloseForm(this, EventArgs.Empty);
        }

        /// <summary>
        /// TopMost is switched off before the settings window opens; LoadSettings is what sets it
        /// back from the configuration.
        /// </summary>
        private void settingsWindowMenuItem_Click(object sender, EventArgs e)
        {
            TopMost = false;
            mainForm.ShowSettings(Chapter.READINGSCREEN);
        }

        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            Euroglot.ShowAboutForm();
        }

        private void helpWindowMenuItem_Click(object sender, EventArgs e)
        {
            Euroglot.ShowHelp(this, Chapter.READINGSCREEN);
        }

        private void readingScreenTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // The flag stops auto-repeated KeyDown events from raising suspendTranslations more
            // than once while Ctrl is held.
            if ((e.KeyValue == (int)Keys.ControlKey) && (!controlKeyPressed))
            {
                controlKeyPressed = true;
                suspendTranslations++;
            }
        }

        /// <summary>
        /// The flag check keeps a KeyUp without a matching KeyDown from lowering the counter.
        /// </summary>
        private void readingScreenTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyValue == (int)Keys.ControlKey) && (controlKeyPressed))
            {
                controlKeyPressed = false;
                suspendTranslations--;
            }
        }

        /// <summary>
        /// A Ctrl release made after the form lost activation would not reach KeyUp here, so the
        /// suspension is undone now to keep the counter balanced.
        /// </summary>
        private void ReadingScreenForm_Deactivate(object sender, EventArgs e)
        {
            if (controlKeyPressed)
            {
                controlKeyPressed = false;
                suspendTranslations--;
            }
        }

        /// <summary>
        /// True between a counted Ctrl KeyDown and its matching KeyUp or Deactivate.
        /// </summary>
        bool controlKeyPressed = false;



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the mouse, key, Deactivate and FormClosing handlers. The
        /// English captions set here are replaced by TranslateCaptions, and testLabel stays hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadingScreenForm));
            this.readingScreenTextBox = new System.Windows.Forms.RichTextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tooltipTranslationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testLabel = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // readingScreenTextBox
            // 
            this.readingScreenTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.readingScreenTextBox.Location = new System.Drawing.Point(12, 34);
            this.readingScreenTextBox.Name = "readingScreenTextBox";
            this.readingScreenTextBox.Size = new System.Drawing.Size(592, 443);
            this.readingScreenTextBox.TabIndex = 0;
            this.readingScreenTextBox.Text = "";
            this.readingScreenTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.readingScreenTextBox_MouseClick);
            this.readingScreenTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.readingScreenTextBox_KeyDown);
            this.readingScreenTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.readingScreenTextBox_KeyUp);
            this.readingScreenTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.readingScreenTextBox_MouseDown);
            this.readingScreenTextBox.MouseLeave += new System.EventHandler(this.readingScreenTextBox_MouseLeave);
            this.readingScreenTextBox.MouseHover += new System.EventHandler(this.readingScreenTextBox_MouseHover);
            this.readingScreenTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.readingScreenTextBox_MouseMove);
            this.readingScreenTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.readingScreenTextBox_MouseUp);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeMenuItem,
            this.toolsMenuItem,
            this.helpMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(616, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // closeMenuItem
            // 
            this.closeMenuItem.Name = "closeMenuItem";
            this.closeMenuItem.Size = new System.Drawing.Size(48, 20);
            this.closeMenuItem.Text = "Close";
            this.closeMenuItem.Click += new System.EventHandler(this.closeMenuItem_Click);
            // 
            // toolsMenuItem
            // 
            this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsWindowMenuItem,
            this.toolStripMenuItem3,
            this.tooltipTranslationsToolStripMenuItem,
            this.fullSearchToolStripMenuItem});
            this.toolsMenuItem.Name = "toolsMenuItem";
            this.toolsMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsMenuItem.Text = "Tools";
            // 
            // settingsWindowMenuItem
            // 
            this.settingsWindowMenuItem.Image = global::LanveLio.Euroglot.Properties.Resources.Settings;
            this.settingsWindowMenuItem.Name = "settingsWindowMenuItem";
            this.settingsWindowMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Alt)));
            this.settingsWindowMenuItem.Size = new System.Drawing.Size(179, 22);
            this.settingsWindowMenuItem.Text = "Settings";
            this.settingsWindowMenuItem.Click += new System.EventHandler(this.settingsWindowMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(176, 6);
            // 
            // tooltipTranslationsToolStripMenuItem
            // 
            this.tooltipTranslationsToolStripMenuItem.CheckOnClick = true;
            this.tooltipTranslationsToolStripMenuItem.Name = "tooltipTranslationsToolStripMenuItem";
            this.tooltipTranslationsToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.tooltipTranslationsToolStripMenuItem.Text = "Tooltip Translations";
            this.tooltipTranslationsToolStripMenuItem.Click += new System.EventHandler(this.tooltipTranslationsToolStripMenuItem_Click);
            // 
            // fullSearchToolStripMenuItem
            // 
            this.fullSearchToolStripMenuItem.CheckOnClick = true;
            this.fullSearchToolStripMenuItem.Name = "fullSearchToolStripMenuItem";
            this.fullSearchToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.fullSearchToolStripMenuItem.Text = "Full search";
            this.fullSearchToolStripMenuItem.Click += new System.EventHandler(this.fullSearchToolStripMenuItem_Click);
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
            // testLabel
            // 
            this.testLabel.AutoSize = true;
            this.testLabel.Location = new System.Drawing.Point(381, 10);
            this.testLabel.Name = "testLabel";
            this.testLabel.Size = new System.Drawing.Size(35, 13);
            this.testLabel.TabIndex = 5;
            this.testLabel.Text = "label1";
            this.testLabel.Visible = false;
            // 
            // ReadingScreenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 489);
            this.Controls.Add(this.testLabel);
            this.Controls.Add(this.readingScreenTextBox);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ReadingScreenForm";
            this.Text = "Reading Screen";
            this.Deactivate += new System.EventHandler(this.ReadingScreenForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReadingScreenForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


    }
}
