/*
 * Keeps data tied to the PLU being edited in this form in step with that edit. SaveUni10Image
 * adds, replaces or deletes a row in the Uni10 image table and the matching local image file.
 * DoAutomatedPresetKey walks every preset configuration marked for auto layout and adds, retitles
 * or removes this PLU's keys. It keeps the changed key tables in m_dicPresetKeyDataTableList and
 * the touched keyboard/location pairs in m_ModifiedPresetInfoList. CheckDoAutomatedPresetKey
 * compares m_ChangeBeforeDataRow with m_dataRow to decide whether that pass is needed, and
 * GetLabelWidth loads label formats lazily through GetLabelFormatList under the
 * m_bIsGetLabelFormat flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Linq;

using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Microsoft.VisualBasic;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// PLUデータの編集
    /// </summary>
    public partial class EditPlu : System.Windows.Forms.Form
    {
        #region PresetKey / Rewriting


        /// <summary>
        /// SaveUni10Image：Uni10管理用Table更新
        /// </summary>
        /// <param name="nImageNo">ImageNo</param>
        /// <returns>成功:SlpErrCode.ERR_NONE</returns>
        private SlpErrCode SaveUni10Image(long nImageNo)
        {
            // Nothing is done, and ERR_NONE is returned, unless IsCPSWHO is set and picImage.Tag
            // holds a pending change: either the literal "Delete" or the path of the chosen image
            // file.
            SlpErrCode nRes = SlpErrCode.ERR_NONE;
            if (SlpUtils.IsCPSWHO == false || this.picImage.Tag == null)
                return nRes;

            // The whole Uni10 image table is loaded; an error from Get is handed straight back to
            // the caller.
            SlpDbTable x_table = m_SlpClient.GetTable(SlpDataTableId.ID_SCALE_UNI10_IMAGE);
            DataTable x_dataTable = null;
            nRes = x_table.Get(out x_dataTable);
            if (nRes != SlpErrCode.ERR_NONE)
                return nRes;

            // nImageNo is a long, so it can be formatted directly into the filter expression.
            DataRow[] dataRows = x_dataTable.Select(string.Format("ImageNo = {0}", nImageNo));
            if (this.picImage.Tag.ToString() == "Delete")
            {
                // Deleting is a no-op when no row has this ImageNo; the deletion is logged for the
                // range nImageNo to nImageNo before the row is removed.
                if (dataRows.Length > 0)
                {
                    m_SlpClient.LogDeletion(x_table, nImageNo, nImageNo);
                    nRes = x_table.Delete(nImageNo);

                    // The local image file is removed only after the table delete succeeded, so a
                    // failed delete leaves both row and file in place.
                    if (nRes == SlpErrCode.ERR_NONE)
                    {
                        ClientUtils.DeleteUni10Image(nImageNo);
                    }
                }
            }
            else
            {
                string uri = this.picImage.Tag.ToString();

                // GetExtension returns the extension with its dot, so Substring(1) drops it; for
                // "C:\img\a.png" ext is "png".
                string ext = Path.GetExtension(uri).Substring(1);      //拡張子

                DataRow dataRow = x_dataTable.NewRow();
                x_table.SetDefaults(dataRow, nImageNo);
                // Column 1 gets "ImageNo:FileName"; image 12 with path "C:\img\a.png" gives
                // "12:a.png".
                x_table.SetValue(dataRow, 1, string.Format("{0}:{1}", nImageNo.ToString(), Path.GetFileName(uri)));
                x_table.SetValue(dataRow, 3, ext);            //ImageExtension
                // Column 4 holds thumbnail data built from the image file itself.
                x_table.SetValue(dataRow, 4, SlpUtils.CreateThumbnailDataUni10(uri));

                // An existing row with this ImageNo is reconciled with the new values through
                // CopyRowValues and logged as an update, so the table never gets a second row for
                // the same ImageNo.
                if (dataRows.Length > 0)
                {
                    x_table.CopyRowValues(dataRows[0], dataRow);
                    m_SlpClient.LogUpdate(x_table, nImageNo);
                }
                else
                {
                    x_dataTable.Rows.Add(dataRow);
                    m_SlpClient.LogAddition(x_table, nImageNo);
                }
                // The image bytes are copied out only after the table update succeeded.
                nRes = x_table.Update(x_dataTable);
                if (nRes == SlpErrCode.ERR_NONE)
                {
                    // The file is read into the stream's own buffer, which is then passed with the
                    // extension to SaveUni10Image.
                    MemoryStream ms = new MemoryStream();

                    using (FileStream fs = File.OpenRead(uri))
                    {
                        ms.SetLength(fs.Length);
                        fs.Read(ms.GetBuffer(), 0, (int)fs.Length);
                        ms.Flush();
                    }

                    ClientUtils.SaveUni10Image(ms.GetBuffer(), nImageNo, ext);
                }
            }
            return nRes;
        }
        #endregion

        #region Default Preset Key Information

        /// <summary>
        /// DoAutomatedPresetKey
        /// </summary>
        public SlpErrCode DoAutomatedPresetKey(long nPluNo)
        {
            // ERR_NONE is also the result when no configuration is marked for auto layout or every
            // one is skipped.
            SlpErrCode nRes = SlpErrCode.ERR_NONE;
            DataTable dataTable = null;
            DataTable dataTablePresetKey = null;
            DataTable dataTableDefLayout = null;

            // Without the preset configuration table there is nothing to lay out, reported as
            // ERR_NO_EDIT_FILE.
            this.m_tablePresetConfig.Get(out dataTable);
            if (dataTable == null)
            {
                return SlpErrCode.ERR_NO_EDIT_FILE;
            }

            // Sorting by KeyboardNo then KeyAreaType makes keyboards be handled in ascending
            // order.
            DataRow[] rows = dataTable.Select("IsAutoLayout = 1", "KeyboardNo, KeyAreaType");

            if (rows.Length == 0)
            {
                return nRes;
            }

            // Item code type and group number come from the row as now edited; type 0 means keys
            // are added or refreshed, any other type means this PLU's keys in its group are
            // removed.
            int nOrgItemCodeType = this.m_tablePlus.GetNumericValue(this.m_dataRow, 68);
            int nOrgGroupNo = this.m_tablePlus.GetNumericValue(this.m_dataRow, 172);
            foreach (DataRow row in rows)
            {
                int nKeyboardNo = this.m_tablePresetConfig.GetNumericValue(row, 0);
                int nKeyLocation = this.m_tablePresetConfig.GetNumericValue(row, 2);
                // Column 11 switches the forced small mode; the same column is read again below to
                // choose a numeric position over a key title.
                bool bIsForcedSmall = (this.m_tablePresetConfig.GetNumericValue(row, 11) == 1);

                bool bIsModified = false;

                // A keyboard/location pair listed in the default layout assignment table is left
                // alone. The variable is reused and replaced by the keyboard's default layout
                // template below.
                this.m_tableDefLayoutAssign.Get(out dataTableDefLayout);
                if ((dataTableDefLayout != null) && dataTableDefLayout.Select(string.Format("KeyboardNo = {0} and KeyLocation = {1}", nKeyboardNo.ToString(), nKeyLocation.ToString())).Length > 0)
                {
                    continue;
                }

                // A table cached earlier in this form is reused so changes pile up on one
                // DataTable per keyboard instead of being reloaded and lost.
                if (this.m_dicPresetKeyDataTableList.ContainsKey(nKeyboardNo))
                {
                    dataTablePresetKey = this.m_dicPresetKeyDataTableList[nKeyboardNo];
                }
                else
                {
                    this.m_tablePresetKey.Get(nKeyboardNo, out dataTablePresetKey);
                }

                this.m_tablePresetDefLayout.Get(nKeyboardNo, out dataTableDefLayout);

                KeyValuePair<int, int> kvPair = new KeyValuePair<int, int>(nKeyboardNo, nKeyLocation);

                // orgRows are this PLU's auto laid keys (LayoutKeyId > 0) in its current group;
                // otherGroupRows are its keys left in any other group, e.g. after the group was
                // changed.
                DataRow[] orgRows = dataTablePresetKey.Select(string.Format("KeyLocation = {0} and GroupNo = {1} and KeyType = 1 and KeyData = {2} and LayoutKeyId > 0", nKeyLocation.ToString(), nOrgGroupNo.ToString(), nPluNo.ToString()));
                DataRow[] otherGroupRows = dataTablePresetKey.Select(string.Format("KeyLocation = {0} and GroupNo <> {1} and KeyType = 1 and KeyData = {2} and LayoutKeyId > 0", nKeyLocation.ToString(), nOrgGroupNo.ToString(), nPluNo.ToString()));

                List<int> lstOtherGroupNo = new List<int>();
                // Column 3 gives each row's group; duplicates are dropped so DeleteAutoPresetKey
                // runs once per old group.
                for (int i = 0; i < otherGroupRows.Length; i++)
                {
                    int nOtherGroupNo = this.m_tablePresetKey.GetNumericValue(otherGroupRows[i], 3);
                    if (!lstOtherGroupNo.Contains(nOtherGroupNo))
                    {
                        lstOtherGroupNo.Add(nOtherGroupNo);
                    }
                }

                foreach (int nOtherGroupNo in lstOtherGroupNo)
                {
                    SlpAutomatedPreset.DeleteAutoPresetKey(this.m_tablePresetKey, dataTablePresetKey, nKeyboardNo, nKeyLocation, nOtherGroupNo, nPluNo, bIsForcedSmall);
                    bIsModified = true;
                }

                // nKeyWidth is column 31 of the group's template row with the highest LayoutKeyId,
                // and stays 0 when the group has no template.
                int nKeyWidth = 0;
                DataRow[] defLayoutRows = dataTableDefLayout.Select(string.Format("KeyLocation = {0} and GroupNo = {1}", nKeyLocation.ToString(), nOrgGroupNo.ToString()), "LayoutKeyId");
                if (defLayoutRows.Length > 0)
                {
                    nKeyWidth = this.m_tablePresetDefLayout.GetNumericValue(defLayoutRows[defLayoutRows.Length - 1], 31);
                }

                // Column 94 gives the label text used for key titles and column 97 the value
                // written to column 17 of every touched key.
                if (nOrgItemCodeType == 0)
                {
                    string sItemcodeLabel = this.m_tablePlus.GetStringValue(this.m_dataRow, 94);
                    int nItemcodeWeighingEquipment = this.m_tablePlus.GetNumericValue(this.m_dataRow, 97);
                    if (orgRows.Length > 0)
                    {
                        foreach (DataRow orgRow in orgRows)
                        {
                            int nKeyId = this.m_tablePresetKey.GetNumericValue(orgRow, 31);
                            // Only keys whose LayoutKeyId still exists in the group's template are
                            // refreshed; others are left as they are.
                            defLayoutRows = dataTableDefLayout.Select(string.Format("KeyLocation = {0} and GroupNo = {1} and LayoutKeyId = {2}", nKeyLocation.ToString(), nOrgGroupNo.ToString(), nKeyId.ToString()));
                            if (defLayoutRows.Length > 0)
                            {
                                if (this.m_tablePresetConfig.GetNumericValue(row, 11) == 1)
                                {
                                    // Forced small mode stores a shifted position instead of a
                                    // title: LayoutKeyId 3, width 10 and page (column 4) 2 give 3
                                    // + 10 × 1 = 13.
                                    nKeyId += nKeyWidth * (this.m_tablePresetKey.GetNumericValue(orgRow, 4) - 1);
                                    this.m_tablePresetKey.SetValue(orgRow, 16, nKeyId.ToString());
                                }
                                else
                                {
                                    string sKeyTitle = SlpAutomatedPreset.GetDesc(m_tablePresetConfig,  m_tablePresetDefLayout, defLayoutRows[0], row, sItemcodeLabel);

                                   this.m_tablePresetKey.SetValue(orgRow, 16, sKeyTitle);
                                   
                                }
                                this.m_tablePresetKey.SetValue(orgRow, 17, nItemcodeWeighingEquipment);
                                bIsModified = true;
                            }
                        }
                    }
                    else
                    {
                        // No key yet for this PLU: existing auto keys of the group, sorted by page
                        // and slot, are counted against the template's PLU slots to find the next
                        // free place.
                        DataRow[] orgPageRows = dataTablePresetKey.Select(string.Format("KeyLocation = {0} and GroupNo = {1} and KeyType = 1 and LayoutKeyId > 0", nKeyLocation.ToString(), nOrgGroupNo.ToString()), "PageNo, LayoutKeyId");
                        defLayoutRows = dataTableDefLayout.Select(string.Format("KeyLocation = {0} and GroupNo = {1} and KeyType = 1 and LayoutKeyId > 0", nKeyLocation.ToString(), nOrgGroupNo.ToString()), "LayoutKeyId");

                        // With an empty template no key is added and nothing is marked modified.
                        if (defLayoutRows.Length > 0)
                        {
                            // Keys fill pages slot by slot: 19 existing keys and 8 template slots
                            // give page 19 / 8 + 1 = 3 and slot 19 % 8 = 3; with no keys the key
                            // goes to page 1, slot 0.
                            int nCurrPageNo = 1;
                            int nNewPageNo = 1;
                            int nLayoutKeyIndex = 0;

                            if (orgPageRows.Length > 0)
                            {
                                nCurrPageNo = this.m_tablePresetKey.GetNumericValue(orgPageRows[orgPageRows.Length - 1], 4);
                                nNewPageNo = (orgPageRows.Length / defLayoutRows.Length) + 1;
                                nLayoutKeyIndex = orgPageRows.Length % defLayoutRows.Length;
                            }

                            // The new key starts as a copy of the chosen template slot, then gets
                            // this location, its page, the title "Preset Key Page N" in column 29
                            // and the PLU number as a decimal in column 14.
                            DataRow orgRow = dataTablePresetKey.NewRow();
                            SlpAutomatedPreset.CopyToPresetKeyDataRow(this.m_tablePresetKey, dataTablePresetKey, orgRow, defLayoutRows[nLayoutKeyIndex]);
                            this.m_tablePresetKey.SetValue(orgRow, 2, nKeyLocation);
                            this.m_tablePresetKey.SetValue(orgRow, 4, nNewPageNo);
                            this.m_tablePresetKey.SetValue(orgRow, 29, string.Format("Preset Key Page {0}", nNewPageNo.ToString()));
                            this.m_tablePresetKey.SetValue(orgRow, 14, (decimal)nPluNo);
                            if (this.m_tablePresetConfig.GetNumericValue(row, 11) == 1)
                            {
                                // Template position 5, width 10 and page 3 give 5 + 10 × 2 = 25.
                                int nPositionX = this.m_tablePresetDefLayout.GetNumericValue(defLayoutRows[nLayoutKeyIndex], 31);
                                nPositionX += nKeyWidth * (nNewPageNo - 1);
                                this.m_tablePresetKey.SetValue(orgRow, 16, nPositionX.ToString());
                            }
                            else
                            {
                                string sKeyTitle = SlpAutomatedPreset.GetDesc(m_tablePresetConfig, m_tablePresetDefLayout, defLayoutRows[nLayoutKeyIndex], row, sItemcodeLabel);

                                this.m_tablePresetKey.SetValue(orgRow, 16, sKeyTitle);
                                
                            }
                            this.m_tablePresetKey.SetValue(orgRow, 17, nItemcodeWeighingEquipment);
                            dataTablePresetKey.Rows.Add(orgRow);


                            // Opening a page past the last used one (16 keys, 8 slots: page 2 to
                            // page 3) also copies the template rows with LayoutKeyId 0 onto it in
                            // KeyId order; the first key on page 1 never triggers this.
                            if (nNewPageNo > nCurrPageNo)
                            {
                                defLayoutRows = dataTableDefLayout.Select(string.Format("KeyLocation = {0} and GroupNo = {1} and LayoutKeyId = 0", nKeyLocation.ToString(), nOrgGroupNo.ToString()), "KeyId");
                                foreach (DataRow defLayoutRow in defLayoutRows)
                                {
                                    orgRow = dataTablePresetKey.NewRow();
                                    SlpAutomatedPreset.CopyToPresetKeyDataRow(this.m_tablePresetKey, dataTablePresetKey, orgRow, defLayoutRow);
                                    this.m_tablePresetKey.SetValue(orgRow, 4, nNewPageNo);
                                    this.m_tablePresetKey.SetValue(orgRow, 29, string.Format("Preset Key Page {0}", nNewPageNo.ToString()));
                                    dataTablePresetKey.Rows.Add(orgRow);
                                }
                            }
                            bIsModified = true;
                        }
                    }
                }
                else if (orgRows.Length > 0)
                {
                    // For a non-zero item code type, the PLU's existing keys in its current group
                    // are deleted.
                    SlpAutomatedPreset.DeleteAutoPresetKey(this.m_tablePresetKey, dataTablePresetKey, nKeyboardNo, nKeyLocation, nOrgGroupNo, nPluNo, bIsForcedSmall);
                    bIsModified = true;
                }

                if (bIsModified)
                {
                    // Only modified tables are cached and only modified pairs recorded, each at
                    // most once, for later saving.
                    if (!this.m_dicPresetKeyDataTableList.ContainsKey(nKeyboardNo) && dataTablePresetKey != null)
                    {
                        this.m_dicPresetKeyDataTableList.Add(nKeyboardNo, dataTablePresetKey);
                    }

                    if (!this.m_ModifiedPresetInfoList.Contains(kvPair))
                    {
                        this.m_ModifiedPresetInfoList.Add(kvPair);
                    }
                }
            }

            return nRes;
        }

        /// <summary>
        /// Toggle button visibility
        /// </summary>
        private void btnControl()
        {
            // Refresh forces an immediate repaint so the visibility change shows at once.
            this.button1.Visible = !this.button1.Visible;
            this.Refresh();
        }

        /// <summary>
        /// Check Do Automated Preset Key
        /// </summary>
        /// <returns></returns>
        private bool CheckDoAutomatedPresetKey()
        {
            bool bIsAutomatedPresetKey = false;
            // Returns true only outside IsCPSWHO mode, with general setting 47 on, and when at
            // least one of label text, weighing equipment value, group number or item code type
            // differs between the row before editing and the current row.
            if (!SlpUtils.IsCPSWHO)
            {
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(47))
                {
                    string sBeforeItemcodeLabel = this.m_tablePlus.GetStringValue(this.m_ChangeBeforeDataRow, 94);
                    int nBeforeItemcodeWeighingEquipment = this.m_tablePlus.GetNumericValue(this.m_ChangeBeforeDataRow, 97);
                    int nBeforeGroupNo = this.m_tablePlus.GetNumericValue(this.m_ChangeBeforeDataRow, 172);
                    int nBeforeItemCodeType = this.m_tablePlus.GetNumericValue(this.m_ChangeBeforeDataRow, 68);

                    string sItemcodeLabel = this.m_tablePlus.GetStringValue(this.m_dataRow, 94);
                    int nItemcodeWeighingEquipment = this.m_tablePlus.GetNumericValue(this.m_dataRow, 97);
                    int nGroupNo = this.m_tablePlus.GetNumericValue(this.m_dataRow, 172);
                    int nItemCodeType = this.m_tablePlus.GetNumericValue(this.m_dataRow, 68);

                    if (sItemcodeLabel != sBeforeItemcodeLabel ||
                        nItemcodeWeighingEquipment != nBeforeItemcodeWeighingEquipment ||
                        nGroupNo != nBeforeGroupNo ||
                        nItemCodeType != nBeforeItemCodeType)
                    {
                        bIsAutomatedPresetKey = true;
                    }
                }
            }

            return bIsAutomatedPresetKey;
        }

        /// <summary>
        /// GetLabelFormatList
        /// </summary>
        private SlpErrCode GetLabelFormatList()
        {
            SlpErrCode x_nRes;
            int nLabelFormatId = 0;
            // The dictionary is rebuilt from scratch on each call.
            this.m_dicLabelFormat = new Dictionary<int, SlpLabelFormat>();
            SlpScaleModel nScaleModel = SlpApp.theApp.theSetup.m_GeneralSettings.m_nDefaultScaleModel;

            ArrayList aAreaList;
            x_nRes = this.m_SlpClient.GetAllRecords(SlpDataTableId.ID_DISC_LABEL, null, out aAreaList);
            if (x_nRes != SlpErrCode.ERR_NONE)
                return x_nRes;

            ArrayList aAreaMainList;
            x_nRes = this.m_SlpClient.GetAllRecords(SlpDataTableId.ID_DISC_LABEL_MAIN, null, out aAreaMainList);
            if (x_nRes != SlpErrCode.ERR_NONE)
                return x_nRes;

            // The first label record whose column 3 matches the country version and column 2 the
            // default scale model supplies the format id (column 0); with no match ERR_NO_TAX_DATA
            // is returned.
            foreach (ArrayList aArea in aAreaList)
            {
                if (Convert.ToInt32(aArea[3]) == (int)SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion && Convert.ToInt32(aArea[2]) == (int)nScaleModel)
                {
                    nLabelFormatId = Convert.ToInt32(aArea[0]);
                    break;
                }
            }

            if (nLabelFormatId == 0)
                return SlpErrCode.ERR_NO_TAX_DATA;

            SlpSetupLabel labelSetup = SlpApp.theApp.theSetup.m_LabelFormatSetup.GetSetupForScale(nScaleModel);

            // Each main record whose column 2 equals that id is decoded from the bytes in column
            // 25 and stored under its number in column 0; a later record with the same number
            // replaces the earlier one.
            foreach (ArrayList aArea in aAreaMainList)
            {
                if (Convert.ToInt32(aArea[2]) == nLabelFormatId)
                {
                    int nLabelFormatNo = Convert.ToInt32(aArea[0]);
                    byte[] bArray = (byte[])aArea[25];
                    SlpLabelFormat format = new SlpLabelFormat();
                    format.m_sLabelName = aArea[1].ToString();
                    format.m_LabelSetup = labelSetup;
                    x_nRes = format.ConvertFromScale(bArray, bArray.Length, nScaleModel);
                    // A decoding error returns at once, leaving the dictionary partly filled and
                    // m_bIsGetLabelFormat false, so the next GetLabelWidth call tries the whole
                    // load again.
                    if (x_nRes != SlpErrCode.ERR_NONE)
                        return x_nRes;

                    this.m_dicLabelFormat[nLabelFormatNo] = format;
                }
            }

            this.m_bIsGetLabelFormat = true;
            return SlpErrCode.ERR_NONE;
        }

        /// <summary>
        /// GetLabelWidth
        /// </summary>
        /// <param name="nLabelFormatNo">Label Format No</param>
        /// <returns></returns>
        private int GetLabelWidth(int nLabelFormatNo)
        {
            int nDefaultWidth;

            // The fallback width is the description width of the PLU's label size divided by 10
            // and rounded up: 385 gives 39.
            int nLabelId = this.GetPluLabelNo();
            nDefaultWidth = (int)Math.Ceiling(SlpApp.theApp.theSetup.m_LabelSizeSettings.GetLabelSize(nLabelId).m_nDescWidth / 10.0);

            if (!this.m_bIsGetLabelFormat)
            {
                // Formats are loaded once on first use; if loading fails the fallback width is
                // returned.
                if (GetLabelFormatList() != SlpErrCode.ERR_NONE)
                    return nDefaultWidth;
            }

            // A loaded format's header width replaces the fallback with the same ceiling division,
            // e.g. 640 gives 64.
            if (this.m_dicLabelFormat.ContainsKey(nLabelFormatNo))
            {
                nDefaultWidth = (int)Math.Ceiling(this.m_dicLabelFormat[nLabelFormatNo].m_Header.m_nWidth / 10.0);
            }

            return nDefaultWidth;
        }

        private void GetScaleSetup()
        {
            object x_obSetup;
            m_SlpClient.GetSetupObject(SlpSetupType.ID_SCALE, false, out x_obSetup);

            // aScales is cleared first so each call rebuilds the list instead of appending to it.
            aScales.Clear();

            foreach(SlpScaleDef cScaleDef in (ArrayList)((SlpScaleSettings)x_obSetup).m_aScaleDefs)
            {
                // A scale's id is kept only if the scale is assigned to the database and its model
                // is one of the five listed.
                if (m_SlpClient.IsScaleAssignedToDb(cScaleDef.m_nId))
                {
                    if (cScaleDef.m_nModel == SlpScaleModel.COMA_300 || cScaleDef.m_nModel == SlpScaleModel.SPINNER_300 || cScaleDef.m_nModel == SlpScaleModel.COMA_300CT || cScaleDef.m_nModel == SlpScaleModel.SPINNER_300LS  || cScaleDef.m_nModel == SlpScaleModel.COMA320_300PT)
                    {
                        aScales.Add(cScaleDef.m_nId);
                    }
                }
            }
        }
        #endregion
    }
}
