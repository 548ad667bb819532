using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The label sizes: lists the sizes of m_LabelSizeSettings (label number, name, width of the
	/// description) and adds, changes and deletes them with the boxes beside the list; also the
	/// default line spacing of label descriptions. The caller sets m_LabelSizeSettings (a locked
	/// copy) before ShowDialog and puts it back after OK; the changes are made in it as they are
	/// entered, and Cancel leaves the caller to drop the copy.
	/// </summary>
	public class SelectLabelSizeSetup : SetupListFormBase
	{
		/// <summary>The label sizes edited (set by the caller before ShowDialog)</summary>
		public SlpLabelSizeSettings m_LabelSizeSettings;

		private NumTextBox numTextLabelNo;
		private TextBox textName;
		private NumTextBox numTextDescWidth;
		private NumTextBox numTextLineSpacing;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public SelectLabelSizeSetup()
			: base(false)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.numTextLabelNo = new NumTextBox();
			this.textName = new TextBox();
			this.numTextDescWidth = new NumTextBox();
			this.numTextLineSpacing = new NumTextBox();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			InitList(12, 12, 320, 260, 0);
			this.listItems.Columns.Add(ResourceManage.GetString("Label No."), 70, HorizontalAlignment.Right);
			this.listItems.Columns.Add(ResourceManage.GetString("Name"), 150, HorizontalAlignment.Left);
			this.listItems.Columns.Add(ResourceManage.GetString("Width"), 80, HorizontalAlignment.Right);

			SetRowLayout(350, 12, 140, 495, 1);
			AddRow("Label No.", this.numTextLabelNo, 0, 60);
			this.numTextLabelNo.m_nMinValue = 0;
			this.numTextLabelNo.m_nMaxValue = 999;
			AddRow("Name", this.textName, 1, 150);
			this.textName.MaxLength = 32;
			AddRow("Description Width", this.numTextDescWidth, 2, 60);
			this.numTextDescWidth.m_nMinValue = 1;
			this.numTextDescWidth.m_nMaxValue = 9999;

			InitEditButtons(350, 104, 4);

			LabelTitleEx labelSpacing = new LabelTitleEx();
			labelSpacing.Text = ResourceManage.GetString("Default Line Spacing");
			labelSpacing.Location = new Point(350, 180);
			labelSpacing.Size = new Size(140, 20);
			this.numTextLineSpacing.Location = new Point(495, 177);
			this.numTextLineSpacing.Size = new Size(60, 21);
			this.numTextLineSpacing.m_nMinValue = 0;
			this.numTextLineSpacing.m_nMaxValue = 99;
			this.numTextLineSpacing.TabIndex = 7;
			this.Controls.Add(labelSpacing);
			this.Controls.Add(this.numTextLineSpacing);

			DialogLayout.InitOkCancel(this.buttonOK, this.buttonCancel, 420, 284, 8, new EventHandler(this.buttonOK_Click));
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);

			InitDialog(566, 326, this.buttonCancel, "Label Sizes");
			this.Load += new EventHandler(this.SelectLabelSizeSetup_Load);
			this.ResumeLayout(false);
		}

		private void SelectLabelSizeSetup_Load(object sender, EventArgs e)
		{
			if (m_LabelSizeSettings == null)
			{
				m_LabelSizeSettings = new SlpLabelSizeSettings();
			}
			this.numTextLineSpacing.NumValue = m_LabelSizeSettings.m_nDefaultLineSpacing;
			RefreshList(0);
		}

		protected override IList Items
		{
			get { return m_LabelSizeSettings.m_aLabelSizes; }
		}

		protected override int NumberOf(object item)
		{
			return ((SlpLabelSize)item).m_nLabelNo;
		}

		protected override string[] RowTexts(object item)
		{
			SlpLabelSize size = (SlpLabelSize)item;
			return new string[] { size.m_nLabelNo.ToString(), size.m_sName, size.m_nDescWidth.ToString() };
		}

		protected override void ShowEntry(object item)
		{
			SlpLabelSize size = (SlpLabelSize)item;
			if (size != null)
			{
				this.numTextLabelNo.NumValue = size.m_nLabelNo;
				this.textName.Text = size.m_sName;
				this.numTextDescWidth.NumValue = size.m_nDescWidth;
			}
		}

		/// <summary>One size is always kept: it is the one labels fall back on.</summary>
		protected override bool CanDelete(object item)
		{
			return item != null && m_LabelSizeSettings.m_aLabelSizes.Count > 1;
		}

		/// <summary>A size needs a name, a width and a label number no other size has.</summary>
		protected override bool CheckInput(object sizeChanged)
		{
			if (!CheckNumberAndName(sizeChanged, this.numTextLabelNo, this.textName))
			{
				return false;
			}
			if (this.numTextDescWidth.NumValue < this.numTextDescWidth.m_nMinValue)
			{
				return Refuse("MsgInvalidValue", this.numTextDescWidth);
			}
			return true;
		}

		protected override object ReadInput(object oldItem)
		{
			SlpLabelSize size = (oldItem != null) ? (SlpLabelSize)oldItem : new SlpLabelSize();
			size.m_nLabelNo = this.numTextLabelNo.LimitCheck(this.numTextLabelNo.NumValue);
			size.m_sName = this.textName.Text.Trim();
			size.m_nDescWidth = this.numTextDescWidth.LimitCheck(this.numTextDescWidth.NumValue);
			return size;
		}

		/// <summary>The default sizes that name the label number of a size deleted go with it.</summary>
		protected override void OnDeleted(object item)
		{
			SlpLabelSize size = (SlpLabelSize)item;
			for (int i = m_LabelSizeSettings.m_aDefaultLabelSizes.Count - 1; i >= 0; i--)
			{
				if (((LabelSizeSetting)m_LabelSizeSettings.m_aDefaultLabelSizes[i]).m_nLabelNo == size.m_nLabelNo)
				{
					m_LabelSizeSettings.m_aDefaultLabelSizes.RemoveAt(i);
				}
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_LabelSizeSettings.m_nDefaultLineSpacing = this.numTextLineSpacing.LimitCheck(this.numTextLineSpacing.NumValue);
			this.DialogResult = DialogResult.OK;
		}
	}
}
