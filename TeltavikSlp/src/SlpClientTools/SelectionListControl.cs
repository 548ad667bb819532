using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The record list of the selection dialogs: a list of the records of one table (DataTableId)
	/// with Select, Add, Edit, Delete and Cancel buttons. The dialog owns the records: it
	/// declares the columns (m_aColumns), hands over each row's texts through GetItemData, and
	/// does the adding, editing and deleting in the DoAdd, DoEdit and DoDelete handlers; the
	/// list then shows the change and selects the row the handler names. m_nSelectMode decides
	/// which buttons are offered; the client's permissions for the table decide which are
	/// enabled.
	/// </summary>
	public class SelectionListControl : UserControl
	{
		#region Delegates and types
		/// <summary>
		/// Fills the texts of row nIdx (one a column) and its tag; false when there is no such row.
		/// </summary>
		public delegate bool GetItemDataDelegate(int nIdx, ref string[] aStrings, ref object listViewItemTag);

		/// <summary>
		/// Adds a record; nIdx comes in as the selected row and goes out as the new record's row,
		/// bIsNew tells whether a row was added (false when an existing one was overwritten).
		/// False when nothing changed.
		/// </summary>
		public delegate bool DoAddDelegate(ref int nIdx, ref bool bIsNew);

		/// <summary>
		/// Edits the record of row nIdx; nIdx goes out as its row after the edit, bIsNew tells
		/// whether the edit made a new record. False when nothing changed.
		/// </summary>
		public delegate bool DoEditDelegate(ref int nIdx, ref bool bIsNew);

		/// <summary>
		/// Deletes the record of row nIdx; false when nothing was deleted.
		/// </summary>
		public delegate bool DoDeleteDelegate(int nIdx);

		/// <summary>
		/// The Cancel (Close or Back) button was pressed.
		/// </summary>
		public delegate void DoCancelDelegate();

		/// <summary>
		/// A record was chosen (Select button, double click or Enter); m_nSelectionIdx is its row.
		/// </summary>
		public delegate void DoSelectDelegate();

		/// <summary>
		/// The selected row changed to nIdx (-1 for none).
		/// </summary>
		public delegate void DoSelectedIndexChangedDelegate(int nIdx);

		/// <summary>
		/// A column heading was clicked; selectedCol is its column. Only raised when EnableSort
		/// is set.
		/// </summary>
		public delegate void DoColumnHeaderClickedDelegate();

		/// <summary>
		/// The list's buttons, for buttonRename.
		/// </summary>
		public enum ButtonType
		{
			Select,
			Add,
			Edit,
			Delete,
			Cancel,
		}
		#endregion

		#region Handlers set by the dialog
		public GetItemDataDelegate GetItemData;
		public DoAddDelegate DoAdd;
		public DoEditDelegate DoEdit;
		public DoDeleteDelegate DoDelete;
		public DoCancelDelegate DoCancel;
		public DoSelectDelegate DoSelect;
		public DoSelectedIndexChangedDelegate DoSelectedIndexChanged;
		public DoColumnHeaderClickedDelegate DoColumnHeaderClicked;
		#endregion

		#region Members
		/// <summary>Client whose permissions decide which buttons are enabled.</summary>
		public SlpClient m_SlpClient;

		/// <summary>Columns (SelectionListCtrlColumn), set before the first RefreshItems.</summary>
		public ArrayList m_aColumns = new ArrayList();

		/// <summary>Which buttons are offered.</summary>
		public SelectionListMode m_nSelectMode = SelectionListMode.AddEditDelete;

		/// <summary>
		/// Row of the chosen record: set when a row is selected or chosen and kept after the
		/// dialog closes; -1 for none.
		/// </summary>
		public int m_nSelectionIdx = -1;

		/// <summary>
		/// Set by the first RefreshItems, which lays out the columns and reads every row; while
		/// set, RefreshItems only brings the rows up to date. Clearing it makes the next
		/// RefreshItems start over.
		/// </summary>
		public bool m_bIsInitialized = false;

		/// <summary>Column of the last heading clicked.</summary>
		public int selectedCol = 0;

		public ListView listItem;
		public ButtonEx buttonSelect;
		public ButtonEx buttonAdd;
		public ButtonEx buttonEdit;
		public ButtonEx buttonDelete;
		public ButtonEx buttonCancel;
		private Label labelRecordCount;

		private SlpDataTableId m_nDataTableId;
		private bool m_bIsShowRecordCount = true;
		private bool m_bAllowChangeRecord = true;
		private bool m_bEnableSort = false;
		private bool m_bInSelectionChange = false;
		private int m_nSelectionEvents = 0;

		// The buttons the mode offers (their Visible reads false while the dialog is hidden).
		private bool m_bOfferSelect = false;
		private bool m_bOfferAdd = true;
		private bool m_bOfferEdit = true;
		private bool m_bOfferDelete = true;

		private const int BUTTON_WIDTH = 62;
		private const int BUTTON_HEIGHT = 30;
		private const int BUTTON_STEP = 68;
		private const int MARGIN = 5;
		#endregion

		public SelectionListControl()
		{
			InitializeComponent();
			ResourceManage.ChangeControlText(this.Controls);
		}

		private void InitializeComponent()
		{
			this.listItem = new ListView();
			this.buttonSelect = new ButtonEx();
			this.buttonAdd = new ButtonEx();
			this.buttonEdit = new ButtonEx();
			this.buttonDelete = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.labelRecordCount = new Label();
			this.SuspendLayout();

			InitButton(this.buttonSelect, "buttonSelect", "&Select", ButtonEx.ButtonTypes.Select, 0);
			InitButton(this.buttonAdd, "buttonAdd", "&Add", ButtonEx.ButtonTypes.Add, 1);
			InitButton(this.buttonEdit, "buttonEdit", "&Edit", ButtonEx.ButtonTypes.Edit, 2);
			InitButton(this.buttonDelete, "buttonDelete", "&Delete", ButtonEx.ButtonTypes.Delete, 3);
			InitButton(this.buttonCancel, "buttonCancel", "&Close", ButtonEx.ButtonTypes.Close, 5);
			this.buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			// The default mode (AddEditDelete) offers no Select button.
			this.buttonSelect.Visible = false;
			this.buttonSelect.Click += new EventHandler(this.buttonSelect_Click);
			this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			//
			// listItem
			//
			this.listItem.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listItem.FullRowSelect = true;
			this.listItem.GridLines = true;
			this.listItem.HideSelection = false;
			this.listItem.MultiSelect = false;
			this.listItem.Name = "listItem";
			this.listItem.TabIndex = 0;
			this.listItem.View = View.Details;
			this.listItem.SelectedIndexChanged += new EventHandler(this.listItem_SelectedIndexChanged);
			this.listItem.DoubleClick += new EventHandler(this.listItem_DoubleClick);
			this.listItem.KeyDown += new KeyEventHandler(this.listItem_KeyDown);
			this.listItem.ColumnClick += new ColumnClickEventHandler(this.listItem_ColumnClick);
			this.listItem.Resize += new EventHandler(this.listItem_Resize);
			//
			// labelRecordCount
			//
			this.labelRecordCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.labelRecordCount.Name = "labelRecordCount";
			this.labelRecordCount.TextAlign = ContentAlignment.MiddleLeft;
			//
			// SelectionListControl
			//
			this.Controls.Add(this.listItem);
			this.Controls.Add(this.buttonSelect);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelRecordCount);
			this.Name = "SelectionListControl";
			this.Size = new Size(748, 673);
			this.ResumeLayout(false);
			LayoutControls();
		}

		private void InitButton(ButtonEx button, string sName, string sText, ButtonEx.ButtonTypes type, int nTabIndex)
		{
			button.Name = sName;
			button.Text = sText;
			button.ButtonType = type;
			button.Size = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
			button.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			button.TabIndex = nTabIndex + 1;
		}

		#region Properties
		/// <summary>
		/// The table whose records are listed; its permissions enable the buttons.
		/// </summary>
		public SlpDataTableId DataTableId
		{
			get { return m_nDataTableId; }
			set { m_nDataTableId = value; }
		}

		/// <summary>
		/// Shows the number of records under the list.
		/// </summary>
		public bool IsShowRecordCount
		{
			get { return m_bIsShowRecordCount; }
			set
			{
				m_bIsShowRecordCount = value;
				labelRecordCount.Visible = value;
				LayoutControls();
			}
		}

		/// <summary>
		/// The records are records of DataTableId, so adding and deleting need the client's
		/// permission for that table. When false (lists of setup entries rather than table
		/// records) the mode alone decides.
		/// </summary>
		public bool AllowChangeRecord
		{
			get { return m_bAllowChangeRecord; }
			set { m_bAllowChangeRecord = value; }
		}

		/// <summary>
		/// Clicking a column heading raises DoColumnHeaderClicked (the dialog re-sorts its rows)
		/// and lists the rows again.
		/// </summary>
		public bool EnableSort
		{
			get { return m_bEnableSort; }
			set { m_bEnableSort = value; }
		}

		/// <summary>
		/// The listed rows.
		/// </summary>
		public ListView.ListViewItemCollection LstItems
		{
			get { return listItem.Items; }
		}
		#endregion

		#region Filling the list
		/// <summary>
		/// The first time (or after m_bIsInitialized was cleared): lays out the columns, lists
		/// every row GetItemData gives and selects the first. After that: brings the listed rows
		/// up to date with GetItemData, keeping the selection.
		/// </summary>
		public void RefreshItems()
		{
			if (!m_bIsInitialized)
			{
				InitColumns();
				FillItems();
				m_bIsInitialized = true;
				if (listItem.Items.Count > 0)
					SelectItem(Math.Max(0, Math.Min(m_nSelectionIdx, listItem.Items.Count - 1)));
			}
			else
			{
				SyncItems();
			}
			RefeshBtEnable();
		}

		/// <summary>
		/// Lists every row again from GetItemData; the selection is lost.
		/// </summary>
		public void RefreshList()
		{
			if (!m_bIsInitialized)
			{
				InitColumns();
				m_bIsInitialized = true;
			}
			FillItems();
			RefeshBtEnable();
		}

		private void InitColumns()
		{
			listItem.BeginUpdate();
			listItem.Columns.Clear();
			foreach (SelectionListCtrlColumn column in m_aColumns)
				listItem.Columns.Add(column.m_sTitle, 10, HorizontalAlignment.Left);
			listItem.EndUpdate();
			SizeColumns();
		}

		private void FillItems()
		{
			listItem.BeginUpdate();
			listItem.Items.Clear();
			ListViewItem item;
			for (int nIdx = 0; (item = ReadItem(nIdx)) != null; nIdx++)
				listItem.Items.Add(item);
			listItem.EndUpdate();
			ShowRecordCount();
		}

		/// <summary>
		/// Updates the listed rows in place, adds the new ones and removes those GetItemData no
		/// longer gives.
		/// </summary>
		private void SyncItems()
		{
			listItem.BeginUpdate();
			int nIdx = 0;
			ListViewItem item;
			for (; (item = ReadItem(nIdx)) != null; nIdx++)
			{
				if (nIdx < listItem.Items.Count)
				{
					ListViewItem listed = listItem.Items[nIdx];
					for (int nCol = 0; nCol < item.SubItems.Count; nCol++)
					{
						if (nCol < listed.SubItems.Count)
							listed.SubItems[nCol].Text = item.SubItems[nCol].Text;
						else
							listed.SubItems.Add(item.SubItems[nCol].Text);
					}
					listed.Tag = item.Tag;
				}
				else
				{
					listItem.Items.Add(item);
				}
			}
			while (listItem.Items.Count > nIdx)
				listItem.Items.RemoveAt(listItem.Items.Count - 1);
			listItem.EndUpdate();
			ShowRecordCount();
		}

		/// <summary>
		/// Row nIdx as GetItemData gives it; null when there is no such row.
		/// </summary>
		private ListViewItem ReadItem(int nIdx)
		{
			if (GetItemData == null)
				return null;
			int nCols = Math.Max(1, m_aColumns.Count);
			// Room for more texts than columns, so a handler that fills a spare one doesn't fail.
			string[] aStrings = new string[Math.Max(nCols, 16)];
			object tag = null;
			if (!GetItemData(nIdx, ref aStrings, ref tag))
				return null;
			string[] aTexts = new string[nCols];
			for (int nCol = 0; nCol < nCols; nCol++)
				aTexts[nCol] = (aStrings != null && nCol < aStrings.Length && aStrings[nCol] != null) ? aStrings[nCol] : string.Empty;
			ListViewItem item = new ListViewItem(aTexts);
			item.Tag = tag;
			return item;
		}

		private void ShowRecordCount()
		{
			labelRecordCount.Text = ResourceManage.GetString("Records") + ": " + listItem.Items.Count.ToString();
		}

		/// <summary>
		/// Column widths are percentages of the list's width.
		/// </summary>
		private void SizeColumns()
		{
			int nWidth = listItem.ClientSize.Width;
			for (int nCol = 0; nCol < listItem.Columns.Count && nCol < m_aColumns.Count; nCol++)
			{
				int nPercent = ((SelectionListCtrlColumn)m_aColumns[nCol]).m_nWidth;
				listItem.Columns[nCol].Width = Math.Max(10, nWidth * nPercent / 100);
			}
		}
		#endregion

		#region Selection
		/// <summary>
		/// Row of the selected record; -1 when none is selected.
		/// </summary>
		public int GetSelectedItem()
		{
			if (listItem.SelectedIndices.Count > 0)
				return listItem.SelectedIndices[0];
			return -1;
		}

		/// <summary>
		/// Row of the selected record, or of the last one chosen when none is selected now.
		/// </summary>
		public int GetSelctIndex()
		{
			int nIdx = GetSelectedItem();
			if (nIdx < 0 && m_nSelectionIdx >= 0 && m_nSelectionIdx < listItem.Items.Count)
				nIdx = m_nSelectionIdx;
			return nIdx;
		}

		/// <summary>
		/// Selects row nIdx and scrolls it into view; an index out of range selects nothing.
		/// </summary>
		public void SelectItem(int nIdx)
		{
			int nEvents = m_nSelectionEvents;
			listItem.SelectedIndices.Clear();
			if (nIdx >= 0 && nIdx < listItem.Items.Count)
			{
				listItem.Items[nIdx].Selected = true;
				listItem.Items[nIdx].Focused = true;
				listItem.EnsureVisible(nIdx);
			}
			m_nSelectionIdx = nIdx < listItem.Items.Count ? nIdx : -1;
			// A list without a window raises no selection event; the dialog still hears of it.
			if (m_nSelectionEvents == nEvents && nIdx >= 0 && nIdx < listItem.Items.Count)
				listItem_SelectedIndexChanged(listItem, EventArgs.Empty);
		}

		private void listItem_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_nSelectionEvents++;
			if (m_bInSelectionChange)
				return;
			int nIdx = GetSelectedItem();
			// While the list is redrawn no row is selected for a moment; the chosen row stays.
			if (nIdx < 0 && listItem.Items.Count > 0)
				return;
			m_bInSelectionChange = true;
			try
			{
				m_nSelectionIdx = nIdx;
				RefeshBtEnable();
				if (DoSelectedIndexChanged != null)
					DoSelectedIndexChanged(nIdx);
			}
			finally
			{
				m_bInSelectionChange = false;
			}
		}
		#endregion

		#region Buttons
		/// <summary>
		/// Shows the buttons the mode offers and enables them: Add and Delete need the client's
		/// permission for the table (when AllowChangeRecord), Select, Edit and Delete need a
		/// selected row.
		/// </summary>
		public void RefeshBtEnable()
		{
			GetModeButtons(out m_bOfferSelect, out m_bOfferAdd, out m_bOfferEdit, out m_bOfferDelete);
			buttonSelect.Visible = m_bOfferSelect;
			buttonAdd.Visible = m_bOfferAdd;
			buttonEdit.Visible = m_bOfferEdit;
			buttonDelete.Visible = m_bOfferDelete;

			bool bCanAdd = true;
			bool bCanDelete = true;
			if (m_bAllowChangeRecord && m_SlpClient != null)
			{
				bCanAdd = m_SlpClient.IsDataAddSupported(m_nDataTableId);
				bCanDelete = m_SlpClient.IsDataDeleteSupported(m_nDataTableId);
			}
			bool bHasSelection = GetSelectedItem() >= 0;
			buttonSelect.Enabled = bHasSelection;
			buttonAdd.Enabled = bCanAdd;
			buttonEdit.Enabled = bHasSelection;
			buttonDelete.Enabled = bCanDelete && bHasSelection;
			LayoutControls();
		}

		/// <summary>
		/// Gives one of the list's buttons the look of another button type.
		/// </summary>
		public void buttonRename(ButtonType button, ButtonEx.ButtonTypes type)
		{
			GetButton(button).ButtonType = type;
		}

		private ButtonEx GetButton(ButtonType button)
		{
			switch (button)
			{
				case ButtonType.Select:
					return buttonSelect;
				case ButtonType.Add:
					return buttonAdd;
				case ButtonType.Edit:
					return buttonEdit;
				case ButtonType.Delete:
					return buttonDelete;
				default:
					return buttonCancel;
			}
		}

		private void GetModeButtons(out bool bSelect, out bool bAdd, out bool bEdit, out bool bDelete)
		{
			bSelect = bAdd = bEdit = bDelete = false;
			switch (m_nSelectMode)
			{
				case SelectionListMode.AddEditDelete:
					bAdd = bEdit = bDelete = true;
					break;
				case SelectionListMode.Edit:
					bEdit = true;
					break;
				case SelectionListMode.Select:
					bSelect = true;
					break;
				case SelectionListMode.SelectAddEditDelete:
					bSelect = bAdd = bEdit = bDelete = true;
					break;
				case SelectionListMode.SelectAddEdit:
					bSelect = bAdd = bEdit = true;
					break;
				case SelectionListMode.EditDelete:
					bEdit = bDelete = true;
					break;
				case SelectionListMode.AddEdit:
					bAdd = bEdit = true;
					break;
				default:
					bSelect = true;
					break;
			}
		}

		/// <summary>
		/// Buttons in a row along the top, the offered ones packed from the left in the order
		/// Select, Add, Edit, Delete, and Cancel at the right; the list fills the rest, with the
		/// record count under it.
		/// </summary>
		private void LayoutControls()
		{
			if (listItem == null)
				return;
			int nX = MARGIN + 3;
			ButtonEx[] aButtons = { buttonSelect, buttonAdd, buttonEdit, buttonDelete };
			bool[] abOffered = { m_bOfferSelect, m_bOfferAdd, m_bOfferEdit, m_bOfferDelete };
			for (int i = 0; i < aButtons.Length; i++)
			{
				if (!abOffered[i])
					continue;
				aButtons[i].Location = new Point(nX, MARGIN);
				nX += BUTTON_STEP;
			}
			buttonCancel.Location = new Point(ClientSize.Width - MARGIN - 3 - BUTTON_WIDTH, MARGIN);

			int nTop = MARGIN + BUTTON_HEIGHT + 6;
			int nCountHeight = m_bIsShowRecordCount ? 20 : 0;
			listItem.Location = new Point(MARGIN, nTop);
			listItem.Size = new Size(Math.Max(10, ClientSize.Width - 2 * MARGIN), Math.Max(10, ClientSize.Height - nTop - MARGIN - nCountHeight));
			labelRecordCount.Location = new Point(MARGIN, listItem.Bottom);
			labelRecordCount.Size = new Size(Math.Max(10, ClientSize.Width - 2 * MARGIN), nCountHeight);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutControls();
		}

		private void listItem_Resize(object sender, EventArgs e)
		{
			SizeColumns();
		}

		private void buttonSelect_Click(object sender, EventArgs e)
		{
			Choose();
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			if (DoAdd == null)
				return;
			int nIdx = GetSelectedItem();
			bool bIsNew = false;
			if (DoAdd(ref nIdx, ref bIsNew))
				ShowChange(nIdx);
			RefeshBtEnable();
			listItem.Focus();
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			Edit();
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			int nIdx = GetSelectedItem();
			if (nIdx < 0 || DoDelete == null)
				return;
			if (DoDelete(nIdx))
			{
				SyncItems();
				SelectItem(Math.Min(nIdx, listItem.Items.Count - 1));
			}
			RefeshBtEnable();
			listItem.Focus();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			if (DoCancel != null)
				DoCancel();
			else if (ParentForm != null)
				ParentForm.Close();
		}

		private void Edit()
		{
			int nIdx = GetSelectedItem();
			if (nIdx < 0 || DoEdit == null || !m_bOfferEdit)
				return;
			bool bIsNew = false;
			if (DoEdit(ref nIdx, ref bIsNew))
				ShowChange(nIdx);
			RefeshBtEnable();
			listItem.Focus();
		}

		/// <summary>
		/// The chosen row is kept in m_nSelectionIdx before DoSelect runs.
		/// </summary>
		private void Choose()
		{
			int nIdx = GetSelectedItem();
			if (nIdx < 0)
				return;
			m_nSelectionIdx = nIdx;
			if (DoSelect != null)
				DoSelect();
		}

		/// <summary>
		/// After a handler changed the records: the list is brought up to date and the row the
		/// handler named is selected.
		/// </summary>
		private void ShowChange(int nIdx)
		{
			if (!m_bIsInitialized)
				RefreshItems();
			else
				SyncItems();
			SelectItem(nIdx);
		}

		private void listItem_DoubleClick(object sender, EventArgs e)
		{
			if (m_bOfferSelect)
				Choose();
			else
				Edit();
		}

		private void listItem_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Return:
					listItem_DoubleClick(sender, e);
					e.Handled = true;
					break;
				case Keys.Insert:
					if (m_bOfferAdd && buttonAdd.Enabled)
						buttonAdd_Click(sender, e);
					e.Handled = true;
					break;
				case Keys.Delete:
					if (m_bOfferDelete && buttonDelete.Enabled)
						buttonDelete_Click(sender, e);
					e.Handled = true;
					break;
			}
		}

		private void listItem_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (!m_bEnableSort)
				return;
			selectedCol = e.Column;
			if (DoColumnHeaderClicked != null)
				DoColumnHeaderClicked();
			FillItems();
			RefeshBtEnable();
		}
		#endregion
	}
}
