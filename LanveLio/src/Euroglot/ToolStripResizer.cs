using System;
using System.Windows.Forms;
using System.Drawing;

namespace LanveLio.Euroglot
{
    class ToolStripResizer
    {
        // A reference to application settings
        protected Properties.Settings config;

        public ToolStripResizer()
        {
            this.config = Euroglot.Configuration;
        }

        /// <summary>
        /// Adjust the size of form's content panel so that the top edge of content panel is just below form's
        /// toolstrip
        /// </summary>
        /// <param name="strip">Adjust for this toolstrip</param>
        /// <param name="contentPanel">The content panel to adjust</param>
        /// <param name="bottomHeight">Perform adjustment only if this value is not negative. This usually indicates
        /// that the form's height has been determined at least once, which is a precondition 
        /// for the allowed adjustment. If this value is negative, we skip adjusting.</param>
        public void RealignForm(ToolStrip strip, Panel contentPanel, int bottomHeight)
        {
            // A negative bottomHeight means there is no usable height yet, so nothing is moved.
            if (bottomHeight < 0)
                return;
            int top, depth;
            // place the content panel right below the toolbar
            Point location = strip.Location;
            // The panel's top is the strip's bottom edge; with the strip at Y 0 and 25 high, top
            // is 25 and a bottomHeight of 410 leaves a depth of 385.
            top = location.Y + strip.Size.Height;
            // calculate how deep the content panel can go
            depth = bottomHeight - top;
            contentPanel.Location = new Point(contentPanel.Location.X, top);
            contentPanel.Size = new System.Drawing.Size(contentPanel.Size.Width, depth);
        }

        /// <summary>
        /// Contains routines to resize buttons in a toolstrip
        /// </summary>
        /// <param name="strip">Parameters will be applied to this toolStrip</param>
        public void ResizeToolStrip(ToolStrip strip)
        {
            // A ToolbarOption other than 0, 1 or 2 keeps these starting values, so image size and
            // strip height both become 0.
            Size newSize = new Size(0, 0);
            TextImageRelation relation = TextImageRelation.ImageBeforeText;
            ToolStripItemDisplayStyle style = ToolStripItemDisplayStyle.Image;
            bool wrapText = false;

            // adjust the buttons on the toolstrip towards the new configuration
            switch (config.ToolbarOption)
            {
                case 0:
                    newSize = new Size(16, 16);
                    relation = TextImageRelation.ImageBeforeText;
                    style = ToolStripItemDisplayStyle.Image;
                    break;
                case 1:
                    newSize = new Size(16, 16);
                    relation = TextImageRelation.ImageAboveText;
                    style = ToolStripItemDisplayStyle.ImageAndText;
                    // Only the image-above-text layout wraps captions; every other option joins
                    // them back into one line.
                    wrapText = true;
                    break;
                case 2:
                    newSize = new Size(32, 32);
                    relation = TextImageRelation.ImageBeforeText;
                    style = ToolStripItemDisplayStyle.Image;
                    break;
            }
            // Iterate over the strip's items, setting their appearance
            foreach (ToolStripItem item in strip.Items)
            {
                item.TextImageRelation = relation;
                item.DisplayStyle = style;
                item.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                // Wrapping and unwrapping are each other's inverse for single-spaced captions, so
                // switching options back and forth restores the text.
                if (wrapText)
                    item.Text = WrapText(item.Text);
                else
                    item.Text = UnwrapText(item.Text);
            }

            // The strip height follows the image size, so the strip stays as tall as its icons.
            strip.ImageScalingSize = newSize;
            // We only need to adjust the strip's height, and form herself
            {
                Size stripSize = strip.Size;
                stripSize.Height = newSize.Height;
                strip.Size = stripSize;
                strip.Refresh();
            }
        }

        /// <summary>
        /// Removes CR-NL arrangements and inserts a space instead.
        /// </summary>
        /// <param name="p">Original string</param>
        /// <returns>Unwrapped string</returns>
        private string UnwrapText(string p)
        {
            // Each CR-NL pair becomes one space, so "Send to\r\ninternet" becomes "Send to
            // internet".
            string[] words = p.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            string rv = "";
            foreach (string word in words)
            {
                if (rv.Length != 0)
                    rv += " ";
                rv += word;
            }
            return rv;
        }

        /// <summary>
        /// Wraps the given string into new text with CR NL arrangements for allowed newlines. 
        /// New lines are allowed to happen quite roughly, not by character, but by blank space. 
        /// For very long words no new lines are retained.
        /// </summary>
        /// <param name="p">Original string</param>
        /// <returns>New wrapped string</returns>
        private string WrapText(string p)
        {
            // The longest word sets the line width, so no word is ever split and the result is as
            // narrow as that word.
            string[] words = p.Split(new char[] { ' ' });
            int max_length = 0;
            // Let's find the length of the longest word in the button
            foreach (string word in words)
            {
                int word_length = StringLength(word);
                if (max_length < word_length)
                    max_length = word_length;
            }
            // Now we know how much text can rest on a single line

            // Let's prepare a new string from it
            string rv = "";
            string current_line = "";
            // Words are packed greedily: "Send to internet" gives a width of 8, "Send to" fits in
            // 7, and "internet" starts a new line.
            foreach (string word in words)
            {
                int length = StringLength(word);
                // The first word on a line always fits, because no word is longer than max_length,
                // so a line is never empty before a break.
                if (current_line.Length != 0)
                    length += StringLength(current_line) + StringLength(" ");
                if (length <= max_length)
                {
                    if (current_line.Length != 0)
                        current_line += " ";
                    current_line += word;
                }
                else
                {
                    // Insert the current_line to rv
                    rv += current_line;
                    current_line = word;
                    rv += "\r\n";
                }
            }
            rv += current_line;
            return rv;
        }

        /// <summary>
        /// Performs the necessary checks and returns the length of a string.
        /// </summary>
        /// <param name="word">Original string</param>
        /// <returns>Lenght of the passed string</returns>
        private int StringLength(string word)
        {
            // All width measurements go through this method, so changing how length is counted
            // changes wrapping everywhere.
            return word.Length;
        }
    }
}
