/*
 * Turns the automatic grid's line data into drawable lines. AutomaticLineUI wraps each word in an
 * AutomaticWordUI and lays the words out in one of two ways: Add fills up to a wrap width, and
 * MeasureContents uses GDI+ character ranges of the line's text. Offset then places the line and
 * Draw paints it. Word bounds, the remarks shield rectangle and the line location all share one
 * unscrolled coordinate space, and only Draw subtracts the scroll offset.
 * AutomaticGridContentDataUI builds these lines for source text, then target text, and attaches
 * each grouped word to its group's source or target list.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace LanveLio.Automatic.Grid
{
    /// <summary>
    /// A line of words held as AutomaticWordUI items, with its own location, size and remark-shield
    /// rectangle. Offset and Draw cast every item to AutomaticWordUI, so a plain AutomaticWordData
    /// left in the list makes them throw InvalidCastException.
    /// </summary>
    internal class AutomaticLineUI : LanveLio.Euroglot.Types.AutomaticLineData
    {
        public AutomaticLineUI()
        {
            Init();
        }
        public AutomaticLineUI(List<LanveLio.Euroglot.Types.AutomaticLineRemark> remarks,
                               List<LanveLio.Euroglot.Types.AutomaticWordData> words, int lang)
            : base(remarks, words, lang)
        {
            Init();
        }
        public AutomaticLineUI(LanveLio.Euroglot.Types.AutomaticLineData lineData)
            : base(lineData)
        {
            Init();
            // convert words 
            for (int i = 0; i < this.Count; i++)
            {
                // Each base word is replaced in place by a UI wrapper, so later casts to
                // AutomaticWordUI succeed.
                AutomaticWordUI w = new AutomaticWordUI(this[i]);
                this[i] = w;
            }
        }
        public AutomaticLineUI(LanveLio.Euroglot.Types.AutomaticLineData lineData, bool target,
                               ref List<LanveLio.Euroglot.Types.AutomaticGroup> groups)
            : base(lineData)
        {
            Init();
            // convert words 
            for (int i = 0; i < this.Count; i++)
            {
                LanveLio.Euroglot.Types.AutomaticWordData w = this[i];
                AutomaticWordUI wUI = new AutomaticWordUI(w);

                // Only words whose lexical segment has a parent are looked up as group members;
                // other words are attached to no group.
                if (w.LexicalSegment != null && w.LexicalSegment.ParentSegment != null)
                {
                    LanveLio.Euroglot.Types.IAutomaticSegment p =
                        LanveLio.Euroglot.Types.AutomaticGroup.GetGroupSegment(w.LexicalSegment);

                    // One groups list is passed to every line of the grid. When ConvertGroup
                    // returns null, the word joins no group's list.
                    wUI.Group = LanveLio.Euroglot.Types.AutomaticGroup.ConvertGroup(p, groups);
                    if (wUI.Group != null)
                    {
                        // The target flag picks which side of the group collects the word, so one
                        // group can hold words from both source and target lines.
                        if (target)
                            wUI.Group.target.Add(wUI);
                        else
                            wUI.Group.source.Add(wUI);
                    }
                }
                this[i] = wUI;
            }
        }
        private void Init()
        {
            // With remarks, the starting size is the shield size, so Add starts counting width
            // after the icon.
            size = new SizeF(0f, 0f);
            if (this.Remarks.Count != 0)
            {
                size.Width = REMARKS_SHIELD_SIZE.Width;
                size.Height = REMARKS_SHIELD_SIZE.Height;
            }
            location = new PointF(0f, 0f);
            // The shield rectangle starts at the origin whether or not there are remarks, and
            // Offset later moves it with the line.
            remarksBounds = new RectangleF(location, REMARKS_SHIELD_SIZE);
        }
        static private SizeF REMARKS_SHIELD_SIZE = new SizeF(16, 16);
        /// <summary>
        /// Appends words of lineData from offsetWord on until the wrap width is used up, and
        /// returns the index of the first word not taken, which can serve as offsetWord for the
        /// next line. A wrapWidth of 0 turns wrapping off and takes every remaining word. Example:
        /// wrapWidth 100 with a 16-wide shield leaves 84; words of 40 and 30 leave 44 and then 14,
        /// and a following 20 does not fit, so offsetWord + 2 is returned.
        /// </summary>
        public int Add(LanveLio.Euroglot.Types.AutomaticLineData lineData, int offsetWord,
                       Graphics g, Font f, float wrapWidth)
        {
            float restWidth = 0f;
            if (wrapWidth != 0f)
                restWidth = wrapWidth - size.Width;
            // If the shield alone is wider than the wrap width, nothing is added and offsetWord
            // comes back unchanged.
            if (restWidth < 0f)
                return offsetWord;

            int i = offsetWord;
            float width = this.size.Width;
            float height = this.size.Height;
            while (i < lineData.Count)
            {
                LanveLio.Euroglot.Types.AutomaticWordData data = lineData[i];
                SizeF textSize = g.MeasureString(data.Text, f);
                if (wrapWidth != 0f)
                {
                    // A too-wide word is still taken when the line is empty, so a line never stays
                    // empty. The check after adding it then ends the line.
                    if (restWidth < textSize.Width && this.Count != 0)
                        break;
                    restWidth -= textSize.Width;
                }
                AutomaticWordUI w = new AutomaticWordUI(data);
                this.Add(w);
                i++;

                // Height is the tallest measured word. Width adds each measured width onto the
                // starting size, which includes the shield.
                if (height < textSize.Height)
                    height = textSize.Height;
                width += textSize.Width;

                if (wrapWidth != 0f && restWidth < 0f)
                    break;
            }
            this.size.Height = height; 
            this.size.Width = width;

            return i;
        }
        /// <summary>
        /// Returns the first word whose bounds contain p, or null. p must be in the same unscrolled
        /// coordinates as the bounds.
        /// </summary>
        public AutomaticWordUI GetWordByPoint(System.Drawing.Point p)
        {
            foreach (AutomaticWordUI w in this)
            {
                if (w.Bounds.Contains(p))
                    return w;
            }
            return null;
        }
        /// <summary>
        /// Tests p against the shield rectangle only, in unscrolled coordinates.
        /// </summary>
        public bool GetLineOfRemarkByPoint(System.Drawing.Point p)
        {
            if (remarksBounds.Contains(p))
                return true;
            return false;
        }
        /// <summary>
        /// Builds ranges for the non-blank strings, with start positions counted in the strings
        /// joined in order. Blank strings get no range but still advance the start. Example: "Hi",
        /// " ", "you" give (0,2) and (3,3).
        /// </summary>
        protected CharacterRange[] GetCharacterRanges(string[] strings)
        {
            List<CharacterRange> ranges = new List<CharacterRange>();
            string s;
            int firstByte = 0;
            for (int i = 0; i < strings.Length; i++)
            {
                s = strings[i];
                if (s.Trim().Length > 0)
                    ranges.Add(new CharacterRange(firstByte, s.Length));
                firstByte += s.Length;
            }
            return ranges.ToArray();
        }
        /// <summary>
        /// Sets each non-blank word's Bounds by measuring the whole line text with GDI+, then sets
        /// the line size. The ranges index into GetString(), so they match the words only if that
        /// text is GetStrings() joined in order. Empty text returns at once and leaves size and
        /// bounds unchanged.
        /// </summary>
        public void MeasureContents(Graphics g, Font f)
        {
            string txt = this.GetString();
            if (txt.Length == 0)
                return;
            CharacterRange[] ranges = GetCharacterRanges(this.GetStrings());
            // A line holding only one blank word still gets one font height of size.
            if (this.Count == 1 && ranges.Length == 0)
            {
                this.size = new SizeF(0f, f.GetHeight());
                return;
            }
            List<AutomaticWordUI> words = new List<AutomaticWordUI>();
            foreach (AutomaticWordUI w in this)
            {
                // Blank words get no bounds here, which matches the ranges that GetCharacterRanges
                // skips.
                if (w.GetString(true).Trim().Length != 0)
                    words.Add(w);
            }
            StringFormat stringFormat = new StringFormat();

            // Each region returned lines up with one non-blank range, and the words list was
            // filtered the same way, so words[i] is the word for measRegion[i]. A word that is
            // blank by Trim() in one form but not the other would break this pairing.
            // GDI+ measures at most 32 ranges in one call, so they are measured 32 at a time.
            List<Region> measured = new List<Region>();
            for (int start = 0; start < ranges.Length; start += 32)
            {
                CharacterRange[] part = new CharacterRange[Math.Min(32, ranges.Length - start)];
                Array.Copy(ranges, start, part, 0, part.Length);
                stringFormat.SetMeasurableCharacterRanges(part);
                // The 10000 by 10000 layout box lets the text lay out on one row unless it is
                // wider than that box.
                measured.AddRange(g.MeasureCharacterRanges(txt, f, new Rectangle(0, 0, 10000, 10000), stringFormat));
            }
            stringFormat.Dispose();
            Region[] measRegion = measured.ToArray();
            for (int i = 0; i < measRegion.Length; i++)
            {
                AutomaticWordUI w = words[i];
                // Each region is disposed once its bounds are read. The bounds are then shifted
                // past the shield, if any, and by the line location.
                w.Bounds = measRegion[i].GetBounds(g);
                measRegion[i].Dispose();
                if (this.Remarks.Count != 0)
                    w.Bounds.Offset(new PointF(REMARKS_SHIELD_SIZE.Width, 0));
                w.Bounds.Offset(location);
            }
            if (words.Count > 0)
            {
                AutomaticWordUI wRect = words[words.Count - 1];
                // Width is the right edge of the last non-blank word, which already includes the
                // shield and location offsets. Height is the font height, not a measured word
                // height.
                this.size = new SizeF(wRect.Bounds.Right, f.GetHeight() );
            }
            else
            {
                this.size = new SizeF(0, 0);
            }
        }
        public SizeF Size { get { return this.size; } }
        public void Offset(float X, float Y)
        {
            Offset(new PointF(X, Y));
        }
        /// <summary>
        /// Moves every word and the shield to loc plus their position relative to the current
        /// location, then advances location by loc.
        /// </summary>
        public void Offset(PointF loc)
        {
            foreach (LanveLio.Euroglot.Types.AutomaticWordData d in this)
            {
                AutomaticWordUI w = (AutomaticWordUI)d;
                w.Bounds.Offset(-this.location.X, -this.location.Y);
                w.Bounds.Offset(loc);
            }
            this.remarksBounds.Offset(-this.location.X, -this.location.Y);
            this.remarksBounds.Offset(loc);
            this.location.X += loc.X;
            this.location.Y += loc.Y;
        }
        public void Draw(Graphics g, Point scrollOffset, Font font)
        {
            // draw remark pic
            if (this.Remarks.Count != 0)
            {
                // The remark type with the highest enum value wins, so one icon stands for all of
                // the line's remarks.
                LanveLio.Euroglot.Types.AutomaticLineRemark.RemarkType rt =
                                    LanveLio.Euroglot.Types.AutomaticLineRemark.RemarkType.None;
                foreach (LanveLio.Euroglot.Types.AutomaticLineRemark remark in this.Remarks)
                {
                    if (remark.Type > rt)
                        rt = remark.Type;
                }
                if (rt > LanveLio.Euroglot.Types.AutomaticLineRemark.RemarkType.None)
                {
                    // The icon is reloaded from embedded resources on every Draw. The previous
                    // bitmap is disposed first because the line owns it.
                    if (this.remarksImage != null)
                        this.remarksImage.Dispose();
                    switch (rt)
                    {
                        case LanveLio.Euroglot.Types.AutomaticLineRemark.RemarkType.Help:
                            this.remarksImage = new Bitmap(LanveLio.Generic.GetEmbeddedFile(
                                        "LanveLio.Euroglot.Resources.Help.png"));
                            break;
                        case LanveLio.Euroglot.Types.AutomaticLineRemark.RemarkType.Error:
                            this.remarksImage = new Bitmap(LanveLio.Generic.GetEmbeddedFile(
                                        "LanveLio.Euroglot.Resources.Error.png"));
                            break;
                        case LanveLio.Euroglot.Types.AutomaticLineRemark.RemarkType.Warning:
                            this.remarksImage = new Bitmap(LanveLio.Generic.GetEmbeddedFile(
                                        "LanveLio.Euroglot.Resources.WarningHS.png"));
                            break;
                        default:
                            this.remarksImage = null;
                            break;
                    }

                    PointF loc = this.remarksBounds.Location;
                    // Positions are stored unscrolled, so subtracting scrollOffset maps them into
                    // the visible area.
                    loc.X -= scrollOffset.X;
                    loc.Y -= scrollOffset.Y;

                    g.DrawImage(this.remarksImage, loc);
                }
            }
            // draw words
            foreach (LanveLio.Euroglot.Types.AutomaticWordData d in this)
            {
                AutomaticWordUI w = (AutomaticWordUI)d;
                // Each word gets its own brush in its ForeColor, disposed right after drawing.
                Brush b = new SolidBrush(w.ForeColor);
                PointF loc = new PointF();
                loc.X = w.Bounds.X;
                loc.Y = w.Bounds.Y;
                loc.X -= scrollOffset.X;
                loc.Y -= scrollOffset.Y;

                g.DrawString(w.Text, font, b, loc);
                b.Dispose();
            }
        }
        /// <summary>
        /// Top-left of the line in unscrolled content coordinates; it is added into word and shield
        /// bounds.
        /// </summary>
        private PointF location;
        private SizeF size;
        private RectangleF remarksBounds;
        private Bitmap remarksImage;
    }
    /// <summary>
    /// Grid content whose lines are AutomaticLineUI. The copy constructor converts all source lines
    /// before target lines and passes one groups list to all of them, so a group can gather words
    /// from both sides. A null argument returns right after the base constructor and converts
    /// nothing.
    /// </summary>
    public class AutomaticGridContentDataUI : LanveLio.Euroglot.Types.AutomaticGridContentData
    {
        public AutomaticGridContentDataUI()
        {
        }
        public AutomaticGridContentDataUI(LanveLio.Euroglot.Types.AutomaticGridContentData g)
            : this()
        {
            if (g == null)
                return;
            List<LanveLio.Euroglot.Types.AutomaticGroup> groups = new List<LanveLio.Euroglot.Types.AutomaticGroup>();
            foreach (LanveLio.Euroglot.Types.AutomaticLineData l in g.sourceLines)
            {
                AutomaticLineUI r = new AutomaticLineUI(l, false, ref groups);
                this.sourceLines.Add(r);
            }
            foreach (LanveLio.Euroglot.Types.AutomaticLineData l in g.targetLines)
            {
                AutomaticLineUI r = new AutomaticLineUI(l, true, ref groups);
                this.targetLines.Add(r);
            }
        }
    }
}
