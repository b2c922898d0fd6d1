/*
 * Starts the desktop application. Main sets the program names, hooks assembly-resolution,
 * unhandled-exception, thread-exception and exit handlers, and then runs the startup sequence
 * inside one try block: splash screen, config, libraries, captions, then the main form. When the
 * main form returns or startup fails with a caught exception, Main saves the config and shuts the
 * libraries down. Every error dialog is built from the same support message and the short program
 * name.
 */
using System;
using System.Windows.Forms;
using LanveLio.Euroglot.Types;
using System.Diagnostics;
using System.Reflection;
using LanveLio.Euroglot.Properties;

namespace LanveLio.Euroglot
{
	internal static class EuroglotMain
	{
		/// <summary>
		/// Inserted as {0} in every error text built in this class, ahead of the short program
		/// name.
		/// </summary>
		internal static string CONTACT_SUPPORT_MSG = "Please contact Northwind Lexicon (support@northwind-lexicon.example) for support";
		/// <summary>
		/// Both names are set only at the start of Main, so they are null for any code that reads
		/// them before Main runs.
		/// </summary>
		private static string programName;
		private static string programNameShort;

		public static string ProgramName 
		{
			get 
			{
				return programName;
			}
		}

		public static string ProgramNameShort 
		{
			get 
			{
				return programNameShort;
			}
		}

		/// <summary>
		/// The EuroGlot app's main entry point.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			programNameShort = "Euroglot";
			programName = "Euroglot Professional";
			// These handlers are hooked before the try block, so they are already in place when
			// the startup calls first load dependent assemblies or throw.
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Application_AssemblyResolve);
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			Application.ThreadException+= new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
			Application.ApplicationExit += new EventHandler(Application_Exit);
            Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			try
			{
				Euroglot.ShowSplashScreen();

				Euroglot.LoadConfig();
				Euroglot.InitLibrary();
				Euroglot.InitAutomaticLibrary();
				Euroglot.UpdateLanguageCaptions();
				// Hides the splash screen, passing 3000, before the blocking main form loop
				// starts.
				Euroglot.HideSplashScreen(3000);

				Euroglot.RunMainForm();
			}

			#region Handling Errors
			catch(System.IO.FileLoadException eFileLoad)
			{
				Euroglot.ShowError(String.Format("A file essential for this application failed to load properly. {0} on {1}. This information might be usable to solve the problem:\n\r\n\r{2}\n\r\n\rStack Trace:\n\r{3}",
					CONTACT_SUPPORT_MSG,
					programNameShort,
					eFileLoad.Message,
					eFileLoad.StackTrace));
			}
			catch(System.IO.FileNotFoundException eFileNotFound)
			{
				Euroglot.ShowError(String.Format("A File essential for this application could not be found. {0} on {1}. This information might be usable to solve the problem:\n\r\n\r{2}\n\r\n\rStack Trace:\n\r{3}",
					CONTACT_SUPPORT_MSG,
					programNameShort,
					eFileNotFound.Message,
					eFileNotFound.StackTrace));
			}
			catch(Exception e)
			{
				Euroglot.HandleMainException(e);
			}
			#endregion


			// Reached after a normal exit from RunMainForm and after any of the three catch
			// blocks. The config is saved before the automatic library and then the library are
			// shut down.
			Euroglot.SaveConfig();
			Euroglot.ExitAutomaticLibrary();
			Euroglot.ExitLibrary();
		}
		/// <summary>
		/// Shows the exception type as well as its message. The cast fails if the thrown object is
		/// not an Exception, but the finally block still calls Application.Exit.
		/// </summary>
		static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			try
			{
				Exception ex = (Exception)e.ExceptionObject;
                Euroglot.ShowError(String.Format("An unknown error has occured. {0} on {1}. This information might be usable to solve the problem:\n\r\n\rException type: {2}\n\r\n\r{3}\n\r\n\rStack Trace:\n\r{4}",
					CONTACT_SUPPORT_MSG,
					programNameShort,
					ex.GetType().ToString(),
					ex.Message,
					ex.StackTrace));
			}
			finally
			{
				Application.Exit();
			}
		}

		public static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			// Starts as Abort, so if building or showing the dialog throws, the finally block
			// still exits the application.
			DialogResult res = DialogResult.Abort;
			try
			{
				Exception ex = e.Exception;
				// Calls the overload with true, and the application exits only if the dialog
				// returns Abort. Any other answer keeps it running after the error.
				res=Euroglot.ShowError(String.Format("An unknown error has occured. {0} on {1}. This information might be usable to solve the problem:\n\r\n\r{2}\n\r\n\rStack Trace:\n\r{3}",
					CONTACT_SUPPORT_MSG,
					programNameShort,
					ex.Message,
					ex.StackTrace),true);
			}
			finally
			{
				if(res == DialogResult.Abort)
					Application.Exit();
			}
		}

		public static void Application_Exit(object sender, EventArgs e)
		{
			// Runs on every normal application exit, in addition to the library shutdown at the
			// end of Main.
			Euroglot.Library.Unregister();
		}

		public static System.Reflection.Assembly Application_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			System.Reflection.Assembly[] asm = AppDomain.CurrentDomain.GetAssemblies();
			for(int i=0;i<asm.Length;i++)
			{
				if(asm[i].FullName == args.Name)
					return asm[i];
			}

			string[] subargs = args.Name.Split(',');
			try
			{
				string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
				return System.Reflection.Assembly.LoadFrom(path + @"\" + subargs[0] + ".dll");
			}
			catch(Exception ex)
			{
				// Failures for these serializer assemblies and Mono's optional UI Automation bridge are
				// expected and return null quietly,
				// so no error dialog appears for them.
				if(subargs[0].CompareTo("mscorlib.XmlSerializers") == 0)
					return null;

				if(subargs[0].CompareTo("System.XmlSerializers") == 0)
					return null;

				if(subargs[0].CompareTo("UIAutomationWinforms") == 0)
					return null;

                Euroglot.ShowError(String.Format("An error loading an Assembly has occured. {0} on {1}.\n\r\n\rAssembly information: {2}\n\r\n\rException information: {3}\n\r\n\rStack Trace:\n\r{4}\n\r",
					CONTACT_SUPPORT_MSG,
					programNameShort,
					args.Name,
					ex.Message,
					ex.StackTrace));
			}

			// Null tells the runtime the assembly could not be resolved, and is returned after the
			// error dialog too.
			return null;

		}
	}
}
