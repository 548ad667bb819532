/*
 * A user control that lists an ArrayList of SetFieldSeqItem entries as checked rows, lets the user
 * reorder them with up and down buttons, and copies check marks back into the items on request.
 * Setting FieldList rebuilds the list box, and each move shifts the entry in both the ArrayList
 * and the list box, so row i always stands for entry i; SelectedField and UpdateFieldStatus depend
 * on that pairing. Check marks reach m_bEnabled only when UpdateFieldStatus or
 * UpdateAllFieldStatus is called. Exceptions in rebuilding and moving are logged through
 * SlpClient.m_EventLog when it is set.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// uaNCAgzt[hÝèR g[
    /// </summary>
    public partial class SetFieldSeqCtrl : UserControl
    {
        /// <summary>
        /// tB[hÊIXNX
        /// </summary>
        public class SetFieldSeqItem
        {
            public string m_sName;//tB[h¼
            public int m_nFieldId;//tB[hID
            /// <summary>
            /// Defaults to true, so an item added without setting it shows checked when RefreshList
            /// builds the rows.
            /// </summary>
            public bool m_bEnabled = true;//øü·½©
        }

        public SetFieldSeqCtrl()
        {
            InitializeComponent();
        }

        public ArrayList FieldList
        {
            get
            {
                return m_aFieldList;
            }
            set
            {
                // Only the reference is stored, so button moves reorder the caller's own
                // ArrayList.
                m_aFieldList = value;
                // A null value leaves the list box cleared, because RefreshList clears before the
                // foreach throws, and the exception is logged.
                RefreshList();
            }
        }

        /// <summary>
        /// Iðõóà×ñ
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return listBoxFields.SelectedIndex;
            }
            set
            {
                listBoxFields.SelectedIndex = value;
            }
        }

        /// <summary>
        /// IðõóàtB[h
        /// </summary>
        /// <returns></returns>
        public SetFieldSeqItem SelectedField()
        {
            SetFieldSeqItem oField = null;
            // The list box row index is used directly as the ArrayList index, which holds because
            // both are kept in the same order.
            int nIndex = listBoxFields.SelectedIndex;
            if (nIndex < 0)
            {
                // Returns null when no row is selected (index -1).
                return oField;
            }
            oField = (SetFieldSeqItem)m_aFieldList[nIndex];
            return oField;
        }

        /// <summary>
        /// StB[hð¬÷Xe[^XÌàmç·é
        /// </summary>
        public void UpdateFieldStatus()
        {
            int nIndex = 0;
            // Pairs entries and rows by position; an entry beyond the last row keeps its current
            // flag.
            foreach (SetFieldSeqItem m_oField in m_aFieldList)
            {
                if (nIndex < listBoxFields.Items.Count)
                {
                    m_oField.m_bEnabled = listBoxFields.GetItemChecked(nIndex);
                }
                nIndex++;
            }
        }

        /// <summary>
        /// StB[hðÔbØèð­·é
        /// </summary>
        /// <param name="bolSel"></param>
        public void UpdateAllFieldStatus(bool bolSel)
        {
            // Sets the check marks and the flags together, so no UpdateFieldStatus call is needed
            // afterwards.
            for (int nIndex = 0; nIndex < listBoxFields.Items.Count; nIndex++)
            { 
                listBoxFields.SetItemChecked(nIndex, bolSel);
            }
            foreach (SetFieldSeqItem m_oField in m_aFieldList)
            {
                m_oField.m_bEnabled = bolSel;
            }
        }

        /// <summary>
        /// uÊ^äðbV
        /// </summary>
        public void SetButtonHidden()
        { 
            buttonDown.Visible = false;
            buttonUp.Visible = false;
        }

        /// <summary>
        /// StB[h[XÆ iXgR g[jð\¦·é
        /// </summary>
        private void RefreshList()
        {
            try
            {
                // Clearing first keeps a second assignment of FieldList from appending duplicate
                // rows.
                listBoxFields.Items.Clear();
                foreach (SetFieldSeqItem m_oField in m_aFieldList)
                {
                    listBoxFields.Items.Add(m_oField.m_sName, m_oField.m_bEnabled);
                }
                if (listBoxFields.Items.Count > 0)
                {
                    // Selecting row 0 raises SelectedIndexChanged, which sets the initial enabled
                    // state of the buttons.
                    listBoxFields.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                if (SlpClient.m_EventLog != null)
                {
                    SlpClient.m_EventLog.LogException(e);
                }
            }
        }

        /// <summary>
        /// iXgÌItemÌu¬
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            try
            {

                int nIndex = listBoxFields.SelectedIndex;
                // Row 0 cannot move up, and -1 means nothing is selected.
                if (nIndex <= 0 || nIndex >= m_aFieldList.Count)
                {
                    return;
                }
                SetFieldSeqItem oField = (SetFieldSeqItem)m_aFieldList[nIndex];
                m_aFieldList.RemoveAt(nIndex);
                m_aFieldList.Insert(nIndex - 1, oField);
                // The check state is read before removal because removing and reinserting a row
                // does not carry it over; it is reapplied after the insert. Example: row 3 is
                // removed, reinserted at 2, rechecked, and row 2 is selected.
                object o = listBoxFields.Items[nIndex];
                bool bolChecked = listBoxFields.GetItemChecked(nIndex);
                listBoxFields.Items.RemoveAt(nIndex);
                listBoxFields.Items.Insert(nIndex - 1, o);
                listBoxFields.SetItemChecked(nIndex - 1, bolChecked);
                listBoxFields.SelectedIndex = nIndex - 1;

                // Selecting row 0 just disabled the up button in SelectedIndexChanged, so focus
                // moves to the list instead.
                if (nIndex - 1 > 0)
                {
                    buttonUp.Focus();
                }
                else
                {
                    listBoxFields.Focus();
                }
            }
            catch (Exception ex)
            {
                if (SlpClient.m_EventLog != null)
                {
                    SlpClient.m_EventLog.LogException(ex);
                }
            }
        }

        /// <summary>
        /// iXgÌItemÌºÖÚ®·é
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            try
            {

                int nIndex = listBoxFields.SelectedIndex;
                // The last row (Count - 1) cannot move down; with 5 entries only rows 0 to 3 can.
                if (nIndex < 0 || nIndex >= m_aFieldList.Count - 1)
                {
                    return;
                }
                SetFieldSeqItem oField = (SetFieldSeqItem)m_aFieldList[nIndex];
                m_aFieldList.RemoveAt(nIndex);
                m_aFieldList.Insert(nIndex + 1, oField);
                object o = listBoxFields.Items[nIndex];
                bool bolChecked = listBoxFields.GetItemChecked(nIndex);
                listBoxFields.Items.RemoveAt(nIndex);
                listBoxFields.Items.Insert(nIndex + 1, o);
                listBoxFields.SetItemChecked(nIndex + 1, bolChecked);
                listBoxFields.SelectedIndex = nIndex + 1;

                // When the item reaches the last row the down button has just been disabled, so
                // focus goes to the list.
                if (nIndex + 1 < m_aFieldList.Count - 1)
                {
                    buttonDown.Focus();
                }
                else
                {
                    listBoxFields.Focus();
                }

            }
            catch (Exception ex)
            {
                if (SlpClient.m_EventLog != null)
                {
                    SlpClient.m_EventLog.LogException(ex);
                }
            }
        }

        private void listBoxFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            int nIndex = listBoxFields.SelectedIndex;
            // Row -1 leaves Down enabled for a non-empty list, but the click handler returns
            // without moving anything.
            buttonDown.Enabled = (nIndex < m_aFieldList.Count - 1);
            buttonUp.Enabled = (nIndex > 0);
        }
    }
}
