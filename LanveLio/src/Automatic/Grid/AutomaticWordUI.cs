/*
 * Adds drawing state to a word's data: bounds, text colour and links to its neighbouring words.
 * The words form a doubly linked list that ComesAfter walks to compare positions, while
 * SetItemColor derives the colour from the kind of top idiom segment the word belongs to.
 */
using System;
using LanveLio.Euroglot.Types;
using LanveLio.Euroglot;
using System.Drawing;

namespace LanveLio.Automatic.Grid
{
    class AutomaticWordUI : AutomaticWordData
    {
        public RectangleF Bounds = RectangleF.Empty;
        public Color ForeColor;
        /// <summary>
        /// Neighbours in the doubly linked list; null at either end, which is what ends the walks
        /// in ComesAfter.
        /// </summary>
        public AutomaticWordUI next;
        public AutomaticWordUI prev;

        public AutomaticWordUI()
            : base()
        {
            ForeColor = Color.Black;
        }

        public AutomaticWordUI(String word, LayoutList layout, IAutomaticSegment ls)
            : base(word, layout, ls)
        {
            ForeColor = Color.Black;
        }

        public AutomaticWordUI(AutomaticWordData w)
            : base(w)
        {
            ForeColor = Color.Black;
            // Only this constructor colours from the copied data; the other constructors leave the
            // colour black until SetItemColor is called.
            SetItemColor();
        }

        public void SetItemColor()
        {
            if (lexicalSegment == null)
            {
                ForeColor = Color.Black;
                return;
            }
            // When the top idiom segment is null, the colour is left as it was.
            AutomaticSegment seg = (AutomaticSegment)lexicalSegment.TopIdiomSegment;
            if (seg != null)
            {
                if (seg.IsSyntacticAmbigu)
                {
                    // every amigouus segment shoud have a parentSegment, but is safer to check:
                    if (seg.ParentSegment == null)
                    {
                        ForeColor = Color.Red;
                    }
                    else // the arbitray idiom segments are rendered in green
                    {
                        ForeColor = Color.Green;
                    }
                }
                else if (seg.IsSemanticAmbigu)
                {
                    ForeColor = Color.DarkOrange;
                }
                else // it's just a plainly assigned wordform
                {
                    ForeColor = Color.Green;
                }
            }
        }
        
        /// <summary>
        /// Determines whether this is after the argument in the Doubly linked list.
        /// </summary>
        public bool ComesAfter(AutomaticWordUI cmp)
        {
            AutomaticWordUI iter = this;
            AutomaticWordUI iter2 = this;
            // Each round moves forward (iter2) and backward (iter) one step, so cmp is found in as
            // many rounds as it is distant. Example: in A-B-C with this at C and cmp A, iter
            // reaches B, then A, then returns true. A cmp equal to this gives false because iter2
            // is tested first; a cmp reachable in neither direction gives true.
            while (iter != null || iter2 != null)
            {
                if (iter2 == cmp) return false;
                if (iter == cmp) return true;
                if (iter2 != null) iter2 = iter2.next;
                if (iter != null) iter = iter.prev;                
            }
            return true;
        }
    }
}
