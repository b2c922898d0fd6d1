/*
 * Shows rows of words as a scrollable, selectable grid in a Windows Forms control, with one
 * current word per row and one current row. Data arrives through FillRows, which copies WordRows
 * into GridRows, stores them and calls the overridable SetDisplayObjects; PaintGrid then draws
 * DisplayRows from each word's Bounds and DrawPosition, shifted by the scroll offset. A single
 * scroll offset, kept as non-positive coordinates, is shared by painting, the two scroll bars and
 * mouse hit-testing, and GridSize sets the range the bars cover. Selection changes, scrolling,
 * word activation and context-menu requests are raised as events unless DisableEvents is set.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.ComponentModel;
using LanveLio.Euroglot.Types;
using System.Threading;


namespace LanveLio.Euroglot.EuroglotGrid
{
    /// <summary>
    /// Summary description for EuroglotGrid.
    /// </summary>
    internal class EuroglotGridBase : UserControl
    {
        #region instance variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created in InitializeComponent; the vertical bar's Left and the horizontal bar's Top
        /// mark where the visible grid area ends.
        /// </summary>
        private HScrollBar horizontalScrollBar;
        private VScrollBar verticalScrollBar;
        private int paddingTop;
        private int spaceWidth;
        /// <summary>
        /// Holds the selection: the list's CurrentIndex is the current row and each row's
        /// CurrentIndex is its current word.
        /// </summary>
        private GridRows rows;
        /// <summary>
        /// PaintGrid draws these rows but reads selection from rows at the same index, so the two
        /// lists are read in step position by position.
        /// </summary>
        private GridRows displayRows;

        /// <summary>
        /// Sentinel used both as the row list's CurrentIndex when nothing is selected and as the
        /// miss value of GetIndexByY.
        /// </summary>
        public static readonly int RowNotSelected = -1;
        int rowMargin = 1;
        int wordMargin = 5;
        /// <summary>
        /// Starting values only; AdjustDimensions replaces rowHeight and wordHeight from the
        /// measured font height.
        /// </summary>
        int rowHeight = 20;
        int wordHeight = 18;
        int paddingLeft = 2;
        private bool drawRowlines = true;
        private bool drawRowSelection = true;
        /// <summary>
        /// Scroll offset as of the last programmatic scroll or Scrolled notification; CheckScrolled
        /// compares against it to decide whether to raise Scrolled.
        /// </summary>
        private Point lastScrollPosition;
		private bool isActiveGrid;
		private bool disableEvents;
		private bool specialHighlight;
		/// <summary>
		/// Created and wired in the constructor but started only by StartBlink; each tick flips
		/// blinkState.
		/// </summary>
		private System.Windows.Forms.Timer blinkTimer;
		/// <summary>
		/// When true, PaintGrid swaps the filled and outlined look of the selected word, so
		/// toggling it makes the selection blink.
		/// </summary>
		private bool blinkState;
        private bool systemColors = true;

        /// <summary>
        /// These drawing objects stay null until UpdateColors runs, which in this class happens
        /// only from the SystemColors setter; PaintGrid uses them without checks.
        /// </summary>
        protected SolidBrush textBrush;
        protected SolidBrush disabledTextBrush;
        protected SolidBrush disabled2TextBrush;
        protected SolidBrush rowLineBrush;
        protected Pen rowLinePen;
        protected SolidBrush activeFillBrush;
        protected SolidBrush activeTextBrush;
        protected Color activeRowColor;
        protected SolidBrush activeRowBrush;
        protected Pen wordBorderPen;
        #endregion

        #region properties

        /// <summary>
        /// Only stores the list; it neither repaints nor raises SelectionChanged, unlike FillRows.
        /// </summary>
        public GridRows Rows
        {
            get { return this.rows; }
            set
            {
                this.rows = value;
            }
        }

        public GridRow CurrentRow
        {
            get
            {
                if (this.rows != null)
                {
                    return this.rows.CurrentRow;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns null both when there are no rows and when the row list is at RowNotSelected.
        /// </summary>
        public virtual EuroglotWord SelectedWord
        {
            get
            {
                if (this.rows != null && this.rows.CurrentIndex != RowNotSelected)
                    return this.rows.CurrentRow.CurrentObject;
                else
                    return null;
            }
        }

        /// <summary>
        /// Does nothing here; these overloads only take effect where a derived grid overrides them.
        /// </summary>
        public virtual void SelectWord(int conc, string p)
        { }

        public virtual void SelectFirstWord(int conc, string[] p)
        { }
        
        /// <summary>
        /// Clears the row selection and sends every row's word index back to 0, then repaints at
        /// once; SelectionChanged is not raised.
        /// </summary>
        public void DeselectAll()
        {
            Rows.CurrentIndex = RowNotSelected;
            foreach (GridRow row in this.Rows)
                row.CurrentIndex = 0;
            this.Refresh();
        }

        /// <summary>
        /// Marks the row through AddIndex and then sets the word on whatever CurrentRow is
        /// afterwards; a word index at or past the row's count leaves the word unchanged.
        /// </summary>
        public void AddSelectWord(int row, int word)
        {
            if (Rows != null && row < Rows.Count)
            {
                Rows.AddIndex(row);

                if (word < Rows.CurrentRow.Count)
                    Rows.CurrentRow.CurrentIndex = word;

                this.Refresh();
            }
        }

        /// <summary>
        /// Moves the selection and repaints without raising SelectionChanged or scrolling; a row
        /// index at or past Count is ignored entirely, and an out-of-range word index keeps the
        /// row's previous word.
        /// </summary>
        public void SelectWord(int row, int word)
        {
            if (Rows != null && row < Rows.Count)
            {
                Rows.CurrentIndex = row;

                if (word < Rows.CurrentRow.Count)
                    Rows.CurrentRow.CurrentIndex = word;
                
                this.Refresh();
            }
        }
    
        private GridObject SelectedObject
        {
            get
            {
                if (this.Rows != null && this.Rows.CurrentIndex != RowNotSelected)
                    return this.Rows.CurrentRow.CurrentObject;
                else
                    return null;
            }
        }
        /// <summary>
        /// Setting the same value does nothing; a new value scrolls the new row's current word into
        /// view (skipped for RowNotSelected), raises SelectionChanged and schedules a repaint.
        /// </summary>
        public virtual int CurrentIndex
        {
            get
            {
                if (Rows != null)
                    return Rows.CurrentIndex;
                else
                    return RowNotSelected;
            }
            set
            {
                if (this.Rows != null && this.Rows.CurrentIndex != value)
                {
                    Rows.CurrentIndex = value;
                    if (Rows.CurrentIndex != RowNotSelected)
                        ScrollIntoView(CurrentRow.CurrentObject);
                    OnSelectionChanged();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Stored and followed by a repaint; PaintGrid in this class does not read it.
        /// </summary>
        public bool IsActiveGrid
        {
            get { return isActiveGrid; }
            set
            {
                isActiveGrid = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Turning this on starts the blink timer and turning it off stops it; both reset
        /// blinkState so the selection ends in its normal look.
        /// </summary>
        public bool SpecialHighlight
        {
            get { return specialHighlight; }
            set
            {
                specialHighlight = value;
                Invalidate();
                if (value)
                    StartBlink();
                else
                    StopBlink();
            }
        }
        /// <summary>
        /// Rebuilds every brush and pen through UpdateColors, then repaints.
        /// </summary>
        public bool SystemColors
        {
            get { return this.systemColors; }
            set
            {
                this.systemColors = value;
                UpdateColors();
                Invalidate();
            }
        }
        private GridStyles style;
        /// <summary>
        /// GridStyleChanged is called after every assignment, even when the value is the same.
        /// </summary>
        public GridStyles Style
        {
            get { return style; }
            set
            {
                style = value;
                GridStyleChanged();
            }
        }

        private Point scrollPosition;
        /// <summary>
        /// The stored point is the drawing offset, so both coordinates are zero or negative; read
        /// it negated to get how far the content has scrolled.
        /// </summary>
        public Point ScrollPosition
        {
            get
            {
                return this.scrollPosition;
            }
            set
            {
                int x = value.X;
                int y = value.Y;
                // The sign of the incoming value is ignored: (30, -50) and (-30, 50) both store
                // (-30, -50) and set the bars to 30 and 50.
                x = (x < 0) ? -x : x;
                y = (y < 0) ? -y : y;
                this.scrollPosition = new Point(-x, -y);

                // A bar's Value is only updated when the new position is below its Maximum; the
                // stored offset is changed regardless.
                if (x < this.horizontalScrollBar.Maximum)
                    this.horizontalScrollBar.Value = x;
                if (y < this.verticalScrollBar.Maximum)
                    this.verticalScrollBar.Value = y;


                this.Invalidate();
            }
        }

        protected GridRows DisplayRows
        {
            get { return displayRows; }
            set { displayRows = value; }
        }

        protected int RowMargin
        {
            get { return rowMargin; }
            set { rowMargin = value; }
        }
        protected int WordMargin
        {
            get { return wordMargin; }
            set { wordMargin = value; }
        }

        protected int RowHeight
        {
            get { return this.rowHeight; }
            set { this.rowHeight = value; }
        }
        protected int WordHeight
        {
            get { return wordHeight; }
            set { wordHeight = value; }
        }

        protected int PaddingLeft
        {
            get { return paddingLeft; }
            set { paddingLeft = value; }
        }

        protected int PaddingTop
        {
            get { return paddingTop; }
            set { paddingTop = value; }
        }

        protected bool DrawRowlines
        {
            get { return this.drawRowlines; }
            set { this.drawRowlines = value; }
        }
        protected bool DrawRowSelection
        {
            get { return this.drawRowSelection; }
            set { this.drawRowSelection = value; }
        }


        protected int SpaceWidth
        {
            get { return spaceWidth; }
            set { spaceWidth = value; }
        }

        public bool DisableEvents
        {
            get { return disableEvents; }
            set { disableEvents = value; }
        }

        /// <summary>
        /// Width and height of the part of the client area left of the vertical bar and above the
        /// horizontal bar.
        /// </summary>
        protected Size GridAreaSize
        {
            get
            {
                return new Size(this.verticalScrollBar.Left,
                    this.horizontalScrollBar.Top);
            }
        }

        protected Rectangle GridArea
        {
            get
            {
                return new Rectangle(this.ClientRectangle.Location,
                    this.GridAreaSize);
            }
        }

        /// <summary>
        /// The small corner square where the two bars meet, which PaintFinish fills with the
        /// control colour.
        /// </summary>
        protected Rectangle ScrollBarsRectangle
        {
            get
            {
                return new Rectangle(this.horizontalScrollBar.Right,
                    this.verticalScrollBar.Bottom,
                    this.verticalScrollBar.Width,
                    this.horizontalScrollBar.Height);
            }
        }

        private Size gridSize;
        /// <summary>
        /// Total size of the laid-out content; setting it recomputes the scroll bar ranges and may
        /// pull the scroll offset back into range.
        /// </summary>
        protected Size GridSize
        {
            get
            {
                return this.gridSize;
            }
            set
            {
                this.gridSize = value;
                this.UpdateScrollBarSizes();
            }
        }

        #endregion

        #region events

        /// <summary>
        /// All four events are raised only through the On methods below, which skip them while
        /// DisableEvents is true.
        /// </summary>
        public event EventHandler Scrolled;
        public event EventHandler SelectionChanged;
        public event EventHandler WordClicked;
        public event PositionEventHandler ContextMenuAppears;
        #endregion
        #region public methods

        #region plus size
        /// <summary>
        /// Adds widths and heights separately, e.g. (100, 20) plus (5, 3) gives (105, 23).
        /// </summary>
        public static System.Drawing.Size PlusSize(System.Drawing.Size TotalSize, System.Drawing.Size Add)
        {
            return new System.Drawing.Size(TotalSize.Width + Add.Width, TotalSize.Height + Add.Height);
        }
        #endregion

        #region init
        /// <summary>
        /// Initializes EuroglotGrid
        /// </summary>
        public EuroglotGridBase()
        {
            // Must run first: the scroll bars it creates are read by ScrollPosition,
            // PositionScrollBars and GridAreaSize below.
            this.InitializeComponent();

            this.TabStop = true;
            this.lastScrollPosition = this.ScrollPosition;

            blinkTimer = new System.Windows.Forms.Timer();
            // 750 ms per tick, so a blinking selection changes look one and a half times per three
            // seconds.
            blinkTimer.Interval = 750;
            blinkTimer.Tick += new EventHandler(blinkTimer_Tick);

            // Fits the bars to the current client size, then measures the font to set row and word
            // heights.
            this.PositionScrollBars();
            this.AdjustDimensions();
            this.Invalidate();
        }
        #endregion
        #region scroll
        /// <summary>
        /// Negative requests are clamped to 0 before reaching the ScrollPosition setter, which
        /// would otherwise turn them positive.
        /// </summary>
        public void ScrollTo(Point p)
        {
            Point current = ScrollPosition;
            int x = p.X;
            int y = p.Y;
            x = (x < 0) ? 0 : x;
            y = (y < 0) ? 0 : y;
            ScrollPosition = new Point(x, y);
            // Recording the new offset here means the next CheckScrolled sees no change, so
            // scrolling done through this method does not raise Scrolled.
            this.lastScrollPosition = this.ScrollPosition;
            if (current != this.ScrollPosition)
                this.Invalidate();
        }
        /// <summary>
        /// Computes the smallest scroll that brings rect, given in content coordinates, into the
        /// visible area with a one-pixel margin. With a 200-pixel-wide view at horizontal offset 0
        /// and rect.Right at 250, xScroll becomes 250 - 200 + 1 = 51.
        /// </summary>
        public void ScrollIntoView(RectangleF rect)
        {
            float leftView;
            float topView;
            float rightView;
            float bottomView;
            float xScroll;
            float yScroll;
            float scrollMargin;

            Point scrollPos = this.ScrollPosition;

            // Negating the stored offset gives the content coordinate currently at the top-left
            // corner of the view.
            leftView = -scrollPos.X;
            topView = -scrollPos.Y;
            rightView = leftView + this.GridAreaSize.Width;
            bottomView = topView + this.GridAreaSize.Height;
            xScroll = leftView;
            yScroll = topView;
            scrollMargin = 1;

            if (rect.Right > rightView)
                xScroll = rect.Right - this.GridAreaSize.Width + scrollMargin;
            else if (rect.Left < leftView)
                xScroll = rect.Left - scrollMargin;

            // The top edge is tested first, so a rectangle taller than the view is aligned by its
            // top rather than its bottom.
            if (rect.Top < topView)
                yScroll = rect.Top - scrollMargin;
            else if (rect.Bottom > bottomView)
                yScroll = rect.Bottom - this.GridAreaSize.Height
                    + scrollMargin;

            // ScrollTo is called only when at least one axis has to move.
            if (xScroll != leftView || yScroll != topView)
            {
                this.ScrollTo(new Point((int)xScroll, (int)yScroll));
            }
        }
        /// <summary>
        /// A null object is ignored, so callers can pass a row's current word without checking it.
        /// </summary>
        protected void ScrollIntoView(GridObject obj)
        {
            if (obj == null)
                return;
            this.ScrollIntoView(obj.Bounds);
        }
        /// <summary>
        /// Returns to the origin; like ScrollTo it records the position so no Scrolled event
        /// follows.
        /// </summary>
        public void ResetScroll()
        {
            Point current = ScrollPosition;
            ScrollPosition = new Point(0, 0);
            this.lastScrollPosition = this.ScrollPosition;
            if (current != this.ScrollPosition)
                this.Invalidate();
        }

        public void ScrollVertical(int y)
        {
            Point current = ScrollPosition;
            // Keeps the current horizontal offset by negating the stored value back to a positive
            // amount; the sign of y does not matter because the setter takes its magnitude.
            ScrollPosition = new Point(-ScrollPosition.X, -y);
            this.lastScrollPosition = this.ScrollPosition;
            if (current != this.ScrollPosition)
                this.Invalidate();
        }
        #region reset selection
        /// <summary>
        /// Selects the first row and the first word of every row; SelectionChanged is raised even
        /// when there are no rows.
        /// </summary>
        public void ResetSelection()
        {
            if (this.Rows != null)
            { 
                Rows.CurrentIndex = 0;
                foreach (GridRow row in this.Rows)
                    row.CurrentIndex = 0;
            }
            OnSelectionChanged();
        }
        #endregion
        #endregion

        #region grid style changed
        /// <summary>
        /// Called from the Style setter; does nothing in this class.
        /// </summary>
        protected virtual void GridStyleChanged()
        {
        }
        #endregion


        #region adjust dimensions
        /// <summary>
        /// Measures the alphabet to get the font's line height, then adds the margin above and
        /// below plus one pixel for the row line: a 15-pixel word height with RowMargin 1 gives a
        /// RowHeight of 18.
        /// </summary>
        protected virtual void AdjustDimensions()
        {
            Graphics graph = this.CreateGraphics();
                        
            SizeF sz = graph.MeasureString("ABCDEFGHIJKLMNOPQRSTUVWXYZ", this.Font);
            this.WordHeight = (int)sz.Height;
            this.RowHeight = this.WordHeight + (2 * this.RowMargin) + 1;

            sz = graph.MeasureString(" ", this.Font);
            // The width of one space, kept for use by layout code.
            this.SpaceWidth = sz.ToSize().Width;
            graph.Dispose();
        }
        #endregion
        #region update item fonts
        /// <summary>
        /// Assigns the control's font to every word; Rows must not be null here.
        /// </summary>
        protected virtual void UpdateItemFonts()
        {
            GridRow row;
            GridObject item;
            for (int i = 0; i < this.Rows.Length; i++)
            {
                row = this.Rows[i];
                for (int j = 0; j < row.Length; j++)
                {
                    item = row[j];
                    item.ItemFont = this.Font;
                }
            }
        }
        #endregion
        #region check scrolled
        /// <summary>
        /// Only a vertical change counts, so horizontal scrolling never raises Scrolled from here.
        /// </summary>
        protected void CheckScrolled()
        {
            if (this.lastScrollPosition.Y != this.ScrollPosition.Y)
            {
                this.lastScrollPosition = this.ScrollPosition;
                this.OnScroll();
            }
        }
        #endregion

        #region get index by y
        /// <summary>
        /// Scans from the last row upward and returns the first row whose top is strictly above y,
        /// falling back to row 0. With row tops at 0, 21 and 42, y = 30 gives row 1, y = 500 gives
        /// row 2, and y = 21 gives row 0.
        /// </summary>
        protected int GetIndexByY(int y)
        {
            if (this.Rows.Length <= 0)
            {
                return RowNotSelected;
            }

            for (int i = this.Rows.Length - 1; i >= 0; i--)
            {
                if (y > this.Rows[i].Bounds.Y || i == 0)
                {
                    return i;
                }
            }
            return RowNotSelected;
        }
        #endregion
        #region select word by point
        /// <summary>
        /// Hit-tests a client point against the rows and words, selects the word found, scrolls it
        /// into view, repaints and raises SelectionChanged; clicking the word already selected
        /// changes nothing further.
        /// </summary>
        protected virtual void SelectWordByPoint(Point p)
        {
            if (this.rows != null)
            {
                GridRow oldrow = this.rows.CurrentRow;
                GridObject olditem = null;
                if (oldrow != null)
                {
                    olditem = oldrow.CurrentObject;
                }

                Point pScr;
                pScr = this.ScrollPosition;
                // Subtracting the non-positive offset turns a client point into a content point:
                // with offset (0, -40) a click at y = 10 is tested at y = 50.
                p.Offset(-pScr.X,
                    -pScr.Y);
                                    
                int iRow;
                iRow = this.GetIndexByY(p.Y);

                if (iRow != RowNotSelected)
                {
                    // The row index is assigned before the word search, so the row changes even
                    // when the same word turns out to be hit.
                    this.rows.CurrentIndex = iRow;

                    GridRow row;
                    row = this.rows[iRow];

                    // Same right-to-left scan as GetIndexByY, by each word's left edge, so a point
                    // left of the first word selects word 0.
                    for (int i = row.Length - 1; i >= 0; i--)
                    {
                        GridObject item;
                        item = row[i];
                        if (p.X > item.Bounds.X || i == 0)
                        {
                            row.CurrentIndex = i;

                            // Same word in the same row: leave the loop without repainting or
                            // raising an event.
                            if (item == olditem && row == oldrow)
                            {
                                break;
                            }
                            this.ScrollIntoView(item);

                            this.Refresh();
                            this.OnSelectionChanged();
                            return;
                        }
                    }
                }
            }
        }
        #endregion
        #region move direction
        /// <summary>
        /// Moves the selection one step for an arrow key, scrolls the new word into view, repaints
        /// and raises SelectionChanged; does nothing when there are no rows or no current row, or
        /// when the move would leave the grid.
        /// </summary>
        protected void MoveDirection(Keys k)
        {
            if (this.Rows == null)
            {
                return;
            }
            int rowIndex = this.Rows.CurrentIndex;
            if (rowIndex == RowNotSelected)
            {
                return;
            }
            GridRow row = this.Rows.CurrentRow;
            int itemIndex = row.CurrentIndex;

            // Edge checks taken before any change: row 0 cannot go up, the last row cannot go
            // down, and the first and last word of the row bound left and right.
            bool canGoDown = rowIndex < this.Rows.Length - 1;
            bool canGoUp = rowIndex > 0;
            bool canGoLeft = itemIndex > 0;
            bool canGoRight = itemIndex < row.Length - 1;

            switch (k)
            {
                case Keys.Up:
                    if (canGoUp)
                    {
                        this.Rows.CurrentIndex = rowIndex - 1;
                        // The old word position is passed through the new row's GetSafeIndex,
                        // because the rows can hold different numbers of words.
                        this.Rows.CurrentRow.CurrentIndex =
                            this.Rows.CurrentRow.GetSafeIndex(itemIndex);
                        this.ScrollIntoView(this.Rows.CurrentRow.
                            CurrentObject);
                        this.Refresh();
                        this.OnSelectionChanged();
                    }
                    else
                    {
                        // On the first row, Up scrolls back to the very top so any space above the
                        // first row becomes visible, without changing the selection.
                        this.ScrollVertical(0);
                        this.Refresh();
                    }
                    break;
                case Keys.Down:
                    if (canGoDown)
                    {
                        this.Rows.CurrentIndex = rowIndex + 1;
                        this.Rows.CurrentRow.CurrentIndex =
                            this.Rows.CurrentRow.GetSafeIndex(itemIndex);
                        this.ScrollIntoView(this.Rows.CurrentRow.
                            CurrentObject);
                        this.Refresh();
                        this.OnSelectionChanged();
                    }
                    break;
                case Keys.Left:
                    if (canGoLeft)
                    {
                        this.Rows.CurrentRow.CurrentIndex = itemIndex - 1;
                        this.ScrollIntoView(this.Rows.CurrentRow.CurrentObject);
                        this.Refresh();
                        this.OnSelectionChanged();
                    }
                    break;
                case Keys.Right:
                    if (canGoRight)
                    {
                        this.Rows.CurrentRow.CurrentIndex = itemIndex + 1;
                        this.ScrollIntoView(this.Rows.CurrentRow.CurrentObject);
                        this.Refresh();
                        this.OnSelectionChanged();
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region update colors
        /// <summary>
        /// Rebuilds every brush and pen from Windows system colours when SystemColors is true, or
        /// from a fixed black-on-white palette otherwise, and sets BackColor to match.
        /// </summary>
        protected virtual void UpdateColors()
        {
            if (SystemColors)
            {
                this.textBrush = new SolidBrush(this.ForeColor);
                this.disabledTextBrush = new SolidBrush(Color.FromKnownColor(KnownColor.GrayText));
                this.disabled2TextBrush = new SolidBrush(Color.FromKnownColor(KnownColor.GrayText));
                this.rowLineBrush = new SolidBrush(Color.FromKnownColor(KnownColor.ControlLight));
                this.rowLinePen = new Pen(this.rowLineBrush);
                this.activeFillBrush = new SolidBrush(Color.FromKnownColor(KnownColor.Highlight));
                this.activeTextBrush = new SolidBrush(Color.FromKnownColor(KnownColor.HighlightText));

                this.activeRowColor = Color.FromKnownColor(KnownColor.ActiveBorder);
                // Alpha 100 out of 255 makes the current-row fill translucent so the text and
                // lines beneath stay visible.
                this.activeRowBrush = new SolidBrush(Color.FromArgb(100, this.activeRowColor));
                this.wordBorderPen = new Pen(this.activeFillBrush);

                this.BackColor = Color.FromKnownColor(KnownColor.Window);
            }
            else
            {
                this.textBrush = new SolidBrush(Color.Black);
                this.disabledTextBrush = new SolidBrush(Color.LightGray);
                this.disabled2TextBrush = new SolidBrush(Color.LightGray);
                this.rowLineBrush = new SolidBrush(Color.LightGray);
                this.rowLinePen = new Pen(this.rowLineBrush);
                this.activeFillBrush = new SolidBrush(Color.MidnightBlue);
                this.activeTextBrush = new SolidBrush(Color.White);

                this.activeRowColor = Color.LightGray;
                this.activeRowBrush = new SolidBrush(Color.FromArgb(100, this.activeRowColor));
                this.wordBorderPen = new Pen(this.activeFillBrush);

                this.BackColor = Color.White;
            }
        }
        #endregion
        #region paint grid
        /// <summary>
        /// Draws the whole grid into graph: background, current-row band, row lines and every word,
        /// with the selected word filled or outlined. Each row's position comes from its Bounds
        /// plus the scroll offset; word text is drawn at DrawPosition and the selection box uses
        /// Bounds, both shifted the same way.
        /// </summary>
        protected virtual void PaintGrid(Graphics graph)
        {
            StringFormat sf = new StringFormat();
            sf.FormatFlags = StringFormatFlags.NoWrap;
            sf.Trimming = StringTrimming.None;

            // Cleared before the null check so an empty grid still paints its background.
            graph.Clear(this.BackColor);

            if (this.DisplayRows == null)
            {
                sf.Dispose();
                return;
            }

            Point scroll = this.ScrollPosition;
            GridRow row;
            RectangleF rectRow;
            GridObject item;
            Font fnt;
            PointF pos;
            RectangleF rItem = new RectangleF();

            #region paint rows
            if (this.Rows != null && this.Rows.Count > 0)
            {
                for (int ir = 0; ir < this.DisplayRows.Length; ir++)
                {
                    row = this.DisplayRows[ir];
                    rectRow = row.Bounds;
                    // Only the row's vertical placement is kept: the band is stretched from x = 0
                    // across the visible width, so it spans the view at any horizontal scroll.
                    rectRow.Offset(scroll);
                    rectRow.Height = this.RowHeight;
                    rectRow.Width = GridAreaSize.Width;
                    rectRow.X = 0;


                    #region draw row selection
                    // The current-row band is chosen by comparing the DisplayRows position with
                    // the Rows selection index.
                    if (this.DrawRowSelection &&
                        ir == this.Rows.CurrentIndex)
                    {
                        graph.FillRectangle(this.activeRowBrush,
                            rectRow);
                    }
                    #endregion
                    #region draw rowline
                    if (this.DrawRowlines)
                    {
                        // One pixel above the row's bottom edge, so the line stays inside the row
                        // band.
                        PointF linefrom = new PointF(0,
                            rectRow.Bottom - 1);
                        PointF lineto = new PointF(rectRow.Right,
                            rectRow.Bottom - 1); 
                        graph.DrawLine(rowLinePen,
                            linefrom, lineto);
                    }

                    #endregion
                    // The current word of the matching Rows entry, used below to find the word to
                    // highlight.
                    item = this.Rows[ir].CurrentObject;

                    Brush useBrush;
                    // NotDisabled rows use the normal text brush, ParentDisabled rows the second
                    // disabled brush and any other status the first disabled brush.
                    if (row.Filtered == ConceptFilterStatus.NotDisabled)
                        useBrush = this.textBrush;
                    else if (row.Filtered == ConceptFilterStatus.ParentDisabled)
                        useBrush = this.disabled2TextBrush;
                    else useBrush = this.disabledTextBrush;

                    rItem = new RectangleF();

                    #region paint items in row
                    for (int ic=0; ic < row.Length;ic++)
                    {
                        GridObject wordItem = row[ic];
                        string s = wordItem.Text;

                        fnt = wordItem.ItemFont;
                        RectangleF fullbounds;
                        fullbounds = wordItem.Bounds;

                        // The highlight box starts at the measured left edge and the draw
                        // position's top, one WordHeight tall.
                        rItem.X = fullbounds.X;
                        rItem.Y = wordItem.DrawPosition.Y;
                        rItem.Width = wordItem.Bounds.Width;
                        rItem.Height = WordHeight;
                        rItem.Offset(scroll);

                        pos = wordItem.DrawPosition;
                        pos.X = pos.X + scroll.X;
                        pos.Y = pos.Y + scroll.Y;

                        RectangleF measureRect = new RectangleF(pos, rItem.Size);
                        // The highlighted text rectangle starts at the draw position and ends at
                        // the box's right edge.
                        measureRect.Width = rItem.Right - pos.X;

                        // Only a word in a selected row that is that row's current word is
                        // highlighted.
                        if (this.Rows.HasSelected(ir) && wordItem == item)
                        {
                            bool focused = this.Focused;

                            RectangleF rectBorder = rItem;
                            rectBorder.Inflate(1, 1);

                            // While blinking, blinkState flips the focused look so the word
                            // alternates between filled and outlined.
                            if (this.blinkState)
                                focused = !focused;

                            if (focused)
                                graph.FillRectangle(this.activeFillBrush, rectBorder);

                            if (!focused)
                                graph.DrawRectangle(this.wordBorderPen,
                                    Rectangle.Round(rectBorder));

                            // The text is drawn with the row brush first; when focused it is drawn
                            // again in the highlight text brush over the filled box.
                            graph.DrawString(s, fnt, useBrush, pos, sf);
                            if (focused)
                                graph.DrawString(s, fnt, this.activeTextBrush,
                                    measureRect, sf);
                        }
                        else
                        graph.DrawString(s, fnt, useBrush, pos, sf);
                    }
                    #endregion
                }
            }
            #endregion
            sf.Dispose();
            // Runs after painting so a scroll-bar drag, which changes the offset without updating
            // lastScrollPosition, raises Scrolled here.
            this.CheckScrolled();
        }
        #endregion
        #region paint finish
        protected void PaintFinish(Graphics graph)
        {
            // The brush is created and disposed on each call; only the corner square between the
            // bars is filled.
            using (SolidBrush brush = new SolidBrush(Color.FromKnownColor(KnownColor.Control)))
                graph.FillRectangle(brush, this.ScrollBarsRectangle);
        }
        #endregion

        #endregion
        #region protected methods

        #region is input key
        protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
        {
            // Returning true for every key except Tab lets arrow keys reach KeyDown instead of
            // moving focus, while Tab still moves between controls.
            if ((keyData & Keys.Tab) == Keys.Tab)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region on mouse wheel
        /// <summary>
        /// The wheel moves the selection by one row per event, whatever the size of Delta, rather
        /// than scrolling the view.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                this.MoveDirection(Keys.Up);
            }
            else if (e.Delta < 0)
            {
                this.MoveDirection(Keys.Down);
            }
        }
        #endregion
        #region blink
        protected void StartBlink()
        {
            this.blinkState = false;
            this.blinkTimer.Start();
        }
        protected void StopBlink()
        {
            this.blinkState = false;
            this.blinkTimer.Stop();
        }

        protected void Blink()
        {
            // Each timer tick flips the state and schedules a repaint.
            this.blinkState =
                !this.blinkState;
            this.Invalidate();
        }
        #endregion
        #region position scroll bars
        /// <summary>
        /// Fits the bars along the bottom and right edges at 17 pixels thick, each shortened by the
        /// other's thickness so they meet at the corner square.
        /// </summary>
        protected void PositionScrollBars()
        {
            this.horizontalScrollBar.Location = new Point(0,
                this.ClientRectangle.Bottom -
                this.horizontalScrollBar.Height);
            this.horizontalScrollBar.Size = new Size(
                this.ClientRectangle.Width - this.verticalScrollBar.Width,
                17);

            this.verticalScrollBar.Location = new Point(
                this.ClientRectangle.Right - this.verticalScrollBar.Width,
                0);
            this.verticalScrollBar.Size = new Size(
                17,
                this.ClientRectangle.Height - this.horizontalScrollBar.Height);
        }
        #endregion
        #region update scroll bar sizes
        /// <summary>
        /// Sets each bar's range from how far GridSize exceeds the visible area, disabling a bar
        /// and resetting its axis to 0 when the content fits.
        /// </summary>
        protected void UpdateScrollBarSizes()
        {
            int scrollWidth;
            int scrollHeight;
            Size gridSize = this.GridSize;

            scrollWidth = gridSize.Width - this.GridAreaSize.Width;
            scrollHeight = gridSize.Height - this.GridAreaSize.Height;

            if (scrollWidth > 0)
            {
                this.horizontalScrollBar.Enabled = true;
                this.horizontalScrollBar.SmallChange = 20;
                this.horizontalScrollBar.LargeChange = 40;
                // A bar's user-reachable Value stops at Maximum - LargeChange + 1, so adding
                // LargeChange lets the thumb reach the full overflow: content 500 wide in a
                // 300-pixel view gives scrollWidth 200, Maximum 240 and a largest Value of 201.
                this.horizontalScrollBar.Maximum = scrollWidth +
                    this.horizontalScrollBar.LargeChange;
                // The stored offset is negative, so this tests whether the current scroll passes
                // the new limit and clamps it to the limit.
                if (-this.scrollPosition.X > scrollWidth)
                    this.ScrollPosition = new Point(scrollWidth,
                        this.ScrollPosition.Y);
            }
            else
            {
                this.horizontalScrollBar.Enabled = false;
                this.ScrollPosition = new Point(0,
                    this.ScrollPosition.Y);
            }
            if (scrollHeight > 0)
            {
                this.verticalScrollBar.Enabled = true;
                this.verticalScrollBar.SmallChange = 20;
                this.verticalScrollBar.LargeChange = 40;
                this.verticalScrollBar.Maximum = scrollHeight +
                    this.verticalScrollBar.LargeChange;
                if (-this.scrollPosition.Y > scrollHeight)
                    this.ScrollPosition = new Point(this.ScrollPosition.X, scrollHeight);
            }
            else
            {
                this.verticalScrollBar.Enabled = false;
                this.ScrollPosition = new Point(this.ScrollPosition.X, 0);
            }
        }
        #endregion

        #region set gridobject bounds
        /// <summary>
        /// Measures the text inside a large layout rectangle starting at (locX, locY) and stores
        /// the exact glyph bounds as Bounds, the gap from the origin to those bounds as Offset, and
        /// the origin itself as DrawPosition, which PaintGrid uses to draw the text.
        /// </summary>
        public void SetGridObjectBounds(float locX, float locY, Graphics graph, GridObject gridObject)
        {
            string text = gridObject.Text;
            // An empty word is measured as a dash so it still gets a box that can be clicked and
            // highlighted.
            if (text == "")
                text = "-";
            Font fnt = gridObject.ItemFont;

            StringFormat sf = new StringFormat();
            // 1000 by 1000 is only the layout area for measuring; text that fits on one line is
            // unaffected by it.
            RectangleF rect = new RectangleF(locX, locY, 1000, 1000);
            sf.SetMeasurableCharacterRanges(new CharacterRange[] { new CharacterRange(0, text.Length)});

            System.Drawing.Region[] regions = graph.MeasureCharacterRanges(text, fnt, rect, sf);
            gridObject.Bounds = regions[0].GetBounds(graph);
            regions[0].Dispose();
            sf.Dispose();

            PointF pos;
            pos = new PointF(gridObject.Bounds.X - locX,
                gridObject.Bounds.Y - locY);
            gridObject.Offset = pos;

            pos = new PointF(locX, locY);
            gridObject.DrawPosition = pos;
        }
        #endregion
        #region gen test unicode
        public string GenTestUnicode(Random rand, int len)
        {
            string uni = "";
            for (int i = 0; i < len; i++)
            {
                // Casting to char keeps only the low 16 bits of each random integer.
                char c = (char)rand.Next();
                uni += c;
            }
            return uni;
        }
        #endregion

        #region set display objects
        /// <summary>
        /// Called after rows change and after a font change; does nothing in this class, so
        /// DisplayRows stays as it was unless it is overridden.
        /// </summary>
        protected virtual void SetDisplayObjects()
        {
        }
        #endregion
        #region clear rows
        /// <summary>
        /// Clears the rows
        /// </summary>
        public virtual void ClearRows()
        {
            // Rows is cleared first, so ResetSelection skips its row loop and only raises
            // SelectionChanged.
            this.Rows = null;
            this.ResetSelection();
            this.SetDisplayObjects();
            this.Invalidate();
        }

        /// <summary>
        /// Stores the rows, rebuilds the display objects, then scrolls the selected word into view
        /// using whatever bounds SetDisplayObjects left on it, and raises SelectionChanged.
        /// </summary>
        protected virtual void FillRows(GridRows newRows)
        {
            this.Rows = newRows;
            this.SetDisplayObjects();
            this.Invalidate();
            if (this.SelectedObject != null)
            {
                this.ScrollIntoView(this.SelectedObject);
            }
            OnSelectionChanged();
        }
        #endregion
        #region fill rows
        /// <summary>
        /// Fills the rows
        /// </summary>
        public virtual void FillRows(WordRows newRows)
        {
            // Builds one GridRow per source row, copying the concept ID, each word's text,
            // TransCode, FocusNumber and Emphasis, and the row's current word and filter status.
            GridRows newItems = new GridRows();

            for (int i = 0; i < newRows.Count;i++)
            {
                newItems.Add(new GridRow());
                newItems[i].ConceptID = newRows[i].conceptID;

                for (int j = 0; j < newRows[i].Count; j++)
                {
                    GridObject wrd = new GridObject();
                    wrd.Text = newRows[i][j].Text;
                    wrd.TransCode = newRows[i][j].TransCode;
                    wrd.FocusNumber = newRows[i][j].FocusNumber;
                    wrd.Emphasis = newRows[i][j].Emphasis;

                    newItems[i].Add(wrd);
                }
                newItems[i].CurrentIndex = newRows[i].CurrentIndex;
                newItems[i].Filtered = newRows[i].filtered;
            }
            // The list's selected row is copied only when there is at least one row; an empty
            // input keeps the new list's default index.
            if (newItems.Count > 0)
                newItems.CurrentIndex = newRows.CurrentIndex;

            this.FillRows(newItems);
        }
        #endregion
        #region fill test 
        /// <summary>
        /// Fills the rows with test data
        /// </summary>
        public virtual void FillTest()
        {
            // Twelve rows where row i holds i + 1 words named after i + j, so row 2 holds Woord 2,
            // Woord 3 and Woord 4; the first word of each row is Canonical and the rest
            // Australisch.
            int numRows = 12;

            GridObject item;
            GridRows newRows = new GridRows();
            for (int i = 0; i < numRows; i++)
            {
                int numItems = i + 1;

                GridRow newRow = new GridRow();
                for (int j = 0; j < numItems; j++)
                {
                    item = new GridObject();
                    item.Text = "Woord " + (j + i).ToString();
                    if ( j == 0 )
                        item.TransCode = TransCode.Canonical;
                    else item.TransCode = TransCode.Australisch;
                    newRow.Add(item);
                }
                newRows.Add(newRow);
            }

            this.FillRows(newRows);
        }
        #endregion
        #region fill example
        /// <summary>
        /// Fills the rows with test data
        /// </summary>
        public void FillExample()
        {
            // Five rows of 1 to 5 identical words, with the same Canonical and Australisch split
            // as FillTest.
            int numRows = 5;

            GridObject item;
            GridRows newRows = new GridRows();
            for (int i = 0; i < numRows; i++)
            {
                int numItems = i + 1;

                GridRow newRow = new GridRow();
                for (int j = 0; j < numItems; j++)
                {
                    item = new GridObject();
                    item.Text = "Abc";
                    if (j == 0)
                        item.TransCode = TransCode.Canonical;
                    else item.TransCode = TransCode.Australisch;

                    newRow.Add(item);
                }
                newRows.Add(newRow);
            }

            this.FillRows(newRows);
        }
        #endregion
        #endregion

        #region private methods

        private void EuroglotGrid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Hidden controls skip the paint entirely.
            if (this.Visible)
                this.PaintGrid(e.Graphics);
        }

        private void EuroglotGrid_FontChanged(object sender, EventArgs e)
        {
            // A new font changes the measured heights, so dimensions are recalculated before the
            // display objects are rebuilt and repainted.
            this.AdjustDimensions();
            this.SetDisplayObjects();
            this.Invalidate();
        }

        private void EuroglotGrid_MouseDown(object sender, MouseEventArgs e)
        {
            // Taking focus first makes the selected word paint in its focused look.
            this.Focus();
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                // Both buttons select the word under the pointer; the right button then raises
                // ContextMenuAppears at the click point in client coordinates.
                this.SelectWordByPoint(new Point(e.X, e.Y));
                if (e.Button == MouseButtons.Right)
                {
                    OnContextMenu(new Point(e.X, e.Y));
                }
            }
        }

        private void EuroglotGrid_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging with the left button keeps selecting under the pointer, but only while the
            // grid has focus.
            if (this.Focused &&
                e.Button == MouseButtons.Left)
            {
                this.SelectWordByPoint(new Point(e.X, e.Y));
            }
        }
        private void EuroglotGrid_GotFocus(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void EuroglotGrid_LostFocus(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void EuroglotGrid_KeyDown(object sender, KeyEventArgs e)
        {
            Keys k = e.KeyData;
            // KeyData includes modifier flags, so only unmodified arrow keys match the cases in
            // MoveDirection.
            this.MoveDirection(k);
            if (e.KeyCode == Keys.Apps && this.SelectedObject != null)
            {
                Point p;
                // The selected word's bottom-right corner is moved from content to client
                // coordinates by adding the non-positive scroll offset.
                p = new Point((int)this.SelectedObject.Bounds.Right + this.ScrollPosition.X,
                    (int)this.SelectedObject.Bounds.Bottom +
                        this.ScrollPosition.Y);
                OnContextMenu(p);
            }
            // Enter raises WordClicked, the same as a double-click.
            if (e.KeyCode == Keys.Return)
            {
                OnWordClicked();
            }
        }

        private void EuroglotGrid_DoubleClick(object sender, EventArgs e)
        {
            OnWordClicked();
        }

        private void blinkTimer_Tick(object sender, EventArgs e)
        {
            Blink();
        }

        private void EuroglotGrid_Resize(object sender, EventArgs e)
        {
            // The bars are anchored and move with the control, but their ranges depend on the
            // visible area and are recomputed here.
            this.UpdateScrollBarSizes();
            this.Invalidate();
        }

        private void horizontalScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // The field is written directly, bypassing the ScrollPosition setter, so the bar's
            // Value is not set back; the following paint reports the change through CheckScrolled.
            this.scrollPosition = new Point(-e.NewValue, ScrollPosition.Y);
            Refresh();
        }

        private void verticalScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            this.scrollPosition = new Point(ScrollPosition.X, -e.NewValue);
            Refresh();
        }
        #endregion

        private void EuroglotGridBase_Enter(object sender, System.EventArgs e)
        {
            
        }

        #region protected events

        /// <summary>
        /// Raised from CheckScrolled when the vertical offset differs from the last recorded one.
        /// </summary>
        protected void OnScroll()
        {
            if (this.Scrolled != null &&
                !this.DisableEvents)
            {
                this.Scrolled(this, EventArgs.Empty);
            }

        }

        /// <summary>
        /// Also raised by programmatic selection paths such as FillRows, ResetSelection and the
        /// CurrentIndex setter, unless DisableEvents is true.
        /// </summary>
        protected void OnSelectionChanged()
        {
            if (this.SelectionChanged != null && !this.DisableEvents)
            {
                this.SelectionChanged(this, EventArgs.Empty);
            }
        }
        
        protected void OnWordClicked()
        {
            if (this.WordClicked != null && !this.DisableEvents)
            {
                this.WordClicked(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Opens a context menu
        /// </summary>
        /// <param name="p">Location of the context menu</param>
        protected void OnContextMenu(Point p)
        {
            if (this.ContextMenuAppears != null &&
                !this.DisableEvents)
            {
                // The point is in client coordinates, taken either from the mouse or from the
                // selected word's corner.
                PositionEventArgs e = new PositionEventArgs(p);
                this.ContextMenuAppears(this, e);
            }
        }
        #endregion

        #region dispose method
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The timer is created in code and not added to components, so it is disposed on
                // its own.
                blinkTimer.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Creates both scroll bars and wires every mouse, key, focus, paint and resize handler;
        /// the bars' LargeChange 50 and SmallChange 25 are replaced with 40 and 20 by
        /// UpdateScrollBarSizes whenever the content overflows, and double buffering keeps repaints
        /// from flickering.
        /// </summary>
        private void InitializeComponent()
        {
            this.horizontalScrollBar = new System.Windows.Forms.HScrollBar();
            this.verticalScrollBar = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // horizontalScrollBar
            // 
            this.horizontalScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.horizontalScrollBar.LargeChange = 50;
            this.horizontalScrollBar.Location = new System.Drawing.Point(0, 129);
            this.horizontalScrollBar.Name = "horizontalScrollBar";
            this.horizontalScrollBar.Size = new System.Drawing.Size(80, 17);
            this.horizontalScrollBar.SmallChange = 25;
            this.horizontalScrollBar.TabIndex = 0;
            this.horizontalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.horizontalScrollBar_Scroll);
            // 
            // verticalScrollBar
            // 
            this.verticalScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.verticalScrollBar.LargeChange = 50;
            this.verticalScrollBar.Location = new System.Drawing.Point(129, 0);
            this.verticalScrollBar.Name = "verticalScrollBar";
            this.verticalScrollBar.Size = new System.Drawing.Size(17, 80);
            this.verticalScrollBar.SmallChange = 25;
            this.verticalScrollBar.TabIndex = 1;
            this.verticalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.verticalScrollBar_Scroll);
            // 
            // EuroglotGridBase
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.verticalScrollBar);
            this.Controls.Add(this.horizontalScrollBar);
            this.DoubleBuffered = true;
            this.Name = "EuroglotGridBase";
            this.Size = new System.Drawing.Size(146, 146);
            this.DoubleClick += new System.EventHandler(this.EuroglotGrid_DoubleClick);
            this.LostFocus += new System.EventHandler(this.EuroglotGrid_LostFocus);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EuroglotGrid_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EuroglotGrid_MouseMove);
            this.GotFocus += new System.EventHandler(this.EuroglotGrid_GotFocus);
            this.FontChanged += new System.EventHandler(this.EuroglotGrid_FontChanged);
            this.Resize += new System.EventHandler(this.EuroglotGrid_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.EuroglotGrid_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EuroglotGrid_KeyDown);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
