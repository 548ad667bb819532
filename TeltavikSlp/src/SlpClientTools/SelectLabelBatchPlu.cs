using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Picks an item of a label batch: the PLU (typed or chosen from the PLU list) and the number
	/// of labels to print for it. The caller sets m_SlpClient (and PluNo, Quantity for an item
	/// being changed) and reads PluNo and Quantity back after OK; m_bIsModified tells whether
	/// either changed.
	/// </summary>
	public class SelectLabelBatchPlu : FormEx
	{
		/// <summary>The client</summary>
		public SlpClient m_SlpClient;
		/// <summary>True when OK took a PLU or quantity other than those given</summary>
		public bool m_bIsModified = false;

		private int m_nPluNo = 0;
		private int m_nQuantity = 1;
		private NumTextBoxCtrl numTextPluNo;
		private NumTextBoxCtrl numTextQuantity;
		private LabelTitleEx labelPluName;

		public SelectLabelBatchPlu()
		{
			InitializeComponent();
			ResourceManage.ChangeControlText(Controls);
		}

		/// <summary>The PLU of the item</summary>
		public int PluNo
		{
			get { return m_nPluNo; }
			set { m_nPluNo = value; }
		}

		/// <summary>The number of labels printed for the item</summary>
		public int Quantity
		{
			get { return m_nQuantity; }
			set { m_nQuantity = value; }
		}

		private void InitializeComponent()
		{
			this.numTextPluNo = new NumTextBoxCtrl();
			this.numTextQuantity = new NumTextBoxCtrl();
			this.labelPluName = new LabelTitleEx();
			ButtonEx buttonSelect = new ButtonEx();
			this.SuspendLayout();

			DialogLayout.AddTitledBox(this, "PLU No.", 90, this.numTextPluNo, 12, new Size(100, 22), 0);
			this.numTextPluNo.MinimumValue = 1;
			this.numTextPluNo.MaximumValue = 999999;
			this.numTextPluNo.ValueChanged += new NumTextBoxCtrl.ValueChangedDelegate(this.numTextPluNo_ValueChanged);
			buttonSelect.ButtonType = ButtonEx.ButtonTypes.Select;
			buttonSelect.Location = new Point(220, 9);
			buttonSelect.Size = new Size(85, 28);
			buttonSelect.TabIndex = 1;
			buttonSelect.Text = "&Select";
			buttonSelect.Click += new EventHandler(this.buttonSelect_Click);
			this.labelPluName.Location = new Point(110, 42);
			this.labelPluName.Size = new Size(240, 20);
			this.Controls.Add(buttonSelect);
			this.Controls.Add(this.labelPluName);

			DialogLayout.AddTitledBox(this, "Quantity", 90, this.numTextQuantity, 69, new Size(100, 22), 2);
			this.numTextQuantity.MinimumValue = 1;
			this.numTextQuantity.MaximumValue = 999;
			DialogLayout.AddWideOkCancel(this, 170, 105, 3, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(364, 147);
			this.Name = "SelectLabelBatchPlu";
			DialogLayout.SetDialogFrame(this, "Label Batch Item");
			this.Load += new EventHandler(this.SelectLabelBatchPlu_Load);
			this.ResumeLayout(false);
		}

		private void SelectLabelBatchPlu_Load(object sender, EventArgs e)
		{
			numTextPluNo.NumValue = Math.Max(1, m_nPluNo);
			numTextQuantity.NumValue = Math.Max(1, Math.Min(999, m_nQuantity));
			ShowPluName();
		}

		/// <summary>
		/// Shows the description of the PLU typed; an unknown PLU shows that it does not exist.
		/// </summary>
		private void ShowPluName()
		{
			PluSummary pluSummary = m_SlpClient == null ? null : m_SlpClient.GetPluSummary(numTextPluNo.NumValue);
			labelPluName.Text = pluSummary != null ? pluSummary.m_sDescLine1 : ResourceManage.GetString("MsgItemNotExist");
		}

		private void numTextPluNo_ValueChanged(NumTextBoxCtrl sender, int nValue)
		{
			ShowPluName();
		}

		/// <summary>
		/// Picks the PLU from the PLU list.
		/// </summary>
		private void buttonSelect_Click(object sender, EventArgs e)
		{
			int nPluNo;
			if (ClientUtils.SelectRecNoFromTable(m_SlpClient, SlpDataTableId.PLU, numTextPluNo.NumValue, out nPluNo) == SlpErrCode.ERR_NONE)
			{
				numTextPluNo.NumValue = nPluNo;
				ShowPluName();
			}
		}

		/// <summary>
		/// Takes the item when its PLU exists.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (m_SlpClient.GetPluSummary(numTextPluNo.NumValue) == null)
			{
				MessageBox.Show(ResourceManage.GetString("MsgItemNotExist"), SlpApp.theApp.sSoftName);
				numTextPluNo.Focus();
				return;
			}
			m_bIsModified = numTextPluNo.NumValue != m_nPluNo || numTextQuantity.NumValue != m_nQuantity;
			m_nPluNo = numTextPluNo.NumValue;
			m_nQuantity = numTextQuantity.NumValue;
			DialogResult = DialogResult.OK;
		}
	}
}
