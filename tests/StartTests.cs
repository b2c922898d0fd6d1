using System.Linq;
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
            var shown = Program.WithDialogs(() =>
            {
                // InitLibrary's steps: the engine, then the licence check and the languages.
                Program.LoadConfigAndEngine();
                Euroglot.Euroglot.RefreshRegistration();
                Assert.Throws<NoLanguagesException>(() => Euroglot.Euroglot.CheckLanguages());
            }, d =>
            {
                if (orderNr == null)
                {
                    d.Close();
                    return;
                }
                d.Controls.OfType<TextBox>().First().Text = orderNr;
                d.DialogResult = DialogResult.OK;
            });

            if (orderNr != null)
            {
                Assert.Equal(new[] { "GetCodesForm_FlexNet", "Euroglot fetched no new licenses.", "AboutForm" }, shown);
                Assert.Contains(orderNr, Euroglot.Euroglot.Configuration.PurchasesByOrderNr.Cast<string>());
            }
            else
                Assert.Equal(new[] { "GetCodesForm_FlexNet", "AboutForm" }, shown);
            Assert.Equal(0, Euroglot.Euroglot.Library.GetNrOfRegEntries());
            Euroglot.Euroglot.ExitLibrary();
        }
    }
}
