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
            Euroglot.Euroglot.Library = CreateEngine();
            Euroglot.Euroglot.Library.ScreenLanguage = Euroglot.Euroglot.Configuration.ScreenLanguage;
            Euroglot.Euroglot.Reg = Registration.Instance();
        }
    }
}
