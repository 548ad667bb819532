/*
 * A modal WinForms dialog edits one tray row: a tray number, a name, and the other columns through
 * a field panel. The caller must set m_SlpClient, m_tableTray, m_dataRow, m_allList, m_nScaleId,
 * m_nCurrentTrayNo and m_sScaleMsg before showing it, because the Load handler and the buttons
 * read them. On load, the panel gets the configured field list sorted, with field ids 0, 6 and 1
 * removed, since the number and name have their own controls and the scale id comes from
 * m_nScaleId. OK checks the name length and number uniqueness, then writes the number, name and
 * scale id into the row. Copy overlays columns taken from another tray.
 */
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Summary description for EditWMMICROTray.
    /// </summary>
    public class EditWMMICROTray : FormEx
    {
        #region [WinForms Generated Code and Methods]
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private FieldEditPanel fieldEditPanel1;
        private ButtonEx buttonCopy;
        private ButtonEx buttonCancel;
        private ButtonEx buttonOk;
        private LabelTitleEx labelScale;
        private System.Windows.Forms.TextBox textName;
        private LabelTitleEx label2;
        private LabelTitleEx label3;
        private NumTextBoxCtrl numTextTrayNo;
        private LabelEx labelHeaderSettings;
        private LabelEx labelHeaderName;
        private LabelEx labelHeaderScale;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditWMMICROTray));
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
            this.buttonCopy.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Copy;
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
            this.buttonOk.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OKIcon;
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
            this.labelHeaderSettings.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Header01;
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
            this.labelHeaderName.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Header01;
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
            this.labelHeaderScale.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Header01;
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
            // EditWMMICROTray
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
            this.Name = "EditWMMICROTray";
            this.ShowInTaskbar = false;
            this.Text = "Edit WM-MICRO Tray";
            this.Load += new System.EventHandler(this.EditWMMICROTray_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region [Public Variable]
        /// <summary>
        /// The row being edited. Column 0 holds the tray number, 1 the scale id and 6 the name. The
        /// field panel and Copy write into it directly.
        /// </summary>
        public DataRow      m_dataRow;
        public bool         m_bIsAddNew = false;
        /// <summary>
        /// Rows searched for duplicate tray numbers; each element is cast to DataRow and its column
        /// 0 to int.
        /// </summary>
        public ArrayList    m_allList = new ArrayList();

        public SlpDbTable 	m_tableTray;
        public SlpClient	m_SlpClient;
        public int          m_nScaleId;
        /// <summary>
        /// The number the tray had before editing. When editing an existing tray, matching this
        /// number is not treated as a duplicate.
        /// </summary>
        public int          m_nCurrentTrayNo;
        public string       m_sScaleMsg = "";
        #endregion

        #region [Private Variable]
        /// <summary>
        /// A snapshot taken at load, compared element by element with newValues in isModified.
        /// </summary>
        private ArrayList oldValues = new ArrayList();
        private ArrayList newValues = new ArrayList();
        #endregion

        #region [Constructor]
        public EditWMMICROTray()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);
        }
        #endregion

        #region [private override function]
        private void EditWMMICROTray_Load(object sender, System.EventArgs e)
        {
            // Any exception here is swallowed, and every step after the failing one is skipped.
            try
            {
                //检查是否允许编辑数据
                if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.WM_MICRO_TRAY))
                {
                    // Only OK is disabled when the client reports that this table can't be
                    // updated; Copy and Cancel stay usable.
                    buttonOk.Enabled = false;
                }

                //限定设定TrayNo的范围
                numTextTrayNo.MinimumValue = m_tableTray.MinRecNo;
                numTextTrayNo.MaximumValue = (int)m_tableTray.MaxRecNo;

                //选中Scale
                labelScale.Text = m_sScaleMsg;

                //设定字段列表
                fieldEditPanel1.m_FieldList = new SlpFieldList(SlpClient.m_Setup.m_aWMMICROTrayFields.m_aFields);
                //根据Index排序
                SlpFieldComparer comparer = new SlpFieldComparer();
                // The sort runs before the exclusions, so ExcludeFields searches the sorted order.
                fieldEditPanel1.m_FieldList.m_aFields.Sort(comparer);
                //设定列数
                fieldEditPanel1.NumColumns = 3;
                fieldEditPanel1.m_DbTable = m_tableTray;
                fieldEditPanel1.m_rowData = m_dataRow;
                fieldEditPanel1.m_SlpClient = m_SlpClient;

                // Each call removes only the first field with that id. The calls must come before
                // InitFields so the panel builds no controls for these fields.
                ExcludeFields(0);
                ExcludeFields(6);
                ExcludeFields(1);
                fieldEditPanel1.panelArea.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                fieldEditPanel1.InitFields();
                fieldEditPanel1.RefreshFieldValues();

                //Tray的编号和名称
                numTextTrayNo.NumValue = (int)m_dataRow[0];
                // The name comes from column 6; the number on the line above is cast from column 0
                // and throws if that value isn't an int.
                textName.Text = m_dataRow[6].ToString();

                // The snapshot is taken after the controls are filled, so an untouched form
                // compares equal.
                SetArrayList(oldValues);

                Width += 20;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills arr with the number at index 0, the name at index 1, then every row column in
        /// order. For example, a row with 8 columns gives 10 entries.
        /// </summary>
        private void SetArrayList(ArrayList arr)
        {
            arr.Clear();
            arr.Add(numTextTrayNo.NumValue);
            arr.Add(textName.Text);
            for (int i = 0; i < fieldEditPanel1.m_rowData.ItemArray.Length; i++)
            {
                arr.Add(fieldEditPanel1.m_rowData[i]);
            }


        }

        private void ExcludeFields(int nFieldId)
        {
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
        /// Pushes the panel's edits into the row first, then rebuilds newValues and reports true at
        /// the first entry that differs from the load snapshot.
        /// </summary>
        private bool isModified()
        {
            fieldEditPanel1.UpdateFieldValues();

            SetArrayList(newValues);

            if (newValues == null || oldValues == null)
                return false;
            for (int i = 0; i < newValues.Count; i++)
            {
                if (!newValues[i].Equals(oldValues[i]))
                    return true;
            }
            return false;
        }
        #endregion

        #region [Private Function]
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // The dialog closes with OK only when SaveChanges succeeds; otherwise it stays open.
            if (SaveChanges())
                this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region [Private Function]
        private bool SaveChanges()
        {
            try
            {
                //如果用户输入的Tray名称<=20个字符，则不提示；如果大于20个字符提示“描述大于XX个字符，大于XX个字符将被截去，确定退出？”提示框，“是”保存修改内容，关闭界面；“否”返回到编辑界面
                if (textName.Text.Trim().Length > 20 && MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"), "", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return false;
                }
                //用户输入Tray编号，判断是否存在相同编号，如果存在，提示用户“编号已存在”，如果不存在则通过验证

                fieldEditPanel1.UpdateFieldValues();

                // When adding, any match rejects the number. When editing, a match is allowed only
                // if it equals m_nCurrentTrayNo. Example: editing tray 5 with rows 5 and 7
                // present, entering 5 passes and 7 fails.
                foreach (DataRow row in m_allList)
                {
                    if (numTextTrayNo.NumValue == (int)row[0])
                    {
                        if (m_bIsAddNew)
                        {
                            MessageBox.Show(ResourceManage.GetString("TrayNo Exist"), SlpApp.theApp.sSoftName);
                            return false;
                        }
                        else if (numTextTrayNo.NumValue != m_nCurrentTrayNo)
                        {
                            MessageBox.Show(ResourceManage.GetString("TrayNo Exist"), SlpApp.theApp.sSoftName);
                            return false;
                        }
                    }
                }
                // These writes come after UpdateFieldValues, so they decide columns 0, 6 and 1
                // whatever the panel holds for them.
                m_tableTray.SetValue(m_dataRow, 0, numTextTrayNo.NumValue);
                m_tableTray.SetValue(m_dataRow, 6, textName.Text.Trim());
                m_tableTray.SetValue(m_dataRow, 1, m_nScaleId);
                return true;
            }
            catch (System.Exception e)
            {
                // Any failure is logged and a generic error is shown. Returning false keeps the
                // dialog open.
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERRCODE_UI_OPERATION_FAILED);
                return false;
            }
        }

        private void buttonCopy_Click(object sender, System.EventArgs e)
        {
            using (SelectWMTrayCopy frm = new SelectWMTrayCopy())
            {
                frm.m_slpClient = m_SlpClient;
                frm.m_nTrayType = 1;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        if (frm.m_selectrow.Count > 0)
                        {
                            for (int i = 0; i < frm.m_selectrow.Count; i++)
                            {
                                // Columns 0 and 1 are skipped, so the tray number and scale id
                                // stay. Column 6 is copied, which is why the name box is reloaded
                                // below. Example: with 10 source columns, columns 2 to 9 are
                                // copied.
                                if (i != 0 && i != 1)
                                {
                                    m_dataRow[i] = frm.m_selectrow[i];
                                }
                            }
                            // The panel re-reads the row so the copied values appear.
                            fieldEditPanel1.RefreshFieldValues();
                            textName.Text = m_dataRow[6].ToString();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        SlpClient.m_EventLog.LogException(ex);
                        ClientUtils.ShowErrorMessage(SlpErrCode.ERRCODE_UI_OPERATION_FAILED);
                    }
                }
            }
        }



        #endregion
    }
}
