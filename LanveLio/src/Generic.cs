/*
 * Helpers that open a resource stream embedded in the executing assembly and map the installed UI
 * language to a numeric index.
 */
using System.Reflection;
using LanveLio.Euroglot.Types;
using System.IO;
using System.Globalization;

namespace LanveLio {
	public class Generic {

		/// <summary>
		/// Returns null when the lookup throws, and GetManifestResourceStream itself returns null
		/// for an unknown name.
		/// </summary>
		public static Stream GetEmbeddedFile(string Name) {
			try {
				//Gets the current assembly
				Assembly _assembly = Assembly.GetExecutingAssembly();
				//Resources are namespace + foldername + filename
				Stream _stream = _assembly.GetManifestResourceStream(Name);
				return _stream;
			}
			catch {
				return null;
			}
		}

		/// <summary>
		/// Maps nl, en, fr, de, es and it to 0–5; any other language falls back to 1, the same as
		/// English.
		/// </summary>
		public static int GuessScreenLanguage() {
			CultureInfo currentCulture = CultureInfo.InstalledUICulture;
			switch (currentCulture.TwoLetterISOLanguageName) {
				case "nl" : return 0;
				case "en" : return 1;
				case "fr" : return 2;
				case "de" : return 3;
				case "es" : return 4;
				case "it" : return 5;
				default: return 1;
			}
		}

		public Generic() {
		}
	}
}
