#region using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Media;
using System.Text;
using LanveLio.Euroglot.Types;

#endregion

namespace LanveLio.Euroglot
{
	/// <summary>
	/// Lookups, form recognition, the views of a lookup (overview, thesaurus, detailed card),
	/// the per-word services, the concept filter list and the supplements.
	/// </summary>
	public partial class EuroglotLib
	{
		#region Fields

		private const int SURROUNDINGS_RADIUS = 5;

		private string dataDirectory = "";
		private uint lookupNumber;
		// The language pair each lookup was made in, so its views stay in that pair.
		private Dictionary<uint, int[]> lookupLanguages = new Dictionary<uint, int[]>();
		private HashSet<Supplements> loadedSupplements = new HashSet<Supplements>();
		private List<int> filterIds = new List<int>();
		private List<ConceptFilterStatus> filterStatuses = new List<ConceptFilterStatus>();
		private SoundPlayer player;

		#endregion

		#region Lookup

		public void NextLookupNumber()
		{
			lock (sync)
			{
				lookupNumber++;
			}
		}

		/// <summary>
		/// Forgets the lookups made so far.
		/// </summary>
		public void Clear()
		{
			lock (sync)
			{
				lookupLanguages.Clear();
			}
		}

		/// <summary>
		/// The lemmas the word is a form of, and whether the word itself finds anything.
		/// </summary>
		public Ambigu GetAmbigu(string word, ActiveXDBs dbs)
		{
			lock (sync)
			{
				Ambigu ambigu = new Ambigu();
				if (string.IsNullOrEmpty(word))
				{
					return ambigu;
				}
				LookupItem[] asTyped = { new LookupItem(word, WordTypeID.anything_id) };
				ambigu.UnmodifiedLookup = Search(asTyped, dbs, sourceLanguage, targetLanguage).Count > 0;
				ambigu.Items = Recognise(word, dbs);
				return ambigu;
			}
		}

		/// <summary>
		/// The word itself when it finds anything, followed by the lemmas it is a form of.
		/// </summary>
		public List<LookupItem> AllAmbigu(string word, ActiveXDBs dbs)
		{
			lock (sync)
			{
				List<LookupItem> items = new List<LookupItem>();
				Ambigu ambigu = GetAmbigu(word, dbs);
				if (ambigu.UnmodifiedLookup)
				{
					items.Add(new LookupItem(word, WordTypeID.anything_id));
				}
				items.AddRange(ambigu.Items);
				return items;
			}
		}

		public EuroglotLookupData Lookup(LookupItem[] items, ActiveXDBs dbs)
		{
			lock (sync)
			{
				EuroglotLookupData data = new EuroglotLookupData(++lookupNumber, items, new ActiveXDBs(dbs));
				lookupLanguages[data.LookupNumber()] = new int[] { sourceLanguage, targetLanguage };
				Fetch(data);
				return data;
			}
		}

		public EuroglotLookupData Lookup(string lemma, WordTypeID type, ActiveXDBs dbs)
		{
			lock (sync)
			{
				EuroglotLookupData data = new EuroglotLookupData(++lookupNumber, lemma, type, new ActiveXDBs(dbs));
				lookupLanguages[data.LookupNumber()] = new int[] { sourceLanguage, targetLanguage };
				Fetch(data);
				return data;
			}
		}

		public void FetchConcepts(EuroglotLookupData d)
		{
			lock (sync)
			{
				if (d != null)
				{
					Fetch(d);
				}
			}
		}

