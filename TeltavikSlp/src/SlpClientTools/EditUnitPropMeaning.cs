using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits one orientation a label unit property can take (SlpLabelProp.Orientation): its code,
	/// the name shown for it and the orientation it stands for. The caller sets m_OrientValue
	/// before ShowDialog; OK writes the boxes into it and sets m_bIsModify, Cancel leaves it as it
	/// was.
	/// </summary>
	public class EditUnitPropMeaning : EditUnitPropFormBase
	{
		/// <summary>The orientation entry edited (set by the caller before ShowDialog)</summary>
		public SlpOrientValue m_OrientValue;

		private ComboBoxEx comboOrientation;

		public EditUnitPropMeaning()
			: base("Orientation", "Value", 0, 255, 1)
		{
			LabelTitleEx labelOrientation = new LabelTitleEx();
			this.comboOrientation = new ComboBoxEx();
			labelOrientation.Text = ResourceManage.GetString("Orientation");
			labelOrientation.Location = new Point(12, 75);
			labelOrientation.Size = new Size(100, 20);
			this.comboOrientation.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboOrientation.Items.Add(ResourceManage.GetString("Horizontal"));
			this.comboOrientation.Items.Add(ResourceManage.GetString("Vertical"));
			this.comboOrientation.Location = new Point(120, 72);
			this.comboOrientation.Size = new Size(120, 21);
			this.comboOrientation.TabIndex = 2;
			this.Controls.Add(labelOrientation);
			this.Controls.Add(this.comboOrientation);
		}

		protected override SlpFieldValue GetEntry()
		{
			return m_OrientValue ?? (m_OrientValue = new SlpOrientValue());
		}

		protected override void ShowValues(SlpFieldValue entry)
		{
			base.ShowValues(entry);
			this.comboOrientation.SelectedIndex = (m_OrientValue.m_nOrientation == Teltavik.Slp.ScaleDb.Orientation.Vertical) ? 1 : 0;
		}

		/// <summary>Also the orientation; without a name of its own the entry is named after its orientation.</summary>
		protected override void TakeValues(SlpFieldValue entry, int nValue)
		{
			m_OrientValue.m_nValue = nValue;
			m_OrientValue.m_nOrientation = (this.comboOrientation.SelectedIndex == 1) ? Teltavik.Slp.ScaleDb.Orientation.Vertical : Teltavik.Slp.ScaleDb.Orientation.Horizontal;
			m_OrientValue.m_sName = NameOr(this.comboOrientation.Text);
		}
	}
}
