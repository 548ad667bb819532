using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// What the preset editors (EditIndexPreset, EditSrPreset, EditUni7Preset) share: the
	/// preset's name over the list of its keys, OK (SavePreset, then close) and Cancel beside
	/// the list, the flags their callers read back (bIsCancel, IsFormClosed) and the storing of
	/// a preset's row and key rows. Each editor runs as a dialog or docked in the main window.
	/// </summary>
	public abstract class PresetEditorBase : FormEx
	{
		/// <summary>The client</summary>
		public SlpClient m_SlpClient = null;
		/// <summary>True when the preset is new</summary>
		public bool m_bIsAddNew = false;
		/// <summary>True when the editor was left with Cancel</summary>
		public bool bIsCancel = false;

		private bool m_bIsFormClosed = false;
		protected TextBox textBoxName;
		protected ListViewEx listViewKeys;

		/// <summary>True once the editor has closed</summary>
		public bool IsFormClosed
		{
			get { return m_bIsFormClosed; }
		}

		/// <summary>Adds a title (its string key) at the left of the row at nTop.</summary>
		protected void AddLabel(string sKey, int nTop)
		{
			LabelTitleEx label = new LabelTitleEx();
			label.Text = ResourceManage.GetString(sKey);
			label.Location = new Point(12, nTop);
			label.Size = new Size(80, 20);
			this.Controls.Add(label);
		}

		/// <summary>Adds the preset's name at the top.</summary>
		protected void AddNameField()
		{
			AddLabel("Name", 15);
			this.textBoxName = new TextBox();
			this.textBoxName.Location = new Point(96, 12);
			this.textBoxName.Size = new Size(250, 21);
			this.Controls.Add(this.textBoxName);
		}

		/// <summary>
		/// Adds the key list, one row a key, at nTop with the size given; a column for each title
		/// (string key) with its width.
		/// </summary>
		protected void AddKeyList(int nTop, Size size, string[] aTitles, int[] aWidths)
		{
			this.listViewKeys = new ListViewEx();
			this.listViewKeys.Location = new Point(12, nTop);
			this.listViewKeys.Size = size;
			this.listViewKeys.View = View.Details;
			this.listViewKeys.FullRowSelect = true;
			this.listViewKeys.HideSelection = false;
			this.listViewKeys.MultiSelect = false;
			for (int i = 0; i < aTitles.Length; i++)
			{
				this.listViewKeys.Columns.Add(ResourceManage.GetString(aTitles[i]), aWidths[i]);
			}
			this.Controls.Add(this.listViewKeys);
		}

		/// <summary>Adds a button of a type, its text a string key, at a place.</summary>
		protected void AddButton(ButtonEx.ButtonTypes type, string sKey, Point location, EventHandler click)
		{
			ButtonEx button = new ButtonEx();
			button.ButtonType = type;
			button.Text = ResourceManage.GetString(sKey);
			button.Location = location;
			button.Click += click;
			this.Controls.Add(button);
		}

		/// <summary>
		/// Adds OK and Cancel at nX, OK at nTop, and gives the form its size and the look of a
		/// dialog.
		/// </summary>
		protected void AddOKCancel(int nX, int nTop, Size clientSize)
		{
			AddButton(ButtonEx.ButtonTypes.OK, "OK", new Point(nX, nTop), new EventHandler(this.buttonOK_Click));
			AddButton(ButtonEx.ButtonTypes.Cancel, "Cancel", new Point(nX, nTop + 36), new EventHandler(this.buttonCancel_Click));
			this.ClientSize = clientSize;
			DialogLayout.SetDialogFrame(this, null);
			this.FormClosed += new FormClosedEventHandler(this.PresetEditor_FormClosed);
		}

		/// <summary>Stores what OK keeps of the preset.</summary>
		protected abstract void SavePreset();

		/// <summary>
		/// Stores the preset row edited: a new preset (oldRow null) is logged, added to the presets
		/// and to the caller's list of presets (aKbdRows, at nIdx) and becomes oldRow; a stored one
		/// is logged and takes the edited values.
		/// </summary>
		/// <returns>True when the row is new or one of its values changed</returns>
		protected bool StorePresetRow(SlpDbTable table, DataTable dataTable, DataRow rowEdit, ref DataRow oldRow,
			ArrayList aKbdRows, int nIdx, long nRecNo)
		{
			bool bChanged = true;
			if (oldRow == null)
			{
				m_SlpClient.LogAddition(table, nRecNo);
				dataTable.Rows.Add(rowEdit);
				if (aKbdRows != null)
				{
					aKbdRows.Insert(Math.Min(nIdx, aKbdRows.Count), rowEdit);
				}
				oldRow = rowEdit;
			}
			else
			{
				bChanged = table.IsRowModified(oldRow, rowEdit);
				m_SlpClient.LogUpdate(table, nRecNo);
				table.CopyRowValues(oldRow, rowEdit);
			}
			table.Update(dataTable);
			return bChanged;
		}

		/// <summary>
		/// Replaces the stored key rows of the preset with the rows of its slots.
		/// </summary>
		protected static void StoreKeys(SlpDbTable table, DataTable dataTable, ArrayList aSlots, long nRecNo)
		{
			// The slots' values are taken first: some slot rows belong to the key table.
			ArrayList aValues = new ArrayList();
			foreach (DataRow row in aSlots)
			{
				if (row != null)
				{
					aValues.Add(row.ItemArray);
				}
			}
			dataTable.Clear();
			foreach (object[] aRow in aValues)
			{
				dataTable.Rows.Add(aRow);
			}
			table.UpdateChildRows(nRecNo, dataTable);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				SavePreset();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			bIsCancel = true;
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void PresetEditor_FormClosed(object sender, FormClosedEventArgs e)
		{
			m_bIsFormClosed = true;
		}
	}
}
