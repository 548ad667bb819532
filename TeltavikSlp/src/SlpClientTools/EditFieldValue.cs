using System;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits one entry of a value list (a field's values, the price zones): its value, kept
	/// between m_nMinimumValue and m_nMaximumValue, and its title. The caller sets m_nValue,
	/// m_sTitle and m_nSetupType (the setup the list belongs to, named in the title bar) and reads
	/// m_nValue and m_sTitle back after OK.
	/// </summary>
	public class EditFieldValue : EditNumberNameFormBase
	{
		/// <summary>The value</summary>
		public int m_nValue = 0;
		/// <summary>The title shown for the value</summary>
		public string m_sTitle = "";
		/// <summary>The setup the value list belongs to</summary>
		public SlpSetupType m_nSetupType;
		/// <summary>Lowest value allowed</summary>
		public int m_nMinimumValue = 0;
		/// <summary>Highest value allowed</summary>
		public int m_nMaximumValue = 99999999;

		public EditFieldValue()
			: base("Edit Value", "Value", "Title", 64)
		{
		}

		protected override void ShowValues()
		{
			string sSetupName = SlpUtils.GetSlpSetupTypeName(m_nSetupType);
			if (!string.IsNullOrEmpty(sSetupName))
			{
				Text = sSetupName;
			}
			ShowValues(m_nMinimumValue, m_nMaximumValue, Math.Max(m_nMinimumValue, Math.Min(m_nMaximumValue, m_nValue)), m_sTitle);
		}

		/// <summary>
		/// Takes the value when it lies in the range allowed.
		/// </summary>
		protected override bool TakeValues()
		{
			int nValue = numTextValue.NumValue;
			if (nValue < m_nMinimumValue || nValue > m_nMaximumValue)
			{
				MessageBox.Show(string.Format(ResourceManage.GetString("MsgValOutOfRange"), m_nMinimumValue, m_nMaximumValue),
					SlpApp.theApp.sSoftName);
				numTextValue.Focus();
				return false;
			}
			m_nValue = nValue;
			m_sTitle = textBoxTitle.Text;
			return true;
		}
	}
}
