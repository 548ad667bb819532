/*
 * A dialog for picking a keyboard type from a column of radio buttons. OK turns the checked button
 * into an integer code in m_nKeyboardType and closes with DialogResult.OK. Cancel closes without
 * changing the code.
 */
using System;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools {
	public partial class SelectNet4KeyboardType : Teltavik.Slp.UI.WinControls.FormEx {
		/// <summary>
		/// UNI-9 starts checked and has no branch in button1_Click, so choosing it leaves this
		/// value as it is.
		/// </summary>
		public int m_nKeyboardType = 2;

		public SelectNet4KeyboardType() {
			InitializeComponent();

			ResourceManage.ChangeControlText(Controls);
		}

		private void button1_Click(object sender, EventArgs e) {
			// Each checked button writes its code; for example, WM-MICRO checked sets 12.
			if (radioButtonWmai.Checked) m_nKeyboardType = 1;
			if (radioButtonUni8.Checked) m_nKeyboardType = 3;
			if (radioButtonUni10BR10.Checked) m_nKeyboardType = 4;
			if (radioButtonUni10BR12.Checked) m_nKeyboardType = 5;
			if (radioButtonUni10B10.Checked) m_nKeyboardType = 6;
			if (radioButtonUni10B12.Checked) m_nKeyboardType = 7;
			if (radioButtonUni10ER10.Checked) m_nKeyboardType = 8;
			if (radioButtonUni10ER12.Checked) m_nKeyboardType = 9;
			if (radioButtonUni10E10.Checked) m_nKeyboardType = 10;
			if (radioButtonUni10E12.Checked) m_nKeyboardType = 11;
			if (radioButtonWmMicro.Checked) m_nKeyboardType = 12;
			DialogResult = DialogResult.OK;
		}

		private void buttonEx1_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
		}
	}
}
