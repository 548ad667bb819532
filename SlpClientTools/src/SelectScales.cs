/*
 * Shows a dialog listing the scales reported by the SlpClient and records the choice as two
 * parallel lists: m_SelectScales holds scale ids and m_SelectScalesModel holds their models.
 * RefreshScaleList fills listScale and m_AllScales in step from the status list, applying the
 * model, UNI-3, enabled, connected and database filters kept in public fields. It runs in each
 * constructor, again on Load and in IsSelectNeeded, so filter fields set after construction take
 * effect once the form loads. IsSelectNeeded lets a caller skip the dialog when exactly one scale
 * qualifies. On OK the chosen names are matched back to status entries by name.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for SelectScales.
	/// </summary>
	public class SelectScales : FormEx
	{
		/// <summary>
		/// Slp Client
		/// </summary>
		public SlpClient m_SlpClient;
		/// <summary>
		/// Get Scale Status List
		/// </summary>
		private SlpArrayList m_ScaleStsList;
        /// <summary>
        /// Get Scale is User for Uni3
        /// </summary>
        public bool m_bIsUserForUni3;
        /// <summary>
        /// Allow multi-selections
        /// </summary>
        public bool m_bMultiSelect;
		/// <summary>
		/// SetupIcon
		/// </summary>
		public bool bSetupIcon;
        /// <summary>
        /// Shows scale names; row i corresponds to m_AllScales[i].
        /// </summary>
        private ListBox listScale;
        private ButtonEx buttonSelect;
        private ButtonEx buttonCancel;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Selected scale list
        /// </summary>
        public ArrayList m_SelectScales = new ArrayList();
        /// <summary>
        /// Selected scale list - Model
        /// </summary>
        public ArrayList m_SelectScalesModel = new ArrayList();
        /// <summary>
        /// All scale list
        /// </summary>
        public ArrayList m_AllScales = new ArrayList();
        /// <summary>
        /// Filter by single model
        /// </summary>
        public int m_nDispModel = -1;
        /// <summary>
        /// The list only show connected scales when true
        /// </summary>
        public bool m_bShowOnlyConnnected = true;
		/// <summary>
		/// Filter by list of models
		/// </summary>
		public SlpScaleModel m_nModel = SlpScaleModel.INVALID;

        /// <summary>
        /// default CTOR
        /// </summary>
        /// <param name="slpClient"></param>
        public SelectScales( SlpClient slpClient)
        { 
            InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);
            m_SlpClient = slpClient;
            RefreshScaleList();
        }

        /// <summary>
		/// default CTOR
		/// </summary>
		/// <param name="slpClient"></param>
        /// <param name="nDispModel"></param>
        public SelectScales( SlpClient slpClient, int nDispModel )
        { 
            InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);
            m_SlpClient = slpClient;
            m_nDispModel = nDispModel;
            RefreshScaleList();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectScales));
            this.listScale = new ListBox();
            this.buttonSelect = new ButtonEx();
            this.buttonCancel = new ButtonEx();
            this.SuspendLayout();
            // 
            // listScale
            // 
            this.listScale.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listScale.BackColor = SystemColors.Window;
            this.listScale.Font = new Font("Microsoft Sans Serif", 9F);
            this.listScale.ItemHeight = 15;
            this.listScale.Location = new Point(7, 7);
            this.listScale.Name = "listScale";
            this.listScale.Size = new Size(228, 274);
            this.listScale.TabIndex = 0;
            // 
            // buttonSelect
            // 
            this.buttonSelect.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonSelect.BackImage = null;
            this.buttonSelect.ButtonType = ButtonEx.ButtonTypes.Ok;
            this.buttonSelect.DialogResult = DialogResult.OK;
            this.buttonSelect.Image = ((Image)(resources.GetObject("buttonSelect.Image")));
            this.buttonSelect.Location = new Point(240, 7);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new Size(62, 30);
            this.buttonSelect.TabIndex = 1;
            this.buttonSelect.Text = "&OK";
            this.buttonSelect.UseVisualStyleBackColor = false;
            this.buttonSelect.Click += new EventHandler(this.buttonSelect_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Image = ((Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.Location = new Point(240, 43);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(62, 30);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // SelectScales
            // 
            this.AcceptButton = this.buttonSelect;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(305, 285);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.listScale);
            this.Font = new Font("Tahoma", 9F);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectScales";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select Scales";
            this.Load += new EventHandler(this.SelectScales_Load);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Check if list selection is needed
        /// </summary>
        /// <returns></returns>
        public bool IsSelectNeeded()
        {
            // only one scale
			RefreshScaleList();
			// With exactly one candidate the result lists are filled without showing the dialog
			// and false is returned; with zero or several candidates true is returned and the
			// result lists are left as they were.
			if(m_AllScales.Count == 1)
			{
                // Fills the result directly from the single entry that passed the filters in
                // RefreshScaleList.
                m_SelectScales.Clear();
                m_SelectScalesModel.Clear();

				foreach (SlpScaleSts scaleSts in m_ScaleStsList)
				{
					if (m_AllScales[0].Equals(scaleSts.m_nId))
					{
						m_SelectScales.Add(scaleSts.m_nId);
						m_SelectScalesModel.Add(scaleSts.m_nModel);
						return false;
					}
				}
			}

            return true;
        }

        private void RefreshScaleList()
        {
            // If the status query fails, the list box and m_AllScales keep their previous
            // contents.
            if (m_SlpClient.GetScaleStatusList(out m_ScaleStsList) != SlpErrCode.OK)
                return;

			listScale.Items.Clear();
			m_AllScales.Clear();
			foreach (SlpScaleSts sts in m_ScaleStsList)
			{
				// With m_nModel set, scales of other models are skipped; for V8, when m_nDispModel
				// is also set, a UNI-3 flag differing from m_bIsUserForUni3 excludes the scale
				// too.
				if (m_nModel != SlpScaleModel.INVALID && 
					(sts.m_nModel != m_nModel || (m_nModel == SlpScaleModel.V8 && (m_nDispModel != -1 && sts.m_bUNI_3 != m_bIsUserForUni3))))
					continue;	// not the selected model or not UNI-3?, look at the next in the list

				// Both branches require the scale to be enabled and assigned to a database; only
				// when m_bShowOnlyConnnected is true must it also be connected.
				if(!m_bShowOnlyConnnected)
				{
					if (!sts.m_bIsEnabled || !m_SlpClient.IsScaleAssignedToDb(sts.m_nId))
						continue;

					// An m_nDispModel of -1 accepts every model; otherwise the model must equal it
					// and the UNI-3 flag must match m_bIsUserForUni3, so with m_bIsUserForUni3
					// false a scale of that model with m_bUNI_3 true is left out.
					if(m_nDispModel == -1 || m_nDispModel != -1 && m_nDispModel == (int)sts.m_nModel && sts.m_bUNI_3 == m_bIsUserForUni3)
					{
						listScale.Items.Add(sts.m_sName);
                        m_AllScales.Add(sts.m_nId);
					}
				}
				else if (!sts.m_bIsEnabled || !sts.m_bIsConnected || !m_SlpClient.IsScaleAssignedToDb(sts.m_nId))
					continue;
				else
				{
					if(m_nDispModel == -1 || m_nDispModel != -1 && m_nDispModel == (int)sts.m_nModel && sts.m_bUNI_3 == m_bIsUserForUni3)
					{
						listScale.Items.Add(sts.m_sName);
						m_AllScales.Add(sts.m_nId);
					}
				}
			}

			if (listScale.Items.Count > 0)
				listScale.SelectedIndex = 0;
		}

        /// <summary>
        /// Returns true for the fourteen listed models and false for every other value.
        /// </summary>
        private bool AllowScaleModel(SlpScaleModel nModel)
        {
            switch (nModel)
            {
                case SlpScaleModel.SpectrumV2:
                case SlpScaleModel.SpectrumV3:
				case SlpScaleModel.SpectrumV4:
				case SlpScaleModel.SpectrumV7:
                case SlpScaleModel.UNIPackerV2:
                case SlpScaleModel.UNIPackerV3:
                case SlpScaleModel.UNIPackerV4:
                case SlpScaleModel.UNIPackerV5:
                case SlpScaleModel.UNIPackerV6:
                case SlpScaleModel.UNIPackerV7:
				case SlpScaleModel.UNI30:
                case SlpScaleModel.UNIPackerCompactV6:
                case SlpScaleModel.UNIPackerCompactV7:
                case SlpScaleModel.UNIPackerCompactV7Sealing:
                    return true;

                default:
                    return false;
            }
        }

		private void SelectScales_Load(object sender, System.EventArgs e)
		{
			// MultiSimple makes each click toggle a row without clearing the others.
			if(m_bMultiSelect) 
				listScale.SelectionMode = SelectionMode.MultiSimple;

			RefreshScaleList();

			// Replaces the resource icon with a file loaded from the application's startup folder.
			if(bSetupIcon)
				this.Icon = new Icon(Application.StartupPath + "\\SLP-V Setup Utility.ico");
		}

		private void GetSelScaleList()
		{
			// Matches by display name, so when two scales share a name the first in the status
			// list is taken; the result is appended to the existing lists.
			string strName = listScale.SelectedItem.ToString();
			foreach (SlpScaleSts sts in m_ScaleStsList)
			{
				if (strName == sts.m_sName)
				{
					m_SelectScales.Add(sts.m_nId);
					m_SelectScalesModel.Add(sts.m_nModel);
					return;
				}
			}
		}

		private int GetMultiSelScaleList()
		{
			int nSelected = 0;

			// Walks rows in list order, so result order follows the list rather than the click
			// order; the count includes selected rows whose name matched no status entry.
			for(int i = 0; i < listScale.Items.Count; ++i)
			{
				if(listScale.GetSelected(i) == false)
					continue;

				// get the selected scale
				foreach (SlpScaleSts sts in m_ScaleStsList)
				{
					if (listScale.Items[i].ToString() == sts.m_sName)
					{
						m_SelectScales.Add(sts.m_nId);
						m_SelectScalesModel.Add(sts.m_nModel);
						break;
					}
				}

				++nSelected;
			}

			return nSelected;
		}

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            // Because buttonSelect has DialogResult.OK, the form still closes with OK after this
            // early return.
            if (listScale.SelectedItem == null)
                return;

			if(m_bMultiSelect)
			{
				GetMultiSelScaleList();
				return;
			}

            GetSelScaleList();
        }
    }
}
