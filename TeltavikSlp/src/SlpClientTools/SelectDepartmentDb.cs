using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Chooses the department database to open, from the database definitions given to the
	/// constructor. m_nDbId is set by the caller to the position (in that list) of the database
	/// used last, which starts selected; after OK it holds the id (SlpDbDef.m_nId) of the database
	/// chosen.
	/// </summary>
	public class SelectDepartmentDb : FormEx
	{
		/// <summary>In: position of the database used last; after OK: id of the database chosen</summary>
		public int m_nDbId = 0;

		private readonly SlpArrayList m_aDbDefs;
		private ListViewEx listDbs;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		/// <summary>
		/// The dialog for the given databases.
		/// </summary>
		/// <param name="aDbDefs">The department databases (SlpDbDef)</param>
		public SelectDepartmentDb(SlpArrayList aDbDefs)
		{
			m_aDbDefs = aDbDefs ?? new SlpArrayList();
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.listDbs = new ListViewEx();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			this.listDbs.View = View.Details;
			this.listDbs.FullRowSelect = true;
			this.listDbs.HideSelection = false;
			this.listDbs.MultiSelect = false;
			this.listDbs.Location = new Point(12, 12);
			this.listDbs.Size = new Size(360, 220);
			this.listDbs.TabIndex = 0;
			this.listDbs.Columns.Add(ResourceManage.GetString("No."), 60, HorizontalAlignment.Right);
			this.listDbs.Columns.Add(ResourceManage.GetString("Department"), 280, HorizontalAlignment.Left);
			this.listDbs.DoubleClick += new EventHandler(this.buttonOK_Click);
			this.listDbs.SelectedIndexChanged += new EventHandler(this.listDbs_SelectedIndexChanged);

			this.Controls.Add(this.listDbs);
			DialogLayout.AddOkCancel(this, this.buttonOK, this.buttonCancel, 240, 242, 1, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(384, 284);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("Select Department"), FormStartPosition.CenterScreen, true);
			this.Load += new EventHandler(this.SelectDepartmentDb_Load);
			this.ResumeLayout(false);
		}

		private void SelectDepartmentDb_Load(object sender, EventArgs e)
		{
			this.listDbs.BeginUpdate();
			foreach (SlpDbDef def in m_aDbDefs)
			{
				ListViewItem item = new ListViewItem(new string[] { def.m_nId.ToString(), def.m_sName });
				item.Tag = def;
				this.listDbs.Items.Add(item);
			}
			this.listDbs.EndUpdate();
			if (this.listDbs.Items.Count > 0)
			{
				int nIdx = (m_nDbId >= 0 && m_nDbId < this.listDbs.Items.Count) ? m_nDbId : 0;
				this.listDbs.Items[nIdx].Selected = true;
				this.listDbs.Items[nIdx].Focused = true;
				this.listDbs.EnsureVisible(nIdx);
			}
			this.buttonOK.Enabled = this.listDbs.SelectedItems.Count > 0;
		}

		private void listDbs_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.buttonOK.Enabled = this.listDbs.SelectedItems.Count > 0;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (this.listDbs.SelectedItems.Count == 0)
			{
				return;
			}
			m_nDbId = ((SlpDbDef)this.listDbs.SelectedItems[0].Tag).m_nId;
			this.DialogResult = DialogResult.OK;
		}
	}
}
