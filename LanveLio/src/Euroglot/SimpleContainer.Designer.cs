using System.Windows.Forms;
namespace LanveLio.Euroglot
{
    internal class SimpleContainer : UserControl
    {
        protected Control current;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public SimpleContainer()
        {
            InitializeComponent();
        }

        public Control Control
        {
            get { return this.current; }
        }

        public void DetachContent()
        {
            SetContent(null);
        }

        public Control Content
        {
            get { return current; }
            set { SetContent(value); }
        }

        private void SetContent(Control c)
        {
            if (this.current != null)
            {
                this.Controls.Remove(this.current);
            }
            this.current = c;
            if (this.current != null)
            {
                this.Controls.Add(this.current);
                this.current.Dock = System.Windows.Forms.DockStyle.Fill;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            // SimpleContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SimpleContainer";
            this.ResumeLayout(false);

        }
        
        #endregion
    }
}
