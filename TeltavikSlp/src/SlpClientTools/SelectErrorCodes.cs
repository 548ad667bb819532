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
	/// The error texts: the errors the scales report and the communication errors, each a list
	/// of SlpFieldValue (the error number and its text). The combo above the list chooses which
	/// list is edited; the boxes beside it add, change and delete entries, kept in number order.
	/// The caller sets both lists (locked copies) before ShowDialog; the changes are made in them
	/// and set m_bIsModified, which the caller clears on Cancel and otherwise takes as the sign to
	/// put them back.
	/// </summary>
	public class SelectErrorCodes : SetupListFormBase
	{
		/// <summary>The errors the scales report (SlpFieldValue)</summary>
		public SlpArrayList m_ScaleErrorCodes;

		/// <summary>The communication errors (SlpFieldValue)</summary>
		public SlpArrayList m_CommsErrorCodes;

		private ComboBoxEx comboKind;
		private NumTextBox numTextCode;
		private TextBox textMessage;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public SelectErrorCodes()
			: base(true)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.comboKind = new ComboBoxEx();
			this.numTextCode = new NumTextBox();
			this.textMessage = new TextBox();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			this.comboKind.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboKind.Items.Add(ResourceManage.GetString("Scale Errors"));
			this.comboKind.Items.Add(ResourceManage.GetString("Communication Errors"));
			this.comboKind.Location = new Point(12, 12);
			this.comboKind.Size = new Size(220, 21);
			this.comboKind.TabIndex = 0;
			this.comboKind.SelectedIndexChanged += new EventHandler(this.comboKind_SelectedIndexChanged);
			this.Controls.Add(this.comboKind);

			InitList(12, 42, 500, 250, 1);
			this.listItems.Columns.Add(ResourceManage.GetString("Code"), 70, HorizontalAlignment.Right);
			this.listItems.Columns.Add(ResourceManage.GetString("Message"), 400, HorizontalAlignment.Left);

			SetRowLayout(12, 302, 80, 100, 2);
			AddRow("Code", this.numTextCode, 0, 70);
			this.numTextCode.m_nMinValue = 0;
			this.numTextCode.m_nMaxValue = 99999;
			AddRow("Message", this.textMessage, 1, 412);
			this.textMessage.MaxLength = 100;

			InitEditButtons(12, 366, 4);
			DialogLayout.InitOkCancel(this.buttonOK, this.buttonCancel, 380, 366, 7, null);
			this.buttonOK.DialogResult = DialogResult.OK;
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);

			InitDialog(524, 408, this.buttonCancel, "Error Codes");
			this.Load += new EventHandler(this.SelectErrorCodes_Load);
			this.ResumeLayout(false);
		}

		private void SelectErrorCodes_Load(object sender, EventArgs e)
		{
			if (m_ScaleErrorCodes == null)
			{
				m_ScaleErrorCodes = new SlpArrayList();
			}
			if (m_CommsErrorCodes == null)
			{
				m_CommsErrorCodes = new SlpArrayList();
			}
			this.comboKind.SelectedIndex = 0;
		}

		/// <summary>The list the combo chooses</summary>
		protected override IList Items
		{
			get { return (this.comboKind.SelectedIndex == 1) ? m_CommsErrorCodes : m_ScaleErrorCodes; }
		}

		private void comboKind_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshList(0);
		}

		protected override int NumberOf(object item)
		{
			return ((SlpFieldValue)item).m_nValue;
		}

		protected override string[] RowTexts(object item)
		{
			SlpFieldValue code = (SlpFieldValue)item;
			return new string[] { code.m_nValue.ToString(), code.m_sName };
		}

		protected override void ShowEntry(object item)
		{
			SlpFieldValue code = (SlpFieldValue)item;
			if (code != null)
			{
				this.numTextCode.NumValue = code.m_nValue;
				this.textMessage.Text = code.m_sName;
			}
		}

		/// <summary>An entry needs a text and a number no other entry of the list has.</summary>
		protected override bool CheckInput(object codeChanged)
		{
			return CheckNumberAndName(codeChanged, this.numTextCode, this.textMessage);
		}

		protected override object ReadInput(object oldItem)
		{
			SlpFieldValue code = (oldItem != null) ? (SlpFieldValue)oldItem : new SlpFieldValue();
			code.m_nValue = this.numTextCode.LimitCheck(this.numTextCode.NumValue);
			code.m_sName = this.textMessage.Text.Trim();
			return code;
		}

		/// <summary>An entry changed moves to its place in number order.</summary>
		protected override int PutBack(object oldItem, object item)
		{
			Items.Remove(oldItem);
			return InsertInNumberOrder(item);
		}
	}
}
