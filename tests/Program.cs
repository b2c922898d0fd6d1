using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LanveLio.Euroglot;

namespace LanveLio.Tests
{
    /// <summary>
    /// Creates the program's classes as Euroglot.LoadConfig and Euroglot.InitLibrary do, with the
    /// data shipped next to Euroglot.exe (here: the test output folder).
    /// </summary>
    static class Program
    {
        public static string DataDir
        {
            get { return System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/'); }
        }

        public static EuroglotLib CreateEngine()
        {
            int ch = EuroglotLib.Challenge();
            int rp = ChallengeResponse.Generate(ch);
            EuroglotLib lib = new EuroglotLib(rp, "5.0.0");
            lib.SetPath(DataDir);
            lib.LoadResource(DataDir + "\\");
            return lib;
        }

        /// <summary>
        /// LoadConfig, then InitLibrary's steps before the licence check.
        /// </summary>
        public static void LoadConfigAndEngine()
        {
            Euroglot.Euroglot.LoadConfig();
            // Each test starts from the default settings, with English screen texts.
            Euroglot.Euroglot.Configuration.Reset();
            Euroglot.Euroglot.Configuration.ScreenLanguage = 1;
            Euroglot.Euroglot.Library = CreateEngine();
            Euroglot.Euroglot.Library.ScreenLanguage = Euroglot.Euroglot.Configuration.ScreenLanguage;
            Euroglot.Euroglot.Reg = Registration.Instance();
        }

        /// <summary>
        /// Behind the licence wall: the configuration and engine as the start creates them, the
        /// languages set directly on the engine, then the main window as RunMainForm builds it.
        /// </summary>
        public static MainFormPro CreateMainForm(int source = 1, int target = 3)
        {
            LoadConfigAndEngine();
            Euroglot.Euroglot.Library.SourceLanguage = source;
            Euroglot.Euroglot.Library.TargetLanguage = target;
            Euroglot.Euroglot.UpdateLanguageCaptions();
            MainFormPro mainForm = new MainFormPro();
            typeof(Euroglot.Euroglot).GetField("mainForm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, mainForm);
            mainForm.PreLoad();
            mainForm.Show();
            System.Windows.Forms.Application.DoEvents();
            return mainForm;
        }

        /// <summary>
        /// The main window, then the automatic module as Euroglot.InitAutomaticLibrary creates it
        /// (after a form exists: under Mono its Timer needs one) with its rules loaded, the automatic
        /// pair set as AutomaticForm.LoadSettings sets it behind its RegCanUse check, and the window
        /// opened as Tools > Automatic opens it (MainFormPro.ShowAutomatic).
        /// </summary>
        public static Automatic.AutomaticForm CreateAutomaticForm(int source = 1, int target = 3)
        {
            MainFormPro mainForm = CreateMainForm(source, target);
            Euroglot.Euroglot.InitAutomaticLibrary();
            for (int i = 0; i < 100 && !Euroglot.Euroglot.automaticCode.RulesAreLoaded; i++)
            {
                System.Threading.Thread.Sleep(50);
                System.Windows.Forms.Application.DoEvents();
            }
            Euroglot.Euroglot.Configuration.AutomaticSourceLanguage = source;
            Euroglot.Euroglot.Configuration.AutomaticTargetLanguage = target;
            Euroglot.Euroglot.automaticCode.SetSafeSourceLanguage(Euroglot.Euroglot.Configuration.AutomaticSourceLanguage);
            Euroglot.Euroglot.automaticCode.SetSafeTargetLanguage(Euroglot.Euroglot.Configuration.AutomaticTargetLanguage);
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(MainFormPro).GetMethod("ShowAutomatic", flags).Invoke(mainForm, null);
            System.Windows.Forms.Application.DoEvents();
            return (Automatic.AutomaticForm)typeof(MainFormPro).GetField("automaticForm", flags).GetValue(mainForm);
        }

        /// <summary>
        /// A field of the window or control (private fields of its base classes included), read as
        /// the user sees the control it holds.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                System.Reflection.FieldInfo f = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Pumps the window messages until the condition holds (workers done, results shown) or
        /// the time is up; tells whether it holds.
        /// </summary>
        public static bool Until(Func<bool> done, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(20);
            } while (!done() && DateTime.Now < end);
            Application.DoEvents();
            return done();
        }

        /// <summary>
        /// Runs the user's action; each dialog it opens is answered, in turn, on the UI thread by
        /// the next answer, from a helper thread as the user would. Returns the dialogs' type names
        /// (MessageBox texts for message boxes).
        /// </summary>
        public static List<string> WithDialogs(Action action, params Action<Form>[] answers)
        {
            List<string> shown = new List<string>();
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            bool done = false;
            Thread user = new Thread(() =>
            {
                while (!done)
                {
                    Thread.Sleep(200);
                    Form[] forms;
                    try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                    catch (InvalidOperationException) { continue; }
                    foreach (Form f in forms.Where(f => f.IsHandleCreated && f.Visible && !seen.Contains(f)))
                    {
                        seen.Add(f);
                        Action<Form> answer = shown.Count < answers.Length ? answers[shown.Count] : (Action<Form>)(d => d.Close());
                        f.BeginInvoke((MethodInvoker)delegate
                        {
                            shown.Add(f.GetType().Name == "MessageBoxForm" ? (string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f) : f.GetType().Name);
                            answer(f);
                        });
                    }
                }
            });
            user.IsBackground = true;
            user.Start();
            try
            {
                action();
            }
            finally
            {
                done = true;
                user.Join();
            }
            return shown;
        }
    }
}
