/*
 * Sets layout, text and event handlers on the setup form's existing tab pages and controls.
 */
using System;
using System.Web;
using System.Windows.Forms;

using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	public partial class EditGeneralSetup : FormEx
	{
        /// <summary>
        /// Button images are read from the form's resources by control name.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditGeneralSetup));
            // 
            // labelMaxExMsg
            // 
            this.labelMaxExMsg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelMaxExMsg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelMaxExMsg.Location = new System.Drawing.Point(336, 183);
            this.labelMaxExMsg.Name = "labelMaxExMsg";
            this.labelMaxExMsg.Size = new System.Drawing.Size(212, 32);
            this.labelMaxExMsg.TabIndex = 0;
            this.labelMaxExMsg.Text = "No Extra Msg Digits (AC-3000)";


            // 
            // numTextBoxMaxExMsg
            // 
            this.numTextBoxMaxExMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxMaxExMsg.Location = new System.Drawing.Point(554, 183);
            this.numTextBoxMaxExMsg.MaximumValue = 6;
            this.numTextBoxMaxExMsg.Name = "numTextBoxMaxExMsg";
            this.numTextBoxMaxExMsg.Size = new System.Drawing.Size(75, 22);
            this.numTextBoxMaxExMsg.TabIndex = 9;
           // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label20.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.Location = new System.Drawing.Point(5, 79);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(106, 32);
            this.label20.TabIndex = 0;
            this.label20.Text = "Customer Code";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage4.Controls.Add(this.label18);
            this.tabPage4.Controls.Add(this.checkedListBoxGeneral);
            this.tabPage4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(192, 75);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "General #2";
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label18.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label18.Location = new System.Drawing.Point(16, 13);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(422, 18);
            this.label18.TabIndex = 1;
            this.label18.Text = "General Settings";
            // 
            // checkedListBoxGeneral
            // 
            this.checkedListBoxGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBoxGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.checkedListBoxGeneral.Location = new System.Drawing.Point(8, 32);
            this.checkedListBoxGeneral.MaximumSize = new System.Drawing.Size(626, 292);
            this.checkedListBoxGeneral.MinimumSize = new System.Drawing.Size(626, 292);
            this.checkedListBoxGeneral.Name = "checkedListBoxGeneral";
            this.checkedListBoxGeneral.Size = new System.Drawing.Size(626, 292);
            this.checkedListBoxGeneral.TabIndex = 0;
            // 
            // tabPage14
            // 
            this.tabPage14.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage14.Controls.Add(this.comboTranFileFormat);
            this.tabPage14.Controls.Add(this.lblTranFileFormat);
            this.tabPage14.Controls.Add(this.groupBox10);
            this.tabPage14.Controls.Add(this.groupBox9);
            this.tabPage14.Controls.Add(this.comboFreeMsgForNet4);
            this.tabPage14.Controls.Add(this.labelTitleEx1);
            this.tabPage14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage14.Location = new System.Drawing.Point(4, 38);
            this.tabPage14.Name = "tabPage14";
            this.tabPage14.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage14.Size = new System.Drawing.Size(192, 58);
            this.tabPage14.TabIndex = 13;
            this.tabPage14.Text = "General #3";
            // 
            // comboTranFileFormat
            // 
            this.comboTranFileFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboTranFileFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTranFileFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboTranFileFormat.ItemHeight = 15;
            this.comboTranFileFormat.Location = new System.Drawing.Point(197, 287);
            this.comboTranFileFormat.MaxDropDownItems = 30;
            this.comboTranFileFormat.Name = "comboTranFileFormat";
            this.comboTranFileFormat.Size = new System.Drawing.Size(238, 21);
            this.comboTranFileFormat.TabIndex = 42;
            // 
            // lblTranFileFormat
            // 
            this.lblTranFileFormat.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblTranFileFormat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblTranFileFormat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTranFileFormat.Location = new System.Drawing.Point(6, 283);
            this.lblTranFileFormat.Name = "lblTranFileFormat";
            this.lblTranFileFormat.Size = new System.Drawing.Size(188, 30);
            this.lblTranFileFormat.TabIndex = 41;
            this.lblTranFileFormat.Text = "Transaction data file name";
            this.lblTranFileFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.labelTitleEx3);
            this.groupBox10.Controls.Add(this.textLogDir);
            this.groupBox10.Controls.Add(this.textUserId_Log);
            this.groupBox10.Controls.Add(this.btnSelectLogDir);
            this.groupBox10.Controls.Add(this.labelTitleEx6);
            this.groupBox10.Controls.Add(this.textPassword_Log);
            this.groupBox10.Controls.Add(this.labelTitleEx7);
            this.groupBox10.Location = new System.Drawing.Point(6, 163);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(621, 117);
            this.groupBox10.TabIndex = 40;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Log Folder";
            // 
            // labelTitleEx3
            // 
            this.labelTitleEx3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx3.Location = new System.Drawing.Point(6, 23);
            this.labelTitleEx3.Name = "labelTitleEx3";
            this.labelTitleEx3.Size = new System.Drawing.Size(179, 30);
            this.labelTitleEx3.TabIndex = 31;
            this.labelTitleEx3.Text = "Folder Path";
            this.labelTitleEx3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textLogDir
            // 
            this.textLogDir.Location = new System.Drawing.Point(191, 27);
            this.textLogDir.Name = "textLogDir";
            this.textLogDir.Size = new System.Drawing.Size(354, 21);
            this.textLogDir.TabIndex = 5;
            // 
            // textUserId_Log
            // 
            this.textUserId_Log.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textUserId_Log.Location = new System.Drawing.Point(191, 57);
            this.textUserId_Log.MaxLength = 24;
            this.textUserId_Log.Name = "textUserId_Log";
            this.textUserId_Log.Size = new System.Drawing.Size(238, 21);
            this.textUserId_Log.TabIndex = 7;
            // 
            // btnSelectLogDir
            // 
            this.btnSelectLogDir.BackImage = null;
            this.btnSelectLogDir.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Accept;
            this.btnSelectLogDir.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectLogDir.Image")));
            this.btnSelectLogDir.ImageSize = new System.Drawing.Size(62, 30);
            this.btnSelectLogDir.Location = new System.Drawing.Point(551, 22);
            this.btnSelectLogDir.Name = "btnSelectLogDir";
            this.btnSelectLogDir.Size = new System.Drawing.Size(62, 30);
            this.btnSelectLogDir.TabIndex = 6;
            this.btnSelectLogDir.Text = "&Select...";
            this.btnSelectLogDir.UseVisualStyleBackColor = false;
            this.btnSelectLogDir.Click += new System.EventHandler(this.btnSelectLogDir_Click);
            // 
            // labelTitleEx6
            // 
            this.labelTitleEx6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx6.Location = new System.Drawing.Point(6, 83);
            this.labelTitleEx6.Name = "labelTitleEx6";
            this.labelTitleEx6.Size = new System.Drawing.Size(179, 30);
            this.labelTitleEx6.TabIndex = 38;
            this.labelTitleEx6.Text = "Network Path Password";
            this.labelTitleEx6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textPassword_Log
            // 
            this.textPassword_Log.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPassword_Log.Location = new System.Drawing.Point(191, 87);
            this.textPassword_Log.MaxLength = 24;
            this.textPassword_Log.Name = "textPassword_Log";
            this.textPassword_Log.PasswordChar = '*';
            this.textPassword_Log.Size = new System.Drawing.Size(169, 21);
            this.textPassword_Log.TabIndex = 8;
            // 
            // labelTitleEx7
            // 
            this.labelTitleEx7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx7.Location = new System.Drawing.Point(6, 53);
            this.labelTitleEx7.Name = "labelTitleEx7";
            this.labelTitleEx7.Size = new System.Drawing.Size(179, 30);
            this.labelTitleEx7.TabIndex = 37;
            this.labelTitleEx7.Text = "Network Path Login Id";
            this.labelTitleEx7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.labelTitleEx2);
            this.groupBox9.Controls.Add(this.textBackupDir);
            this.groupBox9.Controls.Add(this.btnSelectBackupDir);
            this.groupBox9.Controls.Add(this.textUserId_Backup);
            this.groupBox9.Controls.Add(this.textPassword_Backup);
            this.groupBox9.Controls.Add(this.labelTitleEx4);
            this.groupBox9.Controls.Add(this.labelTitleEx5);
            this.groupBox9.Location = new System.Drawing.Point(6, 40);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(621, 117);
            this.groupBox9.TabIndex = 39;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Backup Folder";
            // 
            // labelTitleEx2
            // 
            this.labelTitleEx2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx2.Location = new System.Drawing.Point(6, 23);
            this.labelTitleEx2.Name = "labelTitleEx2";
            this.labelTitleEx2.Size = new System.Drawing.Size(179, 30);
            this.labelTitleEx2.TabIndex = 28;
            this.labelTitleEx2.Text = "Folder Path";
            this.labelTitleEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBackupDir
            // 
            this.textBackupDir.Location = new System.Drawing.Point(191, 27);
            this.textBackupDir.Name = "textBackupDir";
            this.textBackupDir.Size = new System.Drawing.Size(354, 21);
            this.textBackupDir.TabIndex = 1;
            // 
            // btnSelectBackupDir
            // 
            this.btnSelectBackupDir.BackImage = null;
            this.btnSelectBackupDir.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Accept;
            this.btnSelectBackupDir.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectBackupDir.Image")));
            this.btnSelectBackupDir.ImageSize = new System.Drawing.Size(62, 30);
            this.btnSelectBackupDir.Location = new System.Drawing.Point(551, 22);
            this.btnSelectBackupDir.Name = "btnSelectBackupDir";
            this.btnSelectBackupDir.Size = new System.Drawing.Size(62, 30);
            this.btnSelectBackupDir.TabIndex = 2;
            this.btnSelectBackupDir.Text = "&Select...";
            this.btnSelectBackupDir.UseVisualStyleBackColor = false;
            this.btnSelectBackupDir.Click += new System.EventHandler(this.btnSelectBackupDir_Click);
            // 
            // textUserId_Backup
            // 
            this.textUserId_Backup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textUserId_Backup.Location = new System.Drawing.Point(191, 58);
            this.textUserId_Backup.MaxLength = 24;
            this.textUserId_Backup.Name = "textUserId_Backup";
            this.textUserId_Backup.Size = new System.Drawing.Size(238, 21);
            this.textUserId_Backup.TabIndex = 3;
            // 
            // textPassword_Backup
            // 
            this.textPassword_Backup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPassword_Backup.Location = new System.Drawing.Point(191, 88);
            this.textPassword_Backup.MaxLength = 24;
            this.textPassword_Backup.Name = "textPassword_Backup";
            this.textPassword_Backup.PasswordChar = '*';
            this.textPassword_Backup.Size = new System.Drawing.Size(169, 21);
            this.textPassword_Backup.TabIndex = 4;
            // 
            // labelTitleEx4
            // 
            this.labelTitleEx4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx4.Location = new System.Drawing.Point(6, 54);
            this.labelTitleEx4.Name = "labelTitleEx4";
            this.labelTitleEx4.Size = new System.Drawing.Size(179, 30);
            this.labelTitleEx4.TabIndex = 34;
            this.labelTitleEx4.Text = "Network Path Login Id";
            this.labelTitleEx4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTitleEx5
            // 
            this.labelTitleEx5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx5.Location = new System.Drawing.Point(6, 84);
            this.labelTitleEx5.Name = "labelTitleEx5";
            this.labelTitleEx5.Size = new System.Drawing.Size(179, 30);
            this.labelTitleEx5.TabIndex = 35;
            this.labelTitleEx5.Text = "Network Path Password";
            this.labelTitleEx5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboFreeMsgForNet4
            // 
            this.comboFreeMsgForNet4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboFreeMsgForNet4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFreeMsgForNet4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboFreeMsgForNet4.ItemHeight = 15;
            this.comboFreeMsgForNet4.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15"});
            this.comboFreeMsgForNet4.Location = new System.Drawing.Point(199, 10);
            this.comboFreeMsgForNet4.MaxDropDownItems = 30;
            this.comboFreeMsgForNet4.Name = "comboFreeMsgForNet4";
            this.comboFreeMsgForNet4.Size = new System.Drawing.Size(94, 21);
            this.comboFreeMsgForNet4.TabIndex = 0;
            // 
            // labelTitleEx1
            // 
            this.labelTitleEx1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx1.Location = new System.Drawing.Point(5, 6);
            this.labelTitleEx1.Name = "labelTitleEx1";
            this.labelTitleEx1.Size = new System.Drawing.Size(188, 30);
            this.labelTitleEx1.TabIndex = 21;
            this.labelTitleEx1.Text = "Extra Message No. for URL(UNI-9/WM-AI)";
            this.labelTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage5.Controls.Add(this.label21);
            this.tabPage5.Controls.Add(this.checkedListBoxPluSearch);
            this.tabPage5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage5.Location = new System.Drawing.Point(4, 38);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(192, 58);
            this.tabPage5.TabIndex = 2;
            this.tabPage5.Text = "PLU Search";
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label21.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label21.Location = new System.Drawing.Point(16, 13);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(480, 18);
            this.label21.TabIndex = 1;
            this.label21.Text = "PLU Search Dialog Settings";
            // 
            // checkedListBoxPluSearch
            // 
            this.checkedListBoxPluSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBoxPluSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.checkedListBoxPluSearch.Location = new System.Drawing.Point(16, 32);
            this.checkedListBoxPluSearch.MaximumSize = new System.Drawing.Size(610, 292);
            this.checkedListBoxPluSearch.MinimumSize = new System.Drawing.Size(610, 292);
            this.checkedListBoxPluSearch.Name = "checkedListBoxPluSearch";
            this.checkedListBoxPluSearch.Size = new System.Drawing.Size(610, 292);
            this.checkedListBoxPluSearch.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage3.Controls.Add(this.labelTitleEx9);
            this.tabPage3.Controls.Add(this.buttonZoneGroup);
            this.tabPage3.Controls.Add(this.selectionListPriceZones);
            this.tabPage3.Controls.Add(this.listViewZoneFields);
            this.tabPage3.Controls.Add(this.buttonAddField);
            this.tabPage3.Controls.Add(this.label14);
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.buttonRemoveField);
            this.tabPage3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage3.Location = new System.Drawing.Point(4, 55);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(192, 41);
            this.tabPage3.TabIndex = 3;
            this.tabPage3.Text = "Price Zones";
            // 
            // labelTitleEx9
            // 
            this.labelTitleEx9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx9.Location = new System.Drawing.Point(297, 295);
            this.labelTitleEx9.Name = "labelTitleEx9";
            this.labelTitleEx9.Size = new System.Drawing.Size(269, 18);
            this.labelTitleEx9.TabIndex = 5;
            this.labelTitleEx9.Text = "Price Zone Group Settings";
            // 
            // buttonZoneGroup
            // 
            this.buttonZoneGroup.BackImage = null;
            this.buttonZoneGroup.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.View;
            this.buttonZoneGroup.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoneGroup.Image")));
            this.buttonZoneGroup.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonZoneGroup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonZoneGroup.Location = new System.Drawing.Point(573, 289);
            this.buttonZoneGroup.Name = "buttonZoneGroup";
            this.buttonZoneGroup.Size = new System.Drawing.Size(62, 30);
            this.buttonZoneGroup.TabIndex = 4;
            this.buttonZoneGroup.Text = "Price Zone Group Settings";
            this.buttonZoneGroup.UseVisualStyleBackColor = false;
            this.buttonZoneGroup.Click += new System.EventHandler(this.buttonZoneGroup_Click);
            // 
            // selectionListPriceZones
            // 
            this.selectionListPriceZones.AllowChangeRecord = false;
            this.selectionListPriceZones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
            this.selectionListPriceZones.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionListPriceZones.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.spTableName;
            this.selectionListPriceZones.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionListPriceZones.IsShowRecordCount = false;
            this.selectionListPriceZones.Location = new System.Drawing.Point(6, 34);
            this.selectionListPriceZones.MaximumSize = new System.Drawing.Size(285, 291);
            this.selectionListPriceZones.MinimumSize = new System.Drawing.Size(285, 291);
            this.selectionListPriceZones.Name = "selectionListPriceZones";
            this.selectionListPriceZones.Size = new System.Drawing.Size(285, 291);
            this.selectionListPriceZones.TabIndex = 0;
            // 
            // listViewZoneFields
            // 
            this.listViewZoneFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.listViewZoneFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewZoneFields.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listViewZoneFields.HideSelection = false;
            this.listViewZoneFields.Location = new System.Drawing.Point(300, 39);
            this.listViewZoneFields.MaximumSize = new System.Drawing.Size(334, 244);
            this.listViewZoneFields.MinimumSize = new System.Drawing.Size(334, 244);
            this.listViewZoneFields.Name = "listViewZoneFields";
            this.listViewZoneFields.Size = new System.Drawing.Size(334, 244);
            this.listViewZoneFields.TabIndex = 2;
            this.listViewZoneFields.UseCompatibleStateImageBehavior = false;
            this.listViewZoneFields.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Field Name";
            this.columnHeader1.Width = 300;
            // 
            // buttonAddField
            // 
            this.buttonAddField.BackImage = null;
            this.buttonAddField.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Create;
            this.buttonAddField.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddField.Image")));
            this.buttonAddField.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAddField.Location = new System.Drawing.Point(505, 6);
            this.buttonAddField.Name = "buttonAddField";
            this.buttonAddField.Size = new System.Drawing.Size(62, 30);
            this.buttonAddField.TabIndex = 3;
            this.buttonAddField.Text = "Add";
            this.buttonAddField.UseVisualStyleBackColor = false;
            this.buttonAddField.Click += new System.EventHandler(this.buttonAddField_Click);
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label14.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label14.Location = new System.Drawing.Point(11, 13);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(159, 18);
            this.label14.TabIndex = 1;
            this.label14.Text = "Price Zones";
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label15.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label15.Location = new System.Drawing.Point(297, 13);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(182, 18);
            this.label15.TabIndex = 1;
            this.label15.Text = "Price Zone Fields";
            // 
            // buttonRemoveField
            // 
            this.buttonRemoveField.BackImage = null;
            this.buttonRemoveField.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
            this.buttonRemoveField.Image = ((System.Drawing.Image)(resources.GetObject("buttonRemoveField.Image")));
            this.buttonRemoveField.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonRemoveField.Location = new System.Drawing.Point(573, 6);
            this.buttonRemoveField.Name = "buttonRemoveField";
            this.buttonRemoveField.Size = new System.Drawing.Size(62, 30);
            this.buttonRemoveField.TabIndex = 3;
            this.buttonRemoveField.Text = "&Remove";
            this.buttonRemoveField.UseVisualStyleBackColor = false;
            this.buttonRemoveField.Click += new System.EventHandler(this.buttonRemoveField_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.listBoxOperations);
            this.tabPage2.Controls.Add(this.listBoxTables);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.listBoxReports);
            this.tabPage2.Controls.Add(this.label17);
            this.tabPage2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage2.Location = new System.Drawing.Point(4, 55);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(642, 328);
            this.tabPage2.TabIndex = 4;
            this.tabPage2.Text = "Supported Functions";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(16, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(218, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "General Operations";
            // 
            // listBoxOperations
            // 
            this.listBoxOperations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxOperations.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listBoxOperations.HorizontalScrollbar = true;
            this.listBoxOperations.Location = new System.Drawing.Point(11, 27);
            this.listBoxOperations.MaximumSize = new System.Drawing.Size(300, 292);
            this.listBoxOperations.MinimumSize = new System.Drawing.Size(300, 292);
            this.listBoxOperations.Name = "listBoxOperations";
            this.listBoxOperations.Size = new System.Drawing.Size(300, 292);
            this.listBoxOperations.TabIndex = 0;
            // 
            // listBoxTables
            // 
            this.listBoxTables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxTables.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listBoxTables.Location = new System.Drawing.Point(325, 27);
            this.listBoxTables.MaximumSize = new System.Drawing.Size(308, 148);
            this.listBoxTables.MinimumSize = new System.Drawing.Size(308, 148);
            this.listBoxTables.Name = "listBoxTables";
            this.listBoxTables.Size = new System.Drawing.Size(308, 148);
            this.listBoxTables.TabIndex = 1;
            this.listBoxTables.SelectedValueChanged += new System.EventHandler(this.listBoxTables_SelectedValueChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(322, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "Data Tables";
            // 
            // listBoxReports
            // 
            this.listBoxReports.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxReports.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listBoxReports.Location = new System.Drawing.Point(325, 197);
            this.listBoxReports.MaximumSize = new System.Drawing.Size(308, 116);
            this.listBoxReports.MinimumSize = new System.Drawing.Size(308, 116);
            this.listBoxReports.Name = "listBoxReports";
            this.listBoxReports.Size = new System.Drawing.Size(308, 116);
            this.listBoxReports.TabIndex = 2;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label17.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label17.Location = new System.Drawing.Point(322, 182);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(240, 14);
            this.label17.TabIndex = 1;
            this.label17.Text = "Reports";
            // 
            // tabPage6
            // 
            this.tabPage6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage6.Controls.Add(this.labelTitleEx27);
            this.tabPage6.Controls.Add(this.numTextBoxScaleRefreshInterval);
            this.tabPage6.Controls.Add(this.labelTitleEx18);
            this.tabPage6.Controls.Add(this.groupBoxEx1);
            this.tabPage6.Controls.Add(this.checkBoxUseMsg28);
            this.tabPage6.Controls.Add(this.checkBoxUseNutrition);
            this.tabPage6.Controls.Add(this.groupBox4);
            this.tabPage6.Controls.Add(this.groupBox3);
            this.tabPage6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage6.Location = new System.Drawing.Point(4, 89);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(192, 7);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "iView General";
            // 
            // labelTitleEx27
            // 
            this.labelTitleEx27.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx27.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx27.Location = new System.Drawing.Point(373, 258);
            this.labelTitleEx27.Name = "labelTitleEx27";
            this.labelTitleEx27.Size = new System.Drawing.Size(69, 26);
            this.labelTitleEx27.TabIndex = 0;
            this.labelTitleEx27.Text = "Second";
            this.labelTitleEx27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTextBoxScaleRefreshInterval
            // 
            this.numTextBoxScaleRefreshInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxScaleRefreshInterval.Location = new System.Drawing.Point(334, 260);
            this.numTextBoxScaleRefreshInterval.MaximumValue = 999;
            this.numTextBoxScaleRefreshInterval.MinimumValue = 10;
            this.numTextBoxScaleRefreshInterval.Name = "numTextBoxScaleRefreshInterval";
            this.numTextBoxScaleRefreshInterval.NumValue = 60;
            this.numTextBoxScaleRefreshInterval.Size = new System.Drawing.Size(37, 22);
            this.numTextBoxScaleRefreshInterval.TabIndex = 7;
            // 
            // labelTitleEx18
            // 
            this.labelTitleEx18.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx18.Location = new System.Drawing.Point(8, 262);
            this.labelTitleEx18.Name = "labelTitleEx18";
            this.labelTitleEx18.Size = new System.Drawing.Size(323, 30);
            this.labelTitleEx18.TabIndex = 6;
            this.labelTitleEx18.Text = "Scale list refresh time (Note: Set 999 to disable).";
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxEx1.Controls.Add(this.textVAT);
            this.groupBoxEx1.Controls.Add(this.textCurrency);
            this.groupBoxEx1.Controls.Add(this.labelTitleEx20);
            this.groupBoxEx1.Controls.Add(this.labelTitleEx19);
            this.groupBoxEx1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBoxEx1.Location = new System.Drawing.Point(307, 38);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(320, 90);
            this.groupBoxEx1.TabIndex = 4;
            this.groupBoxEx1.TabStop = false;
            this.groupBoxEx1.Text = "Sales Report";
            // 
            // textVAT
            // 
            this.textVAT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textVAT.Location = new System.Drawing.Point(105, 53);
            this.textVAT.Name = "textVAT";
            this.textVAT.Size = new System.Drawing.Size(116, 21);
            this.textVAT.TabIndex = 3;
            // 
            // textCurrency
            // 
            this.textCurrency.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textCurrency.Location = new System.Drawing.Point(105, 23);
            this.textCurrency.Name = "textCurrency";
            this.textCurrency.Size = new System.Drawing.Size(116, 21);
            this.textCurrency.TabIndex = 1;
            // 
            // labelTitleEx20
            // 
            this.labelTitleEx20.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx20.Location = new System.Drawing.Point(6, 57);
            this.labelTitleEx20.Name = "labelTitleEx20";
            this.labelTitleEx20.Size = new System.Drawing.Size(98, 30);
            this.labelTitleEx20.TabIndex = 2;
            this.labelTitleEx20.Text = "VAT";
            // 
            // labelTitleEx19
            // 
            this.labelTitleEx19.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx19.Location = new System.Drawing.Point(6, 27);
            this.labelTitleEx19.Name = "labelTitleEx19";
            this.labelTitleEx19.Size = new System.Drawing.Size(98, 30);
            this.labelTitleEx19.TabIndex = 0;
            this.labelTitleEx19.Text = "Currency";
            // 
            // checkBoxUseMsg28
            // 
            this.checkBoxUseMsg28.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxUseMsg28.Location = new System.Drawing.Point(19, 7);
            this.checkBoxUseMsg28.Name = "checkBoxUseMsg28";
            this.checkBoxUseMsg28.Size = new System.Drawing.Size(274, 20);
            this.checkBoxUseMsg28.TabIndex = 2;
            this.checkBoxUseMsg28.Text = "AstraXT use msg #28?";
            // 
            // checkBoxUseNutrition
            // 
            this.checkBoxUseNutrition.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxUseNutrition.Location = new System.Drawing.Point(448, 3);
            this.checkBoxUseNutrition.Name = "checkBoxUseNutrition";
            this.checkBoxUseNutrition.Size = new System.Drawing.Size(191, 20);
            this.checkBoxUseNutrition.TabIndex = 0;
            this.checkBoxUseNutrition.Text = "Use Nutrition?";
            this.checkBoxUseNutrition.Visible = false;
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox4.Controls.Add(this.numTextBoxJournalKeepDays);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox4.Location = new System.Drawing.Point(11, 180);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(282, 71);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Service Journal";
            // 
            // numTextBoxJournalKeepDays
            // 
            this.numTextBoxJournalKeepDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxJournalKeepDays.Location = new System.Drawing.Point(155, 24);
            this.numTextBoxJournalKeepDays.MaximumValue = 365;
            this.numTextBoxJournalKeepDays.MinimumValue = 1;
            this.numTextBoxJournalKeepDays.Name = "numTextBoxJournalKeepDays";
            this.numTextBoxJournalKeepDays.NumValue = 7;
            this.numTextBoxJournalKeepDays.Size = new System.Drawing.Size(37, 22);
            this.numTextBoxJournalKeepDays.TabIndex = 1;
            // 
            // label26
            // 
            this.label26.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label26.Location = new System.Drawing.Point(6, 27);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(143, 30);
            this.label26.TabIndex = 0;
            this.label26.Text = "Keep Journal Entries";
            // 
            // label27
            // 
            this.label27.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label27.Location = new System.Drawing.Point(198, 27);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(75, 18);
            this.label27.TabIndex = 2;
            this.label27.Text = "days";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox3.Controls.Add(this.buttonClearPrintHead);
            this.groupBox3.Controls.Add(this.checkBoxPrintHead);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox3.Location = new System.Drawing.Point(11, 38);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(282, 136);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Print Head (AC-4000 only)";
            // 
            // buttonClearPrintHead
            // 
            this.buttonClearPrintHead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClearPrintHead.BackImage = null;
            this.buttonClearPrintHead.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ClearData;
            this.buttonClearPrintHead.Image = ((System.Drawing.Image)(resources.GetObject("buttonClearPrintHead.Image")));
            this.buttonClearPrintHead.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClearPrintHead.Location = new System.Drawing.Point(105, 89);
            this.buttonClearPrintHead.Name = "buttonClearPrintHead";
            this.buttonClearPrintHead.Size = new System.Drawing.Size(62, 30);
            this.buttonClearPrintHead.TabIndex = 1;
            this.buttonClearPrintHead.Text = "&Clear Print Head Data...";
            this.buttonClearPrintHead.UseVisualStyleBackColor = false;
            this.buttonClearPrintHead.Click += new System.EventHandler(this.buttonClearPrintHead_Click);
            // 
            // checkBoxPrintHead
            // 
            this.checkBoxPrintHead.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxPrintHead.Location = new System.Drawing.Point(8, 23);
            this.checkBoxPrintHead.Name = "checkBoxPrintHead";
            this.checkBoxPrintHead.Size = new System.Drawing.Size(265, 60);
            this.checkBoxPrintHead.TabIndex = 0;
            this.checkBoxPrintHead.Text = "Scale print head data contains incremental changes";
            // 
            // tabPage7
            // 
            this.tabPage7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage7.Controls.Add(this.textBox1);
            this.tabPage7.Controls.Add(this.label28);
            this.tabPage7.Controls.Add(this.comboBoxBackup);
            this.tabPage7.Controls.Add(this.label32);
            this.tabPage7.Controls.Add(this.label31);
            this.tabPage7.Controls.Add(this.label30);
            this.tabPage7.Controls.Add(this.label25);
            this.tabPage7.Controls.Add(this.numTextBoxChangeBefore);
            this.tabPage7.Controls.Add(this.numTextBoxChangeNumber);
            this.tabPage7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage7.Location = new System.Drawing.Point(4, 89);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(192, 7);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "Currency Conv.";
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textBox1.Location = new System.Drawing.Point(322, 9);
            this.textBox1.MaxLength = 11;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(76, 21);
            this.textBox1.TabIndex = 17;
            this.textBox1.Text = "0";
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label28.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label28.Location = new System.Drawing.Point(161, 10);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(28, 18);
            this.label28.TabIndex = 16;
            this.label28.Text = "=";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxBackup
            // 
            this.comboBoxBackup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxBackup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBackup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxBackup.Location = new System.Drawing.Point(322, 47);
            this.comboBoxBackup.Name = "comboBoxBackup";
            this.comboBoxBackup.Size = new System.Drawing.Size(93, 22);
            this.comboBoxBackup.TabIndex = 7;
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label32.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label32.Location = new System.Drawing.Point(196, 45);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(124, 26);
            this.label32.TabIndex = 5;
            this.label32.Text = "Rounding Method";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label31.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label31.Location = new System.Drawing.Point(5, 45);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(109, 26);
            this.label31.TabIndex = 4;
            this.label31.Text = "Decimal position";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label30.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label30.Location = new System.Drawing.Point(196, 6);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(120, 26);
            this.label30.TabIndex = 3;
            this.label30.Text = "Exchange Rate:";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label25.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label25.Location = new System.Drawing.Point(5, 6);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(109, 26);
            this.label25.TabIndex = 0;
            this.label25.Text = "New Currency";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTextBoxChangeBefore
            // 
            this.numTextBoxChangeBefore.Enabled = false;
            this.numTextBoxChangeBefore.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxChangeBefore.Location = new System.Drawing.Point(116, 9);
            this.numTextBoxChangeBefore.MaximumValue = 999;
            this.numTextBoxChangeBefore.Name = "numTextBoxChangeBefore";
            this.numTextBoxChangeBefore.NumValue = 1;
            this.numTextBoxChangeBefore.Size = new System.Drawing.Size(38, 22);
            this.numTextBoxChangeBefore.TabIndex = 14;
            // 
            // numTextBoxChangeNumber
            // 
            this.numTextBoxChangeNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxChangeNumber.Location = new System.Drawing.Point(116, 47);
            this.numTextBoxChangeNumber.MaximumValue = 9;
            this.numTextBoxChangeNumber.Name = "numTextBoxChangeNumber";
            this.numTextBoxChangeNumber.Size = new System.Drawing.Size(28, 22);
            this.numTextBoxChangeNumber.TabIndex = 13;
            // 
            // tabPage8
            // 
            this.tabPage8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage8.Controls.Add(this.groupBox5);
            this.tabPage8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage8.Location = new System.Drawing.Point(4, 106);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(192, 0);
            this.tabPage8.TabIndex = 7;
            this.tabPage8.Text = "Msg. File Mapping";
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox5.Controls.Add(this.cbx_Coupons);
            this.groupBox5.Controls.Add(this.cbx_Exmsg2);
            this.groupBox5.Controls.Add(this.cbx_Exmsg3);
            this.groupBox5.Controls.Add(this.cbx_Exmsg1);
            this.groupBox5.Controls.Add(this.label36);
            this.groupBox5.Controls.Add(this.label35);
            this.groupBox5.Controls.Add(this.label34);
            this.groupBox5.Controls.Add(this.label33);
            this.groupBox5.Controls.Add(this.label29);
            this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox5.Location = new System.Drawing.Point(16, 11);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(608, 209);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Messgae File Mapping (Taiwan & Hong Kong only)";
            // 
            // cbx_Coupons
            // 
            this.cbx_Coupons.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbx_Coupons.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_Coupons.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cbx_Coupons.Items.AddRange(new object[] {
            "No file mapping",
            "Free Message #1",
            "Free Message #2",
            "Free Message #3",
            "Free Message #4",
            "Free Message #5",
            "Ingredients",
            "Comments",
            "Storage Temperature",
            "Storage Instructions"});
            this.cbx_Coupons.Location = new System.Drawing.Point(279, 110);
            this.cbx_Coupons.Name = "cbx_Coupons";
            this.cbx_Coupons.Size = new System.Drawing.Size(193, 22);
            this.cbx_Coupons.TabIndex = 8;
            // 
            // cbx_Exmsg2
            // 
            this.cbx_Exmsg2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbx_Exmsg2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_Exmsg2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cbx_Exmsg2.Items.AddRange(new object[] {
            "No file mapping",
            "Free Message #1",
            "Free Message #2",
            "Free Message #3",
            "Free Message #4",
            "Free Message #5",
            "Ingredients",
            "Comments",
            "Storage Temperature",
            "Storage Instructions"});
            this.cbx_Exmsg2.Location = new System.Drawing.Point(30, 110);
            this.cbx_Exmsg2.Name = "cbx_Exmsg2";
            this.cbx_Exmsg2.Size = new System.Drawing.Size(193, 22);
            this.cbx_Exmsg2.TabIndex = 7;
            // 
            // cbx_Exmsg3
            // 
            this.cbx_Exmsg3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
        }
    }
}
