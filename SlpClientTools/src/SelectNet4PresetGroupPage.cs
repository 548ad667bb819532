/*
 * A dialog that picks a preset group or a preset page by index, depending on m_nType. The caller
 * sets m_nType, fills m_dicGroup or m_aNames, and sets m_nSelectIdx before showing it. Load shows
 * only the matching list, and OK writes the chosen row index back to m_nSelectIdx.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;
using System.Collections;

namespace Teltavik.Slp.SlpClientTools {
	public partial class SelectNet4PresetGroupPage : Teltavik.Slp.UI.WinControls.FormEx {
		//0:group;1:page
		public int m_nType = 0;
		public ArrayList m_aNames = new ArrayList();
		public SortedDictionary<int, string> m_dicGroup = new SortedDictionary<int, string>();
		/// <summary>
		/// This is the index the caller passes in and the index returned on OK.
		/// </summary>
		public int m_nSelectIdx = 0;

		public SelectNet4PresetGroupPage() {
			InitializeComponent();

			ResourceManage.ChangeControlText(Controls);

			// The columns are added here so they exist before Load fills in the rows.
			listViewGroup.Columns.Add(ResourceManage.GetString("No"), 40);
			listViewGroup.Columns.Add(ResourceManage.GetString("Name"), 190);
		}

		private void buttonSelect_Click(object sender, EventArgs e) {
			if (m_nType == 0) {
				// Picking the row already at m_nSelectIdx returns without setting DialogResult, so
				// the dialog stays open.
				if (m_nSelectIdx == listViewGroup.FocusedItem.Index) return;
				else m_nSelectIdx = listViewGroup.FocusedItem.Index;
			} else {
				if (m_nSelectIdx == listBoxPage.SelectedIndex) return;
				else m_nSelectIdx = listBoxPage.SelectedIndex;
			}

			DialogResult = DialogResult.OK;
		}

		private void SelectNet4PresetGroupPage_Load(object sender, EventArgs e) {
			if (m_nType == 0) {
				this.Text = ResourceManage.GetString("Select Preset Group");
				listBoxPage.Visible = false;
				listViewGroup.Visible = true;
				foreach (KeyValuePair<int, string> group in m_dicGroup) {
					// Rows follow the sorted key order, so the index is a rank, not a key; with
					// keys 3 and 7, choosing 7 gives index 1.
					ListViewItem item = new ListViewItem(group.Key.ToString());
					item.SubItems.Add(group.Value);
					listViewGroup.Items.Add(item);
				}
				// This assumes m_dicGroup has at least one entry.
				listViewGroup.Items[0].Selected = true;
				listViewGroup.Items[0].Focused = true;
			} else {
				this.Text = ResourceManage.GetString("Select Preset Page");
				listBoxPage.Visible = true;
				listViewGroup.Visible = false;
				for (int i = 0; i < m_aNames.Count; i++)
					listBoxPage.Items.Add(m_aNames[i]);
				// This assumes m_aNames has at least one entry.
				listBoxPage.SelectedIndex = 0;
			}
		}
	}
}
