/*
 * A dialog that shows one family's preset key colours in a three-column list: number, name and a
 * colour swatch. Load picks the list to edit, sorts it with KeyColorComparer and builds one row
 * per entry, keeping the entry itself in the row's Tag. The selected row feeds the name box.
 * Double-clicking a row opens the same colour picker as the Color button. OK walks the rows and
 * copies each name and swatch colour into its tagged entry.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits the names and colours of the preset key colours of one scale family. The caller
	/// sets the list of that family (SlpPresetKeyColor entries) and leaves the others null; the
	/// first list set is the one edited. OK writes the changes into the list's entries.
	/// </summary>
	public class EditPresetKeyColor : FormEx
	{
		/// <summary>Highest colour number a UNI-7 preset key can hold</summary>
		public static int m_nUni7KeyColorsMaxNum = 63;

		/// <summary>SR key colours</summary>
		public ArrayList m_aSrPresetKeyColors = null;
		/// <summary>UNI-7 key colours</summary>
		public ArrayList m_aUni7PresetKeyColors = null;
		/// <summary>UNI-8 key colours</summary>
		public ArrayList m_aUNI8PresetKeyColors = null;
		/// <summary>UNI-9 key colours</summary>
		public ArrayList m_aUNI9PresetKeyColors = null;
		/// <summary>UNI-10 key colours</summary>
		public ArrayList m_aUNI10PresetKeyColors = null;
		/// <summary>WM-AI key colours</summary>
		public ArrayList m_aWMAIPresetKeyColors = null;
		/// <summary>WM-MICRO key colours</summary>
		public ArrayList m_aWMMICROPresetKeyColors = null;

		/// <summary>The list edited</summary>
		private ArrayList m_aColors;
		private ListViewEx listViewColors;
		private TextBox textBoxName;

		public EditPresetKeyColor()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.listViewColors = new ListViewEx();
			LabelTitleEx labelName = new LabelTitleEx();
			this.textBoxName = new TextBox();
			ButtonEx buttonColor = new ButtonEx();
			ButtonEx buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			this.listViewColors.Location = new Point(12, 12);
			this.listViewColors.Size = new Size(300, 260);
			this.listViewColors.View = View.Details;
			this.listViewColors.FullRowSelect = true;
			this.listViewColors.HideSelection = false;
			this.listViewColors.MultiSelect = false;
			this.listViewColors.Columns.Add(ResourceManage.GetString("No"), 50);
			this.listViewColors.Columns.Add(ResourceManage.GetString("Name"), 160);
			this.listViewColors.Columns.Add(ResourceManage.GetString("Color"), 70);
			this.listViewColors.SelectedIndexChanged += new EventHandler(this.listViewColors_SelectedIndexChanged);
			this.listViewColors.DoubleClick += new EventHandler(this.buttonColor_Click);

			labelName.Text = ResourceManage.GetString("Name");
			labelName.Location = new Point(12, 285);
			labelName.Size = new Size(60, 20);
			this.textBoxName.Location = new Point(76, 282);
			this.textBoxName.Size = new Size(236, 21);
			this.textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);

			buttonColor.ButtonType = ButtonEx.ButtonTypes.Edit;
			buttonColor.Text = ResourceManage.GetString("Color...");
			buttonColor.Location = new Point(324, 12);
			buttonColor.Click += new EventHandler(this.buttonColor_Click);
			DialogLayout.InitOkCancel(buttonOK, buttonCancel, new Point(324, 240), new Point(324, 276), new EventHandler(this.buttonOK_Click));

			this.Controls.Add(this.listViewColors);
			this.Controls.Add(labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(buttonColor);
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(420, 316);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("Preset Key Colors"));
			this.Load += new EventHandler(this.EditPresetKeyColor_Load);
			this.ResumeLayout(false);
		}

		private void EditPresetKeyColor_Load(object sender, EventArgs e)
		{
			// When several lists are set, the earliest in this array wins: SR first, WM-MICRO
			// last.
			ArrayList[] aLists = { m_aSrPresetKeyColors, m_aUni7PresetKeyColors, m_aUNI8PresetKeyColors,
				m_aUNI9PresetKeyColors, m_aUNI10PresetKeyColors, m_aWMAIPresetKeyColors, m_aWMMICROPresetKeyColors };
			foreach (ArrayList aList in aLists)
			{
				if (aList != null)
				{
					m_aColors = aList;
					break;
				}
			}
			// With no list set the dialog opens empty, and OK then has no rows to write back.
			if (m_aColors == null)
			{
				return;
			}
			// Sort works in place on the caller's list, so its order changes even if the dialog is
			// cancelled.
			m_aColors.Sort(new KeyColorComparer());
			// The items hold copies: the entries change only on OK.
			foreach (SlpPresetKeyColor color in m_aColors)
			{
				ListViewItem item = new ListViewItem(color.m_nColorNo.ToString());
				// Without this the row style would be used for every cell and the swatch's
				// BackColor would not show.
				item.UseItemStyleForSubItems = false;
				item.SubItems.Add(color.m_sColorName);
				// The swatch cell holds no text; its BackColor carries the colour, which OK reads
				// back with ToArgb, the inverse of FromArgb here.
				item.SubItems.Add(string.Empty).BackColor = Color.FromArgb(color.m_nColor);
				item.Tag = color;
				this.listViewColors.Items.Add(item);
			}
			if (this.listViewColors.Items.Count > 0)
			{
				// Selecting the first row raises SelectedIndexChanged, which enables the name box
				// and fills it.
				this.listViewColors.Items[0].Selected = true;
			}
		}

		private ListViewItem SelectedItem
		{
			get { return this.listViewColors.SelectedItems.Count > 0 ? this.listViewColors.SelectedItems[0] : null; }
		}

		private void listViewColors_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListViewItem item = SelectedItem;
			this.textBoxName.Enabled = (item != null);
			this.textBoxName.Text = (item != null) ? item.SubItems[1].Text : string.Empty;
		}

		private void textBoxName_TextChanged(object sender, EventArgs e)
		{
			ListViewItem item = SelectedItem;
			if (item != null)
			{
				// Each keystroke goes straight into the selected row's name cell. Leading and
				// trailing blanks are trimmed only on OK.
				item.SubItems[1].Text = this.textBoxName.Text;
			}
		}

		private void buttonColor_Click(object sender, EventArgs e)
		{
			ListViewItem item = SelectedItem;
			if (item == null)
			{
				return;
			}
			using (ColorDialog dlg = new ColorDialog())
			{
				// The picker starts from the current swatch, and a cancelled pick leaves the
				// swatch as it was.
				dlg.Color = item.SubItems[2].BackColor;
				dlg.FullOpen = true;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					item.SubItems[2].BackColor = dlg.Color;
				}
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in this.listViewColors.Items)
			{
				// Every row's Tag was set on Load to an SlpPresetKeyColor, so the cast holds for
				// all rows.
				SlpPresetKeyColor color = (SlpPresetKeyColor)item.Tag;
				color.m_sColorName = item.SubItems[1].Text.Trim();
				color.m_nColor = item.SubItems[2].BackColor.ToArgb();
			}
			DialogResult = DialogResult.OK;
		}
	}
}
