/*
 * Shows the SlpField entries in the caller-supplied m_aFields and lets the user add, edit and
 * delete them through a SelectionListControl. The constructor registers this form's methods as the
 * control's row-text and action delegates, and the Load handler asks the control to refresh, which
 * reads each row through GetItemData. Add and edit both go through ShowDialog, which edits a copy
 * in an EditCassetteFieldDef dialog and applies it only on OK. An accepted add, edit or delete
 * sets m_bIsModified, and nothing here clears it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Teltavik.Slp.Setup;

using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;


namespace Teltavik.Slp.SlpClientTools
{
    public class EditCassetteFields : FormEx
    {
        //
        // Public Data
        //
        public SlpClient            m_SlpClient;
        /// <summary>
        /// The caller must assign this list before the form loads. Every delegate indexes into it,
        /// and adds and removes happen on this same object, so the caller's reference sees the
        /// changes.
        /// </summary>
        public ArrayList            m_aFields;
        public bool                 m_bIsModified;
        public SlpSetupType         m_nSetupType;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Forwards to selectionList, so it works only after InitializeComponent has created that
        /// control; the constructor sets it after that call.
        /// </summary>
        public SelectionListMode m_nSelectMode
        {
            get { return selectionList.m_nSelectMode; }
            set { selectionList.m_nSelectMode = value; }
        }

        public SelectionListControl selectionList;

        public EditCassetteFields()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            ResourceManage.ChangeControlText(Controls);

            m_nSelectMode = SelectionListMode.AddEditDelete;
            GetColumnData();

            selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);

            selectionList.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
            selectionList.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
            selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
            selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(DoClose);
            // Filling the list waits for Load because GetItemData reads m_aFields, which the
            // caller sets after construction.
            this.Load += new System.EventHandler(this.SelectFieldSetup_Load);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlpClientTools.EditCassetteFields));
            this.selectionList = new SelectionListControl();
            this.SuspendLayout();
            // 
            // selectionList
            // 
            this.selectionList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionList.DataTableId = ((Teltavik.Slp.Setup.SlpDataTableId)(177));
            this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionList.Location = new System.Drawing.Point(4, 8);
            this.selectionList.Name = "selectionList";
            this.selectionList.Size = new System.Drawing.Size(529, 378);
            this.selectionList.TabIndex = 4;
            // 
            // EditCassetteFields
            // 
            this.ClientSize = new System.Drawing.Size(536, 395);
            this.Controls.Add(this.selectionList);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditCassetteFields";
            this.ShowInTaskbar = false;
            this.Text = "Cassette Fields Settings";
            this.ResumeLayout(false);

        }
        #endregion

        //
        // Private Methods
        //
        private void GetColumnData()
        {
			// The columns are added in the same order GetItemData fills aStrings, from index 0 to
			// index 4.
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(38, ResourceManage.GetString("TitleName")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(12, ResourceManage.GetString("TitleDisplay")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(12, ResourceManage.GetString("TitleMin")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(12, ResourceManage.GetString("TitleMax")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(12, ResourceManage.GetString("TitleDefault")));
        }

        //
        // SelectionListControl Delegates
        //
        private bool GetItemData(int nIdx, ref string[] aStrings, ref Object listViewItemTag)
        {
            // An index at or past the end returns false, meaning there is no row there. For
            // example, with 3 fields, index 3 yields false.
            if (nIdx >= m_aFields.Count) return false;

            SlpField field = (SlpField)m_aFields[nIdx];

            aStrings[0] = field.m_sName;
            if(field.m_bIsDisplay)
                aStrings[1] = "Yes";
            else
                aStrings[1] = "No";
            aStrings[2] = field.m_nMinValue.ToString();
            aStrings[3] = field.m_nMaxValue.ToString();
            aStrings[4] = field.m_nDefaultValue.ToString();

            return true;
        }

        private bool DoAdd(ref int nIdx, ref bool bIsNew)
        {
            // A new field starts with id -1. nIdx is set to the current count, which is where the
            // Add in ShowDialog places it: with 4 existing fields the new one lands at index 4.
            SlpField field = new SlpField(2);

            field.m_nId      = -1;

            nIdx = m_aFields.Count;
            bIsNew = true;
            return ShowDialog(field, true);
        }

        private bool DoEdit(ref int nIdx, ref bool bIsNew)
        {
            if (nIdx >= m_aFields.Count) return false;

            SlpField field = (SlpField)m_aFields[nIdx];

            bIsNew = false;
            return ShowDialog(field, false);
        }

        private bool DoDelete(int nIdx)
        {
            if (nIdx >= m_aFields.Count) return false;

			// The field is removed only on OK; Cancel leaves both the list and m_bIsModified
			// unchanged.
			if (MessageBox.Show(ResourceManage.GetString("MsgAskDelSetupItem"),
							SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK) return false;

            m_aFields.RemoveAt(nIdx);

            m_bIsModified = true;

            return true;
        }

        private void DoClose()
        {
            Close();
        }
        
        //
        // Class Methods
        //
        public bool ShowDialog(SlpField field, bool bIsNew)
        {
            EditCassetteFieldDef dlg = new EditCassetteFieldDef();
            try
            {
                // The dialog works on a copy, so Cancel or an exception leaves the original field
                // unchanged. The dialog also receives the live list and its count.
                dlg.m_FieldDef = new SlpField(field);
                dlg.m_aFields = m_aFields;

                dlg.m_nNumFields = m_aFields.Count;
                dlg.m_nSetupType = m_nSetupType;

                if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;

                if (bIsNew)
                {
                    // A new field is appended, which matches the nIdx that DoAdd reported.
                    m_aFields.Add(dlg.m_FieldDef);
                }
                else
                {
                    // An edit copies the accepted values into the existing object, so its position
                    // in m_aFields and any other references to it stay the same.
                    field.Copy(dlg.m_FieldDef);
                }

                m_bIsModified = true;

                return true;
            }
            catch
            {
                // Any exception from the dialog or the copy is swallowed and reported as a failed
                // add or edit.
                return false;
            }
        }


        #region event handlers
        private void SelectFieldSetup_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void SelectFieldSetup_Load(object sender, System.EventArgs e)
        {
            selectionList.RefreshItems();
        }
        #endregion

        private void selectionList_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }
    }
}
