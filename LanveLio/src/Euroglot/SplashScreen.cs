using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using LanveLio.Euroglot.Properties;

namespace LanveLio.Euroglot
{
	/// <summary>
	/// Start-up window with the logo and a status line; it runs on its own thread and the main
	/// thread reports its progress through UpdateStatusLabel. Mono draws text through a library
	/// that is not safe on two threads at once, so the splash draws text only while the main
	/// thread waits for it, and shows the status line as a picture.
	/// </summary>
	public class SplashScreen : Form
	{
		private static ManualResetEvent shown = new ManualResetEvent(false);
		private PictureBox statusPicture;

		public SplashScreen()
		{
			// A start-up error leaves the splash open; a background thread still lets the program end.
			Thread.CurrentThread.IsBackground = true;

			FormBorderStyle = FormBorderStyle.None;
			ClientSize = new Size(400, 200);
			BackColor = Color.White;

			PictureBox logo = new PictureBox();
			logo.Image = Resources.EuroglotLogo;
			logo.SizeMode = PictureBoxSizeMode.CenterImage;
			logo.Dock = DockStyle.Fill;

			statusPicture = new PictureBox();
			statusPicture.Dock = DockStyle.Bottom;
			statusPicture.Height = 24;

			Controls.Add(logo);
			Controls.Add(statusPicture);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			Update();
			shown.Set();
		}

		/// <summary>
		/// Waits (at most five seconds) until the splash screen is on the screen.
		/// </summary>
		public static void WaitUntilShown()
		{
			shown.WaitOne(5000);
		}

		/// <summary>
		/// Shows the text; callable from any thread, before the window exists and after it closed.
		/// The caller waits until it is drawn.
		/// </summary>
		public void UpdateStatusLabel(string text)
		{
			try
			{
				if (IsHandleCreated && InvokeRequired)
					Invoke((MethodInvoker)delegate { DrawStatus(text); });
				else if (!IsDisposed)
					DrawStatus(text);
			}
			catch (InvalidOperationException)
			{
				// closed in the meantime
			}
		}

		private void DrawStatus(string text)
		{
			Bitmap status = new Bitmap(ClientSize.Width, statusPicture.Height);
			using (Graphics g = Graphics.FromImage(status))
			{
				g.Clear(BackColor);
				g.DrawString(text, Font, Brushes.Black, 4, 4);
			}
			Image old = statusPicture.Image;
			statusPicture.Image = status;
			if (old != null)
				old.Dispose();
			statusPicture.Update();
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
