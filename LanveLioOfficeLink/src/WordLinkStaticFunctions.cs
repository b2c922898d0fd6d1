/*
 * Turns the formatting of a Word range into a list of layout elements for one attribute, such as
 * bold, underline style, font size or colour. LayoutScanner picks a GenericScan subclass for the
 * requested LayoutType and reads the attribute for the whole range. When the attribute reads as
 * undefined, the scanner halves the range and recurses until each piece is defined or is a single
 * character. Pieces where the attribute is present are sorted by start and merged where neighbours
 * touch and carry equal values. The scan then converts each remaining piece into a LayoutElement.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Word;
using LanveLio.Euroglot.Types;
using Word = Microsoft.Office.Interop.Word;

namespace LanveLio.OfficeLink
{
	/// <summary>
	/// Holds the result of the last Scan call. Value is what ConcatenateRanges compares, so two
	/// pieces merge only when their values are equal; the base class returns the Is flag itself.
	/// </summary>
	internal abstract class GenericScan
	{
		#region Properties
		public bool Undefined
		{
			get
			{
				return undefined;
			}
		}

		public bool Is
		{
			get
			{
				return isTrue;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// A fresh instance has both flags false until Reset runs. Reset marks the state undefined
		/// again.
		/// </summary>
		public void Reset()
		{
			undefined = true;
			isTrue = false;
		}

		public abstract void Scan(Range item);

		public virtual IComparable Value()
		{
			return isTrue;
		}

		public virtual LayoutElement NewLayoutElement(int start, int end, IComparable value)
		{
			// The base element carries the default type. Every concrete scan here overrides
			// this.
			return new LayoutElement(DEFAULT_LAYOUT_TYPE, start, end - start);
		}
		#endregion

		#region Data
		/// <summary>
		/// These are the raw values that the scans compare Word property results against: the
		/// undefined marker, and the value the RGB colour scans treat as automatic.
		/// </summary>
		protected const int DONT_CARE_LITERAL = 9999999;
		protected const int AUTO_LITERAL = -16777216;
		protected const LayoutType DEFAULT_LAYOUT_TYPE = LayoutType.None;

		protected bool undefined;
		protected bool isTrue;
		#endregion
	}

	/// <summary>
	/// Colour scans record the raw colour even when it reads as undefined. They use it as the merge
	/// value, so neighbours merge only when their colours match.
	/// </summary>
	internal abstract class ColorScan : GenericScan
	{
		#region Properties
		public int Color
		{
			get
			{
				return color;
			}
		}
		#endregion

		#region Methods
		public override IComparable Value()
		{
			return color;
		}
		#endregion

		#region Data
		protected int color;
		#endregion
	}

	internal class BoldScan : GenericScan
	{
		#region Methods
		/// <summary>
		/// Only a raw value equal to TrueValue counts as present. Any other defined value, such as
		/// 0, is defined but absent, so that piece adds no range.
		/// </summary>
		public override void Scan(Range item)
		{
			int val = item.Bold;
			if (val == DONT_CARE_LITERAL)
			{
				undefined = true;
				isTrue = false;
			}
			else
			{
				undefined = false;
				isTrue = val == OfficeLink<Word.Application>.TrueValue;
			}
		}

		public override LayoutElement NewLayoutElement(int start, int end,
			IComparable value)
		{
			return new LayoutElement(LayoutType.Bold, start, end - start);
		}
		#endregion
	}

	internal class ItalicScan : GenericScan
	{
		#region Methods
		public override void Scan(Range item)
		{
			int val = item.Italic;
			if (val == DONT_CARE_LITERAL)
			{
				undefined = true;
				isTrue = false;
			}
			else
			{
				undefined = false;
				isTrue = val == OfficeLink<Word.Application>.TrueValue;
			}
		}

		public override LayoutElement NewLayoutElement(int start, int end,
			IComparable value)
		{
			return new LayoutElement(LayoutType.Italic, start, end - start);
		}
		#endregion
	}

	internal class UnderlineScan : GenericScan
	{
		#region Methods
		/// <summary>
		/// Any underline style other than none counts as present. Value returns the style itself,
		/// so neighbours with different styles stay separate elements.
		/// </summary>
		public override void Scan(Range item)
		{
			underlineType = item.Underline;
			if ((int)underlineType == DONT_CARE_LITERAL)
			{
				undefined = true;
				isTrue = false;
			}
			else
			{
				undefined = false;
				isTrue = underlineType != WdUnderline.wdUnderlineNone;
			}
		}

		public WdUnderline UnderlineType
		{
			get
			{
				return underlineType;
			}
		}

		public override IComparable Value()
		{
			return underlineType;
		}

		public override LayoutElement NewLayoutElement(int start, int end,
			IComparable value)
		{
			return new UnderlineLayoutElement(start, end - start,
				(int)((WdUnderline)value));
		}
		#endregion

		#region Data
		protected WdUnderline underlineType;
		#endregion
	}

	internal class UnderlineColorScan : ColorScan
	{
		#region Methods
		/// <summary>
		/// The attribute is present unless the colour equals AUTO_LITERAL.
		/// </summary>
		public override void Scan(Range item)
		{
			WdColor at = item.Font.UnderlineColor;
			color = (int)at;
			if ((int)at == DONT_CARE_LITERAL)
			{
				undefined = true;
				isTrue = false;
			}
			else
			{
				undefined = false;
				isTrue = (int)at != AUTO_LITERAL;
			}
		}

		public override LayoutElement NewLayoutElement(int start, int end,
			IComparable value)
		{
			return new ColorLayoutElement(LayoutType.UnderlineColor, start,
				end - start, (int)value);
		}
		#endregion
	}

	internal class StrikeThroughScan : GenericScan
	{
		#region Methods
		public override void Scan(Range item)
		{
			int val = item.Font.StrikeThrough;
			if (val == DONT_CARE_LITERAL)
			{
				undefined = true;
				isTrue = false;
			}
			else
			{
				undefined = false;
				isTrue = val == OfficeLink<Word.Application>.TrueValue;
			}
		}

		public override LayoutElement NewLayoutElement(int start, int end,
			IComparable value)
		{
			return new LayoutElement(LayoutType.StrikeThrough, start, end - start);
		}
		#endregion
	}

	internal class DoubleStrikeThroughScan : GenericScan
	{
		#region Methods
		public override void Scan(Range item)
		{
			int val = item.Font.DoubleStrikeThrough;
			if (val == DONT_CARE_LITERAL)
			{
				undefined = true;
				isTrue = false;
			}
			else
			{
				undefined = false;
				isTrue = val == OfficeLink<Word.Application>.TrueValue;
			}
		}

		public override LayoutElement NewLayoutElement(int start, int end,
			IComparable value)
		{
			return new LayoutElement(LayoutType.DoubleStrikeThrough, start, end - start);
		}
		#endregion
	}

	internal class FontSizeScan : GenericScan
	{
		#region Methods
		public override void Scan(Range item)
		{
			// Every defined size counts as present, so the result covers all defined text, split
			// where the size changes. Comparing this float with 9999999 is exact, because that
			// integer fits in a float's 24-bit significand.
			fontSize = item.Font.Size;
			if (fontSize == DONT_CARE_LITERAL)
			{
				undefined = true;
				isTrue = false;
			}
			else
			{
				undefined = false;
				isTrue = true;
			}
		}

		public float FontSize
		{
			get
			{
				return fontSize;
			}
		}

		public override IComparable Value()
		{
			return fontSize;
		}

		public override LayoutElement NewLayoutElement(int start, int end,
			IComparable value)
		{
			return new FontSizeLayoutElement(start, end - start, (float)value);
		}
		#endregion

		#region Data
		protected float fontSize;
		#endregion
	}

	internal class FontTypeScan : GenericScan
	{
		#region Methods
		public override void Scan(Range item)
		{
			// An empty font name is the undefined case and triggers bisection. A null name is
			// treated as defined.
			fontType = item.Font.Name;
			if (fontType != null && fontType == "")
			{
				undefined = true;
				isTrue = false;
			}
			else
			{
				undefined = false;
				isTrue = true;
			}
		}

		public string FontType
		{
			get
			{
				return fontType;
			}
		}

		public override IComparable Value()
		{
			return fontType;
		}

		public override LayoutElement NewLayoutElement(int start, int end,
			IComparable value)
		{
			return new FontTypeLayoutElement(start, end - start, value as string);
		}
		#endregion

		#region Data
		protected string fontType;
		#endregion
	}

	internal class SmallCapsScan : GenericScan
	{
		#region Methods
		public override void Scan(Range item)
		{
			int val = item.Font.SmallCaps;
			if (val == DONT_CARE_LITERAL)
			{
				undefined = true;
				isTrue = false;
			}
			else
			{
				undefined = false;
				isTrue = val == OfficeLink<Word.Application>.TrueValue;
			}
		}

		public override LayoutElement NewLayoutElement(int start, int end,
			IComparable value)
		{
			return new LayoutElement(LayoutType.SmallCaps, start, end - start);
		}
		#endregion
	}

	internal class HighlightColorScan : ColorScan
	{
		#region Methods
		public override void Scan(Range item)
		{
			WdColorIndex at = item.HighlightColorIndex;
			color = (int)at;
			if ((int)at == DONT_CARE_LITERAL)
			{
				undefined = true;
				isTrue = false;
			}
			else
			{
				undefined = false;
				isTrue = at != WdColorIndex.wdNoHighlight;
			}
		}

		public override LayoutElement NewLayoutElement(int start, int end,
			IComparable value)
		{
			return new ColorLayoutElement(LayoutType.HighlightColorIndex, start,
				end - start, (int)value);
		}
		#endregion
	}

	internal class FontColorIndexScan : ColorScan
	{
		#region Methods
		public override void Scan(Range item)
		{
			// The attribute is present unless the index is wdAuto, so text in the automatic colour
			// produces no element.
			WdColorIndex at = item.Font.ColorIndex;
			color = (int)at;
			if ((int)at == DONT_CARE_LITERAL)
			{
				undefined = true;
				isTrue = false;
			}
			else
			{
				undefined = false;
				isTrue = at != WdColorIndex.wdAuto;
			}
		}

		public override LayoutElement NewLayoutElement(int start, int end,
			IComparable value)
		{
			return new ColorLayoutElement(LayoutType.FontColorIndex,
				start, end - start, (int)value);
		}
		#endregion
	}

	internal class FontColorScan : ColorScan
	{
		#region Methods
		public override void Scan(Range item)
		{
			WdColor at = item.Font.Color;
			color = (int)at;
			if ((int)at == DONT_CARE_LITERAL)
			{
				undefined = true;
				isTrue = false;
			}
			else
			{
				undefined = false;
				isTrue = (int)at != AUTO_LITERAL;
			}
		}

		public override LayoutElement NewLayoutElement(int start, int end,
			IComparable value)
		{
			return new ColorLayoutElement(LayoutType.FontColor,
				start, end - start, (int)value);
		}
		#endregion
	}

	/// <summary>
	/// Represents the piece [start, end) together with its merge value. Only End is writable, so
	/// ConcatenateRanges can extend a range in place.
	/// </summary>
	internal class ScanRange
	{
		#region Constructors
		public ScanRange(int start, int end, IComparable value)
		{
			this.start = start;
			this.end = end;
			this.value = value;
		}
		#endregion

		#region Properties
		public int Start
		{
			get
			{
				return start;
			}
		}

		public int End
		{
			get
			{
				return end;
			}
			set
			{
				end = value;
			}
		}

		public IComparable Value
		{
			get
			{
				return value;
			}
		}
		#endregion

		#region Data
		private int start;
		private int end;
		private IComparable value;
		#endregion
	}

	internal class ScanRanges : List<ScanRange>
	{
		#region Constructors
		public ScanRanges()
			: base()
		{ }
		#endregion
	}

	internal class LayoutScanner
	{
		#region Constructors
		/// <summary>
		/// A type without a case leaves scan null, and Scan then returns null rather than an empty
		/// list.
		/// </summary>
		public LayoutScanner(Range item, LayoutType layoutType)
		{
			this.item = item;
			this.layoutType = layoutType;
			switch (layoutType)
			{
				case LayoutType.Bold: scan = new BoldScan(); break;
				case LayoutType.Italic: scan = new ItalicScan(); break;
				case LayoutType.Underline: scan = new UnderlineScan(); break;
				case LayoutType.UnderlineColor: scan = new UnderlineColorScan(); break;
				case LayoutType.StrikeThrough: scan = new StrikeThroughScan(); break;
				case LayoutType.DoubleStrikeThrough: scan = new DoubleStrikeThroughScan(); break;
				case LayoutType.FontSize: scan = new FontSizeScan(); break;
				case LayoutType.FontType: scan = new FontTypeScan(); break;
				case LayoutType.SmallCaps: scan = new SmallCapsScan(); break;
				case LayoutType.HighlightColorIndex: scan = new HighlightColorScan(); break;
				case LayoutType.FontColor: scan = new FontColorScan(); break;
				case LayoutType.FontColorIndex: scan = new FontColorIndexScan(); break;
				default: scan = null; break;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Sorting must come before merging, because ConcatenateRanges only compares neighbours in
		/// list order.
		/// </summary>
		public LayoutList Scan()
		{
			if (scan != null)
			{
				ScanRanges ranges = new ScanRanges();
				FindRanges(item, ref ranges);
				SortRanges(ref ranges);
				ConcatenateRanges(ref ranges);
				return GenerateLayout(ranges);
			}
			return null;
		}

		private LayoutList GenerateLayout(ScanRanges ranges)
		{
			LayoutList list = new LayoutList();
			foreach (ScanRange sr in ranges)
			{
				// The scan receives End, not a length, and converts it into start plus length
				// itself.
				LayoutElement le = scan.NewLayoutElement(sr.Start, sr.End, sr.Value);
				list.Add(le);
			}
			return list;
		}

		/// <summary>
		/// Walking backward means removing index i-1 never shifts a pair that is still to be
		/// checked, and chains collapse. For example, [0,3),[3,5),[5,8) with equal values become
		/// [3,8) at i=3 and then [0,8) at i=2. Ranges with a gap between them, or with different
		/// values, stay apart.
		/// </summary>
		private void ConcatenateRanges(ref ScanRanges ranges)
		{
			for (int i = ranges.Count; i > 1; i-- )
			{
				ScanRange sr1 = ranges[i-2];
				ScanRange sr2 = ranges[i-1];
				if (sr1.End == sr2.Start && sr1.Value.CompareTo(sr2.Value) == 0)
				{
					sr1.End = sr2.End;
					ranges.RemoveAt(i-1);
				}
			}
		}

		/// <summary>
		/// A bubble sort on Start that repeats passes until one pass makes no swap. Ranges with
		/// equal starts keep their order.
		/// </summary>
		private void SortRanges(ref ScanRanges ranges)
		{
			bool done = false;
			while (!done)
			{
				int first = 0;
				int last = ranges.Count;
				done = true;
				for (; first < last - 1; first++)
				{
					ScanRange sr1 = ranges[first];
					ScanRange sr2 = ranges[first + 1];
					if (sr1.Start > sr2.Start)
					{
						ranges[first] = sr2;
						ranges[first + 1] = sr1;
						done = false;
					}
				}
			}
		}

		/// <summary>
		/// An undefined piece at least two characters long is split at cur = end - (end-start)/2,
		/// and both halves are scanned recursively. For start 10 and end 15 this gives 15 - 2 = 13,
		/// so the halves are [10,13) and [13,15). An undefined single character is dropped.
		/// Duplicate gives each half its own Range, so SetRange never moves the caller's range.
		/// </summary>
		private void FindRanges(Range item, ref ScanRanges ranges)
		{
			scan.Scan(item);
			if (scan.Undefined)
			{
				int start = item.Start;
				int end = item.End;
				int cur = item.End;
				if (end - start > 1)
				{
					cur -= (end - start) / 2;
					Range r1 = item.Duplicate;
					r1.SetRange(start, cur);
					FindRanges(r1, ref ranges);
					Range r2 = item.Duplicate;
					r2.SetRange(cur, end);
					FindRanges(r2, ref ranges);
				}
			}
			// Is is false whenever the piece was undefined, and also after recursion, because the
			// inner calls reset the scan. Only defined, present pieces are added, left half before
			// right half.
			if (scan.Is)
			{
				ranges.Add(new ScanRange(item.Start, item.End, scan.Value()));
			}
			// This reset is needed because every recursion level shares the same scan object.
			scan.Reset();
		}
		#endregion

		#region Data
		private Range item;
		private LayoutType layoutType;
		private GenericScan scan;
		#endregion
	}
}
