/*
 * Extends the base main form with ambiguity handling, a surroundings list, form recognition,
 * supplements, a reading screen and an automatic translation window. The constructor builds the
 * extra controls, and overrides of the base hooks then feed config values into activedbs and into
 * any open child window. Lookup text comes from the surroundings combo when full matching is on,
 * and from the input box otherwise. While the automatic window is open, the grid context menus
 * offer items that send the chosen concept or translation back to it. The reading screen and
 * automatic window fields are null while those windows are closed, and each caller checks them
 * before use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using LanveLio.Automatic;
using LanveLio.Euroglot.Types;

namespace LanveLio.Euroglot
{
	internal class MainFormPro : MainFormBase
	{
		/// <summary>
		/// Created in AddMenuItems; TranslateCaptions dereferences them, so it needs AddMenuItems
		/// to have run first.
		/// </summary>
		ToolStripMenuItem dictionariesMenuItem;
		ToolStripMenuItem formRecMenuItem;
		ToolStripMenuItem readingScreenMenuItem;
		ToolStripMenuItem automaticFormMenuItem;

		/// <summary>
		/// Set in ShowAutomatic and reset to null by its FormClosed handler, so a non-null value
		/// means the window is open.
		/// </summary>
		AutomaticForm automaticForm;
		
		/// <summary>
		/// These context items are hidden each time a grid menu opens and made visible only under
		/// the automatic-window conditions in the two ContextMenuAppears overrides.
		/// </summary>
		ToolStripMenuItem useThisConceptMenuItem;
		ToolStripMenuItem useThisTranslationMenuItem;
		ToolStripMenuItem alwaysUseThisTranslationMenuItem;
		ToolStripMenuItem useThisConceptAnywaysMenuItem; 
		ToolStripMenuItem breakThisIdiomMenuItem;
		/// <summary>
		/// Replaces inputTextBox as inputContainer.Content while showingAmbigu is true; it is never
		/// added to a layout panel directly.
		/// </summary>
		protected ComboBox ambiguComboBox;
		ReadingScreenForm readingScreenForm;
		/// <summary>
		/// Passed by reference to the reading screen through setCloseEvent, so that form works on
		/// this field itself rather than on a copy of the delegate.
		/// </summary>
		private event EventHandler CloseReadingScreen;

		public MainFormPro()
		{
			// initialize properties
			InitializeComponent();
			// Must follow InitializeComponent, because it places surroundingsComboBox, which
			// InitializeComponent creates.
			InitializeSpecificComponents();
			// Temporary POSITION the toggles
			System.Drawing.Point p=gridLayoutPanel.Location;
			// Puts the toggles directly under the grid panel; a panel at (14, 50) with height 200
			// gives the group box a location of (14, 250).
			p.Y += gridLayoutPanel.Size.Height;
			togglesGroupBox.Location=p;
			// event handlers
			Cleared += new EventHandler(MainFormPro_Cleared);
			LookupComplete += MainFormPro_LookupComplete;
			CloseReadingScreen+=mainFormPro_CloseReadingScreen;
		}


		private void InitializeSpecificComponents()
		{
			ambiguComboBox=new ComboBox();
			// TextChanged drives both the copy back to inputTextBox and the surroundings refresh;
			// see ambiguComboBox_TextChanged.
			ambiguComboBox.TextChanged += new EventHandler(ambiguComboBox_TextChanged);
			ambiguComboBox.SelectionChangeCommitted += new EventHandler(ambiguComboBox_SelectionChangeCommitted);
			// Shares inputTextBox's key handler, so keys behave the same whichever control holds
			// the input slot.
			ambiguComboBox.KeyPress += new KeyPressEventHandler(inputTextBox_KeyPress);

			// Column 1, row 0 of the lookup panel, next to the input container.
			lookupLayoutPanel.Controls.Add(surroundingsComboBox, 1,0);
			
			gridMenu.AddSeparator(null);
			// The strings are resource keys, the same ones TranslateCaptions later resolves into
			// display texts.
			useThisConceptMenuItem=gridMenu.AddMenuItem("gebruikDitConcept", null, new EventHandler(useThisConcept_Click), null);
			// Uses the same handler as useThisConceptMenuItem; the two items differ only in when
			// the context menu shows them.
			useThisConceptAnywaysMenuItem=gridMenu.AddMenuItem("gebruikDitConceptToch", null, new EventHandler(useThisConcept_Click), null);
			breakThisIdiomMenuItem=gridMenu.AddMenuItem("gebruikDitIdioomNiet", null, new EventHandler(breakThisIdiom_Click), null);
			useThisTranslationMenuItem=gridMenu.AddMenuItem("gebruikDezeVertaling", null, new EventHandler(useThisTranslation_Click), null);
			alwaysUseThisTranslationMenuItem=gridMenu.AddMenuItem("gebruikDezeVertalingAltijd", null, new EventHandler(alwaysUseThisTranslation_Click), null);
                        automaticForm = null;
		}
		
		protected override void AddMenuItems()
		{
			// add toolstrip menu items
			// view menuitem items
			formRecMenuItem=new ToolStripMenuItem("Form recognition");
			formRecMenuItem.Click += new EventHandler(formRecMenuItem_Click);
			formRecMenuItem.ShortcutKeys=Keys.F|Keys.Alt;
			formRecMenuItem.ShortcutKeyDisplayString="Alt+ F";
			// insert it before the expressions items
			int expressionsIndex=viewMenuItem.DropDownItems.IndexOf(expressionsMenuItem);
			// expressionsMenuItem must already be in the view drop-down; otherwise IndexOf returns
			// -1 and Insert throws.
			viewMenuItem.DropDownItems.Insert(expressionsIndex, formRecMenuItem);

			// tools dropdown items
			dictionariesMenuItem=new ToolStripMenuItem("Supplements");
			toolsMenuItem.DropDownItems.Add(dictionariesMenuItem);
			dictionariesMenuItem.Click += new EventHandler(supplementsMenuItem_Click);
			// A "-" text makes the drop-down create a separator instead of a menu item.
			toolsMenuItem.DropDownItems.Add("-");
			readingScreenMenuItem=new ToolStripMenuItem("Reading Screen");
			readingScreenMenuItem.ShortcutKeys=Keys.L|Keys.Alt;
			readingScreenMenuItem.ShowShortcutKeys=true;
			toolsMenuItem.DropDownItems.Add(readingScreenMenuItem);
			readingScreenMenuItem.Click += new EventHandler(readingScreenMenuItem_Click);
			automaticFormMenuItem=new ToolStripMenuItem("Automatic");
			automaticFormMenuItem.ShortcutKeys=Keys.A|Keys.Alt;
			toolsMenuItem.DropDownItems.Add(automaticFormMenuItem);
			automaticFormMenuItem.Click += new EventHandler(automaticFormMenuItem_Click);
			
			// The base items are added after the pro items.
			base.AddMenuItems();
		}

		protected override void TranslateCaptions()
		{
			// Without a library, every caption keeps its constructor text and the base captions
			// are not translated either.
			if (library==null) return;
			// pro menu items
			dictionariesMenuItem.Text=library.GetResource("woordenboeken");
			readingScreenMenuItem.Text=library.GetResource("leesvenster");
			formRecMenuItem.Text=library.GetResource("morfologieherkenning");
			// The menu item and the check box show the same resource text.
			formRecCheckBox.Text=library.GetResource("morfologieherkenning");
			automaticFormMenuItem.Text=library.GetResource("automatic");
			useThisConceptMenuItem.Text=library.GetResource("gebruikDitConcept");
			useThisConceptAnywaysMenuItem.Text=library.GetResource("gebruikDitConceptToch");
			breakThisIdiomMenuItem.Text=library.GetResource("gebruikDitIdioomNiet");
			useThisTranslationMenuItem.Text=library.GetResource("gebruikDezeVertaling");
			alwaysUseThisTranslationMenuItem.Text=library.GetResource("gebruikDezeVertalingAltijd");
			base.TranslateCaptions();
		}

		public override void LicensesChanged()
		{
			base.LicensesChanged ();
			// The automatic window can be opened only while the Automatic registration part is
			// licensed; an open window is told about the change rather than closed.
			bool canUse=library.RegCanUse(RegistrationPart.Automatic);
			automaticFormMenuItem.Enabled=canUse;
			if (automaticForm!=null) automaticForm.LicensesChanged();
		}

		protected override void LoadSettings()
		{
			base.LoadSettings ();
			LoadProSettings();
		}

		private void LoadProSettings()
		{
			// Passing the stored value means ToggleFormRec finds no change, so it syncs the
			// controls without starting a lookup.
			ToggleFormRec(config.MorphRecognition);
			activedbs.MainDictsEnabled=config.MainWDBEnabled;
			activedbs.FullMatchEnabled=config.StrictnessEnabled;
			activedbs.ExactEnabled=config.ExactEnabled;
			activedbs.ExpressionsEnabled=config.ExpressionsEnabled;
			activedbs.MorphDictsEnabled=config.MorphRecognition;
			// supplements
			activedbs.ActiveSupplements.Clear();
			// its possible for active supplements to be uninstalled,
			// so we can't just get all of the activesupplements from
			// the config file
			ArrayList goodActiveSupps=new ArrayList();
			ArrayList oldSupps=config.ActiveSupplements;
			if (oldSupps!=null)
			{
				for (int n=0; n<oldSupps.Count; n++)
				{
					try
					{
						// Entries that are not boxed ints raise InvalidCastException and are
						// silently dropped; duplicates are kept.
						int val=(int)oldSupps[n];
						goodActiveSupps.Add((Supplements)val);
						activedbs.ActiveSupplements.Add((Supplements)val);
					}
					catch {}
				}
				// Only the entries that survived the cast are written back; a null list leaves the
				// config unchanged and the active set empty.
				config.ActiveSupplements=goodActiveSupps;
			}
			// load all supplemnts
			library.LoadAllSupplements();
			if (readingScreenForm!=null)
			{
				// The reading screen gets the freshly filled activedbs before reloading its own
				// settings.
				readingScreenForm.SetActiveXDBs(activedbs);
				readingScreenForm.LoadSettings();
			}
			if (automaticForm!=null) automaticForm.LoadSettings();
		}
	
		protected override void Copy()
		{
			Control curControl=ActiveControl;
			// Applies only when the input slot has focus and currently holds the ambigu combo.
			if (curControl==inputContainer && inputContainer.Content==ambiguComboBox)
			{
				// copy selected text from the text box
				string s=ambiguComboBox.SelectedText;
				if (s.Length>0) Clipboard.SetText(s);
				// Returning even on an empty selection keeps the base Copy from running for this
				// control.
				return;
			}
			base.Copy ();
		}

		protected override void Lookup()
		{
			// clear filter
			library.ClearFilterList();
			// get input text
			string inputText=null;
			// With full matching, the word picked in the surroundings list is looked up instead of
			// the raw typed text.
			if (activedbs.FullMatchEnabled)
			{
				inputText=surroundingsComboBox.Text;
			}
			else
			{
				inputText=inputTextBox.Text;
			}
			Lookup (inputText, true, true, -1);
		}
		
		protected override void ShowSurroundings(string text)
		{
			// show surroundings
			surroundingsComboBox.Items.Clear();
			// The items are cleared first, so null or empty text, or a null result, leaves the
			// list empty.
			if ((text==null) || (text.Length==0)) return;
			MonitorBoxValues buf=library.GetSurroundings(text, activedbs);
			if (buf==null) return;
			surroundingsComboBox.BeginUpdate();
			// add the values
			foreach (MonitorBoxWord w in buf)
			{
				surroundingsComboBox.Items.Add(w.Text);
			}
			// select the center word
			surroundingsComboBox.Text = buf[buf.CenterWord].Text;
			surroundingsComboBox.EndUpdate();
		}
			
		private void MainFormPro_LookupComplete(object sender, object lookupWorkerArguments)
		{
			// handle pro stuff
			if (config.PopupMorph)
			{
				// check if to show a morphology
				LookupItem[] morphWordsList=currentLookupData.LookupList();
				
				// do not show if one of the search words
				// is part of the translations
				bool searchWordFound=false;
				string lemma;
				// break only leaves the inner loop, but once the flag is set it stays true. With
				// search word "huizen" and lemma "huis" nothing matches and the morphology pops
				// up; searching "huis" itself sets the flag and skips it.
				foreach (LookupItem item in morphWordsList)
				{
					lemma=item.lemma;
					foreach (string text in currentSearchWords)
					{
						if (text==lemma)
						{
							searchWordFound=true;
							break;
						}
					}
				}
				// The recognised forms are those of a source word, so the source word's window
				// (morphForm) is the one to show, also when a translation was active.
				if (searchWordFound==false) ActiveGrid=MainFormGrid.Left;
				if (searchWordFound==false && HasMorphology())
				{
					ShowMorphology();
					// update the morphology, as there may already be a cached copy of the morphology;
					// the lookup items are lemmas, not concepts: select those of the shown word
					foreach (LookupItem item in morphWordsList)
					{
						// Every lookup item whose lemma equals the active word's text is selected,
						// so more than one may be.
						if (item.lemma==GetActiveGridWord().Text) morphForm.SelectWords(item);
					}
				}
			}
		}

		void ShowDictSettings()
		{
		    DictSettingsForm dictSettings=new DictSettingsForm();
			DialogResult result=dictSettings.ShowDialog();
			// ShowDialog forms are not disposed on close, hence the explicit Dispose once the
			// result is read.
			dictSettings.Dispose();
			
			// update based on the chosen dictionaries only when ok was clicked
			if (result!=DialogResult.OK) return;
			// reload settings in case the strictness or recognition was changed
			LoadSettings();
			// update based on the chosen language
			FillLanguageBoxes();
			// Reset lookup state, since this could draw up new translations
			ClearHistory();
			LookupAgain();
		}
		
		void ShowReadingScreen()
		{
			// Acts as a toggle: the first call opens the screen, and a later call raises
			// CloseReadingScreen so every subscriber handles the close.
			if (readingScreenForm==null)
			{
				readingScreenMenuItem.Checked=true;
				readingScreenForm = new ReadingScreenForm(this);
				readingScreenForm.setCloseEvent(ref CloseReadingScreen);
				readingScreenForm.SetActiveXDBs(activedbs);
				readingScreenForm.Show();
			}else
			{
				CloseReadingScreen(this, EventArgs.Empty);
			}
		}
		private void mainFormPro_CloseReadingScreen(object sender, EventArgs e)
		{
			if (readingScreenForm!=null)
			{
				readingScreenMenuItem.Checked = false;
				// Nulling the field lets the next ShowReadingScreen create a fresh form.
				readingScreenForm=null;
				// The closed reading screen's handler leaves the event, so the event no longer
				// keeps that form alive or calls into it.
				CloseReadingScreen = mainFormPro_CloseReadingScreen;
			}
		}

		public override DialogResult ShowSettings(Chapter chapter)
		{
			// show the form
			DisplaySettingsFormPro settingsForm=new DisplaySettingsFormPro();
			settingsForm.SetTab(chapter);
			DialogResult result=settingsForm.ShowDialog();
			settingsForm.Dispose();
			if (result == DialogResult.OK)
			{
				// A changed AllAmbigu setting means the combo's entries were built under the other
				// setting.
				if(allAmbigu!=config.AllAmbigu)
				{
					// disable if this is the case since the ambigu combo box is no longer
					// valid.
					ClearAmbiguComboBox();
					ClearHistory();
				}
				// update all settings
				LoadSettings();
				if (readingScreenForm!=null)
				{
					// also reload the leesvenster
					readingScreenForm.LoadSettings();
				}
				// if the word count or direction has changed,
				// we may need a search again
				LookupAgain();
			}
			return result;
		}

		void ShowAutomatic()
		{
			// A second call while the window is open does nothing.
			if (automaticForm==null)
			{
				automaticForm=new AutomaticForm(this);
				automaticForm.FormClosed += new FormClosedEventHandler(automaticForm_FormClosed
);
				automaticForm.Show();
			}
		}

		void automaticForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			automaticForm=null;
		}
		
		protected override void SetInput(string text)
		{
			// Writes through inputContainer.Control rather than to inputTextBox directly, so it
			// reaches whichever control the container reports.
			inputContainer.Control.Text=text;
		}

		protected override void FocusInput()
		{
			// there may be multiple possibilities for
			// the chosen word...
			if (showingAmbigu==true && ambiguComboBox!=null)
			{
				// focus on this
				ambiguComboBox.SelectAll();
				ambiguComboBox.Focus();
			}else
			{
				// focus back on the normal texbox
				inputTextBox.SelectAll();
				inputTextBox.Focus();
			}
		}
         

		/// <summary>
		/// Tracks which control sits in inputContainer; only ShowAmbiguComboBox changes it.
		/// </summary>
		bool showingAmbigu=false;
		protected override void ShowAmbigu(string[] inputWords, Ambigu buf, int ambiguComboBoxItem)
			         {
			// Counts the readings plus the unchanged word when it exists. For example, one lemma
			// plus an unmodified lookup gives 2, so the combo is shown; one lemma alone gives 1,
			// so it is hidden.
			bool showCombo=buf.Items.Count+(buf.UnmodifiedLookup?1:0)>1;
			// Cleared even when the combo stays hidden, so old readings never linger.
			ambiguComboBox.Items.Clear();
			if (showCombo)
			{
				if (buf.UnmodifiedLookup)
				{
					// When present, the bare word takes index 0 and shifts every lemma entry up by
					// one; ambiguComboBoxItem indexes this combined list.
					ambiguComboBox.Items.Add(inputWords[0]);
				}
				foreach (LookupItem item in buf.Items)
				{
					// The " (lemma)" suffix is stripped again in ambiguComboBox_TextChanged.
					ambiguComboBox.Items.Add(inputWords[0] +" ("+item.lemma+")");
				}
				if (ambiguComboBoxItem>=0)
				{
					ambiguComboBox.SelectedIndex=ambiguComboBoxItem;
				}
				// else - keep the last selected
			}
			ShowAmbiguComboBox(showCombo);
		}
		
		bool ShowingFormRec
		{
			get
			{
				return config.MorphRecognition;
			}
			set
			{
				ToggleFormRec(value);
			}
		}
		
		void ShowAmbiguComboBox(bool show)
		{
			// Skips swapping the container's content when the requested state is already showing.
			if (show==showingAmbigu) return;
			if (show==true)
			{
				inputContainer.Content=ambiguComboBox;
			}else
			{
				inputContainer.Content=inputTextBox;
			}
			showingAmbigu=show;
		}
		
		void ClearAmbiguComboBox()
		{
			if (ambiguComboBox!=null)
			{
				ambiguComboBox.Items.Clear();
				ambiguComboBox.Text="";
				ShowAmbiguComboBox(false);
			}
		}
         
		void ClearSurroundingsComboBox()
		{
			if (surroundingsComboBox!=null)
			{
				surroundingsComboBox.Items.Clear();
				surroundingsComboBox.Text="";
			}
		}

		#region formrec
		private void ToggleFormRec(bool show)
		{
			formRecMenuItem.Checked=show;
			formRecCheckBox.Checked=show;
			activedbs.MorphDictsEnabled=show;
			// Controls and activedbs are always synced; the config is written and a new lookup
			// runs only on an actual change.
			if (config.MorphRecognition!=show)
			{
				config.MorphRecognition=show;
				LookupAgain();
			}
		}
		#endregion
		private void formRecMenuItem_Click(object sender, EventArgs e)
		{
			// Flips through the property, so the menu follows the same path as the check box.
			ShowingFormRec=!ShowingFormRec;
		}
		private void formRecCheckbox_Click(object sender, EventArgs e)
		{
			// The check box has already toggled Checked by the time Click fires, so this passes
			// the new state.
			ToggleFormRec(formRecCheckBox.Checked);
		}
		private void supplementsMenuItem_Click(object sender, EventArgs e)
		{
			ShowDictSettings();
		}
		private void readingScreenMenuItem_Click(object sender, EventArgs e)
		{
			ShowReadingScreen();
		}
		private void automaticFormMenuItem_Click(object sender, EventArgs e)
		{
			ShowAutomatic();
		}
		private void surroundingsComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// retranslate based on new monitorbox words
			Lookup((string) surroundingsComboBox.SelectedItem, false, true, -1);
		}
		private void ambiguComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// retranslate based on new item selected
			Lookup(currentSearchWords, true, true, ambiguComboBox.SelectedIndex);
		}
		
		private void ambiguComboBox_TextChanged(object sender, EventArgs e)
		{
			// Typed text that matches no entry is copied to inputTextBox as new input; choosing an
			// entry refreshes only the surroundings.
			if (!ambiguComboBox.Items.Contains(ambiguComboBox.Text))
			{
				// do ambigu lookup text changed
				inputTextBox.Text=ambiguComboBox.Text;
			}else
			{
				// show surroundings
				string selectedWord=ambiguComboBox.Text;
				// Cuts at the first " (", so "huizen (huis)" becomes "huizen"; the bare word entry
				// has no suffix and passes through unchanged.
				int suffixPos=selectedWord.IndexOf(" (");
				if (suffixPos!=-1)
				{
					selectedWord=selectedWord.Substring(0, suffixPos);
				}
				ShowSurroundings(selectedWord);
			}
		}
		
		protected override void leftGrid_ContextMenuAppears(object sender, EuroglotGrid.PositionEventArgs e)
		{
			if (ActiveGrid!=MainFormGrid.Left)
			{
				// Makes the left grid active first, so the click handlers read their word and
				// concept from this grid.
				leftGrid_Enter(sender, e);
			}
			useThisTranslationMenuItem.Visible=false; 
			alwaysUseThisTranslationMenuItem.Visible=false; 
			useThisConceptMenuItem.Visible=false;
			useThisConceptAnywaysMenuItem.Visible=false;
			breakThisIdiomMenuItem.Visible=false;
			// The retranslate items need filters, an open automatic window and a window selection
			// that matches the current one.
			if (library.HasFilters() && automaticForm!=null &&
				automaticForm.MatchingCurrentSelection())
			{
				// only show the retranslate menus if there was a translation in the first place
				if (leftGrid.CurrentRow.Filtered==ConceptFilterStatus.Normal)
				{
					useThisConceptMenuItem.Visible=true;
					// Breaking an idiom is offered only on the row's first index, and only when
					// that concept is a compound lemma.
					if (leftGrid.CurrentRow.CurrentIndex==0
						&& automaticForm.LemmaIsCompound(leftGrid.CurrentRow.ConceptID))
					{
						breakThisIdiomMenuItem.Visible=true;
					}
				}else if (leftGrid.CurrentRow.Filtered<ConceptFilterStatus.Manual)
				{
					useThisConceptAnywaysMenuItem.Visible=true;
				}
			}
			// The base runs last, so it sees the visibility just set.
			base.leftGrid_ContextMenuAppears (sender, e);
		}
		
		protected override void rightGrid_ContextMenuAppears(object sender, EuroglotGrid.PositionEventArgs e)
		{
			if (ActiveGrid!=MainFormGrid.Right)
			{
				rightGrid_Enter(sender, e);
			}
			useThisConceptMenuItem.Visible=false;
			breakThisIdiomMenuItem.Visible=false;
			useThisConceptAnywaysMenuItem.Visible=false;
			useThisTranslationMenuItem.Visible=false; 
			alwaysUseThisTranslationMenuItem.Visible=false; 
			// Here the filter status is tested before the selection, and a matching default
			// translation alone offers only the "always" item.
			if (library.HasFilters() && automaticForm!=null &&
				rightGrid.CurrentRow.Filtered<ConceptFilterStatus.Manual)
			{
				// only show the retranslate menus if there was a translation in the first place
				if (automaticForm.MatchingCurrentSelection())
				{
					useThisTranslationMenuItem.Visible=true; 
					alwaysUseThisTranslationMenuItem.Visible=true; 
				}else if (automaticForm.MatchingDefaultTranslation())
				{
					alwaysUseThisTranslationMenuItem.Visible=true; 
				}
			}
			base.rightGrid_ContextMenuAppears (sender, e);
		}

		private void useThisTranslation_Click(object sender, EventArgs e)
		{
			if (ActiveGrid==MainFormGrid.None)
			{
				return;
			}
			EuroglotWord word=GetActiveGridWord();
			int conceptid=GetActiveGridConceptID();
			
			int focusNumber=word.FocusNumber;
			// The click can only come from a visible item, which needs an open automatic window
			// when the menu opened.
			automaticForm.RetranslateWithSelection(conceptid, focusNumber);
		}
		
		private void alwaysUseThisTranslation_Click(object sender, EventArgs e)
		{
			if (ActiveGrid==MainFormGrid.None)
			{
				return;
			}
			EuroglotWord word=GetActiveGridWord();
			int conceptid=GetActiveGridConceptID();

			// check if there is an existing default translation
			// when there is, use it and update it, otherwise create a new one
			List<int> list=new List<int>();
			List<ConceptFilterStatus> filters=new List<ConceptFilterStatus>();
			// Fills two parallel lists, concept ids and their filter statuses, used to find a
			// stored default for this language pair.
			library.GetFilterList(list, filters);
			AutomaticDefaultTranslationUI defaultTranslation=automaticForm.HasDefaultTranslation(
				list, filters, config.SourceLanguage, config.TargetLanguage);
			if (defaultTranslation!=null)
			{
				automaticForm.ChangeDefaultTranslation(defaultTranslation, conceptid, word);
			}else
			{
				// create a new one
				defaultTranslation=automaticForm.CreateDefaultTranslation(conceptid, word);
			}
		}

		private void useThisConcept_Click(object sender, EventArgs e)
		{
			if (ActiveGrid==MainFormGrid.None)
			{
				return;
			}
			
			int conceptid=GetActiveGridConceptID();
			// -1 in place of a focus number makes it a concept-only retranslation, unlike
			// useThisTranslation_Click.
			automaticForm.RetranslateWithSelection(conceptid, -1);
		}

		private void breakThisIdiom_Click(object sender, EventArgs e)
		{
			if (ActiveGrid==MainFormGrid.None)
			{
				return;
			}
			
			int conceptid=GetActiveGridConceptID();
			
			automaticForm.BreakIdiom(conceptid);
		}

		private void MainFormPro_Load(object sender, EventArgs e)
		{
			// Same licence check as LicensesChanged; the automatic window opens at startup only
			// when the config asks for it and the licence allows it.
			bool canUse=library.RegCanUse(RegistrationPart.Automatic);
			automaticFormMenuItem.Enabled=canUse;
			if (config.ShowAutomaticForm)
			{
				if (canUse) ShowAutomatic();
			}
		}

		private void MainFormPro_FormClosed(object sender, FormClosedEventArgs e)
		{
			// close the automatic form (if it exists) so that
			// the normal form gets closed as well
			if (automaticForm!=null)
			{
				// Its FormClosed handler then resets automaticForm to null.
				automaticForm.Close();
			}
		}
		
		private void MainFormPro_Cleared(object sender, System.EventArgs e)
		{
			// Clears both pro combos whenever the base form raises Cleared.
			ClearAmbiguComboBox();
			ClearSurroundingsComboBox();
		}
		
		protected override bool AutomaticWordLink()
		{
			// While the automatic window is open, the base word linking is always switched off.
			return base.AutomaticWordLink () && automaticForm==null;
		}
		
		private void leftGrid_Load(object sender, EventArgs e)
		{
		
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private ComboBox surroundingsComboBox;
		private CheckBox formRecCheckBox;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.surroundingsComboBox = new System.Windows.Forms.ComboBox();
			this.formRecCheckBox = new System.Windows.Forms.CheckBox();
			this.togglesGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// togglesGroupBox
			// 
			this.togglesGroupBox.Controls.Add(this.formRecCheckBox);
			this.togglesGroupBox.Location = new System.Drawing.Point(14, 301);
			this.togglesGroupBox.Controls.SetChildIndex(this.formRecCheckBox, 0);
			this.togglesGroupBox.Controls.SetChildIndex(this.thesaurusRadioButton, 0);
			this.togglesGroupBox.Controls.SetChildIndex(this.overviewRadioButton, 0);
			this.togglesGroupBox.Controls.SetChildIndex(this.detailedCheckbox, 0);
			this.togglesGroupBox.Controls.SetChildIndex(this.expressionsCheckbox, 0);
			// 
			// leftGrid
			// 
			this.leftGrid.Size = new System.Drawing.Size(276, 214);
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
			this.surroundingsComboBox.TabIndex = 3;
			this.surroundingsComboBox.SelectionChangeCommitted += new System.EventHandler(this.surroundingsComboBox_SelectionChangeCommitted);
			// 
			// formRecCheckBox
			// 
			this.formRecCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.formRecCheckBox.AutoSize = true;
			this.formRecCheckBox.Location = new System.Drawing.Point(265, 12);
			this.formRecCheckBox.Name = "formRecCheckBox";
			this.formRecCheckBox.Size = new System.Drawing.Size(104, 17);
			this.formRecCheckBox.TabIndex = 3;
			this.formRecCheckBox.Text = "Form recognition";
			this.formRecCheckBox.UseVisualStyleBackColor = true;
			this.formRecCheckBox.Click += new System.EventHandler(this.formRecCheckbox_Click);
			// 
			// MainFormPro
			// 
			this.Name = "MainFormPro";
			this.Text = "";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainFormPro_FormClosed);
			this.Load += new System.EventHandler(this.MainFormPro_Load);
			this.togglesGroupBox.ResumeLayout(false);
			this.togglesGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
