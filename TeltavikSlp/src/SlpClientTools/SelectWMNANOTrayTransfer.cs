/*
 * Lists the scales whose model keeps trays of m_nTrayType, each with a check box, and keeps their
 * ids in a parallel list so a checked row index leads to its scale id. The list is filled when the
 * dialog loads, so m_nTrayType must be set before then. Select All ticks every row; OK gathers the
 * ticked rows' ids into SelectScaleIdList and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Picks the scales a tray list is transferred to (SelectWMMICROTrays): the scales of the
	/// model that keeps trays of m_nTrayType (0 WM, 1 WM-AI, 2 WM nano), each with a check box.
	/// On OK SelectScaleIdList holds the checked scales' ids.
	/// </summary>
	public class SelectWMNANOTrayTransfer : WMTrayDialogBase
	{
		public SlpClient m_SlpClient;
		/// <summary>Ids of the checked scales (set on OK)</summary>
		public List<int> SelectScaleIdList = new List<int>();

		private CheckedListBoxEx listScales;
		private ButtonEx buttonSelectAll;
		/// <summary>
		/// Scale ids in the same order as listScales' items; both are filled together on load, so
		/// index i of one matches index i of the other.
		/// </summary>
		private List<int> m_aScaleIds = new List<int>();

		public SelectWMNANOTrayTransfer()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			LabelTitleEx label = new LabelTitleEx();
			label.Text = ResourceManage.GetString("Select the scales to transfer to:");
			label.Location = new Point(10, 10);
			label.Size = new Size(300, 18);

			listScales = new CheckedListBoxEx();
			listScales.Name = "listScales";
			listScales.CheckOnClick = true;
			listScales.IntegralHeight = false;
			listScales.Location = new Point(10, 32);
			listScales.Size = new Size(300, 220);

			buttonSelectAll = new ButtonEx();
			buttonSelectAll.ButtonType = ButtonEx.ButtonTypes.Select;
			buttonSelectAll.Text = ResourceManage.GetString("Select All");
			buttonSelectAll.Location = new Point(10, 258);
			buttonSelectAll.Size = new Size(100, 30);
			buttonSelectAll.Click += new EventHandler(buttonSelectAll_Click);

			this.Controls.Add(label);
			this.Controls.Add(listScales);
			this.Controls.Add(buttonSelectAll);
			InitializeDialog("Transfer", new Size(320, 340), 60, 300);
			this.Load += new EventHandler(SelectWMNANOTrayTransfer_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The scale model that keeps the trays of m_nTrayType.
		/// </summary>
		private SlpScaleModel TrayScaleModel
		{
			get
			{
				switch (m_nTrayType)
				{
					case 1:
						return SlpScaleModel.WMAI;
					case 2:
						return SlpScaleModel.WM_NANO_BATCH;
					// Any other value, 0 included, falls back to the WM model.
					default:
						return SlpScaleModel.WM_NA;
				}
			}
		}

		private void SelectWMNANOTrayTransfer_Load(object sender, EventArgs e)
		{
			SlpScaleSettings scales = theApp.theSetup.m_ScaleSettings;
			// Without scale settings the list stays empty and OK returns no ids.
			if (scales == null)
				return;
			SlpScaleModel nModel = TrayScaleModel;
			foreach (SlpScaleDef scale in scales.m_aScaleDefs)
			{
				if (scale.m_nModel != nModel)
					continue;
				listScales.Items.Add(scale.m_sName);
				m_aScaleIds.Add(scale.m_nId);
			}
		}

		private void buttonSelectAll_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < listScales.Items.Count; i++)
				listScales.SetItemChecked(i, true);
		}

		protected override void buttonOK_Click(object sender, EventArgs e)
		{
			// Replaced rather than appended to, so it holds only the rows ticked now.
			SelectScaleIdList = new List<int>();
			foreach (int nIndex in listScales.CheckedIndices)
				SelectScaleIdList.Add(m_aScaleIds[nIndex]);
			this.DialogResult = DialogResult.OK;
		}
	}
}
