using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanveLio.Euroglot
{
	/// <summary>
	/// Asks for the order number of a purchase, so that its licences can be fetched.
	/// </summary>
	public class GetCodesForm_FlexNet : Form
	{
		private TextBox orderNrTextBox;

		/// <summary>
		/// AcceptButton and CancelButton map Enter and Esc to the two buttons, and their
		/// DialogResult values close the form when it is shown with ShowDialog.
		/// </summary>
		public GetCodesForm_FlexNet()
		{
			Text = "Euroglot";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = true;
			TopMost = true;
			ClientSize = new Size(360, 110);

			Label label = new Label();
			label.Text = "No licenses are available. Enter the order number of your purchase:";
			label.SetBounds(12, 12, 336, 32);

			orderNrTextBox = new TextBox();
			orderNrTextBox.SetBounds(12, 46, 336, 20);

			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(192, 76, 75, 23);

			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(273, 76, 75, 23);

			Controls.AddRange(new Control[] { label, orderNrTextBox, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>
		/// OK closes the dialog without checking the text, so callers can get an empty string.
		/// </summary>
		public string OrderNr
		{
			get
			{
				return orderNrTextBox.Text.Trim();
			}
		}
	}
}
