/*
 * Provides a text box for numeric entry with an optional fixed number of decimal places. Key
 * presses are filtered to digits and control characters, plus the decimal point when
 * m_nDecPtDigits is above zero. Any text change that no longer converts to a decimal reverts to
 * the last text that did. At run time, control creation applies FieldLength as MaxLength and sets
 * an upper limit of FieldLength - 1 nines, which turns on range checking. On validation
 * DoOnValidating normalizes the text, checks it against that limit, reports problems in a message
 * box and hands the value to OnNumericValueChanged, whose result decides whether focus may leave.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
    /// <summary>
    /// テキスト内容を数値表示するテキストボックスです
    /// </summary>
    public class IzDecimalTextBox : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// テキスト更新時にコールされるデリゲートです。
        /// </summary>
        /// <returns>TRUE:編集内容は有効/ FALSE:編集内容は無効</returns>
        public delegate bool OnNumericValueChangedDelegate(object sender , ref int nValue);

        /// <summary>
        /// 小数点以下の桁数 [0:整数/1:ラベル値の10の位/ 2:ラベル値の100の位]
        /// </summary>
		public int m_nDecPtDigits = 1;

        /// <summary>
        /// The maximum starts below the minimum, which keeps UseRangeCheck false until SetMaxLength
        /// sets a minimum of 0 and a maximum made of nines.
        /// </summary>
        private long m_nMinValue = 0;
        private long m_nMaxValue = -1;
        private int m_nFieldLength;//field内でのMaxLength

        /// <summary>
        /// Holds the last text that converted to a decimal; it starts empty, so an invalid first
        /// entry reverts to an empty box.
        /// </summary>
        private string m_sCurrentText = "";

        /// <summary>
        /// 表示桁数
        /// </summary>
        public int FieldLength
        {
            // Only stores the length; it takes effect through SetMaxLength when the control is
            // created, so a later change does not alter MaxLength or the range.
            get { return m_nFieldLength; }
            set { m_nFieldLength = value; }
        }

        /// <summary>
        /// Textが変更されたときに発生するイベントです
        /// </summary>
        public event OnNumericValueChangedDelegate OnNumericValueChanged;

        /// <summary>
        /// 範囲チェックを行うか
        /// </summary>
        private bool UseRangeCheck { get { return m_nMaxValue >= m_nMinValue ? true : false; } }

        /// <summary>
        /// 範囲内に納まるように丸める
        /// </summary>
        /// <param name="nValue">数値</param>
        /// <returns>補正値</returns>
        public long LimitCheck(int nValue)
        {
            // With a range of 0 to 9999, 12345 returns 9999 and -3 returns 0; with range checking
            // off the value comes back unchanged.
            if (UseRangeCheck)
            {
				if(nValue >  m_nMaxValue) return m_nMaxValue;
				if(nValue <  m_nMinValue) return m_nMinValue;
			}

			return nValue;
        }

		/// <summary>
		/// MaxLength変更
		/// </summary>
		private void SetMaxLength()
		{
			string str = "";
			// Builds a string of FieldLength - 1 nines, so FieldLength 5 gives a maximum of 9999
			// and a minimum of 0, while MaxLength is set to the full FieldLength. FieldLength 0 or 1
			// gives no nines, and range checking stays off.
			for (int i = 1; i <= m_nFieldLength - 1; i++)
			{
				str += "9";
			}
			base.MaxLength = m_nFieldLength;
			m_nMinValue = 0L;
			m_nMaxValue = (str == "") ? -1L : Convert.ToInt64(str);
		}

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <param name="bShowFeedback">フィードバック表示するか</param>
        /// <returns>結果</returns>
        public bool DoOnValidating(bool bShowFeedback)
        {
            bool bResult = true;
            long nValue = 0;
            char cPT = SlpConvert.GetDecPtChar();

            if (this.Text.IndexOf(cPT) >= 0)
            {
                try
                {
                    // Text with a decimal point goes through SlpConvert.GetDecString before
                    // conversion; Convert.ToInt64 on a decimal rounds to the nearest whole number,
                    // halves going to the even one, so "12.6" yields 13.
                    this.Text = SlpConvert.GetDecString(this.Text);
                    nValue = Convert.ToInt64(Convert.ToDecimal(this.Text));
                }
                catch
                {
                    bResult = false;
                }
            }
            else
            {
                try
                {
                    // Empty text counts as zero, and writing the parsed number back drops leading
                    // zeros, so "007" becomes "7"; each assignment to Text runs OnTextChanged
                    // again.
                    if (this.Text == "") this.Text = "0";
                    nValue = Convert.ToInt64(this.Text);
                    this.Text = Convert.ToString(nValue);
                }
                catch
                {
                    bResult = false;
                }
            }


            // Text that does not convert skips the range check and the callback, and fails
            // validation even when no message is shown.
            if (!bResult)
            {
                if (bShowFeedback)
                {
					MessageBox.Show(ResourceManage.GetString("MsgValNotNum"), SlpApp.theApp.sSoftName);
                }
            }
            else if (!CheckRangeDecimal(this.Text, m_nDecPtDigits))
            {
                if (bShowFeedback)
                {
                    // The limits are shown in decimal form through Long2String, so a maximum of
                    // 9999 with two decimals appears as 99.99.
                    MessageBox.Show(string.Format(ResourceManage.GetString("MsgValOutOfRange"),
                                                  Long2String(m_nMinValue, m_nDecPtDigits),
                                                  Long2String(m_nMaxValue, m_nDecPtDigits)),
				                                  SlpApp.theApp.sSoftName);
                }
                bResult = false;
            }

            if (bResult && OnNumericValueChanged != null)
            {
                // The value is narrowed to int for the delegate, and the handler's return value
                // becomes the result, so a handler can still reject text that passed every check
                // here.
                int nV = (int)nValue;
                bResult = OnNumericValueChanged(this, ref nV);
            }

            return bResult;
        }


        /// <summary>
        /// long型を小数表現の文字列に変換
        /// </summary>
        /// <param name="nValue">変換する値</param>
        /// <param name="nDecPtDigits">文字列化したときの小数点以下の桁数</param>
        /// <returns>変換生成した文字列</returns>
        private static string Long2String(long nValue, int nDecPtDigits)
        {
            // With no decimals the number is written as it is, with no point.
            if (nDecPtDigits <= 0)
            {
                return nValue.ToString();
            }
            char cPT = SlpConvert.GetDecPtChar();
            int ii, nKeta = 1;
            for (ii = 0; ii < nDecPtDigits; ++ii) nKeta *= 10;

            // For 9999 with 2 digits, nKeta is 100, giving 99, the point and 99, so "99.99"; for 5
            // the remainder is padded to " 5" and the space becomes a zero, giving "0.05".
            return (string.Format("{0}{1}{2," + nDecPtDigits.ToString() + "}" , nValue / nKeta, cPT, nValue % nKeta)).Replace(' ', '0');
        }

        /// <summary>
        /// 入力文字列が指定された範囲内に納まっているかチェック
        /// </summary>
        /// <param name="sText">入力文字列</param>
        /// <param name="nDecPtDigits">小数点桁数</param>
        /// <returns>範囲内に納まっている場合は true</returns>
        private bool CheckRangeDecimal(string sText, int nDecPtDigits)
        {
            bool bResult = true;
            long nValue = 0;
            try
            {
                // Without decimals the whole number is compared directly with both limits; text
                // that fails to convert returns false through the catch.
                if (nDecPtDigits <= 0)
                {
                    nValue = Convert.ToInt64(sText);
                    if (UseRangeCheck && (nValue < m_nMinValue || nValue > m_nMaxValue)) bResult = false;
                }
                else if (UseRangeCheck)
                {
                    // When decimals are set but range checking is off, this branch is skipped and
                    // any text that reaches here passes.
                    char cPT = SlpConvert.GetDecPtChar();
                    // With decimals, the digit count, counting at least nDecPtDigits decimals, is
                    // compared against the length of the maximum, with the point ignored. For
                    // example, when the maximum is 9999 with 2 decimals (99.99), "12.345" has 5
                    // digits and fails, and so do "999" and "999.9", which count as 999.00.
                    int nMaxLen = Convert.ToString(m_nMaxValue).Length;

                    if (this.Text.IndexOf(cPT) >= 0)
                    {
                        string[] arrSrc = sText.Split(cPT);

                        if ((arrSrc[0].Length + Math.Max(arrSrc[1].Length, nDecPtDigits)) > nMaxLen) bResult = false;
                    }
                    else
                    {
                        if ((sText.Length + nDecPtDigits) > nMaxLen) bResult = false;
                    }
                }
            }
            catch
            {
                bResult = false;
            }

            return bResult;

        }

      
        /// <summary>
        /// 描画の初期化時コール用
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // MaxLength and the range are set only at run time, not in the designer, so
            // FieldLength must be set before the control is created.
            if ( ! SlpUtils.IsInDesignMode() )
            {
                SetMaxLength();
            }
        }      
        
        /// <summary>
        /// キー入力
        /// </summary>
        /// <param name="e">引数</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Marking a key as Handled drops it. Control characters such as backspace pass so
            // editing still works. Pasted text is not filtered here and is caught by OnTextChanged
            // instead.
            if (m_nDecPtDigits > 0)
            {
                if ((e.KeyChar != SlpConvert.GetDecPtChar()) &&
                    !char.IsControl(e.KeyChar) &&
                    !char.IsDigit(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
            else
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// フォントの初期化
        /// </summary>
        private void InitializeComponent()
        {
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.Size = new System.Drawing.Size(100, 24);
        }

        /// <summary>
        /// 検証時に発生
        /// </summary>
        /// <param name="e">引数</param>
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            // Cancelling keeps focus in the box until the text passes, and each failure shows its
            // message first.
            e.Cancel = (DoOnValidating(true) ? false : true);
        }

        /// <summary>
        /// テキスト内容の変更時に発生
        /// </summary>
        /// <param name="e">引数</param>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            // Empty text is allowed but not stored, so after clearing the box an invalid entry
            // returns to the last number rather than to empty.
            if (this.Text == "") return;

            bool bTextChanged = true;

            try
            {
                Convert.ToDecimal(this.Text);
            }
            catch
            {
                bTextChanged = false;
            }

            if (bTextChanged)
            {
                m_sCurrentText = this.Text;
            }
            else
            {
                // Restoring Text raises OnTextChanged again, which then stops, since the restored
                // text either converts or is empty.
                this.Text = m_sCurrentText;
            }
        }

		#region MaxLength

		/// <summary>
		/// MaxLength
		/// </summary>
		[Browsable(false)]
		public override int MaxLength
		{
			get
			{
				// Passes straight through to the base; only the Browsable(false) attribute
				// differs, which hides the property from the designer's property grid.
				return base.MaxLength;
			}
			set
			{
				base.MaxLength = value;
			}
		}

		/// <summary>
		/// Multiline
		/// </summary>
		[Browsable(false)]
		public override bool Multiline
		{
			get
			{
				return base.Multiline;
			}
			set
			{
				base.Multiline = value;
			}
		}


		#endregion


    }

}
