/*
 * Edits the price zone part of the general setup: the fields that define a zone, the list of
 * numbered zones, and the zone groups that refer to zones by number. DoAdd and DoEdit show an
 * EditFieldValue dialog and pass the result to InsertZoneDef, which returns the entry's index and
 * whether it is new. GetItemData supplies the text for a row by index. Changing or deleting a zone
 * number also rewrites every group that holds it, so groups keep pointing at zones that exist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.Common;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;


namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditGeneralSetup : Teltavik.Slp.UI.WinControls.FormEx
    {
        #region General

        /// <summary>
        /// Rebuilds the zone field list from the ids in m_aPriceZoneFields and skips any id that
        /// GetSlpField returns null for. Add stays enabled only while there are fewer zone fields
        /// than PLU fields, and Remove only while there is at least one.
        /// </summary>
        public void RefreshFieldIdList()
        {
            string[] strs = new string[1];
            listViewZoneFields.Items.Clear();
            foreach (int i in m_GeneralSetup.m_aPriceZoneFields)
            {
                SlpField defField = SlpClient.m_Setup.m_aPluFields.GetSlpField(i);
                if (defField != null)
                {
                    strs[0] = defField.m_sName;
                    ListViewItem x = new ListViewItem(strs);
                    listViewZoneFields.Items.Add(x);
                }
            }
            buttonRemoveField.Enabled = m_GeneralSetup.m_aPriceZoneFields.Count > 0;
            buttonAddField.Enabled = m_GeneralSetup.m_aPriceZoneFields.Count < SlpClient.m_Setup.m_aPluFields.m_aFields.Count;
        }

        #endregion

        #region Zone Definition List
        /// <summary>
        /// Expects m_aPriceZones to be in ascending order of m_nValue and keeps it that way. With
        /// values 1, 3 and 7, nValue 5 is inserted at index 2 with bIsNew true. nValue 3 only
        /// renames index 1 and sets bIsNew false. nValue 9 is appended at index 3. The method
        /// always returns true.
        /// </summary>
        private bool InsertZoneDef(int nValue,string sName,ref int nIdx,ref bool bIsNew)
        {
            int nCnt;
            SlpFieldValue item;

            for (nCnt = 0; nCnt < m_GeneralSetup.m_aPriceZones.Count; nCnt++)
            {
                item = (SlpFieldValue)m_GeneralSetup.m_aPriceZones[nCnt];
                if (nValue < item.m_nValue)
                {
                    item = new SlpFieldValue(nValue,sName);
                    m_GeneralSetup.m_aPriceZones.Insert(nCnt,item);
                    bIsNew = true;
                    nIdx = nCnt;
                    return true;
                }
                else if (nValue == item.m_nValue)
                {
                    item.m_sName = sName;
                    bIsNew = false;
                    nIdx = nCnt;
                    return true;
                }
            }
            item = new SlpFieldValue(nValue, sName);
            m_GeneralSetup.m_aPriceZones.Add(item);
            bIsNew = true;
            nIdx = m_GeneralSetup.m_aPriceZones.Count - 1;
            return true;
        }

        /// <summary>
        /// Writes the number and name into the first two slots, so aStrings needs at least two
        /// elements. listViewItemTag is left untouched.
        /// </summary>
        public bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
        {
            if (nIdx >= m_GeneralSetup.m_aPriceZones.Count)
            {
                return false;
            }
            SlpFieldValue item = (SlpFieldValue)m_GeneralSetup.m_aPriceZones[nIdx];
            aStrings[0] = item.m_nValue.ToString();
            aStrings[1] = item.m_sName;

            return true;
        }

        public bool DoAdd(ref int nIdx, ref bool bIsNew)
        {
            EditFieldValue dlg = new EditFieldValue();
            dlg.m_sTitle = "";
            dlg.m_nMinimumValue = 1;
            // The allowed zone numbers run from 1 to 99999 when EnableSlpVFunc is set, and from 1
            // to 9999 otherwise.
            if (SlpUtils.EnableSlpVFunc)
            {
                dlg.m_nMaximumValue = 99999;
            }
            else
            {
                dlg.m_nMaximumValue = 9999;
            }
            dlg.m_nSetupType = SlpSetupType.EST_ADD;
            dlg.m_nValue = 1;
            // Proposes one more than the largest existing number, whatever the list order. For
            // zones 2 and 5 it proposes 6, and for an empty list it proposes 1.
            foreach (SlpFieldValue item in m_GeneralSetup.m_aPriceZones)
            {
                if (dlg.m_nValue <= item.m_nValue)
                {
                    dlg.m_nValue = item.m_nValue+1;
                }
            }

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // If the entered number already exists, that zone is renamed rather than duplicated.
            return InsertZoneDef(dlg.m_nValue,dlg.m_sTitle,ref nIdx,ref bIsNew);
            
            
        }

        public bool DoEdit(ref int nIdx, ref bool bIsNew)
        {
            if (nIdx >= m_GeneralSetup.m_aPriceZones.Count)
            {
                return false;
            }
            EditFieldValue dlg = new EditFieldValue();
            SlpFieldValue item = (SlpFieldValue)m_GeneralSetup.m_aPriceZones[nIdx];
            dlg.m_nValue = item.m_nValue;
            dlg.m_sTitle = item.m_sName;
            dlg.m_nSetupType = SlpSetupType.EST_ADD;

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // A changed number moves the zone: the entry at the old index goes, the new number is
            // inserted or merged, and the groups that held the old number take the new one.
            if (dlg.m_nValue != item.m_nValue)
            {
                // The old entry is removed before InsertZoneDef runs. A new number that matches
                // another zone then renames that zone, and the two merge.
                m_GeneralSetup.m_aPriceZones.RemoveAt(nIdx);
                foreach (SlpZoneGroup group in m_GeneralSetup.m_aPriceZoneGroups)
                {
                    for (int i = 0; i < group.m_aPriceZones.Count; i++)
                    {
                        if ((int)group.m_aPriceZones[i] == item.m_nValue)
                        {
                            group.m_aPriceZones[i] = dlg.m_nValue;
                        }
                    }
                }
            }
            // nIdx becomes the entry's new position. With zones 1, 3 and 7, editing 3 to 9 leaves
            // 1 and 7, then appends 9 at index 2 with bIsNew true. If the number is unchanged, the
            // same index is renamed and bIsNew is false.
            return InsertZoneDef(dlg.m_nValue,dlg.m_sTitle,ref nIdx,ref bIsNew);
            
        }

        /// <summary>
        /// Deletes only after the user confirms with OK. The number is also removed from every zone
        /// group.
        /// </summary>
        public bool DoDelete(int nIdx)
        {
            if (nIdx >= m_GeneralSetup.m_aPriceZones.Count)
            {
                return false;
            }

            if (MessageBox.Show(ResourceManage.GetString("MsgAskDelSetupItem"),SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return false;
            }

            SlpFieldValue item = (SlpFieldValue)m_GeneralSetup.m_aPriceZones[nIdx];
            int nValue = item.m_nValue;
            m_GeneralSetup.m_aPriceZones.RemoveAt(nIdx);
           
            foreach (SlpZoneGroup group in m_GeneralSetup.m_aPriceZoneGroups)
            {
                // Runs backwards so that RemoveAt does not shift entries that are still to be
                // checked, and every duplicate of the number is removed.
                for (int i = group.m_aPriceZones.Count - 1; i >= 0; i--)
                {
                    if ((int)group.m_aPriceZones[i] == nValue)
                    {
                        group.m_aPriceZones.RemoveAt(i);
                    }
                }
            }

            return true;
        }

        #endregion

        
    }
}
