/*
 * Runs a modal login dialog whose public fields the caller sets before showing it and reads back
 * after it closes. On load it warns about a short licence period, fills the user list without
 * hidden names, picks a background picture by login type and edition, and sets the licence label.
 * For the lite edition it hides every input and a timer returns fixed credentials after three
 * seconds. Otherwise the OK button copies the chosen name and typed password into m_sUserName and
 * m_sPassword.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpDbServer;
using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;


namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// UserLogon の概略の説明です。
	/// </summary>
	public class UserLogon : UI.WinControls.FormEx
	{
		private UI.WinControls.ButtonEx buttonOK;
		private System.Windows.Forms.PictureBox pictureBox1;
		private UI.WinControls.LabelEx label3;
		private System.Windows.Forms.TextBox textPassword;
		private UI.WinControls.LabelTitleEx label1;
		private UI.WinControls.ComboBoxEx comboBoxUserName;
		private UI.WinControls.LabelTitleEx label2;
		private System.Windows.Forms.Label labelRemaining;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Must be filled before the form loads, because UserLogon_Load reads it. A null array
		/// makes the dialog end as Cancel.
		/// </summary>
		public string[] m_aUserNames;
		/// <summary>
		/// Serves as input and output: on load it picks the preselected entry, and after OK it
		/// holds the name the user chose.
		/// </summary>
		public string m_sUserName;
		/// <summary>
		/// Output only: it is written by buttonOK_Click or timerun and is not read inside this
		/// class.
		/// </summary>
		public string m_sPassword;
        /// <summary>
        /// -99 is outside every range tested below, so by default no licence warning is shown and
        /// the licence label stays blank; -1 and -2 have their own meanings in the Silk branch.
        /// </summary>
        public int m_nRemainingDay = -99;
		/// <summary>
		/// In the image chains Silk is checked before Lite, so with both flags set the Silk picture
		/// wins. The lite layout block still runs because it tests only m_bIsLite.
		/// </summary>
		public bool m_bIsSilk;
		public bool m_bIsLite;

		/// <summary>
		/// Only SetupUtil and ISupport have their own picture sets. Any other value falls to the
		/// main login picture.
		/// </summary>
		public SlpLoginType m_loginType;

		/// <summary>
		/// Enabled only in the lite branch of UserLogon_Load, where timerun is its Tick handler.
		/// </summary>
		System.Windows.Forms.Timer tm = new System.Windows.Forms.Timer();

		public UserLogon()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// Runs after InitializeComponent because the controls it receives exist only once that
			// method has built them.
			ResourceManage.ChangeControlText(this.Controls);
		}

		/// <summary>
		/// 使用されているリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The current picture may come from Image.FromFile in UserLogon_Load. Such an image
			// keeps its file open until disposed, so it is released here whatever the disposing
			// flag.
			if (pictureBox1.Image != null)
			{
				pictureBox1.Image.Dispose();
			}

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserLogon));
            this.buttonOK = new UI.WinControls.ButtonEx();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new UI.WinControls.LabelEx();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.label1 = new UI.WinControls.LabelTitleEx();
            this.comboBoxUserName = new UI.WinControls.ComboBoxEx();
            this.label2 = new UI.WinControls.LabelTitleEx();
            this.labelRemaining = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = UI.WinControls.ButtonEx.ButtonTypes.OK;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.Location = new System.Drawing.Point(451, 435);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "Login";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.pictureBox1.Image = global::SlpClientTools.Properties.Resources.SLP_Data_Management_for_Scales;
            this.pictureBox1.Location = new System.Drawing.Point(7, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(640, 390);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.RoyalBlue;
            this.label3.BaseColor = System.Drawing.Color.MidnightBlue;
            this.label3.DrawPattern = UI.WinControls.LabelBase.DrawPatterns.HorzGradation;
            this.label3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.HighlightColor = System.Drawing.Color.AliceBlue;
            this.label3.ImageSize = new System.Drawing.Size(0, 0);
            this.label3.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.label3.Location = new System.Drawing.Point(6, 393);
            this.label3.Name = "label3";
            this.label3.NormalMessage = null;
            this.label3.Size = new System.Drawing.Size(641, 20);
            this.label3.TabIndex = 7;
            this.label3.Text = "User Login";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textPassword
            // 
            this.textPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPassword.Location = new System.Drawing.Point(261, 455);
            this.textPassword.MaxLength = 24;
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(169, 21);
            this.textPassword.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(151, 426);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "User Name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxUserName
            // 
            this.comboBoxUserName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxUserName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxUserName.ItemHeight = 15;
            this.comboBoxUserName.Location = new System.Drawing.Point(261, 426);
            this.comboBoxUserName.Name = "comboBoxUserName";
            this.comboBoxUserName.Size = new System.Drawing.Size(171, 21);
            this.comboBoxUserName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(151, 455);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Password";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRemaining
            // 
            this.labelRemaining.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRemaining.Location = new System.Drawing.Point(261, 478);
            this.labelRemaining.Name = "labelRemaining";
            this.labelRemaining.Size = new System.Drawing.Size(386, 24);
            this.labelRemaining.TabIndex = 8;
            this.labelRemaining.Text = "Remaining 324 day";
            this.labelRemaining.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UserLogon
            // 
            this.AcceptButton = this.buttonOK;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(654, 506);
            this.Controls.Add(this.labelRemaining);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.comboBoxUserName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserLogon";
            this.Text = "User Logon";
            this.Load += new System.EventHandler(this.UserLogon_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// Steps run in this order: warning box, user list, icon, background picture, lite layout,
		/// licence label. Only the last three are inside the try block.
		/// </summary>
		private void UserLogon_Load(object sender, System.EventArgs e)
		{
			string sMsg = string.Empty;
			// Only 0 to 14 days left raises the warning box; 0 and 1 use the singular text and 2
			// to 14 the plural.
			if (m_nRemainingDay == 0 || m_nRemainingDay == 1)
			{
				sMsg = string.Format(ResourceManage.GetString("Remaining license period is {0} day."), m_nRemainingDay.ToString());
			}
			else if (m_nRemainingDay >= 2 && m_nRemainingDay <= 14)
			{
				sMsg = string.Format(ResourceManage.GetString("Remaining license period is {0} days."), m_nRemainingDay.ToString());
			}

			if (!string.IsNullOrEmpty(sMsg))
			{
				MessageBox.Show(sMsg, SlpApp.theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

            // Without a user list the dialog ends as Cancel before any control is filled.
            if (this.m_aUserNames == null)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
            // If m_sUserName is not among the shown names, nDefSel stays 0 and the first listed
            // name is selected.
            int nDefSel = 0;
            int nFirst = 0;
			comboBoxUserName.Items.Clear();
			// nFirst counts only the names actually added, so nDefSel is an index into the combo
			// items rather than into m_aUserNames. With names A, hidden H, B and m_sUserName B, B
			// gets index 1, not 2.
			foreach (string str in this.m_aUserNames)
            {
                bool bHide = false;
                // Names listed in SlpHiddenUser.m_aNames are never offered, matched
                // case-sensitively.
                foreach (string strName in SlpHiddenUser.m_aNames)
                {
                    // Each entry of m_aUserNames must be non-null, since Equals is called on it.
                    // This loop is outside the try block below.
                    if (str.Equals(strName))
                    {
                        bHide = true;
                        break;
                    }
                }
                if (!bHide)
                {
				    this.comboBoxUserName.Items.Add(str);
                    if (str == this.m_sUserName)
                    {
                        nDefSel = nFirst;
                    }
                    nFirst = nFirst + 1;
                }
			}
			// With an empty array or every name hidden, nothing is selected. An OK click then
			// returns an empty user name.
			if (comboBoxUserName.Items.Count > 0)
			{
				comboBoxUserName.SelectedIndex = nDefSel;
			}

			// When there is a parent form, its icon replaces the designer icon.
			if (this.Parent is System.Windows.Forms.Form) 
			{
				base.Icon = ((System.Windows.Forms.Form)this.Parent).Icon;
			}

			// Any exception here is swallowed, so a failed image load leaves the previously
			// assigned image and skips the licence label setup that follows.
			try
			{
				// 背景画像を変更する。ロゴ入れ対応
                string fname = Path.Combine(SlpApp.theApp.m_sWorkDirectory, "SlpMainLogin.bmp");
                string fname2 = Path.Combine(SlpApp.theApp.m_sWorkDirectory, "SlpSetupUtilLogin.bmp");
                string fname3 = Path.Combine(SlpApp.theApp.m_sWorkDirectory, "SlpMainteUtilLogin.bmp");

                // Each login type first looks for its own file in the work directory: fname2 for
                // SetupUtil, fname3 for ISupport, fname for the rest. Without it, the Silk, Lite
                // or standard built-in picture is used, in that order.
                if (this.m_loginType == SlpLoginType.SetupUtil)
                {
                    if (File.Exists(fname2))
                    {
                        // The loaded picture replaces the designer image without disposing it.
                        pictureBox1.Image = Image.FromFile(fname2);
                    }
                    else if (m_bIsSilk)
                    {
                        pictureBox1.Image = global::SlpClientTools.Properties.Resources._800SeriesSetup;
                    }
                    else if (m_bIsLite)
                    {
                        pictureBox1.Image = global::SlpClientTools.Properties.Resources.SLPLite_Setup_Utility;
                    }
                    else
                    {
                        pictureBox1.Image = global::SlpClientTools.Properties.Resources.SLP_Setup_Utility;
                    }
                }
                else if (this.m_loginType == SlpLoginType.ISupport)
                {
                    if (File.Exists(fname3))
                    {
                        pictureBox1.Image = Image.FromFile(fname3);
                    }
                    else if (m_bIsSilk)
                    {
                        pictureBox1.Image = global::SlpClientTools.Properties.Resources._800SeriesMaintenance;
                    }
                    else if (m_bIsLite)
                    {
                        pictureBox1.Image = global::SlpClientTools.Properties.Resources.SLPLite_Maintenance_Utility;
                    }
                    else
                    {
                        pictureBox1.Image = global::SlpClientTools.Properties.Resources.SLP_Maintenance_Utility;
                    }
                }
                else
                {
                    if (File.Exists(fname))
                    {
                        pictureBox1.Image = Image.FromFile(fname);
                    }
                    else if (m_bIsSilk)
                    {
                        pictureBox1.Image = global::SlpClientTools.Properties.Resources._800SeriesMain;
                    }
                    else if (m_bIsLite)
                    {
                        pictureBox1.Image = global::SlpClientTools.Properties.Resources.SLPLite_Data_Management_for_Scales;
                    }
                    else
                    {
                        pictureBox1.Image = global::SlpClientTools.Properties.Resources.SLP_Data_Management_for_Scales;
                    }
                }

				//画面全体を見せるため、イベント起動させない
				tm.Enabled = false;
				// The lite edition shows only the picture, borderless and shifted down 50 pixels.
				// After 3000 ms the timer logs in automatically through timerun.
				if (m_bIsLite)
				{
					// The picture is 640 by 390 and is moved to (1, 1), so a 642 by 391 client
					// area just holds it.
					this.ClientSize = new System.Drawing.Size(642, 391);
					label3.Visible = false;
					label1.Visible = false;
					label2.Visible = false;
					textPassword.Visible = false;
					comboBoxUserName.Visible = false;
					buttonOK.Visible = false;
					// Shifts the form 50 pixels down from where it stands when this line runs.
					this.Top = this.Top + 50;

					pictureBox1.Left = 1;
					pictureBox1.Top = 1;
					this.FormBorderStyle = FormBorderStyle.None;
					// The handler is attached on every load. The timer is disabled beforehand so
					// it cannot fire while the layout is being changed.
					tm.Tick +=new EventHandler(timerun);
					tm.Interval = 3000;
					tm.Enabled = true;
				}

				// Clearing first means the designer text "Remaining 324 day" never appears.
				// Outside Silk the label is hidden anyway.
				labelRemaining.Text = string.Empty;
				if (m_bIsSilk)
				{
					labelRemaining.Visible = true;

					// For Silk, -1 and -2 both display the trial text and differ only in the log
					// message. Negative values other than these leave the label empty.
					if (m_nRemainingDay == -1)
					{
						SlpClient.m_EventLog.LogMessage("[Check license] A license is expired. I urge you to input new license.");
						labelRemaining.Text = ResourceManage.GetString("Trial period");
					}
					else if (m_nRemainingDay == -2)
					{
						SlpClient.m_EventLog.LogMessage("[Check license] It is in a term of trial.");
						labelRemaining.Text = ResourceManage.GetString("Trial period");
					}
					else
					{
						// Unlike the warning box, which stops at 14, the label shows any count of
						// 2 or more. For example, 30 becomes "Remaining 30 days". These counts go
						// through LogError, while -1 and -2 use LogMessage.
						if (m_nRemainingDay == 0 || m_nRemainingDay == 1)
						{
							SlpClient.m_EventLog.LogError(string.Format("[Check license] Remaining {0} day.", m_nRemainingDay.ToString()));
							labelRemaining.Text = string.Format(ResourceManage.GetString("Remaining {0} day"), m_nRemainingDay.ToString());
						}
						else if (m_nRemainingDay >= 2)
						{
							SlpClient.m_EventLog.LogError(string.Format("[Check license] Remaining {0} days.", m_nRemainingDay.ToString()));
							labelRemaining.Text = string.Format(ResourceManage.GetString("Remaining {0} days"), m_nRemainingDay.ToString());
						}
					}
				}
				else
				{
					labelRemaining.Visible = false;
				}
			}
			catch
			{}
		}
		/// <summary>
		/// Setting DialogResult on a modal form closes it. Lite logs in as Administrator with an
		/// empty password.
		/// </summary>
		private void timerun(object sender, System.EventArgs e)
		{
			// These credentials are fixed and ignore the combo and password box, which are hidden
			// in lite mode.
			this.m_sUserName = "Administrator";
			this.m_sPassword = "";
			this.DialogResult = DialogResult.OK;
		}


		/// <summary>
		/// buttonOK carries DialogResult.OK, so the dialog closes right after these values are
		/// copied.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
            // The combo is a DropDownList, so Text is the selected item, or empty when nothing is
            // selected.
            this.m_sUserName = comboBoxUserName.Text;
            this.m_sPassword = textPassword.Text;
        }
    }
}
