using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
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
	public class SelectLabelSizeSetup : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The label sizes edited (set by the caller before ShowDialog)</summary>
		public SlpLabelSizeSettings m_LabelSizeSettings;

		private ListViewEx listSizes;
		private NumTextBox numTextLabelNo;
		private TextBox textName;
		private NumTextBox numTextDescWidth;
		private NumTextBox numTextLineSpacing;
		private ButtonEx buttonAdd;
		private ButtonEx buttonUpdate;
		private ButtonEx buttonDelete;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public SelectLabelSizeSetup()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.listSizes = new ListViewEx();
			this.numTextLabelNo = new NumTextBox();
			this.textName = new TextBox();
			this.numTextDescWidth = new NumTextBox();
			this.numTextLineSpacing = new NumTextBox();
			this.buttonAdd = new ButtonEx();
			this.buttonUpdate = new ButtonEx();
			this.buttonDelete = new ButtonEx();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			this.listSizes.View = View.Details;
			this.listSizes.FullRowSelect = true;
			this.listSizes.HideSelection = false;
			this.listSizes.MultiSelect = false;
			this.listSizes.Location = new Point(12, 12);
			this.listSizes.Size = new Size(320, 260);
			this.listSizes.TabIndex = 0;
			this.listSizes.Columns.Add(ResourceManage.GetString("Label No."), 70, HorizontalAlignment.Right);
			this.listSizes.Columns.Add(ResourceManage.GetString("Name"), 150, HorizontalAlignment.Left);
			this.listSizes.Columns.Add(ResourceManage.GetString("Width"), 80, HorizontalAlignment.Right);
			this.listSizes.SelectedIndexChanged += new EventHandler(this.listSizes_SelectedIndexChanged);
			this.Controls.Add(this.listSizes);

			AddRow("Label No.", this.numTextLabelNo, 0, 60);
			this.numTextLabelNo.m_nMinValue = 0;
			this.numTextLabelNo.m_nMaxValue = 999;
			AddRow("Name", this.textName, 1, 150);
			this.textName.MaxLength = 32;
			AddRow("Description Width", this.numTextDescWidth, 2, 60);
			this.numTextDescWidth.m_nMinValue = 1;
			this.numTextDescWidth.m_nMaxValue = 9999;

			InitButton(this.buttonAdd, "&Add", ButtonEx.ButtonTypes.Add, 350, 104, 4);
			InitButton(this.buttonUpdate, "&Update", ButtonEx.ButtonTypes.Modify, 420, 104, 5);
			InitButton(this.buttonDelete, "&Delete", ButtonEx.ButtonTypes.Delete, 490, 104, 6);
			this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			this.buttonUpdate.Click += new EventHandler(this.buttonUpdate_Click);
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);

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

			InitButton(this.buttonOK, "OK", ButtonEx.ButtonTypes.OK, 420, 284, 8);
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			InitButton(this.buttonCancel, "Cancel", ButtonEx.ButtonTypes.Cancel, 490, 284, 9);
			this.buttonCancel.DialogResult = DialogResult.Cancel;

			this.ClientSize = new Size(566, 326);
			this.CancelButton = this.buttonCancel;
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = ResourceManage.GetString("Label Sizes");
			this.Load += new EventHandler(this.SelectLabelSizeSetup_Load);
			this.ResumeLayout(false);
		}

		/// <summary>A title and its box on row nRow of the right side.</summary>
		private void AddRow(string sTitle, Control control, int nRow, int nWidth)
		{
			LabelTitleEx label = new LabelTitleEx();
			label.Text = ResourceManage.GetString(sTitle);
			label.Location = new Point(350, 15 + 30 * nRow);
			label.Size = new Size(140, 20);
			control.Location = new Point(495, 12 + 30 * nRow);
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

		private void SelectLabelSizeSetup_Load(object sender, EventArgs e)
		{
			if (m_LabelSizeSettings == null)
			{
				m_LabelSizeSettings = new SlpLabelSizeSettings();
			}
			this.numTextLineSpacing.NumValue = m_LabelSizeSettings.m_nDefaultLineSpacing;
			RefreshList(0);
		}

		private void RefreshList(int nSelect)
		{
			this.listSizes.BeginUpdate();
			this.listSizes.Items.Clear();
			foreach (SlpLabelSize size in m_LabelSizeSettings.m_aLabelSizes)
			{
				ListViewItem item = new ListViewItem(new string[] { size.m_nLabelNo.ToString(), size.m_sName, size.m_nDescWidth.ToString() });
				item.Tag = size;
				this.listSizes.Items.Add(item);
			}
			this.listSizes.EndUpdate();
			if (nSelect >= 0 && nSelect < this.listSizes.Items.Count)
			{
				this.listSizes.Items[nSelect].Selected = true;
				this.listSizes.EnsureVisible(nSelect);
			}
			ShowSelected();
		}

		private SlpLabelSize SelectedSize
		{
			get
			{
				return (this.listSizes.SelectedItems.Count > 0) ? (SlpLabelSize)this.listSizes.SelectedItems[0].Tag : null;
			}
		}

		private void ShowSelected()
		{
			SlpLabelSize size = SelectedSize;
			if (size != null)
			{
				this.numTextLabelNo.NumValue = size.m_nLabelNo;
				this.textName.Text = size.m_sName;
				this.numTextDescWidth.NumValue = size.m_nDescWidth;
			}
			this.buttonUpdate.Enabled = size != null;
			// One size is always kept: it is the one labels fall back on.
			this.buttonDelete.Enabled = size != null && m_LabelSizeSettings.m_aLabelSizes.Count > 1;
		}

		private void listSizes_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowSelected();
		}

		/// <summary>A size needs a name, a width and a label number no other size has.</summary>
		private bool CheckInput(SlpLabelSize sizeChanged)
		{
			foreach (SlpLabelSize size in m_LabelSizeSettings.m_aLabelSizes)
			{
				if (size != sizeChanged && size.m_nLabelNo == this.numTextLabelNo.NumValue)
				{
					MessageBox.Show(this, ResourceManage.GetString("MsgNumberAlreadyUsed"), this.Text);
					this.numTextLabelNo.Focus();
					return false;
				}
			}
			if (this.textName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgEnterName"), this.Text);
				this.textName.Focus();
				return false;
			}
			if (this.numTextDescWidth.NumValue < this.numTextDescWidth.m_nMinValue)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgInvalidValue"), this.Text);
				this.numTextDescWidth.Focus();
				return false;
			}
			return true;
		}

		private void ReadInput(SlpLabelSize size)
		{
			size.m_nLabelNo = this.numTextLabelNo.LimitCheck(this.numTextLabelNo.NumValue);
			size.m_sName = this.textName.Text.Trim();
			size.m_nDescWidth = this.numTextDescWidth.LimitCheck(this.numTextDescWidth.NumValue);
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			if (!CheckInput(null))
			{
				return;
			}
			SlpLabelSize size = new SlpLabelSize();
			ReadInput(size);
			m_LabelSizeSettings.m_aLabelSizes.Add(size);
			RefreshList(m_LabelSizeSettings.m_aLabelSizes.Count - 1);
		}

		private void buttonUpdate_Click(object sender, EventArgs e)
		{
			SlpLabelSize size = SelectedSize;
			if (size == null || !CheckInput(size))
			{
				return;
			}
			ReadInput(size);
			RefreshList(m_LabelSizeSettings.m_aLabelSizes.IndexOf(size));
		}

		/// <summary>
		/// Deletes the selected size, and the default sizes that name its label number.
		/// </summary>
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			SlpLabelSize size = SelectedSize;
			if (size == null || m_LabelSizeSettings.m_aLabelSizes.Count <= 1)
			{
				return;
			}
			if (MessageBox.Show(this, ResourceManage.GetString("MsgAskDelSetupItem"), this.Text,
				MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			int nPos = m_LabelSizeSettings.m_aLabelSizes.IndexOf(size);
			m_LabelSizeSettings.m_aLabelSizes.Remove(size);
			for (int i = m_LabelSizeSettings.m_aDefaultLabelSizes.Count - 1; i >= 0; i--)
			{
				if (((LabelSizeSetting)m_LabelSizeSettings.m_aDefaultLabelSizes[i]).m_nLabelNo == size.m_nLabelNo)
				{
					m_LabelSizeSettings.m_aDefaultLabelSizes.RemoveAt(i);
				}
			}
			RefreshList(Math.Min(nPos, m_LabelSizeSettings.m_aLabelSizes.Count - 1));
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_LabelSizeSettings.m_nDefaultLineSpacing = this.numTextLineSpacing.LimitCheck(this.numTextLineSpacing.NumValue);
			this.DialogResult = DialogResult.OK;
		}
	}
}
