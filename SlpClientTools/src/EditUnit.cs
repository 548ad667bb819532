/*
 * Edits one unit record, a number in column 0 and text in column 1 of m_dataRow, in a two-field
 * dialog. On load the row's values fill the controls and are copied into oldValues as a baseline.
 * Save writes the controls back through SetValues and takes a new baseline. On close, newValues is
 * compared with that baseline to decide whether to ask about saving. Callers set m_SlpClient,
 * m_tableUnit and m_dataRow before the form loads.
 */
namespace Teltavik.Slp.SlpClientTools
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	using Teltavik.Slp.Setup;
	using Teltavik.Slp.UI;
	using Teltavik.Slp.UI.WinControls;
	using Teltavik.Slp.Utils;
	using Teltavik.Slp.Resource;
	using Teltavik.Slp.AppLogic;
	using Teltavik.Slp.ScaleDb;

	/// <summary>
	/// Summary description for EditUnit.
	/// </summary>
	public class EditUnit : FormEx
	{
		private System.ComponentModel.Container components = null;
		public SlpClient m_SlpClient;
		public SlpDbTable m_tableUnit;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
		public DataRow m_dataRow;
		private NumTextBoxCtrl numTextUnitNo;
		private TextBox textBoxUnitName;
		public bool m_bIsAddNew;
		private bool m_bIsSave = false;
		public bool bIsCancel = false;

        private bool m_bIsFormClosed = false;
        public bool IsFormClosed {
            get{return m_bIsFormClosed;}
        }
		
		ArrayList oldValues = new ArrayList();
		ArrayList newValues = new ArrayList();

		public EditUnit()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
	
			Teltavik.Slp.Resource.ResourceManage.ChangeControlText(this.Controls);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Teltavik.Slp.SlpClientTools.EditUnit));
            label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            numTextUnitNo = new NumTextBoxCtrl();
            label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            textBoxUnitName = new System.Windows.Forms.TextBox();
            buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.WhiteSmoke;
            label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label1.Location = new System.Drawing.Point(8, 54);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(118, 18);
            label1.TabIndex = 2;
            label1.Text = "Unit No.";
            // 
            // numTextUnitNo
            // 
            numTextUnitNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            numTextUnitNo.Location = new System.Drawing.Point(132, 54);
            numTextUnitNo.MaximumValue = 99;
            numTextUnitNo.Name = "numTextUnitNo";
            numTextUnitNo.Size = new System.Drawing.Size(34, 22);
            numTextUnitNo.TabIndex = 3;
            // 
            // label2
            // 
            label2.BackColor = System.Drawing.Color.WhiteSmoke;
            label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label2.Location = new System.Drawing.Point(8, 88);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(118, 19);
            label2.TabIndex = 4;
            label2.Text = "Description";
            // 
            // textBoxUnitName
            // 
            textBoxUnitName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            textBoxUnitName.Location = new System.Drawing.Point(132, 88);
            textBoxUnitName.MaxLength = 11;
            textBoxUnitName.Name = "textBoxUnitName";
            textBoxUnitName.Size = new System.Drawing.Size(160, 21);
            textBoxUnitName.TabIndex = 5;
            textBoxUnitName.TextChanged += new System.EventHandler(textBoxUnitName_TextChanged);
            // 
            // buttonOK
            // 
            buttonOK.BackImage = null;
            buttonOK.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NeverReport | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BarButtonReport)));
            buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonOK.Location = new System.Drawing.Point(8, 5);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(62, 30);
            buttonOK.TabIndex = 6;
            buttonOK.Text = "Save";
            buttonOK.UseVisualStyleBackColor = false;
            buttonOK.Click += new System.EventHandler(buttonOK_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            buttonCancel.BackImage = null;
            buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ReportButton;
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonCancel.Location = new System.Drawing.Point(685, 5);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(62, 30);
            buttonCancel.TabIndex = 7;
            buttonCancel.Text = "Back";
            buttonCancel.UseVisualStyleBackColor = false;
            buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            // 
            // EditUnit
            // 
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(buttonCancel);
            this.Controls.Add(buttonOK);
            this.Controls.Add(textBoxUnitName);
            this.Controls.Add(label2);
            this.Controls.Add(numTextUnitNo);
            this.Controls.Add(label1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditUnit";
            this.ShowInTaskbar = false;
            this.Text = "Edit Unit";
            this.Load += new System.EventHandler(this.EditUnit_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditUnit_FormClosed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private void EditUnit_Load(object sender, System.EventArgs e)
		{
			this.numTextUnitNo.NumValue = m_tableUnit.GetNumericValue(m_dataRow, 0);
			this.textBoxUnitName.Text = m_tableUnit.GetStringValue(m_dataRow, 1);
			// Save is enabled when the client allows updates to the unit table, or when the row is
			// being added.
			this.buttonOK.Enabled = m_SlpClient.IsDataUpdateSupported( Teltavik.Slp.Setup.SlpDataTableId.TABLE_UNIT ) || m_bIsAddNew;

			// Set Title
			this.Text = SlpUtils.GetSlpDataTableName( (SlpDataTableId)m_tableUnit.m_nTableIdx );
			this.Text += " - " + m_SlpClient.GetDBName;

			//Set Last values
			SetArrayList(this.oldValues);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.SetValues();

			// Taking a new baseline right after saving makes isModified return false, so closing
			// does not prompt again.
			this.m_bIsSave = true;

			//Set Last values
			SetArrayList(this.oldValues);

			// Only an MDI child is closed here; a modal dialog closes through the button's
			// DialogResult of OK.
			if(this.MdiParent != null)
			{
				this.Close();
			}
		}

		private void textBoxUnitName_TextChanged(object sender, System.EventArgs e)
		{
			string text = textBoxUnitName.Text;
			string oldText = text;

			// Assigning Text moves the caret, so its position is saved and restored after the
			// conversion.
			int SelectionStart = textBoxUnitName.SelectionStart;
			SlpConvert.ConvertToBig5(ref text);
			// Reassigning Text raises TextChanged again; this check ends that second pass once
			// conversion leaves the text unchanged.
			if (text != oldText)
			{
				textBoxUnitName.Text = text;
				textBoxUnitName.SelectionStart = SelectionStart;
			}
		}

		private void SetValues()
		{
			this.m_tableUnit.SetValue(m_dataRow, 0, numTextUnitNo.NumValue);

			string text = this.textBoxUnitName.Text.Trim();
			this.m_tableUnit.SetValue(m_dataRow, 1, text);
		}

		private void SetArrayList(ArrayList arr)
		{
			arr.Clear();
			arr.Add(numTextUnitNo.NumValue);
			arr.Add(this.textBoxUnitName.Text);
		}

		private bool isModified()
		{ 
			SetArrayList(this.newValues);
			if (newValues == null || oldValues == null) return false;
			for (int i=0; i<newValues.Count; i++)
			{
				// Compares the boxed values pair by pair, e.g. a baseline of 5 and "kg" against 5
				// and "kgs" counts as modified.
				if (!newValues[i].Equals(oldValues[i])) return true;
			}
			return false;
		}


		private void FormClosing(object sender, System.ComponentModel.CancelEventArgs e) 
		{ 
			// The flag stops the prompt from running twice for one close; Cancel clears it so the
			// next attempt prompts again.
			if (m_bIsClosing) return;
			m_bIsClosing = true;

			if (!isModified())
			{
				// With no changes, a form that was saved reports OK; otherwise the result is left
				// as it is.
				if (m_bIsSave == true) 
				{
					this.DialogResult = DialogResult.OK; 
				}
				return;
			}
  
			// At this point, some changes were made to the form.
			DialogResult res = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"),SlpApp.theApp.sSoftName, MessageBoxButtons.YesNoCancel);
			// Yes writes the values and reports OK, No closes without writing, and Cancel keeps
			// the form open.
			if (res == DialogResult.Yes) 
			{
				SetValues();
				this.DialogResult = DialogResult.OK;
			}
			if (res == DialogResult.Cancel)
			{
				e.Cancel = true;
				m_bIsClosing = false;
			}
		}

		private void EditUnit_FormClosed( object sender, FormClosedEventArgs e )
		{
			// Exposed through IsFormClosed for callers that hold the form.
			m_bIsFormClosed = true;
		}

        private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// The Back button sets this flag, letting callers tell Back apart from Save.
			this.bIsCancel = true;

			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

	}// Of Class EditUnit
}// Of namespace
