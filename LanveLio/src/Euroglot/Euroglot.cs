/*
 * Holds program-wide state in static fields and drives startup. LoadConfig creates the settings,
 * InitLibrary builds the dictionary library and runs RefreshRegistration, and InitAutomaticLibrary
 * then builds the automatic objects on that library, so the three must run in this order. Status
 * text goes to a splash form that runs its own message loop on a separate thread and may be
 * absent, so every update checks it for null first. Server license checks are queued in
 * pendingChecks and run one at a time on a BackgroundWorker, whose completion handler starts the
 * next check or, once the queue is empty, sets checkedLicensesOnServer. The remaining methods open
 * the about, license, purchase and help dialogs and turn exceptions into error boxes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

using LanveLio.Euroglot.Types;

namespace LanveLio.Euroglot
{
	internal static class Euroglot
	{
		/// <summary>
		/// Created by LoadConfig and null before it; InitLibrary, RefreshRegistration,
		/// CheckLanguages and ShowHelp read it without a null check.
		/// </summary>
		public static Properties.Settings Configuration = null;
		public static SendToInternet InternetLinks = null;

		/// <summary>
		/// Created by InitLibrary; GetResource returns the "&lt;ERROR&gt;" marker while it is null,
		/// but most other members call it directly.
		/// </summary>
		public static EuroglotLib Library = null;
		public static Automatic.AutomaticLib automaticLibrary = null;
		public static Automatic.AutomaticCode automaticCode = null;
		public static Registration Reg = null;

		/// <summary>
		/// Set by RunMainForm; until then license-change notifications are skipped, and afterwards
		/// they go through Invoke when raised off the form's thread.
		/// </summary>
		private static MainFormBase mainForm = null;

		/// <summary>
		/// Index order matches GetLanguageInt results and the help files in ShowHelp;
		/// UpdateLanguageCaptions swaps in six localized captions, dropping the trailing "None"
		/// entry.
		/// </summary>
		private static string[] languageCaptions = 
		{ "Dutch", "English", "French", "German", "Spanish", "Italian", "None" };

		/// <summary>
		/// Expiry-notice threshold in RefreshRegistration; a lower stored ShowExpiresDays is reset
		/// to it when the license has more days left than this.
		/// </summary>
		private static int DEFAULT_EXPIRES_NOTIFICATION_DAYS = 62;

		private static ThreadStart splashScreenThreadDelegate;
		private static Thread splashScreenThread;

		/// <summary>
		/// Non-null while a server check runs; CheckLicensesOnServer treats it as the busy flag and
		/// only queues while it is set.
		/// </summary>
		private static BackgroundWorker checkLicensesOnServerWorker = null;
		/// <summary>
		/// Cleared by every new request and set only when a check completes without error and finds
		/// the queue empty; RefreshRegistration polls it.
		/// </summary>
		private static bool checkedLicensesOnServer = false;
		/// <summary>
		/// FIFO of requests waiting for the worker; index 0 is always the next one started.
		/// </summary>
		private static List<CheckLicensesOnServerArguments> pendingChecks = new List<CheckLicensesOnServerArguments>();
		/// <summary>
		/// One object travels through the worker: successMessage goes in as the argument, result
		/// comes back in e.Result.
		/// </summary>
		internal class CheckLicensesOnServerArguments
		{
			internal bool successMessage;
			internal bool result;
		}

		public static string ProgramName
		{
			get { return EuroglotMain.ProgramName; }
		}

		public static string ProgramNameShort
		{
			get { return EuroglotMain.ProgramNameShort; }
		}

		/// <summary>
		/// Returns the text after the last backslash, e.g. C:\dicts\nl.dic gives nl.dic; with no
		/// backslash LastIndexOf gives -1 and Substring(0) returns the whole string.
		/// </summary>
		internal static string GetFileName(string dictPathName)
		{
			int lastSlashPos = dictPathName.LastIndexOf("\\");
			return dictPathName.Substring(lastSlashPos + 1);

		}

		internal static string GetResource(string label)
		{
			if (Library != null)
			{
				return Library.GetResource(label);
			}

			return "<ERROR>";
		}

		/// <summary>
		/// Opens the site for reading and closes the stream at once; any exception, whatever its
		/// cause, gives false.
		/// </summary>
		internal static bool WebsiteConnectionPossible()
		{
			try 
			{
				using (WebClient client = new WebClient())
				{
					using (client.OpenRead("http://www.vendor.example")) 
					{
						return true;
					}
				}
			}
			catch 
			{
				return false;
			}
		}

		/// <summary>
		/// Needs Configuration from LoadConfig. Builds Library from a challenge-response value,
		/// loads resources and throws ResourceNotAvailableException when "overzicht" yields the
		/// marker; Reg is created before RefreshRegistration because that method calls
		/// Reg.FillCodes, and languages and supplements are checked only once licenses are in.
		/// </summary>
		internal static void InitLibrary()
		{
			if (splashScreen != null)
			{
				splashScreen.UpdateStatusLabel("Initializing dictionaries library...");
			}

			#region FLEXnet register

			// The library's challenge is answered by ChallengeResponse.Generate, and the answer
			// goes to the EuroglotLib constructor with the product version.
			int ch = EuroglotLib.Challenge();
			int rp = ChallengeResponse.Generate(ch);
			Library = new EuroglotLib(rp, Application.ProductVersion);

			Library.SetPath(Application.StartupPath);

			Library.LoadResource(Application.StartupPath + "\\");

			//dwz: Omdat de overview (classes.dbf en wbklang.dbf) het orginele Word-
			//document bevat, zonder diakrieten etc. en ook zeker altijd aanwezig
			//moet zijn; wordt het resource-bestand (*.rsc), en daarmee de overview
			//gecontrolleerd op aanwezigheid.

			string a = Library.GetResource("overzicht");
			if (a == "<ERROR>")
			{
				throw new ResourceNotAvailableException();
			}
			Library.ScreenLanguage = Configuration.ScreenLanguage;

			Reg = Registration.Instance();

			RefreshRegistration();

			if (splashScreen != null)
			{
				splashScreen.UpdateStatusLabel("Checking basic languages...");
			}

			CheckLanguages();

			if (splashScreen != null)
			{
				splashScreen.UpdateStatusLabel("Loading additional dictionaries...");
			}

			Library.LoadAllSupplements();

			#endregion
		}

		internal static void ExitLibrary()
		{
			if (Library != null)
			{
				Library.Dispose();
			}
		}

		#region Automatic

		/// <summary>
		/// Requires Library. If AutomaticLib's constructor throws ApplicationException, the error
		/// is shown and the method returns with automaticLibrary and automaticCode still null;
		/// other exception types reach the caller.
		/// </summary>
		internal static void InitAutomaticLibrary()
		{
			if (splashScreen != null)
			{
				splashScreen.UpdateStatusLabel("Initializing automatic library...");
			}

			try
			{
				automaticLibrary = new Automatic.AutomaticLib(Library);
			}
			catch (ApplicationException ex)
			{
				ShowError(string.Format("Unable to initialize Automatic library: {0}", ex.ToString()));
				return;
			}

			Library.LoadSupplement(Types.Supplements.Automatic);

			automaticLibrary.SetCGPath(Application.StartupPath);

			automaticCode = new Automatic.AutomaticCode(Library, automaticLibrary);

			// Subscribed before StartInitADBWorker so the handler is in place before the worker
			// starts.
			automaticCode.SendError += new Automatic.AutomaticCode.AutomaticCodeErrorHandler(AutomaticCode_ErrorReceived);

			automaticCode.StartInitADBWorker();
		}

		/// <summary>
		/// Each object is disposed only if it exists, so this can run after a failed
		/// InitAutomaticLibrary.
		/// </summary>
		internal static void ExitAutomaticLibrary()
		{
			if (automaticCode != null)
			{
				automaticCode.Dispose();
			}
			if (automaticLibrary != null)
			{
				automaticLibrary.Dispose();
			}
		}

		#endregion

		/// <summary>
		/// On NoLanguagesException it would fetch licenses, refresh and retry recursively; because
		/// GetNewLicenses returns false, the exception goes on to the caller, and
		/// HandleMainException shows nothing for it.
		/// </summary>
		internal static void CheckLanguages()
		{
			try
			{
				Library.SetSafeSourceLanguage(Configuration.SourceLanguage);
				Library.SetSafeTargetLanguage(Configuration.TargetLanguage);
			}
			catch (Types.NoLanguagesException nolangex)
			{
				// If no licenses are found, we try to get a new one.
				if (GetNewLicenses())
				{
					RefreshRegistration();
					CheckLanguages();
				}
				else
				{
					// couldn't obtain a license, so we continue with normal processeing.
					throw nolangex;
				}
			}
		}

		/// <summary>
		/// Needs automaticCode, so it can only follow a successful InitAutomaticLibrary.
		/// </summary>
		internal static void CheckAutomaticLanguages()
		{
			try
			{
				automaticCode.SetSafeSourceLanguage(Configuration.AutomaticSourceLanguage);
				automaticCode.SetSafeTargetLanguage(Configuration.AutomaticTargetLanguage);
			}
			catch (Types.NoLanguagesException nolangex)
			{
				throw nolangex;
			}
		}

		public static List<string> LanguageCaptions
		{
			get { return new List<string>(languageCaptions); }
		}

		/// <summary>
		/// Drops the first character of each resource with Substring(1), so an empty resource
		/// throws ArgumentOutOfRangeException; entries follow the order of the default captions.
		/// </summary>
		private static string[] GetLanguageCaptions()
		{
			return new string[] { Library.GetResource("nederlands").Substring(1),
									Library.GetResource("engels").Substring(1),
									Library.GetResource("frans").Substring(1),
									Library.GetResource("duits").Substring(1),
									Library.GetResource("spaans").Substring(1),
									Library.GetResource("italiaans").Substring(1)};
		}

		public static void UpdateLanguageCaptions()
		{
			languageCaptions = GetLanguageCaptions();
		}

		/// <summary>
		/// Linear search with culture-sensitive CompareTo; with the default captions "German" gives
		/// 3, "None" gives 6 and an unknown caption gives -1.
		/// </summary>
		internal static int GetLanguageInt(string lang)
		{
			for (int i = 0; i < languageCaptions.Length; i++)
				if (languageCaptions[i].CompareTo(lang) == 0)
					return i;

			return -1;
		}

		/// <summary>
		/// Must run before InitLibrary. A ScreenLanguage of -1 is replaced by
		/// Generic.GuessScreenLanguage, and ShowHelp later uses that value as an array index.
		/// </summary>
		internal static void LoadConfig()
		{
			if (splashScreen != null)
			{
				splashScreen.UpdateStatusLabel("Loading configuration...");
			}

			Configuration = new Properties.Settings();

			InternetLinks = new SendToInternet();

			if (Configuration.ScreenLanguage == -1)
			{
				Configuration.ScreenLanguage = Generic.GuessScreenLanguage();
			}
		}

		internal static string LicenseeName()
		{
			if (Reg != null && Reg.LicenseeName != null)
				return Reg.LicenseeName;
			else
				return "";
		}

		/// <summary>
		/// Always false, so CheckLanguages never takes its retry branch.
		/// </summary>
		internal static bool GetNewLicenses()
		{
			return false;
		}

		/// <summary>
		/// Example: request A while idle starts at once; B during A only waits in the queue; A's
		/// completion starts B; B's completion finds the queue empty and sets
		/// checkedLicensesOnServer.
		/// </summary>
		internal static void CheckLicensesOnServer(bool successMessage)
		{
			CheckLicensesOnServerArguments args = new CheckLicensesOnServerArguments();
			args.successMessage = successMessage;
			pendingChecks.Add(args);
			checkedLicensesOnServer = false;
			if (checkLicensesOnServerWorker != null)
			{
				return;
			}

			// The oldest entry, not always the one just added, because a check that ends in error
			// leaves earlier requests queued.
			args = pendingChecks[0];

			pendingChecks.RemoveAt(0);

			ExecuteCheckLicensesOnServerWorker(args);
		}

		/// <summary>
		/// The field is assigned before RunWorkerAsync, so a CheckLicensesOnServer call in between
		/// sees the worker as busy and queues.
		/// </summary>
		internal static void ExecuteCheckLicensesOnServerWorker(CheckLicensesOnServerArguments args)
		{
			checkLicensesOnServerWorker = new BackgroundWorker();

			checkLicensesOnServerWorker = new BackgroundWorker();
			checkLicensesOnServerWorker.WorkerSupportsCancellation = false;
			checkLicensesOnServerWorker.DoWork += new DoWorkEventHandler(checkLicensesOnServerWorker_DoWork);
			checkLicensesOnServerWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(checkLicensesOnServerWorker_RunWorkerCompleted);

			checkLicensesOnServerWorker.RunWorkerAsync(args);
		}

		/// <summary>
		/// Runs on a thread-pool thread, so Library is called off the UI thread here.
		/// </summary>
		private static void checkLicensesOnServerWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			CheckLicensesOnServerArguments args = (CheckLicensesOnServerArguments)e.Argument;

			args.result = Library.CheckLicensesOnServer();
			if (args.result)
			{
				Library.ReloadLicenses();
			}

			e.Result = args;
		}

		/// <summary>
		/// On error it clears the worker and returns before the queue step, so
		/// checkedLicensesOnServer stays false and queued requests wait for the next
		/// CheckLicensesOnServer call; if TranslateBackgroundError rethrows, the field is not
		/// cleared.
		/// </summary>
		private static void checkLicensesOnServerWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				// FlexNet Exceptions caught here get noticed as ApplicationExceptions
				// Those are presented a messagebox. Others are thrown up, so that the program can abort.
				// For instance: localhost not resolvable.
				TranslateBackgroundError(e, null);
				checkLicensesOnServerWorker = null;
				return;
			}
			else if (e.Result != null)
			{
				CheckLicensesOnServerArguments args = (CheckLicensesOnServerArguments)e.Result;

				if (args.result)
				{
					// New codes are loaded into Reg, then the main form is told on its own thread.
					Reg.FillCodes();
					if (mainForm != null)
					{
						if (mainForm.InvokeRequired)
							mainForm.Invoke((MethodInvoker)delegate { mainForm.LicensesChanged(); });
						else
							mainForm.LicensesChanged();
					}
				}

				// When requested, either outcome is reported; the caption comes from the
				// "verkrijglicenties" resource.
				if (args.successMessage)
				{
					MessageBoxButtons btns = MessageBoxButtons.OK;
					string caption = GetResource("verkrijglicenties");
					string message = "Euroglot fetched new licenses.";
					if (!args.result)
						message = "Euroglot fetched no new licenses.";

					MessageBox.Show(message, caption, btns, MessageBoxIcon.Information);
				}
			}

			checkLicensesOnServerWorker = null;

			// Don't need to re-start another matching thread.
			// One thread will check all pending requests. These do not require additional work.
			if (pendingChecks.Count == 0)
			{
				checkedLicensesOnServer = true;
			}
			else
			{
				CheckLicensesOnServerArguments args = pendingChecks[0];

				pendingChecks.RemoveAt(0);

				ExecuteCheckLicensesOnServerWorker(args);
			}
		}

		/// <summary>
		/// Requires Library, Reg and Configuration. It clears entries, checks out licenses, falls
		/// back to a trial when none exist, fills Reg and queues a silent server check; with still
		/// no entries a concurrent setup throws and a local one asks for an order number, then
		/// waits for the queued checks.
		/// </summary>
		internal static void RefreshRegistration()
		{
			// Get rid of all the loaded entries.
			Library.ClearEntries();

			// Set the startup time of the program in the FLEXnet client settings.
			// We later check if this startup time is at least as latest as the last recorded startup time.
			Library.SetStartupTime(Configuration.LatestStartupTime);


			// Checkout all supplements to get rid of old licenses
			if (splashScreen != null)
			{
				splashScreen.UpdateStatusLabel("Checking out licenses...");
			}
			Library.CheckoutAllLicenses();

			// If we run with no licenses, we'll activate the TrialLicense
			if (Library.GetNrOfRegEntries() == 0)
			{
				if (splashScreen != null)
				{
					splashScreen.UpdateStatusLabel("Activating trial license...");
				}
				Library.ActivateTrialLicense();
			}

			Reg.FillCodes();

			// Now do a licenseManager_Connect to get new licenses.
			if (splashScreen != null)
			{
				splashScreen.UpdateStatusLabel("Fetching licenses...");
			}
			CheckLicensesOnServer(false);

			// No licenses acquired and we're not sharing licenses over network:
			// Ask the user for a purchase number
			if (Library.GetNrOfRegEntries() == 0)
			{
				if (splashScreen != null)
				{
					splashScreen.UpdateStatusLabel("No licenses available.");
				}

				if (Library.ConfiguredForConcurrentUse())
				{
					// Shouldn't get here, anyway. If we couldn't get licences in network configuration,
					// then we thrown an exception.
					throw new Types.RegistrationException("No licenses available.");
				}
				else
				{
					ShowGetCodesForm();
				}
			}

			// If there are now new licenses fetched asynchronously, then we have to wait until they're all in.
			// The status-label will show "Fetching licenses..." until it is due.
			if (Library.GetNrOfRegEntries() == 0)
			{
				if (splashScreen != null)
				{
					splashScreen.UpdateStatusLabel("Fetching licenses...");
				}
				// Waits with a 100 ms poll until the queue drains, handling this thread's messages,
				// since RunWorkerCompleted may be posted to it.
				while (!checkedLicensesOnServer)
				{
					Application.DoEvents();
					Thread.Sleep(100);
				}
			}

			// Stored for the next run's SetStartupTime; it reaches disk only through SaveConfig.
			Configuration.LatestStartupTime = Library.GetStartupTime();

			// Show splash/aboutform if licensees near to expiration
			int days = Library.RegCodeExpires();
			// Example: threshold 30 with 90 days left resets it to 62, and 90 is neither below 7
			// nor below 62, so no notice. With 40 days and threshold 62 the notice shows; under 7
			// days it always does.
			if (Configuration.ShowExpiresDays < DEFAULT_EXPIRES_NOTIFICATION_DAYS
			&& days > DEFAULT_EXPIRES_NOTIFICATION_DAYS)
			{
				// we think the user extended a subscription, so we reset the threshold
				Configuration.ShowExpiresDays = DEFAULT_EXPIRES_NOTIFICATION_DAYS;
			}
			if (days < 7 || days < Configuration.ShowExpiresDays)
			{
				AboutForm ab = new AboutForm();

				ab.StartPosition = FormStartPosition.CenterScreen;
				ab.ShowInTaskbar = true;
				ab.TopMost = true;

				// After this modal form closes, the codes dialog and then the purchase dialog
				// follow if the form set their flags.
				ab.ShowDialog();

				if (ab.ShowLicensesForm)
				{
					ShowCodesDialog();
				}
				if (ab.ShowPurchaseForm)
				{
					ShowPurchaseDialog();
				}
			}
		}

		internal static void SaveConfig()
		{
			if (Configuration != null)
			{
				Configuration.Save();
			}
		}

		internal static int GetNrOfUsers()
		{
			return Library.GetNrOfUsers();
		}

		internal static int GetNrOfCurrentUsers()
		{
			return Library.GetNrOfCurrentUsers();
		}

		#region Splashscreen

		/// <summary>
		/// Blocks until the splash thread is alive and SplashScreen.WaitUntilShown returns.
		/// </summary>
		internal static void ShowSplashScreen()
		{
			splashScreenThreadDelegate = new ThreadStart(SplashScreenThreadProc);

			splashScreenThread = new Thread(splashScreenThreadDelegate);
			splashScreenThread.Name = "SplashScreenThread";
			splashScreenThread.Start();

			// The re-invocations in, for example, UpdateTextLabel need the SplashScreen on the screen.
			while (!splashScreenThread.IsAlive)
				System.Threading.Thread.Sleep(100);
			SplashScreen.WaitUntilShown();
		}

		/// <summary>
		/// Set by the splash thread when the form is built and reset to null after it closes.
		/// </summary>
		private static SplashScreen splashScreen = null;

		private static void SplashScreenThreadProc()
		{
			splashScreen = new SplashScreen();

			splashScreen.StartPosition = FormStartPosition.CenterScreen;
			splashScreen.ShowInTaskbar = true;
			splashScreen.TopMost = true;

			Application.Run(splashScreen);

			splashScreen = null;
		}

		/// <summary>
		/// Calls CloseIn on a new thread so the caller does not wait on it; splashScreen must still
		/// be non-null when that thread runs, or it throws NullReferenceException.
		/// </summary>
		internal static void HideSplashScreen(int ms)
		{
			ThreadStart d = delegate()
			{
				splashScreen.CloseIn(ms);
			};

			Thread t = new Thread(d);

			t.Start();
		}

		#endregion

		/// <summary>
		/// mainForm is set first, so license notifications reach it from here on; Application.Run
		/// blocks until the form closes.
		/// </summary>
		internal static void RunMainForm()
		{
			if (splashScreen != null)
			{
				splashScreen.UpdateStatusLabel("Running main form...");
			}
			mainForm = new MainFormPro();

			// Trigger the database-caching
			mainForm.PreLoad();

			Application.Run(mainForm);
		}

		internal static void ShowAboutForm()
		{
			AboutForm ab = new AboutForm();

			ab.ShowDialog();

			if (ab.ShowLicensesForm)
			{
				ShowCodesDialog();
			}
			if (ab.ShowPurchaseForm)
			{
				ShowPurchaseDialog();
			}
		}

		/// <summary>
		/// Used by RefreshRegistration. Each OK with a non-empty number appends it to the stored
		/// list, duplicates included, and passes the whole list to AddOrders; a server check with
		/// success message is queued only when AddOrders returns true.
		/// </summary>
		private static void ShowGetCodesForm()
		{
			GetCodesForm_FlexNet gcf = new GetCodesForm_FlexNet();

			DialogResult res = gcf.ShowDialog();

			if (res == DialogResult.OK && gcf.OrderNr != "")
			{
				if (Configuration.PurchasesByOrderNr == null)
				{
					Configuration.PurchasesByOrderNr = new StringCollection();
				}

				Configuration.PurchasesByOrderNr.Add(gcf.OrderNr);

				bool success = Library.AddOrders(new List<String>(new StringCollectionEnumerable(Configuration.PurchasesByOrderNr)));
				if (success)
				{
					Euroglot.CheckLicensesOnServer(true);
				}
			}
		}

		/// <summary>
		/// Returns silently when the site cannot be reached; after OK it queues a server check
		/// without a success message.
		/// </summary>
		internal static void ShowPurchaseDialog()
		{
			if (!WebsiteConnectionPossible())
				return;

			PurchaseForm pf = new PurchaseForm();

			DialogResult res = pf.ShowDialog();

			if (res == DialogResult.OK)
			{
				CheckLicensesOnServer(false);
			}
		}

		/// <summary>
		/// Unlike ShowGetCodesForm, the server check is queued whatever AddOrders returns.
		/// </summary>
		internal static void ShowGetCodesDialog()
		{
			GetCodesForm_FlexNet gcf = new GetCodesForm_FlexNet();

			DialogResult res = gcf.ShowDialog();

			if (res == DialogResult.OK && gcf.OrderNr != "")
			{
				if (Configuration.PurchasesByOrderNr == null)
				{
					Configuration.PurchasesByOrderNr = new StringCollection();
				}

				Configuration.PurchasesByOrderNr.Add(gcf.OrderNr);

				Library.AddOrders(new List<String>(new StringCollectionEnumerable(Configuration.PurchasesByOrderNr)));

				CheckLicensesOnServer(true);
			}
		}

		/// <summary>
		/// OK runs a full RefreshRegistration, which can show dialogs itself; the main form is told
		/// only when codes changed. The purchase dialog follows whenever requested, whatever the
		/// result.
		/// </summary>
		internal static void ShowCodesDialog()
		{
			CodesForm_FlexNet cf = new CodesForm_FlexNet();

			DialogResult res = cf.ShowDialog();

			if (res == DialogResult.OK)
			{
				RefreshRegistration();

				if (cf.CodesChanged && mainForm != null)
				{
					if (mainForm.InvokeRequired)
						mainForm.Invoke((MethodInvoker)delegate { mainForm.LicensesChanged(); });
					else
						mainForm.LicensesChanged();
				}
			}

			if (cf.ShowPurchaseForm)
			{
				ShowPurchaseDialog();
			}
		}

		/// <summary>
		/// ScreenLanguage must be 0 to 5, in caption order; other values throw
		/// IndexOutOfRangeException. The chosen file comes first, then English, then the first file
		/// found in list order, else an error; e.g. ScreenLanguage 2 with French.chm absent opens
		/// English.chm.
		/// </summary>
		public static void ShowHelp(Control parent, Chapter chapter)
		{
			int SelectedHelpIndex = Configuration.ScreenLanguage;
			string helpFilePath = "";
			int EnglishIndex = 1;

			string[] HelpFilePaths = { "Dutch.chm", "English.chm", "French.chm", "German.chm", "Spanish.chm", "Italian.chm" };

			helpFilePath = HelpFilePaths[SelectedHelpIndex];

			// The files are checked where ShowHelp opens them: under StartupPath.
			if (File.Exists(Application.StartupPath + "\\" + helpFilePath))
			{
				ShowHelp(parent, helpFilePath, chapter);
			}
			else
			{
				helpFilePath = HelpFilePaths[EnglishIndex];

				if (File.Exists(Application.StartupPath + "\\" + helpFilePath))
				{
					ShowHelp(parent, helpFilePath, chapter);
				}
				else
				{
					foreach (string s in HelpFilePaths)
					{
						helpFilePath = s;
						if (File.Exists(Application.StartupPath + "\\" + helpFilePath))
						{
							ShowHelp(parent, helpFilePath, chapter);
							return;
						}
					}
					ShowError(string.Format("No help files installed. Please reinstall {0}.", ProgramName));
				}
			}
		}
		/// <summary>
		/// INDEX opens the index with an empty parameter; any other chapter opens by its number as
		/// topic ID, e.g. GRAMMAR becomes "1003".
		/// </summary>
		private static void ShowHelp(Control parent, string helpFile, Chapter chapter)
		{
			string fullHelpPath = Application.StartupPath + "\\" + helpFile;
			HelpNavigator navigator;
			string param = null;
			switch (chapter)
			{
				case Chapter.INDEX:
					navigator = HelpNavigator.Index;
					param = "";
					break;

				default:
					navigator = HelpNavigator.TopicId;
					param = ((int)chapter).ToString();
					break;
			}

			Help.ShowHelp(parent, fullHelpPath, navigator, param);
		}

		internal static DialogResult ShowError(string message)
		{
			return ShowError(message, false);
		}

		/// <summary>
		/// bRetry swaps OK for Abort, Retry and Ignore; the chosen button is returned so callers
		/// can act on Abort.
		/// </summary>
		internal static DialogResult ShowError(string message, bool bRetry)
		{
			MessageBoxButtons b = MessageBoxButtons.OK;
			if (bRetry)
			{
				b = MessageBoxButtons.AbortRetryIgnore;
			}

			return MessageBox.Show(message, "Error", b, MessageBoxIcon.Error);
		}

		/// <summary>
		/// The first matching type test wins; the three license branches read resources through
		/// Library directly, so Library must exist there. NoLanguagesException,
		/// AdministrativeException and null show nothing; other exceptions show message and stack
		/// trace.
		/// </summary>
		internal static void HandleMainException(Exception e)
		{
			if (e is RegistrationLicFileException)
			{
				ShowError(Library.GetResource("LicFileNotFound"));
			}
			else if (e is RegistrationLicDirException)
			{
				string msg = Library.GetResource("LicDirNotFound");
				if (msg.Length == 0 || msg.CompareTo("<ERROR>") == 0)
				{
					msg = "Unable to start Euroglot: Network License-file directory could not be found!";
				}
				ShowError(msg);
			}
			else if (e is RegistrationMaxUserException)
			{
				ShowError(Library.GetResource("MaxUsersExceeded"));
			}
			else if (e is ResourceNotAvailableException)
			{
				ShowError(string.Format("Euroglot.rsc not found. Please reinstall {0}.", ProgramNameShort));
			}
			else if (e is ConfigurationException)
			{
				ShowError(string.Format("There was a problem loading the configuration. Please reinstall {0}.", ProgramNameShort));
			}
			else if (e is NoLanguagesException)
			{
				// We do nothing. The user selected another language than the one(s) covered by the licenses.
			}
			else if (e is AdministrativeException)
			{
				// We do nothing. Probably happened when trying to get new licenses.
			}
			else if (e != null)
			{
				ShowError(string.Format("An unknown error has occured. {0} on {1}. This information might be usable to solve the problem:\n\r\n\r{2}\n\r\n\rStack Trace:\n\r{3}", EuroglotMain.CONTACT_SUPPORT_MSG, ProgramNameShort, e.Message, e.StackTrace));
			}
		}

		/// <summary>
		/// Exact type comparison sends subclasses of ApplicationException to the second branch,
		/// which behaves the same. res starts as Abort, so if ShowError throws, finally still
		/// exits; off the main form's thread, Exit goes through mainForm.Invoke.
		/// </summary>
		private static void AutomaticCode_ErrorReceived(Exception ex)
		{
			if (ex.GetType() == Type.GetType("System.ApplicationException"))
			{
				DialogResult res = DialogResult.Abort;

				try
				{
					res = ShowError(string.Format("An error in the automatic library has occured. {0} on {1}. This information might be usable to solve the problem:\n\r\n\r{2}\n\r\n\rStack Trace:\n\r{3}", EuroglotMain.CONTACT_SUPPORT_MSG, ProgramNameShort, ex.Message, ex.StackTrace), true);
				}
				finally
				{
					// Abort exits, through the main form when called off its thread.
					if (res == DialogResult.Abort && mainForm != null && mainForm.InvokeRequired)
					{
						mainForm.Invoke((MethodInvoker)delegate { Application.Exit(); });
					}
					else if (res == DialogResult.Abort)
					{
						Application.Exit();
					}
				}
			}
			else
			{
				DialogResult res = DialogResult.Abort;

				try
				{
					res = ShowError(string.Format("An error in the automatic library has occured. {0} on {1}. This information might be usable to solve the problem:\n\r\n\r{2}\n\r\n\rStack Trace:\n\r{3}", EuroglotMain.CONTACT_SUPPORT_MSG, ProgramNameShort, ex.Message, ex.StackTrace), true);
				}
				finally
				{
					if (res == DialogResult.Abort && mainForm != null && mainForm.InvokeRequired)
						mainForm.Invoke((MethodInvoker)delegate { Application.Exit(); });
					else if (res == DialogResult.Abort)
						Application.Exit();
				}
			}
		}

		/// <summary>
		/// Only an exact ApplicationException gets a message box over owner; any other error,
		/// subclasses included, is rethrown from the completion handler.
		/// </summary>
		internal static void TranslateBackgroundError(RunWorkerCompletedEventArgs e, IWin32Window owner)
		{
			if (e.Error.GetType() == Type.GetType("System.ApplicationException"))
				MessageBox.Show(owner, string.Format("Exception: {0}", e.Error.ToString()));
			else
				throw e.Error;
		}
	}
}
