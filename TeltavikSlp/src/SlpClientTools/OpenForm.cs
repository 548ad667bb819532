using System;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Which window a field edit panel sits in (FieldEditPanel.m_nOpenForm). In the main
	/// window's PLU editor (value 1) code fields also show the name of the record they link to.
	/// </summary>
	public enum OpenForm : int
	{
		MainWindow = 1,
	}
}
