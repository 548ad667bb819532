/*
 * Shows the detail lines given in m_aStrings, one per row, in a list box that grows with the form
 * and closes with Close or Esc; the list is filled once on Load, so later changes to m_aStrings
 * are not shown.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The details of one scale's comparison with the database (ScaleCompareSummary: the
	/// SlpScaleCompareResult's m_CompareDetails), one line each. The caller sets m_aStrings.
	/// </summary>
	public class ScaleCompareDetail : FormEx
	{
		/// <summary>The detail lines (strings)</summary>
		public ArrayList m_aStrings;

		private ListBox listDetails;
		private ButtonEx buttonClose;

		public ScaleCompareDetail()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Text = ResourceManage.GetString("Compare Details");
			this.Font = new Font("Tahoma", 9F);
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(560, 400);

			listDetails = new ListBox();
			listDetails.Name = "listDetails";
			listDetails.HorizontalScrollbar = true;
			listDetails.IntegralHeight = false;
			listDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			listDetails.Location = new Point(10, 10);
			listDetails.Size = new Size(540, 340);

			buttonClose = new ButtonEx();
			buttonClose.ButtonType = ButtonEx.ButtonTypes.Close;
			buttonClose.Text = ResourceManage.GetString("Close");
			buttonClose.DialogResult = DialogResult.Cancel;
			buttonClose.Anchor = AnchorStyles.Bottom;
			buttonClose.Location = new Point(235, 360);
			buttonClose.Size = new Size(90, 30);

			this.Controls.Add(listDetails);
			this.Controls.Add(buttonClose);
			this.CancelButton = buttonClose;
			this.Load += new EventHandler(ScaleCompareDetail_Load);
			this.ResumeLayout(false);
		}

		private void ScaleCompareDetail_Load(object sender, EventArgs e)
		{
			listDetails.BeginUpdate();
			listDetails.Items.Clear();
			if (m_aStrings != null)
			{
				// Convert.ToString turns a null line into an empty row.
				foreach (object oLine in m_aStrings)
					listDetails.Items.Add(Convert.ToString(oLine));
			}
			listDetails.EndUpdate();
		}
	}
}
