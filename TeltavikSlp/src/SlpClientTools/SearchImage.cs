/*
 * Lists the images of one scale image table as large-icon pictures, lets the user filter them by
 * name and pick one. On load, the table chosen by openType is read once and its live rows are kept
 * in m_aRows, sorted by DbRowComparer. ShowImages rebuilds the list from those rows on every
 * search. Picking a row by OK or by double click stores its name in returnvalue and closes the
 * dialog with OK.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Finds an image by its name among the images of one kind of scale and returns the name of
	/// the one picked (returnvalue, "" for none): the images are shown as pictures, those whose
	/// name holds the text searched for. openType names the images: 1 and 2 the key images
	/// (Uni-7), 5 the NET images, 6 the Uni-8 images, 7 the Uni-10 images. The caller sets
	/// m_slpClient and openType.
	/// </summary>
	public class SearchImage : FormEx
	{
		/// <summary>The client</summary>
		public SlpClient m_slpClient;
		/// <summary>Which images are searched (1, 2: key images; 5: NET; 6: Uni-8; 7: Uni-10)</summary>
		public int openType = 1;
		/// <summary>Name of the image picked; "" when none was</summary>
		public string returnvalue = "";

		/// <summary>Columns of an image record: its name and its picture</summary>
		private const int COL_NAME = 1;
		private const int COL_IMAGE = 4;

		private TextBox textBoxSearch;
		private ListViewEx listViewImage;
		private System.Windows.Forms.ImageList imageList;
		private ButtonEx buttonOK;
		/// <summary>The image records of the kind searched, in number order</summary>
		private ArrayList m_aRows = new ArrayList();
		private SlpDbTable m_table;

		public SearchImage()
		{
			InitializeComponent();
			ResourceManage.ChangeControlText(Controls);
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelSearch = new LabelTitleEx();
			this.textBoxSearch = new TextBox();
			ButtonEx buttonSearch = new ButtonEx();
			this.listViewImage = new ListViewEx();
			this.imageList = new System.Windows.Forms.ImageList();
			this.buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelSearch.Location = new Point(8, 12);
			labelSearch.Size = new Size(90, 20);
			labelSearch.Text = "TitleName";
			this.textBoxSearch.Location = new Point(100, 10);
			this.textBoxSearch.Size = new Size(300, 21);
			this.textBoxSearch.TabIndex = 0;
			this.textBoxSearch.KeyDown += new KeyEventHandler(this.textBoxSearch_KeyDown);
			buttonSearch.ButtonType = ButtonEx.ButtonTypes.Search;
			buttonSearch.Location = new Point(410, 6);
			buttonSearch.Size = new Size(85, 28);
			buttonSearch.TabIndex = 1;
			buttonSearch.Text = "&Search";
			buttonSearch.Click += new EventHandler(this.buttonSearch_Click);

			this.imageList.ColorDepth = ColorDepth.Depth32Bit;
			this.imageList.ImageSize = new Size(64, 48);
			this.listViewImage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listViewImage.HideSelection = false;
			this.listViewImage.LargeImageList = this.imageList;
			this.listViewImage.Location = new Point(8, 42);
			this.listViewImage.MultiSelect = false;
			this.listViewImage.Size = new Size(584, 380);
			this.listViewImage.TabIndex = 2;
			this.listViewImage.View = View.LargeIcon;
			this.listViewImage.SelectedIndexChanged += new EventHandler(this.listViewImage_SelectedIndexChanged);
			this.listViewImage.DoubleClick += new EventHandler(this.listViewImage_DoubleClick);

			this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new Point(412, 430);
			this.buttonOK.Size = new Size(85, 30);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "&OK";
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(507, 430);
			buttonCancel.Size = new Size(85, 30);
			buttonCancel.TabIndex = 4;
			buttonCancel.Text = "&Cancel";

			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(600, 470);
			this.Controls.Add(labelSearch);
			this.Controls.Add(this.textBoxSearch);
			this.Controls.Add(buttonSearch);
			this.Controls.Add(this.listViewImage);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(buttonCancel);
			this.Font = new Font("Tahoma", 9F);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchImage";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Search Image";
			this.Load += new EventHandler(this.SearchImage_Load);
			this.FormClosed += new FormClosedEventHandler(this.SearchImage_FormClosed);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The image table of the kind searched.
		/// </summary>
		private SlpDataTableId GetTableId()
		{
			// Any value other than 5, 6 or 7, including 1 and 2, falls through to the key-image
			// table.
			switch (openType)
			{
				case 5:
					return SlpDataTableId.Net4Images;
				case 6:
					return SlpDataTableId.Uni8Images;
				case 7:
					return SlpDataTableId.Uni10Images;
				default:
					return SlpDataTableId.IMAGE;
			}
		}

		private void SearchImage_Load(object sender, EventArgs e)
		{
			m_table = m_slpClient.GetTable(GetTableId());
			DataTable dataTable;
			// A failed read or a null table leaves m_aRows empty, so the dialog opens with an
			// empty list.
			if (m_table.Get(out dataTable) == SlpErrCode.ERR_NONE && dataTable != null)
			{
				foreach (DataRow row in dataTable.Rows)
				{
					// Deleted rows are skipped because reading their values through the DataRow
					// throws.
					if (row.RowState != DataRowState.Deleted)
					{
						m_aRows.Add(row);
					}
				}
				// Sorting once here keeps every filtered view in the same order without sorting
				// again on each search.
				m_aRows.Sort(new DbRowComparer(m_table));
			}
			Text = ResourceManage.GetString("Search Image") + " - " + SlpUtils.GetSlpDataTableName(GetTableId());
			ShowImages();
		}

		/// <summary>
		/// Shows the images whose name holds the text searched for (all for no text).
		/// </summary>
		private void ShowImages()
		{
			string sSearch = textBoxSearch.Text.Trim();
			listViewImage.BeginUpdate();
			// The items and the pictures are cleared together so each item's ImageIndex matches
			// the picture added for it. Clearing also drops the selection, which is why OK is
			// re-evaluated at the end.
			listViewImage.Items.Clear();
			imageList.Images.Clear();
			foreach (DataRow row in m_aRows)
			{
				string sName = m_table.GetStringValue(row, COL_NAME);
				// An empty search shows every row; otherwise the name must contain the text,
				// ignoring case, so "apple" matches "Green Apple".
				if (sSearch.Length > 0 && sName.IndexOf(sSearch, StringComparison.CurrentCultureIgnoreCase) < 0)
				{
					continue;
				}
				ListViewItem item = new ListViewItem(sName);
				item.Tag = m_table.GetRecordNo(row);
				using (Image image = SlpUtils.GetImageFromBytes(m_table.GetBinValue(row, COL_IMAGE)))
				{
					// A record whose bytes give no image is still listed, only without a picture.
					if (image != null)
					{
						using (Bitmap bitmap = SlpUtils.ChangeImageSizeAspectRatio(image, imageList.ImageSize.Width, imageList.ImageSize.Height))
						{
							imageList.Images.Add(bitmap);
						}
						item.ImageIndex = imageList.Images.Count - 1;
					}
				}
				listViewImage.Items.Add(item);
			}
			listViewImage.EndUpdate();
			buttonOK.Enabled = listViewImage.SelectedItems.Count > 0;
		}

		private void buttonSearch_Click(object sender, EventArgs e)
		{
			ShowImages();
		}

		private void textBoxSearch_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				ShowImages();
				// Marking the key as handled keeps the Enter press from being processed further
				// once the search has run.
				e.Handled = true;
			}
		}

		private void listViewImage_SelectedIndexChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = listViewImage.SelectedItems.Count > 0;
		}

		private void listViewImage_DoubleClick(object sender, EventArgs e)
		{
			buttonOK_Click(sender, e);
		}

		/// <summary>
		/// Returns the name of the image picked.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (listViewImage.SelectedItems.Count == 0)
			{
				return;
			}
			// The caller gets the displayed name, not the record number kept in the item's Tag.
			returnvalue = listViewImage.SelectedItems[0].Text;
			DialogResult = DialogResult.OK;
		}

		private void SearchImage_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Drops the scaled pictures held by the image list once the dialog is closed.
			imageList.Images.Clear();
		}
	}
}
