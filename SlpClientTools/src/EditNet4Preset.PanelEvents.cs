/*
 * Runs the preset keyboard editor's user actions: importing keys from a text file, routing clicks
 * on the location panels to their buttons, placing new keys on a grid, the key list dialog, copy,
 * cut and paste of keys, and the prompts and user-setting update on close. Key creation, paste and
 * the key list dialog all act on whichever location's `m*Active` flag is set, using that
 * location's panel and its pair of lists (key data rows and key controls). A new or pasted key is
 * placed from `ptMouseStart`, the point of the last mouse press. The new key becomes the selection
 * held in `m_SelectCtrl`, `m_SelectRow`, `m_SelectKeyId` and the related fields. `m_rowCopy` is a
 * detached row that acts as the clipboard between copy or cut and paste. Every edit sets
 * `m_bModified`, which the closing handler reads to decide between OK and a save prompt.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;
using System.Linq;
using System.Text;
using System.Drawing.Drawing2D;
using System.Diagnostics.Eventing.Reader;
using Teltavik.Slp.Printer.DBData;
using static Teltavik.Slp.Printer.DBData.SIMPLE_PLULIST;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditNet4Preset : Teltavik.Slp.UI.WinControls.FormEx
    {
        /// <summary>
        /// Importing Net4Preset and  Keys from text or csv file
        /// </summary>
        private SlpErrCode DoImportNet4Presets()
        {
            // Returns `SLPERR_CANCELED` if either dialog is dismissed, otherwise the import
            // dialog's own error code; any exception is logged and turned into `SLPERR_SYSERR`.
            SlpErrCode errcode = SlpErrCode.SLPERR_OK;
            try
            {
                string pathName = string.Empty;
                // The file picker opens at the path stored in the import setup, and only the
                // chosen path is kept once the dialog is disposed.
                using (OpenFileDialog TextDialog = new OpenFileDialog())
                {
                    TextDialog.Filter = ResourceManage.GetString("TitleTextFilter");
                    TextDialog.FileName = SlpApp.theApp.theSetup.m_Import.m_sFilePath;
                    if (TextDialog.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.SLPERR_CANCELED;
                    }
                    pathName = TextDialog.FileName;
                }

                using (SetupTextImport dlg = new SetupTextImport())
                {
                    dlg.m_sFilePathName = pathName;
                    object obj;
                    // The import settings are fetched with the lock flag false, then overridden
                    // below, whatever the saved setup holds, so that the import is aimed at this
                    // preset's single keyboard number with keyboard type 12.
                    this.m_SlpClient.GetSetupObject(SlpSetupType.IMPORT_SETUP, false, out obj);
                    dlg.m_ImportSettings = (SlpSetupImport)obj;
                    dlg.m_SlpClient = this.m_SlpClient;
                    dlg.m_ImportSettings.m_nImportData = 150;
                    dlg.m_ImportSettings.m_bIsSingleKeyboard = true;
                    dlg.m_ImportSettings.m_nKeyboardNo = this.m_tablePreset.GetNumericValue(this.m_rowPreset, (int)Net4PresetCol.KeyboardNo);
                    dlg.m_ImportSettings.m_nKeyboardType = (int)KeyboardType.KEYBOARD_TYPE_12;
                    // Cancelling, or getting back null settings, returns before any table or panel
                    // is touched; otherwise the dialog's error code decides whether the editor
                    // reloads.
                    if (dlg.ShowDialog() != DialogResult.OK || dlg.m_ImportSettings == null)
                    {
                        return SlpErrCode.SLPERR_CANCELED;
                    }
                    errcode = dlg.m_ErrCode;
                }

                if (errcode == SlpErrCode.SLPERR_OK)
                {
                    this.m_bDoImport = true;
                    // Clears the auto-layout flag of each location whose enum value comes before
                    // `Net4PresetLocNo_End`, because `Enum.GetValues` returns members in ascending
                    // value order and the loop stops at that sentinel.
                    foreach (Net4PresetLocNo locNo in Enum.GetValues(typeof(Net4PresetLocNo)))
                    {
                        if (locNo == Net4PresetLocNo.Net4PresetLocNo_End)
                        {
                            break;
                        }
                        this.m_dicAutoLayoutFlag[locNo] = false;
                    }

                    // Writes each cleared flag as 0 or 1 into its location's config row; the eight
                    // rows are written one by one, and `SelfserviceSearch` has no row written
                    // here.
                    m_tableConfig.SetValue(m_rowConfigMain, (int)SETUP_NET4CONFIG_COL.AUTOLAYOUTFLAG, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Main]));
                    m_tableConfig.SetValue(m_rowConfigRight, (int)SETUP_NET4CONFIG_COL.AUTOLAYOUTFLAG, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Right]));
                    m_tableConfig.SetValue(m_rowConfigLower, (int)SETUP_NET4CONFIG_COL.AUTOLAYOUTFLAG, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Lower]));
                    m_tableConfig.SetValue(m_rowConfigFunction, (int)SETUP_NET4CONFIG_COL.AUTOLAYOUTFLAG, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Function]));
                    m_tableConfig.SetValue(m_rowConfigSubTotal, (int)SETUP_NET4CONFIG_COL.AUTOLAYOUTFLAG, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Subtotal]));
                    m_tableConfig.SetValue(m_rowConfigOperator, (int)SETUP_NET4CONFIG_COL.AUTOLAYOUTFLAG, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Operator]));
                    m_tableConfig.SetValue(m_rowConfigSelfService, (int)SETUP_NET4CONFIG_COL.AUTOLAYOUTFLAG, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.Selfservice]));
                    m_tableConfig.SetValue(m_rowConfigSelfServicePlu, (int)SETUP_NET4CONFIG_COL.AUTOLAYOUTFLAG, Convert.ToInt32(m_dicAutoLayoutFlag[Net4PresetLocNo.SelfservicePlu]));

                    // Passed false so that the auto-layout control matches the flags that were
                    // just cleared.
                    ChangeAutoLayoutChecked(false);

                    // Reloads this preset's key rows, selected by `m_nRecNo`, so that the panels
                    // are rebuilt from the imported data rather than from the rows held before the
                    // import.
                    this.m_tablePresetKey.Get(this.m_nRecNo, out this.m_datatablePresetKey);
                    ShowBaseinfo();
                    //when import complete, set the Preset Name from the text box
                    //不能在ShowBaseinfo()中设置，因为该方法会在很多地方调用。
                    this.m_tablePreset.SetValue(this.m_rowPreset, (int)Net4PresetCol.Name, this.textBoxName.Text.Trim());
                    // Panels are rebuilt only after the key rows and the preset name are in place,
                    // and the location view is shown last.
                    RefreshAllPanel();
                    ShowLocation(false);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the dialogs, the reload or the redraw ends here, so the caller
                // gets a single error code instead of an exception.
                SlpClient.m_EventLog.LogException(ex);
                errcode = SlpErrCode.SLPERR_SYSERR;
            }
            return errcode;
        }

        //**********************Event Handle*****************
        private void panelArea_Paint(object sender, PaintEventArgs e)
        {
            // Fills the panel with a vertical gradient, from the inactive caption colour at the
            // top to the light control colour at the bottom, sized to the panel's current width
            // and height.
            LinearGradientBrush linearGradBrush = new LinearGradientBrush(new Rectangle(0, 0, this.panelArea.Width, this.panelArea.Height),
                                                                      SystemColors.GradientInactiveCaption,
                                                                      SystemColors.ControlLightLight,
                                                                      LinearGradientMode.Vertical);

            e.Graphics.FillRectangle(linearGradBrush, 0, 0, this.panelArea.Width, this.panelArea.Height);
        }

        /// <summary>
        /// `m_bFirst` is true only while `PerformClick` runs, so the button's handler can tell a
        /// click forwarded from the panel from a direct button click; the same bracketing is
        /// repeated for each location below.
        /// </summary>
        private void panelMain_Click(object sender, EventArgs e)
        {
            m_bFirst = true;
            this.buttonMain.PerformClick();
            m_bFirst = false;
        }

        private void panelRight_Click(object sender, EventArgs e)
        {
            m_bFirst = true;
            this.buttonRight.PerformClick();
            m_bFirst = false;
        }

        private void panelLower_Click(object sender, EventArgs e)
        {
            m_bFirst = true;
            this.buttonLower.PerformClick();
            m_bFirst = false;
        }

        private void panelFunction_Click(object sender, System.EventArgs e)
        {
            m_bFirst = true;
            this.buttonFunction.PerformClick();
            m_bFirst = false;

        }

        private void panelSubTotal_Click(object sender, System.EventArgs e)
        {
            m_bFirst = true;
            this.buttonSubTotal.PerformClick();
            m_bFirst = false;
        }

        private void panelOperator_Click(object sender, System.EventArgs e)
        {
            m_bFirst = true;
            this.buttonOperator.PerformClick();
            m_bFirst = false;
        }

        private void panelSelfService_Click(object sender, System.EventArgs e)
        {
            m_bFirst = true;
            this.buttonSelfService.PerformClick();
            m_bFirst = false;
        }

        /// <summary>
        /// A double click on an empty area of the panel adds a key of the default size at the last
        /// mouse-down point; `CreateDefaultKey` does nothing while auto layout is checked.
        /// </summary>
        private void panelMain_DoubleClick(object sender, EventArgs e)
        {
            CreateDefaultKey(this.panelMain, this.arraylistMainKey, this.arraylistMainKeyCtrl);
        }

        private void panelRight_DoubleClick(object sender, EventArgs e)
        {
            CreateDefaultKey(this.panelRight, this.arraylistRightKey, this.arraylistRightKeyCtrl);
        }

        private void panelLower_DoubleClick(object sender, EventArgs e)
        {
            CreateDefaultKey(this.panelLower, this.arraylistLowerKey, this.arraylistLowerKeyCtrl);
        }

        private void panelFunction_DoubleClick(object sender, System.EventArgs e)
        {
            CreateDefaultKey(this.panelFunction, this.arraylistFunctionKey, this.arraylistFunctionKeyCtrl);
        }

        private void panelSubTotal_DoubleClick(object sender, System.EventArgs e)
        {
            CreateDefaultKey(this.panelSubTotal, this.arraylistSubtotalKey, this.arraylistSubtotalKeyCtrl);
        }

        private void panelOperator_DoubleClick(object sender, System.EventArgs e)
        {
            CreateDefaultKey(this.panelOperator, this.arraylistOperatorKey, this.arraylistOperatorKeyCtrl);
        }

        private void panelSelfService_DoubleClick(object sender, System.EventArgs e)
        {
            CreateDefaultKey(this.panelSelfService, this.arraylistSelfserviceKey, this.arraylistSelfserviceKeyCtrl);
        }

        /// <summary>
        /// Snaps the last mouse-down point to the nearest grid corner, gives the key the default
        /// size in grid cells clipped to the panel, then creates the key panel, its control and its
        /// data row, and makes the new key the only selected key of the location.
        /// </summary>
        private void CreateDefaultKey(Net4PresetLocationPanel pnls,
                                        ArrayList pnlKeyList,
                                        ArrayList pnlKeyListCtrl)
        {
            if (this.checkBoxAutoLayout.Checked)
            {
                return;
            }

            int new_x = this.ptMouseStart.X;
            int new_y = this.ptMouseStart.Y;
            int iGridW = pnls.m_nGridW;
            int iGridH = pnls.m_nGridH;

            //Determine key coordinates
            if (new_x % iGridW != 0)
            {
                // A remainder below half a cell rounds down and anything else rounds up; with a
                // grid of 20, x=47 becomes 40 and x=55 becomes 60, and with an odd grid of 21 the
                // half is 10, so a remainder of 10 rounds up. Grid sizes must be non-zero.
                if (new_x % iGridW < iGridW / 2)
                {
                    new_x = new_x - new_x % iGridW;
                }
                else
                {
                    new_x = new_x + (iGridW - new_x % iGridW);
                }
            }
            if (new_y % iGridH != 0)
            {
                if (new_y % iGridH < iGridH / 2)
                {
                    new_y = new_y - new_y % iGridH;
                }
                else
                {
                    new_y = new_y + (iGridH - new_y % iGridH);
                }
            }

            //Determine key size
            int new_width = this.m_nDefaultKeyWidth * iGridW;
            // Default width is `m_nDefaultKeyWidth` cells; if it runs past the right edge it is
            // cut to the remaining space and trimmed to whole cells. With grid 20, 4 cells and
            // panel width 290, x=220 gives 80, which is cut to 70 and trimmed to 60; x=300,
            // rounded up from 295, gives -10, which trims to 0.
            if ((new_x + new_width) > pnls.Width)
            {
                new_width = pnls.Width - new_x;
                if (new_width % iGridW != 0)
                {
                    new_width = new_width - new_width % iGridW;
                }
            }

            // Height follows the same rule against the bottom edge, using `m_nDefaultKeyHeiht`
            // cells and the vertical grid size.
            int new_heigth = this.m_nDefaultKeyHeiht * iGridH;
            if ((new_heigth + new_y) > pnls.Height)
            {
                new_heigth = pnls.Height - new_y;
                if (new_heigth % iGridH != 0)
                {
                    new_heigth = new_heigth - new_heigth % iGridH;
                }
            }
            //Create key
            Net4PresetKeyPanel pnlKey = new Net4PresetKeyPanel();
            // The key panel shares the editor's client, image list and key table, and starts with
            // the editor's default colours and keyboard type; `BringToFront` keeps it drawn above
            // the keys already in the location.
            pnlKey.m_SlpClient = this.m_SlpClient;
            pnlKey.m_aImgList = this.m_aImgList;
            pnlKey.m_table = this.m_tablePresetKey;
            pnlKey.Parent = pnls;
            pnlKey.Top = new_y;
            pnlKey.Left = new_x;
            pnlKey.Width = new_width;
            pnlKey.Height = new_heigth;
            pnlKey.m_nBackColor = this.m_nDefaultBackColor;
            pnlKey.m_nTextColor = this.m_nDefaultTextColor;
            pnlKey.m_nKeyboardType = this.m_nKeyboardType;
            pnlKey.BackColor = SystemColors.Control;
            pnlKey.DoubleClick += new EventHandler(pnl_DoubleClick);
            pnlKey.Click += new EventHandler(pnl_Click);
            pnlKey.MouseDown += new MouseEventHandler(pnl_MouseDown);
            pnlKey.MouseUp += new MouseEventHandler(pnl_MouseUp);
            pnlKey.SizeChanged += new EventHandler(pnl_SizeChanged);
            pnlKey.BringToFront();

            //Create Key control
            Net4PresetKeyControl ctrl = new Net4PresetKeyControl(pnlKey);
            // `SetKeyProperty` fills the control's location fields from the panel, and
            // `CreateNewRow` uses its parent panel, group and page values to add the data row to
            // this location's key list.
            ctrl.m_table = this.m_tablePresetKey;
            this.SetKeyProperty(ctrl, pnls);
            this.CreateNewRow(ctrl, pnlKey, ctrl.m_nParentPanel, ctrl.m_nGroupNo, ctrl.m_nPageNo, pnlKeyList, iGridW, iGridH);
            // Handles are hidden on every existing key of this location before the new key shows
            // its own, so only the new key appears selected; it also becomes the editor's current
            // selection.
            foreach (Net4PresetKeyControl _ctrl in pnlKeyListCtrl)
            {
                _ctrl.SetHidehandles();
            }
            ctrl.SetShowHandles();
            this.m_SelectKeyId = ctrl.m_nKeyId;
            this.m_SelectRow = ctrl.m_DataRowKey;
            this.m_SelectParentPnl = ctrl.m_nParentPanel;
            this.m_nSelectKeyNo = ctrl.m_nKeyNo;
            this.m_SelectCtrl = pnlKey;

            // The control is added to the list only after the hide loop, so that loop never
            // touches the new key.
            pnlKeyListCtrl.Add(ctrl);

            pnls.Refresh();
            this.m_bModified = true;
        }

        /// <summary>
        /// Opens the key list dialog on the current location's rows, with the pixel size of the
        /// location's client area; the active flags are tested in order and each one that is true
        /// overwrites the size.
        /// </summary>
        private void buttonKeyList_Click(object sender, EventArgs e)
        {
            using (Net4PresetKeyList dlg = new Net4PresetKeyList())
            {
                dlg.m_tablePresetKey = this.m_tablePresetKey;
                dlg.m_aKeyList = GetRowList();
                dlg.m_nKeyboardType = this.m_nKeyboardType;
                dlg.m_SlpClient = this.m_SlpClient;
                dlg.m_bIsAutoLayoutFlag = this.checkBoxAutoLayout.Checked;
                if (this.m_bMainActive)
                {
                    dlg.m_nLocationWidth = this.panelMain.ClientSize.Width;
                    dlg.m_nLocationHeight = this.panelMain.ClientSize.Height;
                }
                if (this.m_bRightActive)
                {
                    dlg.m_nLocationWidth = this.panelRight.ClientSize.Width;
                    dlg.m_nLocationHeight = this.panelRight.ClientSize.Height;
                }
                if (this.m_bLowerActive)
                {
                    dlg.m_nLocationWidth = this.panelLower.ClientSize.Width;
                    dlg.m_nLocationHeight = this.panelLower.ClientSize.Height;
                }
                if (this.m_bFunctionActive)
                {
                    dlg.m_nLocationWidth = this.panelFunction.ClientSize.Width;
                    dlg.m_nLocationHeight = this.panelFunction.ClientSize.Height;
                }
                if (this.m_bSubTotalActive)
                {
                    dlg.m_nLocationWidth = this.panelSubTotal.ClientSize.Width;
                    dlg.m_nLocationHeight = this.panelSubTotal.ClientSize.Height;
                }
                if (this.m_bOperatorActive)
                {
                    dlg.m_nLocationWidth = this.panelOperator.ClientSize.Width;
                    dlg.m_nLocationHeight = this.panelOperator.ClientSize.Height;
                }
                if (this.m_bSelfServiceActive)
                {
                    dlg.m_nLocationWidth = this.panelSelfService.ClientSize.Width;
                    dlg.m_nLocationHeight = this.panelSelfService.ClientSize.Height;
                }
                if (this.m_bSelfServicePluActive)
                {
                    dlg.m_nLocationWidth = this.panelSelfServicePlu.ClientSize.Width;
                    dlg.m_nLocationHeight = this.panelSelfServicePlu.ClientSize.Height;
                }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Rows the dialog marked for deletion are taken out of `m_KeyRows` and
                    // deleted, last to first; by `DataRow` rules, a row added since the last
                    // accept is removed outright and any other row is marked Deleted.
                    if (dlg.m_aDeleteRows != null && dlg.m_aDeleteRows.Count > 0)
                    {
                        for (int i = dlg.m_aDeleteRows.Count - 1; i >= 0; i--)
                        {
                            DataRow delRow = (DataRow)dlg.m_aDeleteRows[i];
                            this.m_KeyRows.Remove(delRow);
                            delRow.Delete();
                        }
                    }

                    // Only the active location is rebuilt from its key rows, and the last argument
                    // is the inverse of that location's auto-layout flag.
                    if (this.m_bMainActive)
                    {
                        RefreshSinglePanel(this.arraylistMainKey, this.arraylistMainKeyCtrl, this.panelMain,
                                            !(this.m_dicAutoLayoutFlag[Net4PresetLocNo.Main]));
                    }
                    if (this.m_bRightActive)
                    {
                        RefreshSinglePanel(this.arraylistRightKey, this.arraylistRightKeyCtrl, this.panelRight,
                                            !(this.m_dicAutoLayoutFlag[Net4PresetLocNo.Right]));
                    }
                    if (this.m_bLowerActive)
                    {
                        RefreshSinglePanel(this.arraylistLowerKey, this.arraylistLowerKeyCtrl, this.panelLower,
                                            !(this.m_dicAutoLayoutFlag[Net4PresetLocNo.Lower]));
                    }
                    if (this.m_bFunctionActive)
                    {
                        RefreshSinglePanel(this.arraylistFunctionKey, this.arraylistFunctionKeyCtrl, this.panelFunction,
                                            !(this.m_dicAutoLayoutFlag[Net4PresetLocNo.Function]));
                    }
                    if (this.m_bSubTotalActive)
                    {
                        RefreshSinglePanel(this.arraylistSubtotalKey, this.arraylistSubtotalKeyCtrl, this.panelSubTotal,
                                            !(this.m_dicAutoLayoutFlag[Net4PresetLocNo.Subtotal]));
                    }
                    if (this.m_bOperatorActive)
                    {
                        RefreshSinglePanel(this.arraylistOperatorKey, this.arraylistOperatorKeyCtrl, this.panelOperator,
                                            !(this.m_dicAutoLayoutFlag[Net4PresetLocNo.Operator]));
                    }
                    if(this.m_bSelfServiceActive)
                    {
                        RefreshSinglePanel(this.arraylistSelfserviceKey, this.arraylistSelfserviceKeyCtrl, this.panelSelfService,
                                            !(this.m_dicAutoLayoutFlag[Net4PresetLocNo.Selfservice]));
                    }

                    if (this.m_bSelfServicePluActive)
                    {
                        RefreshSinglePanel(this.arraylistSelfservicePluKey, this.arraylistSelfservicePluKeyCtrl, this.panelSelfServicePlu,
                                            !(this.m_dicAutoLayoutFlag[Net4PresetLocNo.SelfservicePlu]));
                    }
                    if (this.m_bSelfServiceSearchActive)
                    {
                        RefreshSinglePanel(this.arraylistSelfserviceSearchKey, this.arraylistSelfserviceSearchKeyCtrl, this.panelSelfServiceSearch,
                                            !(this.m_dicAutoLayoutFlag[Net4PresetLocNo.SelfserviceSearch]));
                    }
                    this.m_bModified = true;
                }
            }
        }

        /// <summary>
        /// Returns the key row list of the first location whose active flag is set, testing them in
        /// the order below, or null when none is active.
        /// </summary>
        private ArrayList GetRowList()
        {
            if (this.m_bMainActive)
            {
                return this.arraylistMainKey;
            }
            else if (this.m_bRightActive)
            {
                return this.arraylistRightKey;
            }
            else if (this.m_bLowerActive)
            {
                return this.arraylistLowerKey;
            }
            else if (this.m_bFunctionActive)
            {
                return this.arraylistFunctionKey;
            }
            else if (this.m_bSubTotalActive)
            {
                return this.arraylistSubtotalKey;
            }
            else if (this.m_bOperatorActive)
            {
                return this.arraylistOperatorKey;
            }
            else if (this.m_bSelfServiceActive)
            {
                return this.arraylistSelfserviceKey;
            }
            else if (m_bSelfServicePluActive)
            {
                return this.arraylistSelfservicePluKey;
            }
            else if (this.m_bSelfServiceSearchActive)
            {
                return this.arraylistSelfserviceSearchKey;
            }

            return null;
        }

        /// <summary>
        /// The result is OK only when the preset was saved and nothing changed afterwards; any
        /// other state starts as Cancel and may trigger the save prompt.
        /// </summary>
        private void EditNet4Preset_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.m_bSaved && !this.m_bModified)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }

            // `m_bIsClosing` makes the prompt and the user-setting update run only once, even if
            // the closing event is raised again; the result above is still recomputed on every
            // call.
            if (this.m_bIsClosing)
            {
                return;
            }

            m_bIsClosing = true;

            if (this.m_bModified && this.DialogResult == DialogResult.Cancel)
            {
                // Answering Yes stores the trimmed name and the auto-layout flags and turns the
                // result into OK; answering No leaves Cancel.
                if (MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    //when change the Preset Name, Save the presetName to the table
                    this.m_tablePreset.SetValue(this.m_rowPreset, (int)Net4PresetCol.Name, this.textBoxName.Text.Trim());
                    SaveIsAutoLayout();
                    this.DialogResult = DialogResult.OK;
                }
            }
            // Runs only when the selected location differs from the one held when the editor
            // opened, whatever the answer to the save prompt.
            if (m_nFirstSelectLocation != (int)m_nSelectLocation)
            {
                /*
                 * If Layout option (Edit Net4Presets:Select Location→Layout) is changed on this screen.
                 * And after press OK/Edit Complete button,Set the Layout option to the current or dealer user setting
                 * Db table name: SETUP_USERS
                 */
                object ouser;
                // The user setup is fetched with the flag set to true, which is paired with the
                // `LockSetupObject(false)` call after the put; on failure an error is shown and
                // the method returns without putting or unlocking.
                SlpErrCode errCode = this.m_SlpClient.GetSetupObject(SlpSetupType.SETUP_USERS, true, out ouser);
                if (errCode != SlpErrCode.SLPERR_OK)
                {
                    ClientUtils.ShowErrorMessage(errCode);
                    return;
                }

                SlpUsers users = (SlpUsers)ouser;
                for (int i = 0; i < ((ArrayList)users.m_aUserDefs).Count; i++)
                {
                    SlpUser user = (SlpUser)((ArrayList)users.m_aUserDefs)[i];

                    // Only the entry whose name matches the current user's settings is updated;
                    // when those settings are null no entry changes, but the list is still written
                    // back.
                    if (this.m_SlpClient.m_UserSettings != null && user.m_sName == this.m_SlpClient.m_UserSettings.m_sName)
                    {
                        user.m_nNet4PresetLocation = (int)m_nSelectLocation;
                    }
                }

                this.m_SlpClient.PutSetupObject(SlpSetupType.SETUP_USERS, users, true);
                m_SlpClient.LockSetupObject(SlpSetupType.SETUP_USERS, false);
            }
        }

        /// <summary>
        /// Any earlier copied row is dropped first, so copying with nothing selected leaves the
        /// clipboard empty.
        /// </summary>
        private void menu_Copy_Click(object sender, EventArgs e)
        {
            if (this.m_rowCopy != null)
            {
                this.m_rowCopy = null;
            }

            if (this.m_SelectCtrl == null || this.m_SelectRow == null)
            {
                return;
            }

            // `NewRow` makes a detached row with the key table's schema; it is never added to the
            // table, so it holds the values without adding a key.
            this.m_rowCopy = this.m_SelectCtrl.m_DataRow.Table.NewRow();
            this.m_tablePresetKey.CopyRowValues(this.m_rowCopy, this.m_SelectCtrl.m_DataRow);
        }

        private void menu_Cut_Click(object sender, EventArgs e)
        {
            if (this.m_rowCopy != null)
            {
                this.m_rowCopy = null;
            }

            if (this.m_SelectCtrl == null || this.m_SelectRow == null)
            {
                return;
            }

            // The values are copied out before `DeleteKey(false)` removes the selected key, then
            // the selection is cleared and the preset is marked modified.
            this.m_rowCopy = this.m_SelectCtrl.m_DataRow.Table.NewRow();
            this.m_tablePresetKey.CopyRowValues(this.m_rowCopy, this.m_SelectCtrl.m_DataRow);

            DeleteKey(false);

            this.m_SelectRow = null;
            this.m_SelectParentPnl = 0;

            this.m_bModified = true;
        }

        private void menu_Paste_Click(object sender, EventArgs e)
        {
            // Paste is ignored while the name box has focus, and when there is nothing copied.
            if (this.textBoxName.Focused)
            {
                return;
            }

            if (this.m_rowCopy == null)
            {
                return;
            }

            //Select the control through mouse
            int new_X = this.ptMouseStart.X;
            int new_Y = this.ptMouseStart.Y;

            if (this.m_bMainActive)
            {
                CreateCopyRow(new_X, new_Y, this.arraylistMainKey, this.arraylistMainKeyCtrl,
                              this.panelMain, (int)Net4PresetLocNo.Main);
            }
            if (this.m_bRightActive)
            {
                CreateCopyRow(new_X, new_Y, this.arraylistRightKey, this.arraylistRightKeyCtrl,
                              this.panelRight, (int)Net4PresetLocNo.Right);
            }
            if (this.m_bLowerActive)
            {
                CreateCopyRow(new_X, new_Y, this.arraylistLowerKey, this.arraylistLowerKeyCtrl,
                              this.panelLower, (int)Net4PresetLocNo.Lower);
            }
            if (this.m_bFunctionActive)
            {
                CreateCopyRow(new_X, new_Y, this.arraylistFunctionKey, this.arraylistFunctionKeyCtrl,
                              this.panelFunction, (int)Net4PresetLocNo.Function);
            }
            if (this.m_bSubTotalActive)
            {
                CreateCopyRow(new_X, new_Y, this.arraylistSubtotalKey, this.arraylistSubtotalKeyCtrl,
                              this.panelSubTotal, (int)Net4PresetLocNo.Subtotal);
            }
            if (this.m_bOperatorActive)
            {
                CreateCopyRow(new_X, new_Y, this.arraylistOperatorKey, this.arraylistOperatorKeyCtrl,
                              this.panelOperator, (int)Net4PresetLocNo.Operator);
            }
            if(this.m_bSelfServiceActive)
            {
                CreateCopyRow(new_X, new_Y, this.arraylistSelfserviceKey, this.arraylistSelfserviceKeyCtrl,
                              this.panelSelfService, (int)Net4PresetLocNo.Selfservice);
            }

            if (this.m_bSelfServicePluActive)
            {
                CreateCopyRow(new_X, new_Y, this.arraylistSelfservicePluKey, this.arraylistSelfservicePluKeyCtrl,
                              this.panelSelfServicePlu, (int)Net4PresetLocNo.SelfservicePlu);
            }
            if (this.m_bSelfServiceSearchActive)
            {
                CreateCopyRow(new_X, new_Y, this.arraylistSelfserviceSearchKey, this.arraylistSelfserviceSearchKeyCtrl,
                              this.panelSelfServiceSearch, (int)Net4PresetLocNo.SelfserviceSearch);
            }

            // For keyboard types 4 to 11, a pasted key whose type is `CONST_BACKGROUND_KEYTYPE` is
            // sent to the back so the other keys stay drawn on top of it.
            if (this.m_nKeyboardType >= 4 && this.m_nKeyboardType <= 11 && this.m_SelectCtrl.m_nKeyType == CONST_BACKGROUND_KEYTYPE)
            {
                this.m_SelectCtrl.SendToBack();
            }
        }

        private void MenuPaste_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // Paste is enabled only when a key has been copied and auto layout is off, and is
            // re-checked each time the menu opens.
            if (this.m_rowCopy == null || this.checkBoxAutoLayout.Checked)
            {
                this.menu_Paste.Enabled = false;
            }
            else
            {
                this.menu_Paste.Enabled = true;
            }

            ShowShadow();
        }

        /// <summary>
        /// Creates a key from `m_rowCopy` at a grid position: the point is encoded as a key number
        /// and decoded back into cell counts by `GetKeyNo`, and these are multiplied by the grid
        /// size to give the pixel position.
        /// </summary>
        private void CreateCopyRow(int _x, int _y,
                                    ArrayList dtkeyList, ArrayList ctrlList, Net4PresetLocationPanel pnls, int nLocation)
        {
            int keyNo = CreateKeyNo(_x, _y, pnls.m_nGridW, pnls.m_nGridH);

            // The new row takes all of the copied values, then gets a new key id and the current
            // group, page, parent panel, key number and names, so it does not share identity with
            // the source key.
            DataRow row = this.m_datatablePresetKey.NewRow();
            int nKeyId = GetNextKeyId();
            this.m_tablePresetKey.CopyRowValues(row, this.m_rowCopy);

           
            // Requires a focused group item and a selected page. The group number is parsed from
            // the focused item's text, and the page number is looked up in the location's page id
            // list, indexed first by the focused item and then by the selected page; for an
            // unknown location it stays 0.
            int iCurGroupNo = int.Parse(((ListView)listViewGroup).FocusedItem.Text);
            int iCurPageNo = 0;
            switch (nLocation)
            {
                case (int)Net4PresetLocNo.Main:
                    iCurPageNo = Convert.ToInt32((((ArrayList)this.m_aPageIdList_Main[((ListView)listViewGroup).FocusedItem.Index])[((ListBox)listBoxPage).SelectedIndex]));
                    break;
                case (int)Net4PresetLocNo.Right:
                    iCurPageNo = Convert.ToInt32((((ArrayList)this.m_aPageIdList_Right[((ListView)listViewGroup).FocusedItem.Index])[((ListBox)listBoxPage).SelectedIndex]));
                    break;
                case (int)Net4PresetLocNo.Lower:
                    iCurPageNo = Convert.ToInt32((((ArrayList)this.m_aPageIdList_Lower[((ListView)listViewGroup).FocusedItem.Index])[((ListBox)listBoxPage).SelectedIndex]));
                    break;
                case (int)Net4PresetLocNo.Function:
                    iCurPageNo = Convert.ToInt32((((ArrayList)this.m_aPageIdList_Function[((ListView)listViewGroup).FocusedItem.Index])[((ListBox)listBoxPage).SelectedIndex]));
                    break;
                case (int)Net4PresetLocNo.Subtotal:
                    iCurPageNo = Convert.ToInt32((((ArrayList)this.m_aPageIdList_SubTotal[((ListView)listViewGroup).FocusedItem.Index])[((ListBox)listBoxPage).SelectedIndex]));
                    break;
                case (int)Net4PresetLocNo.Operator:
                    iCurPageNo = Convert.ToInt32((((ArrayList)this.m_aPageIdList_Operator[((ListView)listViewGroup).FocusedItem.Index])[((ListBox)listBoxPage).SelectedIndex]));
                    break;
                case (int)Net4PresetLocNo.Selfservice:
                    iCurPageNo = Convert.ToInt32((((ArrayList)this.m_aPageIdList_SelfService[((ListView)listViewGroup).FocusedItem.Index])[((ListBox)listBoxPage).SelectedIndex]));
                    break;
                case (int)Net4PresetLocNo.SelfservicePlu:
                    iCurPageNo = Convert.ToInt32((((ArrayList)this.m_aPageIdList_SelfServicePlu[((ListView)listViewGroup).FocusedItem.Index])[((ListBox)listBoxPage).SelectedIndex]));
                    break;
                case (int)Net4PresetLocNo.SelfserviceSearch:
                    iCurPageNo = Convert.ToInt32((((ArrayList)this.m_aPageIdList_SelfServiceSearch[((ListView)listViewGroup).FocusedItem.Index])[((ListBox)listBoxPage).SelectedIndex]));
                    break;
                default:
                    break;
            }

            this.m_tablePresetKey.SetValue(row, (int)PRESET_KEYBOARD_COL.KEY_ID, nKeyId);
            this.m_tablePresetKey.SetValue(row, (int)PRESET_KEYBOARD_COL.GROUP_NO, iCurGroupNo);
            this.m_tablePresetKey.SetValue(row, (int)PRESET_KEYBOARD_COL.PAGE_NO, iCurPageNo);
            this.m_tablePresetKey.SetValue(row, (int)PRESET_KEYBOARD_COL.PARENT_PANEL, nLocation);
            this.m_tablePresetKey.SetValue(row, (int)PRESET_KEYBOARD_COL.KEY_NO, keyNo);
            this.m_tablePresetKey.SetValue(row, (int)PRESET_KEYBOARD_COL.GROUP_NAME, ((ListView)listViewGroup).FocusedItem.SubItems[1].Text);
            this.m_tablePresetKey.SetValue(row, (int)PRESET_KEYBOARD_COL.PAGE_NAME, listBoxPage.SelectedItem.ToString());

            // The row goes into the location's list and `m_KeyRows`, the list is re-sorted with
            // `DbRowComparer2`, and then the row is added to the data table.
            dtkeyList.Add(row);
            this.m_KeyRows.Add(row);
            dtkeyList.Sort(new ScaleDb.DbRowComparer2(this.m_tablePresetKey));

            this.m_datatablePresetKey.Rows.Add(row);
            this.m_SelectRow = row;
            this.m_bModified = true;

            int iNoX = 1;
            int iNoY = 1;
            GetKeyNo(keyNo, out iNoX, out iNoY);
            iNoX *= pnls.m_nGridW;
            iNoY *= pnls.m_nGridH;
            //same size as copyrow
            int iKeyWidth = this.m_tablePresetKey.GetNumericValue(this.m_rowCopy, (int)PRESET_KEYBOARD_COL.XSIZE) * pnls.m_nGridW;
            int iKeyHeight = this.m_tablePresetKey.GetNumericValue(this.m_rowCopy, (int)PRESET_KEYBOARD_COL.YSIZE) * pnls.m_nGridH;
            if ((iKeyWidth + iNoX) > pnls.Width)
            {
                iKeyWidth = pnls.Width - iNoX;
                if (iKeyWidth % pnls.m_nGridW != 0)
                    iKeyWidth = iKeyWidth - iKeyWidth % pnls.m_nGridW;
            }
            if ((iKeyHeight + iNoY) > pnls.Height)
            {
                iKeyHeight = pnls.Height - iNoY;
                if (iKeyHeight % pnls.m_nGridH != 0)
                    iKeyHeight = iKeyHeight - iKeyHeight % pnls.m_nGridH;
            }


            int ix = iKeyWidth / pnls.m_nGridW;
            int iy = iKeyHeight / pnls.m_nGridH;
            this.m_tablePresetKey.SetValue(row, (int)PRESET_KEYBOARD_COL.XSIZE, ix);
            this.m_tablePresetKey.SetValue(row, (int)PRESET_KEYBOARD_COL.YSIZE, iy);

            Net4PresetKeyPanel pnlKey = new Net4PresetKeyPanel();
            pnlKey.m_SlpClient = this.m_SlpClient;
            pnlKey.m_aImgList = this.m_aImgList;
            pnlKey.m_table = this.m_tablePresetKey;
            pnlKey.Parent = pnls;
            pnlKey.Top = iNoY;
            pnlKey.Left = iNoX;
            pnlKey.Width = iKeyWidth;
            pnlKey.Height = iKeyHeight;
            // Colours are stored in the row as hexadecimal strings, so they are parsed in base 16.
            pnlKey.m_nBackColor = Convert.ToInt32(this.m_tablePresetKey.GetStringValue(this.m_rowCopy, (int)PRESET_KEYBOARD_COL.BACKCOLOR), 16);
            pnlKey.m_nTextColor = Convert.ToInt32(this.m_tablePresetKey.GetStringValue(this.m_rowCopy, (int)PRESET_KEYBOARD_COL.TEXTCOLOR), 16);
            pnlKey.m_nKeyboardType = this.m_nKeyboardType;
            pnlKey.BackColor = SystemColors.Control;
            pnlKey.m_bIsFirstFlag = false;
            // Looks up the copied key's function type in the key type list: the description type
            // becomes 0 if a matching entry is button style and stays 1 otherwise, and the name
            // stays empty if nothing matches; if several entries match, the last one wins.
            int iTypeID = this.m_tablePresetKey.GetNumericValue(this.m_rowCopy, (int)PRESET_KEYBOARD_COL.FUNC_TYPE);
            int iDescTypeID = 1;
            string strkeyTypeName = "";
            foreach (SlpField _fl in this.m_aKeyTypeList.m_aFields)
            {
                if (_fl.m_nId == iTypeID)
                {
                    if (_fl.m_bIsButtonStyle)
                    {
                        iDescTypeID = 0;
                    }
                    strkeyTypeName = _fl.m_sName;
                }
            }
            pnlKey.m_nDescType = iDescTypeID;
            pnlKey.m_sTypeName = strkeyTypeName;

            pnlKey.DoubleClick += new EventHandler(pnl_DoubleClick);
            pnlKey.Click += new EventHandler(pnl_Click);
            pnlKey.MouseDown += new MouseEventHandler(pnl_MouseDown);
            pnlKey.SizeChanged += new EventHandler(pnl_SizeChanged);
            // Pasted keys get the copy/cut context menu, and their control events are routed to
            // `OnClick`.
            pnlKey.ContextMenuStrip = this.MenuCopyCut;
            pnlKey.BringToFront();

            Net4PresetKeyControl ctrl = new Net4PresetKeyControl(pnlKey);
            ctrl.Net4PresetEvent += new Net4PresetEventDelegte(this.OnClick);
            ctrl.m_table = this.m_tablePresetKey;
            ctrl.m_DataRowKey = row;
            this.SetKeyProperty(ctrl, pnls);

            // As in `CreateDefaultKey`, only the pasted key shows handles, and the selection
            // fields are pointed at it; `m_SelectRow` was already set when the row was added.
            foreach (Net4PresetKeyControl _ctrl in ctrlList)
            {
                _ctrl.SetHidehandles();
            }
            ctrl.SetShowHandles();
            ctrl.m_DataRowKey = row;
            ctrl.m_nKeyId = this.m_tablePresetKey.GetNumericValue(row, (int)PRESET_KEYBOARD_COL.KEY_ID);
            pnlKey.m_DataRow = row;
            this.m_SelectKeyId = ctrl.m_nKeyId;
            this.m_SelectParentPnl = ctrl.m_nParentPanel;
            this.m_nSelectKeyNo = ctrl.m_nKeyNo;
            this.m_SelectCtrl = pnlKey;
            ctrlList.Add(ctrl);

            pnls.Refresh();
        }
        //**********************SelfServicePlu key operation ***********
        private void panelSelfServicePlu_DoubleClick(object sender, EventArgs e)
        {
            // The SelfServicePlu location gets its own set of handlers, each passing that
            // location's panel, lists, active flag and grid dot sizes to the shared routines.
            CreateDefaultKey(this.panelSelfServicePlu, this.arraylistSelfservicePluKey, this.arraylistSelfservicePluKeyCtrl);
        }

        private void panelSelfServicePlu_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click on this location while it is inactive removes the context menu so that
            // no paste menu appears; any other press attaches the paste menu before
            // `DrawMouseDown` handles it.
            if (e.Button == MouseButtons.Right && !this.m_bSelfServicePluActive)
            {
                this.panelSelfServicePlu.ContextMenuStrip = null;
            }
            else
            {
                this.panelSelfServicePlu.ContextMenuStrip = this.MenuPaste;
            }
            DrawMouseDown(e);
        }

        private void panelSelfServicePlu_MouseMove(object sender, MouseEventArgs e)
        {
            DrawMouseMove(this.panelSelfServicePlu, this.m_bSelfServicePluActive, this.arraylistSelfservicePluKey, e);
        }

        private void panelSelfServicePlu_MouseUp(object sender, MouseEventArgs e)
        {
            DrawMouseUp(this.panelSelfServicePlu, this.m_bSelfServicePluActive, this.arraylistSelfservicePluKey,
                    this.arraylistSelfservicePluKeyCtrl, e, this.m_nGridDotsSelfServicePluW, this.m_nGridDotsSelfServicePluH);
        }

        private void panelSelfServicePlu_Paint(object sender, PaintEventArgs e)
        {
            // Draws the grid with this location's own dot spacing.
            DrawPanelGrid((Panel)sender, this.m_nGridDotsSelfServicePluW, this.m_nGridDotsSelfServicePluH, e);
        }

        private void checkBoxDisGrid_CheckedChanged(object sender, EventArgs e)
        {
            // The same grid visibility is copied to all nine location panels, and refreshing
            // `panelArea` invalidates it along with its child panels so they repaint.
            this.panelMain.m_bShowGrid = this.checkBoxDisGrid.Checked;
            this.panelRight.m_bShowGrid = this.checkBoxDisGrid.Checked;
            this.panelLower.m_bShowGrid = this.checkBoxDisGrid.Checked;
            this.panelFunction.m_bShowGrid = this.checkBoxDisGrid.Checked;
            this.panelSubTotal.m_bShowGrid = this.checkBoxDisGrid.Checked;
            this.panelOperator.m_bShowGrid = this.checkBoxDisGrid.Checked;
            this.panelSelfService.m_bShowGrid = this.checkBoxDisGrid.Checked;
            this.panelSelfServicePlu.m_bShowGrid = this.checkBoxDisGrid.Checked;
            this.panelSelfServiceSearch.m_bShowGrid = this.checkBoxDisGrid.Checked;
            this.panelArea.Refresh();
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            // Marks the preset modified only when the trimmed text differs from the stored name;
            // changing the name back later does not clear the flag.
            if (this.textBoxName.Text.Trim() != this.m_tablePreset.GetStringValue(this.m_rowPreset, (int)Net4PresetCol.Name))
            {
                m_bModified = true;
            }
        }

        private void panelSelfServicePlu_Click(object sender, EventArgs e)
        {
            // Unlike the other locations, this one calls the button's handler directly instead of
            // using `PerformClick`, bracketed by `m_bFirst` in the same way.
            m_bFirst = true;
            this.buttonSelfServicePlu_Click(this.buttonSelfServicePlu, e);
            m_bFirst = false;
        }
    }
}
