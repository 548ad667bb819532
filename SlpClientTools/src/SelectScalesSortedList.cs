/*
 * Shows a dialog that lists scale names from the client's scale status list and returns the chosen
 * scale ids and models through the public lists m_SelectScales and m_SelectScalesModel. A scale is
 * listed only if its model is allowed, it matches m_nModel and m_nDispModel with the UNI3 flag
 * rule, it is enabled and assigned to the database, and (by default) connected. The constructors
 * list once with the filters as they stand, and the Load handler lists again, so public fields set
 * after construction still take effect if set before the form is shown. IsSelectNeeded lets a
 * caller skip the dialog when exactly one scale qualifies. Chosen names are mapped back to status
 * entries by name, so m_ScaleStsList must still hold the list from the last refresh.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.ScaleDb;
using System.Linq;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Ekranda seçili Scale li tüm scale lerin hasını listeler.
    /// </summary>
    public class SelectScalesSortedList : FormEx
    {
        /// <summary>
        /// Holds display names only, and selection code looks names up rather than using indexes.
        /// The ids in m_AllScales line up by index only until a title click re-sorts the names.
        /// </summary>
        private System.Windows.Forms.ListBox listScale;
        private ButtonEx buttonSelect;
        private ButtonEx buttonCancel;
        /// <summary>
        /// Seçili scale ölektrörlerini saklayan liste
        /// </summary>
        public ArrayList m_SelectScales = new ArrayList();
        /// <summary>
        /// Bütün Scale ölektrörlerini saklayan liste
        /// </summary>
        public ArrayList m_AllScales = new ArrayList();
        /// <summary>
        /// Çekilecek olan DataTable un cinsine göre gösterilecek olan scale lerin modelleri
        /// Örneğin : TeslimatCSV olsun SLP-F olan Scale lerin konfigurasyonu
        /// </summary>
        public int m_nDispModel = -1;

        /// <summary>
        /// Scale Selection
        /// </summary>
        private SlpArrayList m_ScaleStsList;

        /// <summary>
        /// UNI3 kullanıcısı olduğunu belirten değişken
        /// </summary>
        public bool m_bIsUserForUni3 = false;

        /// <summary>
        /// Sadece connect olan scale lerin listelenip
        /// listelenilmeyeceğini belirten bayrak
        /// </summary>
        public bool m_bShowOnlyConnnected = true;

        /// <summary>
        /// Read in the Load handler to switch the list to MultiSimple and in the OK handler to pick
        /// the collector, so it must be set before the form loads.
        /// </summary>
        public bool m_bMultiSelect = false;

        /// <summary>
        /// Seçili scale lerin ölektrörlerini saklayan liste
        /// </summary>
        public System.Collections.ArrayList m_SelectScalesModel = new System.Collections.ArrayList();

        /// <summary>
        ///  Scale modeli
        /// </summary>
        public SlpScaleModel m_nModel = SlpScaleModel.ST_NONE;

        /// <summary>
        /// slp eki üzerinde yapılan değişikliklerin scale e gönderilip gönderilmeyeceğini belirten bayak
        /// Send to eki için gerekiyordu
        /// </summary>
        public AppLogic.SlpClient m_SlpClient = null;

        /// <summary>
        /// When true, the Load handler replaces the designer icon with an .ico file loaded from the
        /// application's startup folder.
        /// </summary>
        public bool bSetupIcon = false;

        private System.ComponentModel.Container components = null;
        private LabelTitleEx labelTitleEx1;
        /// <summary>
        /// Starts false and is flipped before each sort, so the first title click passes true to
        /// the comparer.
        /// </summary>
        private bool sortAscending = false;

        /// <summary>
        /// Lists once with the default filters: m_nModel is ST_NONE, m_nDispModel is -1 and only
        /// connected scales are shown.
        /// </summary>
        public SelectScalesSortedList(SlpClient slpClient)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);

            m_SlpClient = slpClient;
            RefreshScaleList();
        }

        /// <summary>
        /// m_nDispModel is set before the first listing, so even the constructor's pass keeps only
        /// scales of that model whose UNI3 flag equals m_bIsUserForUni3.
        /// </summary>
        public SelectScalesSortedList(SlpClient slpClient, int nDispModel)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);

            m_SlpClient = slpClient;
            m_nDispModel = nDispModel;
            RefreshScaleList();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectScalesSortedList));
            this.listScale = new System.Windows.Forms.ListBox();
            this.buttonSelect = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelTitleEx1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.SuspendLayout();
            // 
            // listScale
            // 
            this.listScale.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listScale.BackColor = System.Drawing.SystemColors.Window;
            this.listScale.ColumnWidth = 15;
            this.listScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listScale.ItemHeight = 15;
            this.listScale.Location = new System.Drawing.Point(7, 23);
            this.listScale.Name = "listScale";
            this.listScale.Size = new System.Drawing.Size(228, 259);
            this.listScale.TabIndex = 0;
            // 
            // buttonSelect
            // 
            this.buttonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelect.BackImage = null;
            this.buttonSelect.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Select;
            this.buttonSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
            this.buttonSelect.Location = new System.Drawing.Point(240, 7);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(62, 30);
            this.buttonSelect.TabIndex = 1;
            this.buttonSelect.Text = "&OK";
            this.buttonSelect.UseVisualStyleBackColor = false;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.Location = new System.Drawing.Point(240, 43);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // labelTitleEx1
            // 
            this.labelTitleEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTitleEx1.AutoSize = true;
            this.labelTitleEx1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx1.Location = new System.Drawing.Point(4, 7);
            this.labelTitleEx1.MaximumSize = new System.Drawing.Size(1000, 15);
            this.labelTitleEx1.MinimumSize = new System.Drawing.Size(1000, 15);
            this.labelTitleEx1.Name = "labelTitleEx1";
            this.labelTitleEx1.Size = new System.Drawing.Size(1000, 15);
            this.labelTitleEx1.TabIndex = 4;
            this.labelTitleEx1.Text = "Scale";
            this.labelTitleEx1.Click += new System.EventHandler(this.labelTitleEx1_Click);
            // 
            // SelectScalesSortedList
            // 
            this.AcceptButton = this.buttonSelect;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(305, 285);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.listScale);
            this.Controls.Add(this.labelTitleEx1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectScalesSortedList";
            this.ShowInTaskbar = false;
            this.Text = "Select Scales";
            this.Load += new System.EventHandler(this.SelectScales_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// scale le seçilmesi mi yoksa direk seçilmesi mi istenmiyor ?
        /// eğer bağlı 1 tane scale varsa direk onu seçip çıkıyoruz
        /// </summary>
        /// <returns></returns>
        public bool IsSelectNeeded()
        {
            // The count is of the scales that passed the model, enabled and connected filters in
            // RefreshScaleList, so a single unlisted scale is not auto-selected.
            RefreshScaleList();
            // m_AllScales holds boxed copies of m_nId, so Equals matches the same-typed id from
            // the status list. When no status entry matches, the method falls through and returns
            // true.
            if (m_AllScales.Count == 1)
            {
                // Cleared so that a false return leaves exactly this one scale as the result, even
                // if earlier selections were added.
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

        /// <summary>
        /// scale lerin ekrana listelenmesi
        /// </summary>
        private void RefreshScaleList()
        {
            SlpErrCode nRes;
            // On failure the method returns before clearing anything, so the list box and
            // m_AllScales keep their previous contents.
            if ((nRes = m_SlpClient.GetScaleStatusList(out m_ScaleStsList)) != SlpErrCode.SLPERR_OK)
            {
                return;
            }
            // m_AllScales is cleared with the list box. The constructor and the Load handler both
            // call this method.
            listScale.Items.Clear();
            m_AllScales.Clear();
            foreach (SlpScaleSts scaleSts in m_ScaleStsList)
            {
                if (AllowScaleModel(scaleSts.m_nModel))
                {
                    // Example: with m_nModel ST_NONE every allowed model passes; with ST_F only
                    // ST_F scales pass; with ST_UNI3 and m_nDispModel not -1, the scale's UNI3
                    // flag must also equal m_bIsUserForUni3.
                    if (m_nModel == SlpScaleModel.ST_NONE || ((scaleSts.m_nModel == m_nModel) && (m_nModel != SlpScaleModel.ST_UNI3 || m_nDispModel == -1 || scaleSts.m_bUNI_3 == m_bIsUserForUni3))) //m_nModel Istenilen Scale Modelini belirtir.
                    {
                        // The two branches apply the same display-model test; only this branch
                        // also lists scales that are not connected.
                        if (!m_bShowOnlyConnnected)
                        {
                            if (scaleSts.m_bIsEnabled && m_SlpClient.IsScaleAssignedToDb(scaleSts.m_nId)
                               && (m_nDispModel == -1 || ((m_nDispModel != -1) && (m_nDispModel == (int)scaleSts.m_nModel) && scaleSts.m_bUNI_3 == m_bIsUserForUni3)))
                            {
                                // Name and id are appended together, so item i and m_AllScales[i]
                                // refer to the same scale until a sort.
                                listScale.Items.Add(scaleSts.m_sName);
                                m_AllScales.Add(scaleSts.m_nId);
                            }
                        }
                        else
                        {
                            if (scaleSts.m_bIsEnabled && scaleSts.m_bIsConnected && m_SlpClient.IsScaleAssignedToDb(scaleSts.m_nId))
                            {
                                if (m_nDispModel == -1 || ((m_nDispModel != -1) && (m_nDispModel == (int)scaleSts.m_nModel) && scaleSts.m_bUNI_3 == m_bIsUserForUni3))
                                {
                                    listScale.Items.Add(scaleSts.m_sName);
                                    m_AllScales.Add(scaleSts.m_nId);
                                }
                            }
                        }
                    }
                }
            }
            // Preselecting the first item gives single-select OK a selection without a click.
            if (listScale.Items.Count > 0)
                listScale.SelectedIndex = 0;
        }

        /// <summary>
        /// Ekranda çıkacak olan Scale modeli mi değil mi
        /// </summary>
        /// <param name="nModel"></param>
        /// <returns></returns>
        private bool AllowScaleModel(SlpScaleModel nModel)
        {
            // ST_NONE and every model missing from this list return false, so such scales are
            // never listed, whatever m_nModel is.
            switch (nModel)
            {
                case SlpScaleModel.ST_UNI:
                case SlpScaleModel.ST_B:
                case SlpScaleModel.ST_BG:
                case SlpScaleModel.ST_F:
                case SlpScaleModel.ST_M:
                case SlpScaleModel.ST_G:
                case SlpScaleModel.ST_X:
                case SlpScaleModel.ST_UNI3:
                case SlpScaleModel.ST_P:
                case SlpScaleModel.ST_R:
                case SlpScaleModel.ST_RA:
                case SlpScaleModel.ST_QL:
                case SlpScaleModel.ST_Yarnmeter:
                case SlpScaleModel.ST_DYM:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Listing again here applies m_nModel, m_bShowOnlyConnnected and the other filters that
        /// callers set after construction.
        /// </summary>
        private void SelectScales_Load(object sender, System.EventArgs e)
        {
            if (m_bMultiSelect)
                listScale.SelectionMode = SelectionMode.MultiSimple;
            RefreshScaleList();
            if (bSetupIcon)
                Icon = new Icon(Application.StartupPath + "\\SLP-V Setup Utility.ico");
        }

        /// <summary>
        /// Reached only with a selection, so SelectedItem is not null. Appends without clearing;
        /// with duplicate names the first status entry wins, and a name with no entry adds nothing.
        /// </summary>
        private void GetSelScaleList()
        {
            string sScaleName = listScale.SelectedItem.ToString();
            foreach (SlpScaleSts scaleSts in m_ScaleStsList)
            {
                if (sScaleName == scaleSts.m_sName)
                {
                    m_SelectScales.Add(scaleSts.m_nId);
                    m_SelectScalesModel.Add(scaleSts.m_nModel);
                    break;
                }
            }
        }

        /// <summary>
        /// Walks items in their current display order, so results follow a title-click sort. The
        /// count includes selected names that matched no status entry, and the OK handler ignores
        /// it.
        /// </summary>
        private int GetMultiSelScaleList()
        {
            int nSelCount = 0;
            for (int i = 0; i < listScale.Items.Count; i++)
            {
                if (listScale.GetSelected(i))
                {
                    foreach (SlpScaleSts scaleSts in m_ScaleStsList)
                    {
                        if (listScale.Items[i].ToString() == scaleSts.m_sName)
                        {
                            m_SelectScales.Add(scaleSts.m_nId);
                            m_SelectScalesModel.Add(scaleSts.m_nModel);
                            break;
                        }
                    }
                    nSelCount++;
                }
            }
            return nSelCount;
        }

        /// <summary>
        /// The button's DialogResult is OK, so the dialog still closes with OK when nothing is
        /// selected, leaving the result lists unchanged.
        /// </summary>
        private void buttonSelect_Click(object sender, System.EventArgs e)
        {
            if (listScale.SelectedItems.Count == 0)
                return;
            if (m_bMultiSelect)
                GetMultiSelScaleList();
            else
                GetSelScaleList();
        }

        private void labelTitleEx1_Click(object sender, EventArgs e)
        {
            // Selected names are captured before Items.Clear, which drops the selection. They are
            // restored by IndexOf, which finds only the first of any duplicate names.
            List<string> selectedItems = listScale.SelectedItems.Cast<String>().ToList();
            sortAscending = !sortAscending;
            List<string> sortedList = listScale.Items.Cast<String>().ToList();
            IComparer stringComparer = new Slp.Utils.TextNameComparer(sortAscending);
            // Passing the comparer's Compare method gives the Comparison<string> overload of
            // List.Sort.
            sortedList.Sort(stringComparer.Compare);

            listScale.Items.Clear();
            for (int i = 0; i < sortedList.Count; i++)
            {
                listScale.Items.Add(sortedList[i]);
            }

            foreach (string strSelectedItem in selectedItems)
            {
                int index = listScale.Items.IndexOf(strSelectedItem);
                if (index >= 0)
                    listScale.SetSelected(index,true);
            }
        }
    }
}
