using System.Windows.Forms;
using LanveLio.Euroglot;
using Xunit;

namespace LanveLio.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void Smoke()
        {
            MainFormPro form = Program.CreateMainForm();
            Assert.True(form.Visible);
            form.Close();
        }
    }
}
