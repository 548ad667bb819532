/*
 * Edits one receipt header and footer record, held in the first row of m_dataTable and saved with
 * key 1. Load picks that row, or a detached new row with defaults, as the working row m_dataRow
 * and fills two description editors that share one control bar. The Save button, or closing with
 * changed text, checks the text and its length with yes/no prompts, writes the text into m_dataRow
 * and calls SaveChanges. SaveChanges logs, stores the row, updates the database and sends it to
 * the scales. m_SlpClient, m_table and m_dataTable must be set before the form loads, because Load
 * uses them directly.
 */
#region Using directives

using System;
using System.Data;
using System.Windows.Forms;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
#endregion

namespace Teltavik.Slp.SlpClientTools
{
	public class EditReceiptDescriptions : FormEx
	{
		#region Private variables

		public SlpClient m_SlpClient;			///< SLP data client
		public SlpDbTable m_table;
		public DataTable m_dataTable;
		/// <summary>
		/// Working copy of the record; when the table is empty it is a detached row that is never
		/// added itself, only copied by SaveChanges.
		/// </summary>
		DataRow m_dataRow;

		System.ComponentModel.IContainer components;
		ButtonEx buttonClose;
		ButtonEx buttonSave;
		DescTextBox descTextFooter;
		LabelEx labelFooter;
		System.Windows.Forms.Panel panel1;
		Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
		NumTextBoxCtrl numTextNo;
		LabelEx label3;
		DescTextBox descTextHeader;
		DescTextCtrlBar descTextCtrlBar1;
		LabelEx labelHeader;
		#endregion

		public EditReceiptDescriptions()
		{
			InitializeComponent();
            
			ResourceManage.ChangeControlText(this.Controls );
		}

		private void EditReceiptDescriptions_Load(object sender, EventArgs e)
		{
			DataTable dataTable = m_dataTable;
			// Only row 0 is used; any further rows are ignored.
			if ( 0 != dataTable.Rows.Count )
			{
				m_dataRow = dataTable.Rows[0];
			}
			else
			{
				m_dataRow = dataTable.NewRow();
				m_table.SetDefaults( m_dataRow, 1 );
			}

			System.Collections.ArrayList setFonts = new System.Collections.ArrayList();

			// One font list is shared by both editors.
			setFonts.Add( SlpApp.theApp.theSetup.m_ScaleFontSettings.m_nReceiptDescFont);
			descTextHeader.Initialize(descTextCtrlBar1, SlpClient.m_Setup.m_ScaleFontSettings, setFonts, m_table.GetStringValue(m_dataRow, 1), 0);
			descTextFooter.Initialize(descTextCtrlBar1, SlpClient.m_Setup.m_ScaleFontSettings, setFonts, m_table.GetStringValue(m_dataRow, 2), 0);

			this.ActiveControl = descTextHeader;
			descTextHeader.SetFocusToField();

			this.Text += " - " + m_SlpClient.GetDBName;
		}

		/// <summary>
		/// Focus is set again here because focus set during Load may not hold once the form first
		/// appears.
		/// </summary>
		private void EditReceiptDescriptions_Shown(object sender, EventArgs e)
		{
			this.ActiveControl = descTextHeader;
			descTextHeader.SetFocusToField();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The control bar offers only fonts enabled for the receipt descriptions table.
		/// </summary>
		private bool descTextCtrlBar1_IsFontSupported(SlpScaleFont scaleFont)
		{
			return scaleFont.IsEnabledForTable(SlpDataTableId.ReceiptDescriptions);
		}

		private void EditReceiptDescriptions_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The flag stops a second pass while the save prompts run; it is cleared on cancel so
			// the next close attempt prompts again.
			if(m_bIsClosing)
				return;

			m_bIsClosing = true;
			if (!SaveIfModified())
			{
				e.Cancel = true;
				m_bIsClosing = false;
			}
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			// Does nothing, with no message, when the client cannot update this table.
			if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.ReceiptDescriptions))
				return;

            string header = descTextHeader.DescText;
            string footer = descTextFooter.DescText;

