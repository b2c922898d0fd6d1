using System;
using System.Collections.Generic;

namespace LanveLio.Euroglot
{
    /// <summary>
    ///  Generic class to help with the history of templates, documents ... 
    /// </summary>
    internal sealed class HistoryHelper<T>
    {
        /// <summary>
        /// Sentinel for the limit: with -1, Add never drops old entries.
        /// </summary>
        public const int NoLimit = -1;

        /// <summary>
        /// Occurs when position is changed
        /// </summary>
        public event EventHandler PositionChanged;

        public event EventHandler ListChanged;

        private int limit = NoLimit;

        private int? pos;
        private List<T> historyList;

        /// <summary>
        /// Set while PositionChanged handlers run. Add ignores calls made during that time, so a
        /// handler that reloads the item at the new position does not add it again or cut off the
        /// forward entries.
        /// </summary>
        private bool navigating = false;
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public HistoryHelper()
        {
            historyList = new List<T>();
            Position = null;
        }

        /// <summary>
        /// Constructor with limit for the size of the history list
        /// </summary>
        public HistoryHelper(int historyLimit)
            : this()
        {
            limit = historyLimit;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Returns default(T) while Position is null, which is the state of an empty history.
        /// </summary>
        public T CurrentItem
        {
            get
            {
                if (historyList != null && Position != null)
                {
                    return historyList[(int)Position];
                }

                return default(T);
            }
        }

        /// <summary>
        /// List of items in history
        /// </summary>
        public List<T> Items
        {
            get
            {
                return historyList;
            }
        }

        /// <summary>
        /// Actual position in history
        /// </summary>
        public int? Position
        {
            get
            {
                return pos;
            }
            set
            {
                // Null is allowed and means "no current item". Any other value must index an
                // existing entry.
                if ((value != null) && (value < 0 || value >= Count))
                {
                    throw new IndexOutOfRangeException();
                }

                this.pos = value;

                OnPositionChanged();
            }
        }

        /// <summary>
        /// Amount of items in history
        /// </summary>
        public int Count
        {
            get
            {
                return historyList.Count;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Add item at the end in history
        /// </summary>
        public void Add(T item)
        {
            if (navigating)
            {
                return;
            }

            // The item is compared with the current entry by object.Equals. A match ends the call
            // before anything is truncated.
            if (this.Position != null && object.Equals(CurrentItem, item))
            {
                return;
            }

            if (this.Position != null)
            {
                int pos = (int)this.Position;

                // Remove all items after position
                if (pos != this.Count - 1)
                {
                    // Drops the forward entries. For example, with Count 5 and position 2 this
                    // removes indices 3 and 4.
                    historyList.RemoveRange(pos + 1, Count - 1 - pos);
                }
            }

            historyList.Add(item);

            // The check runs after the add, so going over the limit drops the oldest entry. With a
            // limit of 10, adding the 11th item leaves 10 entries.
            if (limit != NoLimit && Count > limit)
            {
                historyList.RemoveAt(0);
            }

            // PositionChanged is raised here, before ListChanged.
            Position = Count - 1;

            OnListChanged();
        }

        public void Clear()
        {
            historyList.Clear();
            // Raises PositionChanged but not ListChanged.
            Position = null;
        }

        #endregion

        #region Navigation methods

        public bool CanNext
        {
            get
            {
                return (Position != null && (Position + 1) < Count);
            }
        }

        public bool CanPrev
        {
            get
            {
                return (Position != null && (Position) > 0);
            }
        }

        /// <summary>
        /// Last is only possible when there is a next entry, so it does nothing when already at the
        /// end.
        /// </summary>
        public bool CanLast
        {
            get
            {
                return CanNext;
            }
        }

        /// <summary>
        /// First is only possible when there is a previous entry, so it does nothing at index 0.
        /// </summary>
        public bool CanFirst
        {
            get
            {
                return CanPrev;
            }
        }

        public void Next()
        {
            if (CanNext)
            {
                Position = Position + 1;
            }
        }

        public void Prev()
        {
            if (CanPrev)
            {
                Position = Position - 1;
            }
        }

        public void First()
        {
            if (CanFirst)
            {
                Position = 0;
            }
        }

        public void Last()
        {
            if (CanLast)
            {
                Position = Count - 1;
            }
        }

        #endregion

        #region Event handling methods

        private void OnPositionChanged()
        {
            if (PositionChanged != null)
            {
                navigating = true;
                try
                {
                    PositionChanged(this, EventArgs.Empty);
                }
                finally
                {
                    navigating = false;
                }
            }
        }

        private void OnListChanged()
        {
            if (ListChanged != null)
            {
                ListChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
