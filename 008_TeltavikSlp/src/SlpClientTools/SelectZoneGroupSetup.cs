using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The price zone groups: lists the groups of m_aPriceZoneGroups (SlpZoneGroup) and adds,
	/// changes and deletes them with the boxes beside the list; a group is a number, a name and
	/// the price zones (of m_aPriceZones, SlpFieldValue) ticked for it. Group 0 stands for all
	/// zones, so groups are numbered from 1. The caller sets both lists before ShowDialog and
	/// takes m_aPriceZoneGroups back afterwards; a changed group is replaced by a new object, so
	/// the groups the caller's list shares with its setup stay as they were.
	/// </summary>
	public class SelectZoneGroupSetup : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The price zones (SlpFieldValue: zone number and name)</summary>
		public SlpArrayList m_aPriceZones;

		/// <summary>The zone groups edited (SlpZoneGroup)</summary>
		public SlpArrayList m_aPriceZoneGroups;

		private ListViewEx listGroups;
		private NumTextBox numTextId;
		private TextBox textName;
		private CheckedListBoxEx listZones;
		private ButtonEx buttonAdd;
		private ButtonEx buttonUpdate;
		private ButtonEx buttonDelete;
		private ButtonEx buttonClose;

		public SelectZoneGroupSetup()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.listGroups = new ListViewEx();
			this.numTextId = new NumTextBox();
			this.textName = new TextBox();
			this.listZones = new CheckedListBoxEx();
			this.buttonAdd = new ButtonEx();
			this.buttonUpdate = new ButtonEx();
			this.buttonDelete = new ButtonEx();
			this.buttonClose = new ButtonEx();
			this.SuspendLayout();

			this.listGroups.View = View.Details;
			this.listGroups.FullRowSelect = true;
			this.listGroups.HideSelection = false;
			this.listGroups.MultiSelect = false;
			this.listGroups.Location = new Point(12, 12);
			this.listGroups.Size = new Size(330, 300);
			this.listGroups.TabIndex = 0;
			this.listGroups.Columns.Add(ResourceManage.GetString("No."), 45, HorizontalAlignment.Right);
			this.listGroups.Columns.Add(ResourceManage.GetString("Name"), 130, HorizontalAlignment.Left);
			this.listGroups.Columns.Add(ResourceManage.GetString("Price Zones"), 130, HorizontalAlignment.Left);
			this.listGroups.SelectedIndexChanged += new EventHandler(this.listGroups_SelectedIndexChanged);
			this.Controls.Add(this.listGroups);

			AddRow("No.", this.numTextId, 0, 60);
			this.numTextId.m_nMinValue = 1;
			this.numTextId.m_nMaxValue = 99;
			AddRow("Name", this.textName, 1, 160);
			this.textName.MaxLength = 32;
			LabelTitleEx labelZones = new LabelTitleEx();
			labelZones.Text = ResourceManage.GetString("Price Zones");
			labelZones.Location = new Point(360, 75);
			labelZones.Size = new Size(100, 20);
			this.listZones.CheckOnClick = true;
			this.listZones.Location = new Point(465, 72);
			this.listZones.Size = new Size(160, 150);
			this.listZones.TabIndex = 3;
			this.Controls.Add(labelZones);
			this.Controls.Add(this.listZones);

			InitButton(this.buttonAdd, "&Add", ButtonEx.ButtonTypes.Add, 465, 232, 4);
			InitButton(this.buttonUpdate, "&Update", ButtonEx.ButtonTypes.Modify, 535, 232, 5);
			InitButton(this.buttonDelete, "&Delete", ButtonEx.ButtonTypes.Delete, 465, 268, 6);
			this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			this.buttonUpdate.Click += new EventHandler(this.buttonUpdate_Click);
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			InitButton(this.buttonClose, "&Close", ButtonEx.ButtonTypes.Close, 563, 322, 7);
			this.buttonClose.DialogResult = DialogResult.OK;

			this.ClientSize = new Size(638, 364);
			this.CancelButton = this.buttonClose;
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = ResourceManage.GetString("Price Zone Groups");
			this.Load += new EventHandler(this.SelectZoneGroupSetup_Load);
			this.ResumeLayout(false);
		}

		/// <summary>A title and its box on row nRow of the right side.</summary>
		private void AddRow(string sTitle, Control control, int nRow, int nWidth)
		{
			LabelTitleEx label = new LabelTitleEx();
			label.Text = ResourceManage.GetString(sTitle);
			label.Location = new Point(360, 15 + 30 * nRow);
			label.Size = new Size(100, 20);
			control.Location = new Point(465, 12 + 30 * nRow);
			control.Size = new Size(nWidth, 21);
			control.TabIndex = 1 + nRow;
			this.Controls.Add(label);
			this.Controls.Add(control);
		}

		private void InitButton(ButtonEx button, string sText, ButtonEx.ButtonTypes nType, int nX, int nY, int nTabIndex)
		{
			button.ButtonType = nType;
			button.Text = ResourceManage.GetString(sText);
			button.Location = new Point(nX, nY);
			button.Size = new Size(62, 30);
			button.TabIndex = nTabIndex;
			this.Controls.Add(button);
		}

		private void SelectZoneGroupSetup_Load(object sender, EventArgs e)
		{
			if (m_aPriceZones == null)
			{
				m_aPriceZones = new SlpArrayList();
			}
			if (m_aPriceZoneGroups == null)
			{
				m_aPriceZoneGroups = new SlpArrayList();
			}
			foreach (SlpFieldValue zone in m_aPriceZones)
			{
				this.listZones.Items.Add(zone.m_nValue.ToString() + ": " + zone.m_sName);
			}
			RefreshList(0);
		}

		private void RefreshList(int nSelect)
		{
			this.listGroups.BeginUpdate();
			this.listGroups.Items.Clear();
			foreach (SlpZoneGroup group in m_aPriceZoneGroups)
			{
				StringBuilder sbZones = new StringBuilder();
				foreach (object zone in group.m_aPriceZones)
				{
					sbZones.Append(sbZones.Length > 0 ? "," : string.Empty).Append(zone);
				}
				ListViewItem item = new ListViewItem(new string[] { group.m_nZoneGroupID.ToString(), group.m_sZoneGroupName, sbZones.ToString() });
				item.Tag = group;
				this.listGroups.Items.Add(item);
			}
			this.listGroups.EndUpdate();
			if (nSelect >= 0 && nSelect < this.listGroups.Items.Count)
			{
				this.listGroups.Items[nSelect].Selected = true;
				this.listGroups.EnsureVisible(nSelect);
			}
			ShowSelected();
		}

		private SlpZoneGroup SelectedGroup
		{
			get
			{
				return (this.listGroups.SelectedItems.Count > 0) ? (SlpZoneGroup)this.listGroups.SelectedItems[0].Tag : null;
			}
		}

		private void ShowSelected()
		{
			SlpZoneGroup group = SelectedGroup;
			if (group != null)
			{
				this.numTextId.NumValue = group.m_nZoneGroupID;
				this.textName.Text = group.m_sZoneGroupName;
				for (int i = 0; i < m_aPriceZones.Count; i++)
				{
					this.listZones.SetItemChecked(i, group.m_aPriceZones.Contains(((SlpFieldValue)m_aPriceZones[i]).m_nValue));
				}
			}
			else
			{
				this.numTextId.NumValue = NextFreeId();
			}
			this.buttonUpdate.Enabled = group != null;
			this.buttonDelete.Enabled = group != null;
		}

		private int NextFreeId()
		{
			int nId = 1;
			while (FindGroup(nId) != null)
			{
				nId++;
			}
			return nId;
		}

		private SlpZoneGroup FindGroup(int nId)
		{
			foreach (SlpZoneGroup group in m_aPriceZoneGroups)
			{
				if (group.m_nZoneGroupID == nId)
				{
					return group;
				}
			}
			return null;
		}

		private void listGroups_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowSelected();
		}

		/// <summary>A group needs a name and a number (1 or more) no other group has.</summary>
		private bool CheckInput(SlpZoneGroup groupChanged)
		{
			int nId = this.numTextId.NumValue;
			SlpZoneGroup other = FindGroup(nId);
			if (nId < this.numTextId.m_nMinValue || nId > this.numTextId.m_nMaxValue || (other != null && other != groupChanged))
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgNumberAlreadyUsed"), this.Text);
				this.numTextId.Focus();
				return false;
			}
			if (this.textName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgEnterName"), this.Text);
				this.textName.Focus();
				return false;
			}
			return true;
		}

		/// <summary>A new group of the boxes: the ticked zones' numbers in zone order.</summary>
		private SlpZoneGroup ReadInput()
		{
			SlpArrayList aZones = new SlpArrayList();
			foreach (int nIdx in this.listZones.CheckedIndices)
			{
				aZones.Add(((SlpFieldValue)m_aPriceZones[nIdx]).m_nValue);
			}
			return new SlpZoneGroup(this.numTextId.NumValue, this.textName.Text.Trim(), aZones);
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			if (!CheckInput(null))
			{
				return;
			}
			m_aPriceZoneGroups.Add(ReadInput());
			RefreshList(m_aPriceZoneGroups.Count - 1);
		}

		private void buttonUpdate_Click(object sender, EventArgs e)
		{
			SlpZoneGroup group = SelectedGroup;
			if (group == null || !CheckInput(group))
			{
				return;
			}
			int nPos = m_aPriceZoneGroups.IndexOf(group);
			m_aPriceZoneGroups[nPos] = ReadInput();
			RefreshList(nPos);
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			SlpZoneGroup group = SelectedGroup;
			if (group == null)
			{
				return;
			}
			if (MessageBox.Show(this, ResourceManage.GetString("MsgAskDelSetupItem"), this.Text,
				MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			int nPos = m_aPriceZoneGroups.IndexOf(group);
			m_aPriceZoneGroups.RemoveAt(nPos);
			RefreshList(Math.Min(nPos, m_aPriceZoneGroups.Count - 1));
		}
	}
}
