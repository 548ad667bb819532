/*
 * Lets the user edit the name and numeric id of one label type passed in through m_LabelType. On
 * load the object's fields are copied into the controls, and OK copies them back into that same
 * object. The caller learns the outcome by reading bIsOk after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
 
using Teltavik.Slp.AppLogic;

using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;
 

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Dialog for editing the name and value of a label type.
	/// </summary>
	public class EditLabelType : FormEx
	{
        private NumTextBoxCtrl textValue;
        private TextBox textName;
        private ButtonEx buttonCancel;
        private ButtonEx buttonOk;
        private LabelTitleEx labelValue;
        private LabelTitleEx labelName;
        public SlpSetupLabelType m_LabelType = null;
        /// <summary>
        /// Set to true only after OK has written the fields back. The OK button sets no
        /// DialogResult, so callers read this flag rather than the dialog result.
        /// </summary>
        public bool bIsOk = false;//解决bug506
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public EditLabelType()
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
			try
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose( disposing );
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditLabelType));
            this.textValue = new NumTextBoxCtrl();
            this.textName = new System.Windows.Forms.TextBox();
            this.buttonCancel = new ButtonEx();
            this.buttonOk = new ButtonEx();
            this.labelValue = new LabelTitleEx();
            this.labelName = new LabelTitleEx();
            this.SuspendLayout();
            // 
            // textValue
            // 
            this.textValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textValue.Location = new System.Drawing.Point(107, 48);
            this.textValue.MaximumValue = ((short)(99));
            this.textValue.MinimumValue = ((short)(2));
            this.textValue.Name = "textValue";
            this.textValue.NumValue = ((short)(2));
            this.textValue.Size = new System.Drawing.Size(47, 22);
            this.textValue.TabIndex = 8;
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(107, 21);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(180, 22);
            this.textName.TabIndex = 7;
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NoDisplay2 | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Normal));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.Location = new System.Drawing.Point(177, 82);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.BackImage = null;
            this.buttonOk.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NoDisplayOK | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Normal)
                        | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Force)));
            this.buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("buttonOk.Image")));
            this.buttonOk.Location = new System.Drawing.Point(109, 82);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(62, 30);
            this.buttonOk.TabIndex = 9;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // labelValue
            // 
            this.labelValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelValue.Location = new System.Drawing.Point(13, 48);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(79, 20);
            this.labelValue.TabIndex = 6;
            this.labelValue.Text = "Value";
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelName.Location = new System.Drawing.Point(13, 21);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(80, 19);
            this.labelName.TabIndex = 5;
            this.labelName.Text = "Name";
            // 
            // EditLabelType
            // 
            this.ClientSize = new System.Drawing.Size(336, 133);
            this.Controls.Add(this.textValue);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.labelName);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EditLabelType";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Label Type";
            this.Load += new System.EventHandler(this.EditLabelType_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

   		private void EditLabelType_Load(object sender, EventArgs e)
		{
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            // m_LabelType must be assigned before the form is shown, because it is dereferenced
            // here without a null check.
            textName.Text = m_LabelType.m_sName;
			textValue.NumValue = m_LabelType.m_nId;

			this.StartPosition = FormStartPosition.CenterParent; //界面居中显示
            textName.Focus();

            //=========================对话框名称========================
            this.labelName.Text = ResourceManage.GetString("Name");
            this.labelValue.Text = ResourceManage.GetString("Value"); 

            //=========================按钮标题========================
            this.buttonOk.Text = ResourceManage.GetString("OK");
            this.buttonCancel.Text = ResourceManage.GetString("Cancel");

            this.Text = ResourceManage.GetString("Edit Label Type");//修改Label类型
		} 
        private void buttonOk_Click(object sender, EventArgs e)
        {
			// An empty name keeps the dialog open and changes nothing. A name made only of spaces
			// still passes this check.
			if(textName.Text=="")
			{
				return;
			}

			// These writes go into the caller's own object, so the edit is visible to the caller
			// as soon as they run.
			m_LabelType.m_sName = textName.Text;
			m_LabelType.m_nId = textValue.NumValue;
			bIsOk = true;
			Close();
		}
         
        
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Leaves the passed object untouched, so the caller sees the values it had before.
			bIsOk = false;
			Close();
		}
	}
}
