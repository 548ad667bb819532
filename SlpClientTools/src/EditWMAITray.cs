/*
 * A dialog for editing one row of the WM_AI tray table that belongs to one scale. Load reads the
 * public fields, so the caller sets them before showing the form. Load builds the field panel from
 * the setup's tray field list without fields 0, 1 and 6, and fills the tray-number and name
 * controls from the row. OK runs SaveChanges, which copies the panel values into the row and
 * rejects a tray number already held by another listed row. It then writes the number, the trimmed
 * name and the scale id through the table and closes with DialogResult.OK. Copy fills every column
 * except number and scale id from a tray picked in a second dialog.
 */
namespace Teltavik.Slp.SlpClientTools
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;
	using Teltavik.Slp.Resource;
	using Teltavik.Slp.AppLogic;
	using Teltavik.Slp.Setup;
	using Teltavik.Slp.UI.WinControls;
	using Teltavik.Slp.ScaleDb;

	/// <summary>
	/// Modal editor for a single tray row; the row object passed in is changed in place, and Cancel
	/// (DialogResult.Cancel on buttonCancel) closes without the final SetValue writes.
	/// </summary>
	public class EditWMAITray : FormEx
	{
        /// <summary>
        /// 編輯的資料
        /// </summary>
        public DataRow m_dataRow;

        /// <summary>
        /// 是否為新增
        /// </summary>
        public bool m_bIsAddNew;

        /// <summary>
        /// 各秤的Table
        /// </summary>
        public Teltavik.Slp.ScaleDb.SlpDbTable m_tableTray;
        /// <summary>
        /// Rows of the existing trays; column 0 is compared as an int with the entered tray number.
        /// </summary>
        public System.Collections.ArrayList m_allList = new ArrayList();
		
        public Teltavik.Slp.AppLogic.SlpClient m_SlpClient;
		/// <summary>
		/// Written into column 1 of the row on every successful save, whatever the row held before.
		/// </summary>
		public int m_nScaleId;
		/// <summary>
		/// Shown as-is in labelScale when the form loads.
		/// </summary>
		public string m_sScaleMsg="";
		/// <summary>
		/// Tray number the record had when the dialog opened; the duplicate check allows this
		/// number when editing.
		/// </summary>
		public int m_nCurrentTrayNo;
 
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private FieldEditPanel fieldEditPanel1;
		private ButtonEx buttonCopy;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonOk;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelScale;
		private System.Windows.Forms.TextBox textName;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
		private NumTextBoxCtrl numTextTrayNo;
		private LabelEx labelHeaderSettings;
		private LabelEx labelHeaderName;
		private LabelEx labelHeaderScale;
       /// <summary>
       /// Snapshot taken at the end of Load in SetArrayList layout, after the number and name
       /// controls have been filled.
       /// </summary>
       private ArrayList oldValues = new ArrayList();
        private ArrayList newValues = new ArrayList();

        public EditWMAITray()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Runs after InitializeComponent, because the controls it receives only exist once
            // that call has created them.
            ResourceManage.ChangeControlText(this.Controls);
		}

		private void EditWMAITray_Load(object sender, System.EventArgs e)
		{
			try
			{
                // Without update support the OK button is disabled, but the fields stay editable
                // and Copy still works.
                if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.WM_AI_TRAY_TABLEID))
                {
                    buttonOk.Enabled = false;
                }
                // Limits the tray number to the table's MinRecNo..MaxRecNo range; MaxRecNo is cast
                // to int for the control.
                numTextTrayNo.MinimumValue = m_tableTray.MinRecNo;
                numTextTrayNo.MaximumValue = (int)m_tableTray.MaxRecNo;

                labelScale.Text = m_sScaleMsg;

                // The setup's tray field list is wrapped in a new SlpFieldList, then sorted and
                // trimmed through m_FieldList.m_aFields before the panel is initialised.
                fieldEditPanel1.m_FieldList = new SlpFieldList(SlpClient.m_Setup.m_aWMAITrayFields.m_aFields);
                SlpFieldComparer comparer = new SlpFieldComparer();
                fieldEditPanel1.m_FieldList.m_aFields.Sort(comparer);
                fieldEditPanel1.NumColumns = 3;
                fieldEditPanel1.m_DbTable = m_tableTray;
                fieldEditPanel1.m_rowData = m_dataRow;
                fieldEditPanel1.m_SlpClient = m_SlpClient;
               
                //剔除多餘的
                //剔除ID與NAME
                ExcludeFields(0);
                ExcludeFields(6);
                //剔除秤號
                ExcludeFields(1);

                fieldEditPanel1.panelArea.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                fieldEditPanel1.InitFields();

                // Must follow InitFields, since it loads m_rowData's values into what InitFields
                // set up.
                fieldEditPanel1.RefreshFieldValues();

                // Column 0 has to hold a boxed int; any other type throws here and ends in the
                // catch below.
                numTextTrayNo.NumValue = (int)m_dataRow[0];
                textName.Text = m_dataRow[6].ToString();

                this.SetArrayList(oldValues);

                this.Width = this.Width + 20;
            }
			catch (Exception ex)
			{
                // Any failure while loading is logged, the generic SQL error is shown and OK is
                // disabled, leaving the form open with whatever was filled before the failure.
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.SQL_EXT_FAIL);
                buttonOk.Enabled = false;
			}
        }

        private void SetArrayList(ArrayList arr)
        {
            // Layout is tray number, name, then every column of the row, so two lists built here
            // line up index by index while the column count stays the same.
            arr.Clear();

            arr.Add(numTextTrayNo.NumValue);
            arr.Add(textName.Text);

            for (int i = 0; i < fieldEditPanel1.m_rowData.ItemArray.Length; i++)
            {
                arr.Add((fieldEditPanel1.m_rowData)[i]);
            }
        }

        /// <summary>
        /// 移除指定的欄位
        /// </summary>
        /// <param name="nFieldId"></param>
        private void ExcludeFields(int nFieldId)
        {
            // Only the first field with a matching id is removed; if none match, the list is left
            // unchanged.
            for (int i = 0; i < fieldEditPanel1.m_FieldList.m_aFields.Count; i++)
            {
                if (((SlpField)fieldEditPanel1.m_FieldList.m_aFields[i]).m_nId == nFieldId)
                {
                    fieldEditPanel1.m_FieldList.m_aFields.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// 檢查畫面有無修改
        /// </summary>
        /// <returns></returns>
        private bool isModified()
        {
            this.fieldEditPanel1.UpdateFieldValues();

            this.SetArrayList(newValues);

            if (newValues == null || oldValues == null)
            {
                return false;
            }

            for (int i = 0; i < newValues.Count; i++)
            {
                if (!newValues[i].Equals(oldValues[i]))
                {
                    return true;
                }
            }

            return false;
        }

        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // buttonOk has no DialogResult of its own, so the dialog stays open whenever the save
            // is refused or fails.
            if (this.SaveChanges())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 儲存畫面修改
        /// </summary>
        /// <returns></returns>
        private bool SaveChanges()
        {
            try
            {
                // A trimmed name longer than 20 characters needs the user's confirmation;
                // answering Yes saves the full trimmed name.
                if (this.textName.Text.Trim().Length > 20)
                {
                    DialogResult dr = MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"), "", MessageBoxButtons.YesNo);
                    if (dr == DialogResult.No) 
                    {
                        return false;
                    }
                }
                
                // This writes the panel values into m_dataRow before the duplicate check, so the
                // row already holds them when the check rejects the save.
                fieldEditPanel1.UpdateFieldValues();

                //檢查托盤編號是否重複
                foreach (DataRow datRow in m_allList)
                {
                    // Each listed row's column 0 is cast to int. Example: editing a tray opened as
                    // 5, entering 5 matches its own row and passes, while entering 7 fails if a
                    // row numbered 7 is listed.
                    if (numTextTrayNo.NumValue == (int)datRow[0])
                    {
                        if (m_bIsAddNew)
                        {
                            MessageBox.Show(ResourceManage.GetString("TrayNo Exist"), SlpApp.theApp.sSoftName);
                            return false;
                        }
                        else
                        {
                            // When editing, a match with the number the record was opened with is
                            // the record's own row, so keeping that number passes; a new record
                            // may not reuse any listed number.
                            if (numTextTrayNo.NumValue != m_nCurrentTrayNo)
                            {
                                MessageBox.Show(ResourceManage.GetString("TrayNo Exist"), SlpApp.theApp.sSoftName);
                                return false;
                            }
                        }
                    }
                }
                // Reached only after every check passes; column 0 gets the entered number and
                // column 6 gets the trimmed name, both written through the table's SetValue.
                this.m_tableTray.SetValue(m_dataRow, 0, numTextTrayNo.NumValue);
                this.m_tableTray.SetValue(m_dataRow, 6, textName.Text.Trim());
                // The scale id is always written from m_nScaleId, because field 1 is not shown in
                // the panel.
                this.m_tableTray.SetValue(m_dataRow, 1, m_nScaleId);
                return true;
            }
            catch (Exception ex)
            {
                // Returning false keeps the dialog open; the panel values already written into the
                // row stay there.
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.SQL_EXT_FAIL);
                return false;
            }
        }



        /// <summary>
        /// Copy From
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            // The using block disposes the picker once its selection has been read.
            using (SelectWMTrayCopy form = new SelectWMTrayCopy())
            {
                form.m_slpClient = m_SlpClient;
                form.m_nTrayType=1;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        if (form.m_selectrow.Count > 0)
                        {
                            // Each index is the same column in the picked row and in m_dataRow, so
                            // the name in column 6 is copied too. Values are assigned straight to
                            // the row rather than through SetValue, and an index past the row's
                            // columns throws and is caught below.
                            for (int i = 0; i < form.m_selectrow.Count; i++)
                            {
                                // Columns 0 and 1 hold the tray number and scale id, so a copied
                                // record keeps its own number and stays on this dialog's scale.
                                if (i != 0 && i != 1)//Tray ID and Scale ID
                                {
                                    m_dataRow[i] = form.m_selectrow[i];
                                }
                            }

                            fieldEditPanel1.RefreshFieldValues();
                            // The name is edited outside the field panel, so it has to be reloaded
                            // from column 6 by hand after a copy.
                            textName.Text = m_dataRow[6].ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed copy is only logged and reported; columns assigned before the
                        // failure keep their new values.
                        SlpClient.m_EventLog.LogException(ex);
                        ClientUtils.ShowErrorMessage(SlpErrCode.SQL_EXT_FAIL);
                    }
                }
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit dispose; the base class handles the rest
			// in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditWMAITray));
            this.fieldEditPanel1 = new Teltavik.Slp.SlpClientTools.FieldEditPanel();
            this.buttonCopy = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonOk = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelScale = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textName = new System.Windows.Forms.TextBox();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextTrayNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.labelHeaderSettings = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.labelHeaderName = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.labelHeaderScale = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.SuspendLayout();
            // 
            // fieldEditPanel1
            // 
            this.fieldEditPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldEditPanel1.AutoScroll = true;
            this.fieldEditPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.fieldEditPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fieldEditPanel1.IsModified = false;
            this.fieldEditPanel1.Location = new System.Drawing.Point(7, 205);
            this.fieldEditPanel1.Name = "fieldEditPanel1";
            this.fieldEditPanel1.Size = new System.Drawing.Size(770, 238);
            this.fieldEditPanel1.TabIndex = 47;
            this.fieldEditPanel1.TabStop = false;
            // 
            // buttonCopy
            // 
            this.buttonCopy.BackImage = null;
            this.buttonCopy.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CommonCopy;
            this.buttonCopy.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopy.Image")));
            this.buttonCopy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCopy.Location = new System.Drawing.Point(75, 5);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(62, 30);
            this.buttonCopy.TabIndex = 40;
            this.buttonCopy.Text = "Copy";
            this.buttonCopy.UseVisualStyleBackColor = false;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(710, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 39;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonOk
            // 
            this.buttonOk.BackImage = null;
            this.buttonOk.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
            this.buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("buttonOk.Image")));
            this.buttonOk.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOk.Location = new System.Drawing.Point(7, 5);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(62, 30);
            this.buttonOk.TabIndex = 38;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // labelScale
            // 
            this.labelScale.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelScale.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelScale.Location = new System.Drawing.Point(27, 76);
            this.labelScale.Name = "labelScale";
            this.labelScale.Size = new System.Drawing.Size(745, 32);
            this.labelScale.TabIndex = 52;
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(363, 145);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(322, 22);
            this.textName.TabIndex = 51;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(279, 148);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 15);
            this.label2.TabIndex = 50;
            this.label2.Text = "Name";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(27, 148);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 15);
            this.label3.TabIndex = 49;
            this.label3.Text = "No.";
            // 
            // numTextTrayNo
            // 
            this.numTextTrayNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextTrayNo.Location = new System.Drawing.Point(95, 145);
            this.numTextTrayNo.Name = "numTextTrayNo";
            this.numTextTrayNo.Size = new System.Drawing.Size(88, 23);
            this.numTextTrayNo.TabIndex = 48;
            // 
            // labelHeaderSettings
            // 
            this.labelHeaderSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHeaderSettings.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelHeaderSettings.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelHeaderSettings.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Underline_Keynote;
            this.labelHeaderSettings.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelHeaderSettings.ForeColor = System.Drawing.Color.White;
            this.labelHeaderSettings.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelHeaderSettings.ImageSize = new System.Drawing.Size(0, 0);
            this.labelHeaderSettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelHeaderSettings.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelHeaderSettings.Location = new System.Drawing.Point(6, 180);
            this.labelHeaderSettings.Name = "labelHeaderSettings";
            this.labelHeaderSettings.NormalMessage = null;
            this.labelHeaderSettings.Size = new System.Drawing.Size(766, 20);
            this.labelHeaderSettings.TabIndex = 55;
            this.labelHeaderSettings.Text = "Settings...";
            this.labelHeaderSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelHeaderName
            // 
            this.labelHeaderName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHeaderName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelHeaderName.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelHeaderName.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Underline_Keynote;
            this.labelHeaderName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelHeaderName.ForeColor = System.Drawing.Color.White;
            this.labelHeaderName.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelHeaderName.ImageSize = new System.Drawing.Size(0, 0);
            this.labelHeaderName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelHeaderName.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelHeaderName.Location = new System.Drawing.Point(6, 111);
            this.labelHeaderName.Name = "labelHeaderName";
            this.labelHeaderName.NormalMessage = null;
            this.labelHeaderName.Size = new System.Drawing.Size(766, 20);
            this.labelHeaderName.TabIndex = 54;
            this.labelHeaderName.Text = "Name";
            this.labelHeaderName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelHeaderScale
            // 
            this.labelHeaderScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHeaderScale.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelHeaderScale.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelHeaderScale.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Underline_Keynote;
            this.labelHeaderScale.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelHeaderScale.ForeColor = System.Drawing.Color.White;
            this.labelHeaderScale.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelHeaderScale.ImageSize = new System.Drawing.Size(0, 0);
            this.labelHeaderScale.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelHeaderScale.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelHeaderScale.Location = new System.Drawing.Point(6, 43);
            this.labelHeaderScale.Name = "labelHeaderScale";
            this.labelHeaderScale.NormalMessage = null;
            this.labelHeaderScale.Size = new System.Drawing.Size(766, 20);
            this.labelHeaderScale.TabIndex = 53;
            this.labelHeaderScale.Text = "Scale";
            this.labelHeaderScale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EditWMAITray
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 456);
            this.Controls.Add(this.labelScale);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numTextTrayNo);
            this.Controls.Add(this.labelHeaderSettings);
            this.Controls.Add(this.labelHeaderName);
            this.Controls.Add(this.labelHeaderScale);
            this.Controls.Add(this.fieldEditPanel1);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditWMAITray";
            this.ShowInTaskbar = false;
            this.Text = "Edit WM-AI Tray";
            this.Load += new System.EventHandler(this.EditWMAITray_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
    }
}
