/*
 * Runs the main dictionary window: the user types or pastes a word, a lookup runs on a background
 * worker, and the result fills a left grid (source side) and a right grid (target side, either an
 * overview grid or a detailed grid). Lookup, LookupAgain and AllLookup pack their inputs into an
 * argument object. lookupWorker_DoWork fills that object while the library is locked.
 * lookupWorker_RunWorkerCompleted then runs on the UI thread: it stores currentLookupData, picks
 * the concept and the focus words, fills the grids, records history and raises LookupComplete. The
 * shared state includes Concept, leftFocus, rightFocus, ActiveGrid and the overview, thesaurus,
 * detailed and expressions flags kept in config. PreLoad must run before the form loads, because
 * it assigns library and config, which the Load handler and every lookup use.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using LanveLio.Euroglot.Types;
using LanveLio.Euroglot.EuroglotGrid;
using LanveLio.Euroglot.Properties;
using System.Text.RegularExpressions;
using System.Threading;
using LanveLio.OfficeLink;

namespace LanveLio.Euroglot
{
    internal partial class MainFormBase : Form
    {

		#region Static Method ToLookupItems
		/// <summary>
		/// Wraps each bare lemma in a LookupItem, keeping the input order. For example, {"a", "b"}
		/// gives two items for "a" and "b", and an empty array gives an empty array. Both worker
		/// paths call it when no ambiguity pass is wanted, so the history entry still has lookup
		/// items.
		/// </summary>
		public static LookupItem[] ToLookupItems(string[] lemmas)
		{
			int nrOfLemmas = lemmas.Length;
			LookupItem[] items = new LookupItem[nrOfLemmas];
			for (int i = 0; i < nrOfLemmas; i++) {
				// anything_id is used for every item built from a bare lemma. The same type
				// marks the unmodified lookups in the worker.
				items[i] = new LookupItem(lemmas[i], WordTypeID.anything_id);
			}
			return items;
		}
		#endregion

		/// <summary>
		/// Windows session-end messages. WndProc intercepts them so the application exits instead
		/// of handling the message in the base form.
		/// </summary>
		private const int WM_QUERYENDSESSION = 0x0011;
		private const int WM_ENDSESSION = 0x0016;

		/// <summary>
		/// Assigned in PreLoad from the shared configuration. Until then it is null, and any
		/// handler that reads it, such as the Load handler, would fail.
		/// </summary>
		protected LanveLio.Euroglot.Properties.Settings config;
		/// <summary>
		/// Shared dictionary engine, assigned in PreLoad. The worker locks it during lookups, and
		/// the UI thread calls it to build the views.
		/// </summary>
		protected EuroglotLib library;
		protected SendToInternet links;
		/// <summary>
		/// Database switches passed to every library lookup call. ToggleExpressions flips
		/// ExpressionsEnabled, and the other switches keep their constructor values.
		/// </summary>
		protected ActiveXDBs activedbs;
		/// <summary>
		/// Result of the last lookup that found at least one concept. It is set only in
		/// lookupWorker_RunWorkerCompleted and reset to null by Clear, and many view methods check
		/// it before drawing.
		/// </summary>
		protected EuroglotLookupData currentLookupData;
		/// <summary>
		/// Words of the most recent lookup request. LookupAgain falls back to these when the
		/// current lookup was not added to history.
		/// </summary>
		protected string[] currentSearchWords;
		private MainFormGrid activeGrid;
		/// <summary>
		/// Backing field for Concept. Writes should go through Concept so that the concept combo
		/// box and the arrow buttons stay in step. ShowAttributes reads the field directly.
		/// </summary>
		private int concept;
		/// <summary>
		/// Copied into each LookupWorkerArguments and decides whether the worker runs the ambiguity
		/// pass. It starts true and LoadSettings replaces it from config.AllAmbigu.
		/// </summary>
		protected bool allAmbigu;
		protected OverviewGrid leftGrid;
		protected EuroglotGridBase rightGrid;
		protected TextBox inputTextBox;
		protected EuroglotGridMenu gridMenu;
		private ToolStripMenuItem copyFromMenuItem;
		private ToolStripMenuItem sendToMenuItem;
		private ToolStripMenuItem sendToWordMenuItem;
		private ToolStripMenuItem morphology2MenuItem;
		private ToolStripMenuItem lookupMenuItem;
		private ToolStripMenuItem souffleurMenuItem;
		protected MorphologyForm morphForm;
		protected MorphologyForm secondMorphForm;
		/// <summary>
		/// The only worker. A new request while it is busy cancels the running lookup and is
		/// dropped, not queued.
		/// </summary>
		protected BackgroundWorker lookupWorker;
		/// <summary>
		/// Lookup history, oldest entry at index 0, capped at HISTORY_MAX_ITEMS by AddHistoryItem.
		/// </summary>
		protected List<HistoryItem> lookupHistory;
		/// <summary>
		/// Index in lookupHistory of the entry being shown. ClearHistory sets it to -1, and the
		/// back and forward drop-downs are built around it.
		/// </summary>
		private int currentHistory;
		/// <summary>
		/// True when the last lookup request asked to be added to history. Only then does
		/// LookupAgain repeat the history entry at currentHistory.
		/// </summary>
		private bool currentAddedToHistory;

        /// <summary>
        /// Focus numbers of the selected source and target words, passed to the library when views
        /// are built. -1 means none is chosen yet, and lookupWorker_RunWorkerCompleted then fills
        /// them from the first word of the view.
        /// </summary>
        private int leftFocus = -1;
        private int rightFocus = -1;

        /// <summary>
        /// Order matters: InitializeComponent creates the designer controls that
        /// InitializeSharedComponents fills, and SetGridMenu (called from there) creates
        /// sendToWordMenuItem before it is hidden below. AddMenuItems is virtual and runs here,
        /// before any derived constructor body. config and library are still null at this point, so
        /// nothing here may read them.
        /// </summary>
        public MainFormBase(){
			Visible = false;

            // The initial database mix: main dictionaries, full match and expressions on, exact
            // and morphology dictionaries off.
            activedbs = new ActiveXDBs();
            activedbs.MainDictsEnabled = true;
            activedbs.FullMatchEnabled = true;
            activedbs.ExactEnabled = false;
            activedbs.ExpressionsEnabled = true;
            activedbs.MorphDictsEnabled = false;

            allAmbigu = true;
            lookupHistory = new List<HistoryItem>();            

            InitializeComponent();
            InitializeSharedComponents();
            // Keeps the status bar's height while the attributes text is empty, so the content
            // panel is not laid out over it.
            statusStrip.AutoSize = false;
            AddMenuItems();

			// Clear raises Cleared, and MainFormBase_Cleared empties the input text box.
			Cleared += new EventHandler(MainFormBase_Cleared);

            // The Word buttons stay hidden until MainForm_Activated finds an active Word instance.
            // The internet buttons stay hidden until the links object shows them.
            copyFromWordButton.Enabled = false;
            copyFromWordButton.Visible = false;
            copyFromExcelButton.Enabled = false;
            copyFromExcelButton.Visible = false;
            sendToWordButton.Visible = false;

            sendToWordMenuItem.Visible = false;
            sendToInternet1Button.Visible = false;
            sendToInternet2Button.Visible = false;
            souffleurButton.Enabled = false;

            souffleurToolStripMenuItem.Enabled = false;

            codesToolStripMenuItem.Visible = false;

            // Cancellation support is needed because a new lookup request cancels a running one.
            lookupWorker = new BackgroundWorker();
            lookupWorker.WorkerSupportsCancellation = true;

            // DoWork runs off the UI thread, so lookupWorker_DoWork only touches the argument
            // object and the library. RunWorkerCompleted is where the controls are updated.
            lookupWorker.DoWork +=
                new DoWorkEventHandler(lookupWorker_DoWork);
            lookupWorker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(lookupWorker_RunWorkerCompleted);
        }

        /// <summary>
        /// Called from Dispose before the component container is released. It unregisters the two
        /// internet toolbar buttons that PreLoad registered with links.
        /// </summary>
        private void DisposePart(bool disposing) {
			if (disposing && links != null) {
                links.RemoveButton(sendToInternet1Button);
                links.RemoveButton(sendToInternet2Button);
            }
        }

        /// <summary>
        /// Both session-end messages exit the application and are not passed to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message aMessage) {
            if (aMessage.Msg == WM_QUERYENDSESSION ||
                aMessage.Msg == WM_ENDSESSION) {
                Application.Exit();
                return;
            }
            base.WndProc(ref aMessage);
        }

        /// <summary>
        /// rightGrid is still null here, so the right container first gets no content. The real
        /// right grid is created and placed by ToggleDetailed, through PlaceRightGrid, when PreLoad
        /// runs. Only KeyPress is attached to the text box, so Enter is handled by
        /// inputTextBox_KeyPress.
        /// </summary>
        private void InitializeSharedComponents() {
            inputTextBox = new TextBox();
			inputTextBox.KeyPress += new KeyPressEventHandler(inputTextBox_KeyPress);
            inputTextBox.TextChanged += new EventHandler(inputTextBox_TextChanged);
            inputContainer.Content = inputTextBox;

			leftGrid = new OverviewGrid();

			leftGrid.Enter += new EventHandler(leftGrid_Enter);
			leftGrid.Click += new EventHandler(leftGrid_Click);
			leftGrid.Scrolled += new EventHandler(leftGrid_Scrolled);
            leftGrid.SelectionChanged += new EventHandler(leftGrid_SelectionChanged);
			leftGrid.WordClicked += new EventHandler(leftGrid_WordClicked);
            leftGrid.ContextMenuAppears += new PositionEventHandler(leftGrid_ContextMenuAppears);
			leftContainer.Content = leftGrid;
            rightContainer.Content = rightGrid;

            SetGridMenu();
        }

		/// <summary>
		/// Hook for derived forms to add menu items. It is called from the constructor, after the
		/// shared controls exist.
		/// </summary>
		protected virtual void AddMenuItems() {
		}

		/// <summary>
		/// Builds the context menu shown by both grids. The texts passed here are resource keys
		/// that TranslateCaptions later replaces with translated text. The Word item and any
		/// internet items added by links hang under sendToMenuItem.
		/// </summary>
		private void SetGridMenu() {
			gridMenu = new EuroglotGridMenu();
			copyFromMenuItem = gridMenu.AddMenuItem("kopieren", Resources.Copy, new EventHandler(copyButton_Click), null);
			sendToMenuItem = gridMenu.AddMenuItem("verzendennaar", null, null, null);
			sendToWordMenuItem = gridMenu.AddMenuItem("Microsoft &Word", Resources.Word, new EventHandler(sendToWordButton_Click), sendToMenuItem);
			gridMenu.AddSeparator(null);
			lookupMenuItem = gridMenu.AddMenuItem("zoekopKnop", null, new EventHandler(lookupContextMenuItem_Click), null);
			morphology2MenuItem = gridMenu.AddMenuItem("morfologieKnop", null, new EventHandler(morphButton_Click), null);
			souffleurMenuItem = gridMenu.AddMenuItem("spreekuitKnop", null, new EventHandler(souffleurButton_Click), null);
		}

		/// <summary>
		/// Must run before the form loads. A saved location or size of zero counts as "never
		/// saved", so for example a location of (0, 0) keeps the default start position.
		/// </summary>
		public void PreLoad() {
			library = Euroglot.Library;

			config = Euroglot.Configuration;
			if (config.MainFormLocation != new Point(0, 0)) {
				StartPosition = FormStartPosition.Manual;
				this.Location = config.MainFormLocation;
			}
			if (config.MainFormSize != new Size(0, 0)) {
				this.Size = config.MainFormSize;
			}

			attributesToolStripLabel.Text = "";
			// ToggleDetailed goes first because it creates rightGrid. ToggleThesaurus ends in
			// ShowDetailed, which refreshes rightGrid even when there is no lookup data.
			ToggleDetailed(config.ShowingDetailed);
			ToggleThesaurus(config.ShowingThesaurus);
			ToggleExpressions(config.ExpressionsEnabled);

			// links stays null while Euroglot.InternetLinks is unset; LoadSettings and
			// TranslateCaptions skip it then.
			if (Euroglot.InternetLinks != null) {
				links = Euroglot.InternetLinks;
				links.AddButton(sendToInternet1Button, 0);
				links.AddButton(sendToInternet2Button, 1);
				links.AddMenuItems(gridMenu, sendToMenuItem, new EventHandler(sendToInternet_Click));
			}

			// The license-fetching menu entry is hidden when the library is set up for concurrent
			// use.
			if (library.ConfiguredForConcurrentUse()) {
				getLicensesToolStripMenuItem.Visible = false;
			}
		}

		internal virtual void UpdateTitle() {
            string version = Application.ProductVersion;
            int periodPos = version.LastIndexOf('.');
            version = version.Substring(0, periodPos);
			Text = Euroglot.ProgramName + " " + version;
            if (Euroglot.LicenseeName() != "") {
                 string title = "";
                title = Euroglot.GetResource("geregistreerdDoor") 
                    + " " + Euroglot.LicenseeName();

				if (Euroglot.Reg.IsTrial) {
					title = "TRIAL";
				}

				Text = Text + ".    " + title;
            }
        }

        /// <summary>
        /// Returns a list of language names.
        /// </summary>
        private List<string> LanguageCaptions {
            // Indexed by library language number. The combo box handlers map a chosen caption back
            // to that number with IndexOf.
            get {
				return Euroglot.LanguageCaptions;
            }
        }

		/// <summary>
		/// Reapplies every visible caption from the library's resources. With no library only the
		/// title is updated. FillLanguageBoxes runs last because the language captions depend on
		/// the screen language.
		/// </summary>
		protected virtual void TranslateCaptions() {
			UpdateTitle();

			if (library == null) {
                return;
            }

			lookupButton.Text = library.GetResource("zoekopKnop");
			morphButton.Text = library.GetResource("morfologieKnop");
            souffleurButton.Text = library.GetResource("spreekuitKnop");

            overviewRadioButton.Text = library.GetResource("overzicht");
            thesaurusRadioButton.Text = library.GetResource("thesaurus");
            detailedCheckbox.Text = library.GetResource("detail");
            expressionsCheckbox.Text = library.GetResource("expressions");

			fileMenuItem.Text = library.GetResource("bestand");
			exitMenuItem.Text = library.GetResource("ProgrammaEindigen");

			viewMenuItem.Text = library.GetResource("beeld+");
            overviewMenuItem.Text = library.GetResource("overzicht+");
            thesaurusMenuItem.Text = library.GetResource("thesaurus+");
            detailedMenuItem.Text = library.GetResource("detail+");
            expressionsMenuItem.Text = library.GetResource("expressions");
			souffleurToolStripMenuItem.Text = library.GetResource("spreekuitKnop");
			morphologyMenuItem.Text = library.GetResource("morfologie+");
			historyForwardToolStripMenuItem.Text = library.GetResource("next");
			historyBackToolStripMenuItem.Text = library.GetResource("back");

			editMenuItem.Text = library.GetResource("bewerken");
			copyMenuItem.Text = library.GetResource("kopieren");
			pasteMenuItem.Text = library.GetResource("plakken");
			clearMenuItem.Text = library.GetResource("wissen");

			toolsMenuItem.Text = library.GetResource("extra+");
            settingsWindowMenuItem.Text = library.GetResource("instellingen");
			codesToolStripMenuItem.Text = library.GetResource("licensedata+");
			getLicensesToolStripMenuItem.Text = library.GetResource("verkrijglicenties");
			shopToolStripMenuItem.Text = library.GetResource("euroglot_kopen");

			helpWindowMenuItem.Text = library.GetResource("help");
            helpMenuItem.Text = library.GetResource("help");
            aboutMenuItem.Text = library.GetResource("about+");

			// Removes leading '&' mnemonic markers from texts used on toolbar buttons: "&Settings"
			// becomes "Settings".
			char[] trimmer = { '&' };

			copyButton.Text = library.GetResource("kopieren");
			copyButton.ToolTipText = library.GetResource("kopieren");
			pasteButton.Text = library.GetResource("plakken");
			pasteButton.ToolTipText = library.GetResource("plakken");
			settingsButton.Text = library.GetResource("instellingen").TrimStart(trimmer);
			settingsButton.ToolTipText = library.GetResource("instellingen").TrimStart(trimmer);
			forwardDropDownButton.Text = library.GetResource("next").TrimStart(trimmer);
			forwardDropDownButton.ToolTipText = library.GetResource("gavolgende");
			backDropDownButton.Text = library.GetResource("back").TrimStart(trimmer);
			backDropDownButton.ToolTipText = library.GetResource("gavorige");
			sendToWordButton.Text = library.GetResource("verzendennaar");
			sendToWordButton.ToolTipText = library.GetResource("verzendennaar") 
                + " Microsoft Word";
			copyFromWordButton.Text = library.GetResource("kopieervanuit");
			copyFromWordButton.ToolTipText = library.GetResource("kopieervanuit") 
                + " Microsoft Word";
			copyFromExcelButton.Text = library.GetResource("kopieervanuit");
			copyFromExcelButton.ToolTipText = library.GetResource("kopieervanuit") 
                + " Microsoft Excel";
			sendToInternet1Button.Text = " ";
			sendToInternet1Button.ToolTipText = library.GetResource("verzendennaar") + " ";
			sendToInternet2Button.Text = " ";
			sendToInternet2Button.ToolTipText = library.GetResource("verzendennaar") + " ";

			copyFromMenuItem.Text = library.GetResource("kopieren");
            sendToMenuItem.Text = library.GetResource("verzendennaar");
			// links is null when no internet links are configured, so the menu items it added are
			// refreshed only when it exists.
			if (links != null) {
				links.UpdateMenuItems();
			}
			lookupMenuItem.Text = library.GetResource("zoekopKnop");
			morphology2MenuItem.Text = library.GetResource("morfologieKnop");
			souffleurMenuItem.Text = library.GetResource("spreekuitKnop");

            FillLanguageBoxes();
        }

		/// <summary>
		/// Reloads settings, the title and the language lists after the license set changes, since
		/// available languages and the licensee may differ.
		/// </summary>
		public virtual void LicensesChanged() {
			LoadSettings();
            UpdateTitle();
			CheckLanguages();
		}

		/// <summary>
		/// The screen language is set and the language captions rebuilt before TranslateCaptions,
		/// so FillLanguageBoxes lists captions in the new language. It is called at load and again
		/// after the settings dialog, the font dialog or a license change.
		/// </summary>
		protected virtual void LoadSettings() {
            library.ScreenLanguage = config.ScreenLanguage;
            Euroglot.UpdateLanguageCaptions();
            leftGrid.SystemColors = config.SystemColors;
            leftGrid.Font = config.GridFont;

			allAmbigu = config.AllAmbigu;

			LoadRightGridSettings();
			TranslateCaptions();
            UpdateInterfaceElements();
			var resizer = new ToolStripResizer();
							
			resizer.ResizeToolStrip(mainFormToolStrip);
			// These values are static on the Word link type, so they apply to every Word link the
			// program opens.
			OfficeLink<Microsoft.Office.Interop.Word.Application>.ELEVATE_EXCEPTION = config.ElevateWordLinkExceptions;
			OfficeLink<Microsoft.Office.Interop.Word.Application>.MAX_RETRIES = config.WordLinkMaxRetries;
			OfficeLink<Microsoft.Office.Interop.Word.Application>.RETRY_TIMEOUT = config.WordLinkRetryTimeout;

			// With the automatic Word link on, MainForm_Activated fetches the selection itself, so
			// the manual copy button stays disabled. Otherwise the button is enabled only while
			// Word has a selection.
			if (config.AutomaticWordLink || (!WordSelected())) {
				copyFromWordButton.Enabled = false;
			} else {
				copyFromWordButton.Enabled = true;
			}

            if (morphForm != null) {
                morphForm.LoadSettings();
			}
			if (secondMorphForm != null) {
                secondMorphForm.LoadSettings();
			}

			if (links != null) {
				links.LoadSettings();
				links.UpdateButtons();
			}
		}

		/// <summary>
		/// Only copies the values into config. MainFormBase_FormClosed sets WindowState to Normal
		/// first, so a maximized window stores its restored bounds.
		/// </summary>
		protected virtual void SaveSettings() {
			config.MainFormLocation = this.Location;
			config.MainFormSize = this.Size;
			config.SourceLanguage = this.library.SourceLanguage;
			config.TargetLanguage = this.library.TargetLanguage;
		}

        private void LoadRightGridSettings() {
            rightGrid.SystemColors = config.SystemColors;
            rightGrid.Font = config.GridFont;
        }

		/// <summary>
		/// The license codes entry is disabled, with an explanatory tooltip, when the registration
		/// cannot be changed.
		/// </summary>
		private void CheckRegistrationWritable() {
			bool canAlter = Registration.Instance().CanAlterRegistration;
			codesToolStripMenuItem.Enabled = canAlter;
			if (canAlter) {
				codesToolStripMenuItem.ToolTipText = "";
			} else {
				codesToolStripMenuItem.ToolTipText = "Registration file is read-only";
			}
		}

		/// <summary>
		/// Has no storage of its own: it is the inverse of ShowingThesaurus, so setting it true
		/// calls ToggleThesaurus(false).
		/// </summary>
		private bool ShowingOverview {
			get { return !ShowingThesaurus; }
			set { ShowingThesaurus = (!value); }
		}

		private bool ShowingThesaurus {
			get { return config.ShowingThesaurus; }
			set { ToggleThesaurus(value); }
		}

		/// <summary>
		/// Setting this rebuilds the right grid through ToggleDetailed. It does not just flip a
		/// flag.
		/// </summary>
		private bool ShowingDetailed {
			get { return config.ShowingDetailed; }
			set { ToggleDetailed(value); }
		}

		private bool ShowingExpressions {
			get { return config.ExpressionsEnabled; }
			set { ToggleExpressions(value); }
		}

		/// <summary>
		/// Zero-based index into the concepts of currentLookupData. The setter syncs only the combo
		/// box and arrow buttons, so callers follow it with ConceptChanged to redraw the grids.
		/// </summary>
		protected int Concept {
			get { return concept; }
			set {
				concept = value;
				UpdateConceptComboBox();
			}
		}

		/// <summary>
		/// Translates a concept number into a concept index through ConceptNrs. For example, with
		/// ConceptNrs {17, 42} and concNr 42, Concept becomes 1. With no match the concept stays
		/// unchanged, but the left grid has still been made active. It reads currentLookupData, so
		/// it needs a completed lookup.
		/// </summary>
		public void SelectConceptByNr(int concNr) {
			ActiveGrid = MainFormGrid.Left;
			if (currentLookupData.ConceptNrs.Length == 0) {
				return;
			}
			uint concepts = currentLookupData.Concepts;
			for (int index = 0; index < concepts; index++) {
				if (concNr == currentLookupData.ConceptNrs[index]) {
					this.Concept = index;
					ConceptChanged();
					return;
				}
			}
		}
		
		/// <summary>
		/// Keeps the IsActiveGrid flags of both grids in step with the field. MainFormGrid.None
		/// clears both flags.
		/// </summary>
		public MainFormGrid ActiveGrid {
            get { return activeGrid; }
            protected set {
                activeGrid = value;
                leftGrid.IsActiveGrid = (activeGrid == MainFormGrid.Left);
                rightGrid.IsActiveGrid = (activeGrid == MainFormGrid.Right);
            }
        }

		/// <summary>
		/// Activates the left grid and selects its first word.
		/// </summary>
		internal void SetInitialActive() {
			ActiveGrid = MainFormGrid.Left;
			leftGrid.SelectWord(0, 0);
		}
		
		/// <summary>
		/// Only the left grid maps to the source side. Both Right and None give Target.
		/// </summary>
		protected Sides Side {
            get {
                return ActiveGrid == MainFormGrid.Left ?
                    Sides.Source : Sides.Target;
            }
        }

		public EuroglotGridBase LeftGrid {
            get { return leftGrid; }
        }

        public EuroglotGridBase RightGrid {
            get { return rightGrid; }
        }

        /// <summary>
        /// Empties the grids and the library state and drops the current lookup, but keeps the
        /// history list. Because currentSearchWords becomes null and currentAddedToHistory false, a
        /// later LookupAgain does nothing and just re-enables the controls.
        /// </summary>
        internal void Clear() {
			ClearGrid();
            currentLookupData = null;
			currentSearchWords = null;
			currentAddedToHistory = false;
			library.Clear();
            OnCleared();
			FocusInput();
        }

		/// <summary>
		/// When the input box has focus, only its selected text is copied, and nothing at all when
		/// the selection is empty. It returns early, so the grid word is not copied instead.
		/// </summary>
		protected virtual void Copy() {
			Control control = this.ActiveControl;
			if (control == inputContainer && 
				(control as SimpleContainer).Content == inputTextBox) {
				string text = inputTextBox.SelectedText;
				if (text.Length != 0) {
					Clipboard.SetText(text);
				}
				return;
			} 
			if (GetActiveGridWord() != null) {
				Clipboard.SetText(GetActiveGridWord().Text);
			}
		}

        /// <summary>
        /// Replaces the input with the clipboard text and looks it up. An empty clipboard gives
        /// empty input, and Lookup returns at its empty check.
        /// </summary>
        protected virtual void Paste() {
            string text = Clipboard.GetText();
            SetInput(text);
            Lookup();
        }

		/// <summary>
		/// Appends the active grid word to the active Word document and switches to Word. It does
		/// nothing when the Word link is switched off or no word is selected.
		/// </summary>
		private void SendToWord() {
			if (config.SwitchOffWordLink) {
				return;
			}
			if (GetActiveGridWord() != null) {
				WordLink link = WordLink.GetActiveApplication();
				if (link != null) {
					link.AppendText(GetActiveGridWord().Text);
					link.SwitchToApp();
				}
			}
		}

		/// <summary>
		/// False whenever the Word link is switched off or no Word instance is active.
		/// </summary>
		private bool WordSelected() {
			if (config.SwitchOffWordLink) {
				return false;
			}
			WordLink link = WordLink.GetActiveApplication();
			return link != null && link.HasSelection();
		}

		/// <summary>
		/// Reads Word's selection only when the link reports that the selection changed. Repeated
		/// activations therefore do not look up the same text again. Empty text is ignored.
		/// </summary>
		private void GetWordText() {
			if (config.SwitchOffWordLink) {
				return;
			}
			var link = WordLink.GetActiveApplication();
			string text = null;
			if (link != null && link.HasSelection() && link.SelectionChanged()) {
				text = link.GetSelection();
			}
			if (text != null && text.Length > 0) {
				SetInput(text);
				Lookup();
			}
		}

		/// <summary>
		/// The language sent is the language of the active side, source for the left grid and
		/// target otherwise. Nothing is sent when no grid word is selected.
		/// </summary>
		private void SendToInternet(object sender) {
			InternetEventArgs a = new InternetEventArgs();
			if (Side == Sides.Source) {
				a.language = library.SourceLanguage;
			} else {
				a.language = library.TargetLanguage;
			}
			EuroglotWord activeWord = GetActiveGridWord(); 
			if (activeWord != null) { 
                a.searchWord = activeWord.Text;
				links.sendToInternet_Click(sender, a);
			}
		}

		/// <summary>
		/// With no language available the language lists are left unfilled, and the swap button and
		/// both language combo boxes are disabled.
		/// </summary>
		private void CheckLanguages() {
			bool anyAvailable = library.IsAnyLanguageAvailable();
            if (anyAvailable) {
                FillLanguageBoxes();
            }
            switchLanguagesButton.Enabled = anyAvailable;
            sourceComboBox.Enabled = anyAvailable;
            targetComboBox.Enabled = anyAvailable;
        }

		/// <summary>
		/// Only available languages are listed, so a combo box index need not equal a language
		/// number. The selection is therefore restored by caption text. For example, if languages
		/// 0, 2 and 3 are available and the target is 2, the target box selects its second item.
		/// The current languages are read before the lists are cleared.
		/// </summary>
		protected void FillLanguageBoxes() {
			int originalSource = library.SourceLanguage;
			int originalTarget = library.TargetLanguage;
			sourceComboBox.Items.Clear();
			targetComboBox.Items.Clear();
			sourceComboBox.BeginUpdate();
			targetComboBox.BeginUpdate();
			for (int i = 0; i < library.N_Languages; i++) {
				if (library.IsLangAvailable(i)) {
					sourceComboBox.Items.Add(LanguageCaptions[i]);
					targetComboBox.Items.Add(LanguageCaptions[i]);
				}
			}
			if (library.IsLangAvailable(originalSource)) {
				sourceComboBox.Text = LanguageCaptions[originalSource];
			}
			if (library.IsLangAvailable(originalTarget)) {
				targetComboBox.Text = LanguageCaptions[originalTarget];
			}
			sourceComboBox.EndUpdate();
			targetComboBox.EndUpdate();
        }
        
		/// <summary>
		/// The order matters: the combo box, the config and the library are updated before the
		/// event is raised, so handlers see the new language everywhere.
		/// </summary>
		public void SetSourceLanguage(int lang) {
            // lang is a library language number and indexes LanguageCaptions. Setting Text from
            // code selects the matching item without raising SelectionChangeCommitted, so this
            // does not loop back into the combo box handlers.
            sourceComboBox.Text = LanguageCaptions[lang];
            config.SourceLanguage = lang;
            library.SourceLanguage = lang;
			OnSourceLanguageChanged();
        }

        public void SetTargetLanguage(int lang) {
            targetComboBox.Text = LanguageCaptions[lang];
            config.TargetLanguage = lang;
            library.TargetLanguage = lang;
			OnTargetLanguageChanged();
        }

		/// <summary>
		/// Takes the selected right-grid word, selecting the first word if none is selected. With
		/// an empty right grid, word stays null and only the languages are swapped.
		/// </summary>
		private void SwitchLanguages() {
			string word = null;
			if (rightGrid.SelectedWord == null) {
                rightGrid.SelectWord(0, 0);
			}
			if (rightGrid.SelectedWord != null) {
				word = rightGrid.SelectedWord.Text;
			}
			SwitchLanguages(word);
        }

		/// <summary>
		/// The source is saved first because SetSourceLanguage overwrites it. Source 2 and target 5
		/// become source 5 and target 2. The word, which is now in the source language, is then
		/// looked up and added to history.
		/// </summary>
		protected virtual void SwitchLanguages(string word) {
			int originalSource = library.SourceLanguage;
            SetSourceLanguage(library.TargetLanguage);
            SetTargetLanguage(originalSource);
            if (word != null) {
                SetInput(word);
				Lookup(word, true, true, -1);
			}
        }

		/// <summary>
		/// -1 marks "no current entry", so the rebuilt back and forward drop-downs come out empty.
		/// </summary>
		protected void ClearHistory() {
			lookupHistory.Clear();
			currentHistory = -1;
			UpdateHistoryButtons();
		}

		/// <summary>
		/// Earlier entries that match the new one are removed, scanning from the end so removals do
		/// not skip entries. The new entry is appended as the newest. For example, [a, b, c] plus b
		/// gives [a, c, b] with currentHistory 2. An eleventh entry pushes out index 0.
		/// </summary>
		protected void AddHistoryItem(HistoryItem item) {
            // first remove if this item has been here before            
			for (int ix = lookupHistory.Count; ix > 0; ix--) {
				HistoryItem oldItem = lookupHistory[ix - 1];
				if (oldItem.Match(item)) {
					lookupHistory.Remove(oldItem);
				}
			}
            // then add item
            lookupHistory.Add(item);
			if (lookupHistory.Count > HISTORY_MAX_ITEMS) {
				lookupHistory.RemoveAt(0);
			}
			currentHistory = lookupHistory.Count - 1;
			UpdateHistoryButtons();
		}

		/// <summary>
		/// Back lists entries nearest first and forward lists them in order. With four entries and
		/// currentHistory 2, back shows entries 1 then 0 and forward shows entry 3. The View menu's
		/// Previous and Next items are enabled to match.
		/// </summary>
		private void UpdateHistoryButtons() {
			backDropDownButton.DropDownItems.Clear();
			forwardDropDownButton.DropDownItems.Clear();
			for (int ix = currentHistory - 1; ix >= 0; ix--) {
				ToolStripItem linkItem = new ToolStripMenuItem();
				linkItem.Text = lookupHistory[ix].Text;
				linkItem.Tag = lookupHistory[ix];
				linkItem.Click += new EventHandler(historyItem_Click);
				backDropDownButton.DropDownItems.Add(linkItem);
			}
			for (int ix = currentHistory + 1; ix <= lookupHistory.Count - 1; ix++) {
				ToolStripItem linkItem = new ToolStripMenuItem();
				linkItem.Text = lookupHistory[ix].Text;
				linkItem.Tag = lookupHistory[ix];
				linkItem.Click += new EventHandler(historyItem_Click);
				forwardDropDownButton.DropDownItems.Add(linkItem);
			}
			backDropDownButton.Enabled = (backDropDownButton.DropDownItems.Count != 0);
			forwardDropDownButton.Enabled = (forwardDropDownButton.DropDownItems.Count != 0);
			historyBackToolStripMenuItem.Enabled = (backDropDownButton.DropDownItems.Count != 0);
			historyForwardToolStripMenuItem.Enabled = (forwardDropDownButton.DropDownItems.Count != 0);
		}

		/// <summary>
		/// The languages are set before the lookup so the words are searched in the language pair
		/// they were stored with. currentHistory is moved right away, while the lookup still runs,
		/// and the lookup does not add history, so the entry keeps its place.
		/// </summary>
		private void HistoryLookup(HistoryItem item) {
			SetInput(item.InputWords[0]);
			currentSearchWords = item.InputWords;
			SetSourceLanguage(item.SourceLanguage);
			SetTargetLanguage(item.TargetLanguage);
			HistoryLookup(item.InputWords, item.AmbiguNr);
			currentHistory = lookupHistory.IndexOf(item);
			UpdateHistoryButtons();
		}

		/// <summary>
		/// Hook for derived forms. By default the lookup neither focuses the input nor adds
		/// history, and it reuses the stored ambiguity number.
		/// </summary>
		protected virtual void HistoryLookup(string[] inputWords, int ambiguNr) {
            Lookup(inputWords, false, false, ambiguNr);
		}

		protected virtual void Lookup() {
			string inputWord = inputTextBox.Text;
			Lookup(inputWord, true, true, -1);
		}

		/// <summary>
		/// Null or empty input returns null without touching the controls. Otherwise the controls
		/// are disabled, and if the worker is busy the running lookup is cancelled and this request
		/// is dropped, returning null. The cancelled run's completion handler re-enables the
		/// controls. A non-null result is the same object later passed to LookupComplete.
		/// </summary>
		internal LookupWorkerArguments Lookup(string inputWord, bool focusInput, bool addHistory, int ambiguComboBoxItem) {
			if (inputWord == null || inputWord.Length <= 0) {
				return null;
			}
			EnableControls(false);
			currentSearchWords = new string[1];
			currentSearchWords[0] = inputWord;
			currentAddedToHistory = addHistory;
			LookupWorkerArguments args = new LookupWorkerArguments(inputWord, focusInput, addHistory, allAmbigu, false, ambiguComboBoxItem);
			if (lookupWorker.IsBusy) {
				lookupWorker.CancelAsync();
				return null;
			}
			lookupWorker.RunWorkerAsync(args);
			return args;
		}

		/// <summary>
		/// The worker argument keeps only the first of inputWords, while currentSearchWords, and so
		/// a later LookupAgain, keep all of them.
		/// </summary>
		internal LookupWorkerArguments Lookup(string[] inputWords, bool focusInput, bool addHistory, int ambiguComboBoxItem) {
			if (inputWords == null || inputWords.Length <= 0) {
				return null;
			}
			EnableControls(false);
			currentSearchWords = inputWords;
			currentAddedToHistory = addHistory;
			LookupWorkerArguments args = new LookupWorkerArguments(inputWords, focusInput, addHistory, allAmbigu, false, ambiguComboBoxItem);
			if (lookupWorker.IsBusy) {
				lookupWorker.CancelAsync();
				return null;
			}
			lookupWorker.RunWorkerAsync(args);
			return args;
		}

		/// <summary>
		/// Repeats the current history entry when the last lookup went into history, or else the
		/// last search words. With neither, it just re-enables the controls. lookupAgain is true,
		/// so the completion handler keeps the current concept when it still exists. addHistory is
		/// true, so the entry is moved to the end of the history.
		/// </summary>
		protected LookupWorkerArguments LookupAgain() {
			EnableControls(false);
			LookupWorkerArguments args;
			if (lookupHistory.Count != 0 && currentAddedToHistory) {
				HistoryItem item = lookupHistory[currentHistory];
				args = new LookupWorkerArguments(item.InputWords, false, true, allAmbigu, true, item.AmbiguNr);
			} else if (currentSearchWords != null) {
                ShowSurroundings(currentSearchWords[0]);
				args = new LookupWorkerArguments(currentSearchWords, false, true, allAmbigu, true, -1);
			} else {
				EnableControls(true);
				return null;
			}
			if (lookupWorker.IsBusy) {
				lookupWorker.CancelAsync();
				return null;
			}
			lookupWorker.RunWorkerAsync(args);
			return args;
		}

		/// <summary>
		/// Unlike Lookup, every word is looked up, and the ambiguity pass follows the ambigu
		/// argument rather than the allAmbigu field.
		/// </summary>
		internal AllLookupWorkerArguments AllLookup(string[] inputWords, bool focusInput, bool addHistory, bool ambigu) {
			if (inputWords == null || inputWords.Length <= 0) {
				return null;
			}
			EnableControls(false);
			currentSearchWords = inputWords;
			currentAddedToHistory = addHistory;
			AllLookupWorkerArguments args = new AllLookupWorkerArguments(inputWords, focusInput, addHistory, ambigu);
			if (lookupWorker.IsBusy) {
				lookupWorker.CancelAsync();
				return null;
			}
			lookupWorker.RunWorkerAsync(args);
			return args;
		}
 
		/// <summary>
		/// Carries one lookup request to the worker and its outputs back. lookupItems, ambiguBuf,
		/// lookupData and result are filled in DoWork. The same object becomes e.Result and the
		/// LookupComplete argument.
		/// </summary>
		internal class LookupWorkerArguments {
			internal string inputWord;
			internal LookupItem[] lookupItems;
			internal bool focusInput;
			internal bool addHistory;
			internal bool allAmbigu;
			internal bool lookupAgain;
			internal int ambiguComboBoxItem;
			internal Ambigu ambiguBuf;
			internal bool result;
			internal EuroglotLookupData lookupData;

			internal LookupWorkerArguments(string iW, bool fI, bool aH, bool aA, bool lA, int aCBI) {
				inputWord = iW;
				lookupItems = null;
				focusInput = fI;
				addHistory = aH;
				allAmbigu = aA;
				lookupAgain = lA;
				ambiguComboBoxItem = aCBI;
				ambiguBuf = null;
				result = false;
				lookupData = null;
			}

			/// <summary>
			/// Only iWs[0] is kept. iWs must not be empty.
			/// </summary>
			internal LookupWorkerArguments(string[] iWs, bool fI, bool aH, bool aA, bool lA, int aCBI) {
				inputWord = iWs[0];
				lookupItems = null;
				focusInput = fI;
				addHistory = aH;
				allAmbigu = aA;
				lookupAgain = lA;
				ambiguComboBoxItem = aCBI;
				ambiguBuf = null;
				result = false;
				lookupData = null;
			}
		}

		/// <summary>
		/// Request and result for a lookup of several words at once.
		/// </summary>
		internal class AllLookupWorkerArguments {
			internal string[] inputWords;
			internal LookupItem[] lookupItems;
			internal bool focusInput;
			internal bool addHistory;
			internal bool allAmbigu;
			internal bool result;
			internal EuroglotLookupData lookupData;

			internal AllLookupWorkerArguments(string[] iWs, bool fI, bool aH, bool aA) {
				inputWords = iWs;
				lookupItems = null;
				focusInput = fI;
				addHistory = aH;
				allAmbigu = aA;
				result = false;
				lookupData = null;
			}
		}

		/// <summary>
		/// Upper bound on lookupHistory, enforced in AddHistoryItem.
		/// </summary>
		protected static int HISTORY_MAX_ITEMS = 10;
		/// <summary>
		/// The request is dispatched by exact type, so each argument class reaches its own worker
		/// method. All library work happens while the library is locked.
		/// </summary>
		void lookupWorker_DoWork(object sender, DoWorkEventArgs e) {
			BackgroundWorker worker = sender as BackgroundWorker;
			if (e == null) {
				return;
			}
			// If a lookup in between throws, the library is still unlocked and the error reaches
			// RunWorkerCompleted through e.Error.
			library.Lock();
			try {
				if (e.Argument.GetType() == typeof(LookupWorkerArguments)) {
					LookupWorkerArguments args = (LookupWorkerArguments)e.Argument;
					lookupWorker_DoWork_Lookup(ref worker, ref args);
					e.Result = args;
				}
				if (e.Argument.GetType() == typeof(AllLookupWorkerArguments)) {
					AllLookupWorkerArguments args = (AllLookupWorkerArguments)e.Argument;
					lookupWorker_DoWork_AllLookup(ref worker, ref args);
					e.Result = args;
				}
			} finally {
				library.Unlock();
			}
		}

		/// <summary>
		/// result stays false on every early return, so the completion handler then only re-enables
		/// the controls. Cancellation is checked before each costly library call. With allAmbigu, a
		/// word that yields no candidates and no unmodified lookup ends here.
		/// </summary>
		void lookupWorker_DoWork_Lookup(ref BackgroundWorker worker, ref LookupWorkerArguments args) {
			args.result = false;
			if (worker.CancellationPending) {
				return;
			}
			string inputWord = args.inputWord;
			bool allAmbigu = args.allAmbigu;
			if (allAmbigu) {
				args.ambiguBuf = new Ambigu();
				args.ambiguBuf.add(library.GetAmbigu(inputWord, activedbs), inputWord);
				if (args.ambiguBuf.Items.Count <= 0 && !args.ambiguBuf.UnmodifiedLookup) {
					return;
				}
			}
			if (worker.CancellationPending) {
				return;
			}
			if (allAmbigu) {
				List<LookupItem> items = new List<LookupItem>();
				// The word as typed goes first, so it comes before the ambiguity candidates.
				// anything_id is the same type that ToLookupItems uses.
				if (args.ambiguBuf.UnmodifiedLookup) {
					items.Add(new LookupItem(args.inputWord, WordTypeID.anything_id));
				}
				items.AddRange(args.ambiguBuf.Items);
				if (items.Count <= 0) {
					return;
				}
				args.lookupItems = items.ToArray();
				args.lookupData = library.Lookup(args.lookupItems, activedbs);
			} else {
				// Without the ambiguity pass, the word is looked up directly, and lookupItems is
				// still built so the history entry records it.
				WordTypeID searchType = WordTypeID.anything_id;
				string[] lemmas = { inputWord };
				args.lookupItems = ToLookupItems(lemmas);
				args.lookupData = library.Lookup(inputWord, searchType, activedbs);
			}
			args.result = true;
		}

		/// <summary>
		/// With the ambiguity pass, the candidates of all words are joined in input order. An empty
		/// list ends the lookup with result false.
		/// </summary>
		void lookupWorker_DoWork_AllLookup(ref BackgroundWorker worker, ref AllLookupWorkerArguments args) {
			args.result = false;
			if (worker.CancellationPending) {
				return;
			}
			string[] inputWords = args.inputWords;
			bool allAmbigu = args.allAmbigu;
			if (allAmbigu) {
				List<LookupItem> items = new List<LookupItem>();
				foreach (string inputWord in inputWords) {
					items.AddRange(library.AllAmbigu(inputWord, activedbs));
				}
				args.lookupItems = items.ToArray();
			} else {
				args.lookupItems = ToLookupItems(inputWords);
			}
			if (args.lookupItems.Length <= 0) {
				return;
			}
			if (worker.CancellationPending) {
				return;
			}
			args.lookupData = library.Lookup(args.lookupItems, activedbs);
			args.result = true;
		}

		/// <summary>
		/// Runs on the UI thread. On an error, the message goes through
		/// Euroglot.TranslateBackgroundError. A cancelled run still shows CancellationPending, so
		/// its results are thrown away. A failed run or a result with zero concepts leaves the
		/// previous display and currentLookupData untouched.
		/// </summary>
		void lookupWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) 
		{
			if (e.Error != null) {
				Euroglot.TranslateBackgroundError(e, this);
				attributesToolStripLabel.Text = "Translation failed.";
				EnableControls(true);
				return;
			}
			BackgroundWorker worker = sender as BackgroundWorker;
			if (worker.CancellationPending) {
				EnableControls(true);
				return;
			}
			string[] inputWords = null;
			LookupItem[] lookupItems = null;
			bool focusInput = false;
			bool addHistory = false;
			bool allAmbigu = false;
			bool lookupAgain = false;
			int ambiguComboBoxItem = 0;
			Ambigu ambiguBuf = null;
			bool result = false;
			EuroglotLookupData lookupData = null;
			// Both argument types are unpacked into the same locals. Fields that
			// AllLookupWorkerArguments lacks keep their defaults, such as a null ambiguBuf and
			// lookupAgain false.
			if (e.Result.GetType() == typeof(LookupWorkerArguments)) {
				LookupWorkerArguments args = (LookupWorkerArguments)e.Result;
				inputWords = new string[1];
				inputWords[0] = args.inputWord;
				lookupItems = args.lookupItems;
				focusInput = args.focusInput;
				addHistory = args.addHistory;
				allAmbigu = args.allAmbigu;
				lookupAgain = args.lookupAgain;
				ambiguComboBoxItem = args.ambiguComboBoxItem;
				ambiguBuf = args.ambiguBuf;
				result = args.result;
				lookupData = args.lookupData;
			} else if (e.Result.GetType() == typeof(AllLookupWorkerArguments)) {
				AllLookupWorkerArguments args = (AllLookupWorkerArguments)e.Result;
				inputWords = args.inputWords;
				lookupItems = args.lookupItems;
				focusInput = args.focusInput;
				addHistory = args.addHistory;
				allAmbigu = args.allAmbigu;
				result = args.result;
				lookupData = args.lookupData;
			}
			if (!result) {
				EnableControls(true);
				return;
			}
			if (lookupData.Concepts == 0) {
				EnableControls(true);
				return;
			}
			currentLookupData = lookupData;
			// A repeated lookup keeps the current concept and left focus, unless it found fewer
			// concepts. A new lookup starts at concept 0 with no focus. The right focus is always
			// recomputed.
			if (!lookupAgain || Concept >= lookupData.Concepts) {
				Concept = 0;
				leftFocus = -1;
			}
			rightFocus = -1;
			leftGrid.ClearRows();
			rightGrid.ClearRows();
			EuroglotView overview = null;
			WordRow detailed = null;
			// The focus words come from the first word of the first row built for the view: row
			// Concept in overview mode, row 0 in thesaurus mode.
			if (ShowingOverview) {
				overview = library.GetOverview(currentLookupData, Concept, leftFocus, rightFocus);
				if (leftFocus == -1) {
					leftFocus = overview.Source[Concept][0].FocusNumber;
				}
				rightFocus = overview.Target[Concept][0].FocusNumber;
			} else {
				overview = library.GetThesaurus(currentLookupData, Concept, leftFocus, rightFocus);
				if (leftFocus == -1) {
					leftFocus = overview.Source[0][0].FocusNumber;
				}
				rightFocus = overview.Target[0][0].FocusNumber;
			}
			// The detail view is built from the focus values picked above, and it is shown only
			// after the left grid has a selection, because ShowDetailed needs one.
			if (ShowingDetailed) {
				detailed = library.GetDetailed(currentLookupData, Concept, leftFocus, rightFocus);
			}
			if (ShowingOverview) {
				ShowOverview(overview);
			} else {
				ShowThesaurus(overview);
			}
			if (leftGrid.CurrentIndex == EuroglotGridBase.RowNotSelected) {
				leftGrid.SelectWord(0, 0);
			}
			if (ShowingDetailed) {
				ShowDetailed(detailed);
			}
			if (rightGrid.CurrentIndex == EuroglotGridBase.RowNotSelected) {
				rightGrid.SelectWord(0, 0);
			}
			// History is recorded only after the grids are filled, with the current languages and
			// the ambiguity item used.
			if (addHistory) {
				HistoryItem item = new HistoryItem(inputWords, lookupItems, library.SourceLanguage, library.TargetLanguage, ambiguComboBoxItem);
				AddHistoryItem(item);
			}
			if (ambiguBuf != null && allAmbigu) {
				ShowAmbigu(inputWords, ambiguBuf, ambiguComboBoxItem);
			}
			if (focusInput) {
				FocusInput();
			}
			FillConceptComboBox();
			ShowAttributes();
			// -1 marks a fresh lookup with no ambiguity choice. Then the input box is reset to the
			// looked-up word.
			if (ambiguComboBoxItem == -1) {
				SetInput(inputWords[0]);
			}
			// Subscribers run before the controls are re-enabled.
			OnLookupComplete(e.Result);
			EnableControls(true);
		}
		
		/// <summary>
		/// Right-grid words use the second morphology form only when config.BothSidesMorph is set.
		/// An open form is brought forward. A missing or disposed one is created, shown and then
		/// filled through UpdateMorph.
		/// </summary>
		protected void ShowMorphology() {
			MorphologyForm form = morphForm;
			bool isSecondGrid = false;
			if (ActiveGrid == MainFormGrid.Right && config.BothSidesMorph) {
				isSecondGrid = true;
			}
			if (isSecondGrid) {
				form = secondMorphForm;
			}
            if (form == null || form.IsDisposed) {
                form = new MorphologyForm(isSecondGrid);
				if (isSecondGrid) {
					secondMorphForm = form;
				} else {
					morphForm = form;
				}
                form.Show();
                UpdateMorph();
            } else {
                form.Activate();
            }
        }

		/// <summary>
		/// False when no grid word is selected. Otherwise the library is asked about the word's
		/// focus number in the current concept and side.
		/// </summary>
		protected bool HasMorphology() {
			EuroglotWord activeWord = GetActiveGridWord(); 
			return (activeWord != null && 
				library.HasMorphology(currentLookupData, Concept, Side, activeWord.FocusNumber));
        }
        
		/// <summary>
		/// Picks the form the same way as ShowMorphology and does nothing when that form is closed.
		/// With no selected word the form keeps its previous content.
		/// </summary>
		private void UpdateMorph() {
			EuroglotWord activeWord = GetActiveGridWord(); 
			MorphologyForm form = morphForm;
			if (ActiveGrid == MainFormGrid.Right && config.BothSidesMorph) {
				form = secondMorphForm;
			}
			if (form == null || form.IsDisposed) {
                return;
            }
			if (activeWord != null) {
				if (HasMorphology()) {
					Morphology buf = library.GetMorphology(currentLookupData, Concept, Side, activeWord.FocusNumber);
					form.UpdateMorph(buf, activeWord);
				} else {
					form.Clear();
				}
            }
        }

        private void ShowFontDialog() {
            FontDialog fontDialog = new FontDialog();
            fontDialog.Font = config.GridFont;
            if (fontDialog.ShowDialog() == DialogResult.OK) {
                config.GridFont = fontDialog.Font;
                LoadSettings();
            }
            fontDialog.Dispose();
        }

		/// <summary>
		/// Opens the settings dialog on the given chapter. On OK the settings are reloaded and the
		/// current lookup repeated, so new database and display options take effect.
		/// </summary>
		public virtual DialogResult ShowSettings(Chapter chapter) {
            DisplaySettingsForm form = new DisplaySettingsForm();
            form.SetTab(chapter);
            DialogResult result = form.ShowDialog();
            form.Dispose();
            if (result == DialogResult.OK) {
                LoadSettings();
                LookupAgain();
            }
            return result;
        }

		/// <summary>
		/// On OK only the settings are reloaded, and no new lookup is started.
		/// </summary>
		public virtual DialogResult ShowTestSettings() {
			TestSettingsForm form = new TestSettingsForm();
			DialogResult result = form.ShowDialog();
			form.Dispose();
			if (result == DialogResult.OK) {
				LoadSettings();
			}
			return result;
		}

		/// <summary>
		/// Returns null when no grid is active. Callers treat null as "no word to act on".
		/// </summary>
		public EuroglotWord GetActiveGridWord() {
			switch (ActiveGrid) {
			case MainFormGrid.Left:
				return (leftGrid.SelectedWord);
			case MainFormGrid.Right:
				return (rightGrid.SelectedWord);
			default:
				return (null);
			}
		}

		/// <summary>
		/// -1 when no grid is active or the active grid has no current row.
		/// </summary>
		public int GetActiveGridConceptID() {
			switch (ActiveGrid) {
			case MainFormGrid.Left:
				if (leftGrid.CurrentRow != null) {
					return(leftGrid.CurrentRow.ConceptID);
				}
				break;
			case MainFormGrid.Right:
				if (rightGrid.CurrentRow != null) {
					return(rightGrid.CurrentRow.ConceptID);
				}
				break;
			}
			return(-1);
		}

        /// <summary>
        /// The concept is switched and the grids redrawn before the word is selected, so the word
        /// is searched in the new concept's rows. With MainFormGrid.None it returns after the
        /// concept change.
        /// </summary>
        protected void SetGridWord(MainFormGrid grid, int conc, string p) {
            ActiveGrid = grid;
            if (Concept != conc) {
                Concept = conc;
                ConceptChanged();
            }

            switch (ActiveGrid) {
                default:
                    return;
                case MainFormGrid.Left:
                    leftGrid.SelectWord(conc, p);
                    leftGrid.Select();
                    break;
                case MainFormGrid.Right:
                    rightGrid.SelectWord(conc, p);
                    rightGrid.Select();
                    break;
            }
        }
        /// <summary>
        /// Same as SetGridWord, but hands the grid a list of words to choose from.
        /// </summary>
        protected void SetFirstGridWord(MainFormGrid grid, int conc, string[] p) {
            ActiveGrid = grid;
            if (Concept != conc) {
                Concept = conc;
                ConceptChanged();
            }

            switch (ActiveGrid) {
                default:
                    return;
                case MainFormGrid.Left:
                    leftGrid.SelectFirstWord(conc, p);
                    leftGrid.Select();
                    break;
                case MainFormGrid.Right:
                    rightGrid.SelectFirstWord(conc, p);
                    rightGrid.Select();
                    break;
            }
        }

        /// <summary>
        /// In overview mode the left row index equals the concept. In detailed mode the right grid
        /// is rebuilt for the concept; otherwise its row just follows.
        /// </summary>
        private void SetOverviewConcept() {
            leftGrid.CurrentIndex = Concept;
            if (ShowingDetailed) {
                WordRow detailed = library.GetDetailed(currentLookupData, Concept, 
                        leftFocus, rightFocus);
                ShowDetailed(detailed);
            } else {
                rightGrid.CurrentIndex = Concept;
            }
        }

        /// <summary>
        /// Also resets the concept, both focus values and the active grid, so Copy, attributes and
        /// morphology see no selected word.
        /// </summary>
        protected virtual void ClearGrid() {
            leftGrid.ClearRows();
            rightGrid.ClearRows();
            conceptComboBox.Items.Clear();
            Concept = 0;
            leftFocus = -1;
            rightFocus = -1;
            attributesToolStripLabel.Text = "";
            ActiveGrid = MainFormGrid.None;
        }

        /// <summary>
        /// The left grid is switched to overview mode even when there is nothing to show. Both
        /// grids are filled with event handling turned off, and it is turned back on afterwards.
        /// </summary>
        private void ShowOverview(EuroglotView overview) {
			leftGrid.LeftOverviewMode();
            if (currentLookupData != null) {
				if (overview != null) {
					leftGrid.DisableEvents = true;
					rightGrid.DisableEvents = true;
					leftGrid.FillRows(overview.Source);
					rightGrid.FillRows(overview.Target);
					leftGrid.DisableEvents = false;
					rightGrid.DisableEvents = false;
				}
				UpdateInterfaceElements();
			}
        }

        /// <summary>
        /// Same as ShowOverview, with the left grid in thesaurus mode.
        /// </summary>
        private void ShowThesaurus(EuroglotView thesaurus) {
			leftGrid.LeftThesaurusMode();
			if (currentLookupData != null) {
				if (thesaurus != null)
				{
					leftGrid.DisableEvents = true;
					rightGrid.DisableEvents = true;
					leftGrid.FillRows(thesaurus.Source);
					rightGrid.FillRows(thesaurus.Target);
					leftGrid.DisableEvents = false;
					rightGrid.DisableEvents = false;
				}
				UpdateInterfaceElements();
			}
        }

		/// <summary>
		/// Each word of the detail row becomes a one-word row that keeps the concept ID, so the
		/// detailed grid lists them vertically. For example, a row of 3 words gives 3 rows. It
		/// needs lookup data and a left selection, but the refresh and the interface update run
		/// either way.
		/// </summary>
		private void ShowDetailed(WordRow detail) {
			if (currentLookupData != null && leftGrid.SelectedWord != null) {			
				if (detail == null) {
					return;
				}else{
					leftGrid.DisableEvents = true;
					rightGrid.DisableEvents = true;

					WordRows newDetail = new WordRows();
					foreach (EuroglotWord word in detail){
						WordRow newRow = new WordRow();
						newRow.Add(word);
						newRow.conceptID = detail.conceptID;
						newDetail.Add(newRow);
					}
					newDetail.CurrentIndex = detail.CurrentIndex;

						
					rightGrid.FillRows(newDetail);
					leftGrid.DisableEvents = false;
					rightGrid.DisableEvents = false;
				}
			}
			rightGrid.Refresh();
            UpdateInterfaceElements();
		}

        /// <summary>
        /// In overview mode the selected left row is the concept. Without the detailed view the
        /// right grid follows the left row. With it, the detail is rebuilt for the new focus.
        /// </summary>
        private void UpdateLeftSelection() {
			if (leftGrid.Rows == null || leftGrid.Rows.Count == 0) {
				return;
			}
			if (ShowingOverview ) {
                Concept = leftGrid.CurrentIndex;
            }
            if (!ShowingDetailed) {
                rightGrid.CurrentIndex = leftGrid.CurrentIndex;
                rightGrid.Refresh();
            } else {
                WordRow detailed = library.GetDetailed(currentLookupData, Concept, leftFocus, rightFocus);
                ShowDetailed(detailed);
            }
            UpdateInterfaceElements();
        }

        /// <summary>
        /// Mirrors UpdateLeftSelection, but in detailed mode the left grid is left as it is.
        /// </summary>
        private void UpdateRightSelection() {
			if (rightGrid.Rows == null || rightGrid.Rows.Count == 0) {
                return;
            }
            if (!ShowingDetailed) {
				if (ShowingOverview) {
					Concept = rightGrid.CurrentIndex;
				}
                leftGrid.CurrentIndex = rightGrid.CurrentIndex;
                leftGrid.Refresh();
            }
            UpdateInterfaceElements();
        }

        /// <summary>
        /// Handlers are attached to each new right grid because ToggleDetailed replaces the grid.
        /// Scroll syncing toward the left grid is wired only for the overview-style right grid. It
        /// reads config.ShowingDetailed, which ToggleDetailed sets before calling here.
        /// </summary>
        protected virtual void PlaceRightGrid() {			
            rightContainer.Content = rightGrid;
            LoadRightGridSettings();

			if (!config.ShowingDetailed) {
                rightGrid.ScrollVertical(leftGrid.ScrollPosition.Y);
                rightGrid.CurrentIndex = leftGrid.CurrentIndex;
                rightGrid.Style = GridStyles.Right;

                rightGrid.Scrolled += new EventHandler(rightGrid_Scrolled);
            }
            
            rightGrid.Enter += new EventHandler(rightGrid_Enter);
			rightGrid.Click += new EventHandler(rightGrid_Click);
            rightGrid.SelectionChanged += new EventHandler(rightGrid_SelectionChanged);
			rightGrid.WordClicked += new EventHandler(rightGrid_WordClicked);
            rightGrid.ContextMenuAppears += new PositionEventHandler(rightGrid_ContextMenuAppears);
        }
		
		/// <summary>
		/// In thesaurus mode the target rows are aligned to the left grid's current row before
		/// filling.
		/// </summary>
		private void RefillRightGrid() {
			EuroglotView overview;
			if (ShowingOverview) {
				overview = library.GetOverview(currentLookupData, Concept, leftFocus, rightFocus);
			} else {
				overview = library.GetThesaurus(currentLookupData, Concept, leftFocus, rightFocus);
				overview.Target.CurrentIndex = leftGrid.CurrentIndex;
			}
			rightGrid.FillRows(overview.Target);
		}

		protected virtual void SetInput(string text) {
            inputTextBox.Text = text;
        }

		/// <summary>
		/// Selecting all text lets the next typed word replace the previous one.
		/// </summary>
		protected virtual void FocusInput() {
            inputTextBox.SelectAll();
            inputTextBox.Focus();
        }

        /// <summary>
        /// Hook for derived forms to show the ambiguity candidates of a lookup.
        /// </summary>
        protected virtual void ShowAmbigu(string[] inputWords, Ambigu buf, int ambiguComboBoxItem) {
        }

		/// <summary>
		/// One entry per concept, numbered from 1: three concepts give "1/3", "2/3" and "3/3".
		/// </summary>
		private void FillConceptComboBox() {
            conceptComboBox.BeginUpdate();
            conceptComboBox.Items.Clear();
			uint totalConcepts = currentLookupData.Concepts;
			for (uint i = 0; i < totalConcepts; i++) {
				conceptComboBox.Items.Add(String.Format("{0}/{1}", 
                    i+1, totalConcepts));
            }
            UpdateConceptComboBox();
            conceptComboBox.EndUpdate();
        }

		/// <summary>
		/// With Concept 0 of 3, Previous is disabled and Next enabled. With an empty list both are
		/// disabled, and the selection is left as it is.
		/// </summary>
		private void UpdateConceptComboBox() {
            if (Concept >= 0 && Concept < conceptComboBox.Items.Count) {
                conceptComboBox.SelectedIndex = Concept;
            }
			conceptPrevButton.Enabled = Concept > 0;
            conceptNextButton.Enabled = Concept < conceptComboBox.Items.Count - 1;
        }
        
		/// <summary>
		/// The controls switched off while a lookup runs and on again when it finishes.
		/// </summary>
		protected virtual void EnableControls(bool p) {
			lookupButton.Enabled = p;
			pasteButton.Enabled = p;
			pasteMenuItem.Enabled = p;
			switchLanguagesButton.Enabled = p;
            targetComboBox.Enabled = p;
        }

        /// <summary>
        /// Syncs the morphology form and the enabled state of the morphology and souffleur controls
        /// with the active word, then refreshes the attributes text.
        /// </summary>
        protected virtual void UpdateInterfaceElements() {
			UpdateMorph();
			if (HasMorphology()) {
				morphButton.Enabled = true;
				morphologyMenuItem.Enabled = true;
				morphology2MenuItem.Enabled = true;
			} else {
				morphButton.Enabled = false;
				morphologyMenuItem.Enabled = false;
				morphology2MenuItem.Enabled = false;
			}

			if (HasSouffleur() || CanSpeak()) {
				souffleurButton.Enabled = true;
                souffleurToolStripMenuItem.Enabled = true;
				souffleurMenuItem.Visible = true;
			} else {
				souffleurButton.Enabled = false;
                souffleurToolStripMenuItem.Enabled = false;
                souffleurMenuItem.Visible = false;
            }
			ShowAttributes();
		}
		
		/// <summary>
		/// Both focus values are reset so the view for the new concept is built without a
		/// carried-over focus.
		/// </summary>
		private void ConceptChanged() {
			leftFocus = -1;
			rightFocus = -1;
			if (ShowingOverview) {
				SetOverviewConcept();
			} else {
                EuroglotView thesaurus = library.GetThesaurus(currentLookupData, Concept, leftFocus, rightFocus);
				ShowThesaurus(thesaurus);
            }
        }

        /// <summary>
        /// Hook for derived forms, called as the input text changes and before a repeated lookup.
        /// </summary>
        protected virtual void ShowSurroundings(string text) {            
        }
        
		/// <summary>
		/// The status strip is refreshed right away so the text updates while the UI thread stays
		/// busy.
		/// </summary>
		private void ShowAttributes() {
			EuroglotWord activeWord = GetActiveGridWord();
			if (activeWord == null) {
                attributesToolStripLabel.Text = "";
				statusStrip.Refresh();
                return;
            }
            string attrs = library.GetAttributes(currentLookupData, concept, Side, activeWord.FocusNumber);
            attributesToolStripLabel.Text = activeWord.Text + ": " + attrs;
			statusStrip.Refresh();
		}

		/// <summary>
		/// False without a selected word. Otherwise it asks the library for a souffleur for the
		/// word in the current concept and side.
		/// </summary>
		protected bool HasSouffleur() {
			EuroglotWord activeWord = GetActiveGridWord();
            if (activeWord == null) {
				return false;
            }
			return library.HasSouffleur(currentLookupData, Concept, Side, activeWord.FocusNumber);
        }

		/// <summary>
		/// A word without a souffleur is handed to Speak instead.
		/// </summary>
		private void PlaySouffleur() {
			if (!HasSouffleur()) {
				Speak();
				return;
			}
			EuroglotWord activeWord = GetActiveGridWord();
            if (activeWord == null){
				return;
            }
			library.Play(currentLookupData, Concept, Side, activeWord.FocusNumber);
		}

		private bool CanSpeak() {
			return false;
		}

		private void Speak() {
		}

        /// <summary>
        /// The old right grid is disposed and a new one built, because detailed and overview views
        /// use different grid classes. config is updated first because PlaceRightGrid reads
        /// config.ShowingDetailed. With lookup data present, the new grid is filled at once.
        /// </summary>
        private void ToggleDetailed(bool show) {
            if (rightGrid != null) {
                gridLayoutPanel.Controls.Remove(rightGrid);
                rightGrid.Dispose();
            }

			config.ShowingDetailed = show;
			detailedCheckbox.Checked = show;
			detailedMenuItem.Checked = show;
			if (show) {
                rightGrid = new DetailedGrid();
            } else {
                rightGrid = new OverviewGrid();
            }
            PlaceRightGrid();
			if (currentLookupData != null) {
				if (!show) {
                    RefillRightGrid();
				} else {
					WordRow detailed = library.GetDetailed(currentLookupData, Concept, 
						leftFocus, rightFocus);
					ShowDetailed(detailed);
				}
			}
		}

		/// <summary>
		/// The radio buttons and menu checks are synced before the views are rebuilt for the
		/// current concept and focus. The detail view is then rebuilt on top when it is on.
		/// </summary>
		private void ToggleThesaurus(bool show) {
			config.ShowingThesaurus = show;
			overviewRadioButton.Checked = !show;
			thesaurusRadioButton.Checked = show;
			overviewMenuItem.Checked = !show;
			thesaurusMenuItem.Checked = show;

            if (show) {
                EuroglotView thesaurus = library.GetThesaurus(currentLookupData, Concept, leftFocus, rightFocus);
                ShowThesaurus(thesaurus);
            } else {
                EuroglotView overview = library.GetOverview(currentLookupData, Concept, leftFocus, rightFocus);
                ShowOverview(overview);
            }

			if (ShowingDetailed) {
				WordRow detailed = library.GetDetailed(currentLookupData, Concept, 
					leftFocus, rightFocus);
				ShowDetailed(detailed);
			}
		}

		/// <summary>
		/// A new lookup runs only when the stored value actually changes. The call from PreLoad,
		/// which passes the stored value, therefore starts no lookup.
		/// </summary>
		private void ToggleExpressions(bool show) {
			expressionsMenuItem.Checked = show;
			expressionsCheckbox.Checked = show;
			activedbs.ExpressionsEnabled = show;
			if (config.ExpressionsEnabled != show) {
				config.ExpressionsEnabled = show;
				LookupAgain();
			}
		}

        #region Event Declarations
		/// <summary>
		/// Raised at the end of Clear. The form handles it itself to empty the input box.
		/// </summary>
		protected event EventHandler Cleared;
		public delegate void LookupCompleteEventHandler (object sender, object lookupWorkerArguments);
		/// <summary>
		/// Raised with the worker argument object once a lookup has been displayed.
		/// </summary>
		internal event LookupCompleteEventHandler LookupComplete;

		/// <summary>
		/// Raised by SetSourceLanguage and SetTargetLanguage after the combo box, config and
		/// library have been updated.
		/// </summary>
		internal event EventHandler SourceLanguageChanged;
		internal event EventHandler TargetLanguageChanged;
		private void OnCleared() {
			if (Cleared != null) {
				Cleared(this, EventArgs.Empty);
			}
		}

		private void OnLookupComplete(object lookupWorkerArguments) {
			if (LookupComplete != null) {
				LookupComplete(this, lookupWorkerArguments);
			}
		}

		private void OnSourceLanguageChanged() {
			if (SourceLanguageChanged != null) {
				SourceLanguageChanged(this, EventArgs.Empty);
			}
		}

		private void OnTargetLanguageChanged() {
			if (TargetLanguageChanged != null) {
				TargetLanguageChanged(this, EventArgs.Empty);
			}
		}
        #endregion
        #region Event Implementations
		/// <summary>
		/// When the toolbar's size changes, the content panel is realigned to the space between the
		/// toolbar and the status strip.
		/// </summary>
		private void mainFormToolStrip_SizeChanged(object sender, EventArgs e)
		{
			var resizer = new ToolStripResizer();
			resizer.RealignForm(mainFormToolStrip, mainFormContentPanel, statusStrip.Location.Y);
		}
        #endregion
    }
}