		/// <summary>
		/// The alphabetical neighbours of text among the source-language entries (and, with form
		/// recognition, their forms). Null for empty text or on any failure.
		/// </summary>
		public MonitorBoxValues GetSurroundings(string text, ActiveXDBs dbs)
		{
			try
			{
				lock (sync)
				{
					if (string.IsNullOrEmpty(text) || !IsLanguage(sourceLanguage))
					{
						return null;
					}
					List<string> entries = new List<string>();
					foreach (Concept concept in concepts)
					{
						if (Searchable(concept, dbs, sourceLanguage, targetLanguage))
						{
							foreach (Word word in concept.Words[sourceLanguage])
							{
								entries.Add(word.Text);
							}
						}
					}
					if (dbs.MorphDictsEnabled)
					{
						foreach (MorphTable table in morphTables)
						{
							if (table.Language == sourceLanguage)
							{
								foreach (MorphVariant variant in table.Variants)
								{
									foreach (string form in variant.Forms)
									{
										entries.Add(FormText(form));
									}
								}
							}
						}
					}
					if (entries.Count == 0)
					{
						return null;
					}
					entries = new List<string>(new HashSet<string>(entries));
					entries.Sort(CompareEntries);

					string key = Key(text, dbs);
					int center = entries.FindIndex(delegate(string entry) { return Key(entry, dbs) == key; });
					if (center < 0)
					{
						string folded = Fold(text);
						center = entries.FindIndex(delegate(string entry) { return string.CompareOrdinal(Fold(entry), folded) >= 0; });
						if (center < 0)
						{
							center = entries.Count;
						}
						// A text that is no entry, not even apart from case and diacritics, takes its
						// own place among its neighbours: the program looks up the centre word, and
						// an unknown word must find nothing.
						if (center == entries.Count || Fold(entries[center]) != folded)
						{
							entries.Insert(center, text.Trim());
						}
					}
					int first = Math.Max(0, center - SURROUNDINGS_RADIUS);
					int last = Math.Min(entries.Count - 1, center + SURROUNDINGS_RADIUS);
					MonitorBoxValues values = new MonitorBoxValues();
					for (int i = first; i <= last; i++)
					{
						values.Add(new MonitorBoxWord(entries[i]));
					}
					values.CenterWord = center - first;
					return values;
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		#endregion

		#region Views

		/// <summary>
		/// One row per concept of the lookup on each side: the source words left, the
		/// translations right.
		/// </summary>
		public EuroglotView GetOverview(EuroglotLookupData d, int concept, int leftFocus, int rightFocus)
		{
			lock (sync)
			{
				if (d == null)
				{
					return null;
				}
				int[] languages = Languages(d);
				EuroglotView view = NewView();
				for (int i = 0; i < d.ConceptNrs.Length; i++)
				{
					Concept c = ConceptAt(d, i);
					view.Source.Add(SourceRow(c, languages[0], d));
					view.Target.Add(Row(c, languages[1], TransCode.None));
				}
				view.Source.Select(concept, leftFocus);
				view.Target.Select(concept, rightFocus);
				return view;
			}
		}

		/// <summary>
		/// The current concept only: one source word per row, with its translations in the
		/// target row of the same index.
		/// </summary>
		public EuroglotView GetThesaurus(EuroglotLookupData d, int concept, int leftFocus, int rightFocus)
		{
			lock (sync)
			{
				if (d == null)
				{
					return null;
				}
				int[] languages = Languages(d);
				EuroglotView view = NewView();
				Concept c = ConceptAt(d, concept);
				if (c == null)
				{
					return view;
				}
				foreach (Word word in c.Words[languages[0]])
				{
					WordRow source = NewRow(c);
					source.Add(SourceWord(word, d));
					view.Source.Add(source);
					view.Target.Add(Row(c, languages[1], TransCode.None));
				}
				view.SelectThesaurusRowByFocus(leftFocus);
				foreach (WordRow row in view.Target)
				{
					row.SelectFocus(rightFocus);
				}
				return view;
			}
		}

		/// <summary>
		/// The detailed card of the current concept, one word per line: the English explanation,
		/// the pronunciation of the source words and the translations.
		/// </summary>
		public WordRow GetDetailed(EuroglotLookupData d, int concept, int leftFocus, int rightFocus)
		{
			lock (sync)
			{
				Concept c = ConceptAt(d, concept);
				if (c == null)
				{
					return null;
				}
				int[] languages = Languages(d);
				WordRow card = NewRow(c);
				foreach (string line in c.Definition)
				{
					EuroglotWord english = new EuroglotWord(line);
					english.TransCode = TransCode.English;
					card.Add(english);
				}
				foreach (Word word in c.Words[languages[0]])
				{
					if (word.Phonetic.Length > 0)
					{
						EuroglotWord phonetic = new EuroglotWord(word.Text + "  [" + word.Phonetic + "]");
						phonetic.TransCode = TransCode.Phonetic;
						card.Add(phonetic);
					}
				}
				int firstTranslation = card.Count;
				foreach (Word word in c.Words[languages[1]])
				{
					card.Add(NewWord(word, TransCode.Translation));
				}
				card.CurrentIndex = firstTranslation;
				for (int i = firstTranslation; i < card.Count; i++)
				{
					if (card[i].FocusNumber == rightFocus)
					{
						card.CurrentIndex = i;
					}
				}
				return card;
			}
		}

		/// <summary>
		/// The overview row of a concept on one side; with Sides.ANAL the source words followed
		/// by the translations, marked TransCode.SIDE2.
		/// </summary>
		public WordRow GetOverviewRow(EuroglotLookupData d, uint concept, Sides side)
		{
			lock (sync)
			{
				Concept c = ConceptAt(d, (int)concept);
				if (c == null)
				{
					return new WordRow();
				}
				int[] languages = Languages(d);
				if (side == Sides.Target)
				{
					return Row(c, languages[1], TransCode.None);
				}
				WordRow row = SourceRow(c, languages[0], d);
				if (side == Sides.ANAL)
				{
					row.AddRange(Row(c, languages[1], TransCode.SIDE2));
				}
				return row;
			}
		}

		#endregion

		#region Per-word services

		public bool HasMorphology(EuroglotLookupData d, int concept, Sides side, int focusNumber)
		{
			lock (sync)
			{
				int language;
				Word word = FindWord(d, concept, side, focusNumber, out language);
				return word != null && FindMorphTable(language, word) != null;
			}
		}

		/// <summary>
		/// The morphology table of the word, with the variant names in the screen language; no
		/// variants when the word has none.
		/// </summary>
		public Morphology GetMorphology(EuroglotLookupData d, int concept, Sides side, int focusNumber)
		{
			lock (sync)
			{
				int language;
				Word word = FindWord(d, concept, side, focusNumber, out language);
				Morphology morphology = new Morphology();
				morphology.language = language;
				morphology.Variants = new MorphVariants();
				MorphTable table = word == null ? null : FindMorphTable(language, word);
				if (table == null)
				{
					return morphology;
				}
				foreach (MorphVariant variant in table.Variants)
				{
					MorphForms forms = new MorphForms();
					forms.VariantName = Name(variant.NameCode);
					foreach (string form in variant.Forms)
					{
						MorphForm row = new MorphForm();
						row.Add(new EuroglotWord(form));
						forms.Add(row);
					}
					morphology.Variants.Add(forms);
				}
				return morphology;
			}
		}

		/// <summary>
		/// The word type and grammatical attributes of the word in the screen language, such as
		/// "noun, feminine"; "" for no word.
		/// </summary>
		public string GetAttributes(EuroglotLookupData d, int concept, Sides side, int focusNumber)
		{
			lock (sync)
			{
				int language;
				Word word = FindWord(d, concept, side, focusNumber, out language);
				if (word == null)
				{
					return "";
				}
				List<string> parts = new List<string>();
				parts.Add(Name(word.TypeCode));
				foreach (string attribute in word.Attributes)
				{
					parts.Add(Name(attribute));
				}
				return string.Join(", ", parts.ToArray());
			}
		}

		public bool HasSouffleur(EuroglotLookupData d, int concept, Sides side, int focusNumber)
		{
			lock (sync)
			{
				return RecordingPath(d, concept, side, focusNumber) != null;
			}
		}

		/// <summary>
		/// Plays the recording of the word, if it has one.
		/// </summary>
		public void Play(EuroglotLookupData d, int concept, Sides side, int focusNumber)
		{
			lock (sync)
			{
				string path = RecordingPath(d, concept, side, focusNumber);
				if (path == null)
				{
					return;
				}
				if (player != null)
				{
					player.Dispose();
				}
				player = new SoundPlayer(path);
				player.Play();
			}
		}

		#endregion

		#region Concept filter list

		/// <summary>
		/// Sets the status each concept id gets in the overview and thesaurus rows; empty lists
		/// clear it.
		/// </summary>
		public void SetFilterList(List<int> ids, List<ConceptFilterStatus> statuses)
		{
			lock (sync)
			{
				filterIds = new List<int>(ids);
				filterStatuses = new List<ConceptFilterStatus>(statuses);
			}
		}

		public void ClearFilterList()
		{
			lock (sync)
			{
				filterIds.Clear();
				filterStatuses.Clear();
			}
		}

		public bool HasFilters()
		{
			lock (sync)
			{
				return filterIds.Count > 0;
			}
		}

		/// <summary>
		/// Appends the filter list to the given lists.
		/// </summary>
		public void GetFilterList(List<int> ids, List<ConceptFilterStatus> statuses)
		{
			lock (sync)
			{
				ids.AddRange(filterIds);
				statuses.AddRange(filterStatuses);
			}
		}

		/// <summary>
		/// True when the lists equal the filter list, in order.
		/// </summary>
		public bool MatchFilterList(List<int> ids, List<ConceptFilterStatus> statuses)
		{
			lock (sync)
			{
				if (ids.Count != filterIds.Count || statuses.Count != filterStatuses.Count)
				{
					return false;
				}
				for (int i = 0; i < ids.Count; i++)
				{
					if (ids[i] != filterIds[i])
					{
						return false;
					}
				}
				for (int i = 0; i < statuses.Count; i++)
				{
					if (statuses[i] != filterStatuses[i])
					{
						return false;
					}
				}
				return true;
			}
		}

		private ConceptFilterStatus FilterStatus(int conceptId)
		{
			int index = filterIds.IndexOf(conceptId);
			if (index < 0 || index >= filterStatuses.Count)
			{
				return ConceptFilterStatus.NotDisabled;
			}
			return filterStatuses[index];
		}

		#endregion

		#region Supplements

		/// <summary>
		/// Opens every supplement the dictionary data holds.
		/// </summary>
		public void LoadAllSupplements()
		{
			lock (sync)
			{
				foreach (Concept concept in concepts)
				{
					if (concept.Dictionary != Supplements.None)
					{
						loadedSupplements.Add(concept.Dictionary);
					}
				}
			}
		}

		public void LoadSupplement(Supplements supplement)
		{
			lock (sync)
			{
				loadedSupplements.Add(supplement);
			}
		}

		#endregion

		#region Searching

		private void Fetch(EuroglotLookupData d)
		{
			int[] languages = Languages(d);
			List<uint> found = Search(d.LookupList(), d.ActiveDBs(), languages[0], languages[1]);
			d.ConceptNrs = found.ToArray();
			d.Concepts = (uint)found.Count;
		}

		/// <summary>
		/// The ids of the concepts whose source words match the items: first those matching an
		/// item as a word, then (with expressions) those holding it in a longer expression.
		/// </summary>
		private List<uint> Search(LookupItem[] items, ActiveXDBs dbs, int source, int target)
		{
			List<uint> found = new List<uint>();
			if (items == null || !IsLanguage(source) || !IsLanguage(target))
			{
				return found;
			}
			foreach (LookupItem item in items)
			{
				for (int pass = 0; pass < 2; pass++)
				{
					if (pass == 1 && !dbs.ExpressionsEnabled)
					{
						break;
					}
					foreach (Concept concept in concepts)
					{
						if (found.Contains((uint)concept.Id) || !Searchable(concept, dbs, source, target))
						{
							continue;
						}
						foreach (Word word in concept.Words[source])
						{
							if (item.type != WordTypeID.anything_id && item.type != WordTypeID.no_id && item.type != word.Type)
							{
								continue;
							}
							if (pass == 0 ? Key(word.Text, dbs) == Key(item.lemma, dbs) : InExpression(word.Text, item.lemma, dbs))
							{
								found.Add((uint)concept.Id);
								break;
							}
						}
					}
				}
			}
			return found;
		}

		private bool Searchable(Concept concept, ActiveXDBs dbs, int source, int target)
		{
			if (concept.Words[source].Count == 0 || concept.Words[target].Count == 0)
			{
				return false;
			}
			if (concept.Dictionary == Supplements.None)
			{
				return dbs.MainDictsEnabled;
			}
			return dbs.ActiveSupplements.Contains(concept.Dictionary) && loadedSupplements.Contains(concept.Dictionary);
		}

		/// <summary>
		/// The lemmas of the source language's morphology tables that have the word as a form,
		/// each with the positions of those forms ("v&lt;variant&gt;f&lt;form&gt;"). Only with
		/// form recognition on, and only lemmas that find something.
		/// </summary>
		private List<LookupItem> Recognise(string word, ActiveXDBs dbs)
		{
			List<LookupItem> items = new List<LookupItem>();
			if (!dbs.MorphDictsEnabled)
			{
				return items;
			}
			string key = Key(word, dbs);
			foreach (MorphTable table in morphTables)
			{
				if (table.Language != sourceLanguage || Key(table.Lemma, dbs) == key)
				{
					continue;
				}
				LookupItem item = null;
				for (int v = 0; v < table.Variants.Count; v++)
				{
					List<string> forms = table.Variants[v].Forms;
					for (int f = 0; f < forms.Count; f++)
					{
						if (Key(FormText(forms[f]), dbs) == key)
						{
							if ((object)item == null)
							{
								item = new LookupItem(table.Lemma, table.Type);
							}
							item.formVariants.Add("v" + v + "f" + f);
						}
					}
				}
				if ((object)item != null && Search(new LookupItem[] { item }, dbs, sourceLanguage, targetLanguage).Count > 0)
				{
					items.Add(item);
				}
			}
			return items;
		}

		/// <summary>
		/// The comparison key of a text: without full match, case and diacritics are ignored;
		/// without exact search, spaces and punctuation are ignored too.
		/// </summary>
		private static string Key(string text, ActiveXDBs dbs)
		{
			string value = dbs.FullMatchEnabled ? text.Trim() : Fold(text.Trim());
			StringBuilder key = new StringBuilder();
			bool space = false;
			foreach (char ch in value)
			{
				if (char.IsWhiteSpace(ch))
				{
					space = true;
					continue;
				}
				if (!char.IsLetterOrDigit(ch) && !dbs.ExactEnabled)
				{
					continue;
				}
				if (space && dbs.ExactEnabled && key.Length > 0)
				{
					key.Append(' ');
				}
				space = false;
				key.Append(ch);
			}
			return key.ToString();
		}

		private static string Fold(string text)
		{
			StringBuilder folded = new StringBuilder();
			foreach (char ch in text.Normalize(NormalizationForm.FormD))
			{
				if (CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark)
				{
					folded.Append(char.ToLowerInvariant(ch));
				}
			}
			return folded.ToString().Normalize(NormalizationForm.FormC);
		}

		/// <summary>
		/// True when the words of lemma occur, in a row, in the longer expression.
		/// </summary>
		private static bool InExpression(string expression, string lemma, ActiveXDBs dbs)
		{
			List<string> words = Tokens(expression, dbs);
			List<string> part = Tokens(lemma, dbs);
			if (part.Count == 0 || words.Count <= part.Count)
			{
				return false;
			}
			for (int start = 0; start + part.Count <= words.Count; start++)
			{
				int i = 0;
				while (i < part.Count && words[start + i] == part[i])
				{
					i++;
				}
				if (i == part.Count)
				{
					return true;
				}
			}
			return false;
		}

		private static List<string> Tokens(string text, ActiveXDBs dbs)
		{
			List<string> tokens = new List<string>();
			StringBuilder token = new StringBuilder();
			foreach (char ch in text + " ")
			{
				if (char.IsLetterOrDigit(ch))
				{
					token.Append(ch);
				}
				else if (token.Length > 0)
				{
					tokens.Add(Key(token.ToString(), dbs));
					token.Length = 0;
				}
			}
			return tokens;
		}

		private static int CompareEntries(string x, string y)
		{
			int result = string.CompareOrdinal(Fold(x), Fold(y));
			return result != 0 ? result : string.CompareOrdinal(x, y);
		}

		#endregion

		#region Helpers

		private bool IsLanguage(int lang)
		{
			return lang >= 0 && lang < N_Languages;
		}

		/// <summary>
		/// The language pair the lookup was made in; the current pair for a forgotten lookup.
		/// </summary>
		private int[] Languages(EuroglotLookupData d)
		{
			int[] languages;
			if (lookupLanguages.TryGetValue(d.LookupNumber(), out languages))
			{
				return languages;
			}
			return new int[] { sourceLanguage, targetLanguage };
		}

		private Concept ConceptAt(EuroglotLookupData d, int index)
		{
			Concept concept;
			if (d == null || index < 0 || index >= d.ConceptNrs.Length ||
				!conceptsById.TryGetValue((int)d.ConceptNrs[index], out concept) ||
				!IsLanguage(Languages(d)[0]) || !IsLanguage(Languages(d)[1]))
			{
				return null;
			}
			return concept;
		}

		private Word FindWord(EuroglotLookupData d, int concept, Sides side, int focusNumber, out int language)
		{
			language = sourceLanguage;
			Concept c = ConceptAt(d, concept);
			if (c == null)
			{
				return null;
			}
			language = Languages(d)[side == Sides.Target ? 1 : 0];
			List<Word> words = c.Words[language];
			if (focusNumber < 1 || focusNumber > words.Count)
			{
				return null;
			}
			return words[focusNumber - 1];
		}

		private string RecordingPath(EuroglotLookupData d, int concept, Sides side, int focusNumber)
		{
			int language;
			Word word = FindWord(d, concept, side, focusNumber, out language);
			if (word == null || word.Recording.Length == 0)
			{
				return null;
			}
			string path = Path.Combine(dataDirectory, word.Recording);
			return File.Exists(path) ? path : null;
		}

		private static EuroglotView NewView()
		{
			EuroglotView view = new EuroglotView();
			view.Source = new WordRows();
			view.Target = new WordRows();
			return view;
		}

		private WordRow NewRow(Concept concept)
		{
			WordRow row = new WordRow();
			row.conceptID = concept.Id;
			row.filtered = FilterStatus(concept.Id);
			return row;
		}

		private WordRow Row(Concept concept, int language, TransCode transCode)
		{
			WordRow row = NewRow(concept);
			foreach (Word word in concept.Words[language])
			{
				row.Add(NewWord(word, transCode));
			}
			return row;
		}

		private WordRow SourceRow(Concept concept, int language, EuroglotLookupData d)
		{
			WordRow row = NewRow(concept);
			foreach (Word word in concept.Words[language])
			{
				row.Add(SourceWord(word, d));
			}
			return row;
		}

		private static EuroglotWord NewWord(Word word, TransCode transCode)
		{
			EuroglotWord result = new EuroglotWord(word.Text);
			result.TransCode = transCode;
			result.FocusNumber = word.FocusNumber;
			result.Attributes = string.Join(" ", word.Attributes);
			return result;
		}

		/// <summary>
		/// A source word, emphasised when it is a looked-up lemma as written, or marked
		/// IgnoreCaseAndDiacritics when it is one only apart from case and diacritics.
		/// </summary>
		private static EuroglotWord SourceWord(Word word, EuroglotLookupData d)
		{
			EuroglotWord result = NewWord(word, TransCode.None);
			if (d.LookupList() == null)
			{
				return result;
			}
			foreach (LookupItem item in d.LookupList())
			{
				if (item.lemma.Trim() == word.Text)
				{
					result.Emphasis = true;
				}
				else if (Fold(item.lemma.Trim()) == Fold(word.Text))
				{
					result.TransCode = TransCode.IgnoreCaseAndDiacritics;
				}
			}
			return result;
		}

		#endregion
	}
}
