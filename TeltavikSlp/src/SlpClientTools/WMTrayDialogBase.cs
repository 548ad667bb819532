using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// What the WM tray dialogs (SelectWMNANOTrayTransfer, SelectWMTrayCopy) share: the tray type
	/// they work on, the dialog's frame, and OK (buttonOK_Click) and Cancel under the list.
	/// </summary>
	public abstract class WMTrayDialogBase : FormEx
	{
		/// <summary>0 WM trays, 1 WM-AI trays, 2 WM micro trays (WM nano scales)</summary>
		public int m_nTrayType;

		/// <summary>
		/// Adds OK (at nOKLeft) and Cancel on the row at nButtonsTop, after the dialog's own
		/// controls, and gives the dialog its title (a string key), size and frame.
		/// </summary>
		protected void InitializeDialog(string sTitle, Size clientSize, int nOKLeft, int nButtonsTop)
		{
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString(sTitle));
			this.ClientSize = clientSize;

			ButtonEx buttonOK = new ButtonEx();
			buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			buttonOK.Text = ResourceManage.GetString("OK");
			buttonOK.Location = new Point(nOKLeft, nButtonsTop);
			buttonOK.Size = new Size(90, 30);
			buttonOK.Click += new EventHandler(buttonOK_Click);

			ButtonEx buttonCancel = new ButtonEx();
			buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			buttonCancel.Text = ResourceManage.GetString("Cancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(nOKLeft + 110, nButtonsTop);
			buttonCancel.Size = new Size(90, 30);

			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
		}

		/// <summary>Takes the choice made and closes the dialog with OK.</summary>
		protected abstract void buttonOK_Click(object sender, EventArgs e);
	}
}
