/*
 * Orders ListView rows by the text of one column, either as integers or as culture-sensitive
 * strings, with direction set by a multiplier.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
    public class PluListViewItemComparer : IComparer
    {
        private int m_column;
        /// <summary>
        /// Multiplies every result, so a negative value reverses the order.
        /// </summary>
        private int m_oder;
        private PluListSortMode m_stat;
        public PluListViewItemComparer(int col,int oder,PluListSortMode stat)
        {
            this.m_column = col;
            this.m_stat = stat;
            this.m_oder = oder;

        }
        public int Compare(object x, object y)
        {
            ListViewItem i = (ListViewItem)x;
            ListViewItem j = (ListViewItem)y;
            if(this.m_stat ==  PluListSortMode.Numeric)
                return (int.Parse(i.SubItems[m_column].Text) - int.Parse(j.SubItems[m_column].Text)) * this.m_oder;
            // As text, "10" sorts before "9".
            return String.Compare(i.SubItems[m_column].Text, j.SubItems[m_column].Text) * this.m_oder;
        }
    }
}
