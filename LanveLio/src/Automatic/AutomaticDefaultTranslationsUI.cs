using System;
using System.Collections.Generic;
using LanveLio.Euroglot;
using LanveLio.Euroglot.Types;
using System.Windows.Forms;
using System.ComponentModel;

namespace LanveLio.Automatic
{
    /// <summary>
    /// The UI representation of a Default Translation. Derives from the AutomaticDefaultTranslation
    /// class for simpler manipulating
    /// </summary>
    public class AutomaticDefaultTranslationUI : AutomaticDefaultTranslation
    {
        // Contstructors ////////////////////////////////
        public AutomaticDefaultTranslationUI() : base()
        {
            
        }

        // construct from another record
        public AutomaticDefaultTranslationUI(AutomaticDefaultTranslation aDT) : base(aDT)
        {

        }

        /// <summary>
        /// Constructor from the part of data that we will need for the constructionn of a complete record:
        /// </summary>
        /// <param name="currentSegment">the active segment where this record is to refer to</param>
        /// <param name="selectedConceptID">The index of the selected translation</param>
        /// <param name="selectedTranslation">the target translation</param>
        public AutomaticDefaultTranslationUI(AutomaticSegment currentSegment, int selectedConceptID, EuroglotWord selectedTranslation)
        {
            // Concept ids, filters and lookup words are taken from the segment, so later changes
            // to those lists by the segment also show up here.
            this.conceptIDs = currentSegment.GetConceptIDs();
            this.conceptFilters = currentSegment.GetConceptFilters();
            this.selectedConceptID = selectedConceptID;
            this.focusNr = selectedTranslation.FocusNumber;
            this.lookupWords = currentSegment.Sources;
            this.translationText = selectedTranslation.Text;
            this.sourceLanguage = currentSegment.SourceLanguage;
            this.targetLanguage = currentSegment.TargetLanguage;
            // the mode of the of the using this record determines the TranslationSelectResult;
            this.tsr = TranslationSelectResult.AlwaysTranslate;
            // however, if more than one concept is matched with the same translation, we need to 
            // ask an extra confirmation for the translation appliance:
            for (int i = 0; i < conceptIDs.Count; i++)
            {
                // A non-World filter on the selected concept makes the record specific to that
                // concept, which also loosens matching in Match.
                ConceptFilterStatus filterStatus = this.ConceptFilters[i];
                int candID = conceptIDs[i];
                if (filterStatus != ConceptFilterStatus.World && candID == this.selectedConceptID)
                {
                    // there are multiple concepts selected:
                    this.tsr = TranslationSelectResult.SelectedConceptSpecific;
                    // The first qualifying concept settles the result, so the rest of the loop is
                    // skipped.
                    return;
                }
            }
            
        }
        /////////////////////////////////
        //
        // Propeties

        public String SourceText
        {
            // Joins the lookup words with ", ", for example "a", "b" gives "a, b"; an empty list
            // gives "".
            get
            {
                String src = "";
                for (int i = 0; i < lookupWords.Count; i++)
                {
                    if (i != 0) src += ", ";
                    src += lookupWords[i];
                }
                return src;
            }
        }

        public String TranslationText
        {
            get { return this.translationText; }
        }

        /// <summary>
        /// List of source words that should match, if available.
        /// </summary>
        public List<String> LookupWords { get { return lookupWords; } }
        ////////////////////////////////
        //
        // Methods

        /// <summary>
        /// returns true when the segment maches the default translation
        /// </summary>
        public bool Match(AutomaticSegment currentSegment)
        {
            List<int> conceptIDs = currentSegment.GetConceptIDs();
            List<ConceptFilterStatus> conceptFilters = currentSegment.GetConceptFilters();
            int sourceLanguage = currentSegment.SourceLanguage;
            int targetLanguage = currentSegment.TargetLanguage;
            return Match(conceptIDs, conceptFilters, sourceLanguage, targetLanguage);
        }


