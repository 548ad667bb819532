using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// What the setup dialogs that edit a list of setup entries with boxes beside it share
	/// (SelectFontSetup, SelectScaleSetup, SelectLabelSizeSetup, SelectZoneGroupSetup,
	/// SelectErrorCodes, EditDbSettings): the list, one row an entry, and the boxes, which show the
	/// entry selected; Add adds the entry of the boxes (at the end, or in number order), Update
	/// writes the boxes into the entry selected and Delete deletes it after asking. Each entry has
	/// a number no other entry has. The changes are made in the caller's list at once and set
	/// m_bIsModified. A dialog lays out its boxes with AddRow, tells how its entries are listed,
	/// shown, checked and read, and what else an added, changed or deleted entry changes.
	/// </summary>
	public abstract class SetupListFormBase : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>True when an entry was added, changed or deleted</summary>
		public bool m_bIsModified = false;

		protected ListViewEx listItems;
		protected ButtonEx buttonAdd;
		protected ButtonEx buttonUpdate;
		protected ButtonEx buttonDelete;

		/// <summary>True when an entry added goes to its place in number order, not to the end</summary>
		private readonly bool m_bIsNumberOrder;

		/// <summary>Where AddRow puts the rows (SetRowLayout)</summary>
		private int m_nTitleLeft;
		private int m_nRowTop;
		private int m_nTitleWidth;
		private int m_nBoxLeft;
		private int m_nRowTabIndex;

		/// <param name="bIsNumberOrder">True when an entry added goes to its place in number order</param>
		protected SetupListFormBase(bool bIsNumberOrder)
		{
			m_bIsNumberOrder = bIsNumberOrder;
			this.listItems = new ListViewEx();
			this.buttonAdd = new ButtonEx();
			this.buttonUpdate = new ButtonEx();
			this.buttonDelete = new ButtonEx();
		}

		#region Layout
		/// <summary>Puts the list of the entries at the rectangle given.</summary>
		protected void InitList(int nLeft, int nTop, int nWidth, int nHeight, int nTabIndex)
		{
			this.listItems.View = View.Details;
			this.listItems.FullRowSelect = true;
			this.listItems.HideSelection = false;
			this.listItems.MultiSelect = false;
			this.listItems.Location = new Point(nLeft, nTop);
			this.listItems.Size = new Size(nWidth, nHeight);
			this.listItems.TabIndex = nTabIndex;
			this.listItems.SelectedIndexChanged += new EventHandler(this.listItems_SelectedIndexChanged);
			this.Controls.Add(this.listItems);
		}

		/// <summary>
		/// Where AddRow puts the rows: row n's title at nTitleLeft (nTitleWidth wide) and its box
		/// at nBoxLeft, 30 a row from nTop, with the tab index nFirstTabIndex + n.
		/// </summary>
		protected void SetRowLayout(int nTitleLeft, int nTop, int nTitleWidth, int nBoxLeft, int nFirstTabIndex)
		{
			m_nTitleLeft = nTitleLeft;
			m_nRowTop = nTop;
			m_nTitleWidth = nTitleWidth;
			m_nBoxLeft = nBoxLeft;
			m_nRowTabIndex = nFirstTabIndex;
		}

		/// <summary>A title and its box on row nRow (a combo box lists its items only).</summary>
		protected void AddRow(string sTitle, Control control, int nRow, int nWidth)
		{
			LabelTitleEx label = new LabelTitleEx();
			label.Text = ResourceManage.GetString(sTitle);
			label.Location = new Point(m_nTitleLeft, m_nRowTop + 3 + 30 * nRow);
			label.Size = new Size(m_nTitleWidth, 20);
			control.Location = new Point(m_nBoxLeft, m_nRowTop + 30 * nRow);
			control.Size = new Size(nWidth, 21);
			control.TabIndex = m_nRowTabIndex + nRow;
			ComboBox combo = control as ComboBox;
			if (combo != null)
			{
				combo.DropDownStyle = ComboBoxStyle.DropDownList;
			}
			this.Controls.Add(label);
			this.Controls.Add(control);
		}

		protected void InitButton(ButtonEx button, string sText, ButtonEx.ButtonTypes nType, int nX, int nY, int nTabIndex)
		{
			button.ButtonType = nType;
			button.Text = ResourceManage.GetString(sText);
			button.Location = new Point(nX, nY);
			button.Size = new Size(62, 30);
			button.TabIndex = nTabIndex;
			this.Controls.Add(button);
		}

		/// <summary>Add, Update and Delete side by side from nX, with the tab indexes from nTabIndex.</summary>
		protected void InitEditButtons(int nX, int nY, int nTabIndex)
		{
			InitButton(this.buttonAdd, "&Add", ButtonEx.ButtonTypes.Add, nX, nY, nTabIndex);
			InitButton(this.buttonUpdate, "&Update", ButtonEx.ButtonTypes.Modify, nX + 70, nY, nTabIndex + 1);
			InitButton(this.buttonDelete, "&Delete", ButtonEx.ButtonTypes.Delete, nX + 140, nY, nTabIndex + 2);
			this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			this.buttonUpdate.Click += new EventHandler(this.buttonUpdate_Click);
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
		}

		/// <summary>The fixed dialog's size, its Cancel button and its caption (a string key).</summary>
		protected void InitDialog(int nWidth, int nHeight, ButtonEx buttonCancel, string sCaption)
		{
			this.ClientSize = new Size(nWidth, nHeight);
			this.CancelButton = buttonCancel;
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString(sCaption));
		}
		#endregion

		#region What a dialog tells
		/// <summary>The entries edited, in list order</summary>
		protected abstract IList Items { get; }

		/// <summary>The number of an entry</summary>
		protected abstract int NumberOf(object item);

		/// <summary>The texts of an entry's row</summary>
		protected abstract string[] RowTexts(object item);

		/// <summary>Fills the boxes from the entry; with null, from a new entry or not at all.</summary>
		protected abstract void ShowEntry(object item);

		/// <summary>Checks the boxes for the entry changed (null for a new one); false after saying what is wrong.</summary>
		protected abstract bool CheckInput(object itemChanged);

		/// <summary>
		/// The entry the boxes describe: oldItem with the boxes written into it, or a new entry
		/// (always when oldItem is null).
		/// </summary>
		protected abstract object ReadInput(object oldItem);

		/// <summary>True when an entry may be added now</summary>
		protected virtual bool CanAdd
		{
			get { return true; }
		}

		/// <summary>True when the entry (null: none selected) may be deleted</summary>
		protected virtual bool CanDelete(object item)
		{
			return item != null;
		}

		/// <summary>What else an entry added changes.</summary>
		protected virtual void OnAdded(object item)
		{
		}

		/// <summary>What else an entry changed changes (nOldNumber: its number before).</summary>
		protected virtual void OnChanged(object item, int nOldNumber)
		{
		}

		/// <summary>What else an entry deleted changes.</summary>
		protected virtual void OnDeleted(object item)
		{
		}

		/// <summary>
		/// Puts the entry the boxes describe in the place of the old one; returns its position.
		/// </summary>
		protected virtual int PutBack(object oldItem, object item)
		{
			int nPos = Items.IndexOf(oldItem);
			Items[nPos] = item;
			return nPos;
		}
		#endregion

		#region The list
		/// <summary>Lists the entries and selects the one at the position (none when out of range).</summary>
		protected void RefreshList(int nSelect)
		{
			this.listItems.BeginUpdate();
			this.listItems.Items.Clear();
			foreach (object entry in Items)
			{
				ListViewItem item = new ListViewItem(RowTexts(entry));
				item.Tag = entry;
				this.listItems.Items.Add(item);
			}
			this.listItems.EndUpdate();
			if (nSelect >= 0 && nSelect < this.listItems.Items.Count)
			{
				this.listItems.Items[nSelect].Selected = true;
				this.listItems.EnsureVisible(nSelect);
			}
			ShowEntry(SelectedItem);
			RefreshButtons();
		}

		/// <summary>The entry selected; null for none</summary>
		protected object SelectedItem
		{
			get
			{
				return (this.listItems.SelectedItems.Count > 0) ? this.listItems.SelectedItems[0].Tag : null;
			}
		}

		protected void RefreshButtons()
		{
			object item = SelectedItem;
			this.buttonAdd.Enabled = CanAdd;
			this.buttonUpdate.Enabled = item != null;
			this.buttonDelete.Enabled = CanDelete(item);
		}

		private void listItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowEntry(SelectedItem);
			RefreshButtons();
		}

		/// <summary>True when an entry other than itemChanged has the number.</summary>
		protected bool IsNumberUsed(object itemChanged, int nNumber)
		{
			foreach (object item in Items)
			{
				if (item != itemChanged && NumberOf(item) == nNumber)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>The lowest number from 1 no entry has.</summary>
		protected int NextFreeNumber()
		{
			int nNumber = 1;
			while (IsNumberUsed(null, nNumber))
			{
				nNumber++;
			}
			return nNumber;
		}

		/// <summary>Puts the entry before the first entry of a higher number; returns its position.</summary>
		protected int InsertInNumberOrder(object item)
		{
			int nPos = 0;
			while (nPos < Items.Count && NumberOf(Items[nPos]) < NumberOf(item))
			{
				nPos++;
			}
			Items.Insert(nPos, item);
			return nPos;
		}
		#endregion

		#region Checks
		/// <summary>Says what is wrong (a string key) and puts the focus in the box; returns false.</summary>
		protected bool Refuse(string sMessage, Control control)
		{
			MessageBox.Show(this, ResourceManage.GetString(sMessage), this.Text);
			control.Focus();
			return false;
		}

		/// <summary>An entry needs a number no other entry has and a name.</summary>
		protected bool CheckNumberAndName(object itemChanged, NumTextBox numText, TextBox textName)
		{
			if (IsNumberUsed(itemChanged, numText.NumValue))
			{
				return Refuse("MsgNumberAlreadyUsed", numText);
			}
			if (textName.Text.Trim().Length == 0)
			{
				return Refuse("MsgEnterName", textName);
			}
			return true;
		}
		#endregion

		#region Add, Update, Delete
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			if (!CanAdd || !CheckInput(null))
			{
				return;
			}
			object item = ReadInput(null);
			int nPos = Items.Count;
			if (m_bIsNumberOrder)
			{
				nPos = InsertInNumberOrder(item);
			}
			else
			{
				Items.Add(item);
			}
			OnAdded(item);
			m_bIsModified = true;
			RefreshList(nPos);
		}

		private void buttonUpdate_Click(object sender, EventArgs e)
		{
			object oldItem = SelectedItem;
			if (oldItem == null || !CheckInput(oldItem))
			{
				return;
			}
			int nOldNumber = NumberOf(oldItem);
			object item = ReadInput(oldItem);
			int nPos = PutBack(oldItem, item);
			OnChanged(item, nOldNumber);
			m_bIsModified = true;
			RefreshList(nPos);
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			object item = SelectedItem;
			if (!CanDelete(item))
			{
				return;
			}
			if (MessageBox.Show(this, ResourceManage.GetString("MsgAskDelSetupItem"), this.Text,
				MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			int nPos = Items.IndexOf(item);
			Items.RemoveAt(nPos);
			OnDeleted(item);
			m_bIsModified = true;
			RefreshList(Math.Min(nPos, Items.Count - 1));
		}
		#endregion
	}
}
