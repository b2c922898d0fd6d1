/*
 * Declares the selection, text, focus and quit operations an Office wrapper offers, and names the
 * supported Office applications plus None.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;


namespace LanveLio.OfficeLink
{
    public interface IOfficeApplication
    {
        string GetSelection();
        bool HasSelection();

        bool SelectionChanged();

        void AppendText(string text);

        void SwitchToApp();

        void Quit();


    }

    public enum OfficeApps
    {
        Word,
        Excel,
        Powerpoint,
        None
    };
}
