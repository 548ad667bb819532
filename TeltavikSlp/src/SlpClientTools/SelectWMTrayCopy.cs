using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Picks the tray a WM tray editor copies from (EditWMTray, EditWMAITray, EditWMMICROTray):
	/// the trays of every scale in the tray table of m_nTrayType (0 WM trays, 1 WM-AI trays,
	/// 2 WM micro trays), listed by scale and tray number with their names. On OK m_selectrow
	/// holds the chosen tray's values, column by column (0 tray number, 1 scale id, ...).
	/// </summary>
	public class SelectWMTrayCopy : WMTrayDialogBase
	{
		public SlpClient m_slpClient;
		/// <summary>The chosen tray's values (empty until OK)</summary>
		public ArrayList m_selectrow = new ArrayList();

		/// <summary>Columns of a tray record: the tray number and the scale</summary>
		private const int COL_TRAY_NO = 0;
		private const int COL_SCALE_ID = 1;

		private ListViewEx listTrays;
		private ArrayList m_aRows = new ArrayList();

		public SelectWMTrayCopy()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			listTrays = new ListViewEx();
			listTrays.Name = "listTrays";
			listTrays.View = View.Details;
			listTrays.FullRowSelect = true;
			listTrays.HideSelection = false;
			listTrays.MultiSelect = false;
			listTrays.Location = new Point(10, 10);
			listTrays.Size = new Size(400, 300);
			listTrays.Columns.Add(ResourceManage.GetString("Scale"), 150);
			listTrays.Columns.Add(ResourceManage.GetString("Tray No."), 70, HorizontalAlignment.Right);
			listTrays.Columns.Add(ResourceManage.GetString("Name"), 160);
			listTrays.DoubleClick += new EventHandler(buttonOK_Click);

			this.Controls.Add(listTrays);
			InitializeDialog("Copy From", new Size(420, 360), 110, 320);
			this.Load += new EventHandler(SelectWMTrayCopy_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The tray table of a tray type and the column of its trays' names.
		/// </summary>
		private void GetTrayTable(out SlpDataTableId nTableId, out int nNameCol)
		{
			switch (m_nTrayType)
			{
				case 1:
					nTableId = SlpDataTableId.WM_AI_TRAY_TABLEID;
					nNameCol = 6;
					break;
				case 2:
					nTableId = SlpDataTableId.WM_MICRO_TRAY;
					nNameCol = 6;
					break;
				default:
					nTableId = SlpDataTableId.ST6K_CONFIG_WMN_TRAY_TABLE;
					nNameCol = 4;
					break;
			}
		}

		private void SelectWMTrayCopy_Load(object sender, EventArgs e)
		{
			SlpDataTableId nTableId;
			int nNameCol;
			GetTrayTable(out nTableId, out nNameCol);

			DataTable table;
			SlpErrCode nErr = m_slpClient.GetTable(nTableId).Get(out table);
			if (nErr != SlpErrCode.ERR_NONE)
			{
				ClientUtils.ShowErrorMessage(nErr);
				return;
			}

			ArrayList aRows = new ArrayList(table.Select(string.Empty));
			aRows.Sort(new TrayComparer());
			listTrays.BeginUpdate();
			foreach (DataRow row in aRows)
			{
				ListViewItem item = new ListViewItem(ScaleName(Convert.ToInt32(row[COL_SCALE_ID])));
				item.SubItems.Add(Convert.ToString(row[COL_TRAY_NO]));
				item.SubItems.Add(nNameCol < table.Columns.Count ? Convert.ToString(row[nNameCol]) : string.Empty);
				listTrays.Items.Add(item);
				m_aRows.Add(row);
			}
			listTrays.EndUpdate();
			if (listTrays.Items.Count > 0)
				listTrays.Items[0].Selected = true;
		}

		/// <summary>
		/// Name of a scale from the scale settings; its number when it has none.
		/// </summary>
		private static string ScaleName(int nScaleId)
		{
			SlpScaleSettings scales = theApp.theSetup.m_ScaleSettings;
			if (scales != null)
			{
				foreach (SlpScaleDef scale in scales.m_aScaleDefs)
				{
					if (scale.m_nId == nScaleId)
						return scale.m_sName;
				}
			}
			return nScaleId.ToString();
		}

		protected override void buttonOK_Click(object sender, EventArgs e)
		{
			if (listTrays.SelectedIndices.Count == 0)
			{
				MessageBox.Show(ResourceManage.GetString("Please select an item."), theApp.sSoftName);
				return;
			}
			DataRow row = (DataRow)m_aRows[listTrays.SelectedIndices[0]];
			m_selectrow = new ArrayList(row.ItemArray);
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Orders tray records by scale, then by tray number.
		/// </summary>
		private class TrayComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				DataRow a = (DataRow)x;
				DataRow b = (DataRow)y;
				int nResult = Convert.ToInt32(a[COL_SCALE_ID]).CompareTo(Convert.ToInt32(b[COL_SCALE_ID]));
				return (nResult != 0) ? nResult : Convert.ToInt64(a[COL_TRAY_NO]).CompareTo(Convert.ToInt64(b[COL_TRAY_NO]));
			}
		}
	}
}
