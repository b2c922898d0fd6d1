using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanveLio.Automatic
{
    /// <summary>
    /// This adaptation of the RichTextBox changes the font size of the rtf text it pastes from the clipboard
    /// to the size of the RichTextBox to which we are pasting. It does this by hiding the Paste
    /// methods, which first adjust the rtf text on the clipboard.
    /// </summary>
    class CustomRichTextBox : RichTextBox
    {



        /// <summary>
        /// This method takes text from the clipboard and resizes it to the 
        /// appropriate fontsize
        /// </summary>
        IDataObject resizeClipboardText()
        {
            // there must be text in the clipboard
            if (!Clipboard.ContainsText())
                return null;
            // get a copy of the clipboard contents as a dataobject: the object the clipboard
            // returns reads whatever the clipboard holds, also after we replace it
            IDataObject clipObj = Clipboard.GetDataObject();
            IDataObject dataObj = new DataObject();
            foreach (String format in clipObj.GetFormats(false))
                dataObj.SetData(format, clipObj.GetData(format, false));
            // get the rtf text, if there is no rtf text, there is no
            // use for this method.
            String rtfText = (String)dataObj.GetData(DataFormats.Rtf);
            // Plain text without an Rtf format is left on the clipboard unchanged.
            if (rtfText == null)
                return null;
            // we found rtftext!!
            // change the fontsize:
            // find the size string with the \fs statement.
            bool found = false;
            // Every \fs control word is rewritten; \fs followed by no digits gets the size
            // inserted anyway.
            int n = 0;
            //size is the appropriate fontsize. 
            int size = (int)(this.Font.Size * 2);
            // RTF font sizes are in half points, so a 9.75 pt font gives (int)19.5 = 19.
            int pos;
            int l;
            do
            {
                // find the first occurence
                n = rtfText.IndexOf("\\fs",n);
                // if there is none left, stop
                if (n < 0 || n > rtfText.Length) break;
                // found somethign
                // compute the position of the digits of the latest fs statement:
                pos = n + 3;
                //remove alll present digits:
                l = 0;
                // Reads past the end if the RTF ends right after digits; valid RTF always ends
                // with a closing brace.
                while (Char.IsDigit(rtfText[pos + l]))
                    l++;
                rtfText = rtfText.Remove(pos, l);
                // insert our new fontsize:
                rtfText = rtfText.Insert(pos, size.ToString());
                // n++ moves past the current match so IndexOf finds the next \fs, not the same
                // one.
                found = true;
                // move on to the next one:
                n++;
            }
            while (n > 0 && n < rtfText.Length);
            
            // if this is a plaintext there is no use for us.
            if (!found)
                return null;
            // yes it was rich text!
            // make a new data object
            DataObject obj = new DataObject(DataFormats.Rtf, rtfText);
            // keep the other formats, so a paste of another format (plain text) still finds it
            foreach (String format in dataObj.GetFormats(false))
                if (format != DataFormats.Rtf)
                    obj.SetData(format, dataObj.GetData(format, false));
            // set it within the clipboard
            Clipboard.SetDataObject(obj);
            // return the copy of the original.
            return dataObj;
        }

        /// <summary>
        /// Swaps in the resized RTF just for the base paste, then puts the original clipboard
        /// object back so other applications still see the unchanged text.
        /// </summary>
        public new void Paste()
        {
            IDataObject dataObj = resizeClipboardText();
            base.Paste();
            if (dataObj != null)
                Clipboard.SetDataObject(dataObj);
        }
        /// <summary>
        /// Same swap-and-restore as Paste(), for an explicit clipboard format.
        /// </summary>
        public new void Paste(DataFormats.Format clipFormat)
        {
            IDataObject dataObj = resizeClipboardText();
            base.Paste(clipFormat);
            if (dataObj != null)
                Clipboard.SetDataObject(dataObj);
        }
    }
}
