using System;
using System.Collections;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// This class is an implementation of the 'IComparer' interface.
	/// </summary>
	public class ListScaleItemComparer : IComparer
	{
        public enum ComparerMode
        {
            String = 0, Integer = 1, DateTime = 2, IpAdress = 3
		};

		private int _column;
		private SortOrder _order;
		private ComparerMode _mode;
		private ComparerMode[] _columnModes;

		// Specifies the column to be sorted
		public int Column
		{
			get
			{
				return _column;
			}
			set
			{
				// Setting the column already sorted toggles between ascending and descending.
				// Switching to another column keeps the current direction, and None is left
				// unchanged.
				if( _column == value )
				{
					// Reverse the current sort direction for this column.
					if (_order == SortOrder.Ascending)
					{
						_order = SortOrder.Descending;
					}
					else if (_order == SortOrder.Descending)
					{
						_order = SortOrder.Ascending;
					}
				}
    
				_column = value;
			}
		}

		// Specifies the order of the sort (i.e. 'Ascending').
		public SortOrder Order
		{
			get
			{
				return _order;
			}
			set
			{
				_order = value;
			}
		}

		// Specifies the comparer mode (i.e. 'String').
		public ComparerMode Mode
		{
			get
			{
				return _mode;
			}
			set
			{
				_mode = value;
			}
		}

		/// <summary>
		/// Per-column modes. When set, they override Mode for every column index they cover.
		/// </summary>
		public ListScaleItemComparer.ComparerMode[] ColumnModes
		{
			set
			{
				_columnModes = value;
			}
		}

		// Specifies the column to be sorted.
		public ListScaleItemComparer( int col, SortOrder ord, ComparerMode cmod)
		{
			_column = col;
			_order = ord;
			_mode = cmod;
		}

		// Initializes a new instance of the ListScaleItemComparer class. 
		public ListScaleItemComparer()
		{
			_column = 0;
			_order = SortOrder.Ascending;
			_mode = ComparerMode.String;
		}

		// This method is inherited from the 'IComparer' interface and must be implemented.
		// Comparer method determines sorting result based on the the two parameters are passed
		// Neg - x < y, 0 - x and y are equals; Pos - x > y
		public int Compare(object x, object y)
		{
			// With no order, every pair compares equal.
			if(_order == SortOrder.None)
			{
				return 0;
			}

			int compareResult = 0;
 
			ListViewItem listviewX, listviewY;

			// Cast the objects to be compared to ListViewItem objects
			listviewX = (ListViewItem)x;
			listviewY = (ListViewItem)y;

			// Writes the column's mode into _mode, so Mode afterwards reports the last column
			// compared. Columns beyond the array reuse whatever _mode last held.
			if(_columnModes != null && _columnModes.Length > _column)
			{
				_mode = _columnModes[_column];
			}

			// Element x Compare with Element y, return compare result
			switch (_mode)						// Compare mode
			{
				case ComparerMode.String:  		// String comparer
					compareResult = System.String.Compare(listviewX.SubItems[_column].Text, listviewY.SubItems[_column].Text);
					break;
 
				case ComparerMode.Integer:		// Integer comparer
					// Text must parse as an int, or the exception escapes the sort. The same holds
					// for DateTime.Parse below.
					compareResult = int.Parse(listviewX.SubItems[_column].Text).
												CompareTo(int.Parse(listviewY.SubItems[_column].Text));
					break;

				case ComparerMode.DateTime:		// Datetime comparer
					compareResult = DateTime.Compare(DateTime.Parse(listviewX.SubItems[_column].Text), 
													DateTime.Parse(listviewY.SubItems[_column].Text));
					break;

				case ComparerMode.IpAdress:  		// IP Address comparer
				{
					try
					{
						string[] splitStringX = listviewX.SubItems[_column].Text.Split(new Char[] { '.' });
						string[] splitStringY = listviewY.SubItems[_column].Text.Split(new Char[] { '.' });

						// Each octet is padded to three digits so text order equals numeric order.
						// An octet of 20 becomes 020 and 3 becomes 003, so 3 sorts first, where
						// plain text would put "20" first.
						if( splitStringX.Length == 4 && splitStringY.Length == 4 )	// Make sure its an IP address
						{
							string sX = 	String.Format("{0:000}", int.Parse(splitStringX[0])) + 
											String.Format("{0:000}", int.Parse(splitStringX[1])) + 
											String.Format("{0:000}", int.Parse(splitStringX[2])) + 
											String.Format("{0:000}", int.Parse(splitStringX[3]));

							string sY = 	String.Format("{0:000}", int.Parse(splitStringY[0])) + 
											String.Format("{0:000}", int.Parse(splitStringY[1])) + 
											String.Format("{0:000}", int.Parse(splitStringY[2])) + 
											String.Format("{0:000}", int.Parse(splitStringY[3]));

							compareResult = System.String.Compare(sX, sY);
						}
						else
						{
							// Text that is not four dot-separated parts, or has a non-numeric
							// part, falls back to plain text comparison.
							compareResult = System.String.Compare(listviewX.SubItems[_column].Text, listviewY.SubItems[_column].Text);
						}
					}
					catch
					{
						compareResult = System.String.Compare(listviewX.SubItems[_column].Text, listviewY.SubItems[_column].Text);
					}
					break;
				}
				default:
					break;
			}

			// Determine whether the sort order is descending.
			if (_order == SortOrder.Descending)
			{
				// Invert the value returned by CompareTo.
				compareResult = -compareResult;
			}

			// Return the result of the comparison.
			return compareResult;
		}
	}
}
