/*
 * Shows one customer row with its transaction rows and lets the user edit the customer number,
 * name and credit limit. The caller must set m_SlpClient, m_table, m_tableItems, m_dataRow and
 * m_aDataRowItems before the form loads. The Load handler copies the row into the controls and
 * records the three editable values in oldValues. Save writes the controls back into the same
 * DataRow and records them again. Closing compares the controls with that record and asks whether
 * to save when they differ.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using Teltavik.Slp.Resource;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	public class EditCustomer : FormEx
	{
		public SlpClient m_SlpClient;

		public SlpDbTable m_table;
		public SlpDbTable m_tableItems;

		public DataTable  m_dataTableItems;
		public DataRow    m_dataRow;
		/// <summary>
		/// DataRows from m_tableItems; each one becomes one list view row.
		/// </summary>
		public ArrayList  m_aDataRowItems;

		public bool       m_bIsAddNew;

		public bool       m_bIsCancel;
		/// <summary>
		/// Lets a close with no pending edits still return OK after an earlier Save.
		/// </summary>
		private bool      m_bIsSave;
		private bool      m_bIsFormClosed;

		private System.ComponentModel.IContainer components;
		private ButtonEx buttonSave;
		private LabelEx labelCustomerInfo;
		private LabelTitleEx label1;
		private LabelTitleEx labelTitleEx1;
		private LabelTitleEx labelTitleEx2;
		private LabelTitleEx labelTitleEx3;
		private LabelTitleEx labelTitleEx4;
		private NumTextBoxCtrl numTextCustomerNo;
		private NumTextBoxCtrl numTextCreditLimit;
		private LabelTitleEx labelAccountBalance;
		private LabelTitleEx labelDeposit;
		private TextBox txtName;
		private LabelEx labelEx1;
		private ListViewEx listViewTran;
		private ColumnHeader colDate;
		private ColumnHeader colEntryNo;
		private ColumnHeader colNo;
		private ColumnHeader colTranFlag;
		private ColumnHeader colAmount;
		private ButtonEx buttonCancel;

		public bool IsFormClosed
		{
			get { return m_bIsFormClosed; }
		}

		/// <summary>
		/// Both lists hold customer number, name and credit limit in that order, so IsModified can
		/// compare them by index.
		/// </summary>
		private ArrayList oldValues = new ArrayList();
		private ArrayList newValues = new ArrayList();

		public EditCustomer()
		{
			InitializeComponent();

			numTextCustomerNo.MaximumValue = 999999;

			txtName.MaxLength = 50;

			// The decimal digits of the credit limit come from the setup field definition and
			// replace the designer's value of 2.
			SlpField field = SlpClient.m_Setup.m_aPluFields.GetSlpField( ( int )SlpDataId.PluDataIds.CREDIT_LIMIT );
			numTextCreditLimit.DecPtDigits = field.m_nDecPtDigits;

			ResourceManage.ChangeControlText( Controls );
			listViewTran.Columns[ 0 ].Text = ResourceManage.GetString( "No." );
			listViewTran.Columns[ 1 ].Text = ResourceManage.GetString( "Date" );
			listViewTran.Columns[ 2 ].Text = ResourceManage.GetString( "Entry No." );
			listViewTran.Columns[ 3 ].Text = ResourceManage.GetString( "Transaction" );
			listViewTran.Columns[ 4 ].Text = ResourceManage.GetString( "Amount" );
		}
		
		private void EditCustomer_Load(object sender, EventArgs e)
		{
			numTextCustomerNo.NumValue = ( int )m_table.GetRecordNo(m_dataRow);
			txtName.Text = m_table.GetStringValue( m_dataRow, 1 );
			numTextCreditLimit.NumValue = m_table.GetNumericValue( m_dataRow, ( int )CustomerTable.SlpDataIds.CREDIT_LIMIT );
			labelAccountBalance.Text = ((CustomerTable)m_table).GetFormattedPrice( m_dataRow, ( int )CustomerTable.SlpDataIds.ACCOUNT_ALANCE );
			labelDeposit.Text = ((CustomerTable)m_table).GetFormattedPrice( m_dataRow, ( int )CustomerTable.SlpDataIds.DEPOSIT );

			listViewTran.Items.Clear();
			foreach( DataRow item in m_aDataRowItems )
			{
				string[] strItem = new string[ 5 ];
				strItem[ 0 ] = m_tableItems.GetNumericValue( item, ( int )CustomerItemsTable.SlpDataIds.UNDEFINED ).ToString();
				strItem[ 1 ] = m_tableItems.GetDateValue( item, ( int )CustomerItemsTable.SlpDataIds.TRANS_DATE ).ToShortDateString();
				// Pads to the length of "99999999", which is eight characters, so entry 123 shows
				// as "00000123".
				strItem[ 2 ] = m_tableItems.GetNumericValue( item, ( int )CustomerItemsTable.SlpDataIds.ENTRY_NO ).ToString().PadLeft( 99999999.ToString().Length, '0' );
				strItem[ 3 ] = ((CustomerItemsTable)m_tableItems).GetOperationFlgName( item );
				strItem[ 4 ] = ((CustomerItemsTable)m_tableItems).GetFormattedPrice( item, ( int )CustomerItemsTable.SlpDataIds.AMOUNT );

				listViewTran.Items.Add( new ListViewItem( strItem ) );
			}

			// Saving is allowed when the client supports updates on the transactions table, or
			// when the record is new.
			buttonSave.Enabled = m_SlpClient.IsDataUpdateSupported( SlpDataTableId.TRANSACTIONS ) || m_bIsAddNew;

			SlpUtils.ModifyFonts( txtName );

			this.Text += " - " + m_SlpClient.GetDBName;

			// This runs after the controls are filled, so IsModified stays false until the user
			// edits something.
			SetArrayList( oldValues );

			numTextCustomerNo.Focus();
			return;
		}

		private void EditCustomer_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Blocks a second pass while closing is under way. The flag is cleared again on Cancel
			// so the next close attempt prompts again.
			if( m_bIsClosing == true )
			{
				return;
			}
			m_bIsClosing = true;

			if( IsModified() == false )
			{
				if( m_bIsSave == true )
				{
					DialogResult = DialogResult.OK;
				}
				return;
			}

			// Yes writes the values and returns OK. No closes without writing. Cancel keeps the
			// form open.
			DialogResult retRes = MessageBox.Show( ResourceManage.GetString( "MsgSaveChanges" ),
				SlpApp.theApp.sSoftName, MessageBoxButtons.YesNoCancel );
			if( retRes == DialogResult.Yes )
			{
				SetValues();
				DialogResult = DialogResult.OK;
			}
			if( retRes == DialogResult.Cancel )
			{
				e.Cancel = true;
				m_bIsClosing = false;
			}
			return;		
		}

		private void EditCustomer_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			m_bIsFormClosed = true;
			return;
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			SetValues();
			m_bIsSave = true;
			// Records the values again so that the FormClosing raised by Close finds nothing
			// modified and returns OK through m_bIsSave.
			SetArrayList( oldValues );
            // The form closes itself only when it has an MDI parent; otherwise it stays open after
            // saving.
            if ((IParentForm)MdiParent != null) { Close(); }
			return;
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			m_bIsCancel = true;
			// FormClosing still runs after this. If there are edits and the user answers Yes
			// there, DialogResult becomes OK instead.
			DialogResult = DialogResult.Cancel;
			Close();
			return;
		}

		private void SetArrayList( ArrayList arr )
		{
			arr.Clear();
			arr.Add( numTextCustomerNo.NumValue );
			arr.Add( txtName.Text );
			arr.Add( numTextCreditLimit.NumValue );
			return;
		}

		private void SetValues()
		{
			// A changed customer number resets balance and deposit before the new number is
			// written. For example, changing 12 to 15 sets both to 0.
			if( ( int )oldValues[0] != numTextCustomerNo.NumValue )
			{
				m_table.SetValue( m_dataRow, ( int )CustomerTable.SlpDataIds.ACCOUNT_ALANCE, 0 );
				m_table.SetValue( m_dataRow, ( int )CustomerTable.SlpDataIds.DEPOSIT, 0 );
			}

			m_table.SetValue( m_dataRow, ( int )CustomerTable.SlpDataIds.CUSTOMER_NO, numTextCustomerNo.NumValue );
			m_table.SetValue( m_dataRow, ( int )CustomerTable.SlpDataIds.NAME, txtName.Text );
			m_table.SetValue( m_dataRow, ( int )CustomerTable.SlpDataIds.CREDIT_LIMIT, numTextCreditLimit.NumValue );
			return;
		}

		/// <summary>
		/// Refills newValues from the controls and compares each entry with Equals, so boxed
		/// numbers compare by value and strings by content.
		/// </summary>
		private bool IsModified() 
		{

			SetArrayList( newValues );

			if( newValues == null || oldValues == null ) 
			{
				return false;
			}
			for( int i = 0; i < newValues.Count; i++ ) 
			{
				if( newValues[ i ].Equals( oldValues[ i ] ) == false ) 
				{
					return true;
				}
			}
			return false;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Forms Designer Generated Code
		/// <summary>
		/// Sample values set here, such as 999999 and the fifty-digit name, are overwritten by the
		/// constructor and the Load handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditCustomer));
			this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.labelCustomerInfo = new Teltavik.Slp.UI.WinControls.LabelEx();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelTitleEx1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelTitleEx2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelTitleEx3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelTitleEx4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextCustomerNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.numTextCreditLimit = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.labelAccountBalance = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelDeposit = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.txtName = new System.Windows.Forms.TextBox();
			this.labelEx1 = new Teltavik.Slp.UI.WinControls.LabelEx();
			this.listViewTran = new Teltavik.Slp.UI.WinControls.ListViewEx();
			this.colNo = (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader());
			this.colDate = (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader());
			this.colEntryNo = (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader());
			this.colTranFlag = (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader());
			this.colAmount = (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader());
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.SuspendLayout();
			// 
			// buttonSave
			// 
			this.buttonSave.BackImage = null;
			this.buttonSave.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
			this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
			this.buttonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSave.Location = new System.Drawing.Point(9, 7);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(62, 30);
			this.buttonSave.TabIndex = 13;
			this.buttonSave.Text = "&Save";
			this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonSave.UseVisualStyleBackColor = false;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// labelCustomerInfo
			// 
			this.labelCustomerInfo.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelCustomerInfo.BaseColor = System.Drawing.Color.MidnightBlue;
			this.labelCustomerInfo.DrawPattern = ( Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns ) ( Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Pattern5 );
			this.labelCustomerInfo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelCustomerInfo.ForeColor = System.Drawing.Color.White;
			this.labelCustomerInfo.HighlightColor = System.Drawing.Color.AliceBlue;
			this.labelCustomerInfo.ImageSize = new System.Drawing.Size(0, 0);
			this.labelCustomerInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelCustomerInfo.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.labelCustomerInfo.Location = new System.Drawing.Point(6, 42);
			this.labelCustomerInfo.Name = "labelCustomerInfo";
			this.labelCustomerInfo.NormalMessage = null;
			this.labelCustomerInfo.Size = new System.Drawing.Size(738, 20);
			this.labelCustomerInfo.TabIndex = 0;
			this.labelCustomerInfo.Text = "Customer Infomation";
			this.labelCustomerInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(12, 75);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(138, 28);
			this.label1.TabIndex = 1;
			this.label1.Text = "Customer No.";
			// 
			// labelTitleEx1
			// 
			this.labelTitleEx1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTitleEx1.Location = new System.Drawing.Point(12, 113);
			this.labelTitleEx1.Name = "labelTitleEx1";
			this.labelTitleEx1.Size = new System.Drawing.Size(138, 28);
			this.labelTitleEx1.TabIndex = 3;
			this.labelTitleEx1.Text = "Customer Name";
			// 
			// labelTitleEx2
			// 
			this.labelTitleEx2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTitleEx2.Location = new System.Drawing.Point(12, 151);
			this.labelTitleEx2.Name = "labelTitleEx2";
			this.labelTitleEx2.Size = new System.Drawing.Size(138, 28);
			this.labelTitleEx2.TabIndex = 5;
			this.labelTitleEx2.Text = "Credit Limit";
			// 
			// labelTitleEx3
			// 
			this.labelTitleEx3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTitleEx3.Location = new System.Drawing.Point(12, 189);
			this.labelTitleEx3.Name = "labelTitleEx3";
			this.labelTitleEx3.Size = new System.Drawing.Size(138, 28);
			this.labelTitleEx3.TabIndex = 7;
			this.labelTitleEx3.Text = "Account Balance";
			// 
			// labelTitleEx4
			// 
			this.labelTitleEx4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTitleEx4.Location = new System.Drawing.Point(12, 227);
			this.labelTitleEx4.Name = "labelTitleEx4";
			this.labelTitleEx4.Size = new System.Drawing.Size(138, 28);
			this.labelTitleEx4.TabIndex = 9;
			this.labelTitleEx4.Text = "Deposit";
			// 
			// numTextCustomerNo
			// 
			this.numTextCustomerNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextCustomerNo.Location = new System.Drawing.Point(156, 73);
			this.numTextCustomerNo.MaximumValue = 999999;
			this.numTextCustomerNo.MinimumValue = 1;
			this.numTextCustomerNo.Name = "numTextCustomerNo";
			this.numTextCustomerNo.NumValue = 999999;
			this.numTextCustomerNo.Size = new System.Drawing.Size(77, 22);
			this.numTextCustomerNo.TabIndex = 2;
			// 
			// numTextCreditLimit
			// 
			this.numTextCreditLimit.DecPtDigits = 2;
			this.numTextCreditLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextCreditLimit.Location = new System.Drawing.Point(156, 149);
			this.numTextCreditLimit.MaximumValue = 99999999;
			this.numTextCreditLimit.Name = "numTextCreditLimit";
			this.numTextCreditLimit.NumValue = 99999999;
			this.numTextCreditLimit.Size = new System.Drawing.Size(77, 22);
			this.numTextCreditLimit.TabIndex = 6;
			// 
			// labelAccountBalance
			// 
			this.labelAccountBalance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelAccountBalance.Location = new System.Drawing.Point(156, 189);
			this.labelAccountBalance.Name = "labelAccountBalance";
			this.labelAccountBalance.Size = new System.Drawing.Size(129, 28);
			this.labelAccountBalance.TabIndex = 8;
			this.labelAccountBalance.Text = "999999.99";
			// 
			// labelDeposit
			// 
			this.labelDeposit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelDeposit.Location = new System.Drawing.Point(156, 227);
			this.labelDeposit.Name = "labelDeposit";
			this.labelDeposit.Size = new System.Drawing.Size(129, 28);
			this.labelDeposit.TabIndex = 10;
			this.labelDeposit.Text = "999999.99";
			// 
			// txtName
			// 
			this.txtName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtName.Location = new System.Drawing.Point(156, 110);
			this.txtName.MaxLength = 50;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(360, 22);
			this.txtName.TabIndex = 4;
			this.txtName.Text = "12345678901234567890123456789012345678901234567890";
			// 
			// labelEx1
			// 
			this.labelEx1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelEx1.BaseColor = System.Drawing.Color.MidnightBlue;
			this.labelEx1.DrawPattern = ( Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns ) ( Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Pattern5 );
			this.labelEx1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelEx1.ForeColor = System.Drawing.Color.White;
			this.labelEx1.HighlightColor = System.Drawing.Color.AliceBlue;
			this.labelEx1.ImageSize = new System.Drawing.Size(0, 0);
			this.labelEx1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelEx1.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.labelEx1.Location = new System.Drawing.Point(6, 272);
			this.labelEx1.Name = "labelEx1";
			this.labelEx1.NormalMessage = null;
			this.labelEx1.Size = new System.Drawing.Size(738, 20);
			this.labelEx1.TabIndex = 11;
			this.labelEx1.Text = "Transaction (Latest 50)";
			this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// listViewTran
			// 
			this.listViewTran.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.listViewTran.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                            this.colNo,
                                                                                            this.colDate,
                                                                                            this.colEntryNo,
                                                                                            this.colTranFlag,
                                                                                            this.colAmount});
			this.listViewTran.FullRowSelect = true;
			this.listViewTran.Location = new System.Drawing.Point(15, 295);
			this.listViewTran.MultiSelect = false;
			this.listViewTran.Name = "listViewTran";
			this.listViewTran.Size = new System.Drawing.Size(717, 369);
			this.listViewTran.TabIndex = 12;
			this.listViewTran.UseCompatibleStateImageBehavior = false;
			this.listViewTran.View = System.Windows.Forms.View.Details;
			// 
			// colNo
			// 
			this.colNo.Text = "No.";
			// 
			// colDate
			// 
			this.colDate.Text = "Date";
			this.colDate.Width = 140;
			// 
			// colEntryNo
			// 
			this.colEntryNo.Text = "Entry No.";
			this.colEntryNo.Width = 140;
			// 
			// colTranFlag
			// 
			this.colTranFlag.Text = "Transaction";
			this.colTranFlag.Width = 180;
			// 
			// colAmount
			// 
			this.colAmount.Text = "Amount";
			this.colAmount.Width = 140;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Back;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(680, 7);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 14;
			this.buttonCancel.Text = "&Back";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// EditCustomer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(754, 676);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.listViewTran);
			this.Controls.Add(this.labelEx1);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.labelDeposit);
			this.Controls.Add(this.labelAccountBalance);
			this.Controls.Add(this.numTextCreditLimit);
			this.Controls.Add(this.numTextCustomerNo);
			this.Controls.Add(this.labelTitleEx4);
			this.Controls.Add(this.labelTitleEx3);
			this.Controls.Add(this.labelTitleEx2);
			this.Controls.Add(this.labelTitleEx1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelCustomerInfo);
			this.Controls.Add(this.buttonSave);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditCustomerAccount";
			this.ShowInTaskbar = false;
			this.Text = "EditCustomerAccount";
			this.Load += new System.EventHandler(this.EditCustomer_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditCustomer_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditCustomer_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
