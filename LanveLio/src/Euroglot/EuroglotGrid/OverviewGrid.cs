/*
 * Lays out and selects words in a grid whose rows each hold a first word followed by further
 * words. GridStyleChanged maps the grid style to a mode method, which sets the bracket and bold
 * flags and myMode and then rebuilds the layout through SetDisplayObjects. SetDisplayObjects
 * assigns fonts through UpdateItemFonts, then places each word from left to right, adds
 * unselectable bracket and comma objects, and stores the result in DisplayRows along with the
 * total GridSize. SelectFirstWord searches Rows according to myMode, so a mode method must run
 * before it, or it throws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace LanveLio.Euroglot.EuroglotGrid
{
    internal class OverviewGrid : EuroglotGridBase
    {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Read by UpdateItemFonts; when true, every word of row 0 is bold.
		/// </summary>
		private bool boldTopRow = false;

        /// <summary>
        /// When true, the words after the first are wrapped in one pair of parentheses instead of
        /// forming a plain comma list.
        /// </summary>
        private bool showBrackets = true;
        private bool boldFirstWord = true;
        /// <summary>
        /// Bold variant of this.Font, shared by every bold item; each UpdateItemFonts call disposes
        /// the old one and builds a new one.
        /// </summary>
        private Font boldfont;
        private enum mode
        {
            Overview, Thesaurus, None
        }
        /// <summary>
        /// Starts as None, which makes SelectFirstWord throw until LeftOverviewMode,
        /// LeftThesaurusMode or RightMode has set it.
        /// </summary>
        private mode myMode = mode.None;

		public OverviewGrid()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
        #endregion

        #region Private fields of the client, e.g. clientsdata. In separate region for readability

        private bool ShowBrackets
        {
            get
            {
                return showBrackets;
            }
            set
            {
                showBrackets = value;
            }
        }

        private bool BoldTopRow
        {
            get
            {
                return boldTopRow;
            }
            set
            {
                boldTopRow = value;
            }
        }
        #endregion

        #region Style settings

        private bool BoldFirstWord
        {
            get
            {
                return boldFirstWord;
            }
            set
            {
                boldFirstWord = value;
            }
        }

        /// <summary>
        /// Should the grid be in the chosen style?
        /// </summary>
        public void LeftOverviewMode()
        {
            // Overview layout: bold first word with the rest in brackets, e.g. A (B, C).
            ShowBrackets = true;
            BoldFirstWord = true;
            myMode = mode.Overview;

            SetDisplayObjects();
        }

        /// <summary>
        /// Should the grid be in the chosen style?
        /// </summary>
        public void LeftThesaurusMode()
        {
            // Thesaurus layout: plain comma list with no bold first word; selection searches only
            // the first column of every row.
            ShowBrackets = false;
            BoldFirstWord = false;
            myMode = mode.Thesaurus;

            SetDisplayObjects();
        }

        /// <summary>
        /// Should the grid be in the chosen style?
        /// </summary>
        public void RightMode()
        {
            // Selects like the left overview but lays out a comma list with the first word still
            // bold, e.g. A, B, C.
            ShowBrackets = false;
            BoldFirstWord = true;
            myMode = mode.Overview;

            SetDisplayObjects();
        }
        #endregion


        /// <summary>
        /// Chooses a word in a special line.
        /// </summary>
        /// <param name="conc">Integer value of a line, starting at 0</param>
        /// <param name="p">Text of the word to choose</param>
        public override void SelectWord(int conc, string p)
        {
            // Wraps the single word in an array so that SelectFirstWord does the search.
            string[] g = new string[1];
            g[0] = p;

            SelectFirstWord(conc, g);
        }

        /// <summary>
        /// Chooses the first of these words in the specified line.
        /// </summary>
        /// <param name="conc">Line</param>
        /// <param name="l">Array of strings of texts of words to check for</param>
        public override void SelectFirstWord(int conc, string[] l)
        {
            // -1 marks not found; unless both are set, nothing is selected or refreshed.
            int row = -1, cell = -1;

            switch (myMode)
            {
                case mode.Thesaurus:

                    cell = 0; // Because thesaurus has 1 "cell" per row

                    // Every row is matched on its first word only, and conc is ignored; break
                    // leaves only the inner foreach, so the last matching row is kept.
                    for (int i = 0; i < Rows.Count; i++)
                    {
                        GridObject w = Rows[i][0];

                        foreach (string g in l)
                        {
                            if (w.Text == g)
                            {
                                row = i;
                                break;
                            }
                        }
                    }
                    break;
                case mode.Overview:

                    // A conc past the last row leaves row at -1 and selects nothing; within the
                    // row, the last word that matches any of the strings wins.
                    if (conc < Rows.Count)
                    {
                        row = conc;

                        for (int i = 0; i < Rows[row].Count; i++)
                        {
                            GridObject w = Rows[row][i];

                            foreach (string g in l)
                            {
                                if (w.Text == g)
                                {
                                    cell = i;
                                    break;
                                }
                            }
                        }
                    }
                    break;
                default: // mode.None
                    throw new Exception("Mode can't be 'None'.");
            }

            if (row != -1 && cell != -1)
            {
                // row and cell are positions in Rows, which hold no bracket or comma objects.
                SelectWord(row, cell);
                this.Refresh();
            }
        }

        /// <summary>
        /// Sets the gridobjects for display.
        /// </summary>
        protected override void SetDisplayObjects()
        {
            // Format and give positions to all gridobjects

            if (Rows == null || Rows.Length <= 0)
            {
                // Missing or empty Rows clears the grid size and display rows and skips layout.
                GridSize = new System.Drawing.Size(0, 0);
                DisplayRows = null;
                return;
            }

            // Fonts are set before any bounds are measured below.
            UpdateItemFonts();

            Graphics graph;
            graph = CreateGraphics();

            Font font = this.Font;

            // Built separately and assigned to DisplayRows only after every row is laid out.
            GridRows newdisplayrows = new GridRows();
            GridRow row;
            int maxwidth = 0;

            for (int i = 0; i < Rows.Length; i++)
            {
                row = Rows[i];
                int count = 0;
                int max = row.Length;
                // Example: with RowHeight 20 and RowMargin 2, row 3 gives posy 60 and a text top
                // of 62; posx restarts at 0 for each row.
                float posy = (i * RowHeight);
                float posx = 0;
                float ty = posy + RowMargin;

                GridRow newrow = new GridRow();

                bool showBracketBefore;
                bool showBracketAfter;

                for (int g = 0; g < max; g++)
                {
                    // Trace for words A, B, C with brackets: A, space, (, B, comma, space, C, )
                    // gives A (B, C); with two words, g=1 gets both brackets, giving A (B); a
                    // single word gets neither.
                    showBracketBefore = (ShowBrackets && g == 1);
                    showBracketAfter = (ShowBrackets && g == max - 1 && max > 1);

                    if (showBracketBefore)
                    {
                        newrow.Add(new GridObject("(", font));
                        SetGridObjectBounds(posx, ty, graph, newrow[count]);
                        newrow[count].Selectable = false;

                        posx += newrow[count].Bounds.Width;

                        count++;
                    }

                    newrow.Add(row[g]);
                    SetGridObjectBounds(posx, ty, graph, newrow[count]);

                    posx += newrow[count].Bounds.Width;

                    count++;

                    // Fixes any space problem if showbrackets started
                    if (ShowBrackets && g == 0 && max > 1)
                    {
                        // Gap between the first word and the opening bracket, since no comma
                        // follows the first word in this style.
                        posx += SpaceWidth;
                    }

                    if (showBracketAfter)
                    {
                        newrow.Add(new GridObject(")", font));
                        SetGridObjectBounds(posx, ty, graph, newrow[count]);
                        newrow[count].Selectable = false;

                        posx += newrow[count].Bounds.Width;

                        count++;
                    }

                    // A comma follows every word but the last, except the first word in bracket
                    // style; without brackets this gives A, B, C.
                    if (!ShowBrackets || g != 0)
                    {
                        if (!showBracketAfter && g != max - 1)
                        {
                            newrow.Add(new GridObject(",", font));
                            SetGridObjectBounds(posx, ty, graph, newrow[count]);
                            newrow[count].Selectable = false;

                            posx += newrow[count].Bounds.Width;

                            count++;
                            posx += SpaceWidth;

                        }
                    }
                }

                Rectangle rtemp = new Rectangle();
                rtemp.Height = RowHeight;
                rtemp.X = 0;
                rtemp.Y = (int)posy;

                newrow.Bounds = rtemp;
                // The source row gets the same bounds, and its Filtered flag is carried to the
                // displayed row.
                row.Bounds = rtemp;
                newrow.Filtered = row.Filtered;

                newdisplayrows.Add(newrow);

                // The right edge of the last placed object, closing bracket included, is the row
                // width; the widest row sets the GridSize width, and the height is the row count
                // times RowHeight.
                int tempwidth = (int)newrow[newrow.Length - 1].Bounds.Right;

                if (tempwidth > maxwidth)
                {
                    maxwidth = tempwidth;
                }
            }

            GridSize = new System.Drawing.Size(maxwidth, Rows.Length * RowHeight);
            DisplayRows = newdisplayrows;

            graph.Dispose();

            this.Invalidate();
        }

        /// <summary>
        /// Gives every item its right font for displaying.
        /// </summary>
        protected override void UpdateItemFonts()
        {
            GridRow row;
            GridObject item;
            Font regularfont;

            regularfont = this.Font;
            // The previous bold font is disposed before a new one is built from the current Font,
            // so a change of Font is picked up.
            if (boldfont != null)
                boldfont.Dispose();
            boldfont = new Font(this.Font, this.Font.Style | FontStyle.Bold);


            for (int i = 0; i < Rows.Length; i++)
            {
                row = Rows[i];

                for (int l = 0; l < row.Length; l++)
                {
                    item = row[l];

                    // Bold when first in a row with BoldFirstWord, in row 0 with BoldTopRow,
                    // emphasised, or with TransCode IgnoreCaseAndDiacritics; every other item gets
                    // the regular font.
                    if ((l == 0 && BoldFirstWord) || (i == 0 && BoldTopRow) || item.Emphasis ||
                        item.TransCode == Types.TransCode.IgnoreCaseAndDiacritics)
                    {
                        item.ItemFont = boldfont;
                    }
                    else
                    {
                        item.ItemFont = regularfont;
                    }
                }
            }
        }

		protected override void PaintGrid(Graphics graph)
		{
			base.PaintGrid (graph);

            // Runs after the base paint on the same Graphics.
            PaintFinish(graph);
		}

        protected override void GridStyleChanged()
        {
            switch (Style)
            {
                case GridStyles.LeftOverview:
                    LeftOverviewMode();
                    break;
                case GridStyles.LeftThesaurus:
                    LeftThesaurusMode();
                    break;
                case GridStyles.Right:
                    RightMode();
                    break;
                // Any other style leaves the mode and layout unchanged.
                default:
                    break;
            }
        }
    }
}
