#region using

using System;
using System.Drawing;
using System.Windows.Forms;
using LanveLio.Euroglot.Types;

#endregion

namespace LanveLio.Euroglot.EuroglotGrid
{
    internal class PositionEventArgs : EventArgs
    {
        public Point position;

        public PositionEventArgs(Point p)
        {
            position = p;
        }
    }

    /// <summary>
    /// A grid that groups its rows into captioned sections. A new section starts wherever the
    /// TransCode of a row's first object differs from the previous row's.
    /// </summary>
    internal class DetailedGrid : EuroglotGridBase
    {
        #region DetailSection struct

        private struct DetailSection
        {
            public PointF HorizontalA; // A-Coordinates for horizontal line
            public PointF VerticalA; // A-Coordinates for vertical line in GridObjects
            public RectangleF CaptionRect; // Rectangle for caption text
            public string CaptionText;
        }

        #endregion

        /// <summary>
        /// Holds one entry per section, in row order, and is rebuilt by SetDisplayObjects. It is
        /// null after ClearRows, and PaintGrid then draws nothing.
        /// </summary>
        private DetailSection[] detailSections;
        private float horizontalDetailOffset = 0;
        private Font boldFont;
        private Font italicFont;
        private System.ComponentModel.IContainer components;

        #region Construction and Destruction

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        #region Public Methods

        public DetailedGrid()
        {
            // initialize the components
            InitializeComponent();

            // Optimize painting!
            DrawRowlines = false;
            DrawRowSelection = false;
        }

        #endregion

        #endregion

        #region Protected Methods

        protected override void SetDisplayObjects()
        {
            if (Rows == null)
            {
                return;
            }

            if (Rows.Length <= 0)
            {
                return;
            }

            // Fonts are assigned before layout because the bounds set below are measured with each
            // object's font.
            UpdateItemFonts();

            var graph = CreateGraphics();
            var newRows = new GridRows();

            GridRow currentRow;

            var maxRight = 0;

            var currentTransCode = default(TransCode);

            float verticalPosition = 0;

            var i = 0;
            var j = 0;

            // The first pass only counts sections so the array can be sized. It must use the same
            // change test as the second pass, or the second pass would index out of range.
            for (i = 0; i < Rows.Length; i++)
            {
                currentRow = Rows[i];

                // we are creating a new detail section for each TransCode change
                if (currentRow[0].TransCode != currentTransCode)
                {
                    j++;

                    currentTransCode = currentRow[0].TransCode;
                }
            }

            // The reset is required so the second pass sees exactly the same section boundaries as
            // the first. If the first row's TransCode equals the default value, no section is
            // opened for it.
            currentTransCode = default(TransCode);
            detailSections = new DetailSection[j];
            j = 0;

            for (i = 0; i < Rows.Length; i++)
            {
                currentRow = Rows[i];

                // first element of this row
                var currentItem = 0;
                // last element of this row
                var rowLength = currentRow.Length;

                float horizontalPosition = horizontalDetailOffset + SpaceWidth;

                var tC = currentRow[0].TransCode;
                string transCode = "";

                // we are starting detail section for each TransCode change
                if (tC != currentTransCode)
                {
                    var newDetail = new DetailSection();

                    // Only these three codes get a caption. Any other code leaves the caption
                    // empty, but its section is still laid out.
                    switch (tC)
                    {
                        case TransCode.English:
                            transCode = "a";
                            break;

                        case TransCode.Phonetic:
                            transCode = "b";
                            break;

                        case TransCode.Translation:
                            transCode = "c";
                            break;
                    }

                    newDetail.CaptionText = transCode;

                    newDetail.CaptionRect = new RectangleF(
                        new PointF(0, verticalPosition),
                        graph.MeasureString(
                            newDetail.CaptionText,
                            Font));

                    newDetail.VerticalA = new PointF(
                        horizontalDetailOffset,
                        verticalPosition + RowHeight - RowMargin*2);

                    // The caption height is forced to a full row, so each section header takes one
                    // row. For example, with RowHeight 20 and three sections, the grid grows by 60
                    // pixels beyond the data rows.
                    newDetail.CaptionRect.Height = RowHeight;

                    // The horizontal rule starts at the caption's right edge and runs at half row
                    // height. For example, a caption 30 wide at Y 40 with RowHeight 20 gives a
                    // rule starting at (30, 50).
                    newDetail.HorizontalA = new PointF(
                        newDetail.CaptionRect.Right,
                        verticalPosition + RowHeight/2);

                    detailSections[j] = newDetail;

                    verticalPosition += newDetail.CaptionRect.Height;

                    currentTransCode = currentRow[0].TransCode;
                    j++;
                }

                // Objects are inset from the top of the row by RowMargin. The row bounds below
                // still start at the unshifted position.
                var rRow = verticalPosition + RowMargin;
                var newRow = new GridRow();
                int k;

                for (k = 0; k < rowLength; k++)
                {
                    newRow.Add(currentRow[k]);

                    SetGridObjectBounds(horizontalPosition, rRow, graph, newRow[currentItem]);

                    horizontalPosition +=
                        newRow[currentItem].Bounds.Width;

                    currentItem++;
                }

                var newRect = new Rectangle();
                newRect.Height = RowHeight;
                newRect.X = 0;
                newRect.Y = (int) verticalPosition;

                newRow.Bounds = newRect;
                // The bounds are copied back onto the source row as well, so both row sets agree
                // about where each row sits.
                currentRow.Bounds = newRect;

                newRows.Add(newRow);

                // The last object's right edge sets the grid's content width, and the widest row
                // wins.
                var rowRight = (int) newRow[newRow.Length - 1].Bounds.Right;

                if (rowRight > maxRight)
                {
                    maxRight = rowRight;
                }

                verticalPosition += RowHeight;
            }

            // The grid size covers every section header and every data row, so scrolling can reach
            // all of them.
            GridSize = new Size(maxRight, (int) verticalPosition);

            DisplayRows = newRows;

            // The Graphics object was created for measuring only and is released once layout is
            // done.
            graph.Dispose();
        }

