using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LanveLio.Euroglot;
using LanveLio.Euroglot.Types;
using Xunit;

namespace LanveLio.Tests
{
    /// <summary>
    /// The start as EuroglotMain.Main runs it, up to the licence wall, with the dialogs answered
    /// as a user would.
    /// </summary>
    public class StartTests
    {
        [Theory]
        [InlineData("ORD-12345")]
        [InlineData(null)]
        public void StartEndsAtTheLicenceWall(string orderNr)
        {
            List<string> shown = new List<string>();
            // Windows left open by earlier tests are not part of the start.
            HashSet<Form> answered = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            bool done = false;
            Thread user = new Thread(() =>
            {
                while (!done)
                {
                    Thread.Sleep(200);
                    Form[] forms;
                    try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                    catch (System.InvalidOperationException) { continue; }
                    foreach (Form f in forms.Where(f => f.IsHandleCreated && f.Visible && !answered.Contains(f)))
                    {
                        answered.Add(f);
                        f.BeginInvoke((MethodInvoker)delegate
                        {
                            shown.Add(f.GetType().Name);
                            if (f is GetCodesForm_FlexNet && orderNr != null)
                            {
                                f.Controls.OfType<TextBox>().First().Text = orderNr;
                                f.DialogResult = DialogResult.OK;
                            }
                            else
                                f.Close();
                        });
                    }
                }
            });
            user.IsBackground = true;
            user.Start();
            try
            {
                // InitLibrary's steps: the engine, then the licence check and the languages.
                Program.LoadConfigAndEngine();
                Euroglot.Euroglot.RefreshRegistration();
                Assert.Throws<NoLanguagesException>(() => Euroglot.Euroglot.CheckLanguages());
            }
            finally
            {
                done = true;
                user.Join();
            }

            if (orderNr != null)
            {
                Assert.Equal(new[] { "GetCodesForm_FlexNet", "MessageBoxForm", "AboutForm" }, shown);
                Assert.Contains(orderNr, Euroglot.Euroglot.Configuration.PurchasesByOrderNr.Cast<string>());
            }
            else
                Assert.Equal(new[] { "GetCodesForm_FlexNet", "AboutForm" }, shown);
            Assert.Equal(0, Euroglot.Euroglot.Library.GetNrOfRegEntries());
            Euroglot.Euroglot.ExitLibrary();
        }
    }
}
