/*
 * A composite control that puts a content view and its own horizontal and vertical scroll bars
 * inside a sunken 3D border, and passes the content's events on to its own listeners. When the
 * content reports a new scroll width or height, the matching Update method recomputes the bar's
 * range and shows or hides it. A change in visibility then runs PositionControls, which lays
 * everything out again. Dragging a bar moves the content and raises a position event carrying the
 * pixel delta. Most public members simply forward to the content view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

using LanveLio.Automatic.Grid;
using LanveLio.Euroglot.Types;

namespace LanveLio.Automatic.Grid
{
	public class AutomaticGrid : UserControl
	{
		#region Events

		public delegate void ScrollWidthChangedHandler();
		public event ScrollWidthChangedHandler ScrollWidthChanged;
		public delegate void ScrollHeightChangedHandler();
		public event ScrollHeightChangedHandler ScrollHeightChanged;
		public delegate void ScrollPositionChangedHandler(int offset);
		public event ScrollPositionChangedHandler HScrollPositionChanged;
		public event ScrollPositionChangedHandler VScrollPositionChanged;
		public delegate void SelectedHandler();
		public event SelectedHandler Selected;
		public event EventHandler SelectionChanged;
		public delegate void WordSelectionChangedHandler(AutomaticWordData newSelection);
		public event WordSelectionChangedHandler WordSelectionChanged;
		public event WordSelectionChangedHandler WordHoverChanged;
		public delegate void SentenceChangedHandler();
		public event SentenceChangedHandler SentenceChanged;
		public delegate void NrOfSentencesChangedHandler(int count);
		public event NrOfSentencesChangedHandler NrOfSentencesChanged;
		public delegate void LinesInSentenceChangedHandler(int sentenceNr);
		public event LinesInSentenceChangedHandler LinesInSentenceChanged;
		public delegate void SelectionMadeHandler();
		public event SelectionMadeHandler SelectionMade;

		#endregion
		#region Variables

		/// <summary>
		/// The hosted view that draws the grid and holds all data, selection and scroll offsets;
		/// this control keeps only the bars and layout.
		/// </summary>
		AutomaticGridContent content;
		HScrollBar hscroll;
		VScrollBar vscroll;
		ToolTip toolTip;
		
		private System.ComponentModel.Container components = null;

		#endregion
		#region Constructors and start-up

		/// <summary>
		/// InitializeComponent sets AutoScaleMode to Font first, and the next line replaces it with
		/// Dpi, so Dpi is the mode in effect.
		/// </summary>
		public AutomaticGrid()
		{
			InitializeComponent();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			AddControls();
			// The tooltip is created inside the components container, so the Dispose override
			// releases it together with the container. Zero delays make it appear and reappear
			// immediately.
			toolTip = new ToolTip(components);
			toolTip.ShowAlways = true;
			toolTip.ReshowDelay = 0;
			toolTip.InitialDelay = 0;

			// register all global event handlers
			this.MouseUp += new MouseEventHandler(AutomaticGrid_MouseUp);
			this.Resize += new EventHandler(AutomaticGrid_Resize);
			this.Paint += new PaintEventHandler(AutomaticGrid_Paint);
			this.FontChanged += new System.EventHandler(AutomaticGrid_FontChanged);
		}

		/// <summary>
		/// Layout is suspended while the three children are added. ResumeLayout(false) skips an
		/// immediate layout pass, so the children are sized only when PositionControls runs from a
		/// Resize or a VisibleChanged event.
		/// </summary>
		private void AddControls()
		{
			SuspendLayout();
			content = new AutomaticGridContent();
			// The content starts with the grid's font; AutomaticGrid_FontChanged keeps the two in
			// step afterwards.
			content.Font = this.Font;
			content.DisplayAs = GridDisplayType.SeparateSentences;
			hscroll = new HScrollBar();
			vscroll = new VScrollBar();
			this.Controls.Add(content);
			this.Controls.Add(hscroll);
			this.Controls.Add(vscroll);
			// Double buffering and painting only in WM_PAINT keep the border redraw in
			// AutomaticGrid_Paint from flickering during resizes.
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			// attach content's events to local event-handling methods
			content.ScrollWidthChanged += new AutomaticGridContent.ScrollWidthChangedHandler(content_ScrollWidthChanged);
			content.ScrollHeightChanged += new AutomaticGridContent.ScrollHeightChangedHandler(content_ScrollHeightChanged);
			content.SizeChanged += new EventHandler(content_SizeChanged);
			content.Selected += new AutomaticGridContent.SelectedHandler(content_Selected);
			content.SelectionChanged += new EventHandler(content_SelectionChanged);
			content.WordSelectionChanged += new AutomaticGridContent.WordSelectionChangedHandler(content_WordSelectionChanged);
			content.WordHoverChanged += new AutomaticGridContent.WordSelectionChangedHandler(content_WordHoverChanged);
			content.SentenceChanged += new AutomaticGridContent.SentenceChangedHandler(content_SentenceChanged);
			content.NrOfSentencesChanged += new AutomaticGridContent.NrOfSentencesChangedHandler(content_NrOfSentencesChanged);
			content.LinesInSentenceChanged += new AutomaticGridContent.LinesInSentenceChangedHandler(content_LinesInSentenceChanged);
			hscroll.Scroll += new ScrollEventHandler(hscroll_Scroll);
			vscroll.Scroll += new ScrollEventHandler(vscroll_Scroll);
			hscroll.VisibleChanged += new EventHandler(hscroll_VisibleChanged);
			vscroll.VisibleChanged += new EventHandler(vscroll_VisibleChanged);
			ResumeLayout(false);
		}

		internal void FillGrid(AutomaticGridContentData g)
		{
			content.GridData = new AutomaticGridContentDataUI (g);
		}

		#endregion
		
		private void PaintBorder(Graphics g)
		{
			ControlPaint.DrawBorder3D(g, this.ClientRectangle, Border3DStyle.Sunken);
		}

		/// <summary>
		/// Insets the children by the 3D border size and gives the space of any visible bar back to
		/// the other controls. For example, with a 400x300 client area, a 2x2 border and both bars
		/// 17 px thick: hscroll is at (2, 281) and 379 wide, vscroll is at (381, 2) and 279 tall,
		/// and content is at (2, 2) with size 379x279.
		/// </summary>
		private void PositionControls()
		{
			int x = SystemInformation.Border3DSize.Width;
			int y = SystemInformation.Border3DSize.Height;
			int vscrollwidth = vscroll.Visible ? vscroll.Width : 0;
			int hscrollheight = hscroll.Visible ? hscroll.Height : 0;
			hscroll.SetBounds(x, this.ClientSize.Height - hscroll.Height - y,
				this.ClientSize.Width - x * 2 - vscrollwidth, hscroll.Height);
			vscroll.SetBounds(this.ClientSize.Width - vscroll.Width - x, y,
				vscroll.Width, this.ClientSize.Height - y * 2 - hscrollheight);
			content.SetBounds(x, y, this.ClientSize.Width - vscrollwidth - x * 2,
				this.ClientSize.Height - hscrollheight - y * 2);
		}

		public void ShowEditMode(bool editMode)
		{
		}

		#region Event triggering methods
		
		private void OnSelected()
		{
			if (Selected != null)
			{
				Selected();
			}
		}

		/// <summary>
		/// Passes the event on only when the content raised it, and substitutes this control as the
		/// sender.
		/// </summary>
		private void OnSelectionChanged(object sender, EventArgs e)
		{
			if (SelectionChanged != null && sender == content)
			{
				SelectionChanged(this, e);
			}
		}

		private void OnWordSelectionChanged(AutomaticWordData newSelection)
		{
			if (WordSelectionChanged != null)
			{
				WordSelectionChanged(newSelection);
			}
		}

		private void OnHoverChanged(AutomaticWordData newSelection)
		{
			if (WordHoverChanged != null)
			{
				WordHoverChanged(newSelection);
			}
		}

		private void OnSentenceChanged()
		{
			if (SentenceChanged != null)
			{
				SentenceChanged();
			}
		}

		private void OnNrOfSentencesChanged(int count)
		{
			if (NrOfSentencesChanged != null)
			{
				NrOfSentencesChanged(count);
			}
		}

		private void OnLinesInSentenceChanged(int sentence)
		{
			if (LinesInSentenceChanged != null)
			{
				LinesInSentenceChanged(sentence);
			}
		}

		private void OnScrollWidthChanged()
		{
			if (ScrollWidthChanged != null)
			{
				ScrollWidthChanged();
			}
		}

		private void OnScrollHeightChanged()
		{
			if (ScrollHeightChanged != null)
			{
				ScrollHeightChanged();
			}
		}

		private void OnHScrollPositionChanged(int offset)
		{
			if (HScrollPositionChanged != null)
			{
				HScrollPositionChanged(offset);
			}
		}

		private void OnVScrollPositionChanged(int offset)
		{
			if (VScrollPositionChanged != null)
			{
				VScrollPositionChanged(offset);
			}
		}

		#endregion
		#region Global event-handling methods
		
		private void content_SizeChanged(object sender, EventArgs e)
		{
		}

		private void content_Selected()
		{
			OnSelected();
		}

		private void content_ScrollWidthChanged()
		{
			UpdateHScrollBarSize();
		}

		private void content_ScrollHeightChanged()
		{
			UpdateVScrollBarSize();
		}

		/// <summary>
		/// The content's old offset is read before it is overwritten, so listeners get the change
		/// rather than the new value. The bar's NewValue is already in range, so this path sets the
		/// content directly and skips the clamping in HScrollPosition.
		/// </summary>
		private void hscroll_Scroll(object sender, ScrollEventArgs e)
		{
			int oldPosition = content.HScrollPosition;
			content.HScrollPosition = e.NewValue;
			OnHScrollPositionChanged(e.NewValue - oldPosition);
		}

		private void vscroll_Scroll(object sender, ScrollEventArgs e)
		{
			int oldPosition = content.VScrollPosition;
			content.VScrollPosition = e.NewValue;
			OnVScrollPositionChanged(e.NewValue - oldPosition);
		}

		/// <summary>
		/// A bar that appears or disappears changes how much room the content and the other bar
		/// get, so both handlers re-run the layout.
		/// </summary>
		private void hscroll_VisibleChanged(object sender, EventArgs e)
		{
			PositionControls();
		}

		private void vscroll_VisibleChanged(object sender, EventArgs e)
		{
			PositionControls();
		}

		private void AutomaticGrid_Paint(object sender, PaintEventArgs e)
		{
			PaintBorder(e.Graphics);
		}

		/// <summary>
		/// The whole control is invalidated because the border is drawn on the full client
		/// rectangle and must be redrawn at the new size.
		/// </summary>
		private void AutomaticGrid_Resize(object sender, EventArgs e)
		{
			PositionControls();
			Invalidate();
		}

		private void AutomaticGrid_FontChanged(object sender, EventArgs e)
		{
			content.Font = this.Font;
		}

		private void AutomaticGrid_MouseUp(object sender, EventArgs e)
		{
			OnSelected();
		}

		private void content_SelectionChanged(object sender, EventArgs e)
		{
			OnSelectionChanged(sender, e);
		}

		private void content_WordSelectionChanged(AutomaticWordData newSelection)
		{
			OnWordSelectionChanged(newSelection);
		}

		private void content_WordHoverChanged(AutomaticWordData newSelection)
		{
			OnHoverChanged(newSelection);
		}

		private void content_SentenceChanged()
		{
			OnSentenceChanged();
		}

		private void content_NrOfSentencesChanged(int count)
		{
			OnNrOfSentencesChanged(count);
		}

		private void content_LinesInSentenceChanged(int sentence)
		{
			OnLinesInSentenceChanged(sentence);
		}

		#endregion
		#region Public methods
		
		/// <summary>
		/// Moves the view so the selection ends up at the requested height. For example, if the
		/// selection is now at 300 and 200 is asked for, VScrollPosition is raised by 100, and the
		/// setter clamps the result to the bar's range.
		/// </summary>
		public void ScrollSelectionTo(int selectionHeight)
		{
			int currentSelectionHeight = content.SelectionHeight;
			if (selectionHeight != currentSelectionHeight)
			{
				VScrollPosition -= selectionHeight - currentSelectionHeight;
			}
		}

		public int HScrollPosition
		{
			get
			{
				return hscroll.Value;
			}
			// Clamps the value to [Minimum, Maximum] before assigning it, because ScrollBar.Value
			// throws outside that range. The content receives the offset from Minimum, which is
			// the same as Value because UpdateHScrollBarSize always sets Minimum to 0.
			set
			{
				if (value <= hscroll.Minimum)
				{
					hscroll.Value = hscroll.Minimum;
				}
				else if (value >= hscroll.Maximum)
				{
					hscroll.Value = hscroll.Maximum;
				}
				else
				{
					hscroll.Value = value;
				}
				content.HScrollPosition = (hscroll.Value - hscroll.Minimum);
			}
		}

		public int VScrollPosition
		{
			get
			{
				return vscroll.Value;
			}
			// Clamps to the bar's range in the same way as HScrollPosition, then passes the
			// content its offset from Minimum.
			set
			{
				if (value <= vscroll.Minimum)
				{
					vscroll.Value = vscroll.Minimum;
				}
				else if (value >= vscroll.Maximum)
				{
					vscroll.Value = vscroll.Maximum;
				}
				else
				{
					vscroll.Value = value;
				}
				content.VScrollPosition = (vscroll.Value - vscroll.Minimum);
			}
		}

		/// <summary>
		/// tooMuch is how far the content is taller than its view. Maximum adds a fifth of that,
		/// and maximum is positive only when tooMuch is positive. For example, ScrollHeight 1000
		/// and client height 500 give tooMuch 500, SmallChange 50, LargeChange 100 and Maximum 600,
		/// and the content offset is capped at 501. A content that fits gives a non-positive
		/// maximum, so the bar is hidden and the offset is reset to 0.
		/// </summary>
		private void UpdateVScrollBarSize()
		{
			vscroll.Minimum = 0;
			int tooMuch = content.ScrollHeight - content.ClientSize.Height;
			int tooMuch10th = Math.Abs(tooMuch) / 10;
			int tooMuch5th = Math.Abs(tooMuch) / 5;
			int maximum = tooMuch + tooMuch5th;
			if (maximum > 0)
			{
				vscroll.Maximum = maximum;
				vscroll.SmallChange = tooMuch10th;
				vscroll.LargeChange = tooMuch5th;
				vscroll.Visible = true;
				if (content.VScrollPosition > (tooMuch + 1))
				{
					content.VScrollPosition = tooMuch + 1;
				}
				OnScrollHeightChanged();
			}
			else
			{
				content.VScrollPosition = 0;
				vscroll.Visible = false;
				// Raising the event only when Maximum really changes means repeated calls while
				// the content fits stay silent.
				if (vscroll.Maximum != 0)
				{
					vscroll.Maximum = 0;
					OnScrollHeightChanged();
				}
			}
		}

		/// <summary>
		/// Horizontal counterpart of UpdateVScrollBarSize, using the content's ScrollWidth and
		/// client width. For example, ScrollWidth 800 and width 700 give tooMuch 100, SmallChange
		/// 10, LargeChange 20 and Maximum 120.
		/// </summary>
		private void UpdateHScrollBarSize()
		{
			hscroll.Minimum = 0;
			int tooMuch = content.ScrollWidth - content.ClientSize.Width;
			int tooMuch10th = Math.Abs(tooMuch) / 10;
			int tooMuch5th = Math.Abs(tooMuch) / 5;
			int maximum = tooMuch + tooMuch5th;
			if (maximum > 0)
			{
				hscroll.Maximum = maximum;
				hscroll.SmallChange = tooMuch10th;
				hscroll.LargeChange = tooMuch5th;
				hscroll.Visible = true;
				if (content.HScrollPosition > (tooMuch + 1))
				{
					content.HScrollPosition = tooMuch + 1;
				}
				OnScrollWidthChanged();
			}
			else
			{
				content.HScrollPosition = 0;
				hscroll.Visible = false;
				// As for the vertical bar, ScrollWidthChanged fires on hiding only if the maximum
				// had been non-zero before.
				if (hscroll.Maximum != 0)
				{
					hscroll.Maximum = 0;
					OnScrollWidthChanged();
				}
			}
		}

		/// <summary>
		/// Gets and sets the content's data directly; FillGrid instead wraps its argument in
		/// AutomaticGridContentDataUI before assigning it.
		/// </summary>
		public AutomaticGridContentData GridData
		{
			get { return content.GridData; }
			set { content.GridData = value; }
		}

		public int LinesForSentence(int sentence)
		{
			return content.LinesForSentence(sentence);
		}

		public void InvalidateEmptyLines()
		{
			content.InvalidateEmptyLines();
		}

		public int AdjustEmptyLines(int sentence, int paddingDelta) 
		{
			return content.AdjustEmptyLines(sentence, paddingDelta);
		}
		
		public AutomaticLineData SelectedSentence
		{
			get { return content.SelectedSentence; }
			set { content.SelectedSentence = value; }
		}

		public int SelectedSentenceNr
		{
			get { return content.SelectedSentenceNr; }
			set { content.SelectedSentenceNr = value; }
		}

		public AutomaticWordData SelectedWord
		{
			get { return content.SelectedWord; }
			set { content.SelectedWord = value; }
		}

		public string SelectedText
		{
			get { return content.SelectedText; }
		}

		/// <summary>
		/// Returns the content's text rather than the control's own Text.
		/// </summary>
		public string Text
		{
			get { return content.Text; }
		}

		public int SelectedTextLength
		{
			get { return content.SelectedTextLength; }
		}

		public bool HasSelection
		{
			get { return content.HasSelection; }
		}

		public int SelectionHeight
		{
			get { return content.SelectionHeight; }
		}

		public AutomaticGridContentData.ActiveSegment ActiveSegment
		{
			get { return content.ActiveSegment; }
			set { content.ActiveSegment = value; }
		}

		public void SelectByLexicalSegment(AutomaticSegment segment)
		{
			content.SelectByLexicalSegment(segment);
		}

		public void HighlightByLexicalSegment(AutomaticSegment segment)
		{
			content.HighlightByLexicalSegment(segment);
		}

		public void RemoveSelection()
		{
			content.RemoveSelection();
		}

		public void RemoveHighlight()
		{
			content.RemoveHighlight();
		}

		public void SelectAll()
		{
			content.SelectAll();
		}

		public void Clear()
		{
			content.Clear();
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Disposing the components container also releases the tooltip created in the constructor.
		/// The child controls are left to base.Dispose, because they are in Controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
