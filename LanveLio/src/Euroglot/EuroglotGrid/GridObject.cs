/*
 * A word that also carries the layout and drawing state a grid needs for one cell: its bounds,
 * font, offset, draw position and whether it can be selected. Every property is a plain read and
 * write of its backing field, with no checks and no side effects, so callers must keep these
 * values consistent themselves.
 */
using System.Drawing;
using LanveLio.Euroglot.Types;

namespace LanveLio.Euroglot.EuroglotGrid
{
    public class GridObject:EuroglotWord
    {
        private RectangleF bounds;
        private Font font;
        private PointF offset;
        private PointF drawPosition;
        /// <summary>
        /// New objects are selectable unless told otherwise.
        /// </summary>
        private bool selectable = true;

		/// <summary>
		/// Leaves ItemFont null, as does the text-only constructor, so the caller must supply a
		/// font before the object can be measured.
		/// </summary>
		public GridObject()
        {
        }

        public GridObject(string text):base(text)
        {
        }

        public GridObject(Font itemFont)
        {
            ItemFont = itemFont;
        }

        public GridObject(string text, Font itemFont)
            : base(text)
        {
            ItemFont = itemFont;
        }

        #region Properties

        public RectangleF Bounds
        {
            get
            {
                return bounds;
            }
            set
            {
                bounds = value;
            }
        }

        public bool Selectable
        {
            get
            {
                return selectable;
            }
            set
            {
                selectable = value;
            }
        }

        public Font ItemFont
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

        public PointF Offset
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

        public PointF DrawPosition
        {
            get
            {
                return drawPosition;
            }
            set
            {
                drawPosition = value;
            }
        }

        #endregion
    }
}
