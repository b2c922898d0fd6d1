/*
 * Records one completed lookup: the input words, the lookup results, the source and target
 * language numbers, and an ambiguity number. Text gives a display string, and Match decides
 * whether two entries count as the same lookup.
 */
using LanveLio.Euroglot.Types;

namespace LanveLio.Euroglot
{
	public class HistoryItem
	{
		private LookupItem[]	lookupItems;
		private string[]		inputWords;
		private int				sourceLanguage;
		private int				targetLanguage;
		private int				ambiguNr;


		internal HistoryItem(string[] inputWords, LookupItem[] lookupItems, int sourceLanguage, int targetLanguage, int ambiguNr)
		{
			this.lookupItems	= lookupItems;
			this.inputWords		= inputWords;
			this.sourceLanguage	= sourceLanguage;
			this.targetLanguage	= targetLanguage;
			this.ambiguNr		= ambiguNr;
		}

		internal LookupItem[] LookupItems
		{
			get
			{
				return lookupItems;
			}
		}

		internal string[] InputWords
		{
			get
			{
				return inputWords;
			}
		}

		internal int SourceLanguage
		{
			get
			{
				return sourceLanguage;
			}
		}
		internal int TargetLanguage
		{
			get
			{
				return targetLanguage;
			}
		}
		internal int AmbiguNr
		{
			get
			{
				return ambiguNr;
			}
		}


		/// <summary>
		/// Uses only the first input word, so inputWords must hold at least one element. For input
		/// "huis" with lemmas "house" and "home" the result is "huis (house, home)". With no lookup
		/// items the result is just "huis".
		/// </summary>
		public string Text
		{
			get
			{
				string rtnVal = inputWords[0];
				if(lookupItems.Length > 0)
				{
					rtnVal += " (";
					foreach(LookupItem lookupItem in lookupItems)
					{
						if(lookupItem != lookupItems[0]) rtnVal += ", ";
						rtnVal+=lookupItem.lemma;
					}
					rtnVal += ")";
				}
				return rtnVal;
			}
		}

		/// <summary>
		/// AmbiguNr is not compared, so two entries that differ only in that number match.
		/// </summary>
		internal bool Match(HistoryItem item)
		{
			if(InputWords.Length != item.InputWords.Length)
				return false;
			if(lookupItems.Length != item.lookupItems.Length)
				return false;
			if(sourceLanguage != item.sourceLanguage)
				return false;
			if(targetLanguage != item.targetLanguage)
				return false;

			int i = -1;
			// Counts down from the length. Only a full pass leaves i at 0, because a mismatch
			// breaks out with i greater than 0. For example, with two words differing at index 1,
			// the loop breaks at i = 2 and the method returns false.
			for(i=item.InputWords.Length;i>0;i--)
			{
				// Strings compare by value here, but the loop below compares LookupItem by reference
				// unless that type overloads the operator.
				if(InputWords[i-1] != item.InputWords[i-1])
					break;
			}
			if(i != 0) return false;
			for(i=item.LookupItems.Length;i>0;i--)
			{
				if(LookupItems[i-1] != item.LookupItems[i-1])
					break;
			}
			if(i != 0) return false;

			return true;
		}


		
	}
}
