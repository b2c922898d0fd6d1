/*
 * ShowHelp passes each chapter's numeric value as a help topic ID, except INDEX, which opens the
 * help index.
 */
using System.Windows.Forms;

namespace LanveLio.Euroglot
{
	public enum Chapter
	{
		DEFAULT = 1000,
		INDEX = 0,
		MAIN = 1001,
		AUTOMATIC = 1002,
		GRAMMAR = 1003,
		READINGSCREEN = 1004,
		SETTINGS = 1005,
		USERDICT = 1006,
		REGISTER = 1007,
	}
}
