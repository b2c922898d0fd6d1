#region using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using LanveLio.Euroglot.Types;

#endregion

namespace LanveLio.Euroglot
{
	/// <summary>
	/// The dictionary data of the engine and the reader of its plain text file (the file's own
	/// header describes the format).
	/// </summary>
	public partial class EuroglotLib
	{
		#region Data classes

		private class Word
		{
			internal string Text;
			internal WordTypeID Type;
			internal string TypeCode;
			internal string[] Attributes;
			internal string Phonetic;
			internal string Recording;
			internal int FocusNumber;
		}

		private class Concept
		{
			internal int Id;
			internal Supplements Dictionary;
			internal List<string> Definition = new List<string>();
			internal List<Word>[] Words;
		}

		private class MorphVariant
		{
			internal string NameCode;
			internal List<string> Forms = new List<string>();
		}

		private class MorphTable
		{
			internal int Language;
			internal WordTypeID Type;
			internal string Lemma;
			internal List<MorphVariant> Variants = new List<MorphVariant>();
		}

		#endregion

		#region Fields

		private const string DICTIONARY_FILE = "Euroglot.dic";
		/// <summary>
		/// The index in this array is the language number used everywhere, e.g. 1 for "en", the
		/// default screen and source language.
		/// </summary>
		private static readonly string[] LANGUAGE_CODES = { "nl", "en", "fr", "de", "es", "it" };

		private List<Concept> concepts = new List<Concept>();
		private Dictionary<int, Concept> conceptsById = new Dictionary<int, Concept>();
		private List<MorphTable> morphTables = new List<MorphTable>();
		private Dictionary<string, string[]> names = new Dictionary<string, string[]>();

		#endregion

		#region Reading

		/// <summary>
		/// Reads the dictionary file in dir.
		/// </summary>
		public void SetPath(string dir)
		{
			lock (sync)
			{
				string path = Path.Combine(dir.TrimEnd('\\', '/'), DICTIONARY_FILE);
				if (!File.Exists(path))
				{
					throw new FileNotFoundException("The dictionary file is missing.", path);
				}
				// The tables are replaced only once the file is known to exist. A missing file
				// keeps the previous dictionary, but a read that throws midway leaves a partly
				// filled one.
				concepts = new List<Concept>();
				conceptsById = new Dictionary<int, Concept>();
				morphTables = new List<MorphTable>();
				names = new Dictionary<string, string[]>();
				// Recording paths in the data are resolved against this directory.
				dataDirectory = Path.GetDirectoryName(path);

				// These carry across records. "def" and "word" belong to the last "concept" above
				// them, "variant" to the last "morph", and "form" to the last "variant". One of
				// these before its owner throws.
				Concept concept = null;
				MorphTable table = null;
				foreach (string[] fields in ReadRecords(path))
				{
					switch (fields[0])
					{
						case "name":
							string[] texts = new string[N_Languages];
							// A name row is kind, code and one text per language, so it needs 2 +
							// N_Languages fields, e.g. 8.
							Array.Copy(fields, 2, texts, 0, N_Languages);
							names[fields[1]] = texts;
							break;
						case "concept":
							concept = new Concept();
							concept.Id = int.Parse(fields[1], CultureInfo.InvariantCulture);
							// "main" marks the main dictionary; any other value must name a
							// Supplements member, case ignored.
							concept.Dictionary = fields[2] == "main" ? Supplements.None :
								(Supplements)Enum.Parse(typeof(Supplements), fields[2], true);
							concept.Words = new List<Word>[N_Languages];
							for (int i = 0; i < N_Languages; i++)
							{
								concept.Words[i] = new List<Word>();
							}
							concepts.Add(concept);
							// A repeated id replaces the lookup entry, but both concepts stay in
							// the list.
							conceptsById[concept.Id] = concept;
							break;
						case "def":
							concept.Definition.Add(fields[1]);
							break;
						case "word":
							Word word = new Word();
							List<Word> words = concept.Words[LanguageIndex(fields[1])];
							word.TypeCode = fields[2];
							word.Type = ParseType(fields[2]);
							word.Text = fields[3];
							// Missing trailing fields read as "", giving no attributes, phonetic
							// or recording.
							word.Attributes = Field(fields, 4).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
							word.Phonetic = Field(fields, 5);
							word.Recording = Field(fields, 6);
							// Focus numbers count from 1 within the concept and language, so 0 and
							// -1 never name a word.
							word.FocusNumber = words.Count + 1;
							words.Add(word);
							break;
						case "morph":
							table = new MorphTable();
							table.Language = LanguageIndex(fields[1]);
							table.Type = ParseType(fields[2]);
							table.Lemma = fields[3];
							morphTables.Add(table);
							break;
						case "variant":
							MorphVariant variant = new MorphVariant();
							variant.NameCode = fields[1];
							table.Variants.Add(variant);
							break;
						case "form":
							table.Variants[table.Variants.Count - 1].Forms.Add(fields[1]);
							break;
						default:
							// Unknown record kinds stop the read instead of being skipped, so this
							// switch must know every kind the file uses.
							throw new FormatException(string.Format("Unknown record '{0}' in {1}.", fields[0], path));
					}
				}
			}
		}

