using System;
using System.ComponentModel;
using System.Drawing;

namespace Teltavik.Slp.SlpClientTools.Indicator.Control
{
	/// <summary>
	/// The description box of the indicator editors (tare and instruction names): a text box
	/// that fills the control, with the control's Text, font, length limit and line mode.
	/// </summary>
	public class IzDescTextBox : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox m_textBox;

		public IzDescTextBox()
		{
			m_textBox = new System.Windows.Forms.TextBox();
			m_textBox.Dock = System.Windows.Forms.DockStyle.Fill;
			m_textBox.Name = "textBoxDesc";
			m_textBox.TextChanged += new EventHandler(m_textBox_TextChanged);
			Controls.Add(m_textBox);
			Name = "IzDescTextBox";
		}

		/// <summary>
		/// The description.
		/// </summary>
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get { return m_textBox.Text; }
			set { m_textBox.Text = value ?? string.Empty; }
		}

		/// <summary>
		/// Most characters the description may have.
		/// </summary>
		public int MaxLength
		{
			get { return m_textBox.MaxLength; }
			set { m_textBox.MaxLength = value > 0 ? value : 32767; }
		}

		/// <summary>
		/// The description may have several lines.
		/// </summary>
		public bool Multiline
		{
			get { return m_textBox.Multiline; }
			set { m_textBox.Multiline = value; }
		}

		/// <summary>
		/// Puts the caret in the description, with its text selected.
		/// </summary>
		public void SetFocus()
		{
			m_textBox.Focus();
			m_textBox.SelectAll();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			m_textBox.Font = Font;
		}

		private void m_textBox_TextChanged(object sender, EventArgs e)
		{
			OnTextChanged(e);
		}
	}
}
