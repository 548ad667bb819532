using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// An IZ-7000 indicator: a network scale with its specification, machine number and the
	/// account the indicator driver logs on with.
	/// </summary>
	[Serializable]
	public class SlpIz7000ScaleDef : SlpStreamScaleDef
	{
		/// <summary>Specification (use) of the indicator</summary>
		public ScaleSpecification m_ScaleSpecification;
		/// <summary>Machine number of the indicator</summary>
		public int m_nMachineNo;
		/// <summary>User the driver logs on with</summary>
		public string m_sUserName = string.Empty;
		/// <summary>Password the driver logs on with</summary>
		public string m_sPassword = string.Empty;

		//==========================================
		/// <summary>
		/// An IZ-7000 definition.
		/// </summary>
		public SlpIz7000ScaleDef()
		{
			m_nModel = SlpScaleModel.Iz7000;
		}
	}
}
