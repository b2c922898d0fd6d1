/*
 * Lays out the lines of word data from one segment (source or target) of a grid data object,
 * paints them with hover, highlight, selection and text-range backgrounds, and reports changes
 * through events. MeasureGrid turns the active segment's lines into display lines according to the
 * display type, inserts padding lines, assigns vertical offsets and links every display word into
 * a prev/next chain; painting, text extraction and range selection walk that chain. Mouse handlers
 * add the scroll offset to pointer locations to get content coordinates before hit-testing, while
 * drawing subtracts it again. Members that read ActiveSegmentData dereference gridData, so they
 * need GridData to have been set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using LanveLio.Euroglot.Types;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LanveLio.Automatic.Grid {
    public class AutomaticGridContent : UserControl{
        /// <summary>
        /// Wrapper built by the GridData setter; null at start and after Clear, and MeasureGrid
        /// does nothing while it is null.
        /// </summary>
        private AutomaticGridContentDataUI gridData;
        /// <summary>
        /// Display lines produced by MeasureGrid in top-to-bottom order, padding lines included;
        /// word bounds stored in them are in content coordinates, before any scroll offset.
        /// </summary>
        private List<AutomaticLineUI> displayData;
        private ToolTip toolTip;
        /// <summary>
        /// Selects which segment ActiveSegmentData fetches, and whether a group's source or target
        /// list is used when drawing linked words.
        /// </summary>
        private AutomaticGridContentData.ActiveSegment activeSegment;
        /// <summary>
        /// One entry per sentence giving its number of display lines, rebuilt by MeasureGrid;
        /// padding lines from emptyLines are not counted here.
        /// </summary>
        private List<int> linesInSentence;
        /// <summary>
        /// Extra blank lines to insert after each sentence, indexed like linesInSentence; reset to
        /// zeros by InvalidateEmptyLines and changed through AdjustEmptyLines.
        /// </summary>
        private List<int> emptyLines;
        /// <summary>
        /// True while MeasureGrid runs, so AdjustEmptyLines called by a listener of a measuring
        /// event changes the padding without starting a nested measure.
        /// </summary>
        private bool measuring;
        /// <summary>
        /// Word chosen by a click or by the SelectedWord, SelectedSentenceNr or
        /// SelectByLexicalSegment setters.
        /// </summary>
        private AutomaticWordUI selectedWord;
        /// <summary>
        /// Word set from outside by HighlightByLexicalSegment; a new hover clears it, and a new
        /// highlight clears the hover.
        /// </summary>
        private AutomaticWordUI highlightedWord;
        private AutomaticWordUI hoveredWord;
        /// <summary>
        /// Display line whose remark area is under the pointer; non-null while its tooltip is
        /// shown.
        /// </summary>
        private AutomaticLineUI lineOfRemark;
        /// <summary>
        /// Ends of the dragged text range; selectTo may come before selectFrom in the chain, and it
        /// is null between MouseDown and the first adjustment.
        /// </summary>
        private AutomaticWordUI selectFrom,selectTo;
        /// <summary>
        /// Chooses the gradient and outline colours in DrawBounds.
        /// </summary>
        private enum WordState { 
            Hover,
            HoverDim,
            LinkHover,
            Selected,
            SelectedDim,
            LinkSelected,
            TextSelected}
        /// <summary>
        /// Index into ActiveSegmentData of the selected sentence, or -1 for none.
        /// </summary>
        private int selectedSentence = -1;
        /// <summary>
        /// Set while HoverAtPoint raises WordHoverChanged, so a listener calling RemoveHighlight
        /// back does not wipe the hover being set.
        /// </summary>
        private bool highlighting = false;
        /// <summary>
        /// Set while SelectAtPoint raises its events, so a listener calling RemoveSelection back
        /// does not drop the word just selected.
        /// </summary>
        private bool selecting = false;
        private bool mouseIsDown = false;
        /// <summary>
        /// Compared with wasModifierDown: a difference forces hover and selection to re-raise their
        /// events and reverses the layer order in DrawGrid.
        /// </summary>
        private bool isModifierDown = false;
        private bool wasModifierDown = false;
        /// <summary>
        /// none gives one display line per sentence; the other modes wrap to the control width.
        /// </summary>
        private GridDisplayType displayAs = GridDisplayType.none;

        /// <summary>
        /// only to be used for book-keeping
        /// </summary>
        private int hscrollPosition = 0;
        /// <summary>
        /// only to be used for book-keeping
        /// </summary>
        private int vscrollPosition = 0;
        //views wrap the grid lines, so these are ignored in the view.
        private float scrollWidth = 0;
        /// <summary>
        /// Content extents from the last MeasureGrid; ScrollWidth and ScrollHeight round them up,
        /// and the change events fire only when a value differs.
        /// </summary>
        private float scrollHeight = 0;
        /// <summary>
        /// Size seen at the last Resize, so the handler can tell which dimension changed.
        /// </summary>
        private Size lastResizedSize;

        #region events
      
        /// <summary>
        /// Most events pass no sender; listeners read this control's properties to learn the new
        /// state.
        /// </summary>
        public event ScrollWidthChangedHandler ScrollWidthChanged;
        public event ScrollHeightChangedHandler ScrollHeightChanged;
        public event SelectedHandler Selected;
        public event EventHandler SelectionChanged;
        public event WordSelectionChangedHandler WordSelectionChanged;
        public event WordSelectionChangedHandler WordHoverChanged;
        public event SentenceChangedHandler SentenceChanged;
        public event NrOfSentencesChangedHandler NrOfSentencesChanged;
        /// <summary>
        /// Raised from inside MeasureGrid, with measuring set, for each sentence whose line count
        /// changed while the sentence count stayed the same.
        /// </summary>
        public event LinesInSentenceChangedHandler LinesInSentenceChanged;
        
        #endregion
        #region constructor and destructors
        /// <summary>
        /// Builds the empty control: lists and defaults first, then event wiring and the tooltip,
        /// and Clear last so the first paint shows a blank grid.
        /// </summary>
        public AutomaticGridContent() {
            InitializeComponent();
            linesInSentence = new List<int>();
            emptyLines = new List<int>();
            activeSegment = AutomaticGridContentData.ActiveSegment.Source;
            displayAs = GridDisplayType.none;

            this.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Window);
            //turn off flickering
            //see: http://www.syncfusion.com/FAQ/WindowsForms/FAQ_c48c.aspx
            this.DoubleBuffered = true;  
            // Recorded now so the first Resize compares against the initial size rather than an
            // empty one.
            lastResizedSize = this.Size;
            // Runs after InitializeComponent, so it replaces the Font scaling mode that method
            // sets.
            this.AutoScaleMode = AutoScaleMode.Inherit;
            
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AutomaticGridContent_Paint);
            this.Resize += new System.EventHandler(this.AutomaticGridContent_Resize);
            this.FontChanged += new System.EventHandler(this.AutomaticGridContent_FontChanged);
            this.MouseMove += new MouseEventHandler(this.AutomaticGridContent_MouseMove);
            this.MouseLeave += new System.EventHandler(this.AutomaticGridContent_MouseLeave);
            this.MouseClick += new MouseEventHandler(this.AutomaticGridContent_MouseClick);
            this.MouseDown += new MouseEventHandler(this.AutomaticGridContent_MouseDown);
            this.MouseUp += new MouseEventHandler(this.AutomaticGridContent_MouseUp);


            // Created inside components so Dispose releases it with the container; ShowAlways and
            // zero delays make a remark appear at once, even when the form is not active.
            toolTip = new System.Windows.Forms.ToolTip(components);
            toolTip.ShowAlways = true;
            toolTip.ReshowDelay = 0;
            toolTip.InitialDelay = 0;

            lineOfRemark = null;
            
            //draw an empty grid
            Clear();
        }

        /// <summary>
        /// Drops the data and every selection, hover and range state; the scroll extents keep their
        /// old values until the next MeasureGrid, and no events are raised.
        /// </summary>
        internal void Clear() {
            gridData = null;
            displayData = new List<AutomaticLineUI>();
            selectedWord = null;
            highlightedWord = null;
            hoveredWord = null;
            if (lineOfRemark != null) {
                // The tooltip is hidden only when a remark is currently shown.
                toolTip.Hide(this);
            }
            lineOfRemark = null;
            selectedSentence = -1;
            selectFrom = null;
            selectTo = null;

            // Refresh repaints at once, unlike Invalidate, so the blank grid is on screen before
            // the per-sentence lists are emptied.
            this.Refresh();
            linesInSentence.Clear();
            emptyLines.Clear();
        }

        #endregion
        #region event raisers

        /// <summary>
        /// Each raiser checks for subscribers first, since raising an event with none throws.
        /// </summary>
        void OnSelectionChanged(EventArgs e) {
            if (SelectionChanged != null)
                SelectionChanged(this, e);
        }

        void OnWordSelectionChanged(AutomaticWordData newSelection) {
            if (WordSelectionChanged != null)
                WordSelectionChanged(newSelection);
        }
        
        void OnWordHoverChanged(AutomaticWordData newHover) {
            if (WordHoverChanged != null)
                WordHoverChanged(newHover);
        }
        void OnSelected() {
            if (Selected != null)
                Selected();
        }

        void OnSentenceChanged() {
            if (SentenceChanged != null)
                SentenceChanged();
        }

        void OnNrOfSentencesChanged(int count) {
            if (NrOfSentencesChanged != null)
                NrOfSentencesChanged(count);
        }

        void OnLinesInSentenceChanged(int sentence) {
            if (LinesInSentenceChanged != null)
                LinesInSentenceChanged(sentence);
        }

        void OnScrollWidthChanged() {
            if (ScrollWidthChanged != null)
                ScrollWidthChanged();
        }

        void OnScrollHeightChanged() {
            if (ScrollHeightChanged != null)
                ScrollHeightChanged();
        }
        #endregion
        #region computation
        
        /// <summary>
        /// Rebuilds displayData from the active segment: lays out lines for the current mode,
        /// raises sentence-count or per-sentence line-count events, inserts padding, sets each
        /// line's y offset, links the word chain and updates the scroll extents. Width starts at
        /// the control width in the wrapping modes and at 0 in none mode, then grows to the widest
        /// line.
        /// </summary>
        private void MeasureGrid() {
            if (gridData == null) {
                return;
            }
            // A Graphics for text measuring only; it is disposed at the end of the method.
            Graphics g = this.CreateGraphics();
            float width = 0;
            float height = 0;

            // Copy of the previous counts, compared after layout to decide which events to raise.
            List<int> oldlines = new List<int>(linesInSentence);
            linesInSentence.Clear();
            measuring = true;
            List<AutomaticLineData> lineData = ActiveSegmentData;
            displayData.Clear();
            if (lineData != null) {
                if (lineData.Count > 0) {
                    if (displayAs == GridDisplayType.none) {
                        foreach (AutomaticLineData sentence in lineData) {
                            // One display line per sentence, however wide, so every count is 1.
                            AutomaticLineUI line = new AutomaticLineUI(sentence);
                            line.MeasureContents(g, Font);
                            displayData.Add(line);
                            linesInSentence.Add(1);
                        }
                    }
                    else if (displayAs == GridDisplayType.WordWrap) {
                        // Lines are filled up to the control width and sentences run on within a
                        // line, so one display line can hold the tail of one sentence and the
                        // start of the next. This mode adds no entries to linesInSentence, so
                        // LinesForSentence returns 0 and AddEmptyLines inserts nothing.
                        width = this.Width;
                        int sentIndex = 0;
                        int wordindex = 0;
                        while (sentIndex < lineData.Count) {
                            AutomaticLineUI line = new AutomaticLineUI();
                            do {     //while not the line fits in window
                                AutomaticLineData sentence = lineData[sentIndex];
                                List<AutomaticLineRemark> remarks = sentence.Remarks;
                                // Add returns the index where the next display line must start;
                                // for a 10-word sentence where only 6 words fit it returns 6, the
                                // loop breaks, and the next display line resumes at word 6 of the
                                // same sentence.
                                int nextLineStartIndex = line.Add(sentence, wordindex, g, this.Font, width);
                                // Remarks are attached only to the line where the sentence starts,
                                // not to its continuation lines.
                                if (wordindex == 0) {
                                    line.AddRemarks(remarks);
                                }
                                if (nextLineStartIndex < sentence.Count) {
                                    //not continue
                                    wordindex = nextLineStartIndex;
                                    break;
                                }
                                // The whole sentence fitted, so the next sentence continues in the
                                // same display line from its first word.
                                sentIndex++; //continue in next line
                                wordindex = 0;
                            }
                            while (sentIndex < lineData.Count);
                            line.MeasureContents(g, Font);
                            displayData.Add(line);
                        }
                    }
                    else if (displayAs == GridDisplayType.SeparateSentences) {
                        // Each sentence wraps on its own lines followed by one blank line; a
                        // sentence needing 3 lines is counted as 4, and a sentence with no words
                        // yields only the blank line, counted as 1.
                        foreach (AutomaticLineData sentence in lineData) {
                            int nrOfLines = 0;
                            width = this.Width;
                            int nextLineStartIndex = 0;
                            List<AutomaticLineRemark> remarks = sentence.Remarks;
                            int language = sentence.Language;
                            while (nextLineStartIndex < sentence.Count) {
                                AutomaticLineUI line = new AutomaticLineUI(remarks, new List<AutomaticWordData>(), language);
                                // Later lines of the same sentence get null, so the remarks sit on
                                // the first line only.
                                remarks = null;     //only add to the first
                                nextLineStartIndex = line.Add(sentence, nextLineStartIndex, g, this.Font, width);
                                line.MeasureContents(g, Font);
                                displayData.Add(line);
                                nrOfLines++;
                            }
                            displayData.Add(EmptyLine(g));
                            nrOfLines++;
                            linesInSentence.Add(nrOfLines);
                        }
                    }
                    else {
                        // Any display type other than the three handled here throws before the
                        // layout is used.
                        throw new Exception("Invalid GridDisplayType");
                    }

                    //this way, when we are resized and lines are about to be rewordwrapped,
                    //the scroll position is not changed.  This prevents any flickering when being scrolled.
                    if (oldlines.Count != linesInSentence.Count) {
                        // A change in sentence count resets all padding to zero before listeners
                        // hear of it, and in that case no per-sentence line events are raised.
                        InvalidateEmptyLines();
                        OnNrOfSentencesChanged(linesInSentence.Count);
                    }
                    else {
                        for (int i = 0; i < linesInSentence.Count; i++) {
                            if (oldlines[i] != linesInSentence[i]) {
                                // Lets listeners re-align this sentence, for example by calling
                                // AdjustEmptyLines, which only updates the counts while measuring
                                // is set.
                                OnLinesInSentenceChanged(i);
                            }
                        }

                    }
                    // Runs after the events above, so padding adjusted by listeners during this
                    // measure is already used here.
                    AddEmptyLines();

                    //finally, measure the y offsets 
                    foreach (AutomaticLineUI line in displayData) {
                        if (width < line.Size.Width) {
                            width = line.Size.Width;
                        }
                        line.Offset(0, height);
                        height += line.Size.Height;
                    }
                    
                    //finaly, link list in reverse direction
                    {
                        AutomaticWordUI prev = null;
                        foreach (AutomaticLineUI line in displayData) {
                            foreach (AutomaticWordUI word in line) {
                                word.prev = prev;
                                if (prev != null) {
                                    prev.next = word;
                                }
                                prev = word;
                            }
                        }
                    }
                }
            }
            g.Dispose();

            // The extents are compared with the stored values so owners are told only of real
            // changes.
            if (width != scrollWidth) {
                scrollWidth = width;
                OnScrollWidthChanged();
            }
            if (height != scrollHeight) {
                scrollHeight = height;
                OnScrollHeightChanged();
            }
            measuring = false;
            this.Invalidate();
        }

        /// <summary>
        /// Inserts each sentence's padding right after its lines. With line counts 2 and 3 and
        /// padding 1 and 0, one blank goes in at index 2, then the index moves to 3 and on to 6
        /// with nothing more inserted; emptyLines must have at least one entry per sentence.
        /// </summary>
        private void AddEmptyLines() {
            Graphics g = this.CreateGraphics();
            int index = 0;
            for (int i = 0; i < linesInSentence.Count; i++) {
                index += linesInSentence[i];
                for (int j = 0; j < emptyLines[i]; j++) {
                    displayData.Insert(index, EmptyLine(g));
                }
                index += emptyLines[i];
            }
            g.Dispose();
        }

        /// <summary>
        /// A line holding a single-space word with no data behind it, measured so the blank line
        /// has the current font's height.
        /// </summary>
        private AutomaticLineUI EmptyLine(Graphics g) {
            AutomaticLineUI line = new AutomaticLineUI();
            AutomaticWordUI word = new AutomaticWordUI(" ", null, null);
            line.Add(word);
            line.MeasureContents(g, Font);
            return line;
        }

        /// <summary>
        /// Out-of-range sentence numbers give 0 instead of throwing.
        /// </summary>
        public int LinesForSentence(int sentence) {
            if (sentence < 0 || sentence >= linesInSentence.Count) {
                return 0;
            }
            return linesInSentence[sentence];
        }

        /// <summary>
        /// Sizes the padding list to the current sentence count, all zeros; it does not re-measure,
        /// so the layout keeps its old padding until the next MeasureGrid.
        /// </summary>
        public void InvalidateEmptyLines() {
            emptyLines.Clear();
            for (int i = 0; i < linesInSentence.Count; i++) {
                emptyLines.Add(0);
            }
        }

        /// <summary>
        /// Applies a padding change and returns the part actually applied, since padding cannot go
        /// below zero. With padding 2 and delta -5, padding reaches -3, the delta is cut to -2 and
        /// padding set to 0, so -2 is returned. A change re-measures unless a measure is already
        /// running.
        /// </summary>
        public int AdjustEmptyLines(int sentenceNr, int paddingDelta) {
            if (paddingDelta == 0) {
                return 0;
            }
            if (linesInSentence.Count <= sentenceNr) {
                return 0;
            }
            int padding = emptyLines[sentenceNr];
            padding+=paddingDelta;
            if (padding < 0) {
                paddingDelta -= padding;
                padding = 0;
            }
            if (emptyLines[sentenceNr] != padding) {
                emptyLines[sentenceNr] = padding;
                if (!measuring) {
                    MeasureGrid();
                }
            }
            return paddingDelta;
                
        }
        #endregion
        #region wordlocations
        /// <summary>
        /// Linear search over every display word using Equals against the data word; the first
        /// match wins and null gives null.
        /// </summary>
        private AutomaticWordUI FindInDisplayData(LanveLio.Euroglot.Types.AutomaticWordData word) {
            if (word == null) {
                return null;
            }
            foreach (AutomaticLineUI line in displayData) {
                foreach (AutomaticWordUI displayWord in line) {
                    if (displayWord.Equals(word)) {
                        return displayWord;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Find which pair of indices has to be used to fetch this word from gridData
        /// </summary>
        /// <param name="dword"></param>
        /// <returns></returns>
        private int[] FindPositionInGridData(AutomaticWordUI dword) {
            // The pair is {sentence index, word index} within ActiveSegmentData, found by a full
            // scan with Equals; null when the word is absent.
            if (dword == null) {
                return null;
            }
            List<AutomaticLineData> data = ActiveSegmentData;
            int lineNr = 0;
            foreach (AutomaticLineData line in data) {
                int wordNr = 0;
                foreach (AutomaticWordData word in line) {
                    if (word.Equals(dword)) {
                        return new int[] { lineNr, wordNr };
                    }
                    wordNr++;
                }
                lineNr++;
            }
            return null;
        }

        /// <summary>
        /// Lines are matched by reference, not by content; -1 for null or a line not in the active
        /// segment.
        /// </summary>
        private int FindPositionInGridData(AutomaticLineData line) {
            if (line == null) {
                return -1;
            }
            List<AutomaticLineData> data = ActiveSegmentData;
            int lineNr = 0;
            foreach (AutomaticLineData iline in data) {
                if (iline == line) {
                    return lineNr;
                }
                lineNr++;
            }
            return -1;
        }

        /// <summary>
        /// finds each word data that contains the indicated displayword
        /// </summary>
        /// <param name="dword"></param>
        /// <returns></returns>
        private AutomaticWordData FindInGridData(AutomaticWordUI dword) {
            // Scans the active segment and returns the first data word equal to the display word.
            if (dword == null) {
                return null;
            }
            List<AutomaticLineData> data = ActiveSegmentData;
            foreach (AutomaticLineData line in data) {
                foreach (AutomaticWordData word in line) {
                    if (word.Equals(dword)) {
                        return word;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Indexes sentence then word with no range check, so pos must come from
        /// FindPositionInGridData on the current data.
        /// </summary>
        private AutomaticWordData FetchWordData(int[] pos) {
            List<AutomaticLineData> data = ActiveSegmentData;
            return data[pos[0]][pos[1]];
        }

        /// <summary>
        /// The point must be in content coordinates; the first line that hits returns its word.
        /// </summary>
        private AutomaticWordUI GetWordByPoint(System.Drawing.Point p) {
            foreach (AutomaticLineUI line in displayData) {
                AutomaticWordUI wd = line.GetWordByPoint(p);
                if (wd != null) {
                    return wd;
                }
            }
            return null;
        }

        /// <summary>
        /// Same hit-test as GetWordByPoint, but against each line's remark area.
        /// </summary>
        private AutomaticLineUI GetLineOfRemarkByPoint(System.Drawing.Point p) {
            foreach (AutomaticLineUI line in displayData) {
                if (line.GetLineOfRemarkByPoint(p)) {
                    return line;
                }
            }
            return null;
        }


        #endregion
        #region selection
        /// <summary>
        /// Updates the hovered word and raises WordHoverChanged with its data word, then switches
        /// the remark tooltip when the pointer enters another line's remark area. Both steps also
        /// run when the modifier state changed, so the display follows the key.
        /// </summary>
        private void HoverAtPoint(System.Drawing.Point p) {
            highlighting = true;
            AutomaticWordUI dword = GetWordByPoint(p);
            if (dword != hoveredWord || wasModifierDown != isModifierDown) {
                OnWordHoverChanged(FindInGridData(dword));
                this.hoveredWord = dword;
                // A fresh hover drops any highlight set from outside, so only one of the two is
                // drawn.
                this.highlightedWord = null;
                this.Invalidate();
            }
            highlighting = false;
            //and for the remark tooltip (displayed only when showRemarks)
            AutomaticLineUI line = GetLineOfRemarkByPoint(p);
            if (line != lineOfRemark || wasModifierDown != isModifierDown) {
                // Null here makes ShowRemark hide the tooltip.
                lineOfRemark = line;
                // The tooltip is placed in control coordinates, so the scroll offset is taken off
                // again.
                ShowRemark(new Point(p.X - ScrollOffset.X, p.Y - ScrollOffset.Y));
            }
        }

        /// <summary>
        /// Selects the word under the point, raises WordSelectionChanged, and raises
        /// SentenceChanged when the word belongs to a different sentence; the point must be in
        /// content coordinates.
        /// </summary>
        private void SelectAtPoint(System.Drawing.Point p) {
            selecting = true;
            AutomaticWordUI dword = GetWordByPoint(p);
            if (dword != selectedWord || wasModifierDown != isModifierDown) {
                // Records the modifier state, so later paints and hovers compare against the state
                // at this selection.
                wasModifierDown = isModifierDown;
                this.selectedWord = dword;
                OnWordSelectionChanged(selectedWord);
                if (selectedWord != null) {
                    int[] pos = FindPositionInGridData(selectedWord);
                    if (pos != null) {
                        if (selectedSentence != pos[0]) {
                            selectedSentence = pos[0];
                            OnSentenceChanged();
                        }
                    }
                }
                this.Invalidate();
            }
            selecting = false;
        }

        /// <summary>
        /// Is envoked when hovering over tokens in other areas (e.g. the Glossereries in the main form)
        /// </summary>
        public void RemoveHighlight() {
            // Ignored while this control is raising its own hover event.
            if (highlighting) {
                return;
            }
            hoveredWord = null;
            highlightedWord = null;
            Invalidate();
        }

        /// <summary>
        /// Is envoked when hovering over tokens in other areas (e.g. the Glossereries in the main form)
        /// </summary>
        /// <param name="segment"></param>
        public void HighlightByLexicalSegment(AutomaticSegment segment) {
            // Maps the segment to its group segment and highlights the first token whose group has
            // that same lexicalSegment reference, clearing the hover; if no token matches, the
            // current highlight is left as it is.
            if (segment == null) {
                RemoveHighlight();
                return;
            }
            List<AutomaticLineData> storage = ActiveSegmentData;
            IAutomaticSegment segToFind = AutomaticGroup.GetGroupSegment(segment);
            if (segToFind == null) {
                RemoveHighlight();
                return;
            }
            foreach (AutomaticLineData sentence in storage) {
                foreach (AutomaticWordData token in sentence) {
                    AutomaticGroup group = token.Group;
                    if (group != null) {
                        IAutomaticSegment groupseg = group.lexicalSegment;
                        if (groupseg == segToFind) {
                            //highlight found!
                            AutomaticWordUI displayWord = FindInDisplayData(token);
                            if (displayWord != highlightedWord) {
                                highlightedWord = displayWord;
                                hoveredWord = null;
                                this.Invalidate();
                            }
                            return;
                        }
                    }
                }
            }
            //not found 
            return;
        }
        
        
        /// <summary>
        /// is envoked when something else is deselected
        /// </summary>
        public void RemoveSelection() {
            // Clears only the selected word; the text range and selected sentence stay, and it is
            // ignored while this control raises its own selection events.
            if (selecting) {
                return;
            }
            selectedWord = null;
            this.Invalidate();
        }

        /// <summary>
        /// Finds the first token whose group's lexicalSegment is the same reference as the group
        /// segment, counting sentences on the way, and selects it. SentenceChanged is raised before
        /// WordSelectionChanged, and nothing changes when no token matches.
        /// </summary>
        public void SelectByLexicalSegment(AutomaticSegment segment) {
            if (segment == null) {
                RemoveSelection();
                return;
            }
            List<AutomaticLineData> storage = ActiveSegmentData;
            IAutomaticSegment segToFind = AutomaticGroup.GetGroupSegment(segment);
            if (segToFind==null) {
                RemoveSelection();
                return;
            }
            // Returns early when the selected word's group already equals the segment looked for.
            if (selectedWord != null) {
                if (segToFind == selectedWord.Group) {
                    return;
                }
            }
            int sentenceNr = 0;
            foreach (AutomaticLineData sentence in storage) {
                foreach (AutomaticWordData token in sentence) {
                    AutomaticGroup group = token.Group;
                    if (group != null) {
                        IAutomaticSegment groupseg = group.lexicalSegment;
                        if (groupseg == segToFind) {
                            //highlight found!
                            if (sentenceNr != selectedSentence) {
                                selectedSentence = sentenceNr;
                                OnSentenceChanged();
                            }
                            AutomaticWordUI displayWord = FindInDisplayData(token);
                            if (displayWord != selectedWord) {
                                selectedWord = displayWord;
                                OnWordSelectionChanged(token);
                                this.Invalidate();
                            }
                            return;
                        }
                    }
                }
                sentenceNr++;
            }
            //not found 
            return;
        }
        /// <summary>
        /// Indexes the first and last display lines directly, so it expects a measured grid with at
        /// least one line; Refresh paints the range at once.
        /// </summary>
        public void SelectAll() {
            AutomaticLineUI line = displayData[0];
            selectFrom = line[0] as AutomaticWordUI;
            line = displayData[displayData.Count-1];
            selectTo = line[line.Count - 1] as AutomaticWordUI;
            OnSelectionChanged(null);
            this.Refresh();
        }
       
        /// <summary>
        /// The point is in control coordinates; with no remark line the tooltip is hidden instead.
        /// </summary>
        public void ShowRemark(System.Drawing.Point mousePoint) {
            if (lineOfRemark == null) {
                toolTip.Hide(this);
                return;
            }
            toolTip.Show(lineOfRemark.TooltipText, this, mousePoint);
        }
        #endregion
        #region drawing

        /// <summary>
        /// Paint order: clear, word backgrounds, the text of every line over them, then the text
        /// range over everything. Normally the selected word's background is drawn last and so on
        /// top; when the modifier state differs from the one recorded at selection, the highlight
        /// goes on top instead.
        /// </summary>
        private void DrawGrid(System.Drawing.Graphics g) {
            g.Clear(BackColor);
            if (isModifierDown != wasModifierDown) {
                DrawSelectedWordBounds(g);
                DrawHoveredWordBounds(g);
                DrawHighlightedWordBounds(g);
            }
            else { 
                DrawHighlightedWordBounds(g);
                DrawHoveredWordBounds(g);
                DrawSelectedWordBounds(g);
            }
            DrawLines(g, displayData);
            DrawSelection(g, displayData);
        }

        /// <summary>
        /// Walks the chain from selectFrom toward selectTo, forwards or backwards as ComesAfter
        /// says, filling each word and redrawing its text in white over the fill. If selectTo is
        /// not reached, the walk ends at the end of the chain.
        /// </summary>
        private void DrawSelection(Graphics g, List<AutomaticLineUI> displayData) {
            if (selectFrom == null || selectTo == null) { 
                return;
            }
            Brush selTextBrush = new SolidBrush(System.Drawing.Color.White);
            PointF p = new PointF();
            AutomaticWordUI w = selectFrom;
            bool forwards = selectTo.ComesAfter(selectFrom);
            // The end word is drawn too, so a one-word range shows that word.
            while (w != null) {
                DrawBounds(g, w.Bounds, WordState.TextSelected);
                p.X = w.Bounds.X;
                p.Y = w.Bounds.Y;
                p.X -= ScrollOffset.X;
                p.Y -= ScrollOffset.Y;
                g.DrawString(w.Text, this.Font, selTextBrush, p);
                if (w == selectTo) {
                    break;
                }
                if (forwards) {
                    w = w.next;
                }
                else { 
                    w = w.prev;
                }
            }
            selTextBrush.Dispose();
        }

        /// <summary>
        /// Each line draws itself shifted by the scroll offset.
        /// </summary>
        private void DrawLines(Graphics g, List<AutomaticLineUI> displayData) {
            if (displayData == null) { 
                return;
            }
            
            foreach (AutomaticLineUI line in displayData) {
                line.Draw(g, ScrollOffset, this.Font);
            }
        }
        
        /// <summary>
        /// Fills the words of the selected word's group from the active segment's list, skipped
        /// when the modifier was down at selection, then fills the selected word itself.
        /// </summary>
        private void DrawSelectedWordBounds(Graphics g) {
            if (selectedWord == null) {
                return;
            }
            if (selectedWord.Group != null) {
                List<AutomaticWordData> compWords = selectedWord.Group.source;
                if (activeSegment == AutomaticGridContentData.ActiveSegment.Target) {
                    compWords = selectedWord.Group.target;
                }
                foreach (AutomaticWordData compWord in compWords) {
                    if (!wasModifierDown) {
                        AutomaticWordUI displayCompWord = FindInDisplayData(compWord);
                        if (displayCompWord != null) {
                            DrawBounds(g, displayCompWord.Bounds, WordState.SelectedDim);
                        }
                    }
                }
            }
            DrawBounds(g, selectedWord.Bounds, WordState.SelectedDim);
        }
        private void DrawLinkSelectedWordBounds(Graphics g, RectangleF bounds) {
            List<AutomaticWordData> compWords = selectedWord.Group.source;
            if (activeSegment == AutomaticGridContentData.ActiveSegment.Target) {
                compWords = selectedWord.Group.target;
            }
            foreach (AutomaticWordData compWord in compWords) {
                DrawBounds(g, bounds, WordState.LinkSelected);
            }
        }

        /// <summary>
        /// Fills the hovered word's group partners unless the modifier is down, then the hovered
        /// word, in the selection colour while the button is held.
        /// </summary>
        private void DrawHoveredWordBounds(Graphics g) {
            if (hoveredWord == null) {
                return;
            }
            if (hoveredWord.Group  != null) {
                List<AutomaticWordData> compWords = hoveredWord.Group.source;
                if (activeSegment == AutomaticGridContentData.ActiveSegment.Target) {
                    compWords = hoveredWord.Group.target;
                }
                foreach (AutomaticWordData compWord in compWords) {
                    if (!isModifierDown) {
                        AutomaticWordUI displayCompWord = FindInDisplayData(compWord);
                        if (displayCompWord != null) {
                            DrawBounds(g, displayCompWord.Bounds, WordState.Hover);
                        }
                    }
                }
            }

            if (mouseIsDown) {
                DrawBounds(g, hoveredWord.Bounds, WordState.SelectedDim);
            }
            else {
                DrawBounds(g, hoveredWord.Bounds, WordState.Hover);
            }
        }

        /// <summary>
        /// Only group partners are filled, so a highlighted word without a group draws nothing.
        /// </summary>
        private void DrawHighlightedWordBounds(Graphics g) {
            if (highlightedWord == null || highlightedWord.Group == null) {
                return;
            }
            List<AutomaticWordData> compWords = highlightedWord.Group.source;
            if (activeSegment == AutomaticGridContentData.ActiveSegment.Target) {
                compWords = highlightedWord.Group.target;
            }
            foreach (AutomaticWordData compWord in compWords) {
                AutomaticWordUI displayCompWord = FindInDisplayData(compWord);
                if (displayCompWord != null) {
                    DrawBounds(g, displayCompWord.Bounds, WordState.LinkHover);
                }
            }
        }

        /// <summary>
        /// Converts content bounds to control coordinates, grows them by one pixel on each side,
        /// fills a vertical gradient and outlines them. With bounds (10,40,30,14) and scroll (0,20)
        /// the filled rectangle is (9,19,32,16); the struct is a copy, so the caller's bounds stay
        /// unchanged.
        /// </summary>
        private void DrawBounds(Graphics g, RectangleF bounds, WordState state) {
            Color boundsColorBegin, boundsColorEnd, pencolor;
            switch (state) { 
                    case WordState.Hover:
                        boundsColorBegin = System.Drawing.Color.Bisque;
                        boundsColorEnd = System.Drawing.Color.PeachPuff;
                        pencolor = System.Drawing.Color.Yellow;
                        break;
                    case WordState.HoverDim:
                        boundsColorBegin = System.Drawing.Color.LightYellow;
                        boundsColorEnd = System.Drawing.Color.Bisque;
                        pencolor = System.Drawing.Color.Yellow;
                        break;
                    case WordState.LinkHover:
                        boundsColorBegin = System.Drawing.Color.LightYellow;
                        boundsColorEnd = System.Drawing.Color.Bisque;
                        pencolor = System.Drawing.Color.LightGray;
                        break;
                    case WordState.Selected:
                        boundsColorBegin = System.Drawing.Color.AliceBlue;
                        boundsColorEnd = System.Drawing.Color.SkyBlue;
                        pencolor = System.Drawing.Color.SteelBlue;
                        break;
                    case WordState.SelectedDim:
                        boundsColorBegin = System.Drawing.Color.Lavender;
                        boundsColorEnd = System.Drawing.Color.LightSkyBlue;
                        pencolor = System.Drawing.Color.SteelBlue;
                        break;
                    case WordState.LinkSelected:
                        boundsColorBegin = System.Drawing.Color.Lavender;
                        boundsColorEnd = System.Drawing.Color.LightSkyBlue;
                        pencolor = System.Drawing.Color.LightGray;
                        break;
                    case WordState.TextSelected:
                        boundsColorBegin = System.Drawing.Color.Blue;
                        boundsColorEnd = System.Drawing.Color.Blue;
                        pencolor = System.Drawing.Color.Blue;
                        break;
                    default:
                        boundsColorBegin = System.Drawing.Color.Blue;
                        boundsColorEnd = System.Drawing.Color.Blue;
                        pencolor = System.Drawing.Color.Red;
                        break;
                }
                Point offset = ScrollOffset;
                bounds.Offset(-offset.X, -offset.Y);
                bounds.Inflate(1, 1);
                using (Brush boundsColor = new LinearGradientBrush(bounds, boundsColorBegin, boundsColorEnd, LinearGradientMode.Vertical)) {
                    g.FillRectangle(boundsColor, System.Drawing.Rectangle.Round(bounds));
                }

                using (Pen pen = new System.Drawing.Pen(pencolor)) {
                    g.DrawRectangle(pen, System.Drawing.Rectangle.Round(bounds));
                }
    }
        #endregion
        #region get/set
        /// <summary>
        /// Set by the owner's scrollbar; the setter repaints at once, and mouse handling and
        /// drawing read it through ScrollOffset.
        /// </summary>
        public int HScrollPosition {
            get { return hscrollPosition; }
            set { hscrollPosition=value;
            this.Refresh();
            }
        }
        public int VScrollPosition {
            get { return vscrollPosition; }
            set { vscrollPosition=value;
            this.Refresh();
            }
        }

        /// <summary>
        /// Rounded up so the whole content fits: an extent of 120.2 gives 121.
        /// </summary>
        public int ScrollWidth {
            get { return (int)Math.Ceiling(scrollWidth); }
        }

        public int ScrollHeight {
            get { return (int)Math.Ceiling(scrollHeight); }
        }

        /// <summary>
        /// Added to mouse points to get content coordinates, subtracted from bounds to draw.
        /// </summary>
        protected Point ScrollOffset {
            get { return new Point(hscrollPosition,vscrollPosition); }
        }

        /// <summary>
        /// The setter wraps the value in a new AutomaticGridContentDataUI and clears the selected
        /// word and the text range before the re-measure. The selected sentence is kept while the
        /// new data still has it.
        /// </summary>
        public AutomaticGridContentData GridData {
            get { return gridData; }
            set {
                gridData = new AutomaticGridContentDataUI(value);
                SelectedWord = null;
                selectFrom = null;
                selectTo = null;
                // The count is read from the new data, so a sentence index past its end is
                // dropped.
                if (selectedSentence >= ActiveSegmentData.Count) {
                    selectedSentence = -1;
                }
                MeasureGrid();
            }
        }

        public AutomaticGridContentData.ActiveSegment ActiveSegment {
            get { return activeSegment; }
            // Re-measures for the new segment; selectedSentence and selectedWord are not reset
            // here.
            set {
                activeSegment = value;
                MeasureGrid();
            }
        }

        /// <summary>
        /// Fetched again on every call and dereferences gridData.
        /// </summary>
        public List<AutomaticLineData> ActiveSegmentData {
            get { return gridData.Fetch(activeSegment); }        
        }


        /// <summary>
        /// returns the complete lineData of every token in the selected source or target sentence specified in this.ActiveSegment.
        /// </summary>
        public AutomaticLineData SelectedSentence {
            // Null when no sentence is selected.
            get {        
                if (selectedSentence < 0) { 
                    return null;
                }
                return ActiveSegmentData[selectedSentence];             
            }
            set {
                // An unknown line gives -1, which clears the sentence; the word event then carries
                // the line's first word.
                int stringPos = FindPositionInGridData(value);
                if (stringPos != selectedSentence) {
                    selectedSentence = stringPos;
                    OnSentenceChanged();
                    OnWordSelectionChanged(value[0]);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// returns the sentence nr of the selected sentence in the active segment
        /// </summary>
        public int SelectedSentenceNr {
            // The selected sentence index, or -1.
            get {
                return selectedSentence;
            }
            set {
                if (ActiveSegmentData.Count == 0) { 
                    return;
                }
                // Too-high values are clamped to the last sentence: with 5 sentences, 9 becomes 4.
                if (value >= ActiveSegmentData.Count) {
                    value = ActiveSegmentData.Count - 1;
                }
                if (value != selectedSentence) {
                    selectedSentence = value;
                    OnSentenceChanged();
                    // The sentence's first word becomes the selected word, so its background moves
                    // along.
                    if (ActiveSegmentData[selectedSentence].Count > 0) {
                        this.selectedWord = FindInDisplayData(ActiveSegmentData[selectedSentence][0]);
                        OnWordSelectionChanged(selectedWord);
                    }
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// returns the selected word.
        /// </summary>
        public AutomaticWordData SelectedWord {
            // Getter maps the selected display word back to its data word; the setter maps a data
            // word to its display word, and an unknown word clears the selection.
            get {
                return FindInGridData(selectedWord);
            }
            set {
                AutomaticWordUI dword = FindInDisplayData(value);
                if (dword != selectedWord) {
                    selectedWord = dword;
                    OnWordSelectionChanged(value);
                    this.Invalidate();
                }
            }
        }
        
        /// <summary>
        /// returns the selected text.
        /// </summary>
        public string SelectedText {
            // Builds the range's text by walking the chain from selectFrom, appending when
            // selectTo follows and prepending otherwise, so the result is in reading order. The
            // flag given to GetString is true for a word at the start of the chain or whose
            // lexical segment is marked IsRClitic, and true for the range's first word when
            // walking forwards.
            get {
                if (selectFrom == null || selectTo == null) {
                    return null;
                }
                string str = "";
                AutomaticWordUI cur = selectFrom;
                bool forwards = selectTo.ComesAfter(selectFrom);
                bool space = false;
                while (cur != selectTo) {
                    space = cur.prev == null || (cur.LexicalSegment != null && cur.LexicalSegment.IsRClitic);
                    if (forwards) {
                        str += cur.GetString(cur == selectFrom ? true:space);
                        cur = cur.next;
                    }
                    else {
                        str =  cur.GetString(cur == selectTo?true:space)+ str;
                        cur = cur.prev;
                    }
                }
                space = selectTo.prev==null ||  (selectTo.LexicalSegment != null && selectTo.LexicalSegment.IsRClitic);
                if (forwards) {
                    str += selectTo.GetString(cur==selectFrom ? true : space);
                }
                else {
                    str = selectTo.GetString(cur == selectTo ? true : space) + str;
                }
                return str;
            }
        }
        /// <summary>
        /// Zero without a complete range; otherwise builds the whole SelectedText string to measure
        /// it.
        /// </summary>
        public int SelectedTextLength {
            get { 
                if(selectFrom ==null || selectTo==null) {
                    return 0;
                }
                return SelectedText.Length;
            }
        }
        /// <summary>
        /// Joins every word in the chain from the first display word, the padding lines'
        /// single-space words included, using the same flag rule as SelectedText.
        /// </summary>
        public string Text {
            get {
                string text = "";
                if (displayData.Count == 0 || displayData[0].Count == 0) {
                    return text;
                }
                AutomaticWordUI cur = (AutomaticWordUI)displayData[0][0];
                bool space = false;
                while (cur != null) {
                    space = cur.prev == null || (cur.LexicalSegment != null && cur.LexicalSegment.IsRClitic);
                    text += cur.GetString(space);
                    cur = cur.next;
                }
                return text;
            }
        }

        /// <summary>
        /// True only once both ends are set, which needs a mouse move or release over a word after
        /// MouseDown.
        /// </summary>
        public bool HasSelection {
            get {
                if (selectFrom == null || selectTo == null) {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// returns this.VScrollPosition corrected wrt the height of the currently selected word (if any)
        /// </summary>  
        public int SelectionHeight {
            // The selected word's top relative to the visible top: a word at y 120 with scroll 100
            // gives 20, and a word above the view gives a negative number.
            get {
                if (selectedWord == null) {
                    return 0;
                }
                int height = (int)Math.Round(selectedWord.Bounds.Location.Y);
                height -= ScrollOffset.Y;
                return height;
            }
        }
        /// <summary>
        /// Re-measures at once, since the layout depends on the mode.
        /// </summary>
        public GridDisplayType DisplayAs { 
            get { return displayAs; }
            set {
                displayAs = value;
                MeasureGrid(); 
            }
        }
        /// <summary>
        /// True for both modes whose layout depends on the control width.
        /// </summary>
        private bool DisplayAsUsesWordWrap { 
            get {
                if (displayAs == GridDisplayType.WordWrap) {
                    return true;
                }
                else if (displayAs == GridDisplayType.SeparateSentences) {
                    return true;
                }
                return false;
            }
        }
        #endregion
        #region event handlers

         /// <summary>
         /// Word sizes depend on the font, so the layout is rebuilt.
         /// </summary>
         private void AutomaticGridContent_FontChanged(object sender, EventArgs e) {
            MeasureGrid(); 
        }


        private void AutomaticGridContent_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            DrawGrid(e.Graphics);
        }

        /// <summary>
        /// A zero-size control, as when minimized, is ignored. Only a width change in a wrapping
        /// mode re-measures; either change still raises the scroll events so the owner can redo its
        /// scroll ranges for the new visible area.
        /// </summary>
        private void AutomaticGridContent_Resize(object sender, System.EventArgs e) {
            if (this.Size.Width <= 0 || this.Size.Height <= 0) {
                return;
            }
            if (DisplayAsUsesWordWrap) {
                if (lastResizedSize.Width != this.Size.Width) {
                    MeasureGrid();
                }
            }
            if (lastResizedSize.Height != this.Size.Height) {
                OnScrollHeightChanged();
            }
            if (lastResizedSize.Width != this.Size.Width) {
                OnScrollWidthChanged();
            }
            lastResizedSize = this.Size;
        }

        /// <summary>
        /// Completes a range started on a word: sets its end at the release point, raises Selected,
        /// then selects the word under the pointer.
        /// </summary>
        private void AutomaticGridContent_MouseUp(object sender, MouseEventArgs e) {
            Point p = e.Location;
            p.Offset(ScrollOffset);
            mouseIsDown = false;
            if (selectFrom != null) {
                AdjustSelection(p);
                OnSelected();
                SelectAtPoint(p);
            }
        }

        /// <summary>
        /// A point off any word sets selectTo to null, leaving no range; SelectionChanged fires
        /// only when a set end changes.
        /// </summary>
        private void AdjustSelection(Point p) {
            AutomaticWordUI w = GetWordByPoint(p);
            if (selectTo != null && !selectTo.Equals(w)) {
                OnSelectionChanged(null);
            }
            selectTo = w;
        }

        /// <summary>
        /// Starts a new range on the pressed word; presses off a word change nothing.
        /// </summary>
        private void AutomaticGridContent_MouseDown(object sender, MouseEventArgs e) {
            Point p = e.Location;
            p.Offset(ScrollOffset);
            AutomaticWordUI w = GetWordByPoint(p);
            if (w == null) {
                return;
            }
            if (selectFrom == null || !selectFrom.Equals(w)) {
                OnSelectionChanged(null);
            }
            selectFrom = w;
            selectTo = null;
            mouseIsDown = true;
            // Refresh paints the new anchor before the drag begins.
            Refresh();
        }

        /// <summary>
        /// Clears hover, tooltip and button state; the text range ends stay as they are.
        /// </summary>
        private void AutomaticGridContent_MouseLeave(object sender, System.EventArgs e) {
            hoveredWord = null;
            if (lineOfRemark != null) {
                toolTip.Hide(this);
            }
            lineOfRemark = null;
            mouseIsDown = false;
            Invalidate();
        }

        /// <summary>
        /// Updates the hover, then extends the range while the button is held.
        /// </summary>
        private void AutomaticGridContent_MouseMove(object sender, MouseEventArgs e) {
            Point p = e.Location;
            p.Offset(ScrollOffset);
            HoverAtPoint(p);
            if (selectFrom != null && mouseIsDown) {
                AdjustSelection(p);
            }
            Invalidate();
        }

        private void AutomaticGridContent_MouseClick(object sender, MouseEventArgs e) {
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Disposing components also releases the tooltip created in it.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Created in InitializeComponent, which the constructor runs before the tooltip is added
        /// to it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        #region delegates
        /// <summary>
        /// The parameterless handlers carry no data; listeners read this control's properties.
        /// </summary>
        public delegate void ScrollWidthChangedHandler();
        public delegate void ScrollHeightChangedHandler();
        public delegate void SelectedHandler();
        public delegate void SentenceChangedHandler();
        public delegate void NrOfSentencesChangedHandler(int count);
        public delegate void LinesInSentenceChangedHandler(int sentenceNr);
        public delegate void WordSelectionChangedHandler(AutomaticWordData newSelection);
        #endregion
    }
}
