using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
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
	public class SelectZoneGroupSetup : SetupListFormBase
	{
		/// <summary>The price zones (SlpFieldValue: zone number and name)</summary>
		public SlpArrayList m_aPriceZones;

		/// <summary>The zone groups edited (SlpZoneGroup)</summary>
		public SlpArrayList m_aPriceZoneGroups;

		private NumTextBox numTextId;
		private TextBox textName;
		private CheckedListBoxEx listZones;
		private ButtonEx buttonClose;

		public SelectZoneGroupSetup()
			: base(false)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.numTextId = new NumTextBox();
			this.textName = new TextBox();
			this.listZones = new CheckedListBoxEx();
			this.buttonClose = new ButtonEx();
			this.SuspendLayout();

			InitList(12, 12, 330, 300, 0);
			this.listItems.Columns.Add(ResourceManage.GetString("No."), 45, HorizontalAlignment.Right);
			this.listItems.Columns.Add(ResourceManage.GetString("Name"), 130, HorizontalAlignment.Left);
			this.listItems.Columns.Add(ResourceManage.GetString("Price Zones"), 130, HorizontalAlignment.Left);

			SetRowLayout(360, 12, 100, 465, 1);
			AddRow("No.", this.numTextId, 0, 60);
			this.numTextId.m_nMinValue = 1;
			this.numTextId.m_nMaxValue = 99;
			AddRow("Name", this.textName, 1, 160);
			this.textName.MaxLength = 32;
			AddRow("Price Zones", this.listZones, 2, 160);
			this.listZones.Height = 150;
			this.listZones.CheckOnClick = true;

			InitEditButtons(465, 232, 4);
			this.buttonDelete.Location = new Point(465, 268);
			InitButton(this.buttonClose, "&Close", ButtonEx.ButtonTypes.Close, 563, 322, 7);
			this.buttonClose.DialogResult = DialogResult.OK;

			InitDialog(638, 364, this.buttonClose, "Price Zone Groups");
			this.Load += new EventHandler(this.SelectZoneGroupSetup_Load);
			this.ResumeLayout(false);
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

		protected override IList Items
		{
			get { return m_aPriceZoneGroups; }
		}

		protected override int NumberOf(object item)
		{
			return ((SlpZoneGroup)item).m_nZoneGroupID;
		}

		protected override string[] RowTexts(object item)
		{
			SlpZoneGroup group = (SlpZoneGroup)item;
			StringBuilder sbZones = new StringBuilder();
			foreach (object zone in group.m_aPriceZones)
			{
				sbZones.Append(sbZones.Length > 0 ? "," : string.Empty).Append(zone);
			}
			return new string[] { group.m_nZoneGroupID.ToString(), group.m_sZoneGroupName, sbZones.ToString() };
		}

		protected override void ShowEntry(object item)
		{
			SlpZoneGroup group = (SlpZoneGroup)item;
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
				this.numTextId.NumValue = NextFreeNumber();
			}
		}

		/// <summary>A group needs a name and a number (1 or more) no other group has.</summary>
		protected override bool CheckInput(object groupChanged)
		{
			int nId = this.numTextId.NumValue;
			if (nId < this.numTextId.m_nMinValue || nId > this.numTextId.m_nMaxValue)
			{
				return Refuse("MsgNumberAlreadyUsed", this.numTextId);
			}
			return CheckNumberAndName(groupChanged, this.numTextId, this.textName);
		}

		/// <summary>A new group of the boxes: the ticked zones' numbers in zone order.</summary>
		protected override object ReadInput(object oldItem)
		{
			SlpArrayList aZones = new SlpArrayList();
			foreach (int nIdx in this.listZones.CheckedIndices)
			{
				aZones.Add(((SlpFieldValue)m_aPriceZones[nIdx]).m_nValue);
			}
			return new SlpZoneGroup(this.numTextId.NumValue, this.textName.Text.Trim(), aZones);
		}
	}
}