        /// <summary>
        /// returns true when the segment maches the default translation
        /// </summary>
        public bool Match(List<int> conceptIDs, List<ConceptFilterStatus> conceptFilters, int sourceLanguage, int targetLanguage)
        {
            // Languages and the ordered concept id list must be equal. Filters are compared too,
            // but only when TSR is at or below AlwaysTranslate.
            if (this.sourceLanguage != sourceLanguage) return false;            
            if (this.targetLanguage != targetLanguage) return false;
            if (this.conceptIDs.Count != conceptIDs.Count)
            {
                return false;
            }
            for (int i = 0; i < conceptIDs.Count; i++)
            {
                if (this.conceptIDs[i] != conceptIDs[i])
                {
                    return false;
                }
            }
            if (TSR <= TranslationSelectResult.AlwaysTranslate)
            {
                // Loops over the caller's filter count, so a stored list shorter than the caller's
                // throws ArgumentOutOfRangeException.
                for (int i = 0; i < conceptFilters.Count; i++)
                {
                    if (this.conceptFilters[i] != conceptFilters[i])
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Changes the translation associated with this record to the translation or concept passsed in the parameters.
        /// </summary>
        /// <param name="selectedConceptID">The id of the concept to be selected</param>
        /// <param name="selectedTranslation">the translation to replace the current translation</param>
        /// <returns>true when the record was changed</returns>
        public bool ChangeTo(int selectedConceptID, EuroglotWord selectedTranslation)
        {
            // Returns false without changing anything when the concept id is not among this
            // record's concepts.
            for (int i = 0; i < conceptIDs.Count; i++)
            {
                if (conceptIDs[i] == selectedConceptID)
                {
                    bool change = false;
                    if (this.selectedConceptID != selectedConceptID)
                    {
                        change = true;
                        this.selectedConceptID = selectedConceptID;
                        this.translationText = selectedTranslation.Text;
                        
                    }
                    if (focusNr != selectedTranslation.FocusNumber)
                    {
                        change = true;
                        this.focusNr = selectedTranslation.FocusNumber;
                    }
                    // The text is always refreshed, but on its own it does not count as a change,
                    // so a text-only update reports false.
                    this.translationText = selectedTranslation.Text;
                    return change;
                }
            }
            return false;
        }

    }

    /// <summary>
    /// BindingList raises ItemDeleted only after the item is gone; BeforeRemove lets handlers still
    /// read the item at that index.
    /// </summary>
    public class BindingListWithRemoving<T> : BindingList<T>
    {

        protected override void RemoveItem(int index)
        {
            //Trigger the before remove event
            if (BeforeRemove != null)
            {
                ListChangedEventArgs e = new ListChangedEventArgs(ListChangedType.ItemDeleted, index);
                BeforeRemove(this, e);
            }
            //Do the deletion
            base.RemoveItem(index);
        }
        
        //Create the event
        public event ListChangedEventHandler BeforeRemove;
    }

    public class AutomaticDefaultTranslationsUI
    {
        // the list of defaults
        BindingListWithRemoving<AutomaticDefaultTranslationUI> defaultsList;
        /// <summary>
        /// -1 means nothing is selected; removing any item also clears the selection.
        /// </summary>
        int selectedIndex;

        /// <summary>
        /// Handler for changes in the list of default translations
        /// </summary>    
        /// <param name="changedTranslation">the translation that was added, changed or removed</param>
        public delegate void ListChangedHandler(AutomaticDefaultTranslationUI changedTranslation);

        // so an object can subscribe to list changes
        public event ListChangedHandler ListChanged;

        // the translation that has been removed from the BindingList       
        AutomaticDefaultTranslationUI removed;

        public AutomaticDefaultTranslationsUI()
        {
            defaultsList = new BindingListWithRemoving<AutomaticDefaultTranslationUI>();
            defaultsList.ListChanged += new ListChangedEventHandler(DefaultsList_Changed);
            defaultsList.BeforeRemove += new ListChangedEventHandler(DefaultsBefore_Remove);
            selectedIndex = -1;
        }

        /// <summary>
        /// Selects the currently selected translation
        /// </summary>
        internal AutomaticDefaultTranslationUI Selected
        {
            get
            {
                if (selectedIndex < 0 || selectedIndex >= defaultsList.Count)
                    return null;
                return defaultsList[selectedIndex];
            }
            set
            {
                // A value that is not in the list gives -1, which clears the selection.
                selectedIndex = defaultsList.IndexOf(value);
            }
        }

        /// <summary>
        /// The index that contains the selected default translation
        /// </summary>
        public int SelectedIndex { get { return selectedIndex; } set { selectedIndex = value; } }
        /// <summary>
        /// returns the list of default translations;
        /// </summary>
        public BindingListWithRemoving<AutomaticDefaultTranslationUI> List
        {
            get { return defaultsList; }
            set
            {
                // the handlers move to the new list, so its changes and removals are still reported
                defaultsList.ListChanged -= new ListChangedEventHandler(DefaultsList_Changed);
                defaultsList.BeforeRemove -= new ListChangedEventHandler(DefaultsBefore_Remove);
                defaultsList = value;
                defaultsList.ListChanged += new ListChangedEventHandler(DefaultsList_Changed);
                defaultsList.BeforeRemove += new ListChangedEventHandler(DefaultsBefore_Remove);
            }
        }

        private void OnListChange(AutomaticDefaultTranslationUI changedTranslation)
        {
            if (ListChanged != null)
                ListChanged(changedTranslation);
        }

        private void DefaultsList_Changed(Object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // if we are removing something, send the removed object
                OnListChange(removed);
            }
            else
            {
                // otherwise send one of the defaults in the list
                if (e.ListChangedType == ListChangedType.ItemChanged || e.ListChangedType == ListChangedType.ItemAdded)
                {
                    // Added and changed events report the item at NewIndex. Other change types,
                    // such as reset or move, are not passed on.
                    OnListChange(defaultsList[e.NewIndex]);
                }
            }
        }

      
        private void DefaultsBefore_Remove(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // Remembers the item before it leaves the list, so the ItemDeleted handler can
                // still report it.
                this.removed = defaultsList[e.NewIndex];
                selectedIndex = -1;
            }
        }

        /// <summary>
        /// returns the default that matches the concepts and conceptfilters
        /// When none matches, this returns null
        /// </summary>
        public AutomaticDefaultTranslationUI FindDefaultTranslation(List<int> conceptIDs, List<ConceptFilterStatus> conceptFilters, int sourceLanguage, int targetlanguage)
        {
            foreach (AutomaticDefaultTranslationUI aDT in defaultsList)
            {
                if (aDT.Match(conceptIDs, conceptFilters, sourceLanguage, targetlanguage))
                    return aDT;
            }
            return null;
        }

        /// <summary>
        /// returns the default that matches the active segment
        /// </summary>
        public AutomaticDefaultTranslationUI FindDefaultTranslation(AutomaticSegment currentSegment)
        {
            if (currentSegment != null)
            {
                foreach (AutomaticDefaultTranslationUI aDT in defaultsList)
                {
                    if (aDT.Match(currentSegment))
                        return aDT;
                }
            }
            return null;
        }

        
        /// <summary>
        /// Creates a new default translation.
        /// If another default translation exists:
        /// this method returns null and nothing is created
        /// </summary>
        /// <param name="currentSegment">The curent segment</param>
        /// <param name="selectedConceptID">the conceptID of the translation</param>
        /// <param name="selectedTranslation">the translation.</param>
        public AutomaticDefaultTranslationUI CreateDefaultTranslation(AutomaticSegment currentSegment,int selectedConceptID, EuroglotWord selectedTranslation)
        {
            // At most one default per matching segment, so the first match found by
            // FindDefaultTranslation decides which default applies.
            if (FindDefaultTranslation(currentSegment) != null)
                return null;

            AutomaticDefaultTranslationUI aDT = new AutomaticDefaultTranslationUI(currentSegment,selectedConceptID,selectedTranslation);
            
            defaultsList.Add(aDT);
            return aDT;
        }

        /// <summary>
        /// Change a default translation. Automaticallly fires a ListChangedEvent when changed
        /// </summary>
        /// <param name="defaultTranslation">The default translation that is changed</param>
        /// <param name="selectedConceptID">the id of the new ConceptID of the translation</param>
        /// <param name="selectedTranslation">the target translation to replace the current translation</param>
        /// <returns>success: true when the default translation is changed.</returns>
        public bool ChangeDefaultTranslation(AutomaticDefaultTranslationUI defaultTranslation, int selectedConceptID, EuroglotWord selectedTranslation)
        {
            bool change = defaultTranslation.ChangeTo(selectedConceptID, selectedTranslation);
            if (!change) return false;
            // ResetItem raises ItemChanged, which passes the change on to ListChanged subscribers.
            defaultsList.ResetItem(defaultsList.IndexOf(defaultTranslation));
            return true;
        }

        internal void AddRange(IEnumerable<AutomaticDefaultTranslation> collection)
        {
            // Events are switched off during bulk loading, so no ListChanged fires per item and
            // none is raised at the end.
            defaultsList.RaiseListChangedEvents = false;
            foreach (AutomaticDefaultTranslation aDT in collection)
            {
                defaultsList.Add(new AutomaticDefaultTranslationUI(aDT));
            }
            defaultsList.RaiseListChangedEvents = true;
        }


        internal void Remove(int index)
        {
            // Out-of-range indices are ignored instead of throwing.
            if (index < 0 || index >= defaultsList.Count)
                return;
            defaultsList.RemoveAt(index);
        }
    }
}
