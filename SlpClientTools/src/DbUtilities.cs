/*
 * A dialog that lists the configured databases and lets the user back up the selected one or
 * restore it from a chosen file. On load, rows come either from the department database
 * definitions in unified mode or from a single entry for the first configured definition, and the
 * first row is selected. Each button handler reads the first selected row and maps it to a
 * department id through m_aDeptDbDefs when that list is filled. It then passes the id to an
 * SlpClient backup or restore call and reports the returned SlpErrCode. The opentype property
 * switches the dialog into a mode where only the currency-conversion backup is offered, and the
 * load handler reads the same value.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	public class DbUtilities : FormEx
	{
		/// <summary>
		/// Used without a null check by the load handler (in unified mode or when itype is 0) and
		/// by every backup and restore path.
		/// </summary>
		public SlpClient m_SlpClient;

		private int itype=0;
		/// <summary>
		/// Zero keeps the normal mode with the currency-conversion backup disabled. Any other value
		/// enables only that button and disables the backup, main restore and production restore
		/// buttons, leaving the sales transaction restore as it was.
		/// </summary>
		public int opentype
		{
			get
			{
				return itype;
			}
			set
			{
				itype = value;
				if (itype == 0)
				{
					buttonBackupDB.Enabled = false;
				}
				else
				{
					buttonBackupDB.Enabled = true;
					buttonBackup.Enabled = false;
					buttonRestore.Enabled = false;
					buttonRestoreProd.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Filled only by the load handler in unified mode, in the same order as the list rows, so
		/// a row index doubles as an index here. When it is null or empty, the handlers use
		/// department id 0.
		/// </summary>
		private ArrayList m_aDeptDbDefs;

		private ButtonEx buttonClose;
		private ListViewEx listDatabases;
		private ButtonEx buttonBackup;
		private ButtonEx buttonRestore;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private ButtonEx buttonRestoreProd;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ButtonEx buttonRestoreSalesTran;
		private ButtonEx buttonBackupDB;

		public DbUtilities()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Designer texts act as resource keys: the controls, and in the loop below the column
			// headers, are retitled with the strings looked up for them.
			ResourceManage.ChangeControlText(Controls);

			foreach (ColumnHeader h in listDatabases.Columns)
			{
				h.Text = ResourceManage.GetString(h.Text);
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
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

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DbUtilities));
			this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.listDatabases = new Teltavik.Slp.UI.WinControls.ListViewEx();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.buttonBackup = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonRestore = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonRestoreProd = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonBackupDB = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonRestoreSalesTran = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.SuspendLayout();
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.BackImage = null;
			this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ST_CANCEL;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
			this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonClose.Location = new System.Drawing.Point(677, 4);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(62, 30);
			this.buttonClose.TabIndex = 0;
			this.buttonClose.Text = "&Close";
			this.buttonClose.UseVisualStyleBackColor = false;
			// 
			// listDatabases
			// 
			this.listDatabases.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listDatabases.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.listDatabases.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listDatabases.FullRowSelect = true;
			this.listDatabases.HideSelection = false;
			this.listDatabases.Location = new System.Drawing.Point(8, 40);
			this.listDatabases.Name = "listDatabases";
			this.listDatabases.Size = new System.Drawing.Size(731, 624);
			this.listDatabases.TabIndex = 1;
			this.listDatabases.UseCompatibleStateImageBehavior = false;
			this.listDatabases.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Database";
			this.columnHeader1.Width = 246;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Type";
			this.columnHeader2.Width = 180;
			// 
			// buttonBackup
			// 
			this.buttonBackup.BackImage = null;
			this.buttonBackup.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CM_DBS;
			this.buttonBackup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonBackup.Image = ((System.Drawing.Image)(resources.GetObject("buttonBackup.Image")));
			this.buttonBackup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonBackup.Location = new System.Drawing.Point(8, 5);
			this.buttonBackup.Name = "buttonBackup";
			this.buttonBackup.Size = new System.Drawing.Size(62, 30);
			this.buttonBackup.TabIndex = 2;
			this.buttonBackup.Text = "&Backup Database";
			this.buttonBackup.UseVisualStyleBackColor = false;
			this.buttonBackup.Click += new System.EventHandler(this.buttonBackup_Click);
			// 
			// buttonRestore
			// 
			this.buttonRestore.BackImage = null;
			this.buttonRestore.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CM_DBR;
			this.buttonRestore.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonRestore.Image = ((System.Drawing.Image)(resources.GetObject("buttonRestore.Image")));
			this.buttonRestore.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonRestore.Location = new System.Drawing.Point(76, 5);
			this.buttonRestore.Name = "buttonRestore";
			this.buttonRestore.Size = new System.Drawing.Size(62, 30);
			this.buttonRestore.TabIndex = 2;
			this.buttonRestore.Text = "Restore/Load &Main Database File...";
			this.buttonRestore.UseVisualStyleBackColor = false;
			this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
			// 
			// buttonRestoreProd
			// 
			this.buttonRestoreProd.BackImage = null;
			this.buttonRestoreProd.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CM_DPR;
			this.buttonRestoreProd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonRestoreProd.Image = ((System.Drawing.Image)(resources.GetObject("buttonRestoreProd.Image")));
			this.buttonRestoreProd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonRestoreProd.Location = new System.Drawing.Point(144, 5);
			this.buttonRestoreProd.Name = "buttonRestoreProd";
			this.buttonRestoreProd.Size = new System.Drawing.Size(62, 30);
			this.buttonRestoreProd.TabIndex = 2;
			this.buttonRestoreProd.Text = "Restore/Load &Production Database File...";
			this.buttonRestoreProd.UseVisualStyleBackColor = false;
			this.buttonRestoreProd.Click += new System.EventHandler(this.buttonRestoreProd_Click);
			// 
			// buttonBackupDB
			// 
			this.buttonBackupDB.BackImage = null;
			this.buttonBackupDB.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CM_DBSCV;
			this.buttonBackupDB.Enabled = false;
			this.buttonBackupDB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonBackupDB.Image = ((System.Drawing.Image)(resources.GetObject("buttonBackupDB.Image")));
			this.buttonBackupDB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonBackupDB.Location = new System.Drawing.Point(280, 5);
			this.buttonBackupDB.Name = "buttonBackupDB";
			this.buttonBackupDB.Size = new System.Drawing.Size(62, 30);
			this.buttonBackupDB.TabIndex = 3;
			this.buttonBackupDB.Text = "Backup Database before Currencv Convert";
			this.buttonBackupDB.UseVisualStyleBackColor = false;
			this.buttonBackupDB.Click += new System.EventHandler(this.buttonBackupDB_Click);
			// 
			// buttonRestoreSalesTran
			// 
			this.buttonRestoreSalesTran.BackImage = null;
			this.buttonRestoreSalesTran.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CM_DSR;
			this.buttonRestoreSalesTran.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonRestoreSalesTran.Image = ((System.Drawing.Image)(resources.GetObject("buttonRestoreSalesTran.Image")));
			this.buttonRestoreSalesTran.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonRestoreSalesTran.Location = new System.Drawing.Point(212, 5);
			this.buttonRestoreSalesTran.Name = "buttonRestoreSalesTran";
			this.buttonRestoreSalesTran.Size = new System.Drawing.Size(62, 30);
			this.buttonRestoreSalesTran.TabIndex = 2;
			this.buttonRestoreSalesTran.Text = "Restore/Load SalesTransaction Database File...";
			this.buttonRestoreSalesTran.UseVisualStyleBackColor = false;
			this.buttonRestoreSalesTran.Click += new System.EventHandler(this.buttonRestoreSalesTran_Click);
			// 
			// DbUtilities
			// 
			this.AcceptButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(749, 667);
			this.Controls.Add(this.buttonBackupDB);
			this.Controls.Add(this.buttonBackup);
			this.Controls.Add(this.listDatabases);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonRestore);
			this.Controls.Add(this.buttonRestoreSalesTran);
			this.Controls.Add(this.buttonRestoreProd);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DbUtilities";
			this.ShowInTaskbar = false;
			this.Text = "Database Utilities";
			this.Load += new System.EventHandler(this.DbUtilities_Load);
			this.Shown += new System.EventHandler(this.DbUtilities_Shown);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// bIsMainDb takes precedence and restores the main database whatever bIsProdDb is;
		/// otherwise bIsProdDb picks the production database over the sales transaction one. The
		/// user picks a file and confirms a warning first, and cancelling either step returns
		/// without any restore call.
		/// </summary>
		private void DoRestore(bool bIsMainDb, bool bIsProdDb)
		{
			SlpErrCode lRet = SlpErrCode.SE_NOERROR;

			if (listDatabases.SelectedIndices.Count == 0)
			{
				return;
			}

			int nSel = listDatabases.SelectedIndices[0];

			if (!SlpUtils.LimitCheck(nSel, 0, SlpClient.m_Setup.m_dbSettings.m_aDbDefs.Count))
			{
				return;
			}

			int nDeptId = 0;
			if ((m_aDeptDbDefs != null) && (m_aDeptDbDefs.Count > 0))
			{
				nDeptId = ((SlpDbDef)m_aDeptDbDefs[nSel]).m_nId;
			}

			OpenFileDialog dlg = new OpenFileDialog();

			dlg.Filter = ResourceManage.GetString("TitleMdbFilter");
			// The lite version starts the file dialog in the Backup folder under the server work
			// directory; other versions use the configured backup directory.
			if (SlpApp.theApp.m_bIsLiteVersion == true)
			{
				dlg.InitialDirectory = m_SlpClient.m_sServerWorkDirectory + @"\Backup";
			}
			else
			{
				dlg.InitialDirectory = SlpApp.theApp.theSetup.m_GeneralSettings.m_sBackupDir;
			}
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			if (MessageBox.Show(ResourceManage.GetString("MsgRestoreWarning"),
				SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			if (bIsMainDb == true)
			{
				lRet = m_SlpClient.RestoreDb(nDeptId, dlg.FileName, "", "");
				// The second restore runs only if the first succeeded, and its result replaces
				// lRet. ConvertSTrans runs after them whatever the outcome.
				if (lRet == SlpErrCode.SE_NOERROR)
				{
					lRet = m_SlpClient.RestoreUni8Db(nDeptId, dlg.FileName, "", "");
				}
				m_SlpClient.ConvertSTrans();
			}
			else
			{
				if (bIsProdDb == true)
				{
					lRet = m_SlpClient.RestoreProdDb(nDeptId, dlg.FileName, "", "");
				}
				else
				{
					lRet = m_SlpClient.RestoreSTranDb(nDeptId, dlg.FileName, "", "");
				}
			}
			Cursor.Current = Cursors.Default;

			if (lRet == SlpErrCode.SE_NOERROR)
			{
				MessageBox.Show(ResourceManage.GetString("MsgRestoreOK"), SlpApp.theApp.sSoftName);
			}
			else
			{
				ClientUtils.ShowErrorMessage(lRet);
			}
		}

		private void DbUtilities_Load(object sender, System.EventArgs e)
		{
			listDatabases.Items.Clear();

			string [] asString = new string[2];

			// The type column text is a resource keyed by the engine's numeric value; for example,
			// engine 2 looks up SlpDbEngine2.
			if (SlpClient.m_Setup.m_dbSettings.m_nMode == SlpDbMode.SDM_Unified)
			{
				m_aDeptDbDefs = m_SlpClient.GetDeptDbDefs();

				foreach (SlpDbDef dbdef in m_aDeptDbDefs)
				{
					asString[0] = dbdef.m_sName;
					string sDf = string.Format("SlpDbEngine{0}", (int)dbdef.m_nDbEngine);
					asString[1] = ResourceManage.GetString(sDf);

					ListViewItem lvi = new ListViewItem(asString);
					listDatabases.Items.Add(lvi);
				}
			}
			else
			{
				// Outside unified mode there is at most one row, titled from a resource, for the
				// first configured definition.
				if (SlpClient.m_Setup.m_dbSettings.Count > 0)
				{
					SlpDbDef dbdef = (SlpDbDef)SlpClient.m_Setup.m_dbSettings.m_aDbDefs[0];
					asString[0] = ResourceManage.GetString("TitleDbSlp");
					string sDf = string.Format("SlpDbEngine{0}", (int)dbdef.m_nDbEngine);
					asString[1] = ResourceManage.GetString(sDf);

					ListViewItem lvi = new ListViewItem(asString);
					listDatabases.Items.Add(lvi);
				}
			}
			if (listDatabases.Items.Count > 0)
			{
				// Preselecting a row lets the buttons act without the user clicking one first.
				listDatabases.Items[0].Selected = true;
			}

			if (itype == 0)
			{
				// Only in the normal mode does main restore depend on the client running on the
				// local host; the other mode has already disabled it.
				buttonRestore.Enabled = m_SlpClient.IsLocalHost;
			}

			if (SlpApp.theApp.m_bIsLiteVersion)
			{
				this.buttonBackupDB.Visible = false;
				this.buttonRestoreSalesTran.Visible = false;
			}

			if (SlpApp.theApp.m_bIsSilkVersion)
			{
				this.buttonRestoreSalesTran.Visible = false;
			}

			this.buttonClose.Visible = true;
			// Hosted as an MDI child, the dialog hides its Close button.
			if (this.MdiParent != null)
			{
				this.buttonClose.Visible = false;
			}
		}

		private void buttonBackup_Click(System.Object sender, System.EventArgs e)
		{
			SlpErrCode lRet = SlpErrCode.SE_NOERROR;

			if (listDatabases.SelectedIndices.Count == 0)
			{
				return;
			}

			int nSel = listDatabases.SelectedIndices[0];

			if (!SlpUtils.LimitCheck(nSel, 0, SlpClient.m_Setup.m_dbSettings.m_aDbDefs.Count))
			{
				return;
			}

			int nDeptId = 0;
			if ((m_aDeptDbDefs != null) && (m_aDeptDbDefs.Count > 0))
			{
				nDeptId = ((SlpDbDef)m_aDeptDbDefs[nSel]).m_nId;
			}

			Cursor.Current = Cursors.WaitCursor;
			lRet = m_SlpClient.BackupDb(nDeptId);
			Cursor.Current = Cursors.Default;

			if (lRet == SlpErrCode.SE_NOERROR)
			{
				MessageBox.Show(ResourceManage.GetString("MsgBackupOK"), SlpApp.theApp.sSoftName);
			}
			else
			{
				ClientUtils.ShowErrorMessage(lRet);
			}
		}

		private void buttonRestore_Click(object sender, System.EventArgs e)
		{
			DoRestore(true, false);
		}
		private void buttonRestoreProd_Click(object sender, System.EventArgs e)
		{
			DoRestore(false, true);
		}

		/// <summary>
		/// Backs up the selected database ahead of currency conversion. Success sets
		/// CurrencyConvertPriceSetting.bolResult, failure shows the error, and the dialog closes in
		/// both cases.
		/// </summary>
		private void buttonBackupDB_Click(object sender, System.EventArgs e)
		{
			SlpErrCode lRet = SlpErrCode.SE_NOERROR;

			if (listDatabases.SelectedIndices.Count == 0)
			{
				return;
			}

			int nSel = listDatabases.SelectedIndices[0];

			if (!SlpUtils.LimitCheck(nSel, 0, SlpClient.m_Setup.m_dbSettings.m_aDbDefs.Count))
			{
				return;
			}

			int nDeptId = 0;
			if ((m_aDeptDbDefs != null) && (m_aDeptDbDefs.Count > 0))
			{
				nDeptId = ((SlpDbDef)m_aDeptDbDefs[nSel]).m_nId;
			}

			Cursor.Current = Cursors.WaitCursor;
			lRet = m_SlpClient.BackupCurrencyConvertDb(nDeptId);
			Cursor.Current = Cursors.Default;

			if (lRet == SlpErrCode.SE_NOERROR)
			{
				CurrencyConvertPriceSetting.bolResult = true;
			}
			else
			{
				ClientUtils.ShowErrorMessage(lRet);
			}
			this.Close();

		}

		private void buttonRestoreSalesTran_Click(object sender, System.EventArgs e)
		{
			DoRestore(false, false);
		}

		private void DbUtilities_Shown(object sender, System.EventArgs e)
		{
			// Gives the list keyboard focus once the dialog is on screen.
			this.listDatabases.Focus();
		}
	}
}
