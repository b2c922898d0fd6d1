/*
 * A WinForms ToolTip that draws its own content with a chosen font. It can word-wrap text to a
 * maximum pixel width and shifts every shown position by a fixed offset. Each Show overload stores
 * the raw text, wraps it when a width is set, and passes the wrapped text to the base ToolTip.
 * OnPopup then sizes the box from that wrapped text, and OnDraw paints it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanveLio.Euroglot
{
	internal class ReadingScreenToolTip: ToolTip
	{
		/// <summary>
		/// Zero turns wrapping off. The setter ignores nonzero values below MIN_WIDTH, which keeps
		/// the previous width.
		/// </summary>
		private float	width;
		private string	text;
		/// <summary>
		/// Filled by every Show overload before base.Show, because OnPopup measures this field
		/// rather than the event's text.
		/// </summary>
		private string	fittedText;
		private Font	font;
		private Point	offset;

		public float Width
		{
			get
			{
				return width;
			}
			set
			{
				if(value < MIN_WIDTH && value != 0.0f)
					return;
				else
					width = value;
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
		}

		public Font Font
		{
			get
			{
				return font;
			}
			set
			{
				font = value;
			}
		}
		

		public ReadingScreenToolTip() : base()
		{
			OwnerDraw = true;
			
			// Default declarations are invalid, because Control.DefaultFont is not
			// yet initialised when initialising. Therefore these are put in the constructor.
			font = Control.DefaultFont;
			offset = new System.Drawing.Point(0,0);

			// Attach events
			Draw +=new DrawToolTipEventHandler(OnDraw);
			Popup +=new PopupEventHandler(OnPopup);
		}

		public ReadingScreenToolTip(System.ComponentModel.IContainer cont) : base(cont)
		{
			OwnerDraw = true;

			// Default declarations are invalid, because Control.DefaultFont is not
			// yet initialised when initialising. Therefore these are put in the constructor.
			font = Control.DefaultFont;
			offset = new System.Drawing.Point(0,0);
			
			// Attach events
			Draw +=new DrawToolTipEventHandler(OnDraw);
			Popup +=new PopupEventHandler(OnPopup);
		}

		public System.Drawing.Point Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}
		private void OnDraw(object sender,DrawToolTipEventArgs e)
		{
			// Rebuilds the event arguments with this tooltip's font and colors, so DrawText uses
			// the chosen font instead of the default one.
			DrawToolTipEventArgs ee = new DrawToolTipEventArgs(e.Graphics,e.AssociatedWindow,e.AssociatedControl,e.Bounds,e.ToolTipText,BackColor,ForeColor,font);
			ee.DrawBackground();
			ee.DrawBorder();
			ee.DrawText(TextFormatFlags.ExternalLeading);

		}
		private void OnPopup(object sender,PopupEventArgs e)
		{
			// Measuring the same string with the same font that OnDraw uses makes the box fit the
			// wrapped lines.
			e.ToolTipSize = TextRenderer.MeasureText(fittedText,font);
		}


		/// <summary>
		/// Greedy wrapping. The text is split into paragraphs on '\n', dropping empty ones, and
		/// then into words on spaces, with each word measured in the current font. A line breaks
		/// when the next word would push its width past the limit. For example, with width 100 and
		/// words 40, 40 and 40 wide, the first two share a line at 80, and the third would make
		/// 120, so it starts a new line. The widths of the spaces are not counted.
		/// </summary>
		private string fitText(string text)
		{
			if(text == null) return "";
			string fittedText = "";

			char[] delim = new char[] {'\n'}; 
			string[] paragraphs = text.Split(delim,StringSplitOptions.RemoveEmptyEntries);
			delim = new char[] {' '};
			string[][] words = new string[paragraphs.Length][];
			SizeF[][] size = new SizeF[paragraphs.Length][];
			for(uint n=0;n<paragraphs.Length;n++)
			{
				words[n] = paragraphs[n].Split(delim,StringSplitOptions.RemoveEmptyEntries);
				size[n] = new SizeF[words[n].Length];
				for(uint i=0;i<words[n].Length;i++)
				size[n][i] = TextRenderer.MeasureText(words[n][i],font);
			}

			float widthSoFar = 0;
			for (uint n=0;n<paragraphs.Length;n++)
			{
				for (uint i=0;i<words[n].Length;i++)
				{
					// The widthSoFar check keeps a single word wider than the limit on its own
					// line instead of adding an empty line first.
					if(widthSoFar + size[n][i].Width > width && widthSoFar != 0.0)
					{
						fittedText+="\n";
						widthSoFar = 0;
					}
					// No space is added at the start of a wrapped line.
					if(i != 0 && widthSoFar != 0.0)
						fittedText+=" ";
					
					fittedText+= words[n][i];
					widthSoFar += size[n][i].Width;
				}
				// No newline after an empty paragraph
				// Or no newline on the end of the text
				if(widthSoFar != 0 && n != paragraphs.Length-1)	
					fittedText+="\n";
				widthSoFar = 0;

			}

			return fittedText;
		}

		public void Show(string text,System.Windows.Forms.IWin32Window window)
		{
			this.text = text;
			fittedText = text;
			
			// With width 0 the text is shown exactly as given, including its own line breaks.
			if(width != 0.0)
				fittedText = fitText(text);

			base.Show(fittedText,window);
		}
			
		public void Show(string text,System.Windows.Forms.IWin32Window window,int duration)
		{
			this.text = text;
			fittedText = text;
			
			if(width != 0.0)
				fittedText = fitText(text);
		
			base.Show(fittedText,window,duration);
		}			

		public void Show(string text,System.Windows.Forms.IWin32Window window,System.Drawing.Point point)
		{
			this.text = text;
			fittedText = text;
			
			if(width != 0.0)
				fittedText = fitText(text);

			
			// Point is a value type, so adding the offset changes only this local copy, not the
			// caller's point.
			System.Drawing.Point offsetPoint = point;
			offsetPoint.X += offset.X;
			offsetPoint.Y += offset.Y;

			base.Show(fittedText,window,offsetPoint);


		}
		public void Show(string text,System.Windows.Forms.IWin32Window window,int x, int y)
		{
			this.text = text;
			fittedText = text;
			
			if(width != 0.0)
				fittedText = fitText(text);
			
			x += offset.X;
			y += offset.Y;
						
			base.Show(fittedText,window,x,y);
		}

		public void Show(string text,System.Windows.Forms.IWin32Window window,System.Drawing.Point point,int duration)
		{
			this.text = text;
			fittedText = text;
			
			if(width != 0.0)
				fittedText = fitText(text);
			
			System.Drawing.Point offsetPoint = point;
			offsetPoint.X += offset.X;
			offsetPoint.Y += offset.Y;

			base.Show(fittedText,window,offsetPoint,duration);
		}
			
		public void Show(string text,System.Windows.Forms.IWin32Window window,int x, int y,int duration)
		{
            this.text = text;
			fittedText = text;
			
			if(width != 0.0)
				fittedText = fitText(text);
			
			x += offset.X;
			y += offset.Y;

			base.Show(fittedText,window,x,y, duration);
		}
				
		/// <summary>
		/// Smallest nonzero wrap width, in the same units that TextRenderer measures.
		/// </summary>
		private static readonly uint MIN_WIDTH = 20;

	}


}
