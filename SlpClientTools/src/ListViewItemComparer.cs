/*
 * Orders ListView rows by the text of one column for click sorting. Two cells are compared as
 * numbers when both convert to double, otherwise as strings, and sort_b chooses ascending (true)
 * or descending (false) by swapping x and y.
 */
using System;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// 创建自定义的一个类，实现IComparer接口以实现listview点击排序
	/// </summary>
	public class ListViewItemComparer : System.Collections.IComparer
	{
		/// <summary>
		/// The parameterless constructor leaves this false, giving descending order on column 0.
		/// </summary>
		public bool sort_b;
		private int col;
		public SortOrder order = SortOrder.Ascending;

		public ListViewItemComparer()
		{ 
			col = 0;
		}
		public ListViewItemComparer(int column,bool sort)
		{
			col = column;
			sort_b = sort;
		}
		//实现IComparer里的Compare函数
		public int Compare(object x,object y)
		{ 
			if(sort_b == true)
			{
				try 
				{
					//转换为double
					if(Convert.ToDouble(((ListViewItem)x).SubItems[col].Text) > Convert.ToDouble(((ListViewItem)y).SubItems[col].Text))
					{
						return 1;
					}
					else if(Convert.ToDouble(((ListViewItem)x).SubItems[col].Text) == Convert.ToDouble(((ListViewItem)y).SubItems[col].Text))
					{
						return 0;
					}
					else
					{
						return -1;
					}
				}
				catch
				{
					//不能则直接比较
					return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
				}
			}
			else
			{
				try 
				{
					//转换为double
					if(Convert.ToDouble(((ListViewItem)y).SubItems[col].Text) > Convert.ToDouble(((ListViewItem)x).SubItems[col].Text))
					{
						return 1;
					}
					else if(Convert.ToDouble(((ListViewItem)y).SubItems[col].Text) == Convert.ToDouble(((ListViewItem)x).SubItems[col].Text))
					{
						return 0;
					}
					else
					{
						return -1;
					}
				}
				catch
				{
					//不能则直接比较
					return String.Compare(((ListViewItem)y).SubItems[col].Text, ((ListViewItem)x).SubItems[col].Text);
				}
			}
		}
	}
}
