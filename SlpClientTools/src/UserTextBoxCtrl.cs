/*
 * A Windows Forms user control wraps one right-aligned text box for typing numbers with nDecCount
 * decimals. KeyPress lets through only backspace, digits, and, when enabled, the minus sign and
 * the point. TextChanged reverts the text to its state at the last key press if it stops parsing
 * as a double. Leave pads or cuts the decimals, and reads point-less text as a scaled integer.
 * When bMustMinus is set, Leave and the NumValue setter put a leading minus on the text, while the
 * NumValue getter returns an absolute value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Utils;


namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// UserTextBoxCtrl の概要の説明です。
	/// </summary>
	public class UserTextBoxCtrl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// decCount is the number of decimal places shown and accepted, and m_nValue holds the last
		/// value NumValue read or wrote.
		/// </summary>
		private int decCount,m_nValue;
		public int nDecCount{
			get{return decCount;}
			set{decCount=value;}
		}
		private bool incMinus=true;
		public bool bIncMinus{
			get{return incMinus;}
			set{incMinus=value;}
		}
		public string TextValue
		{
			get{return textBox1.Text;}
			set{textBox1.Text=value;}
		}

		/// <summary>
		/// Holds the text as it was at the last key press, so TextChanged can restore it.
		/// </summary>
		private string tmpstr="";
		/// <summary>
		/// When true, the shown text is forced negative, including zero, which is shown as "-0".
		/// </summary>
		private bool bMustMinus=true;

		public UserTextBoxCtrl()
		{
			// この呼び出しは、デザイナ サポートに必要です。
			InitializeComponent();
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textBox1.Location = new System.Drawing.Point(0, 0);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(160, 21);
			this.textBox1.TabIndex = 0;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
			this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			// 
			// UserTextBoxCtrl
			// 
			this.Controls.Add(this.textBox1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.Name = "UserTextBoxCtrl";
			this.Size = new System.Drawing.Size(168, 24);
			this.Load += new System.EventHandler(this.UserTextBoxCtrl_Load);
			this.Resize += new System.EventHandler(this.UserTextBoxCtrl_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public int NumValue
		{
			get
			{
				try
				{
					bool bret;
					m_nValue = SlpConvert.String2Int(textBox1.Text, decCount, out bret);
					// The sign is dropped, so a result of -125 is returned as 125.
					if( m_nValue < 0 ) {
						m_nValue = Math.Abs( m_nValue );
                    }
                }
				catch
				{
					m_nValue=0;
				}
				return m_nValue;
			}
			set
			{
				try
				{
					m_nValue= Convert.ToInt32(value);
					textBox1.Text = SlpConvert.Int2String(m_nValue, decCount);
					if (bMustMinus)
					{
						textBox1.Text = "-" + textBox1.Text;
					}
				}
				catch
				{
					m_nValue=0;
				}
			}
		}


		private void UserTextBoxCtrl_Load(object sender, System.EventArgs e)
		{
			textBox1.TextAlign=HorizontalAlignment.Right;
		}

		private void UserTextBoxCtrl_Resize(object sender, System.EventArgs e)
		{
			textBox1.Width=this.Width-2;
		}

		private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Allowed key codes are backspace, two slots that stay 0 unless the minus sign or the
			// point is enabled, and the ten digits.
			int[] keybuf=new int[]{8,0,0,48,49,50,51,52,53,54,55,56,57};
			if(incMinus)	keybuf[1]=45;
			if(decCount>0)	keybuf[2]=46;
			int mm=0;
			for(int i=0;i<13;i++){
				if((int)e.KeyChar==keybuf[i])
					mm++;
			}
			if(mm==0){
				e.Handled = true;
			}

			// KeyPress fires before the text box applies the key, so this saves the text before
			// the change.
			tmpstr=textBox1.Text;
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// A lone "-" and empty text are skipped so the user can begin a negative number or
				// clear the box.
				if(textBox1.Text!="-" && textBox1.Text!=""){
					double k = Convert.ToDouble(textBox1.Text);
				}
			}
			catch{
				textBox1.Text=tmpstr;
				textBox1.SelectionStart=textBox1.Text .Length  ;
			}
		}

		private void textBox1_Leave(object sender, System.EventArgs e)
		{
			if(decCount>0)
			{

				int j = textBox1.Text.Length;
				int k=0;
				if(textBox1.Text.IndexOf(".")>-1 )
				{
					int p = textBox1.Text.IndexOf(".");
					// k is the count of digits after the point: for "1.25", p is 1 and j is 4, so
					// Substring(1, 2) is ".2" and k is 2.
					k= textBox1.Text.Substring(p, j-p-1).Length;
					if (k > decCount) 
					{
						// With decCount 1, "1.25" is cut to "1.2" without rounding.
						string strRet=textBox1.Text.Substring(0, p+decCount+1) ;
						textBox1.Text=strRet;
					}
					else if (k < decCount)
					{
						string strRet=textBox1.Text;
						
						// With decCount 3, "1.2" is padded to "1.200".
						for(int n=0; n<(decCount-k); n++){
							strRet += "0";
						}

						textBox1.Text=strRet;
					}
				}
				else
				{
					// Text without a point is read as a scaled integer. With decCount 3, "1250"
					// becomes 1.25, which is shown with decCount decimals as "1.250".
					int n;
					// Text that is not a plain integer is left unchanged.
					if (!int.TryParse(textBox1.Text, out n)) return;
					if( n != 0 ) {
						double d=1;
						for (int m=0;m<decCount;m++) {
							d=d*10;
                        }
						double nn = n/d;
						string strRet = nn.ToString("F" + decCount);
						textBox1.Text = strRet;
                    } else if(bMustMinus) {
                        string sZeroPt = "0";
                        for(int i = 1; i < decCount; ++i) {
                            sZeroPt += "0";
                        }
                        // Zero becomes negative zero with decCount digits, such as "-0.00" for
                        // decCount 2.
                        textBox1.Text = "-0." + sZeroPt;
					}
				}
			} 
			else
			{
				int nVal;
				if (!int.TryParse(textBox1.Text, out nVal)) return;
				if (nVal == 0 && bMustMinus)
				{
					textBox1.Text = "-0";
				}
			}

			if (bMustMinus)
			{
				// Only positive values get a minus prepended, so negative or zero text is left as
				// is.
				if (Convert.ToDouble(textBox1.Text) > 0)
				{
					textBox1.Text = "-" + textBox1.Text;
				}
			}
		}
	}
}
