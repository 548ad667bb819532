/*
 * A colour dialog built in code in the constructor, with one drop-down list per colour part. On
 * Load each list shows the matching entry of m_aColors, and OK copies the chosen indexes back. So
 * m_aColors must be filled between construction and ShowDialog. A stored value is simply the list
 * index in aColors order: 0 None, 1 Red, 2 Blue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Picks the colour of each part of a description string (title, text, border).
	/// The caller fills m_aColors before ShowDialog and reads it back after OK.
	/// </summary>
	public class EditFontColor : FormEx
	{
		/// <summary>The colour of each SlpFontColorPart, as SlpFontColors values</summary>
		public int[] m_aColors = new int[(int)SlpFontColorPart.PART_COUNT];

		private ComboBox[] m_aCombos = new ComboBox[(int)SlpFontColorPart.PART_COUNT];

		public EditFontColor()
		{
			// The loop runs over m_aCombos, whose length is PART_COUNT, and reads aParts[i], so
			// PART_COUNT may not exceed the three names here.
			string[] aParts = { "Title", "Text", "Border" };
			string[] aColors = { "None", "Red", "Blue" };
			this.Text = ResourceManage.GetString("Font Color");
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			// The height grows 30 pixels per part. With three parts it is 60 + 90 = 150, leaving
			// room for the buttons placed at 25 + 90 = 115.
			this.ClientSize = new Size(260, 60 + 30 * aParts.Length);
			for (int i = 0; i < m_aCombos.Length; i++)
			{
				Label label = new Label();
				label.Text = ResourceManage.GetString(aParts[i]);
				label.Location = new Point(12, 15 + 30 * i);
				label.Size = new Size(90, 20);
				ComboBox combo = new ComboBox();
				combo.DropDownStyle = ComboBoxStyle.DropDownList;
				foreach (string sColor in aColors)
					combo.Items.Add(ResourceManage.GetString(sColor));
				combo.Location = new Point(110, 12 + 30 * i);
				combo.Size = new Size(135, 21);
				m_aCombos[i] = combo;
				this.Controls.Add(label);
				this.Controls.Add(combo);
			}
			ButtonEx buttonOK = new ButtonEx();
			buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			buttonOK.Text = ResourceManage.GetString("OK");
			buttonOK.Location = new Point(60, 25 + 30 * aParts.Length);
			// OK has no DialogResult of its own: its handler first stores the selections and then
			// sets DialogResult, which closes the form. Cancel closes without touching m_aColors.
			buttonOK.Click += new EventHandler(buttonOK_Click);
			ButtonEx buttonCancel = new ButtonEx();
			buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			buttonCancel.Text = ResourceManage.GetString("Cancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(160, 25 + 30 * aParts.Length);
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.Load += new EventHandler(EditFontColor_Load);
		}

		private void EditFontColor_Load(object sender, EventArgs e)
		{
			// Out-of-range values fall back to entry 0, so a stored 3 or -1 shows as None.
			for (int i = 0; i < m_aCombos.Length; i++)
				m_aCombos[i].SelectedIndex = (m_aColors[i] >= 0 && m_aColors[i] < m_aCombos[i].Items.Count) ? m_aColors[i] : 0;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < m_aCombos.Length; i++)
				m_aColors[i] = m_aCombos[i].SelectedIndex;
			DialogResult = DialogResult.OK;
		}
	}
}
