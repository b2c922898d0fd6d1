/*
 * Drives a translation session on top of the two libraries: it picks source and target languages,
 * loads grammar rules, and turns input text into translated sentences whose source and target
 * lines are kept in a grid. Public calls such as Translate, RetranslateAll or BreakIdiom only
 * queue argument objects in toTranslate; OnTranslate and OnTranslateNext then run them one at a
 * time on background workers, and each completion starts the next job until the queue is empty and
 * TranslationsFinished is raised. Rule loading, default translation updates and every translate
 * step serialize on a mutex owned by a dedicated thread. The isLocked flag mirrors that mutex so
 * callers can refuse work while it is held. The sentence list and the grid rows stay parallel, row
 * i belonging to sentence i, and results and progress go out through events, many of them raised
 * on worker threads.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

using LanveLio.Euroglot.Types;
using LanveLio.Euroglot;

namespace LanveLio.Automatic
{
    /// <summary>
    /// The constructor blocks until the mutex thread is ready. That thread is a foreground thread
    /// that loops forever, so Dispose is what ends it.
    /// </summary>
    public class AutomaticCode : IDisposable
    {
        #region classAutomaticCode

        /// <summary>
        /// library supplies the lock taken around automaticLibrary queries and sentence work;
        /// automaticLibrary parses, loads rules and creates sentences.
        /// </summary>
        private EuroglotLib library;
        private AutomaticLib automaticLibrary;

        /// <summary>
        /// Translated sentences in input order; null until the first translation and again after
        /// Clear. Index i matches row i in both line lists of currentTotalGrid.
        /// </summary>
        private List<Sentence> currentText;
        AutomaticGridContentData currentTotalGrid;

        /// <summary>
        /// Guards translating and the taking of jobs from toTranslate, which happens from both the
        /// caller and the completion handlers.
        /// </summary>
        private object lockThis = new object();
        /// <summary>
        /// Pending jobs, each a TranslateWorkerArguments, ReTranslateWorkerArguments,
        /// ReTranslateWithSelectionWorkerArguments or ReTranslateWithFilterWorkerArguments;
        /// OnTranslateNext picks the worker by the exact type.
        /// </summary>
        private List<object> toTranslate;

        /// <summary>
        /// Starts true so the constructor can wait until the mutex thread sets it false.
        /// </summary>
        private bool isLocked = true;
        /// <summary>
        /// True from OnTranslate until OnTranslateNext finds the queue empty; only one chain of
        /// workers runs while it is set.
        /// </summary>
        private bool translating;

        /// <summary>
        /// -1 means no language chosen; GetAnyAvailableLanguage treats -1 as having no other side
        /// to avoid.
        /// </summary>
        private int sourceLanguage;
        private int targetLanguage;

        private List<Supplements> activeSupplements;

        /// <summary>
        /// Last text passed to OnMessage, exposed through LastMessage.
        /// </summary>
        private string lastMessage;

        /// <summary>
        /// Set only by OnRulesLoaded and cleared at the start of each rule load.
        /// </summary>
        private bool rulesAreLoaded;

        /// <summary>
        /// Ticks every 250 ms while rules load, reporting the read counts.
        /// </summary>
        private System.Windows.Forms.Timer initTimer;
        private BackgroundWorker initADBWorker;
        private BackgroundWorker sendDefaultTranslationsWorker;
        /// <summary>
        /// Sends that arrived while sendDefaultTranslationsWorker was busy, started oldest first by
        /// its completion handler.
        /// </summary>
        private List<SendDefaultTranslationsWorkerArguments> toSend = new List<SendDefaultTranslationsWorkerArguments>();
        private BackgroundWorker translateWorker;
        private BackgroundWorker reTranslateWorker;
        private BackgroundWorker reTranslateWithSelectionWorker;
        private BackgroundWorker reTranslateWithFilterWorker;

        private ThreadStart automaticMutexThreadDelegate;
        private Thread automaticMutexThread;
        /// <summary>
        /// Created on automaticMutexThread. Lock and Unlock wait on and release it from whichever
        /// thread calls them, so a Lock and its Unlock must run on the same thread, as a Mutex
        /// belongs to the thread that acquired it.
        /// </summary>
        private Mutex automaticMutex;

        /// <summary>
        /// Newest entry last, capped at HISTORY_MAX_ITEMS.
        /// </summary>
        private List<AutomaticHistoryItem> automaticHistory;

        #region delegates and events
        public delegate void AutomaticCodeMessageHandler(string message);
        public event AutomaticCodeMessageHandler SendMessage;
        public delegate void AutomaticCodeErrorHandler(Exception e);
        public event AutomaticCodeErrorHandler SendError;
        public delegate void AutomaticCodeHistoryChange();
        public event AutomaticCodeHistoryChange HistoryChange;
        /// <summary>
        /// GridChanged carries the index of the grid row that was added or replaced and is raised
        /// from the worker thread that did the work.
        /// </summary>
        public delegate void AutomaticCodeGridChangedHandler(int sentenceNr);
        public event AutomaticCodeGridChangedHandler GridChanged;
        public delegate void AutomaticCodeTranslationsFinishedHandler();
        public event AutomaticCodeTranslationsFinishedHandler TranslationsFinished;
        /// <summary>
        /// RulesLoaded is raised only after a load succeeded and automaticLibrary reports rules
        /// present.
        /// </summary>
        internal delegate void AutomaticCodeRulesLoadedHandler();
        internal event AutomaticCodeRulesLoadedHandler RulesLoaded;
        /// <summary>
        /// Raised with true after each Lock and with false before each Unlock releases, on the
        /// thread that takes or releases the mutex.
        /// </summary>
        internal delegate void AutomaticMutexStateChangedHandler(bool locked);
        internal event AutomaticMutexStateChangedHandler AutomaticMutexStateChanged;

        #endregion

        /// <summary>
        /// Languages start unset at -1, and the grid and sentence list start null. The workers are
        /// only wired up here, and none runs until a public call starts it. The four translate
        /// workers share one completion handler, which drives the queue.
        /// </summary>
        public AutomaticCode( EuroglotLib lib1, AutomaticLib lib2 )
        {
            library = lib1;
            automaticLibrary = lib2;

            currentText = null;
            currentTotalGrid = null;

            toTranslate = new List<object>();

            translating = false;

            sourceLanguage = -1; //default
            targetLanguage = -1; //default

            activeSupplements = new List<Supplements>();

            lastMessage = null;

            rulesAreLoaded = false;

            automaticMutexThreadDelegate = new ThreadStart(AutomaticMutexThreadProc);
            automaticMutexThread = new Thread(automaticMutexThreadDelegate);
            automaticMutexThread.Name = "AutomaticMutexThread";
            automaticMutexThread.Start();
            // Waits until the mutex thread has created and released the mutex (isLocked false)
            // before going on, so a worker started right after the constructor finds the mutex.
            while (isLocked)
            {
                Thread.Sleep(100);
            }

            automaticHistory = new List<AutomaticHistoryItem>();

            //async, initialise applicationSpecificResources
            initTimer = new System.Windows.Forms.Timer();
            initTimer.Interval = 250;
            initTimer.Tick += new EventHandler(initTimer_Tick);

            initADBWorker = new BackgroundWorker();
            initADBWorker.DoWork += new DoWorkEventHandler(initADBWorker_DoWork);
            initADBWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(initADBWorker_RunWorkerCompleted);

            sendDefaultTranslationsWorker = new BackgroundWorker();
            sendDefaultTranslationsWorker.DoWork += new DoWorkEventHandler(sendDefaultTranslationsWorker_DoWork);
            sendDefaultTranslationsWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(sendDefaultTranslationsWorker_RunWorkerCompleted);
            // Only this worker can be cancelled; its DoWork checks the flag while waiting for the
            // mutex.
            sendDefaultTranslationsWorker.WorkerSupportsCancellation = true;

            translateWorker = new BackgroundWorker();
            translateWorker.DoWork += new DoWorkEventHandler(translateWorker_DoWork);
            translateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(translateWorker_RunWorkerCompleted);

            reTranslateWorker = new BackgroundWorker();
            reTranslateWorker.DoWork += new DoWorkEventHandler(reTranslateWorker_DoWork);
            // Each retranslate worker also completes through translateWorker_RunWorkerCompleted,
            // so each kind of job continues the same chain.
            reTranslateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(translateWorker_RunWorkerCompleted);

            reTranslateWithSelectionWorker = new BackgroundWorker();
            reTranslateWithSelectionWorker.DoWork += new DoWorkEventHandler(reTranslateWithSelectionWorker_DoWork);
            reTranslateWithSelectionWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(translateWorker_RunWorkerCompleted);

            reTranslateWithFilterWorker = new BackgroundWorker();
            reTranslateWithFilterWorker.DoWork += new DoWorkEventHandler(reTranslateWithFilterWorker_DoWork);
            reTranslateWithFilterWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(translateWorker_RunWorkerCompleted);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Lock blocks until any worker inside a locked section releases the mutex, and then the
        /// idling mutex thread is aborted and joined. The mutex is not released afterwards, so
        /// isLocked stays true and later translate calls report that they can't translate.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Lock();

                automaticMutexThread.Abort();
                automaticMutexThread.Join();
            }
        }

        /// <summary>
        /// Asks automaticLibrary whether the current language pair is supported, holding the
        /// library lock for the query.
        /// </summary>
        public bool CanTranslate()
        {
            bool canTranslate = false;

            library.Lock();
            canTranslate = automaticLibrary.CanTranslate(SourceLanguage, TargetLanguage);
            library.Unlock();

            return canTranslate;
        }

        public int SourceLanguage
        {
            get { return sourceLanguage; }
            set { sourceLanguage = value; }
        }

        public int TargetLanguage
        {
            get { return targetLanguage; }
            set { targetLanguage = value; }
        }

        /// <summary>
        /// Keeps the requested source language if it can be parsed. Otherwise it picks another
        /// parseable one, preferring one that differs from the target, and may throw
        /// NoLanguagesException.
        /// </summary>
        public void SetSafeSourceLanguage(int language)
        {
            if (IsLangAvailable(language, Sides.Source))
            {
                SourceLanguage = language;
            }
            else
            {
                SourceLanguage = GetAnyAvailableLanguage(TargetLanguage, Sides.Source);
            }
        }

        /// <summary>
        /// Keeps the requested target language if it can be generated. Otherwise it picks another
        /// generatable one, preferring one that differs from the source, and may throw
        /// NoLanguagesException.
        /// </summary>
        public void SetSafeTargetLanguage(int language)
        {
            if (IsLangAvailable(language, Sides.Target))
            {
                TargetLanguage = language;
            }
            else
            {
                TargetLanguage = GetAnyAvailableLanguage(SourceLanguage, Sides.Target);
            }
        }

        /// <summary>
        /// Returns the lowest language index available on the given side, or throws
        /// NoLanguagesException when the scan finds none.
        /// </summary>
        private int GetAnyAvailableLanguage(Sides side)
        {
            for (int i = 0; i <= library.N_Languages; i++)
            {
                if (IsLangAvailable(i, side))
                {
                    return i;
                }
            }

            throw new NoLanguagesException();
        }

        /// <summary>
        /// Returns the first available index that is not otherLanguage; otherLanguage itself is
        /// only the fallback. Example: with otherLanguage 0 on the target side and languages 0 and
        /// 2 generatable, it returns 2. If only 0 were generatable, it returns 0, and with none it
        /// throws NoLanguagesException. With otherLanguage -1 the first available index wins.
        /// </summary>
        private int GetAnyAvailableLanguage(int otherLanguage, Sides side)
        {
            bool canBeSameAsOtherLanguage = false;

            for (int i = 0; i < library.N_Languages; i++)
            {
                if (IsLangAvailable(i, side))
                {
                    if (otherLanguage != -1 && i == otherLanguage)
                    {
                        canBeSameAsOtherLanguage = true;
                    }
                    else
                    {
                        return i;
                    }
                }
            }

            if (canBeSameAsOtherLanguage)
            {
                return otherLanguage;
            }

            throw new NoLanguagesException();
        }

        /// <summary>
        /// Same scan as GetAnyAvailableLanguage, but it answers yes or no instead of throwing.
        /// </summary>
        public bool IsAnyLanguageAvailable(Sides side)
        {
            for (int i = 0; i < library.N_Languages; i++)
            {
                if (IsLangAvailable(i, side))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Source means the library can parse the language and Target that it can generate it; the
        /// query runs under the library lock, and any other side value yields false.
        /// </summary>
        public bool IsLangAvailable(int language, Sides side)
        {
            bool available = false;

            library.Lock();
            if (side == Sides.Source)
            {
                available = automaticLibrary.CanParse(language);
            }
            if (side == Sides.Target)
            {
                available = automaticLibrary.CanGenerate(language);
            }
            library.Unlock();

            return available;
        }

        public List<Supplements> ActiveSupplements
        {
            get { return activeSupplements; }
            set { activeSupplements = value; }
        }

        public int HistoryItems
        {
            get { return automaticHistory.Count; }
        }

        /// <summary>
        /// An out-of-range index gives null rather than an exception.
        /// </summary>
        public AutomaticHistoryItem HistoryItem(int index)
        {
            if (index < 0 || index >= automaticHistory.Count)
            {
                return null;
            }

            return automaticHistory[index];
        }

        protected static int HISTORY_MAX_ITEMS = 10;

        /// <summary>
        /// Removes every existing entry that Match pairs with the item, scanning from the end so
        /// RemoveAt doesn't shift entries not yet visited, then appends the item as newest.
        /// Example: with 10 distinct entries, an eleventh unmatched item makes 11, so index 0, the
        /// oldest, is dropped. An item that matches entry 3 removes that entry first, so the count
        /// stays 10 and nothing else goes.
        /// </summary>
        internal void AddHistoryItem(AutomaticHistoryItem item)
        {
            for (int i = automaticHistory.Count - 1; i >= 0; i--)
            {
                if (automaticHistory[i].Match(item))
                {
                    automaticHistory.RemoveAt(i);
                }
            }

            automaticHistory.Add(item);

            if (automaticHistory.Count > HISTORY_MAX_ITEMS)
            {
                automaticHistory.RemoveAt(0);
            }

            OnHistoryChange();
        }

        /// <summary>
        /// Does nothing on an empty history; otherwise it hands the newest entry to HistoryLookup.
        /// </summary>
        public void LookupPreviousHistory()
        {
            if (automaticHistory.Count == 0)
            {
                return;
            }

            AutomaticHistoryItem item = automaticHistory[automaticHistory.Count - 1];

            HistoryLookup(item);
        }

        public void HistoryLookup(AutomaticHistoryItem item)
        {
            automaticHistory.Contains(item);
        }

        /// <summary>
        /// Reports only whether the rule loading worker is running.
        /// </summary>
        public bool RuleWorkerBusy()
        {
            if (initADBWorker.IsBusy)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ignored while a load is running; otherwise it starts the load and the progress timer,
        /// and the completion handler stops the timer.
        /// </summary>
        public void StartInitADBWorker()
        {
            if (RuleWorkerBusy())
            {
                return;
            }

            initADBWorker.RunWorkerAsync();

            initTimer.Start();
        }

        /// <summary>
        /// Splits input into lines at the position after periods that are followed
        /// by something that indicates the end of a sentence. That means periods in
        /// words do not snap input into lines.
        /// </summary>
        private List<string> SplitInLines(string input)
        {
            List<string> lines = new List<string>();

            char[] lineEnders = { '.', '?', '!' };
            string currentLine = "";
            while (input.Length != 0) //while there are characters
            {
                int i = input.IndexOfAny(lineEnders); //try to find a lineEnder
                // With no ender left, the whole rest is taken; i is then the last index, so that
                // line is emitted below.
                if (i == -1) //else send entire string
                {
                    i = input.Length - 1;
                }

                currentLine += input.Substring(0, i + 1);

                // A period followed by a non-space only grows currentLine. Example: for "v1.2 ok.
                // Next", "v1." is kept and input becomes "2 ok. Next". There the period has a
                // space after it, so "v1.2 ok." is emitted trimmed, and "Next", which has no
                // ender, is emitted because i was set to its last index.
                if (i == input.Length - 1 //a lineEnder is found at the end of the string
                    || input[i + 1] == ' ' //or a character that can indicate end of line
                    || input[i + 1] == '\n')
                {
                    currentLine = currentLine.Trim();
                    lines.Add(currentLine);
                    currentLine = "";
                    i++; // remove spaces and line enders from the next line
                }
                // After i++, i can be one past the last index, so the whole input is consumed
                // instead of calling Substring beyond the end. Whitespace-only input therefore
                // yields one empty line, and empty input yields none.
                if (i >= input.Length - 1)
                    input = "";
                else
                    input = input.Substring(i + 1);
            }

            return lines;
        }

        /// <summary>
        /// Progress message while loading; the counts are read from automaticLibrary while the load
        /// still runs on the worker.
        /// </summary>
        private void initTimer_Tick(object sender, EventArgs e)
        {
            OnMessage(String.Format("Total read lines: {0}. Total read rules: {1}.", automaticLibrary.GetTotalReadLines(), automaticLibrary.GetTotalReadRules()));
        }

        /// <summary>
        /// Holds the automatic mutex for the whole unload and reload, so the translate paths that
        /// check IsLocked refuse to run meanwhile. rulesAreLoaded is cleared first and set again
        /// only by OnRulesLoaded after success, and any exception reaches the completion handler as
        /// e.Error.
        /// </summary>
        private void initADBWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Lock();
            rulesAreLoaded = false;
            try
            {
                OnMessage("Unloading current rules.");
                automaticLibrary.SetBRead();
                automaticLibrary.UnloadRules();

                automaticLibrary.LoadRulesADB();
            }
            finally
            {
                Unlock();
            }
        }

        /// <summary>
        /// Stops the progress timer in every case. Only an error of exactly ApplicationException
        /// gets the failure message with the rule count, and every error is then passed to
        /// SendError. On success the count is reported and OnRulesLoaded decides whether
        /// RulesLoaded fires.
        /// </summary>
        private void initADBWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            initTimer.Stop();

            if (e.Error != null)
            {
                if (e.Error.GetType() == Type.GetType("System.ApplicationException"))
                {
                    OnMessage(String.Format("Loading grammar failed. Total read rules: {0}.", automaticLibrary.GetTotalReadRules()));
                }
                OnError(e.Error);
            }
            else
            {
                OnMessage(String.Format("Loading grammar completed. Total read rules: {0}.", automaticLibrary.GetTotalReadRules()));
                OnRulesLoaded();
            }
        }

        /// <summary>
        /// Result is set before the wait; the completion handler reads it only after a run that was
        /// neither cancelled nor failed. The loop polls every 100 ms and stops early on
        /// cancellation. Because the IsLocked check and the Lock that follows are separate steps,
        /// Lock can still block.
        /// </summary>
        private void sendDefaultTranslationsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e == null)
            {
                OnMessage("Can't send default translations.");
                return;
            }

            BackgroundWorker worker = (BackgroundWorker)sender;
            SendDefaultTranslationsWorkerArguments sdtwa = (SendDefaultTranslationsWorkerArguments)e.Argument;

            e.Result = sdtwa;

            while (IsLocked())
            {
                Thread.Sleep(100);
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }

            Lock();
            try
            {
                OnMessage("Update default translations list...");
                automaticLibrary.SetDefaultTranslations(sdtwa.automaticDefaultTranslations);
            }
            finally
            {
                Unlock();
            }
        }

        /// <summary>
        /// The full list to send, and the single changed entry that decides what gets retranslated
        /// afterwards; null means every sentence.
        /// </summary>
        private class SendDefaultTranslationsWorkerArguments
        {
            internal AutomaticDefaultTranslations automaticDefaultTranslations;
            internal AutomaticDefaultTranslation changedTranslation;
        }

        /// <summary>
        /// The next waiting send is started first. A cancelled send does not retranslate, and a
        /// failed one reports its error. Otherwise only sentences affected by the changed
        /// translation are requeued, or all of them when it is null.
        /// </summary>
        private void sendDefaultTranslationsWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (toSend.Count > 0)
            {
                // Starting the next send before the cancelled and error checks means the remaining
                // queued sends run whatever this run's outcome was.
                sendDefaultTranslationsWorker.RunWorkerAsync(toSend[0]);
                toSend.RemoveAt(0);
            }

            if (e.Cancelled)
            {
                return;
            }

            if (e.Error != null)
            {
                OnError(e.Error);
                return;
            }

            SendDefaultTranslationsWorkerArguments sdtwa = (SendDefaultTranslationsWorkerArguments)e.Result;

            // RetranslateAll only queues jobs, and they run after this handler through the
            // translate chain.
            RetranslateAll(sdtwa.changedTranslation);
        }

        /// <summary>
        /// One line of input; a plain string becomes a LayoutString with null as its second
        /// argument.
        /// </summary>
        private class TranslateWorkerArguments
        {
            internal LayoutString input;

            internal TranslateWorkerArguments(string i)
            {
                input = new LayoutString(i, null);
            }

            internal TranslateWorkerArguments(LayoutString i)
            {
                input = i;
            }
        }

        /// <summary>
        /// Runs one queued line. If the mutex is held, for example while rules load, the line is
        /// dropped with a message instead of waited for. The sentence is built outside the mutex,
        /// translated while holding the automatic mutex and then the library lock, and only then
        /// added to currentText and the grid, so a null sentence adds no row.
        /// </summary>
        private void translateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e == null)
            {
                OnMessage("Can't translate.");
                return;
            }

            if (IsLocked())
            {
                OnMessage("Can't translate.");
                return;
            }

            TranslateWorkerArguments twa = (TranslateWorkerArguments)e.Argument;

            OnMessage("Translating...");

            Sentence sentence = automaticLibrary.CreateSentence(twa.input, SourceLanguage, TargetLanguage, ActiveSupplements);

            if (sentence == null)
            {
                OnMessage("Empty sentence.");
                return;
            }

            this.Lock();
            try
            {
                // Each worker that takes both locks takes the automatic mutex first and the
                // library lock second, and releases them in reverse order.
                library.Lock();
                library.NextLookupNumber();
                sentence.Translate();
            }
            finally
            {
                library.Unlock();
                Unlock();
            }

            if (currentText == null)
            {
                currentText = new List<Sentence>();
            }

            currentText.Add(sentence);

            if (currentTotalGrid == null)
            {
                currentTotalGrid = new AutomaticGridContentData();
            }

            // The grid row is added under the library lock but outside the automatic mutex.
            library.Lock();
            int sentenceNr = AddToGrid(sentence);
            library.Unlock();

            // Example: a 25-character input is cut to its first 19 characters plus "...", 22 in
            // all; inputs of up to 20 characters are shown whole.
            string inputString = twa.input.str;

            if (inputString.Length > 20)
            {
                inputString = inputString.Substring(0, 19);
                inputString += "...";
            }
            OnMessage(String.Format("Translated sentence: \"{0}\"", inputString));

            // Raised on the worker thread with the new row index.
            OnGridChange(sentenceNr);
        }

        /// <summary>
        /// Appends one source row and one target row built from the sentence data, keeping both
        /// line lists the same length. It returns the new row index, which equals the sentence's
        /// index in currentText when it is called right after the sentence was appended there.
        /// </summary>
        private int AddToGrid(Sentence sentence)
        {
            AutomaticSentenceData asd = sentence.CreateSentenceData();

            List<AutomaticWordData> awd1 = asd.Source;
            int lang1 = asd.SourceLang;

            AutomaticLineData ald1 = new AutomaticLineData(asd.SourceRemarks, awd1, lang1);
            currentTotalGrid.sourceLines.Add(ald1);

            List<AutomaticWordData> awd2 = asd.Target;
            int lang2 = asd.TargetLang;

            AutomaticLineData ald2 = new AutomaticLineData(asd.TargetRemarks, awd2, lang2);
            currentTotalGrid.targetLines.Add(ald2);

            return currentTotalGrid.sourceLines.Count - 1;
        }

        /// <summary>
        /// Finds the sentence by reference in currentText, which must be non-null here, and
        /// replaces both grid rows at that index. A sentence not in the list gets new rows appended
        /// instead and is not added to currentText.
        /// </summary>
        private int ChangeInGrid(Sentence sentence)
        {
            int i = 0;
            for (; i < currentText.Count; i++)
            {
                if (currentText[i] == sentence)
                {
                    break;
                }
            }

            if (i == currentText.Count)
            {
                return AddToGrid(sentence);
            }

            AutomaticSentenceData asd = sentence.CreateSentenceData();

            List<AutomaticWordData> awd1 = asd.Source;
            int lang1 = asd.SourceLang;

            AutomaticLineData ald1 = new AutomaticLineData(asd.SourceRemarks, awd1, lang1);
            currentTotalGrid.sourceLines[i] = ald1;

            List<AutomaticWordData> awd2 = asd.Target;
            int lang2 = asd.TargetLang;

            AutomaticLineData ald2 = new AutomaticLineData(asd.TargetRemarks, awd2, lang2);
            currentTotalGrid.targetLines[i] = ald2;

            return i;
        }

        /// <summary>
        /// tsr defaults to BEST; RetranslateAll sets the default translation's TSR, and
        /// ReGenerateAll keeps BEST.
        /// </summary>
        private class ReTranslateWorkerArguments
        {
            internal Sentence sentence;
            internal TranslationSelectResult tsr = TranslationSelectResult.BEST;
        }

        /// <summary>
        /// Retranslates an existing sentence and then replaces its grid rows. Unlike
        /// translateWorker, it doesn't check IsLocked and waits on the mutex instead.
        /// </summary>
        private void reTranslateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            ReTranslateWorkerArguments rtwa = (ReTranslateWorkerArguments)e.Argument;
            Sentence sentence = rtwa.sentence;
            TranslationSelectResult tsr = rtwa.tsr;

            Lock();
            try
            {
                library.Lock();
                sentence.Retranslate(tsr);
            }
            finally
            {
                library.Unlock();
                Unlock();
            }

            library.Lock();
            int sentenceNr = ChangeInGrid(sentence);
            library.Unlock();

            OnGridChange(sentenceNr);
        }

        private class ReTranslateWithSelectionWorkerArguments
        {
            internal Sentence sentence;
            internal ReTranslateWithSelectionArguments reTranslateArguments;
        }

        /// <summary>
        /// Applies the user's choice to the sentence under the automatic mutex. When CanRetranslate
        /// is false, the early return still releases the mutex through finally, but no row changes
        /// and GridChanged is not raised. Otherwise it retranslates with the arguments' result,
        /// also holding the library lock.
        /// </summary>
        private void reTranslateWithSelectionWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            ReTranslateWithSelectionWorkerArguments rtwswa = (ReTranslateWithSelectionWorkerArguments)e.Argument;
            ReTranslateWithSelectionArguments rtws = rtwswa.reTranslateArguments;
            Sentence sentence = rtwswa.sentence;

            Lock();
            try
            {
                sentence.SelectTranslation(rtws);

                if (!rtws.CanRetranslate())
                {
                    return;
                }

                library.Lock();
                try
                {
                    sentence.Retranslate(rtws.GetResult());
                }
                finally
                {
                    library.Unlock();
                }
            }
            finally
            {
                Unlock();
            }

            library.Lock();
            int sentenceNr = ChangeInGrid(sentence);
            library.Unlock();

            OnGridChange(sentenceNr);
        }

        /// <summary>
        /// Holds only the sentence; the filter is already stored on the sentence, for example by
        /// FilterIdiom in BreakIdiom.
        /// </summary>
        private class ReTranslateWithFilterWorkerArguments
        {
            internal Sentence sentence;

            internal ReTranslateWithFilterWorkerArguments(Sentence s)
            {
                sentence = s;
            }
        }

        /// <summary>
        /// Retranslates with FILTERED, using the filters already stored on the sentence, and then
        /// replaces its grid rows.
        /// </summary>
        private void reTranslateWithFilterWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            ReTranslateWithFilterWorkerArguments rtwfw = (ReTranslateWithFilterWorkerArguments)e.Argument;

            Sentence sentence = rtwfw.sentence;

            Lock();
            try
            {
                library.Lock();
                sentence.Retranslate(TranslationSelectResult.FILTERED);
            }
            finally
            {
                library.Unlock();
                Unlock();
            }

            library.Lock();
            int sentenceNr = ChangeInGrid(sentence);
            library.Unlock();

            OnGridChange(sentenceNr);
        }

        /// <summary>
        /// Shared by all four translate workers. After an error is reported the chain goes on with
        /// the next job, so the queue still drains and the translating flag is cleared.
        /// </summary>
        private void translateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                TranslateBackgroundError(e);
                OnTranslateNext();
            }
            else
            {
                OnTranslateNext();
            }
        }

        /// <summary>
        /// Only an error of exactly ApplicationException, not a subclass, adds the generic failure
        /// message; the exception always goes on to SendError.
        /// </summary>
        private void TranslateBackgroundError(RunWorkerCompletedEventArgs e)
        {
            if (e.Error.GetType() == Type.GetType("System.ApplicationException"))
            {
                OnMessage("Translation failed.");
            }

            OnError(e.Error);
        }

        /// <summary>
        /// Records the message before raising SendMessage, so LastMessage holds it even with no
        /// handler attached. It is also called from worker threads, so handlers may run off the UI
        /// thread.
        /// </summary>
        private void OnMessage(string message)
        {
            lastMessage = message;

            if (SendMessage != null)
            {
                SendMessage(message);
            }
        }

        private void OnError(Exception e)
        {
            if (SendError != null)
            {
                SendError(e);
            }
        }

        private void OnHistoryChange()
        {
            if (HistoryChange != null)
            {
                HistoryChange();
            }
        }

        private void OnGridChange(int sentenceNr)
        {
            if (GridChanged != null)
            {
                GridChanged(sentenceNr);
            }
        }

        private void OnTranslationsFinished()
        {
            if (TranslationsFinished != null)
            {
                TranslationsFinished();
            }
        }

        /// <summary>
        /// Sets rulesAreLoaded and raises RulesLoaded only when automaticLibrary reports rules
        /// present and no load is running; otherwise the flag stays false from the start of the
        /// load.
        /// </summary>
        private void OnRulesLoaded()
        {
            if (automaticLibrary.RulesPresent() && !RuleWorkerBusy())
            {
                rulesAreLoaded = true;
                if (RulesLoaded != null)
                {
                    RulesLoaded();
                }
            }
        }

        private void OnAutomaticMutexStateChanged(bool locked)
        {
            if (AutomaticMutexStateChanged != null)
            {
                AutomaticMutexStateChanged(locked);
            }
        }

        /// <summary>
        /// Under lockThis it does nothing unless a chain is active, ends the chain with
        /// TranslationsFinished when the queue is empty, or takes the oldest job; the worker starts
        /// outside the lock. Example: three queued lines run as three successive translateWorker
        /// runs, each completion calling here, and the fourth call finds the queue empty and
        /// finishes.
        /// </summary>
        private void OnTranslateNext()
        {
            object toTrans = null;
            lock (lockThis)
            {
                if (!translating)
                {
                    return;
                }

                if (toTranslate.Count == 0)
                {
                    translating = false;
                    OnTranslationsFinished();
                    return;
                }

                toTrans = toTranslate[0];
                toTranslate.RemoveAt(0);
            }

            // Dispatch is by exact type, so each job kind goes to its own worker; an unrecognised
            // type gets a message and starts no worker.
            if (toTrans.GetType() == typeof(TranslateWorkerArguments))
            {
                translateWorker.RunWorkerAsync(toTrans);
            }
            else if (toTrans.GetType() == typeof(ReTranslateWithFilterWorkerArguments))
            {
                reTranslateWithFilterWorker.RunWorkerAsync(toTrans);
            }
            else if (toTrans.GetType() == typeof(ReTranslateWorkerArguments))
            {
                reTranslateWorker.RunWorkerAsync(toTrans);
            }
            else if (toTrans.GetType() == typeof(ReTranslateWithSelectionWorkerArguments))
            {
                reTranslateWithSelectionWorker.RunWorkerAsync(toTrans);
            }
            else
            {
                OnMessage("Translation failed.");
            }
        }

        /// <summary>
        /// Starts a chain only when none is running; while one runs, newly queued jobs are picked
        /// up by later completions.
        /// </summary>
        private void OnTranslate()
        {
            lock (lockThis)
            {
                if (translating)
                {
                    return;
                }
                translating = true;
            }
            OnTranslateNext();
        }

        public AutomaticGridContentData Grid
        {
            get { return currentTotalGrid; }
        }

        public bool Translating
        {
            get { return translating; }
        }

        public string LastMessage
        {
            get { return lastMessage; }
        }

        public bool RulesAreLoaded
        {
            get { return rulesAreLoaded; }
        }

        /// <summary>
        /// sentenceNr must be a valid index into the current text; currentText is null before the
        /// first translation and after Clear.
        /// </summary>
        public Sentence GetSentence(int sentenceNr)
        {
            return currentText[sentenceNr];
        }

        /// <summary>
        /// Disposes every sentence and drops both the list and the grid, so the next translation
        /// recreates them and row numbering starts again at 0.
        /// </summary>
        public void Clear()
        {
            if (currentText != null)
            {
                for (int i = 0; i < currentText.Count; i++)
                {
                    currentText[i].Dispose();
                }
                currentText.Clear();
                currentText = null;
            }

            if (currentTotalGrid != null)
            {
                currentTotalGrid.Clear();
                currentTotalGrid = null;
            }

            OnMessage("All translations cleared.");
        }

        /// <summary>
        /// Splits the text at sentence ends and queues one job per line; it is refused with a
        /// message while the mutex is held.
        /// </summary>
        public void Translate(string str)
        {
            if (IsLocked())
            {
                OnMessage("Can't translate.");
                return;
            }

            List<string> list = SplitInLines(str);

            Translate(list.ToArray());
        }

        /// <summary>
        /// A refusal or empty input also raises TranslationsFinished, even though no chain was
        /// started.
        /// </summary>
        public void Translate(string[] lines)
        {
            if (IsLocked())
            {
                OnMessage("Can't translate.");
                OnTranslationsFinished();
                return;
            }

            if (lines == null || lines.Length == 0)
            {
                OnMessage("Nothing to translate.");
                OnTranslationsFinished();
                return;
            }

            foreach (string line in lines)
            {
                toTranslate.Add(new TranslateWorkerArguments(line));
            }
            OnTranslate();
        }

        public void Translate(LayoutString[] sentences)
        {
            if (IsLocked())
            {
                OnMessage("Can't translate.");
                OnTranslationsFinished();
                return;
            }

            if (sentences == null || sentences.Length == 0)
            {
                OnMessage("Nothing to translate.");
                OnTranslationsFinished();
                return;
            }

            foreach (LayoutString ls in sentences)
            {
                toTranslate.Add(new TranslateWorkerArguments(ls));
            }
            OnTranslate();
        }

        /// <summary>
        /// Queues the job without checking IsLocked, so the worker waits on the mutex; sentenceNr
        /// must index currentText.
        /// </summary>
        public void RetranslateWithSelection(int sentenceNr, AutomaticSegment currentSegment, int conceptID, int focusNr)
        {
            OnMessage("Retranslate sentence " + sentenceNr + " with selection...");

            ReTranslateWithSelectionWorkerArguments rtwswa = new ReTranslateWithSelectionWorkerArguments();
            rtwswa.sentence = currentText[sentenceNr];
            rtwswa.reTranslateArguments = new ReTranslateWithSelectionArguments(currentSegment, conceptID, focusNr);
            
            toTranslate.Add(rtwswa);

            OnTranslate();
        }

        public void RetranslateWithFilter(int sentenceNr)
        {
            OnMessage("Retranslate sentence " + sentenceNr + " with filter...");
            Sentence sentence = currentText[sentenceNr];
            toTranslate.Add(new ReTranslateWithFilterWorkerArguments(sentence));

            OnTranslate();
        }

        /// <summary>
        /// The idiom filter is added to the sentence at once on the calling thread, and the queued
        /// filtered retranslation then uses it.
        /// </summary>
        public void BreakIdiom(int sentenceNr, int conceptID)
        {
            OnMessage("Retranslate sentence " + sentenceNr + " without using idiom...");
            Sentence sentence = currentText[sentenceNr];

            sentence.FilterIdiom(conceptID);

            toTranslate.Add(new ReTranslateWithFilterWorkerArguments(sentence));
            OnTranslate();
        }

        /// <summary>
        /// With null, every sentence is requeued at BEST. With a translation, only sentences for
        /// which UsesTranslationFilter returns true are requeued: their filters for its TSR are
        /// removed and they are retranslated with that TSR. Nothing happens before the first
        /// translation.
        /// </summary>
        public void RetranslateAll(AutomaticDefaultTranslation defaultTranslation)
        {
            if (currentText == null)
            {
                return;
            }

            OnMessage("Retranslate all sentences with default translation...");

            foreach (Sentence sentence in currentText)
            {
                if (defaultTranslation != null //if null retranslate everything
                    && !sentence.UsesTranslationFilter(defaultTranslation)) //if filter already in use skip sentence
                {
                    continue;
                }

                ReTranslateWorkerArguments rtwa = new ReTranslateWorkerArguments();

                rtwa.sentence = sentence;

                if (defaultTranslation != null)
                {
                    sentence.RemoveTranslationFilters(defaultTranslation.TSR);
                    rtwa.tsr = defaultTranslation.TSR;
                }

                toTranslate.Add(rtwa);
            }

            OnTranslate();
        }

        /// <summary>
        /// Switches each sentence to the current target language and requeues, at BEST, only those
        /// for which SetTargetLanguage returns true.
        /// </summary>
        public void ReGenerateAll()
        {
            if (currentText == null)
            {
                return;
            }

            OnMessage("Re-generate all sentences...");

            foreach (Sentence sentence in currentText)
            {
                if (!sentence.SetTargetLanguage(TargetLanguage))
                {
                    continue;
                }

                ReTranslateWorkerArguments rtwa = new ReTranslateWorkerArguments(); //default = BEST

                rtwa.sentence = sentence;

                toTranslate.Add(rtwa);
            }
            OnTranslate();
        }

        /// <summary>
        /// Each send later replaces the library's default translations under the mutex and then
        /// triggers RetranslateAll for the changed entry.
        /// </summary>
        public void SendList(AutomaticDefaultTranslations automaticDefaultTranslations, AutomaticDefaultTranslation changedTranslation)
        {
            SendDefaultTranslationsWorkerArguments sdtwa = new SendDefaultTranslationsWorkerArguments();
            sdtwa.automaticDefaultTranslations = automaticDefaultTranslations;
            sdtwa.changedTranslation = changedTranslation;

            // A send still running (or waiting for the lock) goes first; its completion starts
            // this one.
            if (sendDefaultTranslationsWorker.IsBusy)
            {
                toSend.Add(sdtwa);
                return;
            }
            sendDefaultTranslationsWorker.RunWorkerAsync(sdtwa);
        }

        /// <summary>
        /// Runs on its own thread: it creates the mutex owned, releases it at once and sets
        /// isLocked false, which ends the constructor's wait. It then idles so the thread lives
        /// until Dispose aborts it.
        /// </summary>
        private void AutomaticMutexThreadProc()
        {
            automaticMutex = new Mutex(true); //we initialise a locked mutex
            automaticMutex.ReleaseMutex(); //we release it (nothing wrong with having this safety because it doesn't compromise the mutex state)
            isLocked = false; //we record the new status
            while (true)
            {
                Thread.Sleep(1000); //would have preferered Thread.Join
            }
        }

        /// <summary>
        /// Blocks until the mutex is free, then records and announces the locked state; the same
        /// thread must later call Unlock.
        /// </summary>
        private void Lock() //waits until lock can be obtained
        {
            automaticMutex.WaitOne(); //we lock the mutex
            isLocked = true; //we record the new status
            OnAutomaticMutexStateChanged(isLocked);
        }

        /// <summary>
        /// Reads the flag without taking the mutex, so the state can change right after it is read.
        /// </summary>
        public bool IsLocked()
        {
            return isLocked;
        }

        private void Unlock() //ignores locking status and releases the lock
        {
            isLocked = false; //we record the new status first to make sure it's always right
            OnAutomaticMutexStateChanged(isLocked);
            automaticMutex.ReleaseMutex(); //we release the mutex
        }

        /// <summary>
        /// Empties only the pending queue, and a running worker finishes. Its completion then finds
        /// the queue empty, clears translating and raises TranslationsFinished. Nothing happens
        /// when no chain runs or nothing is pending.
        /// </summary>
        internal void StopTranslating()
        {
            lock (lockThis)
            {
                if (!translating || toTranslate.Count == 0)
                {
                    return;
                }

                toTranslate.Clear();

                OnMessage("Translation(s) aborting.");
            }
        }
        #endregion
    }

}
