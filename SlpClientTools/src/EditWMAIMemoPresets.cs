/*
 * Edits one keyboard preset row: its name and a '#'-separated string of PLU numbers, one per key
 * slot, shown as a grid of 6 columns by 5 rows on each of 10 pages. Load splits the stored string
 * into m_KeyData. Cut, copy, paste, edit, delete, arrow keys and mouse drags all change entries in
 * that array through GetArrayLocation, and each change repaints the panel. Painting, hit-testing
 * and invalidation all work in millimetres, offset by a 5 mm margin and the panel's scroll
 * position, so the three must keep the same transform. SetValues joins the array back into the
 * row, and closing compares the result with the values captured at load or at the last Save to
 * decide whether to prompt.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.UI.Menus;
using DataResource = Teltavik.Slp.Resource.ResourceManage;
using Teltavik.Slp.Utils;



namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for EditWMAIMemoPresets.
	/// </summary>
	public class EditWMAIMemoPresets : FormEx
	{
		/// <summary>
		/// True once FormClosed has run, so a holder of the form can tell it has closed.
		/// </summary>
		public bool IsFormClosed
		{
			get
			{
				return this.m_bIsFormClosed;
			}
		}

		// classes
		public SlpClient m_SlpClient;
		/// <summary>
		/// Reads and writes fields of m_dataRowKeyboard; both must be set before the form loads,
		/// because Load reads from them.
		/// </summary>
		public SlpDbTable m_tableKeyboard;
		public DataTable m_dataTableKeyboard;
		public DataRow m_dataRowKeyboard;
		/// <summary>
		/// When true, Save is enabled and closing checks for changes even if the client cannot
		/// update the tables.
		/// </summary>
		public bool m_bIsAddNew;
		/// <summary>
		/// Name and stored key string as of load or the last Save; isModified compares newValues
		/// against this list entry by entry.
		/// </summary>
		ArrayList oldValues = new ArrayList();
		ArrayList newValues = new ArrayList();

		/// <summary>
		/// PLU number held by Copy or Cut. It is -1 until something is copied, and Paste acts only
		/// when it is above 0.
		/// </summary>
		int m_nPluEdit = -1;

		const int COLS = 6;
		/// <summary>
		/// Rows per page; together with COLS it gives 30 slots per page in m_KeyData.
		/// </summary>
		int ROWS = 5;
		/// <summary>
		/// Zero-based page chosen in listPage; each page's 30 slots follow the previous page's
		/// slots in m_KeyData.
		/// </summary>
		int m_nPage;
		int m_nSelectedRow;
		int m_nSelectedCol;

		/// <summary>
		/// Set only while Paint runs; DrawKeyPreset reads it, and it is null at other times.
		/// </summary>
		Font m_defaultFont;

		/// <summary>
		/// True from a press on a key until the button is released; MouseMove gives drag feedback
		/// only while it is set.
		/// </summary>
		bool m_bCaptureMouse;
		/// <summary>
		/// Ctrl state as reported to the hidden text box's key handlers. On drop it turns a move
		/// into a copy.
		/// </summary>
		bool m_bIsCtrlPressed;
		Cursor m_cursorKeyDrag;
		Cursor m_cursorKeyDragPlus;

		/// <summary>
		/// One entry per key slot, flattened over all pages. Entries hold PLU numbers as text; an
		/// empty, missing or non-numeric entry reads as 0.
		/// </summary>
		string[] m_KeyData;
		bool m_bIsSupportBig5Code;

		//device coordinate

		public const float fKeyGap = 1f;
		/// <summary>
		/// Size in millimetres of the black display area that holds the keys.
		/// </summary>
		public const float fMemoHeight = 65f;
		public const float fMemoWidth = 116f;
		/// <summary>
		/// Width and height of one key in millimetres, set in the constructor.
		/// </summary>
		public float fMemoKeyWidth;
		public float fMemoKeyHeight;
		/// <summary>
		/// Margin in millimetres between the panel edge and the display area, applied alike in
		/// painting, hit-testing and invalidation.
		/// </summary>
		public const int nMarginMM = 5;

		/// <summary>
		/// Set by Save so that a later close with no further changes still returns OK.
		/// </summary>
		private bool m_bIsSave;
		public bool bIsCancel;
		private bool m_bIsFormClosed;
		
		private System.Windows.Forms.Panel panel1;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
		private System.Windows.Forms.TextBox textName;
		private MainMenu mainMenu1;
		private MenuItemEx menuEdit;
		private MenuItemEx menuEditCut;
		private System.Windows.Forms.ImageList imageList1;
		private MenuItemEx menuEditCopy;
		private MenuItemEx menuEditPaste;
		private ButtonEx buttonEdit;
		private TextBox textBoxHidden;
		private ListBox listPage;
		private ButtonEx buttonDelete;
		private MenuItemEx menuPaste;
		private Panel panel2;
        private ButtonEx buttonOK;
        private ButtonEx buttonCancel;
        private MenuItemEx menuCopy;
        private MenuItemEx menuCut;
		private Panel panelDrawArea;
		private ContextMenu contextMenu1;
        private System.ComponentModel.IContainer components;

		public EditWMAIMemoPresets()
		{
			// Field initializers run before this body, so ROWS is already 5 here. Width: 116 / 6 =
			// 19.33, truncated to 19, minus the 1 mm gap gives 18 mm. Height: 63 / 5 - 1 = 11.6
			// mm.
			fMemoKeyWidth = ((float)(int)((fMemoWidth - fKeyGap * 0f) / 6f)) - fKeyGap;
			fMemoKeyHeight = (float) 63f / ROWS - fKeyGap;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent so that the controls it relabels already exist.
			ResourceManage.ChangeControlText(this.Controls);
		}

		private void EditWMAIMemoPresets_Load(object sender, System.EventArgs e)
		{
			FillPageList();
			textName.Text = m_tableKeyboard.GetStringValue(m_dataRowKeyboard, (int)SlpKeyboardRec.Name);
            string strValue = m_tableKeyboard.GetStringValue(m_dataRowKeyboard, (int)SlpKeyboardRec.DirectPrUSA);
			// Split always yields at least one element, even for an empty string, and
			// SetDatabaseValue relies on that.
			m_KeyData = strValue.Split("#".ToCharArray());

			// Save is allowed for a new preset, or for an existing one only when the client can
			// update the keyboard table.
			buttonOK.Enabled = m_bIsAddNew || m_SlpClient.IsDataUpdateSupported(SlpDataTableId.DT_KEYBOARD);
			// The returned flag selects the Big5-capable face used when painting keys.
			m_bIsSupportBig5Code = SlpUtils.ModifyFonts(textName);

			//set titile
			this.Text = this.Text + " - " + m_SlpClient.GetDBName;
			//init data
			SetArrayList(oldValues);
		}

		private void FillPageList()
		{
			// Ten pages; the list index becomes m_nPage, so this count sets how many 30-slot
			// blocks the key string can reach.
			for (int i=0; i<10; i++)
			{
				listPage.Items.Add(ResourceManage.GetString("Page") + (i+1));
			}	
		}

		/// <summary>
		/// Writes the current name and keys into the row before comparing, so the row holds the
		/// edits whether or not they count as changes. Both lists hold two strings, name then key
		/// string, and they are compared as strings.
		/// </summary>
		private bool isModified()
		{
			SetValues();
			SetArrayList(newValues);

			if (newValues == null || oldValues == null)
				return false;

			for (int i=0;i<this.newValues.Count;i++)
			{
				if (!newValues[i].Equals(oldValues[i]))
					return true;
			}
			return false;
		}

		private void SetValues()
		{
			m_tableKeyboard.SetValue(m_dataRowKeyboard, (int)SlpKeyboardRec.Name, textName.Text);
			string strValue = SetDatabaseValue();
			m_tableKeyboard.SetValue(m_dataRowKeyboard, (int)SlpKeyboardRec.DirectPrUSA, strValue);
		}

		/// <summary>
		/// Joins entries with '#'. Example: {"12", "0", "7"} builds "12#0#7#", and dropping the
		/// trailing '#' gives "12#0#7". Null entries left by Array.Resize join as empty text.
		/// </summary>
		private string SetDatabaseValue()
		{
			string strValue = "";
			for (int i=0; i<m_KeyData.Length; i++)
			{
				strValue += m_KeyData[i] + "#";
			}
			// m_KeyData has at least one element from Split, so the built string ends in '#' and
			// is at least one character long.
			strValue = strValue.Substring(0, strValue.Length - 1);
			return strValue;
		}

		/// <summary>
		/// Reads the name from the text box but the key string from the row, so the key part
		/// reflects edits only after SetValues has written them.
		/// </summary>
		private void SetArrayList(ArrayList arr)
		{
			arr.Clear();
			arr.Add(textName.Text);
            string strValue = m_tableKeyboard.GetStringValue(m_dataRowKeyboard, (int)SlpKeyboardRec.DirectPrUSA);
			arr.Add(strValue);
		}

		private void EditWMAIMemoPresets_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			this.m_bIsFormClosed = true;
		}

		private void EditWMAIMemoPresets_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Stops a second pass while this close is still under way.
			if (m_bIsClosing)
				return;

			m_bIsClosing = true;

			// Save the user window settings
			m_SlpClient.SaveFormSizeForUser(this);

			//检查数据是否已经修改 Check whether the data has been modified
			if (!m_bIsAddNew && !m_SlpClient.IsDataUpdateSupported(SlpDataTableId.DT_PLU))
				return;

			// With no changes, the result is OK only if Save was pressed earlier; otherwise the
			// DialogResult already set stands.
			if (!isModified())
			{
				if (m_bIsSave)
					DialogResult = DialogResult.OK;

				return;
			}
						
			//save data
			DialogResult result = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNoCancel);
			// Yes returns OK to the caller, and No closes with the current result. Cancel keeps
			// the form open and clears the flag so that the next close runs these checks again.
			if (result == DialogResult.Yes)
			{
				this.DialogResult = DialogResult.OK;
			}
			if (result == DialogResult.Cancel)
			{
				e.Cancel = true;
				this.m_bIsClosing = false;
            }
        }

		/// <summary>
		/// Holds the selected key's PLU for Paste, then clears the key.
		/// </summary>
		private void menuEditCut_Click(object sender, System.EventArgs e)
		{
			m_nPluEdit = GetArrayValue(m_nSelectedRow, m_nSelectedCol);
			DoDeleteKey();
		}

		private void menuEditCopy_Click(object sender, System.EventArgs e)
		{
			m_nPluEdit = GetArrayValue(m_nSelectedRow, m_nSelectedCol);
		}

		/// <summary>
		/// The held number is kept after pasting, so it can be pasted into several keys.
		/// </summary>
		private void menuEditPaste_Click(object sender, System.EventArgs e)
		{
			if (m_nPluEdit > 0)
			{
				SetArrayValue(m_nPluEdit, m_nSelectedRow, m_nSelectedCol);
				panelDrawArea.Invalidate();
			}
		}

		/// <summary>
		/// The location includes m_nPage, so the row and column refer to the current page.
		/// </summary>
		private void SetArrayValue(int nValue, int nRow, int nCol)
		{
			int nLocation = GetArrayLocation(nRow, nCol);
			// A shorter key string (a new preset's empty one) grows to hold the key.
			if (nLocation >= m_KeyData.Length)
				Array.Resize(ref m_KeyData, nLocation + 1);
			// Writing 0 stores "0", which reads back as an empty key.
			m_KeyData[nLocation] = nValue.ToString().Trim();
		}


		private void menuEdit_Popup(object sender, System.EventArgs e)
		{
			menuEditPaste.Enabled = m_nPluEdit > 0;
		}



		/// <summary>
		/// Writes the edits to the row and captures oldValues again, so FormClosing finds nothing
		/// changed and returns OK through m_bIsSave. On a modal dialog the button's DialogResult
		/// closes the form; an MDI child is closed here instead.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			SetValues();
			m_bIsSave = true;
			SetArrayList(oldValues);

			if (MdiParent != null)
				Close();
		}

		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			DoEditKey();
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			DoDeleteKey();
		}

		/// <summary>
		/// Sets Cancel before closing; FormClosing can still replace it with OK if the user chooses
		/// to save.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			bIsCancel = true;
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Opens the PLU record picker starting at record 1 and puts the chosen number on the
		/// selected key. If the picker does not return SUCCESS, the key is left unchanged.
		/// </summary>
		private void DoEditKey()
		{
			int nSel = 1;
            SlpErrCode slpErr = ClientUtils.SelectRecNoFromTable(m_SlpClient, SlpDataTableId.DT_PLU, nSel, out nSel);
			if (slpErr != SlpErrCode.SUCCESS)
				return;

			SetArrayValue(nSel, m_nSelectedRow, m_nSelectedCol);
			this.panelDrawArea.Invalidate();
		}

		private void DoDeleteKey()
		{
			SetArrayValue(0, m_nSelectedRow, m_nSelectedCol);
			this.panelDrawArea.Invalidate();
		}

		/// <summary>
		/// Draws into a bitmap the size of the panel, then copies it onto the panel in a single
		/// draw. The world units are millimetres, and the display area's origin sits 5 mm in from
		/// the panel corner, shifted by the scroll position converted to millimetres.
		/// </summary>
		private void panelDrawArea_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Prepare the offscreen graphics

			Bitmap bitmap = new Bitmap(panelDrawArea.Width, panelDrawArea.Height, e.Graphics);
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.PageUnit = GraphicsUnit.Millimeter;
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			
			Point[] device = new Point[2];
			device[0] = new Point(0, 0);				// World (0, 0)
			device[1] = panelDrawArea.AutoScrollPosition;	// Device
			// Both points are converted and then subtracted, which gives the scroll offset in
			// millimetres regardless of where the origin maps.
			graphics.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, device);
			graphics.TranslateTransform(nMarginMM + device[1].X - device[0].X, nMarginMM + device[1].Y - device[0].Y);

			// Draw keys
			DrawBackground(graphics);
			// The key font is created for each paint and disposed after the keys are drawn. When
			// Big5 text is supported, the Big5-capable face is used at the same size.
			m_defaultFont = m_bIsSupportBig5Code ? new Font("MingLiU_HKSCS-ExtB", 9f, GraphicsUnit.Point) : new Font(FontFamily.GenericSansSerif, 9f, GraphicsUnit.Point);
			
			// Draw Key
			for (int nRow = 0; nRow < this.ROWS; nRow++)
			{
				for(int nCol = 0; nCol < COLS; nCol++)
				{	
					DrawKeyPreset(graphics, nRow, nCol);
				}
			}

			m_defaultFont.Dispose();
			m_defaultFont = null;
				
			// Copy the offscreen bitmap onto the form
			e.Graphics.DrawImageUnscaled(bitmap, 0, 0);
			graphics.Dispose();
			bitmap.Dispose();
		}

		/// <summary>
		/// Fills a black rectangle from (-1,-1) to (116,65) mm, leaving a 1 mm border around the
		/// keys, then draws one rounded cell per key, highlighted for the selected key.
		/// </summary>
		private void DrawBackground(Graphics graphics)
		{
			// Draw the display area of screen
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.StartFigure();
			graphicsPath.AddLine(-1f, -1f, -1f, fMemoHeight);
			graphicsPath.AddLine(-1f, fMemoHeight, fMemoWidth, fMemoHeight);
			graphicsPath.AddLine(fMemoWidth, fMemoHeight, fMemoWidth, -1f);
			graphicsPath.AddLine(fMemoWidth, -1f, -1f, -1f);
			graphicsPath.CloseFigure();
			graphics.FillPath(Brushes.Black, graphicsPath);

			// Draw the small rounded rect
			for (int nRow = 0; nRow < this.ROWS; nRow++)
				for (int nCol = 0; nCol < COLS; nCol++)
					DrawRoundedRect(graphics, this.GetBkgBrush(nRow, nCol), GetKeyRectSingle(nRow, nCol), fKeyGap);

		}

		private Brush GetBkgBrush(int nRow, int nCol)
		{
			if (IsSelectedKey(nRow, nCol))
			{
                return new SolidBrush(Color.FromKnownColor(KnownColor.Highlight));
			}
			else
			{
				return Brushes.White;
			}
		}

		private void DrawRoundedRect(Graphics graphics, Brush brush, RectangleF rect, float fRadius)
		{
			DrawRoundedRect(graphics, brush, rect.X, rect.Y, rect.Width, rect.Height, fRadius);
		}

		/// <summary>
		/// Builds a closed path of four quarter-circle arcs of the given radius at the corners,
		/// joined by straight edges, and fills it.
		/// </summary>
		public static void DrawRoundedRect(Graphics graphics, Brush brush, float fX, float fY, float fWidth, float fHeight, float fRadius)
		{
			float fDiameter = 2f * fRadius;
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.StartFigure();
			graphicsPath.AddArc(fX, fY, fDiameter, fDiameter, 180, 90);
			graphicsPath.AddLine(fDiameter, fY, fX + fWidth - fRadius, fY);
			graphicsPath.AddArc(fX + fWidth - fDiameter, fY, fDiameter, fDiameter, 270, 90);
			graphicsPath.AddLine(fX + fWidth, fY + fRadius, fX + fWidth, fY + fHeight - fRadius);
			graphicsPath.AddArc(fX + fWidth - fDiameter, fY + fHeight - fDiameter, fDiameter, fDiameter, 0, 90);
			graphicsPath.AddLine(fX + fWidth - fRadius, fY + fHeight, fX + fRadius, fY + fHeight);
			graphicsPath.AddArc(fX, fY + fHeight - fDiameter, fDiameter, fDiameter, 90, 90);
			graphicsPath.CloseFigure();
			graphics.FillPath(brush, graphicsPath);
		}

		/// <summary>
		/// Shows the first description line of the PLU on this key; the key is blank when no
		/// summary comes back. DrawString with a rectangle wraps the text inside the key's area.
		/// </summary>
		private void DrawKeyPreset(Graphics graphics, int nRow, int nCol)
		{
			// Draw the key text
			Brush brushText;
			if (IsSelectedKey(nRow, nCol))
			{
                brushText = new SolidBrush(Color.FromKnownColor(KnownColor.HighlightText));
            }
            else
            {
                brushText = new SolidBrush(Color.FromKnownColor(KnownColor.ControlText));
            }

			string strText = "";

			int nPlu = GetArrayValue(nRow, nCol);

			RectangleF rect = GetKeyRectSingle(nRow, nCol);

			strText = "";
			PluSummary summary = m_SlpClient.GetPluSummary(nPlu);
			//limit to first line only
			if (summary != null)
				strText = summary.m_sDescLine1;			
			else
				strText = "";

			graphics.DrawString(strText, m_defaultFont, brushText, rect);
		}

		private bool IsSelectedKey(int nRow, int nCol)
		{
			return nRow == this.m_nSelectedRow && nCol == this.m_nSelectedCol;
		}

		private void panelDrawArea_DoubleClick(object sender, System.EventArgs e)
		{
			DoEditKey();
		}

		/// <summary>
		/// Moves focus to the hidden text box so that arrow, Enter, Delete and Ctrl keys reach its
		/// handlers. A press outside the grid hides the context menu items and starts no drag.
		/// </summary>
		private void panelDrawArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			textBoxHidden.Focus();
			int nRow, nCol;
			bool bIsValid = PointToRowCol(new PointF(e.X, e.Y), out nRow, out nCol);

			if (!bIsValid)
			{
				menuCut.Visible = false;
				menuCopy.Visible = false;
				menuPaste.Visible = false;
				return;
			}
			else
			{
				menuCut.Visible = true;
				menuCopy.Visible = true;
				menuPaste.Visible = true;
				m_nSelectedRow = nRow;
				m_nSelectedCol = nCol;
				panelDrawArea.Invalidate();
			}


			try
			{
                // Drag cursors are loaded from files beside the executable on each press. If they
                // cannot be loaded, the arrow is used. MouseUp disposes those loaded.
                m_cursorKeyDrag = new Cursor(Application.StartupPath + "\\KeyDrag.cur");
                m_cursorKeyDragPlus = new Cursor(Application.StartupPath + "\\KeyDragPlus.cur");
            }
			catch
			{
				m_cursorKeyDrag = Cursors.Arrow;
				m_cursorKeyDragPlus = Cursors.Arrow;
			}

			m_bCaptureMouse = true;
		}

		private void panelDrawArea_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!m_bCaptureMouse)
				return;

			int nRow, nCol;
			bool bIsValid = PointToRowCol(new PointF(e.X, e.Y), out nRow, out nCol);

			if (!bIsValid)
			{
				Cursor = Cursors.No;
				return;
			}

			if (nRow == m_nSelectedRow && nCol == m_nSelectedCol)
			{
				Cursor = Cursors.Arrow;
				return;
			}

			if (m_bIsCtrlPressed)
			{
				Cursor = m_cursorKeyDragPlus;	
			}
			else
			{
				Cursor = m_cursorKeyDrag;
			}
		}

		/// <summary>
		/// Ends a drag. Dropping on another key copies the source key's PLU there. Cursors loaded
		/// in MouseDown are disposed here, but the shared Arrow cursor is not.
		/// </summary>
		private void panelDrawArea_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Cursor = Cursors.Arrow;
			m_bCaptureMouse = false;

			if (m_cursorKeyDrag != null && m_cursorKeyDrag != Cursors.Arrow)
				m_cursorKeyDrag.Dispose();

			m_cursorKeyDrag = null;
			
			if (m_cursorKeyDragPlus != null && m_cursorKeyDragPlus != Cursors.Arrow)
				m_cursorKeyDragPlus.Dispose();

			m_cursorKeyDragPlus = null;
			
			int nRow, nCol;
			bool bIsValid = PointToRowCol(new PointF(e.X, e.Y), out nRow, out nCol);

			if (!bIsValid)
				return;

			if (nRow != m_nSelectedRow || nCol != m_nSelectedCol)
			{
				CopyKey(nRow, nCol);
				// Without Ctrl the source key is cleared, which makes the drop a move. This must
				// run before the selection changes, because DoDeleteKey clears whichever key is
				// selected.
				if (!m_bIsCtrlPressed)
					DoDeleteKey();

				m_nSelectedRow = nRow;
				m_nSelectedCol = nCol;
				panelDrawArea.Invalidate();

			}
		}
		

		private void CopyKey(int nRow, int nCol)
		{
			int nPlu = GetArrayValue(m_nSelectedRow, m_nSelectedCol);
			SetArrayValue(nPlu, nRow, nCol);
		}

		/// <summary>
		/// Returns 0 for any slot past the end of the array or whose text does not convert, so an
		/// unset key and a cleared key read the same.
		/// </summary>
		private int GetArrayValue(int nRow, int nCol)
		{
			try
			{
				int nLocation = GetArrayLocation(nRow, nCol);
				return Convert.ToInt32(m_KeyData[nLocation]);
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Example: page 1, row 2, column 3 gives 1*30 + 2*6 + 3 = 45.
		/// </summary>
		private int GetArrayLocation(int nRow, int nCol)
		{
			return m_nPage * ROWS * COLS + nRow * COLS + nCol;
		}

		/// <summary>
		/// Invalidates the old selected key and then the new one so the highlight moves. Arrow keys
		/// stop at the grid edges, and Home and End jump to the first and last key of the page.
		/// Enter and Delete return early because they repaint the whole panel; any other key
		/// changes nothing.
		/// </summary>
		private void textBoxHidden_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_bIsCtrlPressed = e.Control;

			if (m_bCaptureMouse)
			{
				if (Cursor != Cursors.No)
				{
					if (m_bIsCtrlPressed)
					{
						Cursor = m_cursorKeyDragPlus;						
					}
					else
					{
						Cursor = m_cursorKeyDrag;
					}
				}
			}

			InvalidateKey (m_nSelectedRow, m_nSelectedCol);

			switch (e.KeyCode)
			{
				case Keys.Left : { m_nSelectedCol--; if (m_nSelectedCol < 0) m_nSelectedCol = 0; break; }
				case Keys.Right: { m_nSelectedCol++; if (m_nSelectedCol >= COLS) m_nSelectedCol = COLS-1; break; }
				case Keys.Home : { m_nSelectedRow = 0; m_nSelectedCol = 0; break; }
				case Keys.End  : { m_nSelectedRow = this.ROWS - 1; m_nSelectedCol = COLS - 1; break; }
				case Keys.Up   : { m_nSelectedRow--; if (m_nSelectedRow < 0) m_nSelectedRow = 0; break; }
				case Keys.Down : { m_nSelectedRow++; if (m_nSelectedRow >= this.ROWS) m_nSelectedRow = this.ROWS-1; break; }
				case Keys.Enter: { DoEditKey(); return; }
				case Keys.Delete: { DoDeleteKey(); return; }
                default: return;
            }

			InvalidateKey (m_nSelectedRow, m_nSelectedCol);
		}

		private void textBoxHidden_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_bIsCtrlPressed = e.Control;

			if (m_bCaptureMouse)
			{
				if (Cursor != Cursors.No)
				{
					if (m_bIsCtrlPressed)
					{
						Cursor = m_cursorKeyDragPlus;						
					}
					else
					{
						Cursor = m_cursorKeyDrag;
					}
				}
			}
		}

		private void InvalidateKey(int nRow, int nCol)
		{
			InvalidateRect(GetKeyRectSingle(nRow, nCol));
		}

		/// <summary>
		/// Spaces keys evenly inside a 1 mm gap on each side. Example: row 2, column 3 gives top 1
		/// + 2*63/5 = 26.2 mm and left 1 + 3*114/6 = 58 mm, with a size of 18 by 11.6 mm.
		/// </summary>
		private RectangleF GetKeyRectSingle(int nRow, int nCol)
		{
			float fWidth = fMemoKeyWidth;
			float fHeight = fMemoKeyHeight;
			
			float fTop = fKeyGap + nRow * (fMemoHeight - 2f * fKeyGap) / ROWS;
			return new RectangleF(fKeyGap + nCol * (fMemoWidth - 2f * fKeyGap) / COLS, fTop, fWidth, fHeight);
		}

		/// <summary>
		/// Maps a key rectangle from millimetres back to panel pixels, using the same margin and
		/// scroll offset as Paint, and invalidates only that area. The extra pixel covers the
		/// fraction lost when the corners are cast to int.
		/// </summary>
		private void InvalidateRect(RectangleF rectF)
		{
			Graphics graphics = CreateGraphics();
			graphics.PageUnit = GraphicsUnit.Millimeter;
			
			Point[] device = new Point[2];
			device[0] = new Point(0, 0);				// World (0, 0)
			device[1] = this.panelDrawArea.AutoScrollPosition;	// Device
			graphics.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, device);

			rectF.X += nMarginMM + device[1].X - device[0].X;
			rectF.Y += nMarginMM + device[1].Y - device[0].Y;
			
			PointF[] world = new PointF[3];
			world[0] = new PointF(0, 0);				// Device (0, 0)
			world[1] = rectF.Location;					// Device
			world[2] = new PointF(rectF.Right, rectF.Bottom);	// Device
			graphics.TransformPoints(CoordinateSpace.Device, CoordinateSpace.World, world);
			graphics.Dispose();

			Rectangle rectInvalidate =
									new Rectangle (
									(int)(world[1].X - world[0].X),
									(int)(world[1].Y - world[0].Y),
									(int)(world[2].X - world[1].X) + 1,
									(int)(world[2].Y - world[1].Y) + 1);

			panelDrawArea.Invalidate(rectInvalidate);

		}

		
		/// <summary>
		/// Reverses the paint transform: converts a pixel point to millimetres, removes the margin
		/// and scroll offset, then divides the area into rows and columns. Example: 30 mm down
		/// gives 30*5/65 = 2.3, so row 2; 60 mm across gives 60*6/116 = 3.1, so column 3.
		/// </summary>
		private bool PointToRowCol(PointF pointClick, out int nRow, out int nCol)
		{
			nRow = nCol = 0;

			Graphics graphics = CreateGraphics();
			graphics.PageUnit = GraphicsUnit.Millimeter;
			
			Point[] device = new Point[2];
			device[0] = new Point(0, 0);				// World (0, 0)
			device[1] = panelDrawArea.AutoScrollPosition;	// Device
			graphics.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, device);

			PointF[] pt = new PointF[2];
			pt[0] = new PointF(0, 0);				// World (0, 0)
			pt[1] = pointClick;					// Device
			graphics.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pt);
			graphics.Dispose();

			pointClick = new PointF(pt[1].X - pt[0].X - (nMarginMM + device[1].X - device[0].X), pt[1].Y - pt[0].Y - (nMarginMM + device[1].Y - device[0].Y));

			nRow = (int)((float)pointClick.Y * (float)(this.ROWS) / fMemoHeight);

			// The cast truncates toward zero, so points just above or left of the area would still
			// give 0; the sign checks reject those points.
			if (pointClick.Y < 0 || nRow >= this.ROWS)
			{
				return false;
			}

			nCol = (int)(pointClick.X * (float)(COLS) / fMemoWidth);

			if (pointClick.X < 0 || nCol >= COLS)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Changing page keeps the selected row and column and redraws the keys of the new page.
		/// </summary>
		private void listPage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.m_nPage = this.listPage.SelectedIndex;
			this.panelDrawArea.Invalidate();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditWMAIMemoPresets));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textName = new System.Windows.Forms.TextBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuEdit = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEditCut = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.menuEditCopy = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEditPaste = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.buttonEdit = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.textBoxHidden = new System.Windows.Forms.TextBox();
            this.listPage = new System.Windows.Forms.ListBox();
            this.buttonDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.menuPaste = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.menuCopy = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuCut = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.panelDrawArea = new System.Windows.Forms.Panel();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textName);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel1.Location = new System.Drawing.Point(3, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(740, 69);
            this.panel1.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(8, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 21);
            this.label1.TabIndex = 4;
            this.label1.Text = "Name";
            // 
            // textName
            // 
            this.textName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textName.Location = new System.Drawing.Point(98, 5);
            this.textName.MaxLength = 30;
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(287, 21);
            this.textName.TabIndex = 3;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuEdit});
            // 
            // menuEdit
            // 
            this.menuEdit.ClickHandler = null;
            this.menuEdit.Icon = null;
            this.menuEdit.IconTransparentColor = System.Drawing.Color.Teal;
            this.menuEdit.ImageIndex = -1;
            this.menuEdit.ImageList = null;
            this.menuEdit.Index = 0;
            this.menuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuEditCut,
            this.menuEditCopy,
            this.menuEditPaste});
            this.menuEdit.Operation = null;
            this.menuEdit.OwnerDraw = true;
            this.menuEdit.ShortcutText = "";
            this.menuEdit.Text = "&Edit";
            this.menuEdit.Visible = false;
            this.menuEdit.Popup += new System.EventHandler(this.menuEdit_Popup);
            // 
            // menuEditCut
            // 
            this.menuEditCut.ClickHandler = null;
            this.menuEditCut.Icon = null;
            this.menuEditCut.IconTransparentColor = System.Drawing.Color.Teal;
            this.menuEditCut.ImageIndex = 6;
            this.menuEditCut.ImageList = this.imageList1;
            this.menuEditCut.Index = 0;
            this.menuEditCut.Operation = null;
            this.menuEditCut.OwnerDraw = true;
            this.menuEditCut.Shortcut = System.Windows.Forms.Shortcut.ShiftDel;
            this.menuEditCut.ShortcutText = "";
            this.menuEditCut.Text = "Cu&t";
            this.menuEditCut.Click += new System.EventHandler(this.menuEditCut_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "");
            this.imageList1.Images.SetKeyName(10, "");
            this.imageList1.Images.SetKeyName(11, "");
            this.imageList1.Images.SetKeyName(12, "");
            this.imageList1.Images.SetKeyName(13, "");
            this.imageList1.Images.SetKeyName(14, "");
            // 
            // menuEditCopy
            // 
            this.menuEditCopy.ClickHandler = null;
            this.menuEditCopy.Icon = null;
            this.menuEditCopy.IconTransparentColor = System.Drawing.Color.Teal;
            this.menuEditCopy.ImageIndex = 7;
            this.menuEditCopy.ImageList = this.imageList1;
            this.menuEditCopy.Index = 1;
            this.menuEditCopy.Operation = null;
            this.menuEditCopy.OwnerDraw = true;
            this.menuEditCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlIns;
            this.menuEditCopy.ShortcutText = "";
            this.menuEditCopy.Text = "&Copy";
            this.menuEditCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
            // 
            // menuEditPaste
            // 
            this.menuEditPaste.ClickHandler = null;
            this.menuEditPaste.Icon = null;
            this.menuEditPaste.IconTransparentColor = System.Drawing.Color.Teal;
            this.menuEditPaste.ImageIndex = 8;
            this.menuEditPaste.ImageList = this.imageList1;
            this.menuEditPaste.Index = 2;
            this.menuEditPaste.Operation = null;
            this.menuEditPaste.OwnerDraw = true;
            this.menuEditPaste.Shortcut = System.Windows.Forms.Shortcut.ShiftIns;
            this.menuEditPaste.ShortcutText = "";
            this.menuEditPaste.Text = "&Paste";
            this.menuEditPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.BackImage = null;
            this.buttonEdit.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Edit;
            this.buttonEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonEdit.Location = new System.Drawing.Point(68, 0);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(62, 30);
            this.buttonEdit.TabIndex = 11;
            this.buttonEdit.Text = "&Edit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // textBoxHidden
            // 
            this.textBoxHidden.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textBoxHidden.Location = new System.Drawing.Point(262, 157);
            this.textBoxHidden.Name = "textBoxHidden";
            this.textBoxHidden.Size = new System.Drawing.Size(71, 21);
            this.textBoxHidden.TabIndex = 18;
            this.textBoxHidden.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHidden_KeyDown);
            this.textBoxHidden.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxHidden_KeyUp);
            // 
            // listPage
            // 
            this.listPage.BackColor = System.Drawing.SystemColors.Window;
            this.listPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listPage.ItemHeight = 15;
            this.listPage.Location = new System.Drawing.Point(3, 115);
            this.listPage.Name = "listPage";
            this.listPage.Size = new System.Drawing.Size(117, 259);
            this.listPage.TabIndex = 19;
            this.listPage.SelectedIndexChanged += new System.EventHandler(this.listPage_SelectedIndexChanged);
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackImage = null;
            this.buttonDelete.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
            this.buttonDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDelete.Location = new System.Drawing.Point(136, 0);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(62, 30);
            this.buttonDelete.TabIndex = 12;
            this.buttonDelete.Text = "&Delete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // menuPaste
            // 
            this.menuPaste.ClickHandler = null;
            this.menuPaste.Icon = null;
            this.menuPaste.IconTransparentColor = System.Drawing.Color.Teal;
            this.menuPaste.ImageIndex = 8;
            this.menuPaste.ImageList = this.imageList1;
            this.menuPaste.Index = 2;
            this.menuPaste.Operation = null;
            this.menuPaste.OwnerDraw = true;
            this.menuPaste.ShortcutText = "";
            this.menuPaste.Text = "Paste";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.buttonOK);
            this.panel2.Controls.Add(this.buttonCancel);
            this.panel2.Controls.Add(this.buttonEdit);
            this.panel2.Controls.Add(this.buttonDelete);
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel2.Location = new System.Drawing.Point(3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(740, 34);
            this.panel2.TabIndex = 20;
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SaveMemoKeysPreset;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(0, 0);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "Save";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Back;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(677, 0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "&Back";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // menuCopy
            // 
            this.menuCopy.ClickHandler = null;
            this.menuCopy.Icon = null;
            this.menuCopy.IconTransparentColor = System.Drawing.Color.Teal;
            this.menuCopy.ImageIndex = 7;
            this.menuCopy.ImageList = this.imageList1;
            this.menuCopy.Index = 1;
            this.menuCopy.Operation = null;
            this.menuCopy.OwnerDraw = true;
            this.menuCopy.ShortcutText = "";
            this.menuCopy.Text = "Copy";
            // 
            // menuCut
            // 
            this.menuCut.ClickHandler = null;
            this.menuCut.Icon = null;
            this.menuCut.IconTransparentColor = System.Drawing.Color.Teal;
            this.menuCut.ImageIndex = 6;
            this.menuCut.ImageList = this.imageList1;
            this.menuCut.Index = 0;
            this.menuCut.Operation = null;
            this.menuCut.OwnerDraw = true;
            this.menuCut.ShortcutText = "";
            this.menuCut.Text = "Cut";
            // 
            // panelDrawArea
            // 
            this.panelDrawArea.AutoScroll = true;
            this.panelDrawArea.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelDrawArea.ContextMenu = this.contextMenu1;
            this.panelDrawArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelDrawArea.Location = new System.Drawing.Point(127, 115);
            this.panelDrawArea.Name = "panelDrawArea";
            this.panelDrawArea.Size = new System.Drawing.Size(616, 305);
            this.panelDrawArea.TabIndex = 16;
            this.panelDrawArea.DoubleClick += new System.EventHandler(this.panelDrawArea_DoubleClick);
            this.panelDrawArea.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDrawArea_Paint);
            this.panelDrawArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelDrawArea_MouseMove);
            this.panelDrawArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDrawArea_MouseDown);
            this.panelDrawArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDrawArea_MouseUp);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuCut,
            this.menuCopy,
            this.menuPaste});
            // 
            // EditWMAIMemoPresets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(747, 588);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.listPage);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelDrawArea);
            this.Controls.Add(this.textBoxHidden);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "EditWMAIMemoPresets";
            this.ShowInTaskbar = false;
            this.Text = "EditWMAIMemoPresets";
            this.Load += new System.EventHandler(this.EditWMAIMemoPresets_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditWMAIMemoPresets_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditWMAIMemoPresets_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
