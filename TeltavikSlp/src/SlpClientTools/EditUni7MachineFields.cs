using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Lists the machine groups data is distributed to, kept in the data distribution machine
	/// area of a UNI-7 (m_aConfig) or, with m_bIsNet4Config, a Net4 scale configuration
	/// (m_aNet4Config), and adds, edits and deletes them through EditUni7MachineGroup. A UNI-7
	/// configuration holds one group, a Net4 configuration several. Changes go straight into the
	/// configuration; the caller stores it afterwards.
	/// </summary>
	public class EditUni7MachineFields : FormEx
	{
		/// <summary>The UNI-7 configuration edited</summary>
		public SlpSetupUni7ScaleConfig m_aConfig = null;
		/// <summary>The Net4 configuration edited (with m_bIsNet4Config)</summary>
		public SlpSetupNet4ScaleConfig m_aNet4Config = null;
		/// <summary>True for a Net4 configuration</summary>
		public bool m_bIsNet4Config = false;
		/// <summary>True when the UNI-7 configuration is the one of UNI-3 scales</summary>
		public bool m_bIsUserForUni3 = false;

		/// <summary>The place in the area of each group listed</summary>
		private List<int> m_aGroupPlaces = new List<int>();
		private ListBox listBoxGroups;
		private ButtonEx buttonAdd;

		public EditUni7MachineFields()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.listBoxGroups = new ListBox();
			this.buttonAdd = new ButtonEx();
			this.SuspendLayout();

			DialogLayout.AddEntryList(this, this.listBoxGroups, 260, this.buttonAdd, new EventHandler(this.buttonAdd_Click),
				new EventHandler(this.buttonEdit_Click), new EventHandler(this.buttonDel_Click));
			this.ClientSize = new Size(360, 292);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("Data Distribution Machine Settings"));
			this.Load += new EventHandler(this.EditUni7MachineFields_Load);
			this.ResumeLayout(false);
		}

		/// <summary>The data distribution machine area edited</summary>
		private ArrayList Machines
		{
			get { return m_bIsNet4Config ? m_aNet4Config.m_aDataDistributionMachineFields : m_aConfig.m_aDataDistributionMachineFields; }
		}

		private void EditUni7MachineFields_Load(object sender, EventArgs e)
		{
			RefreshList(-1);
		}

		/// <summary>
		/// Lists the groups of the area (entries that are fields, not groups, are left out) and
		/// selects the one at place nSelected of the area.
		/// </summary>
		private void RefreshList(int nSelected)
		{
			this.listBoxGroups.Items.Clear();
			m_aGroupPlaces.Clear();
			for (int i = 0; i < Machines.Count; i++)
			{
				string sName = GroupName(Machines[i]);
				if (sName != null)
				{
					this.listBoxGroups.Items.Add(sName);
					m_aGroupPlaces.Add(i);
				}
			}
			this.listBoxGroups.SelectedIndex = m_aGroupPlaces.IndexOf(nSelected);
			// A UNI-7 configuration keeps one group: it is edited, not added to.
			this.buttonAdd.Enabled = m_bIsNet4Config || m_aGroupPlaces.Count == 0;
		}

		/// <summary>The name of a group of the area; null for an entry that is no group.</summary>
		private static string GroupName(object entry)
		{
			if (entry is SlpSetupNet4ScaleConfig.m_aDataDisMachineChild)
			{
				return ((SlpSetupNet4ScaleConfig.m_aDataDisMachineChild)entry)._sName;
			}
			if (entry is SlpSetupUni7ScaleConfig.m_aDataDisMachineChild)
			{
				return ((SlpSetupUni7ScaleConfig.m_aDataDisMachineChild)entry)._sName;
			}
			return null;
		}

		/// <summary>The place in the area of the selected group; -1 when none is selected.</summary>
		private int SelectedPlace
		{
			get
			{
				int nItem = this.listBoxGroups.SelectedIndex;
				return (nItem >= 0) ? m_aGroupPlaces[nItem] : -1;
			}
		}

		/// <summary>Opens the group editor on the area's entry nSelect, or on a new group.</summary>
		private void EditGroup(bool bIsAdd, int nSelect)
		{
			using (EditUni7MachineGroup dlg = new EditUni7MachineGroup())
			{
				dlg.m_bIsNet4Config = m_bIsNet4Config;
				dlg.m_aNet4Config = m_aNet4Config;
				dlg.m_aConfig = m_aConfig;
				dlg.m_bIsUserForUni3 = m_bIsUserForUni3;
				dlg.m_bIsAdd = bIsAdd;
				dlg.m_nSelect = nSelect;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					// A new group is the area's last entry; an edited one keeps its place.
					RefreshList(bIsAdd ? Machines.Count - 1 : nSelect);
				}
			}
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			EditGroup(true, Machines.Count);
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			int nSelect = SelectedPlace;
			if (nSelect >= 0)
			{
				EditGroup(false, nSelect);
			}
		}

		private void buttonDel_Click(object sender, EventArgs e)
		{
			int nSelect = SelectedPlace;
			if (nSelect < 0)
			{
				return;
			}
			if (MessageBox.Show(ResourceManage.GetString("MsgAskDelSetupItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			Machines.RemoveAt(nSelect);
			RefreshList(-1);
		}
	}
}