        protected override void UpdateItemFonts()
        {
            var font = Font;
            // New Font objects are created on every call, replacing the previous ones, and the
            // style flags are added to the current font's existing style.
            if (boldFont != null)
            {
                boldFont.Dispose();
                italicFont.Dispose();
            }
            boldFont = new Font(Font, Font.Style | FontStyle.Bold);
            italicFont = new Font(Font, Font.Style | FontStyle.Italic);
            GridRow currentRow;
            GridObject currentObject;

            for (var i = 0; i < Rows.Length; i++)
            {
                currentRow = Rows[i];

                for (var j = 0; j < currentRow.Length; j++)
                {
                    currentObject = currentRow[j];

                    if (currentObject.TransCode == TransCode.English)
                    {
                        currentObject.ItemFont = boldFont;
                    }
                    else if (currentObject.TransCode == TransCode.Translation)
                    {
                        currentObject.ItemFont = italicFont;
                    }
                    else
                    {
                        currentObject.ItemFont = font;
                    }
                }
            }
        }

        protected override void AdjustDimensions()
        {
            base.AdjustDimensions();

            // calculate the offset used to shift the detail names
            // a little bit to the right
            var graph = CreateGraphics();

            // The sections are indented by half the width of an "A" in the current font. The value
            // is recomputed whenever the dimensions are adjusted, so it follows font changes.
            horizontalDetailOffset = graph.MeasureString("A", Font).Width/2;

            graph.Dispose();
        }

        #endregion

        #region Event Handlers

        protected override void PaintGrid(Graphics graph)
        {
            if (DisplayRows == null)
            {
                return;
            }

            if (detailSections == null)
            {
                return;
            }

            // The base rows are painted first, so captions and section lines are drawn on top of
            // them.
            base.PaintGrid(graph);

            var offset = ScrollPosition;
            var captionStringFormat = new StringFormat();

            captionStringFormat.FormatFlags = StringFormatFlags.NoWrap;
            captionStringFormat.Trimming = StringTrimming.None;

            var font = Font;
            
                RectangleF currentCaptionRect;
                PointF horizontalA;
                PointF horizontalB;
                PointF verticalA;
                PointF verticalB;
                DetailSection currentDetail;

                for (var i = 0; i < detailSections.Length; i++)
                {
                    currentDetail = detailSections[i];

                    currentCaptionRect = currentDetail.CaptionRect;

                    // The captions are stored in content coordinates, so the scroll position is
                    // added to draw them in view.
                    currentCaptionRect.Offset(offset);

                    graph.DrawString(currentDetail.CaptionText,
                                     font,
                                     textBrush,
                                     currentCaptionRect.Location,
                                     captionStringFormat);

                    horizontalA = currentDetail.HorizontalA;
                    horizontalB =
                        new PointF(ClientRectangle.Right, currentDetail.HorizontalA.Y);

                    horizontalA.X += offset.X;
                    horizontalA.Y += offset.Y;
                    horizontalB.X += offset.X;
                    horizontalB.Y += offset.Y;

                    graph.DrawLine(rowLinePen, horizontalA, horizontalB);

                    verticalA = currentDetail.VerticalA;

                    // A section's vertical line stops a quarter row above the next caption. The
                    // last section's line runs to the bottom of the client area.
                    if (i < detailSections.Length - 1)
                    {
                        verticalB = new PointF(
                            currentDetail.VerticalA.X,
                            detailSections[i + 1].CaptionRect.Top - RowHeight/4);

                        verticalB.Y += offset.Y;
                    }
                    else
                    {
                        verticalB = new PointF(currentDetail.VerticalA.X, ClientRectangle.Bottom);
                    }

                    verticalA.X += offset.X;
                    verticalA.Y += offset.Y;
                    verticalB.X += offset.X;

                    graph.DrawLine(rowLinePen, verticalA, verticalB);
                }
            
            captionStringFormat.Dispose();

            PaintFinish(graph);
        }

        #endregion
        
        protected override void FillRows(GridRows newRows)
        {
            // Only a non-empty first row is touched. When rows are refilled, the current position
            // is reset to the first object.
            if (newRows != null && newRows.Count > 0 && newRows[0].Count > 0)
            {
                newRows.CurrentIndex=0;
                newRows[0].CurrentIndex=0;
            }

            base.FillRows(newRows);
        }

        public override void ClearRows()
        {
            base.ClearRows();
            
            detailSections = null;
        }
    }
}
