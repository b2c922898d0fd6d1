/*
 * Parses one space-separated line into a named link with an icon and a list of per-language
 * targets. The first token is the name and the second an image file name; the remaining tokens are
 * targets indexed by language from zero.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data.SqlTypes;

namespace LanveLio.Euroglot
{
	public class InternetLink {
		string name;
		List<string> link_language;
		Image favicon;

		public InternetLink(string line){
			link_language = new List<string>();
            string[] arr_line = line.Split(new char[] { ' ' });
			name = arr_line[0];
			try {
                // Tries a file on disk first, then an embedded resource of the same name, and
                // finally the embedded Help.png icon.
                favicon = new Bitmap(arr_line[1]);
			} catch (ArgumentException) {
                try {
                    favicon = new Bitmap(Generic.GetEmbeddedFile("LanveLio.Euroglot.Resources." + arr_line[1]));
                } catch (ArgumentException) {
                    favicon = new Bitmap(Generic.GetEmbeddedFile("LanveLio.Euroglot.Resources.Help.png"));
                }
			}
            for (int i = 2; i < arr_line.Length; i++) {
                link_language.Add(arr_line[i]);
			}
		}

		public string Name{
			get {return name;}
		}

		public Image Favicon{
			get {return favicon;}
		}

		/// <summary>
		/// Language i reads token i+2 of the source line. For "Site icon.png a b", Link(1) gives
		/// "b" and Link(2) gives null.
		/// </summary>
		public string Link(int language) {
			if (language >= link_language.Count){
				return null;
			}
			return link_language[language];
		}
	}
}
