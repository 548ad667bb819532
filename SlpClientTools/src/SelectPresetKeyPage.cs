/*
 * Modal dialog that lets the user pick one page from a caller-supplied list. The caller fills
 * aStrPageName with resource keys before showing the form. On load, each key becomes one line of
 * translated text in the list box, and the first line is selected. When OK is pressed, the click
 * handler records the chosen position, and the button's DialogResult then closes the form. The
 * caller reads m_nSelectPage afterwards as a zero-based index into aStrPageName.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Select key dialog
	/// </summary>
	public class SelectPresetKeyPage : FormEx
	{
        const string PAGE_NAME = "Preset Key Page";
		private ButtonEx buttonCancel;
		private ButtonEx buttonSelect;
		private System.Windows.Forms.ListBox listBoxPage;
		private System.ComponentModel.Container components = null;

		public SelectPresetKeyPage(int nPages)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ResourceManage.ChangeControlText(Controls);
			m_nPages = nPages;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPresetKeyPage));
			this.buttonSelect = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.listBoxPage = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// buttonSelect
			// 
			this.buttonSelect.BackImage = null;
			this.buttonSelect.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ButtonSelect;
			this.buttonSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
			this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSelect.Location = new System.Drawing.Point(240, 14);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(62, 30);
			this.buttonSelect.TabIndex = 30;
			this.buttonSelect.Text = "&OK";
			this.buttonSelect.UseVisualStyleBackColor = false;
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ButtonCancel;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(240, 50);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 31;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			// 
			// listBoxPage
			// 
			this.listBoxPage.BackColor = System.Drawing.SystemColors.Window;
			this.listBoxPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.listBoxPage.ItemHeight = 15;
			this.listBoxPage.Location = new System.Drawing.Point(13, 14);
			this.listBoxPage.Name = "listBoxPage";
			this.listBoxPage.Size = new System.Drawing.Size(221, 334);
			this.listBoxPage.TabIndex = 32;
			// 
			// SelectPresetKeyPage
			// 
			this.ClientSize = new System.Drawing.Size(314, 353);
			this.Controls.Add(this.listBoxPage);
			this.Controls.Add(this.buttonSelect);
			this.Controls.Add(this.buttonCancel);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectPresetKeyPage";
			this.ShowInTaskbar = false;
			this.Text = "Select Preset Key Page";
			this.Load += new System.EventHandler(this.SelectPresetKeyPage_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void SelectPresetKeyPage_Load(object sender, System.EventArgs e)
		{
			listBoxPage.Items.Clear();
			// aStrPageName holds resource keys, not display text. The list keeps its order, so
			// m_nSelectPage is an index into it.
			foreach( string str in aStrPageName )
			{
				// Only the translated text is shown, but the caller gets back the position in the
				// list, never the text.
				listBoxPage.Items.Add( ResourceManage.GetString(str) );
			}
			// aStrPageName must hold at least one key before the form loads, since index 0 is
			// always selected.
			listBoxPage.SelectedIndex = 0;
		}
		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			// Runs only on OK, before the button's DialogResult closes the form; after Cancel
			// m_nSelectPage keeps its previous value.
			m_nSelectPage = listBoxPage.SelectedIndex;
		}
		public int m_nDefaultPage = 2;
		public ArrayList aStrPageName = new ArrayList();
		private int m_nPages;
		/// <summary>
		/// The field starts at 0. A caller that cancels on the first showing therefore reads index
		/// 0, which looks the same as choosing the first page.
		/// </summary>
		public int m_nSelectPage;
		public SlpDataTableId m_nTableId;
	}
}
