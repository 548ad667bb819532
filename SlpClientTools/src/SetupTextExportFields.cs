/*
 * Shows a fixed dialog that hosts a SetFieldSeqCtrl above the OK, Cancel, select-all and clear-all
 * buttons. The caller assigns m_aFieldList before the form loads, and Load hands that list to the
 * control. The select-all and clear-all buttons pass true or false to UpdateAllFieldStatus.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	public class SetupTextExportFields : FormEx
	{
		/// <summary>
		/// Read only in Load, so it must be assigned before the form is shown; a null list is
		/// passed on unchanged.
		/// </summary>
		public ArrayList		m_aFieldList;
		public SetFieldSeqCtrl	setFieldSeqCtrl1;

		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;
		private ButtonEx buttonSelAll;
		private ButtonEx buttonCleAll;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public SetupTextExportFields()
		{
			InitializeComponent();
			Teltavik.Slp.Resource.ResourceManage.ChangeControlText(this.Controls);
			setFieldSeqCtrl1 = new SetFieldSeqCtrl();
			setFieldSeqCtrl1.Location = new System.Drawing.Point(8,8);
			// This must follow InitializeComponent, which positions buttonOK. For example, with
			// buttonOK at Y=300 the height is 284, so the control spans Y 8 to 292 and leaves 8
			// pixels above the buttons.
			setFieldSeqCtrl1.Size = new System.Drawing.Size(this.Size.Width - 25,this.buttonOK.Location.Y - 16);
			this.Controls.Add(setFieldSeqCtrl1);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupTextExportFields));
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSelAll = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCleAll = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(152));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(35));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonSelAll
            // 
            resources.ApplyResources(this.buttonSelAll, "buttonSelAll");
            this.buttonSelAll.BackImage = null;
            this.buttonSelAll.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(160));
            this.buttonSelAll.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonSelAll.Name = "buttonSelAll";
            this.buttonSelAll.UseVisualStyleBackColor = false;
            this.buttonSelAll.Click += new System.EventHandler(this.buttonSelAll_Click);
            // 
            // buttonCleAll
            // 
            resources.ApplyResources(this.buttonCleAll, "buttonCleAll");
            this.buttonCleAll.BackImage = null;
            this.buttonCleAll.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(26));
            this.buttonCleAll.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonCleAll.Name = "buttonCleAll";
            this.buttonCleAll.UseVisualStyleBackColor = false;
            this.buttonCleAll.Click += new System.EventHandler(this.buttonCleAll_Click);
            // 
            // SetupTextExportFields
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonCleAll);
            this.Controls.Add(this.buttonSelAll);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupTextExportFields";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SetupTextExportFields_Load);
            this.ResumeLayout(false);

		}
		#endregion

		#region Events Handle

		private void SetupTextExportFields_Load(object sender, System.EventArgs e)
		{
			this.setFieldSeqCtrl1.FieldList = this.m_aFieldList;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// This runs in the Click handler, before the OK DialogResult closes the form.
			this.setFieldSeqCtrl1.UpdateFieldStatus();
		}

		private void buttonCleAll_Click(object sender, System.EventArgs e)
		{
			this.setFieldSeqCtrl1.UpdateAllFieldStatus(false);
		}

		private void buttonSelAll_Click(object sender, System.EventArgs e)
		{
			this.setFieldSeqCtrl1.UpdateAllFieldStatus(true);

		}

		#endregion
	}
}
