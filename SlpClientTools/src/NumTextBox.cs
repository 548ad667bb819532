using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Text box for entering a decimal or hexadecimal number.
	/// </summary>
	public class NumTextBox : TextBox
	{
		//===============================================================
		/// <summary>
		/// A delegate for validating the value
		/// </summary>
		public delegate bool OnNumericValueChangedDelegate(object sender, 
			ref int nValue);

		/// <summary>
		/// Event fired when the value has been validated
		/// </summary>
		public event OnNumericValueChangedDelegate OnNumericValueChanged;


		/// <summary>
		/// Flag indicating whether to display the value in hexadecimal format
		/// </summary>
		public bool m_bIsHex = false;

		/// <summary>
		/// The number of digits after the decimal point - or 0 if no decimal point
		/// </summary>
		public int m_nDecPtDigits = 0;

		/// <summary>
		/// The integer value (ignoring the decimal point)
		/// E.g. Specify 999 for 9.99 if DecPtDigits = 2
		/// </summary>
		public int m_nValue = 0;

		/// <summary>
		/// The maximum value for range checking. 
		/// Specify -1 to disable range validation.
		/// A message box is displayed if the entered value is out of range.
		/// </summary>
		public int m_nMaxValue = -1;
		

		/// <summary>
		/// The minimum value for range checking. 
		/// A message box is displayed if the entered value is out of range.
		/// </summary>
		public int m_nMinValue = 0;

		/// <summary>
		/// Flag indicating whether the Value has 
		/// been  modified.
		/// </summary>
		public bool m_bIsModified = false;
		
		/// <summary>
		/// Flag indicating whether range validation is to be carried out
		/// </summary>
		private bool UseRangeCheck
		{
			get	{
				// Range checking is on only while max >= min. The default max of -1 disables it
				// only while the minimum is 0 or more; with min -5 and max -1 it stays on.
				return (m_nMaxValue >= m_nMinValue);
			}
		}

		

		/// <summary>
		/// Limit the value to the valid range.
		/// </summary>
		public int LimitCheck(int nValue) {
			if (UseRangeCheck) {
				if (nValue > m_nMaxValue) {
					return m_nMaxValue;
				}
				else if (nValue < m_nMinValue) {
					return m_nMinValue;
				}
			}
			return nValue;
		}

		/// <summary>
		/// Set the text field length based on the max value
		/// </summary>
		public void SetMaxLength() {
			if (UseRangeCheck) {
				int	 nAddDecPt;
				// Hex digit count grows until 16^n exceeds the maximum, e.g. max 255: 16 <= 255
				// gives 256 and length 2.
				if (m_bIsHex) {
					long nCheckMax = 16;
					int nLen = 1;
					while (nCheckMax <= m_nMaxValue) {
						nCheckMax *= 16;
						nLen++;
					}
					MaxLength = nLen;
				}
				else {
					// Decimal digit count, e.g. max 999: 10, 100, 1000 gives length 3, then 4 with
					// a decimal point for "9.99".
					int nCheckMax = 10;
					int nLen = 1;
					while (nCheckMax <= m_nMaxValue) {
						nCheckMax *= 10;
						nLen++;
					}
				
					// Add allowance for decimal point
					if (m_nDecPtDigits > 0) {
						nAddDecPt = 1;
					}
					else {
						nAddDecPt = 0;
					}
					MaxLength = nLen + nAddDecPt;

					// Widens the field so the minimum's raw integer text fits, including its minus
					// sign, e.g. min -100 needs 4 characters.
					nAddDecPt = m_nMinValue.ToString().Length;
					if(nAddDecPt > MaxLength)
						MaxLength = nAddDecPt;
				}
			}
		}

		/// <summary>
		/// Return the validated integer value
		/// NOTE: Validation is not performed on this method..
		/// </summary>
		public int NumValue {
			// Parses the current text without range checks. A hex parse failure is swallowed and
			// returns the last m_nValue. The decimal result is stored whether or not bOK is set.
			get {
				try	{
					if (m_bIsHex) {
						m_nValue = Convert.ToInt32(Text,16);
					}
					else {
						bool bOK;
						m_nValue = SlpConvert.String2Int(Text,m_nDecPtDigits,out bOK);
					}
				}
				catch {
				}
				return m_nValue;
			}
			set {
				// Assigning Text resets the selection, so a full selection is recorded first and
				// restored afterwards.
				bool bSelAll =
					(SelectionLength == Text.Length);

				m_nValue = LimitCheck(value);
				if (m_bIsHex) {
					Text = Convert.ToString(m_nValue,16);
				}
				else {
					Text = SlpConvert.Int2String(m_nValue,m_nDecPtDigits);
				}

				// True only when clamping changed the value, e.g. max 100 and set 150 shows 100
				// and sets it. Otherwise it clears any earlier true.
				m_bIsModified = (m_nValue != value);

				if (bSelAll) {
					SelectAll();
				}
			}
		}

		/// <summary>
		/// Do the OnValidating business
		/// </summary>
		/// <returns>True if OK</returns>
		public virtual bool DoOnValidating(bool bShowFeedback) {
			bool bOK = true;

			// Now get the value - report if invalid and restore to previous value
			long lValue = 0;
			if (m_bIsHex) {
				try {
					// Parsed as 64-bit so hex text beyond the int range reaches the range check
					// instead of throwing.
					lValue = Convert.ToInt64(Text,16);
				}
				catch {
					bOK = false;
				}
			}
			else {
				lValue = 	SlpConvert.String2Int(Text,m_nDecPtDigits,out bOK);
			}
		
			if (!bOK) {
				// The previous text is restored only when feedback is shown; silent calls leave
				// the text as typed.
				if (bShowFeedback) {
					MessageBox.Show(ResourceManage.GetString("MsgValNotNum"),SlpApp.theApp.sSoftName);
					// Restore previous value..
					if (m_bIsHex) {
						Text = Convert.ToString(m_nValue,16);
					}
					else {
						Text = SlpConvert.Int2String(m_nValue,m_nDecPtDigits);
					}
				}
			}
			else {
				//-----------------------
				// Value is a valid number
				// Do the Range check if enabled
				if (UseRangeCheck) {
					if ((lValue < m_nMinValue) ||
						(lValue > m_nMaxValue)) {
						if (bShowFeedback) {
							string sValString;
							if (m_bIsHex) {
								sValString = string.Format(ResourceManage.GetString("MsgValOutOfRange"),
									Convert.ToString(m_nMinValue,16),
									Convert.ToString(m_nMaxValue,16));
							}
							else {
								sValString = string.Format(ResourceManage.GetString("MsgValOutOfRange"),
									SlpConvert.Int2String(m_nMinValue,m_nDecPtDigits),
									SlpConvert.Int2String(m_nMaxValue,m_nDecPtDigits));
							}
							MessageBox.Show(sValString,SlpApp.theApp.sSoftName);
						}
						bOK = false;
					}
				}

				if (bOK) {
					// Save the value if changed
					if (lValue != m_nOldValue) {
						m_bIsModified = true;
					}
					if (bShowFeedback) {
						if (m_bIsHex) {
							Text = Convert.ToString(lValue,16);
						}
						else {
							Text = SlpConvert.Int2String((int)lValue,m_nDecPtDigits);
						}
					}
				}
			}

			// Now fire the event for the caller to do any checking
			if (bOK && (OnNumericValueChanged != null)) {
				int nValue = (int)lValue;
				// The handler may reject the value and hand back a replacement through ref. The
				// text shows that replacement only when rejected with a different value, and the
				// result stays false.
				bOK = OnNumericValueChanged(this,ref nValue);
				if ((!bOK) && (nValue != (int)lValue)) {
					// Restore previous value
					if (m_bIsHex) {
						Text = Convert.ToString(nValue,16);
					}
					else {
						Text = SlpConvert.Int2String(nValue,m_nDecPtDigits);
					}

				}
			}
			return bOK;	
		}

		protected override void OnCreateControl() {
			base.OnCreateControl ();
			// Skipped in the designer. Passing the stored value through NumValue formats and
			// clamps the initial text before MaxLength is sized.
			if (!SlpUtils.IsInDesignMode()) {	
				NumValue = m_nValue;
				SetMaxLength();
			}
		}
		
		/// <summary>
		/// Filter out invalid key inputs
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e) {
			
			base.OnKeyPress (e);
			
			// Accepts digits, a-f, A-F and control keys such as Backspace. No minus sign can be
			// typed in hex.
			if (m_bIsHex) {
				// Is a hexadecimal number
				if (!Char.IsControl(e.KeyChar) && 
					!Char.IsDigit(e.KeyChar) &&
					(('a' > e.KeyChar) || (e.KeyChar > 'f')) &&
					(('A' > e.KeyChar) || (e.KeyChar > 'F'))) {
					e.Handled = true;
				}
			}
			else {
				if (m_nDecPtDigits > 0) {
					// Is a number with a decimal point  
					string s = Text;
					// One minus sign is allowed anywhere in the text. The decimal point character
					// is not filtered here; OnTextChanged reverts text that fails to parse.
					if (e.KeyChar == '-') {
						// Can't have more than one negative sign
						if (s.IndexOf("-") != -1)  {
							e.Handled = true;
						}
					}
					else if (e.KeyChar != SlpConvert.GetDecPtChar()) 
					{
						if (!Char.IsControl(e.KeyChar) &&
						!Char.IsDigit(e.KeyChar)) {
							e.Handled = true;
						}
					}


				}
				else {
					// Is a whole integer - no decimal point 
					string s = Text;
					if (e.KeyChar == '-') {
						// Can't have more than one negative sign
						if (s.IndexOf("-") != -1) {
							e.Handled = true;
						}
					}
					else if (!Char.IsControl(e.KeyChar) &&
						!Char.IsDigit(e.KeyChar)) {
						e.Handled = true;
					}
				}
			}
		}

		private void InitializeComponent()
		{
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.Size = new System.Drawing.Size(100, 24);
		}

		protected override void OnValidating(System.ComponentModel.CancelEventArgs e) {
			base.OnValidating (e);
			
			// Cancelling keeps focus in the box until the value is valid.
			e.Cancel = !DoOnValidating(true);
		}

		private String m_sCurrentText = "";

		/// <summary>
		/// Check the value is OK
		/// </summary>
		protected override void OnTextChanged(System.EventArgs e) {
			base.OnTextChanged (e);

			// Empty text is allowed while editing and leaves m_nValue and the last accepted text
			// unchanged.
			if (Text == "") {
				return;
			}

			bool bOK = true;	
			try {
				if (m_bIsHex) {
					m_nValue = Convert.ToInt32(Text,16);
				}
				else {
					m_nValue = SlpConvert.String2Int(Text,m_nDecPtDigits,out bOK);
				}
				// A lone "-" is accepted so a negative number can be started. In hex the parse
				// throws first, so "-" is rejected there.
				if (Text == "-") {
					bOK = true;
				}
			}
			catch {
				bOK = false;
			}
			// Assigning Text re-enters this method with the last accepted text, which parses again
			// and resets m_nValue.
			if (bOK) {
				m_sCurrentText = Text;
			}
			else {
				// Invalid entry - restore it
				Text = m_sCurrentText;
			}		
		}

		/// <summary>
		/// Last entry value before focus received
		/// </summary>
		public int m_nOldValue = 0;

		/// <summary>
		/// Receive focus - store the current value
		/// </summary>
		protected override void OnEnter(EventArgs e) {
			base.OnEnter (e);

			bool bIsValid = true;
			try {
				if (m_bIsHex) {
					// Remembers the value on focus. A hex parse failure, such as empty text, gives
					// 0. The decimal result is kept even when bIsValid is false.
					m_nOldValue = Convert.ToInt32(Text,16);
				}
				else {
					m_nOldValue = SlpConvert.String2Int(Text,m_nDecPtDigits, out bIsValid);
				}
			}
			catch {
				m_nOldValue = 0;
			}


		}
	}


	/// <summary>
	/// Overridden NumTextBox which allows blank entry
	/// </summary>
	public class NumTextBox2 : NumTextBox
	{
		/// <summary>
		/// Allow entry of blank items 
		/// </summary>
		public override bool DoOnValidating(
			bool bShowFeedback) {
			// Blank text passes without touching m_nValue or raising OnNumericValueChanged.
			if (Text == "") {
				// Allow blank entry - return OK
				return true;
			}
			else {
				return base.DoOnValidating (bShowFeedback);
			}
		}
	}
}
