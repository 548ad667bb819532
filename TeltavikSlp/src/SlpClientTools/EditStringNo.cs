using System;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits a string number: its number and its name, written into m_StringNo itself on OK,
	/// when bIsOk tells the caller to take it.
	/// </summary>
	public class EditStringNo : EditNumberNameFormBase
	{
		/// <summary>The string number edited (changed in place on OK)</summary>
		public SlpSetupStringNo m_StringNo = new SlpSetupStringNo();
		/// <summary>True once the string number was taken with OK</summary>
		public bool bIsOk = false;

		public EditStringNo()
			: base("String No.", "String No.", "Name", 64)
		{
		}

		protected override void ShowValues()
		{
			ShowValues(1, 9999, Math.Max(1, Math.Min(9999, m_StringNo.m_nId)), m_StringNo.m_sName);
		}

		/// <summary>
		/// Takes the number and the name (a string number needs a name).
		/// </summary>
		protected override bool TakeValues()
		{
			if (textBoxTitle.Text.Trim().Length == 0)
			{
				MessageBox.Show(ResourceManage.GetString("Enter the name."), SlpApp.theApp.sSoftName);
				textBoxTitle.Focus();
				return false;
			}
			m_StringNo.m_nId = numTextValue.NumValue;
			m_StringNo.m_sName = textBoxTitle.Text.Trim();
			bIsOk = true;
			return true;
		}
	}
}
