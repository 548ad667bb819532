using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Drop-down list of data tables for the dialogs that work on one table (range delete,
	/// receive from a scale). It lists every data table that has a name and that the dialog's
	/// IsTableSupported handler accepts, by name, and raises SelectedIndexChanged when the user
	/// picks another one.
	/// </summary>
	public class SelectSlpTableCtrl : UserControl
	{
		/// <summary>
		/// Whether the dialog can work on the table.
		/// </summary>
		public delegate bool IsTableSupportedDelegate(SlpDataTableId nTableId);

		/// <summary>
		/// The dialog's check of a table; without one every named table is listed.
		/// </summary>
		public IsTableSupportedDelegate IsTableSupported;

		/// <summary>
		/// The list serves the range delete. Which tables it offers is the dialog's
		/// IsTableSupported handler's choice; setting this makes the list again.
		/// </summary>
		public bool m_bIsDeleteRange
		{
			get { return m_bDeleteRange; }
			set { m_bDeleteRange = value; m_bListMade = false; }
		}

		/// <summary>
		/// The list serves the receive from a scale; as m_bIsDeleteRange.
		/// </summary>
		public bool m_bIsReceiveData
		{
			get { return m_bReceiveData; }
			set { m_bReceiveData = value; m_bListMade = false; }
		}

		/// <summary>
		/// The listed tables (SlpDataTableId), in list order.
		/// </summary>
		public ArrayList m_AvailableTableList = new ArrayList();

		/// <summary>
		/// The user picked another table.
		/// </summary>
		public event EventHandler SelectedIndexChanged;

		private ComboBox m_combo;
		private bool m_bListMade = false;
		private bool m_bDeleteRange = false;
		private bool m_bReceiveData = false;
		private bool m_bInternalChange = false;

		public SelectSlpTableCtrl()
		{
			m_combo = new ComboBox();
			m_combo.Dock = DockStyle.Fill;
			m_combo.DropDownStyle = ComboBoxStyle.DropDownList;
			m_combo.Name = "comboTable";
			m_combo.SelectedIndexChanged += new EventHandler(m_combo_SelectedIndexChanged);
			Controls.Add(m_combo);
			Name = "SelectSlpTableCtrl";
			Size = new Size(287, 23);
		}

		/// <summary>
		/// Index of the chosen table in the list; -1 for none.
		/// </summary>
		public int SelectIndex
		{
			get { return m_combo.SelectedIndex; }
			set
			{
				m_bInternalChange = true;
				try
				{
					m_combo.SelectedIndex = (value >= 0 && value < m_combo.Items.Count) ? value : -1;
				}
				finally
				{
					m_bInternalChange = false;
				}
			}
		}

		/// <summary>
		/// The chosen table; 0 for none. Setting it makes the list (the first time) and chooses
		/// that table when it is listed, nothing otherwise.
		/// </summary>
		public SlpDataTableId SelectedTableId
		{
			get
			{
				int nIdx = m_combo.SelectedIndex;
				if (nIdx < 0 || nIdx >= m_AvailableTableList.Count)
					return (SlpDataTableId)0;
				return (SlpDataTableId)m_AvailableTableList[nIdx];
			}
			set
			{
				if (!m_bListMade)
					MakeList();
				SelectIndex = m_AvailableTableList.IndexOf(value);
			}
		}

		/// <summary>
		/// Background colour of the list box.
		/// </summary>
		public Color comboBackColor
		{
			get { return m_combo.BackColor; }
			set { m_combo.BackColor = value; }
		}

		/// <summary>
		/// Lists the named tables the dialog supports, each once, in table number order.
		/// </summary>
		private void MakeList()
		{
			m_AvailableTableList.Clear();
			m_combo.BeginUpdate();
			m_combo.Items.Clear();
			ArrayList aIds = new ArrayList();
			foreach (SlpDataTableId nId in Enum.GetValues(typeof(SlpDataTableId)))
			{
				if (!aIds.Contains(nId))
					aIds.Add(nId);
			}
			aIds.Sort();
			foreach (SlpDataTableId nId in aIds)
			{
				string sName = SlpUtils.GetSlpDataTableName(nId);
				if (string.IsNullOrEmpty(sName))
					continue;
				if (IsTableSupported != null && !IsTableSupported(nId))
					continue;
				m_AvailableTableList.Add(nId);
				m_combo.Items.Add(sName);
			}
			m_combo.EndUpdate();
			m_bListMade = true;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (!m_bListMade)
				MakeList();
		}

		private void m_combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_bInternalChange)
				return;
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(this, e);
		}
	}
}
