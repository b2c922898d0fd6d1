/*
 * Event data that carries a language number and a search word to handlers.
 */
namespace LanveLio.Euroglot
{
    public class InternetEventArgs : System.EventArgs
    {
        public int language;
        public string searchWord;
    }
}
