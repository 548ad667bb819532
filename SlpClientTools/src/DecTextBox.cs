/*
 * A TextBox that edits an int as decimal text with an optional number of decimal digits, or as
 * hexadecimal. OnKeyPress filters keystrokes, and OnTextChanged re-parses each change and rolls
 * back to the last parseable text. OnValidating runs DoOnValidating to range-check and reformat
 * the value and offer it to OnNumericValueChanged. m_nValue holds the last parsed value shared by
 * these paths, m_bIsModified records that it changed, and range checks apply only when m_nMaxValue
 * is at least m_nMinValue.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	public class DecTextBox : TextBox
	{
		/// <summary>
		/// Handlers get the validated value by reference; returning false rejects it.
		/// </summary>
		public delegate bool OnNumericValueChangedDelegate(object sender,ref int nValue);
		public event OnNumericValueChangedDelegate OnNumericValueChanged;

		public bool m_bIsHex;
		public int m_nDecPtDigits;
		/// <summary>
		/// With the defaults of -1 and 0 the maximum is below the minimum, so range checking and
		/// MaxLength sizing stay off until both bounds are set.
		/// </summary>
		public int m_nMaxValue = -1;
		public int m_nValue;
		public int m_nMinValue;
		public bool m_bIsModified;

		/// <summary>
		/// Last text that parsed, put back when an edit yields text that does not parse.
		/// </summary>
		string m_sCurrentText = "";

		private bool UseRangeCheck
		{
			get
			{
				return m_nMaxValue >= m_nMinValue;
			}
		}

		/// <summary>
		/// Clamps into the range when checking is on; for example, min 0 and max 100 turn 150 into
		/// 100. Otherwise the value comes back unchanged.
		/// </summary>
		public int LimitCheck(int nValue)
		{
			if (UseRangeCheck)
			{
				if (nValue > m_nMaxValue)
				{
					return m_nMaxValue;
				}
				else if (nValue < m_nMinValue)
				{
					return m_nMinValue;
				}
			}
			return nValue;
		}
		/// <summary>
		/// Sizes MaxLength to the digits of m_nMaxValue, or in decimal of a wider negative m_nMinValue
		/// plus its sign, e.g. 255 gives 2 in hex and 3 in decimal,
		/// plus one for the decimal point.
		/// </summary>
		private void SetMaxLength()
		{
			if (UseRangeCheck)
			{
				if (m_bIsHex)
				{
					int nLen;
					long n;
					n = 16;
					nLen = 1;
					// Loops on a multiply, held in a long so a max near int.MaxValue still ends
					// the loop.
					while(n <= m_nMaxValue)
					{
						n *= 16;
						nLen++;
					}

					this.MaxLength = nLen;
				}
				else
				{
					int nLen;
					long n;
					n = 10;
					nLen = 1;
					// For example, min -1000 and max 50 pass the test at n = 10, 100 and 1000,
					// giving 4, and the sign makes 5 for "-1000".
					while(n <= m_nMaxValue || -n >= m_nMinValue)
					{
						n *= 10;
						nLen++;
					}

					if (m_nMinValue < 0)
					{
						nLen++;
					}

					if (m_nDecPtDigits > 0)
					{
						nLen++;
					}

					this.MaxLength = nLen;
				}
			}
		}
		/// <summary>
		/// Reading re-parses Text, and a parse that throws leaves m_nValue as it was. Writing
		/// clamps, reformats Text, and sets m_bIsModified only when clamping changed the value.
		/// </summary>
		public int NumValue
		{
			get
			{
				try
				{
					if (m_bIsHex)
					{
						m_nValue = Convert.ToInt32(Text, 16);
					}
					else
					{
						bool bRet;
						m_nValue = SlpConvert.String2Int(this.Text, m_nDecPtDigits, out bRet);
					}
				}
				catch {}
				return m_nValue;
			}
			set
			{
				// A box that was fully selected is selected again after its text is replaced.
				bool bAllSelected = (this.SelectionLength == this.Text.Length);

				m_nValue = LimitCheck(value);
				if (m_bIsHex)
				{
					Text = Convert.ToString(m_nValue, 16);
				}
				else
				{
					Text = SlpConvert.Int2String(m_nValue, m_nDecPtDigits);
				}
			
				m_bIsModified = (m_nValue != value);
				
				if (bAllSelected)
				{
					SelectAll();
				}
			}
		}
		/// <summary>
		/// Parses hex into a long before the range check. Unparseable text returns false, and with
		/// feedback it shows a message and restores the text of m_nValue. Out-of-range text returns
		/// false, with an optional message showing the bounds in the box's own format. Valid text
		/// marks m_bIsModified when it differs from m_nValue and is reformatted when feedback is
		/// on. It is then offered to OnNumericValueChanged, whose result is returned.
		/// </summary>
		public bool DoOnValidating(bool bShowFeedback)
		{
			bool bValid = true;
			long lValue = 0;

			if (m_bIsHex)
			{
				try
				{
					lValue = Convert.ToInt64(Text, 16);
				}
				catch
				{
					bValid = false;
				}
			}
			else
			{
				lValue = SlpConvert.String2Int(this.Text, m_nDecPtDigits, out bValid);
			}

			if (!bValid)
			{
				if(bShowFeedback)
				{
					MessageBox.Show(ResourceManage.GetString("MsgValNotNum"), SlpApp.theApp.sSoftName);
					if (m_bIsHex)
					{
						Text = Convert.ToString(m_nValue, 16);
					}
					else
					{
						Text = SlpConvert.Int2String(m_nValue, m_nDecPtDigits);
					}
				}
				return bValid;
			}
			else
			{
				if (UseRangeCheck)
				{
					if (lValue < m_nMinValue || lValue > m_nMaxValue)
					{	
						if(bShowFeedback)
						{
							string sText;
							if (m_bIsHex)
							{
								sText = string.Format(ResourceManage.GetString("MsgValOutOfRange"),  
									Convert.ToString(m_nMinValue, 16), Convert.ToString(m_nMaxValue, 16));
							}
							else
							{
								sText = string.Format(ResourceManage.GetString("MsgValOutOfRange"),  
									SlpConvert.Int2String(m_nMinValue, m_nDecPtDigits), 
									SlpConvert.Int2String(m_nMaxValue, m_nDecPtDigits));
							}							

							MessageBox.Show(sText, SlpApp.theApp.sSoftName);
						}
						return false; 
					}
				}
				if (lValue != m_nValue)
				{
					m_bIsModified = true;
				}
				if(bShowFeedback)
				{
					if (m_bIsHex)
					{
						Text = Convert.ToString(lValue, 16);
					}
					else
					{
						Text = SlpConvert.Int2String((int)lValue, m_nDecPtDigits);
					}
				}
			}
			if (bValid && this.OnNumericValueChanged != null)
			{
				int nTmp = (int)lValue;
				bValid = this.OnNumericValueChanged(this, ref nTmp);
				if (!bValid)
				{
					// Text is rewritten only when the handler rejects the value and has also
					// changed it.
					if (nTmp != (int)lValue)
					{
						if (m_bIsHex)
						{
							Text = Convert.ToString(nTmp, 16);
						}
						else
						{
							Text = SlpConvert.Int2String(nTmp, m_nDecPtDigits);
						}
					}
				}
			}

			return bValid;
		}
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (!SlpUtils.IsInDesignMode())
			{
				// Pushes the initial m_nValue through clamping and formatting, then sizes
				// MaxLength.
				NumValue = m_nValue;
				SetMaxLength();
			}
		}
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress (e);

			// Hex accepts digits, a-f, A-F and control keys. Decimal accepts a '-' only while the
			// text has none, whatever the caret position; with decimal digits it also accepts the
			// separator from SlpConvert.GetDecPtChar.
			if(m_bIsHex)
			{
				if (!Char.IsControl(e.KeyChar)
					&& !Char.IsDigit(e.KeyChar)
					&& !('a'<= e.KeyChar && e.KeyChar <= 'f')
					&& !('A'<= e.KeyChar && e.KeyChar <= 'F'))
				{
					e.Handled = true;
				}
			}
			else
			{
				if (m_nDecPtDigits > 0)
				{
					string sOrg = Text;

					if (e.KeyChar == '-')
					{
						// '-'は1つかな
						int nDash;
						nDash = sOrg.IndexOf("-");
						if(nDash != -1)
						{
							e.Handled = true;;
						}
					}
					else
					{
						// '.' もしくはｺﾝﾄﾛｰﾙｷｰ.もしくは数値であること
						if (e.KeyChar!=SlpConvert.GetDecPtChar()
							&& !Char.IsControl(e.KeyChar)
							&& !Char.IsDigit(e.KeyChar))
						{
							e.Handled = true;
						}
					}
				}
				else
				{
					string sOrg = Text;

					if (e.KeyChar == '-')
					{
						// '-'は1つかな
						int nDash = sOrg.IndexOf("-");
						if(nDash != -1)
						{
							e.Handled = true;;
						}
					}
					else if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
					{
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
		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			e.Cancel = !DoOnValidating(true);
		}
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged (e);
			// Empty text keeps the previous m_nValue, so the box can be cleared while typing.
			if (this.Text == "")
			{
				return;
			}
			bool valid = true;
			int nPrev = m_nValue;

			try
			{
				if (m_bIsHex)
				{
					m_nValue = Convert.ToInt32(Text, 16);
				}
				else
				{
					m_nValue = SlpConvert.String2Int(this.Text, m_nDecPtDigits, out valid);
				}
				// A lone "-" counts as valid whenever the parse did not throw, so a negative
				// number can be typed starting with its sign.
				if (Text == "-")
				{
					valid = true;
				}
			}
			catch
			{
				valid = false;
			}

			if (valid)
			{
				if (m_nValue != nPrev)
				{
					m_bIsModified = true;
				}
				m_sCurrentText = Text;
			}
			else
			{
				m_nValue = nPrev;
				// Reverting raises this handler again, either with text that parses or with an
				// empty string that returns at once.
				Text = m_sCurrentText;
			}
		}
	}
}
