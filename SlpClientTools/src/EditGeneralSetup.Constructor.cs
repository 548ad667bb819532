/*
 * Builds the localized price-zone and logging controls of a general setup form, and frees its
 * designer components on disposal. The constructor first creates and translates the designer
 * controls. It then gives the price-zone selection list two translated columns and hooks its data,
 * add, edit and delete callbacks to this class's handlers.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Setup;
using System.Text;
using System.Diagnostics;
using Teltavik.Slp.Accessory;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditGeneralSetup : FormEx
    {
        public string m_sDialogFont = "";
        private List<SlpReportId> m_nVisibleReportList = new List<SlpReportId>();
        private List<SlpSettingId> m_nVisibleSettingList = new List<SlpSettingId>();
        private List<SlpScaleModel> m_nVisibleScaleModelList = new List<SlpScaleModel>();
        private List<SlpOperationId> m_nVisibleOperationList = new List<SlpOperationId>();
        private List<SlpDataTableId> m_nVisibleDataTableList = new List<SlpDataTableId>();
        private List<string> m_sMenuItemList = new List<string>();

        public EditGeneralSetup()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the controls it translates only exist once
            // that call has created them.
            ResourceManage.ChangeControlText(Controls);

            // The first two constructor arguments are the column widths, 28 and 63.
            selectionListPriceZones.m_aColumns.Add(new SelectionListCtrlColumn(28, ResourceManage.GetString("TitleNo.")));
            selectionListPriceZones.m_aColumns.Add(new SelectionListCtrlColumn(63, ResourceManage.GetString("TitleZoneName")));
            selectionListPriceZones.GetItemData = GetItemData;
            selectionListPriceZones.DoAdd = DoAdd;
            selectionListPriceZones.DoEdit = DoEdit;
            selectionListPriceZones.DoDelete = DoDelete;
            foreach (ColumnHeader ch in this.listViewZoneFields.Columns)
            {
                // The header's designer text is the resource key and is overwritten with the
                // translation.
                ch.Text = ResourceManage.GetString(ch.Text);
            }
            // The order of these additions fixes each entry's index: Full is 0, Summary 1, None 2
            // and Debug 3.
            this.comboLogLevel.Items.Add(ResourceManage.GetString("Full (include DB update details)"));
            this.comboLogLevel.Items.Add(ResourceManage.GetString("Summary (exclude DB update details)"));
            this.comboLogLevel.Items.Add(ResourceManage.GetString("None (Disable all logging)"));
            this.comboLogLevel.Items.Add(ResourceManage.GetString("Debug"));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