		/// <summary>
		/// The records of a plain text data file: lines split at '|' and trimmed, skipping empty
		/// lines and lines starting with '#'.
		/// </summary>
		private static IEnumerable<string[]> ReadRecords(string path)
		{
			// This is an iterator, so the file is read only when the caller starts enumerating.
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string trimmed = line.Trim();
				if (trimmed.Length == 0 || trimmed[0] == '#')
				{
					continue;
				}
				// There is no escape for '|', so no field can contain one.
				string[] fields = trimmed.Split('|');
				for (int i = 0; i < fields.Length; i++)
				{
					fields[i] = fields[i].Trim();
				}
				yield return fields;
			}
		}

		private static string Field(string[] fields, int index)
		{
			return index < fields.Length ? fields[index] : "";
		}

		private static int LanguageIndex(string code)
		{
			int index = Array.IndexOf(LANGUAGE_CODES, code);
			if (index < 0)
			{
				throw new FormatException(string.Format("Unknown language '{0}'.", code));
			}
			return index;
		}

		private static WordTypeID ParseType(string code)
		{
			// A type code gets "_id" appended and must match a WordTypeID member exactly:
			// "anything" gives anything_id. Other codes throw.
			return (WordTypeID)Enum.Parse(typeof(WordTypeID), code + "_id");
		}

		#endregion

		#region Queries

		private bool HoldsLanguage(int lang)
		{
			if (lang < 0 || lang >= N_Languages)
			{
				return false;
			}
			foreach (Concept concept in concepts)
			{
				// A language counts as held once any concept has a word in it, in the main
				// dictionary or in any supplement.
				if (concept.Words[lang].Count > 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The name of a word type, attribute or variant in the screen language; the code itself
		/// when the data has no name for it.
		/// </summary>
		private string Name(string code)
		{
			string[] texts;
			if (names.TryGetValue(code, out texts))
			{
				return texts[screenLanguage];
			}
			return code;
		}

		private MorphTable FindMorphTable(int lang, Word word)
		{
			foreach (MorphTable table in morphTables)
			{
				// The lemma must match by exact text, and the first matching table wins.
				if (table.Language == lang && table.Type == word.Type && table.Lemma == word.Text)
				{
					return table;
				}
			}
			return null;
		}

		/// <summary>
		/// A form without its leading "[tag] ".
		/// </summary>
		private static string FormText(string form)
		{
			if (form.StartsWith("["))
			{
				// Without a ']', IndexOf gives -1 and Substring(0) keeps the whole form.
				form = form.Substring(form.IndexOf(']') + 1);
			}
			return form.Trim();
		}

		#endregion
	}
}
