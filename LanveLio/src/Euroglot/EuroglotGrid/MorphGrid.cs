/*
 * Shows a morphology as captioned sections of word rows. FillMorph turns each variant into one
 * section and each form into a row of cells, and each cell keeps a reference to its section.
 * SetDisplayObjects lays the rows out top to bottom and puts a caption line wherever that section
 * reference changes. It then sets the grid size and each section's vertical extent. PaintGrid uses
 * the stored caption rectangles and line anchor points, shifted by the scroll position.
 * AdjustDimensions sets the left indent used by the layout, and the caption font is rebuilt
 * whenever the control font changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using LanveLio.Euroglot.Types;

namespace LanveLio.Euroglot.EuroglotGrid
{
	internal class MorphGrid:EuroglotGridBase
	{
		private List<MorphGridSection> morphSections;
		private float horizontalDetailOffset;
		private System.Drawing.Font captionFont;
		private System.ComponentModel.IContainer components;
		private class MorphGridSection
		{
			public float Top;
			public float Height;
			public PointF HorizontalA, VerticalA;
			public RectangleF CaptionRect;
			public string CaptionText;
			public List<GridRow> DisplayRows;

            /// <summary>
            /// Spans from the caption above the first row to the bottom of the last row. For
            /// example, with a caption height of 20, a first row at top 20 and a last row ending at
            /// 80, this gives Top 0 and Height 80.
            /// </summary>
            public void CalculateSize()
            {
                if (DisplayRows == null)
                {
                    return;
                }
                if (DisplayRows.Count == 0)
                {
                    return;
                }
                GridRow row = DisplayRows[0];
                GridRow lastRow = DisplayRows[DisplayRows.Count - 1];
                Top = row.Bounds.Top - CaptionRect.Height;
                Height = lastRow.Bounds.Bottom - Top;
            }

            /// <summary>
            /// X and width are fixed at 0 and 1, so only the vertical span is meaningful;
            /// CurrentIndex scrolls this span into view.
            /// </summary>
            public RectangleF Bounds
            {
                get
                {
                    return new RectangleF(0f, Top, 1f, Height);
                }
            }
		}

		/// <summary>
		/// Links a cell back to its section, which is how layout detects section changes and how
		/// selection finds the area to scroll to.
		/// </summary>
		private class MorphGridObject:GridObject
		{
			public MorphGridSection MorphSection;
		}
			

		public MorphGrid()
		{
			InitializeComponent();
            UpdateCaptionFont();
            DrawRowlines = false;
		}
		
		#region Properties


		public override int CurrentIndex
		{
			get
			{
				if(Rows != null)
				{
					return Rows.CurrentIndex;
				}
				else
				{
					return RowNotSelected;
				}
			}
			set
			{
				if(Rows != null)
				{
					Rows.CurrentIndex = value;
					if (Rows.CurrentIndex != RowNotSelected)
					{
						// The cast holds only for rows built by FillMorph, where every cell is a
						// MorphGridObject.
						MorphGridObject item = (MorphGridObject)CurrentRow.CurrentObject;
						RectangleF ItemBounds = item.MorphSection.Bounds;
						ScrollIntoView(ItemBounds);
					}
					OnSelectionChanged();
					Invalidate();
				}

			}
		}

		/// <summary>
		/// Returns a copy with a leading bracketed tag stripped. For "[pl] huse", IndexOf(']')+1 is
		/// 4, giving " huse", which trims to "huse". Text that starts with '[' but has no ']' gives
		/// a start of 0 and stays unchanged apart from trimming.
		/// </summary>
		public override EuroglotWord SelectedWord
		{
			get
			{
				if(base.SelectedWord == null)
				{
					return null;
				}
					//Removing Tag from word.
				EuroglotWord mySelectedWord = new EuroglotWord(base.SelectedWord);
				if(mySelectedWord != null)
				{
					if (mySelectedWord.Text.StartsWith("["))
					{
						int startID=mySelectedWord.Text.IndexOf(']')+1;
						mySelectedWord.Text=mySelectedWord.Text.Substring(startID);
					}
					mySelectedWord.Text = mySelectedWord.Text.Trim();
					return mySelectedWord;
				}
				return null;
			}
		}
		#endregion

		/// <summary>
		/// Disposes the old bold font before building a new one that adds bold to the control
		/// font's current style.
		/// </summary>
		private void UpdateCaptionFont()
		{
			if (captionFont != null)
				captionFont.Dispose();
			captionFont = new Font(Font, Font.Style | FontStyle.Bold);
		}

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
			UpdateItemFonts();
			Graphics myG = CreateGraphics();
			GridRows tempRows = new GridRows();
			int myMaxRight=0;
			MorphGridSection mySection=null;
			float currentVOffset=0f;
			int sectionCount=0;
			int rowCount;
			float currentHOffset, currentVPosition;
			MorphGridObject mytempObject;
			foreach (GridRow myRow in Rows)
			{				
				rowCount = 0;
				int rowLength = myRow.Length;
				// Cells start after the left indent plus one space, leaving room for the section's
				// vertical line.
				currentHOffset = horizontalDetailOffset+SpaceWidth;
				mytempObject = (MorphGridObject)myRow[0];
				//Create a New Section
				if(mySection==null ||  mytempObject.MorphSection!=mySection)
				{
					mySection= mytempObject.MorphSection;
					// The caption keeps its measured width but has its height forced to RowHeight.
					// The horizontal line starts at the caption's right edge at half height, and
					// the vertical line starts at the indent near the caption's bottom.
					mySection.CaptionRect= new RectangleF(new PointF(0,currentVOffset), myG.MeasureString(mySection.CaptionText,captionFont));
					mySection.VerticalA= new PointF(horizontalDetailOffset, currentVOffset+RowHeight-RowMargin*2);
					mySection.CaptionRect.Height=RowHeight;
					mySection.HorizontalA=new PointF(mySection.CaptionRect.Right, currentVOffset+RowHeight/2);
					mySection.DisplayRows = new List<GridRow>();
					currentVOffset+= mySection.CaptionRect.Height;
					sectionCount++;
				}
				currentVPosition= currentVOffset+RowMargin;
				GridRow tempDisplayRow = new GridRow();
				mySection.DisplayRows.Add(tempDisplayRow);
				for (int i = 0; i < rowLength; i++)
				{
					tempDisplayRow.Add(myRow[i]);
					// Places cells left to right, each advanced by the previous cell's width plus
					// SpaceWidth.
					SetGridObjectBounds(currentHOffset, currentVPosition, myG, tempDisplayRow[rowCount]);						
					currentHOffset += (tempDisplayRow[rowCount].Bounds.Width+SpaceWidth);
					rowCount++;
				}
				Rectangle myrowBounds = new Rectangle();
				myrowBounds.Height=RowHeight;
				myrowBounds.X=0;
				myrowBounds.Y=(int)currentVOffset;
				tempDisplayRow.Bounds=myrowBounds;
				// The same bounds go on the source row and its display copy, with the row's top at
				// the offset before RowMargin is added.
				myRow.Bounds = myrowBounds;
				tempRows.Add(tempDisplayRow);
				
				// The grid width is the largest right edge among the last cells of all rows.
				int rowRight = (int)tempDisplayRow[tempDisplayRow.Length-1].Bounds.Right;
				if (rowRight > myMaxRight)
				{
					myMaxRight = rowRight;
				}
				
				currentVOffset += RowHeight;
			}
			GridSize = new Size(myMaxRight, (int)currentVOffset);
			// Runs only after every row has bounds, because CalculateSize reads the first and last
			// row of each section.
			foreach(MorphGridSection myTempMorphSection in morphSections)
			{
				myTempMorphSection.CalculateSize();
			}
			DisplayRows = tempRows;
		
			myG.Dispose();	
		}
		
		public void FillMorph(Morphology morph)
		{
			GridRows tempRows = new GridRows();
			morphSections = new List<MorphGridSection>();
			foreach (MorphForms morphForm in morph.Variants)
			{
				MorphGridSection tempMorphGridSection = new MorphGridSection();
				tempMorphGridSection.CaptionText=morphForm.VariantName;
				foreach (MorphForm m in morphForm)
				{
					GridRow tempRow = new GridRow();			
					foreach (EuroglotWord word in m)
					{
						MorphGridObject tempGridObj = new MorphGridObject();
						tempGridObj.MorphSection=tempMorphGridSection;
						// An empty form is shown as "-" so that the cell still has visible text.
						if (word.Text=="")
						{
							tempGridObj.Text="-";
						}
						else
						{
							tempGridObj.Text=word.Text;
						}
						tempRow.Add(tempGridObj);
					}
					tempRow.CurrentIndex=0;
					tempRows.Add(tempRow);
				}
				morphSections.Add(tempMorphGridSection);
			}
			// Selects the first cell of the first row, since every row's index was also set to 0.
			tempRows.CurrentIndex=0;
			FillRows(tempRows);
		}

		public override void ClearRows()
		{
			base.ClearRows();
			// A null section list makes PaintGrid skip captions and lines until the grid is filled
			// again.
			morphSections=null;
			SetDisplayObjects();
		}

		protected override void AdjustDimensions()
		{
			base.AdjustDimensions();
			Graphics myG = CreateGraphics();
			//Make room for the arrow
			horizontalDetailOffset= myG.MeasureString("A",Font).Width / 2;
			myG.Dispose();
		}

		protected override void PaintGrid(Graphics graph)
		{
			base.PaintGrid(graph);
			if (DisplayRows == null)
			{
				return;
			}
			if(morphSections==null)
			{
				return;
			}
			PointF myScrollPoint = ScrollPosition;
			StringFormat myFormat=new StringFormat();
			myFormat.FormatFlags=StringFormatFlags.NoWrap;
			myFormat.Trimming=StringTrimming.None;
			int tempInt=0;
			foreach (MorphGridSection mySection in morphSections)
			{
				RectangleF drawRectangle = mySection.CaptionRect;
				drawRectangle.Offset(myScrollPoint);
				graph.DrawString(mySection.CaptionText, captionFont, textBrush, drawRectangle.Location, myFormat);
				PointF HorA = mySection.HorizontalA;
				// HorB keeps the client's right edge without a horizontal scroll shift, so the
				// line always reaches the visible edge.
				PointF HorB = new PointF(ClientRectangle.Right, mySection.HorizontalA.Y);
				HorA.X += myScrollPoint.X;
				HorA.Y += myScrollPoint.Y;
				HorB.Y += myScrollPoint.Y;
				graph.DrawLine(rowLinePen, HorA, HorB);
				PointF VertA = mySection.VerticalA;
				PointF VertB;
				// The vertical line stops one unit above the next section's caption. For the last
				// section it runs to the client bottom instead, with no vertical scroll shift
				// applied.
				if (tempInt < morphSections.Count - 1)
				{
					VertB = new PointF(mySection.VerticalA.X,morphSections[tempInt+1].CaptionRect.Top-1);
					VertB.Y += myScrollPoint.Y;
				}
				else
				{
					VertB = new PointF(mySection.VerticalA.X, ClientRectangle.Bottom);
				}
				VertA.X += myScrollPoint.X;
				VertA.Y += myScrollPoint.Y;
				VertB.X += myScrollPoint.X;
				graph.DrawLine(rowLinePen, VertA, VertB);
				tempInt++;
			}
			myFormat.Dispose();
			PaintFinish(graph);
		}

		private void MorphGrid_FontChanged(object sender, System.EventArgs e)
		{
			UpdateCaptionFont();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The caption font is owned by this control and is released only on explicit disposal.
			if (disposing)
				captionFont.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Subscribes to FontChanged so the caption font always follows the control's font.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Name = "MorphGrid";
			this.FontChanged += new System.EventHandler(this.MorphGrid_FontChanged);
			this.ResumeLayout(false);
		}
	}
}
