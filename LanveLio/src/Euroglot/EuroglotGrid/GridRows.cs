using System;
using System.Collections.Generic;

namespace LanveLio.Euroglot.EuroglotGrid
{
    /// <summary>
    /// Rows of the grid with a single current row and an optional multi-selection list; -1 means no
    /// row is selected.
    /// </summary>
    public class GridRows : List<GridRow>
    {
        public const int ROW_NOT_SELECTED = -1;
        private List<int> currentIndexes;
        private int currentIndex;

        public GridRows()
        {
            currentIndex = ROW_NOT_SELECTED;
            currentIndexes = null;
        }

        #region Indexors

        public int CurrentIndex
        {
            get { return GetCurrentIndex(); }
            set { SetCurrentIndex(value); }
        }

        public int[] CurrentIndexes
        {
            get { return GetCurrentIndexes(); }
            set { SetCurrentIndexes(value); }
        }

        #endregion

        #region Properties

        public GridRow CurrentRow
        {
            get { return GetCurrentRow(); }
        }

        public int Length
        {
            get { return Count; }
        }

        #endregion

        #region Methods

        public void AddIndex(int index)
        {
            // The first index added when nothing is selected becomes a plain single selection with
            // no list.
            if (currentIndexes == null && currentIndex == ROW_NOT_SELECTED)
            {
                SetCurrentIndex(index);
                return;
            }
            // Going from single to multi-selection keeps the already selected row as the first
            // entry of the list.
            if (currentIndexes == null)
            {
                currentIndexes = new List<int>();
                currentIndexes.Add(currentIndex);
            }

            // Indexes past the end are clamped to the last row, e.g. 12 with 10 rows stores 9;
            // below -1 throws. The same index can be added twice.
            if (index >= -1 && index < Length)
                currentIndex = index;
            else if (index >= Length)
                currentIndex = Length - 1;
            else throw new IndexOutOfRangeException();
            currentIndexes.Add(currentIndex);
        }

        /// <summary>
        /// Queries if the given row is selected or an index of multiselected
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public bool HasSelected(int rowIndex)
        {
            // The single current row is checked first, so it counts as selected even when no
            // multi-selection list exists.
            if (CurrentIndex == rowIndex)
                return true;
            if (currentIndexes != null)
                foreach (var selectedRow in currentIndexes)
                    if (selectedRow == rowIndex) return true;
            return false;
        }

        /// <summary>
        /// Sets the current index of the row that is selected in the grid.
        /// </summary>
        /// <param name="index"></param>
        private void SetCurrentIndex(int index)
        {
            // Any single selection discards the multi-selection list.
            currentIndexes = null;
            // -1 clears the selection; values past the end clamp to Length - 1, which is -1 when
            // there are no rows.
            if (index >= -1 && index < Length)
                currentIndex = index;
            else if (index >= Length)
                currentIndex = Length - 1;
            else throw new IndexOutOfRangeException();
        }

        /// <summary>
        /// Returns the current index of the row that is selected in the grid.
        /// </summary>
        /// <returns></returns>
        private int GetCurrentIndex()
        {
            return currentIndex;
        }

        /// <summary>
        /// Multi index selection
        /// </summary>
        /// <param name="indexes"></param>
        private void SetCurrentIndexes(int[] indexes)
        {
            if (currentIndexes == null)
                currentIndexes = new List<int>();
            currentIndexes.Clear();
            currentIndexes.AddRange(indexes);
            // The first given index becomes the current row; an empty array throws here, and
            // indexes are stored without range checks.
            currentIndex = currentIndexes[0];
        }

        /// <summary>
        /// Mutli index selection
        /// </summary>
        /// <returns></returns>
        private int[] GetCurrentIndexes()
        {
            // Without a multi-selection list the single current row, if any, is the selection.
            if (currentIndexes == null)
                return currentIndex == ROW_NOT_SELECTED ? new int[0] : new int[] { currentIndex };
            return currentIndexes.ToArray();
        }

        /// <summary>
        /// Sets the row to a specific index in the Grid.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="row"></param>
        private void SetRow(int index, GridRow row)
        {
            if (index >= 0 && index < Length)
                this[index] = row;
            else
                throw new IndexOutOfRangeException();
        }

        /// <summary>
        /// Returns the Row at the specified index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>

        private GridRow GetRow(int index)
        {
            if (index >= 0 && index < Length)
                return this[index];
            throw new IndexOutOfRangeException();
        }

        /// <summary>
        /// Returns the Row at the currentIndex (this.getCurrentIndex()).
        /// </summary>
        /// <returns></returns>
        private GridRow GetCurrentRow()
        {
            // Only -1 means no current row; other stale indexes after rows are removed make GetRow
            // throw.
            if (currentIndex == ROW_NOT_SELECTED)
            {
                return null;
            }
            return GetRow(CurrentIndex);
        }

        /// <summary>
        /// Set the Row at the currentIndex (this.getCurrentIndex()).
        /// </summary>
        /// <param name="row"></param>
        private void SetCurrentRow(GridRow row)
        {
            if (currentIndex != ROW_NOT_SELECTED)
                SetRow(currentIndex, row);
        }

        #endregion
    }
}
