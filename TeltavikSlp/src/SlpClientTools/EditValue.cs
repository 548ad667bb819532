using System;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits one entry of a value list (the unit types, the values of a unit property, the
	/// entries of a configuration list): its value and its name, written into m_field itself on
	/// OK, when bIsOk tells the caller to take it.
	/// </summary>
	public class EditValue : EditNumberNameFormBase
	{
		/// <summary>The entry edited (changed in place on OK)</summary>
		public SlpFieldValue m_field = new SlpFieldValue();
		/// <summary>True once the entry was taken with OK</summary>
		public bool bIsOk = false;

		public EditValue()
			: base("Edit Value", "Value", "Name", 64)
		{
		}

		protected override void ShowValues()
		{
			ShowValues(0, 99999999, Math.Max(0, m_field.m_nValue), m_field.m_sName);
		}

		protected override bool TakeValues()
		{
			m_field.m_nValue = numTextValue.NumValue;
			m_field.m_sName = textBoxTitle.Text;
			bIsOk = true;
			return true;
		}
	}
}
