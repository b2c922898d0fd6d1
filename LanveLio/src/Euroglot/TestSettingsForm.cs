using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanveLio.Euroglot
{
	/// <summary>
	/// Edits the Word link settings that the settings dialog does not show.
	/// </summary>
	public class TestSettingsForm : Form
	{
		/// <summary>
		/// The settings object is read once when the form is built; the same object is written back
		/// on OK.
		/// </summary>
		private Properties.Settings config = Euroglot.Configuration;
		private NumericUpDown activateTimeout = new NumericUpDown();
		private NumericUpDown maxRetries = new NumericUpDown();
		private NumericUpDown retryTimeout = new NumericUpDown();
		private CheckBox elevateExceptions = new CheckBox();

		public TestSettingsForm()
		{
			Text = "Test settings";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 150);

			AddRow("Word link activate timeout", activateTimeout, config.WordLinkActivateTimeout, 0);
			AddRow("Word link max retries", maxRetries, config.WordLinkMaxRetries, 1);
			AddRow("Word link retry timeout", retryTimeout, config.WordLinkRetryTimeout, 2);
			elevateExceptions.Text = "Elevate Word link exceptions";
			elevateExceptions.Checked = config.ElevateWordLinkExceptions;
			elevateExceptions.SetBounds(12, 87, 276, 20);

			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.SetBounds(132, 117, 75, 23);
			okButton.Click += new EventHandler(okButton_Click);
			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(213, 117, 75, 23);

			Controls.AddRange(new Control[] { elevateExceptions, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		private void AddRow(string text, NumericUpDown box, int value, int row)
		{
			Label label = new Label();
			label.Text = text;
			label.SetBounds(12, 12 + row * 25, 180, 20);
			// Maximum is raised before Value is set, because NumericUpDown throws when Value falls
			// outside Minimum to Maximum. A stored value below 0 or above 100000 still throws
			// here.
			box.Maximum = 100000;
			box.Value = value;
			box.SetBounds(198, 10 + row * 25, 90, 20);
			Controls.Add(label);
			Controls.Add(box);
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// The decimal values are whole numbers, because DecimalPlaces stays at 0. Cancel
			// closes without reaching this, so the settings change only on OK.
			config.WordLinkActivateTimeout = (int)activateTimeout.Value;
			config.WordLinkMaxRetries = (int)maxRetries.Value;
			config.WordLinkRetryTimeout = (int)retryTimeout.Value;
			config.ElevateWordLinkExceptions = elevateExceptions.Checked;
			// Setting DialogResult closes the modal dialog.
			DialogResult = DialogResult.OK;
		}
	}
}
