/*
 * Edits one currency row held in m_tableUnit and m_dataRow: currency number, decimal places,
 * conversion rate, rate decimals, decimal symbol and a display string number. The caller must set
 * m_SlpClient, m_tableUnit, m_dataRow and m_bIsAddNew before the form loads, because the Load
 * handler reads them directly. On load, the string-number setup is fetched from the server, the
 * combos are filled, the row's columns are copied into the controls, and a snapshot of the control
 * values is taken. Save writes the controls back into the row through SetValues. On close, a fresh
 * snapshot is compared with the baseline to decide whether to prompt. The Edit String No button
 * edits the shared string-number setup on the server and rebuilds the combo.
 */
using System;
using System.Drawing;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.SlpClientTools
{
    public class ConvertPriceSetting : FormEx
    {
        private GroupBoxEx groupBox1;
        private LabelTitleEx label1;
        private LabelTitleEx label2;
        private LabelTitleEx label3;
        private LabelTitleEx label4;
        private LabelTitleEx label5;
        private LabelTitleEx label6;
        private NumTextBoxCtrl numCurryNo;
        private NumTextBoxCtrl numTextBoxDecPos;
        private NumTextBoxCtrl numTextBoxConvRate;
        private NumTextBoxCtrl numTextBoxRateDec;
        private ComboBoxEx combxDecSym;
        private ComboBoxEx combxStrNo;
        private ButtonEx BtnOK;
        private ButtonEx BtnCel;
        /// <summary>
        /// String-number setup last read from the server. It stays null until a fetch succeeds, and
        /// it maps between string-number IDs and combo positions.
        /// </summary>
        public SlpSetupStringNos m_aStringNos;

        public SlpClient m_SlpClient;            // サーバーへ接続用のクラスのインスタンス
        public SlpDbTable m_tableUnit;
        /// <summary>
        /// The row being edited. Its columns are read and written by position through m_tableUnit,
        /// in the layout listed on SetValues.
        /// </summary>
        public DataRow m_dataRow;
        public bool m_bIsAddNew;                 // 新規入力か
        /// <summary>
        /// Set by Save. FormClosing reports OK when this is set, even if nothing changed
        /// afterwards.
        /// </summary>
        private bool m_bIsSave = false;          // データベースを保存したか
        public bool bIsCancel = false;          // キャンセルされたか
        private bool m_bIsFormClosed = false;     // フォームが閉じられているかどうか
        private ButtonEx buttonStringNoSet;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Becomes true in the FormClosed handler, so a caller holding the form can tell whether it
        /// has already closed.
        /// </summary>
        public bool IsFormClosed
        {
            get
            {
                return m_bIsFormClosed;
            }
        }

        /// <summary>
        /// oldValues is the baseline taken at load and after each save. newValues is rebuilt from
        /// the controls on every isModified call.
        /// </summary>
        private ArrayList oldValues = new ArrayList();
        private ArrayList newValues = new ArrayList();

		public ConvertPriceSetting()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

            // Control texts must be localized first, because the loop below builds resource keys
            // from label5's text plus the item position (0, 1).
            ResourceManage.ChangeControlText(this.Controls);
            // The item position doubles as the value stored in column 4, so the order of the two
            // designer items must not change.
            for (int i = 0; i < combxDecSym.Items.Count; i++)
            {
                combxDecSym.Items[i] = ResourceManage.GetString(label5.Text + i.ToString());
            }
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 True、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertPriceSetting));
            this.numCurryNo = new NumTextBoxCtrl();
            this.groupBox1 = new GroupBoxEx();
            this.combxStrNo = new ComboBoxEx();
            this.label6 = new LabelTitleEx();
            this.label5 = new LabelTitleEx();
            this.combxDecSym = new ComboBoxEx();
            this.numTextBoxRateDec = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label4 = new LabelTitleEx();
            this.numTextBoxConvRate = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label3 = new LabelTitleEx();
            this.numTextBoxDecPos = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label2 = new LabelTitleEx();
            this.label1 = new LabelTitleEx();
            this.BtnOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.BtnCel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonStringNoSet = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // numCurryNo
            // 
            this.numCurryNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numCurryNo.Location = new System.Drawing.Point(162, 53);
            this.numCurryNo.MaximumValue = 99;
            this.numCurryNo.Name = "numCurryNo";
            this.numCurryNo.Size = new System.Drawing.Size(56, 22);
            this.numCurryNo.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.combxStrNo);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.combxDecSym);
            this.groupBox1.Controls.Add(this.numTextBoxRateDec);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numTextBoxConvRate);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numTextBoxDecPos);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox1.Location = new System.Drawing.Point(8, 78);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(508, 111);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // combxStrNo
            // 
            this.combxStrNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combxStrNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.combxStrNo.Location = new System.Drawing.Point(370, 50);
            this.combxStrNo.Name = "combxStrNo";
            this.combxStrNo.Size = new System.Drawing.Size(120, 23);
            this.combxStrNo.TabIndex = 12;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(234, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(130, 20);
            this.label6.TabIndex = 11;
            this.label6.Text = "String No";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(234, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(130, 20);
            this.label5.TabIndex = 10;
            this.label5.Text = "Decimal Symbol";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // combxDecSym
            // 
            this.combxDecSym.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combxDecSym.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.combxDecSym.Items.AddRange(new object[] {
            "dot",
            "comma"});
            this.combxDecSym.Location = new System.Drawing.Point(370, 21);
            this.combxDecSym.Name = "combxDecSym";
            this.combxDecSym.Size = new System.Drawing.Size(74, 23);
            this.combxDecSym.TabIndex = 9;
            // 
            // numTextBoxRateDec
            // 
            this.numTextBoxRateDec.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxRateDec.Location = new System.Drawing.Point(155, 81);
            this.numTextBoxRateDec.MaximumValue = 5;
            this.numTextBoxRateDec.MinimumValue = 1;
            this.numTextBoxRateDec.Name = "numTextBoxRateDec";
            this.numTextBoxRateDec.NumValue = 1;
            this.numTextBoxRateDec.Size = new System.Drawing.Size(55, 22);
            this.numTextBoxRateDec.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(12, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(130, 20);
            this.label4.TabIndex = 7;
            this.label4.Text = "Rate Decimal";
            // 
            // numTextBoxConvRate
            // 
            this.numTextBoxConvRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxConvRate.Location = new System.Drawing.Point(155, 50);
            this.numTextBoxConvRate.MaximumValue = 999999;
            this.numTextBoxConvRate.Name = "numTextBoxConvRate";
            this.numTextBoxConvRate.Size = new System.Drawing.Size(55, 22);
            this.numTextBoxConvRate.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(12, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "Conversion Rate";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTextBoxDecPos
            // 
            this.numTextBoxDecPos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxDecPos.Location = new System.Drawing.Point(155, 21);
            this.numTextBoxDecPos.MaximumValue = 3;
            this.numTextBoxDecPos.Name = "numTextBoxDecPos";
            this.numTextBoxDecPos.Size = new System.Drawing.Size(55, 22);
            this.numTextBoxDecPos.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(12, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "Decimal Position";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(20, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 19);
            this.label1.TabIndex = 5;
            this.label1.Text = "Currency No";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BtnOK
            // 
            this.BtnOK.BackImage = null;
            this.BtnOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ConfirmTxtButton;
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.BtnOK.Image = ((System.Drawing.Image)(resources.GetObject("BtnOK.Image")));
            this.BtnOK.Location = new System.Drawing.Point(8, 5);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(62, 30);
            this.BtnOK.TabIndex = 39;
            this.BtnOK.Text = "Save";
            this.BtnOK.UseVisualStyleBackColor = false;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCel
            // 
            this.BtnCel.BackImage = null;
            this.BtnCel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ShutTxtButton;
            this.BtnCel.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.BtnCel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.BtnCel.Image = ((System.Drawing.Image)(resources.GetObject("BtnCel.Image")));
            this.BtnCel.Location = new System.Drawing.Point(685, 5);
            this.BtnCel.Name = "BtnCel";
            this.BtnCel.Size = new System.Drawing.Size(62, 30);
            this.BtnCel.TabIndex = 41;
            this.BtnCel.Text = "Back";
            this.BtnCel.UseVisualStyleBackColor = false;
            this.BtnCel.Click += new System.EventHandler(this.BtnCel_Click);
            // 
            // buttonStringNoSet
            // 
            this.buttonStringNoSet.BackImage = null;
            this.buttonStringNoSet.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SetStringNoSettings;
            this.buttonStringNoSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonStringNoSet.Image = ((System.Drawing.Image)(resources.GetObject("buttonStringNoSet.Image")));
            this.buttonStringNoSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonStringNoSet.Location = new System.Drawing.Point(617, 5);
            this.buttonStringNoSet.Name = "buttonStringNoSet";
            this.buttonStringNoSet.Size = new System.Drawing.Size(62, 30);
            this.buttonStringNoSet.TabIndex = 42;
            this.buttonStringNoSet.Text = "Edit String No...";
            this.buttonStringNoSet.UseVisualStyleBackColor = false;
            this.buttonStringNoSet.Click += new System.EventHandler(this.buttonLabelTySet_Click);
            // 
            // ConvertPriceSetting
            // 
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.buttonStringNoSet);
            this.Controls.Add(this.BtnCel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.numCurryNo);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConvertPriceSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Currency Setting";
            this.Load += new System.EventHandler(this.ConvertPriceSetting_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConvertPriceSetting_FormClosed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void ConvertPriceSetting_Load(object sender, System.EventArgs e)
        {
            // String numbers are loaded before the row values are read, so the string-number combo
            // already has items when its selection is restored.
            GetLabelType();
            InitializeCombox();

            // Columns are copied into the controls by position; this matches the column list on
            // SetValues.
            numCurryNo.NumValue = m_tableUnit.GetNumericValue(m_dataRow, 0);
            numTextBoxDecPos.NumValue = m_tableUnit.GetNumericValue(m_dataRow, 1);
            // Column 4 holds the item position directly, so it must be 0 or 1 to select one of the
            // two entries.
            combxDecSym.SelectedIndex = m_tableUnit.GetNumericValue(m_dataRow, 4);
            numTextBoxConvRate.NumValue = m_tableUnit.GetNumericValue(m_dataRow, 2);
           
            // Column 5 holds a string-number ID, not a combo position. It is turned into a
            // position here, e.g. with IDs 5, 7, 9 a stored 9 selects position 2.
            int index = (int)(m_tableUnit.GetNumericValue(m_dataRow, 5));
            // Only positions above 0 are applied. A match at position 0, or no match (-1), keeps
            // the selection set by InitializeCombox.
            int nSelIndex = GetStringTpSelIndex(index);
            if (nSelIndex > 0)
            {
                combxStrNo.SelectedIndex = nSelIndex;
            }
            numTextBoxRateDec.NumValue = m_tableUnit.GetNumericValue(m_dataRow, 3);

            // Saving is allowed when the server supports updating this table, or when the record
            // is being added.
            BtnOK.Enabled = m_SlpClient.IsDataUpdateSupported(SlpDataTableId.PLU_CURRENCY_TABLE) || m_bIsAddNew;
            buttonStringNoSet.Enabled = m_SlpClient.IsOperationSupported(SlpOperationId.getsetupinfostringno);

            // The baseline snapshot is taken after all controls are filled, so the first close
            // compares against the loaded values.
            SetArrayList(oldValues);
        }

        private void BtnOK_Click(object sender, System.EventArgs e)
        {
            SetValues();
            m_bIsSave = true;

            // The baseline is reset after saving, so closing right afterwards does not ask about
            // unsaved changes.
            SetArrayList(oldValues);
            // For a modal dialog, the button's DialogResult of OK already closes the form. Inside
            // an MDI parent that does not happen, so Close is called explicitly.
            if (MdiParent != null)
            {
                Close();
            }
        }

        #region LabelType Setting

        private void buttonLabelTySet_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The selection dialog is given the fetched setup object itself, and that same
                // object is written back below if it reports changes.
                SelectStringNoSetting stringNoSet = new SelectStringNoSetting();

                SlpErrCode err;
                object setupObj;

                // The setup object is fetched with a lock. The lock is released below whether or
                // not anything was modified; on an error the method returns before that release.
                err = m_SlpClient.GetSetupObject(SlpSetupType.STRING_NOS, true, out setupObj);
                if (err != SlpErrCode.ERR_NONE)
                {
                    ClientUtils.ShowErrorMessage(err);
                    return;
                }
                stringNoSet.m_aStringNos = (SlpSetupStringNos)setupObj;

                stringNoSet.ShowDialog();
                // The wait cursor covers the write-back and unlock that follow the dialog.
                Cursor.Current = Cursors.WaitCursor;

                if (stringNoSet.m_bIsModified)
                {
                    // Changes are written back only when the selection dialog reports that
                    // something was modified.
                    err = m_SlpClient.PutSetupObject(SlpSetupType.STRING_NOS, setupObj);
                    if (err != SlpErrCode.ERR_NONE)
                    {
                        // If the write fails, the lock is still released before the error is
                        // shown.
                        m_SlpClient.LockSetupObject(SlpSetupType.STRING_NOS, false);
                        Cursor.Current = Cursors.Default;
                        ClientUtils.ShowErrorMessage(err);
                        return;
                    }
                }
                err = m_SlpClient.LockSetupObject(SlpSetupType.STRING_NOS, false);
                Cursor.Current = Cursors.Default;

                // The combo is rebuilt from the dialog's list. RefreshStringNo selects the first
                // entry, so an earlier choice is not kept when the list is non-empty.
                m_aStringNos = stringNoSet.m_aStringNos;
                RefreshStringNo();
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_PROGRAMERROR, ex.Message);
            }
        }

        /// <summary>
        /// Combo position i always corresponds to element i of m_aStringNo. GetStringTpSelIndex and
        /// the load logic rely on this.
        /// </summary>
        private void RefreshStringNo()
        {
            // An empty list leaves the combo and its current selection as they were.
            if (m_aStringNos.m_aStringNo.Count > 0)
            {
                combxStrNo.Items.Clear();

                foreach (SlpSetupStringNo stringNo in m_aStringNos.m_aStringNo)
                {
                    combxStrNo.Items.Add(stringNo.m_sName);
                }

                // Second pass: each raw name is replaced with its localized text, item for item,
                // and the first entry is then selected.
                int i = 0;
                foreach (SlpSetupStringNo stringNo in m_aStringNos.m_aStringNo)
                {
                    combxStrNo.Items[i] = ResourceManage.GetString(stringNo.m_sName);
                    i++;
                }
                combxStrNo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Reads the setup under a lock and releases the lock at once, since nothing is changed
        /// here. On an error, m_aStringNos keeps its previous value and the combo is not rebuilt.
        /// </summary>
        private void GetLabelType()
        {
            SlpErrCode err;
            object setupObj;

            // 文字列番号設定の取得（排他ロック付き）
            err = m_SlpClient.GetSetupObject(SlpSetupType.STRING_NOS, true, out setupObj);
            if (err != SlpErrCode.ERR_NONE)
            {
                ClientUtils.ShowErrorMessage(err);
                return;
            }
            m_aStringNos = (SlpSetupStringNos)setupObj;
            err = m_SlpClient.LockSetupObject(SlpSetupType.STRING_NOS, false);
            RefreshStringNo();
        }

        /// <summary>
        /// Both the raw name and its localized text are accepted, because the combo shows localized
        /// text. For example, if the combo shows the localized name of the entry with ID 7, index
        /// becomes 7.
        /// </summary>
        private void GetSelectedStringNo(ref int index, string selectText)
        {
            // The incoming index is kept when no name matches; if several names match, the last
            // one wins.
            if (m_aStringNos == null)
            {
                return;
            }
            foreach (SlpSetupStringNo stringNo in m_aStringNos.m_aStringNo)
            {
                if (stringNo.m_sName.Equals(selectText) || selectText.Equals(ResourceManage.GetString(stringNo.m_sName)))
                {
                    index = stringNo.m_nId;
                }
            }
        }

        /// <summary>
        /// Gives both combos a default selection, so a row whose stored values do not match
        /// anything still shows an entry.
        /// </summary>
        private void InitializeCombox()
        {
            if (combxStrNo.Items.Count > 0)
            {
                combxStrNo.SelectedIndex = 0;
            }
            combxDecSym.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns the position of the entry whose ID equals selectIndex, or -1 if none does (or
        /// no string numbers are loaded). For example, with IDs 5, 7, 9, an input of 7 gives 1.
        /// </summary>
        private int GetStringTpSelIndex(int selectIndex)
        {
            if (m_aStringNos == null)
            {
                return -1;
            }
            int select = 0;
            bool matchFlag = false;
            // Counts positions until the first ID match; select then equals that entry's position
            // in the list.
            foreach (Object obj in m_aStringNos.m_aStringNo)
            {
                if (((SlpSetupStringNo)obj).m_nId == selectIndex)
                {
                    matchFlag = true;
                    break;
                }
                select++;
            }
            if (!matchFlag)
            {
                select = -1;
            }
            selectIndex = select;
            return selectIndex;
        }
        #endregion

        /// <summary>
        /// Column positions: 0 currency number, 1 decimal places, 2 conversion rate, 3 rate
        /// decimals, 4 decimal symbol, 5 string-number ID, 6 string-number name.
        /// </summary>
        private void SetValues()
        {
            // 通貨番号
            m_tableUnit.SetValue(m_dataRow, 0, numCurryNo.NumValue);
            // ユーザ少数点以下桁数
            m_tableUnit.SetValue(m_dataRow, 1, numTextBoxDecPos.NumValue);
            // 小数点の記号
            m_tableUnit.SetValue(m_dataRow, 4, combxDecSym.SelectedIndex);
            // 通貨へ変換のレート
            m_tableUnit.SetValue(m_dataRow, 2, numTextBoxConvRate.NumValue);
            // 通貨変換表示文字列番号
            int index = combxStrNo.SelectedIndex;

            // index starts as the combo position. It is replaced by the entry's ID only when the
            // displayed text matches a name; otherwise the position is what gets stored.
            GetSelectedStringNo(ref index, combxStrNo.Text);

            // A negative value is stored as 0.
            if (index < 0)
            {
                index = 0;
            }

            m_tableUnit.SetValue(m_dataRow, 5, index);

            // 通貨変換表示文字列番号名称
            m_tableUnit.SetValue(m_dataRow, 6, combxStrNo.Text);

            // 表示用の変換レートの少数点以下の桁数
            m_tableUnit.SetValue(m_dataRow, 3, numTextBoxRateDec.NumValue);
        }

        /// <summary>
        /// Both snapshots are built by this one method, so the entry order always matches for the
        /// position-by-position comparison in isModified.
        /// </summary>
        private void SetArrayList(ArrayList arr)
        {
            // The order here differs from the column order. Only the two snapshots need the same
            // order, and both come from this method.
            arr.Clear();
            arr.Add(numCurryNo.NumValue);
            arr.Add(numTextBoxConvRate.NumValue);
            arr.Add(numTextBoxDecPos.NumValue);
            arr.Add(numTextBoxRateDec.NumValue);
            arr.Add(combxDecSym.SelectedIndex);
            arr.Add(combxStrNo.SelectedIndex);
        }

        private bool isModified()
        {
            // The current snapshot is rebuilt on each call. The comparison is position by position
            // over newValues' length, using Equals on the stored values, so the same control's
            // value is compared each time.
            SetArrayList(newValues);
            if (newValues == null || oldValues == null)
            {
                return false;
            }

            for (int i = 0; i < newValues.Count; i++)
            {
                if (!(newValues[i]).Equals(oldValues[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// When nothing changed, an earlier save still makes the dialog report OK.
        /// </summary>
        private void FormClosing(object sender, CancelEventArgs e)
        {
            // Closing with no changes since the last baseline needs no prompt.
            if (!isModified())
            {
                if (m_bIsSave)
                {
                    DialogResult = DialogResult.OK;
                }
                return;
            }

            if (isModified())
            {
                // Answering No closes the form without writing the current control values into the
                // row. The DialogResult stays as it was, apart from a save made earlier.
                DialogResult dr = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"),
                                                SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo);

                if (dr == DialogResult.Yes)
                {
                    // Answering Yes writes the current control values into the row before the
                    // dialog closes with OK.
                    SetValues();
                    DialogResult = DialogResult.OK;
                }

                if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        private void ConvertPriceSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 閉じたフラグをオンにする
            m_bIsFormClosed = true;
        }

        /// <summary>
        /// Back overrides the designer's Ignore result with Cancel. Closing still runs FormClosing,
        /// so unsaved changes are prompted for. Answering Yes there turns the result into OK while
        /// bIsCancel stays true.
        /// </summary>
        private void BtnCel_Click(object sender, System.EventArgs e)
        {
            // Lets the caller tell a Back click apart from other ways of closing the form.
            bIsCancel = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
