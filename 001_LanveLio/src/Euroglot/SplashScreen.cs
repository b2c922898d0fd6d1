using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using LanveLio.Euroglot.Properties;

namespace LanveLio.Euroglot
{
	/// <summary>
	/// Start-up window with the logo and a status line; it runs on its own thread and the main
	/// thread reports its progress through UpdateStatusLabel.
	/// </summary>
	public class SplashScreen : Form
	{
		private Label statusLabel;

		public SplashScreen()
		{
			// A start-up error leaves the splash open; a background thread still lets the program end.
			Thread.CurrentThread.IsBackground = true;

			FormBorderStyle = FormBorderStyle.None;
			ClientSize = new Size(400, 200);
			BackColor = Color.White;
			Text = "Euroglot";

			PictureBox logo = new PictureBox();
			logo.Image = Resources.EuroglotLogo;
			logo.SizeMode = PictureBoxSizeMode.CenterImage;
			logo.Dock = DockStyle.Fill;

			statusLabel = new Label();
			statusLabel.Dock = DockStyle.Bottom;
			statusLabel.Height = 24;

			Controls.Add(logo);
			Controls.Add(statusLabel);
		}

		/// <summary>
		/// Shows the text; callable from any thread, before the window exists and after it closed.
		/// </summary>
		public void UpdateStatusLabel(string text)
		{
			try
			{
				if (IsHandleCreated && InvokeRequired)
					BeginInvoke((MethodInvoker)delegate { statusLabel.Text = text; });
				else if (!IsDisposed)
					statusLabel.Text = text;
			}
			catch (InvalidOperationException)
			{
				// closed in the meantime
			}
		}

		/// <summary>
		/// Waits ms milliseconds on the calling thread, then closes the window on its own thread.
		/// </summary>
		public void CloseIn(int ms)
		{
			Thread.Sleep(ms);
			try
			{
				if (IsHandleCreated)
					Invoke((MethodInvoker)delegate { Close(); });
			}
			catch (InvalidOperationException)
			{
				// already closed
			}
		}
	}
}
