/*
 * Dialog for editing one print ID. On load it copies the record's name, short name, code, special
 * meaning and default unit type into the controls, and OK writes them back. The caller must set
 * m_PrintId and m_aLabelConfig before showing the form, since the load handler reads both.
 * m_bIsModified tells the caller which button closed the dialog; closing by other means leaves it
 * unchanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.ScaleDb; 
 
namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for PrintIdsEdit.
	/// </summary>
	public class PrintIdsEdit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txbName;
		private System.Windows.Forms.ComboBox cbxSpMean;
		private System.Windows.Forms.ComboBox cbxUnitType;
		private Teltavik.Slp.UI.WinControls.ButtonEx btnOK;
		private Teltavik.Slp.UI.WinControls.ButtonEx btnCancel;
		private System.Windows.Forms.TextBox txbShort;
		public SlpPrintID m_PrintId;
		public SlpSetupLabel m_aLabelConfig;
		public bool m_bIsModified;
		public PrintType printType;
		private NumTextBox numCode;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public PrintIdsEdit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintIdsEdit));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txbName = new System.Windows.Forms.TextBox();
			this.txbShort = new System.Windows.Forms.TextBox();
			this.btnOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.btnCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.cbxSpMean = new System.Windows.Forms.ComboBox();
			this.cbxUnitType = new System.Windows.Forms.ComboBox();
			this.numCode = new NumTextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 34);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(74, 25);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 78);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(147, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Short Name";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(10, 120);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(74, 25);
			this.label3.TabIndex = 2;
			this.label3.Text = "Code";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(10, 163);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(147, 35);
			this.label4.TabIndex = 3;
			this.label4.Text = "Special Meaning";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(10, 206);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(92, 24);
			this.label5.TabIndex = 4;
			this.label5.Text = "Unit Type";
			// 
			// txbName
			// 
			this.txbName.Location = new System.Drawing.Point(168, 34);
			this.txbName.Name = "txbName";
			this.txbName.Size = new System.Drawing.Size(202, 22);
			this.txbName.TabIndex = 5;
			this.txbName.Text = "";
			// 
			// txbShort
			// 
			this.txbShort.Location = new System.Drawing.Point(168, 78);
			this.txbShort.Name = "txbShort";
			this.txbShort.Size = new System.Drawing.Size(90, 22);
			this.txbShort.TabIndex = 6;
			this.txbShort.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(90, 266);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(86, 24);
			this.btnOK.TabIndex = 10;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(202, 266);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(86, 24);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// cbxSpMean
			// 
			this.cbxSpMean.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxSpMean.Location = new System.Drawing.Point(168, 163);
			this.cbxSpMean.Name = "cbxSpMean";
			this.cbxSpMean.Size = new System.Drawing.Size(202, 23);
			this.cbxSpMean.TabIndex = 12;
			// 
			// cbxUnitType
			// 
			this.cbxUnitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxUnitType.Location = new System.Drawing.Point(168, 206);
			this.cbxUnitType.Name = "cbxUnitType";
			this.cbxUnitType.Size = new System.Drawing.Size(202, 23);
			this.cbxUnitType.TabIndex = 13;
			// 
			// numCode
			// 
			this.numCode.Location = new System.Drawing.Point(168, 120);
			this.numCode.Name = "numCode";
			this.numCode.NumValue = 0;
			this.numCode.Size = new System.Drawing.Size(48, 22);
			this.numCode.TabIndex = 7;
			this.numCode.Text = "";
			// 
			// PrintIdsEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 15);
			this.ClientSize = new System.Drawing.Size(391, 318);
			this.Controls.Add(this.numCode);
			this.Controls.Add(this.cbxUnitType);
			this.Controls.Add(this.cbxSpMean);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txbShort);
			this.Controls.Add(this.txbName);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Icon = new System.Drawing.Icon(System.Windows.Forms.Application.StartupPath+"\\SLP-V.ico");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintIdsEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Print ID Definiton";
			this.Load += new System.EventHandler(this.PrintIdsAdd_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void PrintIdsAdd_Load(object sender, System.EventArgs e)
		{
			int		i;
			int		nSel = 0;
			// The combo lists the SlpPrintIdMeaning names for values 0 to 5 in order. A meaning
			// outside that range leaves the selection on item 0.
			for(i = 0; i < 6; i++)
			{
				this.cbxSpMean.Items.Add(System.Enum.GetName(typeof(SlpPrintIdMeaning),i));
				if(i == (int)m_PrintId.m_nSpecialMeaning)
					nSel = i;
			}
			this.cbxSpMean.SelectedIndex = nSel;

			nSel = 0;
			// Selects the last unit type whose default code matches the print ID's item type, or
			// the first entry if none matches.
			for(i = 0; i < m_aLabelConfig.m_aUnitTypes.Count; i++)
			{
				SlpUnitType unitType = (SlpUnitType)m_aLabelConfig.m_aUnitTypes[i];
				this.cbxUnitType.Items.Add(unitType.m_sName.Trim());
				if(unitType.m_nDefaultCode == m_PrintId.m_nDefaultItemType)
					nSel = i;
			}
			this.cbxUnitType.SelectedIndex = nSel;

			this.txbName.Text = m_PrintId.m_sName;
			this.txbShort.Text = m_PrintId.m_sShortName;
            this.numCode.NumValue = m_PrintId.m_nPrintID;
		    this.numCode.m_nMaxValue = 255;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			m_PrintId.m_nPrintID = numCode.NumValue;

			m_PrintId.m_sName = this.txbName.Text;
			m_PrintId.m_sShortName = this.txbShort.Text;
			// The combo index is cast straight back to the enum, relying on the items having been
			// added in value order 0 to 5.
			m_PrintId.m_nSpecialMeaning = (SlpPrintIdMeaning)this.cbxSpMean.SelectedIndex;

			int		nSel = this.cbxUnitType.SelectedIndex;
			// The bounds check keeps the previous default item type when no unit type is selected.
			if(nSel >= 0 && nSel < m_aLabelConfig.m_aUnitTypes.Count)
			{
				SlpUnitType unitType = (SlpUnitType)m_aLabelConfig.m_aUnitTypes[nSel];

				m_PrintId.m_nDefaultItemType = unitType.m_nDefaultCode;
			}
			m_bIsModified = true;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			m_bIsModified = false;
			this.Close();
		}
	}
}
