/*
 * Lets the user pick another keyboard row by name, leaving out the row whose record number is
 * passed to the constructor. The caller fills m_aKbdRows and m_table before showing the dialog.
 * Load lists the column 1 names of the other rows. On OK, the chosen name is mapped back to a
 * record number in m_nRecNo.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Select key dialog
	/// </summary>
	public class SelectPresets : FormEx
	{
		private ButtonEx buttonCancel;
		private ButtonEx buttonSelect;
		private System.Windows.Forms.ListBox listBoxPage;
		private System.ComponentModel.Container components = null;
		public ArrayList m_aKbdRows = new ArrayList();
		public SlpDbTable m_table = null;
		/// <summary>
		/// Holds the excluded record number on entry and the chosen record number after OK.
		/// </summary>
		public long m_nRecNo;

		public SelectPresets(long nRecNo)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ResourceManage.ChangeControlText(Controls);
			m_nRecNo = nRecNo;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPresets));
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
			this.buttonSelect.Location = new System.Drawing.Point(213, 14);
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
			this.buttonCancel.Location = new System.Drawing.Point(213, 50);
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
			this.listBoxPage.Size = new System.Drawing.Size(187, 334);
			this.listBoxPage.TabIndex = 32;
			// 
			// SelectPresets
			// 
			this.ClientSize = new System.Drawing.Size(285, 355);
			this.Controls.Add(this.listBoxPage);
			this.Controls.Add(this.buttonSelect);
			this.Controls.Add(this.buttonCancel);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectPresets";
			this.ShowInTaskbar = false;
			this.Text = "Select Preset Key Page";
			this.Load += new System.EventHandler(this.SelectPresets_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void SelectPresets_Load(object sender, System.EventArgs e)
		{
			listBoxPage.Items.Clear();
			for( int i=0; i<m_aKbdRows.Count; i++ )
			{
				DataRow row = m_aKbdRows[i] as DataRow;
				long nFindRecNo = m_table.GetNumericValue(row, 0);
				// The current row is left out so a page cannot be chosen as its own preset.
				if( m_nRecNo != nFindRecNo )
					listBoxPage.Items.Add( m_table.GetStringValue(row, 1) );
			}
			// Index 0 is selected when at least one other row exists; otherwise nothing can be selected.
			if( listBoxPage.Items.Count > 0 )
				listBoxPage.SelectedIndex = 0;
			else
				buttonSelect.Enabled = false;
		}
		/// <summary>
		/// Runs only when the button is enabled, which Load allows only when at least one item
		/// exists and index 0 is selected.
		/// </summary>
		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			String strName = listBoxPage.Items[listBoxPage.SelectedIndex].ToString();
			for( int i=0; i<m_aKbdRows.Count; i++ )
			{
				DataRow row = m_aKbdRows[i] as DataRow;
				// The first row with a matching name wins. If no row matches, m_nRecNo keeps the
				// excluded record number.
				if( strName == m_table.GetStringValue( row, 1) )
				{
					m_nRecNo = m_table.GetNumericValue(row, 0);
					break;
				}
			}
		}
	}
}
