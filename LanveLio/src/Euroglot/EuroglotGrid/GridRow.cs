using System;
using System.Collections.Generic;
using System.Drawing;
using LanveLio.Euroglot.Types;

namespace LanveLio.Euroglot.EuroglotGrid
{
	/// <summary>
	/// A row of grid objects with an optional selected position; -1 means no word is selected.
	/// </summary>
	public class GridRow : List<GridObject>
	{
		private int rowNotSelected = -1;
		private int conceptID = -1;

		private ConceptFilterStatus filtered;
		int currentIndex;

		private Rectangle bounds;

		public GridRow()
		{
			currentIndex = rowNotSelected;
		}

		/// <summary>
		/// Clamps index into 0..Length-1, e.g. with 5 words -3 gives 0 and 9 gives 4; an empty row
		/// gives -1.
		/// </summary>
		public int GetSafeIndex(int index)
		{
			if (this.Length == 0) return rowNotSelected;
			if (index < 0) return 0;
			if (index >= Length) return Length - 1;
			return index;
		}

		#region Indexors

		public int CurrentIndex
		{
			get { return GetCurrentIndex(); }
			set { SetCurrentIndex(value); }
		}

		public int ConceptID
		{
			get { return conceptID; }
			set { conceptID = value; }
		}

		#endregion

		#region Properties

		public GridObject CurrentObject
		{
			get { return GetCurrentWord(); }
		}

		public int Length
		{
			get { return Count; }
		}

		public Rectangle Bounds
		{
			get { return bounds; }
			set { bounds = value; }
		}

		public ConceptFilterStatus Filtered
		{
			get { return filtered; }
			set { filtered = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Sets the current index of the word that is selected in the grid.
		/// </summary>
		/// <param name="index"></param>
		private void SetCurrentIndex(int index)
		{
			// No range check here, so CurrentIndex can be set past the end and GetCurrentWord will
			// then throw.
			currentIndex = index;
		}

		/// <summary>
		/// Returns the current index of the word that is selected in the grid.
		/// </summary>
		/// <returns></returns>
		private int GetCurrentIndex()
		{
			return currentIndex;
		}

		/// <summary>
		/// Sets the word to a specific index in the row.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="word"></param>
		private void SetWord(int index, GridObject word)
		{
			if (index >= 0 && index < Length)
				this[index] = word;
			else
				throw new IndexOutOfRangeException();
		}

		/// <summary>
		/// Returns the word at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public GridObject GetWord(int index)
		{
			// Throws rather than clamping; use GetSafeIndex first when the index may be out of
			// range.
			if (index >= 0 && index < Length)
				return this[index];
			throw new IndexOutOfRangeException();
		}

		/// <summary>
		/// Gets the word that is currently selected by the index.
		/// </summary>
		/// <returns></returns>
		private GridObject GetCurrentWord()
		{
			// Only -1 means no selection; any other out-of-range index reaches GetWord and throws.
			if (currentIndex != rowNotSelected)
				return GetWord(CurrentIndex);
			return null;
		}

		/// <summary>
		/// Sets the word that is currently selector by the index.
		/// </summary>
		/// <param name="word"></param>
		private void SetCurrentWord(GridObject word)
		{
			if (currentIndex != rowNotSelected)
				SetWord(CurrentIndex, word);
		}

		#endregion
	}
}
