using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanveLio.Euroglot.EuroglotGrid
{
    internal class GridContainer : SimpleContainer
    {
        private IContainer components = null;

        public GridContainer()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // GridContainer
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Window;
            this.Name = "GridContainer";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