			// Invalid or too-long text is still saved if the user answers Yes to the warning.
			if(!descTextHeader.m_DescText.IsTextValid() || !descTextFooter.m_DescText.IsTextValid())
			{
				if(MessageBox.Show(ResourceManage.GetString("MsgBadDescText"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No)
					return;
			}
            if (!SlpApp.ReceiptDescriptionsTable.IsTextLengthOk(header, footer))
            {
                if (MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
            }

			m_table.SetValue ( m_dataRow, 1, header );
			m_table.SetValue ( m_dataRow, 2, footer );

			this.SaveChanges();
		}

		/// <summary>
		/// Returns false only when the user chooses Cancel or answers No to a warning, which keeps
		/// the form open; every other path returns true.
		/// </summary>
		private bool SaveIfModified()
		{
			if ( ! m_SlpClient.IsDataUpdateSupported(SlpDataTableId.ReceiptDescriptions) )
				return true;

			# region  Modified checking 
			//What controls have changed?
            string header = m_table.GetStringValue(m_dataRow, 1);
            string textHeader = descTextHeader.DescText;
            string footer = m_table.GetStringValue(m_dataRow, 2);
            string textFooter = descTextFooter.DescText;

			// The stored row is compared with the editors, so after a save the texts match and
			// closing does not prompt again.
			if ( header != textHeader ||  footer != textFooter )
			{
				// Data has been modified - ask user whether to save
				DialogResult answer = MessageBox.Show ( ResourceManage.GetString("MsgSaveChanges"), 
					  SlpApp.theApp.sSoftName, MessageBoxButtons.YesNoCancel );
				if ( answer == DialogResult.Cancel )
					return false;

				if ( answer == DialogResult.Yes )
				{
					//User confirmed update
					if(  !descTextHeader.m_DescText.IsTextValid() || !descTextFooter.m_DescText.IsTextValid())
					{
						if(MessageBox.Show(ResourceManage.GetString("MsgBadDescText"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No)
							return false ;
					}

                    string headerNew = descTextHeader.DescText;
                    string footerNew = descTextFooter.DescText;
                    if (!SlpApp.ReceiptDescriptionsTable.IsTextLengthOk(headerNew, footerNew))
                    {
                        if (MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No)
                            return false;
                    }

					m_table.SetValue(m_dataRow, 1, headerNew);
                    m_table.SetValue(m_dataRow, 2, footerNew);  

					this.SaveChanges();
				}
			}
			#endregion

			return true;
		}
		/// <summary>
		/// The log call runs before the write: an addition when the table has no row, an update
		/// otherwise. After the first save adds a row, later saves take the update path.
		/// </summary>
		private void SaveChanges()
		{
			DataRow row2;
			DataTable dataTable = m_dataTable;
			if ( dataTable.Rows.Count != 0 )
				row2 = dataTable.Rows[0];
			else
				row2 = null;

			//Log first
			if ( row2 == null )
				m_SlpClient.LogAddition(m_table, 1);
			else
				m_SlpClient.LogUpdate(m_table, 1);

			//Save record
			if ( row2 == null )
			{
				row2 = dataTable.NewRow();
				// Values are copied first and column 0 is set afterward, so the key 1 is not
				// overwritten by the copy.
				m_table.CopyRowValues ( row2, m_dataRow );
				m_table.SetValue ( row2, 0, 1 );
				dataTable.Rows.Add(row2);
			}
			else
			{
				// Here column 0 is set on m_dataRow before copying, so the copy carries the key
				// into row 0.
				m_table.SetValue ( m_dataRow, 0, 1 );
				m_table.CopyRowValues ( row2, m_dataRow );
			}
			// Writes the table back to the database before the scales are notified of record 1.
			m_table.Update(dataTable);

			//Notify to scales
			m_SlpClient.SendToScale( SlpDataTableId.ReceiptDescriptions , 1);
		}
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditReceiptDescriptions));
            this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelFooter = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.labelHeader = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.descTextFooter = new Teltavik.Slp.SlpClientTools.DescTextBox();
            this.descTextHeader = new Teltavik.Slp.SlpClientTools.DescTextBox();
            this.descTextCtrlBar1 = new Teltavik.Slp.SlpClientTools.DescTextCtrlBar();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Left;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(678, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 6;
            this.buttonClose.Text = "&Back";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Visible = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.BackImage = null;
            this.buttonSave.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Setting;
            this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSave.Location = new System.Drawing.Point(8, 5);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(62, 30);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = "&Save";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // labelFooter
            // 
            this.labelFooter.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)) ;
            this.labelFooter.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelFooter.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelFooter.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.BackDiagonalHatch;
            this.labelFooter.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelFooter.ForeColor = System.Drawing.SystemColors.Window;
            this.labelFooter.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelFooter.ImageSize = new System.Drawing.Size(0, 0);
            this.labelFooter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelFooter.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelFooter.Location = new System.Drawing.Point(8, 315);
            this.labelFooter.Name = "labelFooter";
            this.labelFooter.NormalMessage = null;
            this.labelFooter.Size = new System.Drawing.Size(732, 20);
            this.labelFooter.TabIndex = 36;
            this.labelFooter.Text = "Receipt Footer";
            this.labelFooter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)) ;
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.numTextNo);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel1.Location = new System.Drawing.Point(7, 59);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(732, 33);
            this.panel1.TabIndex = 35;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(0, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "No.";
            // 
            // numTextNo
            // 
            this.numTextNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextNo.Location = new System.Drawing.Point(87, 7);
            this.numTextNo.MaximumValue = 1;
            this.numTextNo.MinimumValue = 1;
            this.numTextNo.Name = "numTextNo";
            this.numTextNo.NumValue = 1;
            this.numTextNo.ReadOnly = true;
            this.numTextNo.Size = new System.Drawing.Size(85, 23);
            this.numTextNo.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)) ;
            this.label3.BackColor = System.Drawing.Color.RoyalBlue;
            this.label3.BaseColor = System.Drawing.Color.MidnightBlue;
            this.label3.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.BackDiagonalHatch;
            this.label3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.HighlightColor = System.Drawing.Color.AliceBlue;
            this.label3.ImageSize = new System.Drawing.Size(0, 0);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.label3.Location = new System.Drawing.Point(8, 39);
            this.label3.Name = "label3";
            this.label3.NormalMessage = null;
            this.label3.Size = new System.Drawing.Size(732, 20);
            this.label3.TabIndex = 34;
            this.label3.Text = "No.";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelHeader
            // 
            this.labelHeader.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)) ;
            this.labelHeader.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelHeader.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelHeader.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.BackDiagonalHatch;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelHeader.ForeColor = System.Drawing.SystemColors.Window;
            this.labelHeader.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelHeader.ImageSize = new System.Drawing.Size(0, 0);
            this.labelHeader.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelHeader.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelHeader.Location = new System.Drawing.Point(8, 93);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.NormalMessage = null;
            this.labelHeader.Size = new System.Drawing.Size(732, 20);
            this.labelHeader.TabIndex = 33;
            this.labelHeader.Text = "Receipt Header";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // descTextFooter
            // 
            this.descTextFooter.DescText = "";
            this.descTextFooter.Font = new System.Drawing.Font("Tahoma", 9F);
            this.descTextFooter.LabelNo = 0;
            this.descTextFooter.Location = new System.Drawing.Point(7, 341);
            this.descTextFooter.Name = "descTextFooter";
            this.descTextFooter.Size = new System.Drawing.Size(733, 303);
            this.descTextFooter.TabIndex = 32;
            // 
            // descTextHeader
            // 
            this.descTextHeader.DescText = "";
            this.descTextHeader.Font = new System.Drawing.Font("Tahoma", 9F);
            this.descTextHeader.LabelNo = 0;
            this.descTextHeader.Location = new System.Drawing.Point(7, 146);
            this.descTextHeader.Name = "descTextHeader";
            this.descTextHeader.Size = new System.Drawing.Size(733, 156);
            this.descTextHeader.TabIndex = 31;
            // 
            // descTextCtrlBar1
            // 
            this.descTextCtrlBar1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.descTextCtrlBar1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.descTextCtrlBar1.HideLabelSelect = false;
            this.descTextCtrlBar1.Location = new System.Drawing.Point(6, 115);
            this.descTextCtrlBar1.Name = "descTextCtrlBar1";
            this.descTextCtrlBar1.Size = new System.Drawing.Size(731, 28);
            this.descTextCtrlBar1.TabIndex = 30;
            this.descTextCtrlBar1.IsFontSupported += new Teltavik.Slp.SlpClientTools.DescTextCtrlBar.IsFontSupportedDelegate(this.descTextCtrlBar1_IsFontSupported);
            // 
            // EditReceiptDescriptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.descTextFooter);
            this.Controls.Add(this.labelFooter);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.descTextHeader);
            this.Controls.Add(this.descTextCtrlBar1);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSave);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditReceiptDescriptions";
            this.ShowInTaskbar = false;
            this.Text = "Edit Receipt Descriptions";
            this.Load += new System.EventHandler(this.EditReceiptDescriptions_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditReceiptDescriptions_FormClosing);
            this.Shown += new System.EventHandler(this.EditReceiptDescriptions_Shown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
