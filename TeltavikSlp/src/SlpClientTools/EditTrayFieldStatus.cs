using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The tray fields of the four weigher-wrapper models (WM-4000, WM-Nano, WM-AI, WM-Micro):
	/// the combo chooses the model, the list shows its fields with whether each is in use, shown
	/// and editable, and a field is edited through EditGeneralFieldDef. The caller gives the field
	/// list of each model's locked setup object; the fields are changed in those lists, and each
	/// model's m_bIsModified... flag tells the caller to put that model's object back.
	/// </summary>
	public class EditTrayFieldStatus : SelectionListFormBase
	{
		/// <summary>The WM-4000 tray fields (SlpField)</summary>
		public SlpArrayList m_aWm4000Fields;
		/// <summary>The WM-Nano tray fields (SlpField)</summary>
		public SlpArrayList m_aWmNanoFields;
		/// <summary>The WM-AI tray fields (SlpField)</summary>
		public SlpArrayList m_aWmAiFields;
		/// <summary>The WM-Micro tray fields (SlpField)</summary>
		public SlpArrayList m_aWmMicroFields;

		/// <summary>True when a WM-4000 field was changed</summary>
		public bool m_bIsModifiedWm4000 = false;
		/// <summary>True when a WM-Nano field was changed</summary>
		public bool m_bIsModifiedWmNano = false;
		/// <summary>True when a WM-AI field was changed</summary>
		public bool m_bIsModifiedWmAi = false;
		/// <summary>True when a WM-Micro field was changed</summary>
		public bool m_bIsModifiedWmMicro = false;

		private ComboBoxEx comboModel;

		public EditTrayFieldStatus()
			: base(36, 528, 420, SelectionListMode.Edit)
		{
			AddColumn(46, "Name");
			AddColumn(17, "Enable");
			AddColumn(17, "Display");
			AddColumn(17, "Edit");

			LabelTitleEx labelModel = new LabelTitleEx();
			this.comboModel = new ComboBoxEx();
			labelModel.Text = ResourceManage.GetString("Model");
			labelModel.Location = new Point(8, 11);
			labelModel.Size = new Size(80, 20);
			this.comboModel.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboModel.Items.Add("WM-4000");
			this.comboModel.Items.Add("WM-Nano");
			this.comboModel.Items.Add("WM-AI");
			this.comboModel.Items.Add("WM-Micro");
			this.comboModel.Location = new Point(92, 8);
			this.comboModel.Size = new Size(160, 21);
			this.comboModel.TabIndex = 0;
			this.comboModel.SelectedIndexChanged += new EventHandler(this.comboModel_SelectedIndexChanged);
			this.selectionList.TabIndex = 1;
			this.Controls.Add(labelModel);
			this.Controls.Add(this.comboModel);
			this.Text = SlpUtils.GetSlpSetupTypeName(SlpSetupType.TrayFields);
			this.Load += new EventHandler(this.EditTrayFieldStatus_Load);
		}

		private void EditTrayFieldStatus_Load(object sender, EventArgs e)
		{
			selectionList.m_SlpClient = m_SlpClient;
			this.comboModel.SelectedIndex = 0;
		}

		/// <summary>The fields of the model the combo chooses (empty when the caller gave none)</summary>
		private SlpArrayList Fields
		{
			get
			{
				SlpArrayList aFields;
				switch (this.comboModel.SelectedIndex)
				{
					case 1:
						aFields = m_aWmNanoFields;
						break;
					case 2:
						aFields = m_aWmAiFields;
						break;
					case 3:
						aFields = m_aWmMicroFields;
						break;
					default:
						aFields = m_aWm4000Fields;
						break;
				}
				return aFields ?? new SlpArrayList();
			}
		}

		/// <summary>Marks the model the combo chooses as changed.</summary>
		private void SetModified()
		{
			switch (this.comboModel.SelectedIndex)
			{
				case 1:
					m_bIsModifiedWmNano = true;
					break;
				case 2:
					m_bIsModifiedWmAi = true;
					break;
				case 3:
					m_bIsModifiedWmMicro = true;
					break;
				default:
					m_bIsModifiedWm4000 = true;
					break;
			}
		}

		private void comboModel_SelectedIndexChanged(object sender, EventArgs e)
		{
			selectionList.m_nSelectionIdx = 0;
			selectionList.m_bIsInitialized = false;
			selectionList.RefreshItems();
		}

		protected override bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			return GetFieldData(Fields, false, nIdx, ref aStrings, ref listViewItemTag);
		}

		/// <summary>The field is edited on a copy, which is copied back on OK.</summary>
		protected override bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (!EditField(Fields, nIdx))
			{
				return false;
			}
			bIsNew = false;
			SetModified();
			return true;
		}
	}
}
