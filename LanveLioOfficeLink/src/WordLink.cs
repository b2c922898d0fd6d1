/*
 * Drives a running Word application over COM interop and keeps its own list of the documents it
 * opened or created. It exposes the selection, visibility, open, new, copy and quit operations,
 * plus sentence-level reading and rewriting with character formatting. The sentence calls on the
 * link retry a failing COM call up to MAX_RETRIES times, sleeping RETRY_TIMEOUT between tries, and
 * rethrow the last error only when ELEVATE_EXCEPTION is set. SentenceEnumerator takes one snapshot
 * of trimmed sentence offsets, then reads and writes through those offsets and shifts them itself
 * after each text replacement. Formatting travels as a LayoutList of typed runs relative to the
 * sentence start: GetLayout builds it and SetLayout clears the range and reapplies it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using LanveLio.Euroglot.Types;
using m = Microsoft.Office.Interop.Word;

namespace LanveLio.OfficeLink
{
	/// <summary>
	///	Interface for Microsoft Word (tm)
	/// </summary>
	public partial class WordLink : OfficeLink<m.Application>
	{
		/// <summary>
		/// The same COM application object, cast to its event interface so the Quit event can be
		/// hooked.
		/// </summary>
		m.ApplicationEvents2_Event wdEvents = null;

		/// <summary>
		/// Holds only documents opened or created through this link; an index into this list is the
		/// document number returned by Open and NewDocument and used by documentSelected.
		/// </summary>
		List<m.Document> documents = null;

		/// <summary>
		/// Stays null until Open or the documentSelected setter assigns it. SentenceEnumerator.Set
		/// falls back to Word's ActiveDocument when it is null, but AddSentence and Copy read it
		/// directly, so it must be set first.
		/// </summary>
		m.Document selectedDocument = null;


		#region Constructors
		/// <summary>
		/// Private, so links are made through GetInstance, NewApplication or the base factories.
		/// The Quit handler is attached here, once per link, so every link hears when its Word
		/// instance closes.
		/// </summary>
		private WordLink( m.Application a ) : base( a )
		{
			currentApplication = OfficeApps.Word;
			applicationName = "OpusApp";
			documents = new List<m.Document>();
			wdEvents = ( m.ApplicationEvents2_Event ) a;
			wdEvents.Quit += new m.ApplicationEvents2_QuitEventHandler( ApplicationQuitHandler );
		}
		#endregion

		#region Factories
		static public WordLink GetActiveApplication()
		{
			// Passes Word's COM ProgID to the base lookup and casts the returned link back to
			// WordLink.
			return ( WordLink ) WordLink.GetActiveApplication("Word.Application");
		}

		static public WordLink GetInstance( m.Application application )
		{
			return new WordLink( application );
		}

		static public WordLink CreateApplication()
		{
			return (WordLink) StartApplication("Word.Application");
		}

		/// <summary>
		/// Only forgets the tracked documents and the selection; nothing is closed or saved in
		/// Word.
		/// </summary>
		protected override void Clear()
		{
			documents.Clear();
			selectedDocument = null;
		}
		#endregion

		#region Factory utilities
		#endregion

		#region Object properties
		protected override object appSelection
		{
			get
			{
				return app.Selection;
			}
		}

		protected override bool appSelected
		{
			get
			{
				// An insertion point with Start equal to End is reported as no selection, so only
				// a range spanning at least one character counts.
				if ( app.Selection == null )
					return false;

				if ( app.Selection.Start == app.Selection.End )
					return false;

				return true;
			}
		}

		protected override string appSelectedText
		{
			get
			{
				return app.Selection.Text;
			}

			set
			{
				// Text is entered through Selection.TypeText, as if typed at the current
				// selection, instead of by assigning Selection.Text.
				app.Selection.TypeText ( value );
			}
		}

		protected override OfficeLinkRange appSelectedRange
		{
			get
			{
				m.Range range = app.Selection.Range;

				// Start and End are character offsets in the document, so a later SetRange with
				// the same pair selects the same span if the text has not changed.
				return new OfficeLinkRange( range.Start, range.End );
			}

			set
			{
				OfficeLinkRange range = value;
				app.Selection.SetRange( range.Start, range.End );
			}
		}

		protected override bool appVisible
		{
			get
			{
				return app.Visible;
			}

			set
			{
				app.Visible = value;
			}
		}

		#endregion

		#region File and path properties
		/// <summary>Gets and set the selected document by index.</summary>
		/// <value>Selected document index</value>
		/// <remarks>
		/// The new document index gets returned from the NewDocument() and Open() functions.
		/// </remarks>
		public override int documentSelected
		{
			get
			{
				// IndexOf also yields -1 when selectedDocument is null or not in the list, so -1
				// means no tracked document is selected.
				if ( documents == null )
					return -1;

				return documents.IndexOf( selectedDocument );
			}

			set
			{
				// An index at or past Count is ignored silently, but a negative index reaches the
				// list indexer and throws ArgumentOutOfRangeException.
				if ( value >= documents.Count )
					return;

				selectedDocument = documents[ value ];

				// Activate brings the document to the front in Word, so changing the selection
				// also changes Word's active window.
				selectedDocument.Activate();
			}
		}

		/// <summary>
		/// Replaces the text of the specified range.
		/// </summary>
		/// <param name="range">An m.Range object.</param>
		/// <param name="text">A string type.</param>
		static protected void ReplaceRangeText( m.Range range, string text )
		{
			// Assigning Range.Text replaces the range's content; on a collapsed range, where Start
			// equals End, it becomes a plain insertion.
			range.Text = text;
		}
		#endregion

		#region Sentence Enumeration
		/// <summary>
		/// Gets the sentence enumerator for the current document.
		/// </summary>
		/// <param name="from">A WordLinkSentencesFrom enum.</param>
		/// <returns>A SentenceEnumerator object.</returns>
		public SentenceEnumerator GetSentenceEnumerator( WordLinkSentencesFrom from = WordLinkSentencesFrom.Document )
		{
			// These checks look at Word's ActiveDocument, while the enumerator itself prefers the
			// link's selectedDocument, so the two can differ when a tracked document is selected.
			if ( null == app )
				return null;

			if ( null == app.ActiveDocument )
				return null;

			if ( null == app.ActiveDocument.Sentences )
				return null;

			return new SentenceEnumerator( this, from );
		}

		public string GetCurrentSentence()
		{
			if ( null == app ) 
				return null;

			// The do-while makes at least one attempt; with MAX_RETRIES at 3 there are up to three
			// attempts, and after the last failure the method returns null unless
			// ELEVATE_EXCEPTION asks for the saved exception to be thrown.
			int retries = 0;
			COMException ex;
			do
			{
				try
				{
					if ( null == app.Selection )
						return null; // we have no selection.

					// Sentences.First is the Word sentence where the selection begins, untrimmed,
					// so trailing spaces are included, unlike SentenceEnumerator.Text.
					return app.Selection.Sentences.First.Text;
				}
				catch ( COMException e )
				{
					ex = e;
					if ( RETRY_TIMEOUT > 0 )
						Thread.Sleep( RETRY_TIMEOUT );
				}

				retries++;
			} while ( retries < MAX_RETRIES );	

			if ( ELEVATE_EXCEPTION )
				throw ex;
			
			return null;
		}

		public void SetCurrentSentence( string text )
		{
			if ( null == app ) 
				return;

			// Here the counter moves inside the catch and success returns at once, so only failed
			// attempts count toward MAX_RETRIES.
			int retries = 0;
			COMException ex;
			do
			{
				try
				{
					if ( null == app.Selection)
						return; // we have no selection.

					// The whole untrimmed sentence range is replaced, including the whitespace
					// Word attaches to it.
					m.Range current = app.Selection.Sentences.First;
				
					ReplaceRangeText ( current, text );
				}
				catch ( COMException e )
				{
					ex = e;
					if ( RETRY_TIMEOUT > 0 )
						Thread.Sleep( RETRY_TIMEOUT );
					retries++;
					continue;
				}

				return;
			} while ( retries < MAX_RETRIES );	

			if ( ELEVATE_EXCEPTION )
				throw ex;
			
			return;
		}

		/// <summary>
		/// Appends a sentence to the end of the current document.
		/// </summary>
		/// <param name="text">String to be appended</param>
		public void AddSentence( string text )
		{
			if ( null == app ) 
				return;

			int retries = 0;
			COMException ex;
			do
			{
				try
				{
					// The selection is only a guard here; the text always goes to the end of
					// selectedDocument, not to the selection.
					if (null == app.Selection) 
						return; // we have no selection.

					// Boxed as object because Document.Range takes its bounds by ref object; using
					// the same value twice gives a collapsed range at the content end.
					object docEnd = selectedDocument.Content.End;
					ReplaceRangeText( selectedDocument.Range( ref docEnd, ref docEnd ), text );
				}
				catch ( COMException e )
				{
					ex = e;
					if ( RETRY_TIMEOUT > 0 )
						Thread.Sleep( RETRY_TIMEOUT );
					retries++;
					continue;
				}

				return;
			} while ( retries < MAX_RETRIES );	

			if ( ELEVATE_EXCEPTION )
				throw ex;
			
			return;
		}

		public List<LayoutElement> GetCurrentLayout()
		{
			if ( null == app ) 
				return null;

			int retries = 0;
			COMException ex;
			do
			{
				try
				{
					if ( null == app.Selection )
						return null; // we have no selection.

					// GetLayout rethrows COM failures, so a formatting scan error is retried by
					// this loop as well.
					return GetLayout( app.Selection.Sentences.First );
				}
				catch ( COMException e )
				{
					ex = e;
					if ( RETRY_TIMEOUT > 0 )
						Thread.Sleep( RETRY_TIMEOUT );
				}

				retries++;
			} while ( retries < MAX_RETRIES );	

			if ( ELEVATE_EXCEPTION )
				throw ex;
			
			return null;
		}

		/// <summary>
		/// Runs one LayoutScanner per attribute in a fixed order and concatenates the results, so
		/// the list is grouped by attribute type, not sorted by position.
		/// </summary>
		LayoutList GetLayout( m.Range item )
		{
			LayoutList list = new LayoutList();
			
			try
			{
				LayoutScanner scanner = new LayoutScanner(item, LayoutType.Bold);
				list.AddRange( scanner.Scan() );
				scanner = new LayoutScanner(item, LayoutType.Italic);
				list.AddRange( scanner.Scan() );
				scanner = new LayoutScanner(item, LayoutType.Underline);
				list.AddRange( scanner.Scan() );
				scanner = new LayoutScanner(item, LayoutType.UnderlineColor);
				list.AddRange( scanner.Scan() );
				scanner = new LayoutScanner(item, LayoutType.StrikeThrough);
				list.AddRange( scanner.Scan() );
				scanner = new LayoutScanner(item, LayoutType.DoubleStrikeThrough);
				list.AddRange( scanner.Scan() );
				scanner = new LayoutScanner(item, LayoutType.FontSize);
				list.AddRange( scanner.Scan() );
				scanner = new LayoutScanner(item, LayoutType.FontType);
				list.AddRange( scanner.Scan() );
				scanner = new LayoutScanner(item, LayoutType.SmallCaps);
				list.AddRange( scanner.Scan() );
				scanner = new LayoutScanner(item, LayoutType.HighlightColorIndex);
				list.AddRange( scanner.Scan() );
				scanner = new LayoutScanner(item, LayoutType.FontColor);
				list.AddRange( scanner.Scan() );
				scanner = new LayoutScanner(item, LayoutType.FontColorIndex);
				list.AddRange( scanner.Scan() );
				// Makes positions relative to the range start, which SetLayout reverses by adding
				// item.Start back; for a sentence at 120 with bold from 125, the bold run ends up
				// at position 5.
				list.Offset( -item.Start );
			}
			catch ( COMException e )
			{
				throw e;
			}
			
			return list;
		}

		/// <summary>
		/// Resets the attributes SetLayout can apply to their off or automatic values, so runs
		/// missing from a new list do not keep old formatting.
		/// </summary>
		void ClearLayout ( m.Range item )
		{
			item.Bold = FalseValue;
			item.Italic = FalseValue;
			item.Underline = m.WdUnderline.wdUnderlineNone;
			item.Font.UnderlineColor = m.WdColor.wdColorAutomatic;
			item.Font.StrikeThrough = FalseValue;
			item.Font.DoubleStrikeThrough = FalseValue;
			item.Font.SmallCaps = FalseValue;
			item.HighlightColorIndex = m.WdColorIndex.wdNoHighlight;
			item.Font.Color = m.WdColor.wdColorAutomatic;
			item.Font.ColorIndex = m.WdColorIndex.wdAuto;
		}

	
		void SetLayout( m.Range item, LayoutList list )
		{
			if ( ( list == null ) || ( item == null ) )
				return;

			// Clearing first means the list fully describes the result for the attributes handled
			// below.
			ClearLayout( item );

			// The list is relative to the range; its elements are placed from the range's Start
			// without changing the caller's list.
			m.Range duplicate;
		
			foreach ( LayoutElement element in list )
			{
				duplicate = item.Duplicate;
				// For item.Start 200, an element at Position 3 with Length 4 covers offsets 203 to
				// 207; a fresh Duplicate per element keeps item itself unchanged.
				duplicate.SetRange( item.Start + element.Position, item.Start + element.Position + element.Length );
		
				switch ( element.Type )
				{
				case LayoutType.Bold:
					duplicate.Bold = TrueValue;
					break;
				case LayoutType.Italic:
					duplicate.Italic = TrueValue;
					break;
				case LayoutType.Underline :
					// A typed case whose element is not the expected subclass is skipped without
					// error, and types with no case here are ignored.
					if ( element is UnderlineLayoutElement )
					{
						UnderlineLayoutElement f = element as UnderlineLayoutElement;
						// A plain numeric cast, so the stored value must already be Word's own
						// code for that enumeration.
						duplicate.Underline = (m.WdUnderline) f.UnderlineType;
					}
					break;
				case LayoutType.UnderlineColor:
					if ( element is ColorLayoutElement )
					{
						ColorLayoutElement f = element as ColorLayoutElement;
						duplicate.Font.UnderlineColor = (m.WdColor) f.Color;
					}
					break;
				case LayoutType.StrikeThrough:
					duplicate.Font.StrikeThrough = TrueValue;
					break;
				case LayoutType.DoubleStrikeThrough:
					duplicate.Font.DoubleStrikeThrough = TrueValue;
					break;
				case LayoutType.FontSize:
					if ( element is FontSizeLayoutElement )
					{
						FontSizeLayoutElement f = element as FontSizeLayoutElement;
						duplicate.Font.Size = f.Size;
					}
					break;
				case LayoutType.SmallCaps:
					duplicate.Font.SmallCaps = TrueValue;
					break;
				case LayoutType.HighlightColorIndex:
					if ( element is ColorLayoutElement )
					{
						ColorLayoutElement f = element as ColorLayoutElement;
						duplicate.HighlightColorIndex = (m.WdColorIndex) f.Color;
					}
					break;
				case LayoutType.FontColor:
					if ( element is ColorLayoutElement )
					{
						ColorLayoutElement f = element as ColorLayoutElement;
						duplicate.Font.Color = (m.WdColor) f.Color;
					}
					break;
				case LayoutType.FontColorIndex:
					if ( element is ColorLayoutElement )
					{
						ColorLayoutElement f = element as ColorLayoutElement;
						duplicate.Font.ColorIndex = (m.WdColorIndex) f.Color;
					}
					break;
				}
			}
		}
	
		/// <summary>
		/// Snapshots trimmed sentence offsets from one document and walks them by index; offsets
		/// are absolute character positions, kept valid across its own Text edits but not across
		/// edits made elsewhere.
		/// </summary>
		public class SentenceEnumerator
		{
			WordLink link;
			m.Document document;

			/// <summary>
			/// Number of sentences kept after trimming, always equal to the length of both offset
			/// lists once Set has run.
			/// </summary>
			int sentenceCount;
	
			/// <summary>
			/// Internal 1-based index into the offset lists; Position exposes it 0-based.
			/// </summary>
			int position;

			WordLinkSentencesFrom from;

			/// <summary>
			/// Parallel lists: entry i holds the start and end of kept sentence i.
			/// </summary>
			List<int> sentenceStarts;
			List<int> sentenceEnds;

			public SentenceEnumerator
				( WordLink wordLink, WordLinkSentencesFrom f=WordLinkSentencesFrom.Document )
			{
				sentenceStarts = new List<int>();
				sentenceEnds = new List<int>();

				Set( wordLink, f );
			}

			public bool Active
			{
				get
				{
					// A cleared or empty enumerator is never active, and no COM call is made for
					// it.
					if ( ( null == document ) || ( null == link ) || ( sentenceCount == 0 ) )
						return false;
					if (null == link.app)
					{
						Clear();
						return false;
					}
					int retries = 0;

					do
					{
						try
						{
							object start = Type.Missing;
							object end = Type.Missing;

							// The returned range is discarded; the call only tests whether the COM
							// document still responds, retried without sleeping, and the
							// enumerator clears itself after MAX_RETRIES failures.
							document.Range( ref start, ref end );

						}
						catch ( COMException )
						{
							++retries;
							if ( retries == MAX_RETRIES )
							{
								Clear();
								return false;
							}
							continue;
						}
						return true;
					} while ( retries < MAX_RETRIES );

					return false;
				}
			}

			public int Position
			{
				get
				{
					// Just after Set this returns 0, and it returns -1 after Last on an empty
					// enumerator.
					return position - 1;
				}

				set
				{
					// With Count 5, valid values are 0 to 4; setting 4 selects the last sentence,
					// and anything else throws IndexOutOfRangeException.
					if ( ( value >= 0 ) && ( value < sentenceCount ) )
					{
						position = value+1;
					}
					else
					{
						throw new IndexOutOfRangeException();
					}
				}
			}

			public int Count
			{
				get
				{
					return sentenceCount;
				}
			}

			/// <summary>
			/// Rebuilds the sentence offsets from the selected document, else Word's active one. A null document,
			/// or Selection mode with no selection, leaves Count at 0.
			/// </summary>
			public void Set( WordLink wordLink, WordLinkSentencesFrom f=WordLinkSentencesFrom.Document )
			{
				link = wordLink;
				from = f;

				sentenceCount = 0;

				sentenceStarts.Clear();
				sentenceEnds.Clear();

				// The link's selected document wins even when Word's active document differs.
				document = link.selectedDocument ?? link.app.ActiveDocument;
			
				if (null == document)
					return;

				m.Sentences sentences = null;

				if ( from == WordLinkSentencesFrom.Document ) 
				{
					sentences = document.Sentences;
				}
				else if ( from == WordLinkSentencesFrom.Selection ) 
				{
					if ( link.HasSelection() )
					{
						sentences = link.app.Selection.Sentences;
					}
				}

				if ( null != sentences )
				{
					// Word collections are 1-based, hence the loop from 1 to Count inclusive.
					sentenceCount = sentences.Count;

					int removed = 0;
					for ( int i = 1; i <= sentenceCount; ++i )
					{
						// various tests, sentence functions are dreadfully inconsistent
						// does not include LF as whitespace...
						// also remove leading and trailing whitespaces.
	
						m.Range r = sentences[i];
						// Shrinks the range one character at a time from each side, rereading Text
						// each step; a sentence at 10 to 18 with one space on each side becomes 11
						// to 17, and the loops stop when Text is null.
						while ( ( r.Text != null ) && ( Char.IsWhiteSpace( r.Text[0] ) ) )
						{
							r.Start += 1;
						}
						while ( ( r.Text != null ) && Char.IsWhiteSpace( r.Text[ r.Text.Length - 1 ] ) )
						{
							r.End -= 1;
						}
						// An all-whitespace sentence collapses to Start not below End and is
						// dropped; six Word sentences with one blank leave Count at 5.
						if ( r.Start < r.End )
						{
							sentenceStarts.Add( r.Start );
							sentenceEnds.Add( r.End );
						}
						else
						{
							removed++;
						}
					}

					sentenceCount -= removed;
				}

				// Reset even when nothing was kept, so navigation starts from the first sentence
				// after every Set.
				position = 1;
			}

			/// <summary>
			/// After Clear, Active is false, Text returns an empty string and Layout and Sentence
			/// return null, since the link, the document and the count are all gone; position
			/// itself is left as it was.
			/// </summary>
			public void Clear()
			{
				link = null;
				document = null;

				sentenceCount = 0;

				sentenceStarts.Clear();
				sentenceEnds.Clear();
			}


			public void Next()
			{
				// Clamps at the last sentence instead of wrapping, and signals nothing, so callers
				// detect the end by comparing Position with Count minus one.
				if ( position < sentenceCount )
					position++;
			}

			public void Previous()
			{
				if ( position > 1 )
					position--;
			}

			public void First()
			{
				position = 1;
			}

			public void Last()
			{
				// On an empty enumerator this sets position to 0.
				position = sentenceCount;
			}

			public string Text 
			{
				get
				{
					string str = "";
					if ( ( null == document ) || ( sentenceCount == 0 ) )
						return str;

					try
					{
						object start = Type.Missing;
						object end = Type.Missing;

						// A full-document range is fetched first only to have a Range object that
						// SetRange can narrow to the stored offsets.
						m.Range r = document.Range( ref start, ref end );
					
						r.SetRange( sentenceStarts[position-1], sentenceEnds[position-1] );
						str = r.Text;
					}
					catch ( COMException )
					{
						// A swallowed failure returns the empty string set above.
						if ( ELEVATE_EXCEPTION )
							throw;
					}

					return str;
				}

				set
				{
					if ( ( null == document ) || ( sentenceCount == 0 ) )
						return;
					try
					{
						object start = Type.Missing;
						object end = Type.Missing;
						m.Range sentencesRange;
						m.Range currentRange;
						int current, replacementLength, i;

						sentencesRange = document.Range( ref start, ref end );
						if ( WordLinkSentencesFrom.Selection == from )
							sentencesRange.SetRange( sentenceStarts[0], sentenceEnds[sentenceCount-1] );

						currentRange = document.Range( ref start, ref end );
						currentRange.SetRange( sentenceStarts[position-1], sentenceEnds[position-1] );
						// Example: a sentence at 100 to 110 has length 10; replacing it with 14
						// characters gives a delta of 4, moving its end to 114 and every later
						// start and end up by 4.
						current = sentenceEnds[position-1] - sentenceStarts[position-1];

						ReplaceRangeText( currentRange, value );
						replacementLength = value.Length;
						sentenceEnds[position-1] += replacementLength - current;
						// Only sentences after the current one move; earlier offsets lie before
						// the edit and stay valid.
						for ( i = position; i < sentenceCount; ++i )
						{
							sentenceStarts[i] += replacementLength - current;
							sentenceEnds[i] += replacementLength - current;
						}
						// Word already moves the end of a range that holds the edit, so the
						// selection-wide range is set to the new end, the last enumerated sentence's
						// or the document's, instead of being grown by the delta once more.
						sentencesRange.End = ( WordLinkSentencesFrom.Selection == from ) ? sentenceEnds[sentenceCount-1] : document.Content.End;
						// Leaves Word's selection over the whole enumerated span, or the whole
						// document, after each write.
						sentencesRange.Select();
					}
					catch ( COMException e )
					{
						throw e;	
					}
	
			
					return;
				}
			}

			public LayoutList Layout
			{
				get
				{
					// Returns null when inactive, but an empty list when a COM failure is
					// swallowed.
					if ( ( null == document ) || ( null == link ) || ( sentenceCount == 0 ) )
						return null;

					LayoutList layout = new LayoutList();

					try
					{
						object start = Type.Missing;
						object end = Type.Missing;

						m.Range r = document.Range( ref start, ref end );
					
						r.SetRange( sentenceStarts[position-1], sentenceEnds[position-1] );
						layout = link.GetLayout( r );
					}
					catch ( COMException )
					{
						if ( ELEVATE_EXCEPTION )
							throw;
					}
					return layout;
				}

				set
				{
					if ( ( null == document ) || ( null == link ) || ( sentenceCount == 0 ) )
						return;

					try
					{
						object start = Type.Missing;
						object end = Type.Missing;

						m.Range r = document.Range( ref start, ref end );
					
						r.SetRange( sentenceStarts[position-1], sentenceEnds[position-1] );
						// SetLayout ignores a null list, so assigning null changes nothing.
						link.SetLayout( r, value );
					}
					catch ( COMException )
					{
						if ( ELEVATE_EXCEPTION )
							throw;
					}
				}
			}

			public LayoutString Sentence
			{
				get
				{
					if ( ( null == document ) || ( null == link ) || ( sentenceCount == 0 ) )
						return null;

					// A swallowed failure can leave either field null, for example text read but
					// no layout.
					LayoutString ls = new LayoutString( null, null );
				
					try
					{
						object start = Type.Missing;
						object end = Type.Missing;

						m.Range r = document.Range( ref start, ref end );
				
						r.SetRange( sentenceStarts[position-1], sentenceEnds[position-1] );
				
						ls.str = r.Text;
						ls.layout = link.GetLayout( r );
					}
					catch ( COMException )
					{
						if ( ELEVATE_EXCEPTION )
							throw;
					}
					return ls;
				}
			}


		}

		/// <summary>
		/// Selection limits enumeration to sentences in Word's selection at Set time and makes the
		/// Text setter reselect that span.
		/// </summary>
		public enum WordLinkSentencesFrom : int { Document=0, Selection=1 };
		#endregion

		#region Static Factory Methods
		/// <summary>Factory method</summary>
		public static WordLink NewApplication()
		{
			// Starts a new, hidden Word process; the caller must set Visible to show it.
			m.Application application = new m.ApplicationClass();

			application.Visible = false;

			return new WordLink( application );
		}

		#endregion

		#region File I/O
		public override int Open( string filename )
		{
			m.Document document = null;

			// Only the file name, read-write access and adding to the recent files list are given;
			// Type.Missing leaves every other argument to Word's default.
			object fname = filename;
			object readOnly = false;
			object addToRecents = true;
			object format = Type.Missing;
			object encoding = Type.Missing;
			object missing = Type.Missing;

			// Call Open().
			document = app.Documents.Open (
				ref fname, ref format, ref readOnly, ref missing, ref missing,
				ref missing, ref missing, ref missing, ref encoding,
				ref missing, ref missing, ref addToRecents, ref missing,
				ref missing, ref missing, ref missing );

			// Add document to the list, and make it active.
			documents.Add( document );
			// Unlike NewDocument, opening makes the new document the selected and active one, so
			// the returned index is the value documentSelected now reports.
			selectedDocument = document;

			document.Activate();

			return documentSelected;
		}
		#endregion

		#region Document Access and Management
		public override void Quit()
		{
			if ( app == null )
				return;

			object saveDocs = m.WdSaveOptions.wdDoNotSaveChanges;
			object exitWindows = Type.Missing;
			object originalFormat = Type.Missing;

			// Closes Word without saving changes in any open document; the tracked list is left as
			// it is.
			app.Quit ( ref saveDocs, ref exitWindows, ref originalFormat );
		}
		#endregion

		#region Document Processing
		/// <summary>Create a new document</summary>
		/// <remarks>
		/// If a document template is specified the new document will use that unless
		/// the template has been locked when it was created.  On the other hand, locking
		/// the template afterward has no effect.
		/// </remarks>
		public override int NewDocument()
		{
			if ( app == null )
				return -1;

			object template = Type.Missing;
			object newTemplate = Type.Missing;
			object documentType = Type.Missing;
			object visible = Type.Missing;
			m.Document document = null;

			// All arguments missing gives Word's default template and a visible document.
			document = app.Documents.Add (
				ref template, ref newTemplate, 
				ref documentType, ref visible );

			// The selection does not move, so callers set documentSelected to the returned index
			// before working with the new document.
			documents.Add( document );
			return documents.IndexOf( document );
		}

		/// <summary>
		/// Copies the whole content of the selected document into a new one through the system
		/// clipboard, replacing what the clipboard held; with document 0 selected and the new one
		/// at index 2, it pastes into 2, reselects and reactivates 0, and returns 2.
		/// </summary>
		public override int Copy()
		{
			int d = documentSelected;
			int newDoc = NewDocument();
			object start = selectedDocument.Content.Start;
			object end = selectedDocument.Content.End;
			m.Range contentRange;
			contentRange = selectedDocument.Range( ref start, ref end );
			contentRange.Copy();
			documentSelected = newDoc;
			start = selectedDocument.Content.Start;
			end = selectedDocument.Content.End;
			contentRange = selectedDocument.Range( ref start, ref end );
			contentRange.Paste();
			documentSelected = d;
			return newDoc;
		}
		#endregion
	}
}
