/*
 * Runs the translation window. It ties two grids and two rich text boxes to the shared translation
 * engine (automaticCode), to the main window's dictionary lookup, and to the settings object. Text
 * in the source box goes to the engine through TranslateEditBox. The engine's GridChanged,
 * TranslationsFinished, mutex-state and message events are passed to the UI thread, where they
 * rebind the grids, restore the selected word and re-enable controls. Choosing a word in either
 * grid resolves its segment, mirrors the selection and scroll position into the other grid, and
 * starts a filtered lookup in the main window; when that lookup completes, a concept is selected.
 * Per-sentence padding lines keep each sentence at the same height in both grids. The constructor
 * wires the events, Load fetches the library and configuration and then calls LoadSettings, and
 * DisposePart detaches from the objects that outlive the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using LanveLio.Euroglot;
using LanveLio.Euroglot.Types;
using LanveLio.Automatic.Grid;

namespace LanveLio.Automatic
{
    internal partial class AutomaticForm : Form
    {
        #region Fields

        /// <summary>
        /// The owning main window. It provides the dictionary lookup, the language setters and the
        /// settings dialog, and this form handles the selection events of its two grids.
        /// </summary>
        private MainFormBase mainForm;
        /// <summary>
        /// Assigned only in AutomaticForm_Load. Until then it is null, so TranslateCaptions,
        /// FillLanguageBoxes, AutomaticLookup and UpdateSelectionData must not run before the form
        /// has loaded.
        /// </summary>
        private EuroglotLib library;
        /// <summary>
        /// Assigned in AutomaticForm_Load from the static program class. LoadSettings and the
        /// rules-loaded handler use it to check whether rules are present and to read the default
        /// translations.
        /// </summary>
        private AutomaticLib automaticLibrary;
        /// <summary>
        /// Settings object, assigned in AutomaticForm_Load. LoadSettings reads the font, window
        /// bounds, languages and supplements from it; SaveSettings and the language setters write
        /// back to it.
        /// </summary>
        private Euroglot.Properties.Settings config;
        /// <summary>
        /// The translation engine shared through the static program class and assigned in the
        /// constructor. It holds the grid data, the chosen languages and the translating state, and
        /// raises the events this form subscribes to.
        /// </summary>
        private AutomaticCode automaticCode;
        /// <summary>
        /// The list of default translations on the UI side. Each change raises ListChanged, and
        /// defaultTranslations_ListChanged copies the whole list to the engine.
        /// </summary>
        private AutomaticDefaultTranslationsUI defaultTranslations;
        /// <summary>
        /// This controls the current selection status in both grids
        /// </summary>
        private AutomaticFormGrid activeGrid;
        /// <summary>
        /// Index of the sentence selected in both grids, or -1 for none. OnSegmentChange and
        /// OnSentenceChange use it to index Grid.sourceLines and Grid.targetLines, so it must be a
        /// valid line index whenever a segment or sentence change is handled.
        /// </summary>
        private int currentSentenceNr;
        /// <summary>
        /// The selected segment, or null for none. OnSegmentChange compares it by reference, so
        /// selecting the same segment object again does nothing.
        /// </summary>
        private AutomaticSegment currentSegment;
        /// <summary>
        /// Last sentence count reported by the source grid. RebuildPadding runs only when it equals
        /// targetSentencesCount.
        /// </summary>
        private int sourceSentencesCount;
        /// <summary>
        /// Last sentence count reported by the target grid, paired with sourceSentencesCount for
        /// the padding rebuild.
        /// </summary>
        private int targetSentencesCount;
        /// <summary>
        /// Records where the current translation started. TranslateEditBox sets it to EditBox.
        /// </summary>
        private TranslationSource translationSource;
        /// <summary>
        /// One entry per sentence: the target line count minus the source line count, as last
        /// balanced by AdjustPadding. It serves as the oldPadding value when a sentence's line
        /// count changes.
        /// </summary>
        private List<int> padding = new List<int>();
        /// <summary>
        /// True shows the rich text boxes and false shows the grids. Only EditMode flips it, and
        /// every visibility update reads it together with notTranslating.
        /// </summary>
        private bool editMode;
        /// <summary>
        /// False while the engine translates or a clear is in progress. It gates the translate,
        /// edit and language controls, and it decides whether the target side shows the grid or the
        /// edit box.
        /// </summary>
        private bool notTranslating;
        /// <summary>
        /// The handle returned by mainForm.AllLookup for this form's latest lookup.
        /// mainForm_LookupComplete compares it by reference to tell this lookup apart from lookups
        /// started elsewhere.
        /// </summary>
        private object currentLookupWorkerArguments;
        /// <summary>
        /// True when the last completed lookup in the main window was the one this form started.
        /// UpdateLexemeSelection and the main-grid selection handler act only while it is true.
        /// </summary>
        private bool correctCurrentLookup;
        /// <summary>
        /// Guard used while one grid's selection is mirrored into the other. Only the outermost
        /// word-selection handler records the selection height and scrolls the other grid.
        /// </summary>
        private bool changingGridSelections;

        #endregion

        #region Initialization

        /// <summary>
        /// Sets up the form with edit mode on, wires the grid, engine and main-window events, and
        /// hides the toolbar and menu items that are not offered. Library and configuration are not
        /// available until Load.
        /// </summary>
        public AutomaticForm ( MainFormBase parentForm )
        {
            this.mainForm = parentForm;
            this.automaticCode = Euroglot.Euroglot.automaticCode;

            this.currentLookupWorkerArguments = null;
            this.correctCurrentLookup = false;

            // No translation has been started yet, so the source is None until TranslateEditBox
            // runs.
            this.translationSource = TranslationSource.None;

            this.defaultTranslations = new AutomaticDefaultTranslationsUI();
            // Any change to the default-translation list is forwarded to the engine through
            // defaultTranslations_ListChanged.
            this.defaultTranslations.ListChanged += 
                new AutomaticDefaultTranslationsUI.ListChangedHandler(defaultTranslations_ListChanged);

            // Builds the controls. Every control access below needs this call to have run first.
            this.InitializeComponent();

            // Initial state with editMode true and notTranslating false: the source edit box is
            // visible and the source grid hidden, while the target grid stays visible because
            // !notTranslating is true. The target edit box is hidden until a translation is known
            // to be idle.
            editMode = true;
            notTranslating = false;
            sourceGrid.Visible = !editMode;
            editSourceTextBox.Visible = editMode;
            targetGrid.Visible = !editMode || !notTranslating;
            editTargetTextBox.Visible = editMode && notTranslating;
            this.editModeButton.Checked = editMode;
            this.editModeMenuItem.Checked = editMode;
            this.pasteButton.Enabled = editMode;
            this.pasteMenuItem.Enabled = editMode;
            // The rich text boxes and both grids feed the same handler, so the clipboard items are
            // re-evaluated whenever any selection moves.
            editSourceTextBox.SelectionChanged +=
                new EventHandler(all_SelectionChanged);
            editTargetTextBox.SelectionChanged +=
                new EventHandler(all_SelectionChanged);
            // Records which grid the user last selected. The Side property reads the result.
            sourceGrid.Selected +=
                new Grid.AutomaticGrid.SelectedHandler(sourceGrid_Selected);
            targetGrid.Selected +=
                new Grid.AutomaticGrid.SelectedHandler(targetGrid_Selected);
            sourceGrid.SelectionChanged +=
                new EventHandler(all_SelectionChanged);
            targetGrid.SelectionChanged +=
                new EventHandler(all_SelectionChanged);
            // Word-selection handlers resolve the chosen word to a segment and mirror it into the
            // other grid.
            sourceGrid.WordSelectionChanged +=
                new Grid.AutomaticGrid.WordSelectionChangedHandler(sourceGrid_WordSelectionChanged);
            targetGrid.WordSelectionChanged +=
                new Grid.AutomaticGrid.WordSelectionChangedHandler(targetGrid_WordSelectionChanged);
            // Hovering highlights the matching segment in the opposite grid without changing the
            // selection.
            sourceGrid.WordHoverChanged +=
                new Grid.AutomaticGrid.WordSelectionChangedHandler(sourceGrid_WordHoverChanged);
            targetGrid.WordHoverChanged +=
                new Grid.AutomaticGrid.WordSelectionChangedHandler(targetGrid_WordHoverChanged);
            // Sentence changes are mirrored so both grids show the same sentence index.
            sourceGrid.SentenceChanged +=
                new Grid.AutomaticGrid.SentenceChangedHandler(sourceGrid_SentenceChanged);
            targetGrid.SentenceChanged +=
                new Grid.AutomaticGrid.SentenceChangedHandler(targetGrid_SentenceChanged);
            // The sentence and line counts feed the padding that keeps sentences aligned across
            // the two grids.
            sourceGrid.NrOfSentencesChanged +=
                new Grid.AutomaticGrid.NrOfSentencesChangedHandler(sourceGrid_NrOfSentencesChanged);
            targetGrid.NrOfSentencesChanged +=
                new Grid.AutomaticGrid.NrOfSentencesChangedHandler(targetGrid_NrOfSentencesChanged);
            sourceGrid.LinesInSentenceChanged +=
                new Grid.AutomaticGrid.LinesInSentenceChangedHandler(sourceGrid_LinesInSentenceChanged);
            targetGrid.LinesInSentenceChanged +=
                new Grid.AutomaticGrid.LinesInSentenceChangedHandler(targetGrid_LinesInSentenceChanged);
            // Scroll offsets are passed on as deltas so the two grids scroll together.
            sourceGrid.VScrollPositionChanged +=
                new Grid.AutomaticGrid.ScrollPositionChangedHandler(sourceGrid_VScrollPositionChanged);
            targetGrid.VScrollPositionChanged +=
                new Grid.AutomaticGrid.ScrollPositionChangedHandler(targetGrid_VScrollPositionChanged);
            // The target grid is switched to the Target segment here; the designer set both grids
            // to Source.
            sourceGrid.ActiveSegment = AutomaticGridContentData.ActiveSegment.Source;
            targetGrid.ActiveSegment = AutomaticGridContentData.ActiveSegment.Target;
            // Starts with no mirroring in progress, so the first word selection in either grid
            // records its height.
            changingGridSelections = false;

            this.AddMenuItems();

            // Subscribed before the lock is read, so later lock changes reach this form.
            // notTranslating is then derived from the engine lock, replacing the false set above,
            // and TranslationsEnable applies it.
            automaticCode.AutomaticMutexStateChanged +=
                new AutomaticCode.AutomaticMutexStateChangedHandler(automaticCode_AutomaticMutexStateChanged);
            notTranslating = !automaticCode.IsLocked();
            this.TranslationsEnable();

            // Grid updates, finished translations and status messages come from the engine. Their
            // handlers use Invoke when they are called off the UI thread.
            automaticCode.GridChanged +=
                new AutomaticCode.AutomaticCodeGridChangedHandler(automaticCode_GridChanged);
            automaticCode.TranslationsFinished +=
                new AutomaticCode.AutomaticCodeTranslationsFinishedHandler(automaticCode_TranslationsFinished);
            automaticCode.SendMessage +=
                new AutomaticCode.AutomaticCodeMessageHandler(automaticCode_MessageReceived);
            // A window opened after the engine has already reported something shows that last
            // message straight away.
            translationEngineToolStripStatusLabel.Text = automaticCode.LastMessage;

            // No grid, sentence or segment is selected yet. The -1 sentence lets the first
            // GridChanged pick the engine's sentence.
            activeGrid = AutomaticFormGrid.None;
            currentSentenceNr = -1;
            currentSegment = null;

            // Each subscription to the main window made here has a matching removal in
            // DisposePart; new subscriptions need one too.
            mainForm.LookupComplete +=
                new MainFormBase.LookupCompleteEventHandler(mainForm_LookupComplete);
            mainForm.LeftGrid.Enter +=
                new EventHandler(mainFormGrid_SelectionChanged);
            mainForm.LeftGrid.SelectionChanged +=
                new EventHandler(mainFormGrid_SelectionChanged);
            mainForm.RightGrid.Enter +=
                new EventHandler(mainFormGrid_SelectionChanged);
            mainForm.RightGrid.SelectionChanged +=
                new EventHandler(mainFormGrid_SelectionChanged);
            mainForm.SourceLanguageChanged +=
                new EventHandler(mainForm_SourceLanguageChanged);
            mainForm.TargetLanguageChanged +=
                new EventHandler(mainForm_TargetLanguageChanged);

            // Nothing is being translated yet, so stopping is disabled.
            stopTranslatingMenuItem.Enabled = false;
            stopTranslatingButton.Enabled = false;
            // Hides the document, spreadsheet, sending, history and speech items, leaving the core
            // translate, edit and clipboard commands.
            this.openWordDocumentToolStripMenuItem.Visible = false;
            this.translateWordDocumentButton.Visible = false;
            this.translateWordDocumentMenuItem.Visible = false;
            this.copyFromExcelButton.Enabled = false;
            this.copyFromExcelButton.Visible = false;
            this.sendToInternet1Button.Visible = false;
            this.sendToInternet2Button.Visible = false;
            this.clipboardToolStripSeparator.Visible = false;
            this.backDropDownButton.Visible = false;
            this.toolStripSeparator5.Visible = false;
            this.historyBackToolStripMenuItem.Visible = false;
            this.speachToolStripButton.Visible = false;
            this.speachToolStripMenuItem.Visible = false;
        }

        /// <summary>
        /// Called from Dispose before the components are released. The removals create new
        /// delegates; C# delegate removal matches them by target and method, so they detach the
        /// handlers added in the constructor and in Load.
        /// </summary>
        private void DisposePart ( bool disposing )
        {
            // The engine and the main window outlive this window: a closed window takes none of
            // their events, or the next window's translations and lookups would call into this one.
            if (disposing)
            {
                automaticCode.AutomaticMutexStateChanged -=
                    new AutomaticCode.AutomaticMutexStateChangedHandler(automaticCode_AutomaticMutexStateChanged);
                automaticCode.GridChanged -=
                    new AutomaticCode.AutomaticCodeGridChangedHandler(automaticCode_GridChanged);
                automaticCode.TranslationsFinished -=
                    new AutomaticCode.AutomaticCodeTranslationsFinishedHandler(automaticCode_TranslationsFinished);
                automaticCode.SendMessage -=
                    new AutomaticCode.AutomaticCodeMessageHandler(automaticCode_MessageReceived);
                automaticCode.RulesLoaded -=
                    new AutomaticCode.AutomaticCodeRulesLoadedHandler(automaticCode_RulesLoaded);
                mainForm.LookupComplete -=
                    new MainFormBase.LookupCompleteEventHandler(mainForm_LookupComplete);
                mainForm.LeftGrid.Enter -=
                    new EventHandler(mainFormGrid_SelectionChanged);
                mainForm.LeftGrid.SelectionChanged -=
                    new EventHandler(mainFormGrid_SelectionChanged);
                mainForm.RightGrid.Enter -=
                    new EventHandler(mainFormGrid_SelectionChanged);
                mainForm.RightGrid.SelectionChanged -=
                    new EventHandler(mainFormGrid_SelectionChanged);
                mainForm.SourceLanguageChanged -=
                    new EventHandler(mainForm_SourceLanguageChanged);
                mainForm.TargetLanguageChanged -=
                    new EventHandler(mainForm_TargetLanguageChanged);
            }
        }

        /// <summary>
        /// Empties every view and the engine, then resets the selection so the next GridChanged
        /// treats the data as fresh.
        /// </summary>
        private void Clear ()
        {
            translationEngineToolStripStatusLabel.Text = "Clearing...";
            // Padding describes sentences that no longer exist once the grids are cleared, so it
            // is emptied first.
            padding.Clear();
            sourceGrid.Clear();
            targetGrid.Clear();
            editSourceTextBox.Clear();
            editTargetTextBox.Clear();
            // The engine is cleared too, so GridChanged starts again from an empty grid with no
            // sentence or segment selected.
            automaticCode.Clear();
            // A sentence number of -1 makes the next GridChanged select the engine's reported
            // sentence instead of restoring an old word.
            currentSentenceNr = -1;
            currentSegment = null;
            // Forces a full collection after the grid and engine data have been dropped.
            GC.Collect();
            translationEngineToolStripStatusLabel.Text = "All cleared.";
        }

        /// <summary>
        /// Sets each menu and toolbar caption from the library's resources by key, so the window
        /// follows the program's UI language. Requires library, so it can run only after Load.
        /// </summary>
        private void TranslateCaptions ()
        {
            this.fileMenuItem.Text =
                library.GetResource("bestand");
            library.GetResource("vertaaldocument");
            this.closeMenuItem.Text =
                library.GetResource("sluiten");
            this.editMenuItem.Text =
                library.GetResource("bewerken");
            this.copyMenuItem.Text =
                library.GetResource("kopieren");
            this.pasteMenuItem.Text =
                library.GetResource("plakken");
            this.clearMenuItem.Text =
                library.GetResource("wissen");
            this.selectAllMenuItem.Text =
                library.GetResource("allesselecteren");
            this.viewMenuItem.Text =
                library.GetResource("beeld+");
            this.treeViewMenuItem.Text =
                library.GetResource("zinsstructuur");
            this.filtersMenuItem.Text =
                library.GetResource("filters");
            this.defaultTranslationsToolStripMenuItem.Text =
                library.GetResource("gekozenvertalingen");
            this.toolsMenuItem.Text =
                library.GetResource("extra+");
            this.settingsWindowMenuItem.Text =
                library.GetResource("instellingen");
            this.editModeMenuItem.Text =
                library.GetResource("bewerktekst");
            this.translateMenuItem.Text =
                library.GetResource("vertaaltekst");
            this.stopTranslatingMenuItem.Text =
                library.GetResource("stopvertaling");
            this.helpWindowMenuItem.Text =
                library.GetResource("help");
            this.helpMenuItem.Text =
                library.GetResource("help");
            this.aboutMenuItem.Text =
                library.GetResource("about+");
            // Toolbar buttons show plain text, so any leading '&' (the menu mnemonic marker) is
            // removed; TrimStart drops only ampersands at the start, leaving inner ones.
            char[] remove = new char[] { '&' };
            this.copyButton.Text =
                library.GetResource("kopieren");
            this.copyButton.ToolTipText =
                library.GetResource("kopieren");
            this.pasteButton.Text =
                library.GetResource("plakken");
            this.pasteButton.ToolTipText =
                library.GetResource("plakken");
            this.clearButton.Text =
                library.GetResource("wissen").TrimStart(remove);
            this.clearButton.ToolTipText =
                library.GetResource("wissen").TrimStart(remove);
            this.settingsButton.Text =
                library.GetResource("instellingen").TrimStart(remove);
            this.settingsButton.ToolTipText =
                library.GetResource("instellingen").TrimStart(remove);
            this.editModeButton.Text =
                library.GetResource("bewerktekst");
            this.editModeButton.ToolTipText =
                library.GetResource("bewerktekst");
            this.translateButton.Text =
                library.GetResource("vertaaltekst");
            this.translateButton.ToolTipText =
                library.GetResource("vertaaltekst");
            this.stopTranslatingButton.Text =
                library.GetResource("stopvertaling");
            this.stopTranslatingButton.ToolTipText =
                library.GetResource("stopvertaling");

            // Language availability comes from the engine's rules, so the boxes are filled only
            // once the rules are loaded. Otherwise the rules-loaded handler fills them later.
            if (automaticCode.RulesAreLoaded)
            {
                FillLanguageBoxes();
            }
        }

        /// <summary>
        /// Hides the menu items that are not in use.
        /// </summary>
        private void AddMenuItems ()
        {
            // Filters and tree view stay hidden; their click handlers can still be reached only
            // through code.
            this.filtersMenuItem.Visible = false;
            this.treeViewMenuItem.Visible = false;
        }

        /// <summary>
        /// This method is called when the License is renewed for any part....
        /// </summary>
        public void LicensesChanged ()
        {
            // Reapplies every setting, because the registration check inside LoadSettings may now
            // allow translating.
            LoadSettings();
        }

        /// <summary>
        /// Applies the configuration to the window and the engine. Called from Load and from
        /// LicensesChanged, so config, library and automaticLibrary must already be set.
        /// </summary>
        public void LoadSettings ()
        {
            // The default-translation file is loaded only when the setting enables it; the UI list
            // is refilled below either way from whatever the automatic library holds.
            if (config.AutomaticDefaultTranslationsEnabled)
            {
                automaticLibrary.LoadDefaultTranslations(config.AutomaticDefaultTranslationsPath);
            }

            // Cleared before AddRange so that repeated calls do not duplicate entries.
            this.defaultTranslations.List.Clear();
            this.defaultTranslations.AddRange(
                automaticLibrary.GetDefaulTranslations());

            // One configured font is used for both grids and both edit boxes, which keeps the line
            // heights comparable for padding.
            this.sourceGrid.Font = this.config.GridFont;
            this.targetGrid.Font = this.config.GridFont;
            this.editSourceTextBox.Font = this.config.GridFont;
            this.editTargetTextBox.Font = this.config.GridFont;

            // Recomputes the toolbar layout after captions or fonts may have changed its size.
            ToolStripResizer resizer = new ToolStripResizer();
            resizer.ResizeToolStrip(automaticFormToolStrip);

            // A stored location of (0,0) counts as unset, so the default start position is kept;
            // any other point moves the window there.
            if (config.AutomaticFormLocation != new Point(0, 0))
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Location = config.AutomaticFormLocation;
            }

            // Likewise, an empty stored size keeps the designer size of 712 by 482 client pixels.
            if (config.AutomaticFormSize != new Size(0, 0))
            {
                this.Size = config.AutomaticFormSize;
            }

            // Without rules, the engine's initialization worker is started. The rules-loaded
            // handler finishes language setup once it completes.
            if (!automaticLibrary.RulesPresent())
            {
                automaticCode.StartInitADBWorker();
            }

            // Languages are set from configuration only when rules exist, the rule worker is idle
            // and the registration allows this part. Even then, only a side still at -1 takes the
            // stored value.
            if (automaticLibrary.RulesPresent() && !automaticCode.RuleWorkerBusy() &&
                library.RegCanUse(RegistrationPart.Automatic, 0))
            {
                if (automaticCode.SourceLanguage == -1)
                {
                    automaticCode.SetSafeSourceLanguage(config.AutomaticSourceLanguage);
                }

                if (automaticCode.TargetLanguage == -1)
                {
                    automaticCode.SetSafeTargetLanguage(config.AutomaticTargetLanguage);
                }

                this.TranslationsEnable();
            }

            TranslateCaptions();

            // Copies the stored supplement numbers into typed values. Any entry that fails the
            // unboxing cast, such as a string or null, raises an exception that is swallowed, so
            // {2, "x", 5} becomes [2, 5].
            List<Supplements> list = new List<Supplements>();
            ArrayList config_list = config.ActiveSupplements;
            for (int count = 0; count < config_list.Count; ++count)
            {
                try
                {
                    int supplement = (int)config_list[count];
                    list.Add((Supplements)supplement);
                }
                catch
                {
                }
            }
            automaticCode.ActiveSupplements = list;
        }

        /// <summary>
        /// Stores the window bounds and the engine's current languages. It runs from FormClosed,
        /// after the window has been set back to Normal so that the normal bounds are saved, not
        /// minimized or maximized ones.
        /// </summary>
        private void SaveSettings ()
        {
            config.AutomaticFormLocation = Location;
            config.AutomaticFormSize = Size;
            config.AutomaticSourceLanguage = automaticCode.SourceLanguage;
            config.AutomaticTargetLanguage = automaticCode.TargetLanguage;
        }

        #endregion

        #region Form Actions

        /// <summary>
        /// Cuts only in edit mode and only from the focused edit box. Focus on a grid or elsewhere
        /// does nothing.
        /// </summary>
        private void Cut ()
        {
            if (!editMode)
            {
                return;
            }

            // The form's ActiveControl can be the split container itself; its own ActiveControl
            // gives the box or grid inside. Only this one level is unwrapped, here and in the
            // other clipboard helpers.
            Control focus = this.ActiveControl;
            if (focus == gridsSplitContainer)
            {
                focus = gridsSplitContainer.ActiveControl;
            }

            if (focus == editSourceTextBox)
            {
                editSourceTextBox.Cut();
            }

            if (focus == editTargetTextBox)
            {
                editTargetTextBox.Cut();
            }
        }

        /// <summary>
        /// Mirrors Cut: true only in edit mode, with focus on an edit box that has a non-empty
        /// selection.
        /// </summary>
        private bool CanCut ()
        {
            if (!editMode)
            {
                return false;
            }

            Control focus = this.ActiveControl;
            if (focus == gridsSplitContainer)
            {
                focus = gridsSplitContainer.ActiveControl;
            }

            if (focus == editSourceTextBox)
            {
                return editSourceTextBox.SelectionLength > 0;
            }
            else if (focus == editTargetTextBox)
            {
                return editTargetTextBox.SelectionLength > 0;
            }

            return false;
        }

        /// <summary>
        /// Edit boxes copy through their own Copy, which keeps rich formatting. Grids hand their
        /// selected text to the clipboard.
        /// </summary>
        private void Copy ()
        {
            string copy = null;
            Control focus = this.ActiveControl;
            if (focus == gridsSplitContainer)
            {
                focus = gridsSplitContainer.ActiveControl;
            }

            if (focus == editSourceTextBox)
            {
                editSourceTextBox.Copy();
            }
            else if (focus == editTargetTextBox)
            {
                editTargetTextBox.Copy();
            }
            else if (focus == sourceGrid)
            {
                copy = sourceGrid.SelectedText;
            }
            else if (focus == targetGrid)
            {
                copy = targetGrid.SelectedText;
            }
            // Clipboard.SetText rejects null or empty strings, so a grid with no selection leaves
            // the clipboard untouched.
            if (copy != null && copy.Length > 0)
            {
                Clipboard.SetText(copy);
            }

        }
        /// <summary>
        /// Returns the text to be spoken: the whole text of a focused edit box, but only the
        /// selected text of a focused grid. Returns null when focus is elsewhere.
        /// </summary>
        private string CopyText()
        {
            string copy = null;
            Control focus = this.ActiveControl;
            if (focus == gridsSplitContainer)
            {
                focus = gridsSplitContainer.ActiveControl;
            }

            if (focus == editSourceTextBox)
            {
                copy = editSourceTextBox.Text;
            }
            else if (focus == editTargetTextBox)
            {
                copy = editTargetTextBox.Text;
            }
            else if (focus == sourceGrid)
            {
                copy = sourceGrid.SelectedText;
            }
            else if (focus == targetGrid)
            {
                copy = targetGrid.SelectedText;
            }
            return copy;
        }
        /// <summary>
        /// Returns the language of whatever CopyText would return: the source language for the
        /// source box or grid, the target language for the target box or grid, and -1 otherwise.
        /// </summary>
        private int CopyLanguage()
        {
            int copy = -1;
            Control focus = this.ActiveControl;
            if (focus == gridsSplitContainer)
            {
                focus = gridsSplitContainer.ActiveControl;
            }

            if (focus == editSourceTextBox)
            {
                copy = automaticCode.SourceLanguage;
            }
            else if (focus == editTargetTextBox)
            {
                copy = automaticCode.TargetLanguage;
            }
            else if (focus == sourceGrid)
            {
                copy = automaticCode.SourceLanguage;
            }
            else if (focus == targetGrid)
            {
                copy = automaticCode.TargetLanguage;
            }
            return copy;
        }
        /// <summary>
        /// True when the focused box has selected characters or the focused grid reports a
        /// selection. Unlike Cut, it does not depend on edit mode, so grids can be copied from.
        /// </summary>
        private bool CanCopy ()
        {
            Control focus = this.ActiveControl;
            if (focus == gridsSplitContainer)
            {
                focus = gridsSplitContainer.ActiveControl;
            }

            if (focus == editSourceTextBox)
            {
                return editSourceTextBox.SelectionLength > 0;
            }
            else if (focus == editTargetTextBox)
            {
                return editTargetTextBox.SelectionLength > 0;
            }
            else if (focus == sourceGrid)
            {
                return sourceGrid.HasSelection;
            }
            else if (focus == targetGrid)
            {
                return targetGrid.HasSelection;
            }
            return false;
        }

        /// <summary>
        /// Pastes only in edit mode, only when the clipboard holds text, and only into a focused
        /// edit box.
        /// </summary>
        private void Paste ()
        {
            if (!editMode)
                return;

            if (!Clipboard.ContainsText())
            {
                return;
            }

            Control focus = this.ActiveControl;
            if (focus == gridsSplitContainer)
            {
                focus = gridsSplitContainer.ActiveControl;
            }

            if (focus == editSourceTextBox)
            {
                editSourceTextBox.Paste();
            }

            if (focus == editTargetTextBox)
            {
                editTargetTextBox.Paste();
            }
        }

        /// <summary>
        /// Mirrors Paste's conditions without checking whether the box is read-only;
        /// TranslationsEnable handles that case separately through canPerformAction.
        /// </summary>
        private bool CanPaste ()
        {
            if (!editMode)
            {
                return false;
            }

            if (!Clipboard.ContainsText())
            {
                return false;
            }

            Control focus = this.ActiveControl;
            if (focus == gridsSplitContainer)
            {
                focus = gridsSplitContainer.ActiveControl;
            }

            if (focus == editSourceTextBox)
            {
                return true;
            }
            else if (focus == editTargetTextBox)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Selects everything in whichever of the four views has focus.
        /// </summary>
        private void SelectAll ()
        {
            Control focus = this.ActiveControl;
            if (focus == gridsSplitContainer)
            {
                focus = gridsSplitContainer.ActiveControl;
            }

            if (focus == editSourceTextBox)
            {
                editSourceTextBox.SelectAll();
            }
            else if (focus == editTargetTextBox)
            {
                editTargetTextBox.SelectAll();
            }
            else if (focus == sourceGrid)
            {
                sourceGrid.SelectAll();
            }
            else if (focus == targetGrid)
            {
                targetGrid.SelectAll();
            }
        }

        /// <summary>
        /// True whenever focus is on one of the four views, whatever their content.
        /// </summary>
        private bool CanSelectAll ()
        {
            Control focus = this.ActiveControl;
            if (focus == gridsSplitContainer)
            {
                focus = gridsSplitContainer.ActiveControl;
            }

            if (focus == editSourceTextBox ||
                focus == editTargetTextBox ||
                focus == sourceGrid        ||
                focus == targetGrid)
            {
                return true;
            }
            return false;
        }

        private void TranslateTextDocument ()
        {
        }
        #endregion

        #region Control Visibility

        /// <summary>
        /// Enables the clipboard and clear commands. Every command needs the engine able to
        /// translate and idle; the clipboard items additionally need their Can* check for the
        /// focused control.
        /// </summary>
        private void EditControllsEnable ()
        {
            bool canPerformAction = 
                automaticCode.CanTranslate() && notTranslating;

            bool canCut = canPerformAction && CanCut();
            cutMenuItem.Enabled = canCut;

            bool canCopy = canPerformAction && CanCopy();
            copyMenuItem.Enabled = canCopy;
            copyButton.Enabled = canCopy;

            bool canPaste = canPerformAction && CanPaste();
            pasteMenuItem.Enabled = canPaste;
            pasteButton.Enabled = canPaste;

            bool canSelectAll = canPerformAction && CanSelectAll();
            selectAllMenuItem.Enabled = canSelectAll;

            // Clear depends only on the engine state, not on focus or selection.
            bool canExecuteFunctions = canPerformAction;
            clearButton.Enabled = canExecuteFunctions;
            clearMenuItem.Enabled = canExecuteFunctions;
        }

        /// <summary>
        /// This methods checks if we have valid sources and targets in the
        /// labels: if so, the buttons and menu items get enabled, if not, they
        /// get disabled.
        /// </summary>
        private void TranslationsEnable ()
        {
            bool translationEnabled = 
                automaticCode.CanTranslate() && notTranslating;

            LanguageControllsEnable(translationEnabled);

            translateButton.Enabled = translationEnabled;
            translateMenuItem.Enabled = translationEnabled;
            // Stop is offered exactly while a translation runs, the inverse of notTranslating.
            stopTranslatingMenuItem.Enabled = !notTranslating;
            stopTranslatingButton.Enabled = !notTranslating;
            // While translating, or before rules and languages allow translation, the edit boxes
            // are read-only and shown in the plain control colour below.
            editSourceTextBox.ReadOnly = !translationEnabled;
            editTargetTextBox.ReadOnly = !translationEnabled;
            // editMode and notTranslating both true shows the target edit box; any other
            // combination shows the target grid, so a running translation always appears in the
            // grid even in edit mode.
            targetGrid.Visible = !editMode || !notTranslating;
            editTargetTextBox.Visible = editMode && notTranslating;

            if (translationEnabled)
            {
                editSourceTextBox.BackColor = Color.FromKnownColor(KnownColor.ControlLightLight);
                editTargetTextBox.BackColor = Color.FromKnownColor(KnownColor.ControlLightLight);
            }
            else
            {
                editSourceTextBox.BackColor = Color.FromKnownColor(KnownColor.Control);
                editTargetTextBox.BackColor = Color.FromKnownColor(KnownColor.Control);
            }

            // The clipboard commands depend on the same state, so they are refreshed last.
            EditControllsEnable();
        }

        /// <summary>
        /// This methods checks if we have valid sources and targets in the
        /// labels: if so, the buttons and menu items and check boxes  get enabled, 
        /// if not, they get disabled.
        /// </summary>
        /// <param name="enable"></param>
        private void LanguageControllsEnable ( bool enable )
        {
            // Reset first, so the button is disabled whenever any condition below fails.
            switchLanguagesButton.Enabled = false;
            if (enable && this.TargetGridHasText ())
            {
                switchLanguagesButton.Enabled = OppositeParserGeneratorPairExists();
            }
            sourceComboBox.Enabled = enable;
            targetComboBox.Enabled = enable;
        }

        /// <summary>
        /// Reversing needs the current target language to be available as a source and the current
        /// source language as a target. For source 1 and target 3, language 3 must be offered on
        /// the Source side and language 1 on the Target side.
        /// </summary>
        private bool OppositeParserGeneratorPairExists ()
        {
            return 
                automaticCode.IsLangAvailable(automaticCode.TargetLanguage, Sides.Source) &&
                automaticCode.IsLangAvailable(automaticCode.SourceLanguage, Sides.Target);
        }

        /// <summary>
        /// True when the engine has grid data with source lines. The line list may still be empty.
        /// </summary>
        private bool SourceGridHasText ()
        {
            return automaticCode.Grid != null &&
                automaticCode.Grid.sourceLines != null;
        }

        /// <summary>
        /// Same check for target lines. Switching and refilling the target box depend on it.
        /// </summary>
        private bool TargetGridHasText ()
        {
            return automaticCode.Grid != null &&
                automaticCode.Grid.targetLines != null;
        }

        /// <summary>
        /// This method toggles all the fields and menu items that has to do with disabling
        /// and enabling the edit controls.
        /// </summary>
        private void EditMode ()
        {
            // Check if which control has the focus at the moment of function
            // call.
            bool focusIsOnEditableControl = false;

            // Focus moves to the newly shown control only when it was on the source control that
            // is about to be hidden: the box in edit mode, the grid otherwise.
            if (editMode && editSourceTextBox.ContainsFocus)
            {
                focusIsOnEditableControl = true;
            }

            if (!editMode && sourceGrid.ContainsFocus)
            {
                focusIsOnEditableControl = true;
            }

            // Flips the mode. Both check marks and the visibility of all four views are then
            // derived from it.
            editMode = !editMode;

            this.editModeButton.Checked = editMode;
            this.editModeMenuItem.Checked = editMode;

            sourceGrid.Visible = !editMode;
            editSourceTextBox.Visible = editMode;
            // The target side uses the same rule as TranslationsEnable, so a translation in
            // progress keeps the grid visible.
            targetGrid.Visible = !editMode || !notTranslating;
            editTargetTextBox.Visible = editMode && notTranslating;

            if (focusIsOnEditableControl)
            {
                if (editMode)
                {
                    editSourceTextBox.Focus();
                }
                else
                {
                    sourceGrid.Focus();
                }

                // Refreshed here because the focused control changed; without a focus move the
                // clipboard items keep their state.
                EditControllsEnable();
            }
        }

        /// <summary>
        /// Rebuilds the source box text from the grid, one layout string per line, each followed by
        /// a newline, so lines "a" and "b" give "a\nb\n". With no source lines the old box text is
        /// kept.
        /// </summary>
        private void FillEditSourceBoxFromSourceGrid ()
        {
            if (!this.SourceGridHasText())
            {
                return;
            }

            editSourceTextBox.Clear();
            foreach (AutomaticLineData in_line in automaticCode.Grid.sourceLines)
            {
                // Each append reassigns the whole Text, so the box is rebuilt line by line.
                editSourceTextBox.Text += in_line.GetLayoutString(0, 0).str;
                editSourceTextBox.Text += "\n";
            }
        }

        /// <summary>
        /// Puts the translation into the source box. SwitchLanguages uses it so that the previous
        /// output becomes the new input.
        /// </summary>
        private void FillEditSourceBoxFromTargetGrid ()
        {
            if (!this.TargetGridHasText ())
            {
                return;
            }

            // Change the editSourceTextBox
            editSourceTextBox.Clear();
            foreach (AutomaticLineData target_line in automaticCode.Grid.targetLines)
            {
                editSourceTextBox.Text += target_line.GetLayoutString(0, 0).str;
                editSourceTextBox.Text += "\n";
            }
        }

        /// <summary>
        /// Shows the translation in the target box when edit mode is entered with the engine idle.
        /// </summary>
        private void FillEditTargetBoxFromTargetGrid ()
        {
            if (!this.TargetGridHasText ())
            {
                return;
            }
            // Put the translation in the editTargetTextBox
            editTargetTextBox.Clear();
            foreach (AutomaticLineData target_line in automaticCode.Grid.targetLines)
            {
                editTargetTextBox.Text += target_line.GetLayoutString(0, 0).str;
                editTargetTextBox.Text += "\n";
            }
        }

        /// <summary>
        /// Starts a new translation of the source box text. notTranslating is set to false first,
        /// so the controls are disabled before anything is cleared; the finished or mutex-state
        /// handler turns it back on.
        /// </summary>
        private void TranslateEditBox ()
        {
            this.notTranslating = false;
            this.TranslationsEnable ();

            // Engine and grids are emptied and the sentence reset, so GridChanged from this
            // translation selects the engine's sentence instead of restoring an old word.
            // currentSegment is not reset here.
            automaticCode.Clear();
            this.sourceGrid.Clear();
            this.targetGrid.Clear();
            this.currentSentenceNr = -1;

            translationSource = TranslationSource.EditBox;
            automaticCode.Translate(editSourceTextBox.Text);
        }

        /// <summary>
        /// Chooses the text and language to speak: the focused control's text when it has a
        /// selection, otherwise the whole target grid text with the target language.
        /// </summary>
        private void Speak ()
        {
            string text = "";
            int currentLanguage = -1;
            if (CanCopy())
            {
                text = CopyText();
                currentLanguage = CopyLanguage();
            }
            else if (this.targetGrid.Text.Length > 0)
            {
                text = this.targetGrid.Text;
                currentLanguage = automaticCode.TargetLanguage;
            }

            if (text != null && text.Length > 0)
            {
            }
        }
        /// <summary>
        /// Refills both language lists from the engine's available languages. A list item is the
        /// caption at the language's index, so caption order must match language numbers.
        /// </summary>
        protected void FillLanguageBoxes()
        {
            // Read before the lists are cleared, so the engine's choices can be selected again
            // afterwards.
            int sourceLanguage = automaticCode.SourceLanguage;
            int targetLanguage = automaticCode.TargetLanguage;

            sourceComboBox.Items.Clear();
            targetComboBox.Items.Clear();

            sourceComboBox.BeginUpdate ();
            targetComboBox.BeginUpdate ();

            for (int i = 0; i < library.N_Languages; ++i)
            {
                if (automaticCode.IsLangAvailable(i, Sides.Source))
                {
                    sourceComboBox.Items.Add(LanguageCaptions[i]);
                }
                if (automaticCode.IsLangAvailable(i, Sides.Target))
                {
                    targetComboBox.Items.Add(LanguageCaptions[i]);
                }
            }

            // A language the engine does not offer on that side stays unselected, leaving the box
            // text empty.
            if (automaticCode.IsLangAvailable(sourceLanguage, Sides.Source))
            {
                sourceComboBox.Text = LanguageCaptions[sourceLanguage];
            }
            if (automaticCode.IsLangAvailable(targetLanguage, Sides.Target))
            {
                targetComboBox.Text = LanguageCaptions[targetLanguage];
            }

            sourceComboBox.EndUpdate ();
            targetComboBox.EndUpdate ();
        }

        /// <summary>
        /// Sets one language everywhere in order: combo caption, stored setting, engine, and the
        /// form's SourceLanguageChanged event. lang must be a valid index into LanguageCaptions.
        /// </summary>
        private void SetSourceLanguage(int lang)
        {
            sourceComboBox.Text = LanguageCaptions[lang];
            config.AutomaticSourceLanguage = lang;
            automaticCode.SourceLanguage = lang;
            this.OnSourceLanguageChanged();
        }
        /// <summary>
        /// Target-side counterpart of SetSourceLanguage with the same order of updates.
        /// </summary>
        private void SetTargetLanguage(int lang)
        {
            targetComboBox.Text = LanguageCaptions[lang];
            config.AutomaticTargetLanguage = lang;
            automaticCode.TargetLanguage = lang;
            this.OnTargetLanguageChanged();
        }

        /// <summary>
        /// Swaps the two languages and translates the previous output back. With source 1 and
        /// target 3 it ends with source 3 and target 1, and the old target text in the source box.
        /// </summary>
        private void SwitchLanguages ()
        {
            // The switch function uses the Target grid, so it should have tex
            // to switch to.
            if (!TargetGridHasText() || !OppositeParserGeneratorPairExists())
            {
                return;
            }

            // Kept aside because SetSourceLanguage overwrites the engine's source language before
            // the target is set.
            int old_source_language = automaticCode.SourceLanguage;
            this.SetSourceLanguage(automaticCode.TargetLanguage);
            this.SetTargetLanguage(old_source_language);

            FillEditSourceBoxFromTargetGrid();
            this.TranslateEditBox();
        }

        /// <summary>
        /// Empties the stored padding and asks both grids to drop their empty padding lines, so the
        /// rebuild starts from zero padding.
        /// </summary>
        private void ClearPadding ()
        {
            padding.Clear();
            this.sourceGrid.InvalidateEmptyLines();
            this.targetGrid.InvalidateEmptyLines();
        }

        /// <summary>
        /// This methods calculates the paddings that counteract the different number 
        /// of lines between source and target for each sentence.
        /// </summary>
        private void RebuildPadding ()
        {
            if (sourceSentencesCount != targetSentencesCount)
            {
                return;
            }

            // The padding controls any differentiation between the sentences
            // from left to right.
            // Start anew
            this.ClearPadding ();

            // Each sentence starts from an old padding of 0 because ClearPadding removed the
            // grids' empty lines. A sentence with 2 source lines and 4 target lines stores a
            // padding of 2.
            for (int i = 0; i < sourceSentencesCount; i++)
            {
                int lines1 = sourceGrid.LinesForSentence(i);
                int lines2 = targetGrid.LinesForSentence(i);

                padding.Add(AdjustPadding(lines1, lines2, 0, i));
            }
        }

        /// <summary>
        /// This method checks the different number of lines in source and target for a given sentence.
        /// If they are unequal it calculates how many paddinglines should be added or removed
        /// to correct for the inserted difference.
        /// </summary>
        /// <param name="sourceLines">Number of lines in the sourcegrid for given sentence.</param>
        /// <param name="targetLines">Number of lines in the targetgrid for given sentence.</param>
        /// <param name="oldPadding">Difference between sourceLines and targetLines before change occured.</param>
        /// <param name="sentence">Given sentence.</param>
        /// <returns>New padding for the given sentence.</returns>
        private int AdjustPadding ( int sourceLines, int targetLines, int oldPadding, int sentence )
        {
            // Example: 3 source lines, 5 target lines, old padding 0 give newPadding 2 and changed
            // 2. If the target grid returns -2 for the request, adjusted is 2 and nothing else
            // happens. If it returns only -1, adjusted is 1, the remaining 1 goes to the source
            // grid, and 2 is stored.
            int newPadding = targetLines - sourceLines;
            int changed = newPadding - oldPadding;
            // The request to the target grid is negated, and so is its result, so changed and
            // adjusted are compared in the same sign.
            if (changed > 0)     // Grow target sentence or shrink source sentence
            {
                int adjusted
                    = -targetGrid.AdjustEmptyLines(sentence, -changed);
                if (adjusted != changed)
                {
                    changed -= adjusted; // negative
                    // If a negative number we're trying to remove padding lines
                    // but couldn't: there were no ones left. We take the remaining ones
                    // from the sourcegrid.
                    // If a positive number we're trying to remove source lines but
                    // there were no ones left ... because there should be a padding 
                    // line under this sentence.

                    // I think we do not have to reset the padding count for this
                    // sentence since the newly added empty lines from the
                    // sourceGrid are immediately removed.
                    if (changed < 0)
                    {
                        throw new Exception("Can't add from negative padding to source sentence.");
                    }
                    sourceGrid.AdjustEmptyLines(sentence, changed);
                }
            }
            else if (changed < 0)   // Shrink target sentence or grow source sentence
            {
                // Here the source grid gets the change with its sign kept; only the leftover sent
                // to the target grid is negated.
                int adjusted
                    = sourceGrid.AdjustEmptyLines(sentence, changed); // negative
                if (adjusted != changed)
                {
                    // If a negative number we're trying to remove source lines but couldn't
                    // there were no ones left ... because there should be a padding line
                    // under this sentence.
                    // If a positive number we're trying to remove padding lines but
                    // there were no ones left. We take the remaining ones from
                    // the targetGrid.
                    // Strange as it looks we know this will only happen once in a while.
                    // Normally we will use the code above, since New source sentences are
                    // smaller then old target sentences. Sometimes we will have a new
                    // Source sentence that is larger than target due to a change in
                    // the syntax that is used to group words.
                    // I think we do not have to reset the padding count for this
                    // sentence since the newly added empty lines from the
                    // sourceGrid are immediately removed.
                    changed -= adjusted;
                    if (changed > 0)
                    {
                        throw new Exception("Can't add from positive padding to target sentence.");
                    }
                    targetGrid.AdjustEmptyLines(sentence, -changed);
                }
            }
            return newPadding;
        }

        /// <summary>
        /// Acts only for an idiom segment whose lookup was started by this form. If the main window
        /// has no active word, it selects the first unfiltered concept and reads the word again;
        /// with still no word it stops.
        /// </summary>
        private void UpdateLexemeSelection ()
        {
            if (currentSegment == null)
            {
                return;
            }

            if (currentSegment.IsIdiom && correctCurrentLookup)
            {
                EuroglotWord wd = mainForm.GetActiveGridWord();
                if (wd == null)
                {
                    SelectFirstUnfiltered();
                    wd = mainForm.GetActiveGridWord();
                }
                if (wd == null)
                {
                    return;
                }

                mainForm.GetActiveGridConceptID();
            }
        }

        /// <summary>
        /// Selects a concept for the current segment in the main window. A non-idiom segment uses
        /// its top idiom segment, and no segment, no concepts, or concept and filter lists of
        /// different lengths leave the main window untouched.
        /// </summary>
        private void SelectFirstUnfiltered ()
        {
            if (currentSegment == null)
            {
                return;
            }

            AutomaticSegment segment = currentSegment;
            if (!segment.IsIdiom)
            {
                segment = (AutomaticSegment)currentSegment.TopIdiomSegment;
            }
            if (segment == null)
            {
                return;
            }

            // Concept IDs and filter statuses are parallel lists; entry i of one belongs to entry
            // i of the other.
            List<int> cds = segment.GetConceptIDs();
            List<ConceptFilterStatus> cfs = segment.GetConceptFilters();
            if ( ( cds.Count == 0 ) || (cds.Count != cfs.Count) )
            {
                return;
            }

            // The first concept whose filter status is NotDisabled (the one in use) is chosen. If
            // there is none, index 0 is used.
            int preferred = 0;
            for (int i = 0; i < cds.Count; ++i)
            {
                if (cfs[i] == ConceptFilterStatus.NotDisabled)
                {
                    preferred = i;
                    break;
                }
            }

            // For three concepts whose first NotDisabled status is at index 1, cds[1] is selected;
            // with none NotDisabled, cds[0] is.
            mainForm.SelectConceptByNr(cds[preferred]);
        }

        /// <summary>
        /// This method checks if the segment data is filtered and based
        /// on this information updates the MainForm to show the correct 
        /// translation, or updates it to show all languages.
        /// </summary>
        private void UpdateSelectionData ()
        {
            if (currentSegment == null)
            {
                return;
            }

            List<AutomaticSegment> idioms = currentSegment.GetIdiomSegments();
            if (idioms == null || idioms.Count == 0)
            {
                this.UpdateLexemeSelection();
                // Clear the filters to not filter the next lookup.
                library.SetFilterList(
                    new List<int>(),
                    new List<ConceptFilterStatus>());

                // Clears the main window only when its content came from this form's lookup, and
                // marks that the lookup no longer applies.
                if (correctCurrentLookup)
                {
                    mainForm.Clear();
                    correctCurrentLookup = false;
                }
            }
            else
            {
                List<string> lookupWords = new List<string>();
                List<int> conceptIDs = new List<int>();
                List<ConceptFilterStatus> filters = new List<ConceptFilterStatus>();

                foreach (AutomaticSegment idiom in idioms)
                {
                    // IDs and filters are appended without removing duplicates, so the two lists
                    // stay aligned index by index.
                    conceptIDs.AddRange(idiom.GetConceptIDs());
                    filters.AddRange(idiom.GetConceptFilters());

                    // Words are deduplicated by exact string. Idioms with sources ["a","b"] and
                    // ["b","c"] give the lookup list ["a","b","c"].
                    foreach (string idiomText in idiom.Sources)
                    {
                        if (!lookupWords.Contains (idiomText))
                        {
                            lookupWords.Add(idiomText);
                        }
                    }
                }

                AutomaticLookup(lookupWords, conceptIDs, filters);
            }
        }

        /// <summary>
        /// Starts a main-window lookup restricted to the given concepts. Returns without setting
        /// the filter when there are no words.
        /// </summary>
        internal void AutomaticLookup ( List<string> lookupWords, List<int> conceptIDs, List<ConceptFilterStatus> filters )
        {
            if (lookupWords.Count == 0)
            {
                return;
            }

            // The filter is set before the lookup starts so that the lookup is already restricted.
            library.SetFilterList(conceptIDs, filters);

            // The main window's languages are moved to the engine's pair only when the engine has
            // one (not -1) and they differ.
            if (automaticCode.SourceLanguage != -1 &&
                library.SourceLanguage != automaticCode.SourceLanguage)
            {
                mainForm.SetSourceLanguage(automaticCode.SourceLanguage);
            }
            if (automaticCode.TargetLanguage != -1 &&
                library.TargetLanguage != automaticCode.TargetLanguage)
            {
                mainForm.SetTargetLanguage(automaticCode.TargetLanguage);
            }

            // The returned handle identifies this lookup when mainForm_LookupComplete fires.
            currentLookupWorkerArguments =
                mainForm.AllLookup(lookupWords.ToArray(), false, false, true);
        }

        /// <summary>
        /// Asks the engine to retranslate the current sentence and segment with the chosen concept.
        /// Both come from the current selection, so a sentence and segment should be selected.
        /// </summary>
        internal void RetranslateWithSelection ( int conceptID, int focus )
        {
            automaticCode.RetranslateWithSelection(
                this.currentSentenceNr, currentSegment, conceptID, focus);
        }

        /// <summary>
        /// Adds a default translation for the selected segment and returns it, or returns null
        /// without a segment. An open default-translations window is refreshed and shows the new
        /// entry.
        /// </summary>
        internal AutomaticDefaultTranslationUI CreateDefaultTranslation(int selectedConceptID, 
            EuroglotWord selectedTranslation)
        {
            if (currentSegment == null)
                return null;

            AutomaticDefaultTranslationUI result =
                defaultTranslations.CreateDefaultTranslation(
                currentSegment, selectedConceptID, selectedTranslation);

            if (defaultTranslationsForm != null && result != null)
            {
                defaultTranslationsForm.UpdateDefaultTranslations(defaultTranslations);
                defaultTranslationsForm.SelectTranslation(result);
            }

            return result;
        }

        /// <summary>
        /// Updates an existing default translation and, if the window is open, selects it there.
        /// </summary>
        internal void ChangeDefaultTranslation (AutomaticDefaultTranslationUI defaultTranslation, 
            int selectedConceptID, EuroglotWord selectedTranslation)
        {
            defaultTranslations.ChangeDefaultTranslation(
                defaultTranslation, selectedConceptID, selectedTranslation);

            if (defaultTranslationsForm != null && defaultTranslation != null)
            {
                defaultTranslationsForm.SelectTranslation(defaultTranslation);
            }
        }

        /// <summary>
        /// Searches the default translations for one matching these concepts, filters and language
        /// pair.
        /// </summary>
        internal AutomaticDefaultTranslationUI HasDefaultTranslation ( List<int> conceptIDs, 
            List<ConceptFilterStatus> conceptFilters, int sourceLanguage, int targetLanguage )
        {
            return defaultTranslations.FindDefaultTranslation(
                conceptIDs, conceptFilters, sourceLanguage, targetLanguage);
        }

        /// <summary>
        /// True when the library's current filter equals the selected segment's concepts and
        /// filters, which shows whether the main window displays this segment's lookup.
        /// </summary>
        internal bool MatchingCurrentSelection()
        {
            if (currentSegment == null)
                return false;

            return library.MatchFilterList(currentSegment.GetConceptIDs(),
                currentSegment.GetConceptFilters());
        }

        /// <summary>
        /// Same comparison for the default translation selected in the list; false when none is
        /// selected.
        /// </summary>
        internal bool MatchingDefaultTranslation()
        {
            if (defaultTranslations.Selected == null)
                return false;

            return library.MatchFilterList(
                defaultTranslations.Selected.ConceptIDs,
                defaultTranslations.Selected.ConceptFilters);
        }

        /// <summary>
        /// Requires a selected segment, because currentSegment is used without a null check.
        /// </summary>
        internal bool LemmaIsCompound ( int conceptID )
        {
            return currentSegment.LemmaIsCompound(conceptID);
        }

        /// <summary>
        /// Asks the engine to split the idiom with this concept in the current sentence.
        /// </summary>
        internal void BreakIdiom ( int conceptID )
        {
            automaticCode.BreakIdiom(currentSentenceNr, conceptID);
        }

        private void StopTranslating()
        {
            automaticCode.StopTranslating();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Language captions indexed by language number, shared with the language boxes.
        /// sourceComboBox and targetComboBox map between a caption and its index through this list.
        /// </summary>
        private List<string> LanguageCaptions
        {
            get
            {
                return Euroglot.Euroglot.LanguageCaptions;
            }
        }

        /// <summary>
        /// The grid that was selected last - the left or the right one.
        /// </summary>
        public AutomaticFormGrid ActiveGrid
        {
            get
            {
                return activeGrid;
            }
        }

        /// <summary>
        /// Left maps to Source. Both Right and None map to Target.
        /// </summary>
        private Sides Side
        {
            get
            {
                if (ActiveGrid == AutomaticFormGrid.Left)
                {
                    return Sides.Source;
                }
                else
                {
                    return Sides.Target;
                }
            }
        }

        public AutomaticGrid SourceGrid
        {
            get
            {
                return sourceGrid;
            }
        }

        public AutomaticGrid TargetGrid
        {
            get
            {
                return targetGrid;
            }
        }

        public AutomaticSegment SelectedSegment
        {
            get
            {
                return currentSegment;
            }
        }
        #endregion

        #region Filters

        /// <summary>
        /// Displays the filtering form.
        /// </summary>
        private void ShowFilters ()
        {
            // Keeps at most one filters window. Its FormClosed handler clears the field so that
            // the next call builds a new one, filled with the current sentence.
            if (filtersForm == null)
            {
                filtersForm = new FiltersForm();
                filtersForm.FormClosed += new FormClosedEventHandler(filtersForm_FormClosed);
                filtersForm.SelectionChanged +=
                    new FiltersForm.SelectionChangedHandler(filtersForm_SelectionChanged);
                filtersForm.FiltersChanged +=
                    new FiltersForm.FiltersChangedHandler(filtersForm_FiltersChanged);
                filtersForm.UpdateFilters(automaticCode.GetSentence(currentSentenceNr));
                filtersForm.Show();
            }
            // Called in both cases, so an existing window comes to the front instead of a second
            // one opening.
            filtersForm.BringToFront();
        }

        private void filtersForm_SelectionChanged ( IAutomaticSegment newSelection )
        {
        }

        private void filtersForm_FormClosed ( object sender, FormClosedEventArgs e )
        {
            filtersForm = null;
        }

        /// <summary>
        /// A filter change in the filters window retranslates the current sentence with the new
        /// filters.
        /// </summary>
        private void filtersForm_FiltersChanged ()
        {
            automaticCode.RetranslateWithFilter(currentSentenceNr);
        }

        private FiltersForm filtersForm;

        #endregion

        #region Default Translations

        /// <summary>
        /// Keeps at most one default-translations window, bound to this form and filled with the
        /// current list.
        /// </summary>
        private void ShowDefaultTranslations ()
        {
            if (defaultTranslationsForm == null)
            {
                defaultTranslationsForm = new DefaultTranslationsForm(this);
                defaultTranslationsForm.FormClosed += new FormClosedEventHandler(defaultTranslationsForm_FormClosed);
                defaultTranslationsForm.UpdateDefaultTranslations(defaultTranslations);
                defaultTranslationsForm.Show();
            }
            defaultTranslationsForm.BringToFront();
        }

        private void defaultTranslationsForm_FormClosed ( object sender, FormClosedEventArgs e )
        {
            defaultTranslationsForm = null;
        }

        private DefaultTranslationsForm defaultTranslationsForm;

        #endregion

        #region Selection

        /// <summary>
        /// Reentrancy guard for OnSegmentChange. If selecting in the grids raises
        /// WordSelectionChanged, the nested call returns at once instead of repeating the lookup.
        /// </summary>
        private bool selectingSegment = false;

        /// <summary>
        /// Makes newSelection the current segment and updates everything that depends on it:
        /// languages, lookup, the default-translations window and both grids' selection. Nothing
        /// happens for the same segment or during a nested call.
        /// </summary>
        private void OnSegmentChange ( AutomaticSegment newSelection )
        {
            if (currentSegment == newSelection)
                return;

            if (selectingSegment)
                return;

            currentSegment = newSelection;
            selectingSegment = true;

            if (currentSegment != null)
            {
                // The sentence's own languages win. If the selected line uses another language
                // than the engine, the engine and combos are switched to it. This needs
                // currentSentenceNr to be a valid line index.
                if (automaticCode.SourceLanguage != automaticCode.Grid.sourceLines[currentSentenceNr].Language)
                {
                    this.SetSourceLanguage(automaticCode.Grid.sourceLines[currentSentenceNr].Language);
                }

                if (automaticCode.TargetLanguage != automaticCode.Grid.targetLines[currentSentenceNr].Language)
                {
                    this.SetTargetLanguage(automaticCode.Grid.targetLines[currentSentenceNr].Language);
                }

                // Starts or clears the main-window lookup for the new segment.
                this.UpdateSelectionData();
            }

            // An open default-translations window shows the entry for this segment, or whatever
            // FindDefaultTranslation returns for null.
            if (defaultTranslationsForm != null)
            {
                defaultTranslationsForm.SelectTranslation(
                    defaultTranslations.FindDefaultTranslation(currentSegment));
            }

            if (currentSegment == null)
            {
                sourceGrid.RemoveSelection();
                targetGrid.RemoveSelection();
            }
            else
            {
                sourceGrid.SelectByLexicalSegment(currentSegment);
                targetGrid.SelectByLexicalSegment(currentSegment);
            }
            // Released only after both grids are updated, so their selection events do not
            // re-enter above.
            selectingSegment = false;
        }

        internal event EventHandler SentenceChanged;

        /// <summary>
        /// Brings the engine's languages in line with the newly selected sentence, then notifies
        /// listeners. Requires a valid currentSentenceNr.
        /// </summary>
        private void OnSentenceChange ()
        {
            // Make sure the languages are in sync.
            // This is here to get everything in sync after loading the rules.
            if (automaticCode.SourceLanguage != automaticCode.Grid.sourceLines[currentSentenceNr].Language)
            {
                this.SetSourceLanguage(automaticCode.Grid.sourceLines[currentSentenceNr].Language);
            }

            if (automaticCode.TargetLanguage != automaticCode.Grid.targetLines[currentSentenceNr].Language)
            {
                this.SetTargetLanguage(automaticCode.Grid.targetLines[currentSentenceNr].Language);
            }

            // Pass the event along
            if (SentenceChanged != null)
            {
                SentenceChanged(this, EventArgs.Empty);
            }
        }

        internal event EventHandler SelectionChanged;

        /// <summary>
        /// Passes any selection change on to listeners outside the form.
        /// </summary>
        private void OnSelectionChanged ()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, EventArgs.Empty);
            }
        }

        internal event EventHandler SourceLanguageChanged;

        /// <summary>
        /// Raised after each SetSourceLanguage, once the engine holds the new value.
        /// </summary>
        private void OnSourceLanguageChanged ()
        {
            if (SourceLanguageChanged != null)
            {
                SourceLanguageChanged(this, EventArgs.Empty);
            }
        }

        internal event EventHandler TargetLanguageChanged;

        private void OnTargetLanguageChanged ()
        {
            if (TargetLanguageChanged != null)
            {
                TargetLanguageChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Reference equality with the stored handle marks whether the finished lookup is this
        /// form's. Lookups started elsewhere set correctCurrentLookup to false, which stops later
        /// concept selection.
        /// </summary>
        private void mainForm_LookupComplete ( object sender, object lookupWorkerArguments )
        {
            correctCurrentLookup = ( lookupWorkerArguments == currentLookupWorkerArguments );
            if (correctCurrentLookup)
            {
                // Picks the first unfiltered concept, then selects the word of the main window's
                // grid that is now active.
                this.SelectFirstUnfiltered();
                this.UpdateLexemeSelection();
            }
        }

        /// <summary>
        /// Follows the user's moves in the main window's grids, but only for this form's lookup and
        /// only when one of them is active.
        /// </summary>
        private void mainFormGrid_SelectionChanged( object sender, EventArgs e)
        {
            if (correctCurrentLookup && mainForm.ActiveGrid != MainFormGrid.None)
            {
                this.UpdateLexemeSelection();
            }
        }

        /// <summary>
        /// Called when the source language of the main form changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mainForm_SourceLanguageChanged ( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Called when the target language of the main form changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mainForm_TargetLanguageChanged ( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Moves the content panel to fit between the resized toolbar and the status strip.
        /// </summary>
        private void automaticFormToolStrip_SizeChanged ( object sender, EventArgs e )
        {
            ToolStripResizer resizer = new ToolStripResizer();
            resizer.RealignForm(automaticFormToolStrip, automaticFormContentPanel,
                statusStrip.Location.Y);
        }

        /// <summary>
        /// The engine reports which sentence changed. The grids are rebound to the new data and the
        /// earlier word selection is restored where possible. The work runs on the UI thread
        /// through Invoke, which blocks the caller until it finishes.
        /// </summary>
        private void automaticCode_GridChanged (int sentenceNr)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker function =
                delegate()
                {
                    // The selection is captured before the rebind, because assigning GridData may
                    // replace the selected sentence and word.
                    int oldSentence = this.currentSentenceNr;
                    int oldWordNr = -1;

                    AutomaticLineData line = this.sourceGrid.SelectedSentence;
                    if (line != null)
                    {
                        // Finds the index of the selected word by reference in its line. If the
                        // object appeared twice, the later index is kept.
                        for (int i = 0; i < line.Count; ++i)
                        {
                            if (line[i] == this.sourceGrid.SelectedWord)
                            {
                                oldWordNr = i;
                            }
                        }
                    }

                    string oldWord = null;
                    if(this.sourceGrid.SelectedWord != null)
                        oldWord = this.sourceGrid.SelectedWord.Text;

                    this.sourceGrid.GridData = automaticCode.Grid;
                    this.targetGrid.GridData = automaticCode.Grid;

                    // With no earlier sentence (-1), the engine's reported sentence is selected.
                    if (oldSentence == -1)
                    {
                        this.sourceGrid.SelectedSentenceNr = sentenceNr;
                    }
                    else if (oldSentence == sentenceNr && oldWord != null)
                    {
                        int newWordNr = 0;
                        if (!oldWord.Equals(""))
                        {
                            AutomaticLineData line2 = this.sourceGrid.SelectedSentence;
                            for (int i = 0; i < line2.Count; ++i)
                            {
                                if (oldWord == line2[i].Text
                                    && oldWordNr == i)
                                {
                                    newWordNr = i;
                                    break;
                                }
                            }
                        }
                        this.sourceGrid.SelectedWord
                            = this.sourceGrid.SelectedSentence[newWordNr];
                    }

                    // With no segment chosen yet, the first word is selected when none is, and its
                    // lexical segment becomes current. This relies on the selected sentence having
                    // at least one word.
                    if (currentSegment == null)
                    {
                        if (this.sourceGrid.SelectedWord == null)
                        {
                            this.sourceGrid.SelectedWord
                                = this.sourceGrid.SelectedSentence[0];
                        }
                        currentSegment = (AutomaticSegment)
                                this.sourceGrid.SelectedWord.LexicalSegment;
                    }

                    this.UpdateLexemeSelection();

                    // An open filters window is refilled with the options of the current sentence.
                    if (filtersForm != null)
                    {
                        // Update the filters with the new options.
                        filtersForm.UpdateFilters(automaticCode.GetSentence(currentSentenceNr));
                    }
                };

                this.Invoke(function);
            }
        }

        /// <summary>
        /// At the end of a translation the form leaves edit mode so the result appears in the
        /// grids, then takes the engine's idle state. Both branches do the same work; one marshals
        /// it through Invoke.
        /// </summary>
        private void automaticCode_TranslationsFinished()
        {
            if (this.InvokeRequired)
            {
                MethodInvoker function =
                delegate()
                {
                    // EditMode toggles, so it is called only while edit mode is on.
                    if(editMode)
                        this.EditMode();
                    notTranslating = !automaticCode.Translating;
                    this.TranslationsEnable();
                };
                this.Invoke(function);
            }
            else
            {
                if (editMode)
                    this.EditMode();
                notTranslating = !automaticCode.Translating;
                this.TranslationsEnable();
            }
        }

        /// <summary>
        /// The lock state changes when translating starts or ends; notTranslating is read from the
        /// engine's Translating flag, not from the locked argument.
        /// </summary>
        private void automaticCode_AutomaticMutexStateChanged ( bool locked )
        {
            if (this.InvokeRequired)
            {
                MethodInvoker function =
                delegate()
                {
                    notTranslating = !automaticCode.Translating;
                    this.TranslationsEnable();
                };
                this.Invoke(function);
            }
            else
            {
                notTranslating = !automaticCode.Translating;
                this.TranslationsEnable();
            }
        }

        /// <summary>
        /// Sets the SouceLanguage and TargetLanguage for Translation based on
        /// the generators present in MachineTranSourceLanguage and MachineTranTargetLanguage
        /// In the settings the user can set a preference to a specific language-pair. 
        /// The translator settings are overwritten.
        /// </summary>
        private void automaticCode_RulesLoaded()
        {
            // Built up front so that both the Invoke path and the direct path run the same UI
            // update.
            MethodInvoker function =
            delegate()
            {
                this.FillLanguageBoxes();
                this.TranslationsEnable();
            };

            // Nothing is set up while rules are missing or the rule worker is still busy.
            if (!automaticLibrary.RulesPresent() ||
                automaticCode.RuleWorkerBusy())
            {
                return;
            }

            if (!library.RegCanUse(RegistrationPart.Automatic, 0))
            {
                return;
            }

            // Only a side still at -1 takes its stored language, so a pair already chosen in the
            // engine is kept.
            if (automaticCode.SourceLanguage == -1)
            {
                automaticCode.SetSafeSourceLanguage(
                    config.AutomaticSourceLanguage);
            }

            if (automaticCode.TargetLanguage == -1)
            {
                automaticCode.SetSafeTargetLanguage(
                    config.AutomaticTargetLanguage);
            }

            if (this.InvokeRequired)
            {
                this.Invoke(function);
            }
            else
            {
                function();
            }
        }

        /// <summary>
        /// Sets the message to be shown to the user.
        /// </summary>
        /// <param name="message"></param>
        private void automaticCode_MessageReceived ( string message )
        {
            // Status text can come from the engine's thread, so it is marshalled to the UI thread
            // when required.
            if (this.InvokeRequired)
            {
                MethodInvoker function =
                delegate ()
                {
                    translationEngineToolStripStatusLabel.Text = message;
                };
                this.Invoke(function);
            }
            else
            {
                translationEngineToolStripStatusLabel.Text = message;
            }
        }

        private void switchLanguagesButton_Click ( object sender, EventArgs e )
        {
            this.SwitchLanguages();
        }

        /// <summary>
        /// The combo is a drop-down list, so its text is always one of the captions added by
        /// FillLanguageBoxes and IndexOf returns a valid language number.
        /// </summary>
        private void sourceComboBox_SelectionChangeCommitted ( object sender, EventArgs e )
        {
            this.SetSourceLanguage(LanguageCaptions.IndexOf(sourceComboBox.Text));
        }

        private void targetComboBox_SelectionChangeCommitted ( object sender, EventArgs e )
        {
            this.SetTargetLanguage(LanguageCaptions.IndexOf(targetComboBox.Text));
        }

        /// <summary>
        /// Shared by edit boxes and grids: refreshes the clipboard commands and passes the event
        /// on.
        /// </summary>
        private void all_SelectionChanged ( object sender, EventArgs e )
        {
            EditControllsEnable();

            OnSelectionChanged();
        }

        /// <summary>
        /// Runs on both Enter and Leave of the source box and the grids. Commands are re-evaluated
        /// for the control concerned, and SelectionChanged is raised only when that control holds a
        /// selection.
        /// </summary>
        private void all_FocusChanged ( object sender, EventArgs e )
        {
            if (sender == gridsSplitContainer)
            {
                sender = gridsSplitContainer.ActiveControl;
            }

            if (sender == editSourceTextBox)
            {
                EditControllsEnable();
                if (editSourceTextBox.SelectionLength > 0)
                {
                    OnSelectionChanged();
                }
            }
            else if (sender == editTargetTextBox)
            {
                EditControllsEnable();
                if (editTargetTextBox.SelectionLength > 0)
                {
                    OnSelectionChanged();
                }
            }
            else if (sender == sourceGrid)
            {
                EditControllsEnable();
                if (sourceGrid.HasSelection)
                {
                    OnSelectionChanged();
                }
            }
            else if (sender == targetGrid)
            {
                EditControllsEnable();
                if (targetGrid.HasSelection)
                {
                    OnSelectionChanged();
                }
            }
        }

        /// <summary>
        /// Only the Selected events set the last-selected grid. Focus changes alone do not.
        /// </summary>
        private void sourceGrid_Selected ()
        {
            this.activeGrid = AutomaticFormGrid.Left;
        }

        private void targetGrid_Selected ()
        {
            this.activeGrid = AutomaticFormGrid.Right;
        }

        /// <summary>
        /// A source word is widened to its group segment before comparison; target words use their
        /// lexical segment directly. Only a real change of segment triggers mirroring.
        /// </summary>
        private void sourceGrid_WordSelectionChanged ( AutomaticWordData newSelection )
        {
            this.EditControllsEnable();

            if (newSelection == null)
            {
                this.OnSegmentChange(null);
                return;
            }

            AutomaticSegment s =
                (AutomaticSegment)AutomaticGroup.GetGroupSegment(newSelection.LexicalSegment);

            if (s != this.currentSegment)
            {
                int position = -1;

                // Only the outermost handler records the selection height. If the target grid's
                // selection raises its own handler during OnSegmentChange, the flag stops that
                // handler from scrolling back.
                if (!changingGridSelections)
                {
                    position = sourceGrid.SelectionHeight;
                    changingGridSelections = true;
                }

                this.OnSegmentChange(s);

                // Scrolls the target grid so its selection sits at the same height as in the
                // source grid; a source selection at height 120 puts the target selection at 120.
                if (position != -1)
                {
                    targetGrid.ScrollSelectionTo(position);
                    changingGridSelections = false;
                }
            }
        }

        /// <summary>
        /// Same flow as the source handler with the roles swapped, but without the group lookup,
        /// since a target word's lexical segment is used as is.
        /// </summary>
        private void targetGrid_WordSelectionChanged ( AutomaticWordData newSelection )
        {
            this.EditControllsEnable();

            if (newSelection == null)
            {
                this.OnSegmentChange(null);
                return;
            }

            AutomaticSegment s =
                (AutomaticSegment)newSelection.LexicalSegment;

            if (s != currentSegment)
            {
                int position = -1;

                if (!changingGridSelections)
                {
                    position = targetGrid.SelectionHeight;
                    changingGridSelections = true;
                }

                this.OnSegmentChange(s);

                if (position != -1)
                {
                    sourceGrid.ScrollSelectionTo(position);
                    changingGridSelections = false;
                }
            }
        }

        /// <summary>
        /// Hovering over a source word highlights its group segment in the target grid, unless that
        /// segment is already selected; leaving all words removes the highlight.
        /// </summary>
        private void sourceGrid_WordHoverChanged( AutomaticWordData newSelection )
        {
            if (newSelection == null)
            {
                targetGrid.RemoveHighlight();
                return;
            }

            AutomaticSegment s =
                (AutomaticSegment)LanveLio.Euroglot.Types.AutomaticGroup.GetGroupSegment(
                newSelection.LexicalSegment);

            if (s != currentSegment)
            {
                targetGrid.HighlightByLexicalSegment(s);
            }
        }

        /// <summary>
        /// Target-to-source highlight, using the target word's lexical segment directly.
        /// </summary>
        private void targetGrid_WordHoverChanged( AutomaticWordData newSelection )
        {
            if (newSelection == null)
            {
                sourceGrid.RemoveHighlight();
                return;
            }

            AutomaticSegment s =
                (AutomaticSegment)newSelection.LexicalSegment;

            if (s != currentSegment)
            {
                sourceGrid.HighlightByLexicalSegment(s);
            }
        }

        /// <summary>
        /// Copies the source grid's new sentence to the target grid. Negative and unchanged numbers
        /// are ignored, so if setting the target's sentence raises its own SentenceChanged, that
        /// handler sees the same number and returns.
        /// </summary>
        private void sourceGrid_SentenceChanged ()
        {
            int newSentence = sourceGrid.SelectedSentenceNr;

            if (newSentence < 0 || newSentence == this.currentSentenceNr)
            {
                return;
            }

            currentSentenceNr = newSentence;
            targetGrid.SelectedSentenceNr = newSentence;
            
            if (filtersForm != null)
            {
                // Update the filters with the new options.
                filtersForm.UpdateFilters(automaticCode.GetSentence(newSentence));
            }

            this.OnSentenceChange();
        }

        /// <summary>
        /// Mirror of sourceGrid_SentenceChanged with the grids swapped.
        /// </summary>
        private void targetGrid_SentenceChanged ()
        {
            int newSentence = targetGrid.SelectedSentenceNr;

            if (newSentence < 0 || newSentence == this.currentSentenceNr)
            {
                return;
            }

            currentSentenceNr = newSentence;
            sourceGrid.SelectedSentenceNr = newSentence;
            
            if (filtersForm != null)
            {
                // Update the filters with the new options.
                filtersForm.UpdateFilters(automaticCode.GetSentence(newSentence));
            }

            this.OnSentenceChange();
        }

        /// <summary>
        /// Stores the count and rebuilds the padding when it no longer has one entry per sentence.
        /// RebuildPadding itself waits until the other grid reports the same count.
        /// </summary>
        private void sourceGrid_NrOfSentencesChanged ( int sentencesCount )
        {
            sourceSentencesCount = sentencesCount;
            if (this.padding.Count != sourceSentencesCount)
            {
                this.RebuildPadding();
            }
        }

        private void targetGrid_NrOfSentencesChanged ( int sentencesCount )
        {
            targetSentencesCount = sentencesCount;
            if (this.padding.Count != targetSentencesCount)
            {
                RebuildPadding();
            }
        }

        /// <summary>
        /// Rebalances one sentence's padding after its line count changed, using the stored padding
        /// as the old value. Sentences beyond the padding list or the reported count are ignored.
        /// </summary>
        private void sourceGrid_LinesInSentenceChanged ( int sentence )
        {
            if (sentence < this.padding.Count && 
                sentence < sourceSentencesCount)
            {
                int lines1 = sourceGrid.LinesForSentence(sentence);
                int lines2 = targetGrid.LinesForSentence(sentence);

                padding[sentence] = AdjustPadding(lines1, lines2,
                    padding[sentence], sentence);
            }
        }

        /// <summary>
        /// Target-side counterpart. The stored value is replaced by the new target-minus-source
        /// difference.
        /// </summary>
        private void targetGrid_LinesInSentenceChanged ( int sentence )
        {
            if (sentence < this.padding.Count && 
                sentence < targetSentencesCount)
            {
                int lines1 = sourceGrid.LinesForSentence(sentence);
                int lines2 = targetGrid.LinesForSentence(sentence);

                this.padding[sentence] = AdjustPadding(lines1, lines2,
                    padding[sentence], sentence);
            }
        }

        /// <summary>
        /// The offset is a delta, not a position; it is added to the other grid's scroll position,
        /// and zero is ignored.
        /// </summary>
        private void sourceGrid_VScrollPositionChanged ( int offset )
        {
            if (offset != 0)
            {
                targetGrid.VScrollPosition += offset;
            }
        }

        private void targetGrid_VScrollPositionChanged ( int offset )
        {
            if (offset != 0)
            {
                sourceGrid.VScrollPosition += offset;
            }
        }

        /// <summary>
        /// Copies every UI entry into a new AutomaticDefaultTranslations and sends it to the engine
        /// along with the changed entry, so the engine always receives the complete list.
        /// </summary>
        private void defaultTranslations_ListChanged( 
            AutomaticDefaultTranslationUI changedTranslation )
        {
            AutomaticDefaultTranslations list_to_send =
                new AutomaticDefaultTranslations();

            foreach (AutomaticDefaultTranslationUI default_translation in
                defaultTranslations.List)
            {
                list_to_send.Add(default_translation);
            }

            automaticCode.SendList(list_to_send, changedTranslation);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Fetches library, automatic library and configuration, which earlier code cannot use.
        /// RulesLoaded is subscribed here and removed in DisposePart.
        /// </summary>
        private void AutomaticForm_Load ( object sender, EventArgs e )
        {
            library = Euroglot.Euroglot.Library;
            automaticLibrary = Euroglot.Euroglot.automaticLibrary;
            config = Euroglot.Euroglot.Configuration;

            automaticCode.RulesLoaded +=
                new AutomaticCode.AutomaticCodeRulesLoadedHandler(automaticCode_RulesLoaded);
            // If the rules finished loading before this form existed, the event will not come
            // again, so the handler is called directly.
            if (automaticCode.RulesAreLoaded)
            {
                automaticCode_RulesLoaded();
            }

            // Runs after the fields above are set, because LoadSettings reads all three.
            LoadSettings();
        }

        private void AutomaticForm_FormClosing ( object sender, FormClosingEventArgs e )
        {
            // Ends the whole application when the system shuts down or the task manager closes the
            // window, rather than closing only this form.
            if (e.CloseReason == CloseReason.WindowsShutDown ||
                e.CloseReason == CloseReason.TaskManagerClosing)
            {
                // There is an exception item in the list of things
                // to clean up if Windows is shutting down.
                // Aside from the worker thread there shouldn't be a problem
                // killing off the other active things.
                System.Windows.Forms.Application.Exit();
            }
        }

        private void AutomaticForm_FormClosed ( object sender, FormClosedEventArgs e )
        {
            // Restores the normal state first so that SaveSettings stores normal bounds.
            WindowState = FormWindowState.Normal;
            SaveSettings();
        }

        private void AutomaticForm_Activated ( object sender, EventArgs e )
        {
            this.Refresh();
        }

        private void translateWordDocumentMenuItem_Click ( object sender, EventArgs e )
        {
            TranslateTextDocument();
        }

        private void stopTranslatingMenuItem_Click ( object sender, EventArgs e )
        {
            StopTranslating();
        }

        private void closeToolStripMenuItem_Click ( object sender, EventArgs e )
        {
            this.Close();
        }

        private void openWordDocumentToolStripMenuItem_Click ( object sender, EventArgs e )
        {
        }

        private void cutToolStripMenuItem_Click ( object sender, EventArgs e )
        {
            Cut();
        }

        private void copyToolStripMenuItem_Click ( object sender, EventArgs e )
        {
            Copy();
        }

        private void pasteToolStripMenuItem_Click ( object sender, EventArgs e )
        {
            Paste();
        }

        private void selectAllMenuItem_Click ( object sender, EventArgs e )
        {
            SelectAll();
        }

        /// <summary>
        /// Clears everything with the controls disabled during the clear, switches to edit mode so
        /// new text can be typed, then enables the controls again with notTranslating set to true.
        /// </summary>
        private void clearToolStripMenuItem_Click ( object sender, EventArgs e )
        {
            this.notTranslating = false;
            this.TranslationsEnable();

            this.Clear ();

            if (!editMode)
            {
                this.EditMode();
            }
            this.notTranslating = true;
            this.TranslationsEnable();

        }

        /// <summary>
        /// Toggles edit mode. When edit mode is entered and the engine is idle, both boxes are
        /// refilled from the grids; leaving edit mode does not change the grids.
        /// </summary>
        private void editModeToolStripMenuItem_Click ( object sender, EventArgs e )
        {
            EditMode();

            if (editMode && !automaticCode.Translating)
            {
                FillEditSourceBoxFromSourceGrid();
                FillEditTargetBoxFromTargetGrid();
            }
        }

        private void speachToolStripMenuItem_Click ( object sender, EventArgs e )
        {
            Speak();
        }

        private void editSourceTextBox_KeyDown ( object sender, KeyEventArgs e )
        {
        }

        private void editSourceTextBox_KeyUp(object sender, KeyEventArgs e)
        {

        }
        private void editSourceTextBox_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void editTargetTextBox_TextChanged(object sender, System.EventArgs e)
        {

        }


        private void treeViewMenuItem_Click ( object sender, EventArgs e )
        {
        }

        private void filtersMenuItem_Click ( object sender, EventArgs e )
        {
            ShowFilters();
        }

        private void defaultTranslationsMenuItem_Click ( object sender, EventArgs e )
        {
            this.ShowDefaultTranslations();
        }
        /// <summary>
        /// Opens the main window's settings at the section for this module.
        /// </summary>
        private void settingsWindowMenuItem_Click(object sender, EventArgs e)
        {
            mainForm.ShowSettings(Chapter.AUTOMATIC);
        }

        private void aboutMenuItem_Click ( object sender, EventArgs e )
        {
            Euroglot.Euroglot.ShowAboutForm();
        }

        private void helpWindowMenuItem_Click ( object sender, EventArgs e )
        {
            Euroglot.Euroglot.ShowHelp(this, Chapter.AUTOMATIC);
        }

        private void backDropDownButton_Click ( object sender, EventArgs e )
        {
        }

        private void cutButton_Click ( object sender, EventArgs e )
        {
            Cut();
        }

        private void copyButton_Click ( object sender, EventArgs e )
        {
            Copy();
        }

        private void pasteButton_Click ( object sender, EventArgs e )
        {
            Paste();
        }

        /// <summary>
        /// Same sequence as the Clear menu item.
        /// </summary>
        private void clearButton_Click ( object sender, EventArgs e )
        {
            this.notTranslating = false;
            this.TranslationsEnable();

            this.Clear ();

            if (!editMode)
            {
                this.EditMode();
            }
            this.notTranslating = true;
            this.TranslationsEnable();
        }

        /// <summary>
        /// Same behaviour as the Edit mode menu item.
        /// </summary>
        private void editModeButton_Click ( object sender, EventArgs e )
        {
            EditMode();

            if (editMode && !automaticCode.Translating)
            {
                FillEditSourceBoxFromSourceGrid();
                FillEditTargetBoxFromTargetGrid();
            }
        }

        private void speachToolStripButton_Click ( object sender, EventArgs e )
        {
            Speak();
        }

        /// <summary>
        /// Used by both the toolbar button and the menu item to translate the source box.
        /// </summary>
        private void translateToolStripButton_Click ( object sender, EventArgs e )
        {
            this.TranslateEditBox();
        }

        private void stopTranslatingToolStripButton_Click ( object sender, EventArgs e )
        {
            StopTranslating();
        }

        private void translateWordDocumentButton_Click ( object sender, EventArgs e )
        {
            TranslateTextDocument();
        }

        private void copyFromExcelButton_Click ( object sender, EventArgs e )
        {
        }

        private void sendToInternet1Button_Click ( object sender, EventArgs e )
        {
        }

        private void sendToInternet2Button_Click ( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Same action as the Settings menu item.
        /// </summary>
        private void settingsButton_Click ( object sender, EventArgs e )
        {
            mainForm.ShowSettings(Chapter.AUTOMATIC);
        }

        #endregion
    }
}
