/*
 * Shows one mince trace record read-only. The caller fills the public table and row fields before
 * showing the form. The Load handler then copies column 0, two date/time values from columns 3 and
 * 4, and twelve lot strings from columns 5 to 16 into labels. The only button closes the dialog
 * with DialogResult.Cancel.
 */
using Teltavik.Slp.SlpClientTools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
    public class EditMinceTraceData : Teltavik.Slp.UI.WinControls.FormEx
    {
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelLotNo;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label7;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label10;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label12;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label14;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label16;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label18;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label20;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label22;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label24;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label26;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label28;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelUpdatedDate;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label5;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelUpdatedTime;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelLot9;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelLot10;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelLot11;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelLot12;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelLot6;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelLot7;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelLot8;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelLot4;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelLot5;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelLot1;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelLot2;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelLot3;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Must be set, together with m_dataRow, before the form is shown. Load reads from it
        /// without a null check, so a null table throws NullReferenceException.
        /// </summary>
        public Teltavik.Slp.ScaleDb.SlpDbTable m_tableMinceTraceData = null;
        public bool m_bIsAddNew;
        public System.Data.DataRow m_dataRow = null;

        /// <summary>
        /// Each caption label sits at x=8 and its value label at x=148 on the same row. The Updated
        /// Time row is placed at y=404, below the twelve lot rows, even though it is created third.
        /// Load is wired last, after all controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditMinceTraceData));
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelLotNo = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelUpdatedDate = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelUpdatedTime = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelLot1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelLot2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label10 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelLot3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label12 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelLot4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label14 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelLot5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label16 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelLot6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label18 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelLot7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label20 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelLot8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label22 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelLot9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label24 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelLot10 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label26 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelLot11 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label28 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelLot12 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(8, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Lot No.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLotNo
            // 
            this.labelLotNo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLotNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLotNo.Location = new System.Drawing.Point(148, 14);
            this.labelLotNo.Name = "labelLotNo";
            this.labelLotNo.Size = new System.Drawing.Size(200, 20);
            this.labelLotNo.TabIndex = 1;
            this.labelLotNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(8, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(134, 21);
            this.label3.TabIndex = 2;
            this.label3.Text = "Updated Date:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelUpdatedDate
            // 
            this.labelUpdatedDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelUpdatedDate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelUpdatedDate.Location = new System.Drawing.Point(148, 41);
            this.labelUpdatedDate.Name = "labelUpdatedDate";
            this.labelUpdatedDate.Size = new System.Drawing.Size(93, 21);
            this.labelUpdatedDate.TabIndex = 3;
            this.labelUpdatedDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(8, 404);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(134, 21);
            this.label5.TabIndex = 4;
            this.label5.Text = "Updated Time:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelUpdatedTime
            // 
            this.labelUpdatedTime.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelUpdatedTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelUpdatedTime.Location = new System.Drawing.Point(148, 404);
            this.labelUpdatedTime.Name = "labelUpdatedTime";
            this.labelUpdatedTime.Size = new System.Drawing.Size(67, 21);
            this.labelUpdatedTime.TabIndex = 5;
            this.labelUpdatedTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(8, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 20);
            this.label7.TabIndex = 6;
            this.label7.Text = "Lot #1 :";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLot1
            // 
            this.labelLot1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLot1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLot1.Location = new System.Drawing.Point(148, 69);
            this.labelLot1.Name = "labelLot1";
            this.labelLot1.Size = new System.Drawing.Size(213, 20);
            this.labelLot1.TabIndex = 7;
            this.labelLot1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(8, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 21);
            this.label2.TabIndex = 8;
            this.label2.Text = "Lot #2 :";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLot2
            // 
            this.labelLot2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLot2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLot2.Location = new System.Drawing.Point(148, 96);
            this.labelLot2.Name = "labelLot2";
            this.labelLot2.Size = new System.Drawing.Size(213, 21);
            this.labelLot2.TabIndex = 9;
            this.labelLot2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(8, 123);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 21);
            this.label10.TabIndex = 10;
            this.label10.Text = "Lot #3 :";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLot3
            // 
            this.labelLot3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLot3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLot3.Location = new System.Drawing.Point(148, 123);
            this.labelLot3.Name = "labelLot3";
            this.labelLot3.Size = new System.Drawing.Size(213, 21);
            this.labelLot3.TabIndex = 11;
            this.labelLot3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label12.Location = new System.Drawing.Point(8, 151);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(80, 20);
            this.label12.TabIndex = 12;
            this.label12.Text = "Lot #4 :";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLot4
            // 
            this.labelLot4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLot4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLot4.Location = new System.Drawing.Point(148, 151);
            this.labelLot4.Name = "labelLot4";
            this.labelLot4.Size = new System.Drawing.Size(213, 20);
            this.labelLot4.TabIndex = 13;
            this.labelLot4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label14.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label14.Location = new System.Drawing.Point(8, 178);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(80, 21);
            this.label14.TabIndex = 14;
            this.label14.Text = "Lot #5 :";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLot5
            // 
            this.labelLot5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLot5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLot5.Location = new System.Drawing.Point(148, 178);
            this.labelLot5.Name = "labelLot5";
            this.labelLot5.Size = new System.Drawing.Size(213, 21);
            this.labelLot5.TabIndex = 15;
            this.labelLot5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label16.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label16.Location = new System.Drawing.Point(8, 206);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(80, 20);
            this.label16.TabIndex = 16;
            this.label16.Text = "Lot #6 :";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLot6
            // 
            this.labelLot6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLot6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLot6.Location = new System.Drawing.Point(148, 206);
            this.labelLot6.Name = "labelLot6";
            this.labelLot6.Size = new System.Drawing.Size(213, 20);
            this.labelLot6.TabIndex = 17;
            this.labelLot6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label18.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label18.Location = new System.Drawing.Point(8, 233);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(80, 21);
            this.label18.TabIndex = 18;
            this.label18.Text = "Lot #7 :";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLot7
            // 
            this.labelLot7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLot7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLot7.Location = new System.Drawing.Point(148, 233);
            this.labelLot7.Name = "labelLot7";
            this.labelLot7.Size = new System.Drawing.Size(213, 21);
            this.labelLot7.TabIndex = 19;
            this.labelLot7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label20.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label20.Location = new System.Drawing.Point(8, 261);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(80, 20);
            this.label20.TabIndex = 20;
            this.label20.Text = "Lot #8 :";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLot8
            // 
            this.labelLot8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLot8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLot8.Location = new System.Drawing.Point(148, 261);
            this.labelLot8.Name = "labelLot8";
            this.labelLot8.Size = new System.Drawing.Size(213, 20);
            this.labelLot8.TabIndex = 21;
            this.labelLot8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label22.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label22.Location = new System.Drawing.Point(8, 288);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(80, 21);
            this.label22.TabIndex = 22;
            this.label22.Text = "Lot #9 :";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLot9
            // 
            this.labelLot9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLot9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLot9.Location = new System.Drawing.Point(148, 288);
            this.labelLot9.Name = "labelLot9";
            this.labelLot9.Size = new System.Drawing.Size(213, 21);
            this.labelLot9.TabIndex = 23;
            this.labelLot9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label24.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label24.Location = new System.Drawing.Point(8, 315);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(80, 21);
            this.label24.TabIndex = 24;
            this.label24.Text = "Lot #10 :";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLot10
            // 
            this.labelLot10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLot10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLot10.Location = new System.Drawing.Point(148, 315);
            this.labelLot10.Name = "labelLot10";
            this.labelLot10.Size = new System.Drawing.Size(213, 21);
            this.labelLot10.TabIndex = 25;
            this.labelLot10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label26.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label26.Location = new System.Drawing.Point(8, 343);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(80, 20);
            this.label26.TabIndex = 26;
            this.label26.Text = "Lot #11 :";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLot11
            // 
            this.labelLot11.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLot11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLot11.Location = new System.Drawing.Point(148, 343);
            this.labelLot11.Name = "labelLot11";
            this.labelLot11.Size = new System.Drawing.Size(213, 20);
            this.labelLot11.TabIndex = 27;
            this.labelLot11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label28.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label28.Location = new System.Drawing.Point(8, 370);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(80, 21);
            this.label28.TabIndex = 28;
            this.label28.Text = "Lot #12 :";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLot12
            // 
            this.labelLot12.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLot12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLot12.Location = new System.Drawing.Point(148, 370);
            this.labelLot12.Name = "labelLot12";
            this.labelLot12.Size = new System.Drawing.Size(213, 21);
            this.labelLot12.TabIndex = 29;
            this.labelLot12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Close;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(251, 457);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 30;
            this.buttonCancel.Text = "&Close";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // EditMinceTraceData
            // 
            this.ClientSize = new System.Drawing.Size(552, 509);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelLot12);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.labelLot11);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.labelLot10);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.labelLot9);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.labelLot8);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.labelLot7);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.labelLot6);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.labelLot5);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.labelLot4);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.labelLot3);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.labelLot2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelLot1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.labelUpdatedTime);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labelUpdatedDate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelLotNo);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditMinceTraceData";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Show Mince Trace Data";
            this.Load += new System.EventHandler(this.EditMinceTraceData_Load);
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public EditMinceTraceData()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every field is read by its column index, so a change in the table's column order
        /// silently shifts what each label shows.
        /// </summary>
        private void EditMinceTraceData_Load(object sender, System.EventArgs e)
        {
            labelLotNo.Text = m_tableMinceTraceData.GetStringValue(m_dataRow, 0);

            string sTmpDate = m_tableMinceTraceData.GetDateValue(m_dataRow, 3).ToString();
            // DateTime.ToString() follows the current culture. With an "H:mm:ss"-style time, the
            // first colon is two characters after the hour starts, so removing 8 characters from
            // there strips "13:45:10" and leaves the date plus a trailing space. A one-digit hour
            // or an AM/PM suffix changes what is cut, and a string without a colon throws
            // ArgumentOutOfRangeException.
            labelUpdatedDate.Text = sTmpDate.Remove(sTmpDate.IndexOf(":") - 2, 8);

            string sTmpTime = m_tableMinceTraceData.GetDateValue(m_dataRow, 4).ToString();
            // Keeps text from two characters before the first colon, e.g. "13:45:10".
            sTmpTime = sTmpTime.Substring(sTmpTime.IndexOf(":") - 2);
            // Drops the last colon and the two seconds digits: "13:45:10" becomes "13:45".
            labelUpdatedTime.Text = sTmpTime.Remove(sTmpTime.LastIndexOf(":"), 3);

            // Columns 5 through 16 map in order to Lot #1 through Lot #12.
            labelLot1.Text = m_tableMinceTraceData.GetStringValue(m_dataRow, 5);
            labelLot2.Text = m_tableMinceTraceData.GetStringValue(m_dataRow, 6);
            labelLot3.Text = m_tableMinceTraceData.GetStringValue(m_dataRow, 7);
            labelLot4.Text = m_tableMinceTraceData.GetStringValue(m_dataRow, 8);
            labelLot5.Text = m_tableMinceTraceData.GetStringValue(m_dataRow, 9);
            labelLot6.Text = m_tableMinceTraceData.GetStringValue(m_dataRow, 10);
            labelLot7.Text = m_tableMinceTraceData.GetStringValue(m_dataRow, 11);
            labelLot8.Text = m_tableMinceTraceData.GetStringValue(m_dataRow, 12);
            labelLot9.Text = m_tableMinceTraceData.GetStringValue(m_dataRow, 13);
            labelLot10.Text = m_tableMinceTraceData.GetStringValue(m_dataRow, 14);
            labelLot11.Text = m_tableMinceTraceData.GetStringValue(m_dataRow, 15);
            labelLot12.Text = m_tableMinceTraceData.GetStringValue(m_dataRow, 16);
        }
    }
}
