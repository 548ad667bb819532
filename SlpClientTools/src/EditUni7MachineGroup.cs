/*
 * Dialog that creates or edits one machine group, either in a Uni7 scale config or, when
 * m_bIsNet4Config is set, in a Net4 scale config. The caller sets the config, m_bIsAdd and
 * m_nSelect before showing it. On load it either builds a new group with default fields or
 * rebuilds the group stored at m_nSelect into a working struct. The list shows the group's field
 * names. Double-clicking a name opens a field editor, and the result is copied back on OK. Only
 * the dialog's OK button writes the working struct into the config list, either appending it or
 * replacing the entry at m_nSelect.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	public class EditUni7MachineGroup : FormEx
	{
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
		private Teltavik.Slp.UI.WinControls.ListViewEx listView1;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
		private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.ColumnHeader columnHeader1;
      
        /// <summary>
        /// Uni7 config whose m_aDataDistributionMachineFields list gets the group on OK; used only
        /// while m_bIsNet4Config is false.
        /// </summary>
        public SlpSetupUni7ScaleConfig m_aConfig = null;
        /// <summary>
        /// True builds a default group and appends it on OK; false loads and later replaces the
        /// entry at m_nSelect.
        /// </summary>
        public bool m_bIsAdd = false;
        /// <summary>
        /// Only changes the window title; every Uni7 path still runs as for Uni7.
        /// </summary>
        public bool m_bIsUserForUni3 = false;

        /// <summary>
        /// Index of the edited group in the config's m_aDataDistributionMachineFields; read only
        /// when m_bIsAdd is false.
        /// </summary>
        public int m_nSelect;
        /// <summary>
        /// Working Uni7 group; the config list changes only when DoSaveData puts this struct into
        /// it.
        /// </summary>
        private SlpSetupUni7ScaleConfig.m_aDataDisMachineChild m_aMachineStruct = null;

        /// <summary>
        /// Chooses the Net4 branch in every method below; when true, the Uni7 fields are not
        /// touched.
        /// </summary>
        public bool m_bIsNet4Config = false;
        public SlpSetupNet4ScaleConfig m_aNet4Config = null;
        /// <summary>
        /// Working Net4 group, filled and saved the same way as m_aMachineStruct.
        /// </summary>
        private SlpSetupNet4ScaleConfig.m_aDataDisMachineChild m_aNet4MachineStruct = null;

        private System.ComponentModel.Container components = null;
 
		public EditUni7MachineGroup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUni7MachineGroup));
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.listView1 = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Group Name";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(128, 24);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(144, 22);
            this.textBoxName.TabIndex = 2;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.Location = new System.Drawing.Point(24, 72);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(384, 192);
            this.listView1.TabIndex = 3;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 352;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(118, 276);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(262, 276);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // EditUni7MachineGroup
            // 
            this.ClientSize = new System.Drawing.Size(442, 320);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditUni7MachineGroup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Uni7 Machine Group";
            this.Load += new System.EventHandler(this.EditUni7MachineGroup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// The working struct must exist before RefreshMachineGroup reads its fields, so it is
        /// built or loaded first. The title checks come last, and Net4 is checked after Uni3, so a
        /// set Net4 flag wins when both are set.
        /// </summary>
        private void EditUni7MachineGroup_Load(object sender, EventArgs e)
        {
          
            if (m_bIsAdd == true)
            {
                //初始化数据
                IniMachineGroup();
            }
            else
            {
                //获取数据
                GetStructData();            
            }
            //刷新界面
            RefreshMachineGroup();
            
            if (m_bIsUserForUni3 == true)
            {
                this.Text = ResourceManage.GetString("Edit Uni3 Machine Group");
            }
            
            if (m_bIsNet4Config == true)
            {
                this.Text = ResourceManage.GetString("Edit Net4 Machine Group");
            }
        }

        /// <summary>
        /// Builds a default group. A Net4 group gets three fields with ids 0 to 2. A Uni7 group
        /// gets four, with a hidden Filler at id 2 that moves MachineAddress to id 3. With no
        /// config set, it returns before any struct is made.
        /// </summary>
        private void IniMachineGroup()
        {
            if (m_bIsNet4Config == true)
            {
                if (m_aNet4Config == null)
                {
                    return;
                }
            }
            else
            {
                if (m_aConfig == null)
                {
                    return;
                }
            }

            // 重置名称
            textBoxName.Text = "Machine Group ";

            //create config struct
            if (m_bIsNet4Config == true)
            {
                m_aNet4MachineStruct = new SlpSetupNet4ScaleConfig.m_aDataDisMachineChild(0);
                // The name comes from the text box set just above, so a new group starts with the
                // default name, trailing space included.
                m_aNet4MachineStruct._sName = textBoxName.Text;

                SlpField FieldTemp = null;
                SlpFieldValue ValueTemp = null;

                //秤地址
                FieldTemp = new SlpField();
                FieldTemp.m_nId = 0;
                FieldTemp.m_sName = "MachineNo.";
                FieldTemp.m_bIsDisplay = true;
                FieldTemp.m_nDefaultValue = 0;
                // One BCD byte holds two decimal digits, hence the range 0 to 99; for example, 42
                // is stored as the nibbles 4 and 2.
                FieldTemp.m_nMaxValue = 99;
                FieldTemp.m_nMinValue = 0;
                FieldTemp.m_nType = dbType.BYTE;
                FieldTemp.m_bIsBcd = true;
                FieldTemp.m_nSize = 1;
                FieldTemp.m_nConfigFieldId = 0;
                m_aNet4MachineStruct.MachineNo = FieldTemp;

                //是否发送
                FieldTemp = new SlpField();
                // SendFlag is a BIT limited to 0 and 1, and the two values added below label those
                // states for the field editor.
                FieldTemp.m_nId = 1;
                FieldTemp.m_sName = "SendFlag";
                FieldTemp.m_bIsDisplay = true;
                FieldTemp.m_nDefaultValue = 0;
                FieldTemp.m_nMaxValue = 1;
                FieldTemp.m_nMinValue = 0;
                FieldTemp.m_nType = dbType.BIT;
                FieldTemp.m_bIsBcd = true;
                FieldTemp.m_nSize = 1;

                //Add a new value
                ValueTemp = new SlpFieldValue(0, "NO SELECT");
                FieldTemp.m_aValues.Add(ValueTemp);

                //Add a new value
                ValueTemp = new SlpFieldValue(1, "SELECT");
                // Values are added in the order 0 then 1, matching the min and max set above.
                FieldTemp.m_aValues.Add(ValueTemp);

                FieldTemp.m_nConfigFieldId = 0;
                m_aNet4MachineStruct.SendFlag = FieldTemp;

                //组机地址
                FieldTemp = new SlpField();
                FieldTemp.m_nId = 2;
                FieldTemp.m_sName = "MachineAddress";
                FieldTemp.m_bIsDisplay = true;
                FieldTemp.m_nDefaultValue = 0;
                // A plain 4-byte unsigned integer, not BCD; the maximum keeps it to six decimal
                // digits, well inside the UINT32 range.
                FieldTemp.m_nMaxValue = 999999;
                FieldTemp.m_nMinValue = 0;
                FieldTemp.m_nType = dbType.UINT32;
                FieldTemp.m_bIsBcd = false;
                FieldTemp.m_nSize = 4;
                FieldTemp.m_nConfigFieldId = 0;
                m_aNet4MachineStruct.MachineAddr = FieldTemp;
            }
            else
            {
                // The Uni7 layout differs from Net4 by the Filler field and by leaving
                // m_nConfigFieldId unset on its fields.
                m_aMachineStruct = new SlpSetupUni7ScaleConfig.m_aDataDisMachineChild(0);
                m_aMachineStruct._sName = textBoxName.Text;

                SlpField FieldTemp = null;
                SlpFieldValue ValueTemp = null;

                //秤地址
                FieldTemp = new SlpField();
                FieldTemp.m_nId = 0;
                FieldTemp.m_sName = "MachineNo.";
                FieldTemp.m_bIsDisplay = true;
                FieldTemp.m_nDefaultValue = 0;
                FieldTemp.m_nMaxValue = 99;
                FieldTemp.m_nMinValue = 0;
                FieldTemp.m_nType = dbType.BYTE;
                FieldTemp.m_bIsBcd = true;
                FieldTemp.m_nSize = 1;
                m_aMachineStruct.MachineNo = FieldTemp;

                //是否发送
                FieldTemp = new SlpField();
                FieldTemp.m_nId = 1;
                FieldTemp.m_sName = "SendFlag";
                FieldTemp.m_bIsDisplay = true;
                FieldTemp.m_nDefaultValue = 0;
                FieldTemp.m_nMaxValue = 1;
                FieldTemp.m_nMinValue = 0;
                FieldTemp.m_nType = dbType.BIT;
                FieldTemp.m_bIsBcd = true;
                FieldTemp.m_nSize = 1;

                //Add a new value
                ValueTemp = new SlpFieldValue(0, "NO SELECT");
                FieldTemp.m_aValues.Add(ValueTemp);

                //Add a new value
                ValueTemp = new SlpFieldValue(1, "SELECT");
                FieldTemp.m_aValues.Add(ValueTemp);

                m_aMachineStruct.SendFlag = FieldTemp;

                //自定义字段
                FieldTemp = new SlpField();
                FieldTemp.m_nId = 2;
                FieldTemp.m_sName = "Filler";
                // Filler is hidden and marked not editable, and gets only a size of 2 with no type
                // or range. RefreshMachineGroup still lists it.
                FieldTemp.m_bIsDisplay = false;
                FieldTemp.m_nDefaultValue = 0;
                FieldTemp.m_nSize = 2;
                FieldTemp.m_bIsEdit = false;
                m_aMachineStruct.UserDefine = FieldTemp;

                //组机地址
                FieldTemp = new SlpField();
                // Id 3 here because Filler takes id 2, while Net4 uses id 2 for this same field.
                FieldTemp.m_nId = 3;
                FieldTemp.m_sName = "MachineAddress";
                FieldTemp.m_bIsDisplay = true;
                FieldTemp.m_nDefaultValue = 0;
                FieldTemp.m_nMaxValue = 999999;
                FieldTemp.m_nMinValue = 0;
                FieldTemp.m_nType = dbType.UINT32;
                FieldTemp.m_bIsBcd = false;
                FieldTemp.m_nSize = 4;
                m_aMachineStruct.MachineAddr = FieldTemp;
            }
        }

        /// <summary>
        /// Rebuilds the stored group as a new struct whose fields are new SlpField objects made
        /// from the stored ones. Later edits in this dialog act on these new objects, and the
        /// config list is only written in DoSaveData.
        /// </summary>
        private void GetStructData()
        {
            if (m_bIsNet4Config == true)
            {
                // The Net4 branch reads the entry at m_nSelect directly and casts it, with no type
                // test like the Uni7 loop below.
                SlpSetupNet4ScaleConfig.m_aDataDisMachineChild aTemp = (SlpSetupNet4ScaleConfig.m_aDataDisMachineChild)m_aNet4Config.m_aDataDistributionMachineFields[m_nSelect];
                m_aNet4MachineStruct = new SlpSetupNet4ScaleConfig.m_aDataDisMachineChild(aTemp.m_nId);
                m_aNet4MachineStruct._sName = aTemp._sName;
                m_aNet4MachineStruct.MachineNo = new SlpField(aTemp.MachineNo);
                m_aNet4MachineStruct.SendFlag = new SlpField(aTemp.SendFlag);
                m_aNet4MachineStruct.MachineAddr = new SlpField(aTemp.MachineAddr);
            }
            else
            {
                // Only the entry at m_nSelect is loaded, and only if it is not an SlpField; else
                // m_aMachineStruct stays null.
                for (int i = 0; i < m_aConfig.m_aDataDistributionMachineFields.Count; i++)
                {
                    if (i != m_nSelect || m_aConfig.m_aDataDistributionMachineFields[i] is SlpField)
                    {
                        continue;
                    }
                    SlpSetupUni7ScaleConfig.m_aDataDisMachineChild aTemp = (SlpSetupUni7ScaleConfig.m_aDataDisMachineChild)m_aConfig.m_aDataDistributionMachineFields[i];
                    m_aMachineStruct = new SlpSetupUni7ScaleConfig.m_aDataDisMachineChild(aTemp.m_nId);
                    m_aMachineStruct._sName = aTemp._sName;
                    m_aMachineStruct.MachineNo = new SlpField(aTemp.MachineNo);
                    m_aMachineStruct.SendFlag = new SlpField(aTemp.SendFlag);
                    m_aMachineStruct.UserDefine = new SlpField(aTemp.UserDefine);
                    m_aMachineStruct.MachineAddr = new SlpField(aTemp.MachineAddr);
                }
            }               
        }

        /// <summary>
        /// Rewrites the text box from the struct's _sName and lists the field names in a fixed
        /// order. listView1_DoubleClick relies on this order: row 0 is MachineNo and row 1 is
        /// SendFlag. For Net4, row 2 is MachineAddr. For Uni7, row 2 is UserDefine and row 3 is
        /// MachineAddr.
        /// </summary>
        private void RefreshMachineGroup()
        {
            if (m_bIsNet4Config == true)
            {
                textBoxName.Text = m_aNet4MachineStruct._sName;

                // Clearing first keeps repeated refreshes from stacking duplicate rows.
                listView1.Items.Clear();
                listView1.Items.Add(m_aNet4MachineStruct.MachineNo.m_sName);
                listView1.Items.Add(m_aNet4MachineStruct.SendFlag.m_sName);
                listView1.Items.Add(m_aNet4MachineStruct.MachineAddr.m_sName);
            }
            else
            {
                //设置控件值
                textBoxName.Text = m_aMachineStruct._sName;

                listView1.Items.Clear();
                listView1.Items.Add(m_aMachineStruct.MachineNo.m_sName);
                listView1.Items.Add(m_aMachineStruct.SendFlag.m_sName);
                // The hidden Filler is listed too, so the Uni7 list always has four rows.
                listView1.Items.Add(m_aMachineStruct.UserDefine.m_sName);
                listView1.Items.Add(m_aMachineStruct.MachineAddr.m_sName);
            }
        }
        
        /// <summary>
        /// DoSaveData runs before DialogResult is set, and setting DialogResult closes the modal
        /// dialog. Cancel gets its DialogResult from the designer and never calls DoSaveData, so
        /// the config lists stay as they were.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            DoSaveData();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Stores the text box name in the working struct, then appends it for a new group or puts
        /// it at m_nSelect for an edited one.
        /// </summary>
        private void DoSaveData()
        {
            if (m_bIsNet4Config == true)
            {
                if (m_bIsAdd == true)
                {
                    m_aNet4MachineStruct._sName = textBoxName.Text;
                    m_aNet4Config.m_aDataDistributionMachineFields.Add(m_aNet4MachineStruct);
                }
                else
                {
                    m_aNet4MachineStruct._sName = textBoxName.Text;
                    // RemoveAt followed by Insert at the same index replaces the entry and keeps
                    // the list order. For example, with five entries and m_nSelect 2, the edited
                    // group is again the third of five.
                    m_aNet4Config.m_aDataDistributionMachineFields.RemoveAt(m_nSelect);
                    m_aNet4Config.m_aDataDistributionMachineFields.Insert(m_nSelect, m_aNet4MachineStruct);
                }
            }
            else
            {
                m_aMachineStruct._sName = textBoxName.Text;

                // A new group is added at the end; an edited one replaces the entry at m_nSelect,
                // so the other entries of the list, SlpField entries too, are kept.
                if (m_bIsAdd == true)
                {
                    m_aConfig.m_aDataDistributionMachineFields.Add(m_aMachineStruct);
                }
                else
                {
                    m_aConfig.m_aDataDistributionMachineFields[m_nSelect] = m_aMachineStruct;
                }
            }
        }

        /// <summary>
        /// Opens a field editor for the focused row. The row index chooses which field is handed to
        /// the editor and which field gets the result, in the row order set by RefreshMachineGroup.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (m_bIsNet4Config == true)
            {
                if (listView1.SelectedItems == null)
                {
                    return;
                }

                // A group without a MachineNo field is treated as not loaded, and nothing is
                // opened.
                if (m_aNet4MachineStruct.MachineNo == null)
                {
                    return;
                }

                EditNet4GeneralFieldDef aFieldDlg = new EditNet4GeneralFieldDef();
                aFieldDlg.m_bIsMachineField = true;

                // IndexOf gives the focused row's position, 0 to 2 for Net4. The same index is
                // used again after the editor closes.
                int nIndex = listView1.Items.IndexOf(listView1.FocusedItem);

                if (nIndex == 0)
                {
                    aFieldDlg.m_FieldDef = new SlpField(m_aNet4MachineStruct.MachineNo);
                }

                if (nIndex == 1)
                {
                    aFieldDlg.m_FieldDef = new SlpField(m_aNet4MachineStruct.SendFlag);
                }
                
                if (nIndex == 2)
                {
                    aFieldDlg.m_FieldDef = new SlpField(m_aNet4MachineStruct.MachineAddr);
                }

                // Only an OK from the field editor writes back; on any other result the group
                // keeps its fields.
                if (aFieldDlg.ShowDialog() == DialogResult.OK)
                {
                    if (nIndex == 0)
                    {
                        // The result goes back through Copy on the field object the struct already
                        // holds, not by replacing that object.
                        m_aNet4MachineStruct.MachineNo.Copy(aFieldDlg.m_FieldDef);
                    }

                    if (nIndex == 1)
                    {
                        m_aNet4MachineStruct.SendFlag.Copy(aFieldDlg.m_FieldDef);
                    }

                    if (nIndex == 2)
                    {
                        m_aNet4MachineStruct.MachineAddr.Copy(aFieldDlg.m_FieldDef);
                    }

                    // RefreshMachineGroup rewrites the text box from _sName, so the typed name is
                    // trimmed and stored first to keep it across the refresh.
                    m_aNet4MachineStruct._sName = textBoxName.Text.Trim();
                    RefreshMachineGroup();
                }
            }
            else
            {
                if (listView1.SelectedItems == null)
                {
                    return;
                }

                if (m_aMachineStruct.MachineNo == null)
                {
                    return;
                }

                // Uni7 groups use EditGeneralFieldDef, while Net4 groups use
                // EditNet4GeneralFieldDef.
                EditGeneralFieldDef aFieldDlg = new EditGeneralFieldDef();
                aFieldDlg.m_bIsMachineField = true;

                // Row 2 here is the Filler, so double-clicking it opens the editor on UserDefine
                // even though that field is hidden and marked not editable.
                int nIndex = listView1.Items.IndexOf(listView1.FocusedItem);

                if (nIndex == 0)
                {
                    // This path hands the dialog a copy of the field. Changes reach the group
                    // only through Copy after OK.
                    aFieldDlg.m_FieldDef = new SlpField(m_aMachineStruct.MachineNo);
                }

                if (nIndex == 1)
                {
                    aFieldDlg.m_FieldDef = new SlpField(m_aMachineStruct.SendFlag);
                }

                if (nIndex == 2)
                {
                    aFieldDlg.m_FieldDef = new SlpField(m_aMachineStruct.UserDefine);
                }

                if (nIndex == 3)
                {
                    aFieldDlg.m_FieldDef = new SlpField(m_aMachineStruct.MachineAddr);
                }

                if (aFieldDlg.ShowDialog() == DialogResult.OK)
                {
                    if (nIndex == 0)
                    {
                        m_aMachineStruct.MachineNo.Copy(aFieldDlg.m_FieldDef);
                    }

                    if (nIndex == 1)
                    {
                        m_aMachineStruct.SendFlag.Copy(aFieldDlg.m_FieldDef);
                    }

                    if (nIndex == 2)
                    {
                        m_aMachineStruct.UserDefine.Copy(aFieldDlg.m_FieldDef);
                    }

                    if (nIndex == 3)
                    {
                        m_aMachineStruct.MachineAddr.Copy(aFieldDlg.m_FieldDef);
                    }

                    // Rebuilds the list rows from the struct after the edited field has been
                    // copied in.
                    RefreshMachineGroup();
                }
            }
        }
	}
}
