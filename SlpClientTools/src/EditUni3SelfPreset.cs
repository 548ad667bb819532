using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for EditUni3SelfPreset.
	/// </summary>
	public class EditUni3SelfPreset : PresetExtendForm
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Used for the update-permission checks that gate every edit dialog, and to load and store
		/// the zoom user property.
		/// </summary>
		public SlpClient m_SlpClient;

		/// <summary>
		/// Preset header table; the name and preset number are read from m_dataRowSelfPresets
		/// through it, and Load casts it to Uni3SelfPresetsTable.
		/// </summary>
		public SlpDbTable m_tableUni3SelfPresets;
		/// <summary>
		/// Field accessor used for every read and write of a key row by field id. Copy Keyboard and
		/// Add Page cast it to SrPresetKeyTable to create default rows.
		/// </summary>
		public SlpDbTable m_tableUni3SelfPresetKeys;

		public DataTable m_dataTableUni3SelfPresets;
		/// <summary>
		/// Source of new detached rows (NewRow) used as scratch copies for editing, clipboard and
		/// CopyToKey.
		/// </summary>
		public DataTable m_dataTableUni3SelfPresetKeys;

		/// <summary>
		/// Header row of the preset being edited, read for its name and preset number.
		/// </summary>
		public DataRow m_dataRowSelfPresets;
		/// <summary>
		/// Flat list of key rows, 36 per page in index order, read by index throughout. Slots may
		/// be null, and index 108 is read as the template row for empty slots.
		/// </summary>
		public ArrayList m_aPresetKeyRows;

		/// <summary>
		/// Handed to the SelectPresets dialog as the list of keyboards that Copy Keyboard can
		/// choose from.
		/// </summary>
		public ArrayList m_aSelfKbdRows = new ArrayList();

		public SlpDataTableId m_nTableId;

		/// <summary>
		/// Passed to the key edit dialogs; the drag-and-drop code also reads its key type list.
		/// </summary>
		public SlpPresetKeySetup m_PresetKeySettings;

		/// <summary>
		/// Clipboard row filled by Cut and Copy. It is null until the first cut or copy, and
		/// CanPaste refuses while it is null.
		/// </summary>
		private DataRow m_dataRowEdit;

		/// <summary>
		/// When set, a product drop is applied even without PLU update rights.
		/// </summary>
		public bool m_bIsAddNew;
		/// <summary>
		/// True only while a page prints, so IsSelectedKey and GetBkgBrush draw no selection
		/// highlight.
		/// </summary>
		public bool m_bIsPrinting = false;
		/// <summary>
		/// PageScale for all millimetre drawing and hit testing, and a multiplier for font sizes;
		/// stored as a user property on close.
		/// </summary>
		public float m_fScaling = 0.5F;

		/// <summary>
		/// Default font height in tenths of a point, as read by GetTextFont; replaced by
		/// GetDefaultValue at Load.
		/// </summary>
		public int m_nDefaultFont;
		public int m_nDefaultCharSet;
		public int m_nDefaultFontStyle;

		public DataRow m_oldRow;

		/// <summary>
		/// Record number of this keyboard: passed to SelectPresets and GetDefaultKeyDataRows, and
		/// written into column 0 of rows copied from another keyboard.
		/// </summary>
		public long m_nRecNo;
		public int m_nIdx;
		/// <summary>
		/// Set by each edit and by RefreshPage when it fills an empty page name; SaveIfModified
		/// asks to save when it is set.
		/// </summary>
		public bool m_bIsModified;
		/// <summary>
		/// While true, RefreshPage lists only pages 0 and 1; Load also passes it to the presets
		/// table.
		/// </summary>
		public bool m_bIsDefaultPageEdit = true;

		/// <summary>
		/// Default size pattern that SetDefaultKeySize lays out; replaced at Load from key 0 and by
		/// the Default Key dialog.
		/// </summary>
		public int m_nDefaultKeySize = 3;
		/// <summary>
		/// Colors are stored as ARGB integers, matching what GetBrushColor reads back with
		/// Color.FromArgb.
		/// </summary>
		public int m_nDefaultBackColor = Color.White.ToArgb();
		public int m_nDefaultTextColor = Color.Black.ToArgb();
		public string m_nDefaultFaceName = "";
		//selected key
		private int m_nSelectedRow;
		/// <summary>
		/// Both start at 0, so the top-left cell is selected when the form opens. Mouse, arrow keys
		/// and drops move them together, always to the owning cell of a wide key.
		/// </summary>
		private int m_nSelectedCol;
		//position flag
		private bool m_bCaptureMouse;
		//new flag
		private bool m_bIsCtrlPressed;
		//mouse cursor
		private Cursor m_cursorKeyDrag;
		/// <summary>
		/// Loaded from files on each MouseDown and disposed on MouseUp; they fall back to the
		/// shared Arrow cursor when loading fails.
		/// </summary>
		private Cursor m_cursorKeyDragPlus;
		//default font
		private Font m_defaultFont;

		private Teltavik.Slp.UI.Menus.MenuItemEx menuCut;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuCopy;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuPaste;
		private System.Windows.Forms.ContextMenu contextMenu1;

		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.MainMenu mainMenu1;

		private Teltavik.Slp.UI.Menus.MenuItemEx menuFile;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuPrint;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuPrintPreview;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuPrintSetup;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuEdit;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuEditCut;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuEditCopy;
		private Teltavik.Slp.UI.Menus.MenuItemEx menuEditPaste;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog1;

		private System.Windows.Forms.Panel panel2;
		private Teltavik.Slp.UI.WinControls.ButtonEx btPrint;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonDelAll;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonDelete;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSave;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonEdit;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonDefaultKey;
		private Panel panel1;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxZoom;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonCopyKbd;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
		private TextBox textName;
		private Teltavik.Slp.UI.WinControls.GroupBoxEx groupPages;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonAddPage;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonCopyPage;
		private ListBox listBoxPage;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private Panel panelDrawArea;
		private TextBox textBoxHidden;

		private const string PAGE_NAME = "Preset Key Page";
		private const int DEFAULT_PAGES = 3;
		/// <summary>
		/// buttonAddPage_Click stops adding once the page list holds this many entries.
		/// </summary>
		private const int MAX_PAGES = 3;

		/// <summary>
		/// Key type values that CanPaste, HasGroup and the mouse-drag handlers treat specially.
		/// </summary>
		private const int GROUP_TYPE_CODE = 62;
		private const int CATEGORY_TYPE_CODE = 64;

		public const float fKeyGap = 1.0f;
		/// <summary>
		/// Keyboard area in millimetres. Each key is (167 - 8) / 6 = 26.5 mm high and (229 - 8) / 6
		/// ≈ 36.83 mm wide.
		/// </summary>
		public const float fUni3PresetHeight = 167;
		public const float fUni3PresetWidth = 220 + 9 + 0;
		public const float fUni3PresetKeyHeight = (fUni3PresetHeight - 8) / 6;
		public const float fUni3PresetKeyWidth = (fUni3PresetWidth - 8) / 6;
		/// <summary>
		/// Offset, in page units, of the keyboard from the panel corner. Paint, PointToRowCol and
		/// InvalidateRect all apply it.
		/// </summary>
		public const int nMarginMM = 10;

		public EditUni3SelfPreset()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// RefreshPage runs after this in Load; the selection change it causes turns Copy Page back
		/// on when two or more pages are listed.
		/// </summary>
		private void RefreshButton()
		{
			buttonAddPage.Enabled = false;
			buttonCopyPage.Enabled = false;
			buttonDefaultKey.Enabled = true;
			buttonCopyKbd.Visible = false;
		}		

		private bool IsSelectedKey(int nRow, int nCol)
		{
			// Printing and on-screen drawing share DrawKey and GetBkgBrush, so this check is what
			// keeps the selection out of printouts.
			if (m_bIsPrinting) return false;
			return (nRow == m_nSelectedRow && nCol == m_nSelectedCol);
		}

		/// <summary>
		/// Overload for callers that only need to know whether the cell is covered, not which key
		/// covers it.
		/// </summary>
		private bool IsLinkedKey(int nRow, int nCol, int nPageNo)
		{
			int nLinkedRow, nLinkedCol;
			return IsLinkedKey(nRow, nCol, nPageNo, out nLinkedRow, out nLinkedCol);
		}

		/// <summary>
		/// A cell is "linked" when it is covered by a bigger key whose top-left cell is above, left
		/// or diagonally up-left. The out values return that owning cell, or the cell itself when
		/// it is not linked.
		/// </summary>
		private bool IsLinkedKey(int nRow, int nCol, int nPageNo, out int nLinkedRow, out int nLinkedCol)
		{
			// Defaults let callers copy the out values unconditionally. Example: a Large key at
			// (1, 1) makes (2, 1) resolve through the first check, (1, 2) through the second and
			// (2, 2) through the third, each giving (1, 1).
			nLinkedRow = nRow;
			nLinkedCol = nCol;

			// Only a Large key spans downwards, so only the cell above is checked for Large here.
			if (nRow > 0 && nRow < 6)
			{
				DataRow tempRow;
				tempRow = GetKeyDataRow(nRow - 1, nCol, nPageNo);
				if (m_tableUni3SelfPresetKeys.GetNumericValue(tempRow, SlpKeyUni3.iKeySize) == (int)KeySize.Large)
				{
					nLinkedRow = nRow - 1; //previous row
					return true;
				}
			}

			// Both Double and Large keys span one column to the right, so the cell to the left is
			// checked for either size.
			if (nCol > 0)
			{
				DataRow tempRow;
				tempRow = GetKeyDataRow(nRow, nCol - 1, nPageNo);
				KeySize tempKeysize = (KeySize)m_tableUni3SelfPresetKeys.GetNumericValue(tempRow, SlpKeyUni3.iKeySize);
				if (tempKeysize == KeySize.Large || tempKeysize == KeySize.Double)
				{
					nLinkedCol = nCol - 1; //previous col
					return true;
				}
			}

			// The diagonal up-left cell only covers this one when it is Large (2 x 2).
			if (nRow > 0 && nCol > 0)
			{
				DataRow tempRow;
				tempRow = GetKeyDataRow(nRow - 1, nCol - 1, nPageNo);

				if (m_tableUni3SelfPresetKeys.GetNumericValue(tempRow, SlpKeyUni3.iKeySize) == (int)KeySize.Large)
				{
					nLinkedRow = nRow - 1; //previous row
					nLinkedCol = nCol - 1; //previous col
					return true;
				}
			}

			// Reached only when none of the three neighbours extends over this cell.
			return false;
		}

		/// <summary>
		/// The rectangle comes from the key's current size, so a wide key invalidates its whole
		/// area.
		/// </summary>
		private void InvalidateKey(int nRow, int nCol)
		{
			RectangleF rect = GetKeyRect(nRow, nCol);
			InvalidateRect(rect);
		}

		/// <summary>
		/// Maps a key rectangle in millimetres back to panel pixels, using the same margin and
		/// scroll offset as the paint code. One pixel is added to the width and height so
		/// truncation does not leave an unrepainted edge.
		/// </summary>
		private void InvalidateRect(RectangleF rectF)
		{
			// Set up with the same unit and scale as the paint graphics, so conversions between
			// page units and pixels match what is drawn.
			Graphics gb = CreateGraphics();
			gb.PageUnit = GraphicsUnit.Millimeter;
			gb.PageScale = m_fScaling;

			Point[] convertP = new Point[2];
			convertP[0] = new Point(0, 0);
			convertP[1] = panelDrawArea.AutoScrollPosition;
			// Turns the scroll offset from pixels into page units; subtracting the converted
			// origin leaves only the offset.
			gb.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, convertP);

			// Moves the rectangle to where Paint draws it, after the margin and scroll shift.
			rectF.X += (nMarginMM + convertP[1].X - convertP[0].X);
			rectF.Y += (nMarginMM + convertP[1].Y - convertP[0].Y);

			PointF[] convertPF = new PointF[3];
			convertPF[0] = new PointF(0, 0);
			convertPF[1] = rectF.Location;
			convertPF[2] = new PointF(rectF.Right, rectF.Bottom);

			// Back to panel pixels, measured from the converted origin in the next step.
			gb.TransformPoints(CoordinateSpace.Device, CoordinateSpace.World, convertPF);

			gb.Dispose();

			Rectangle rect = new Rectangle
				(
				(int)(convertPF[1].X - convertPF[0].X),
				(int)(convertPF[1].Y - convertPF[0].Y),
				(int)(convertPF[2].X - convertPF[1].X) + 1,
				(int)(convertPF[2].Y - convertPF[1].Y) + 1
				);

			panelDrawArea.Invalidate(rect);
		}

		/// <summary>
		/// Turns a panel mouse point into a grid cell. The point is converted to millimetres at the
		/// current zoom, and the 10 mm margin and the scroll offset are removed. For example, y =
		/// 60 mm gives row 60 * 6 / 167 = 2. Points on a covered cell resolve to the owning key. It
		/// returns false outside the 6 x 6 grid.
		/// </summary>
		private bool PointToRowCol(PointF pointClick, out int nRow, out int nCol)
		{
			nRow = 0;
			nCol = 0;

			// Uses the same unit, scale and scroll maths as Paint, so a click maps to the key
			// drawn under it.
			Graphics gBuf = CreateGraphics();
			gBuf.PageUnit = GraphicsUnit.Millimeter;
			gBuf.PageScale = m_fScaling;

			Point[] convertP = new Point[2];
			convertP[0] = new Point(0, 0);
			convertP[1] = panelDrawArea.AutoScrollPosition;
			gBuf.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, convertP);

			PointF[] convertPF = new PointF[2];
			convertPF[0] = new PointF(0, 0);
			convertPF[1] = pointClick;
			// Converts the click from panel pixels into page units.
			gBuf.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, convertPF);

			gBuf.Dispose();

			// Removes the margin and scroll offset so that (0, 0) is the top-left corner of the
			// keyboard.
			pointClick = new PointF(convertPF[1].X - convertPF[0].X - (nMarginMM + convertP[1].X - convertP[0].X),
										convertPF[1].Y - convertPF[0].Y - (nMarginMM + convertP[1].Y - convertP[0].Y));

			// Each of the six bands is 167 / 6 ≈ 27.83 mm tall.
			nRow = (int)(pointClick.Y *  6 / fUni3PresetHeight);
			// The sign of the raw coordinate is tested because the int cast truncates towards
			// zero; y = -3 gives -0.11, which casts to row 0 and would otherwise count as a hit.
			if ((pointClick.Y) < 0 || (nRow) >= 6)
				return false;

			// For example, x = 100 mm gives 600 / 229 = 2.62, so column 2.
			nCol = (int)(pointClick.X * 6 / fUni3PresetWidth);
			if ((pointClick.X) < 0 || (nCol) >= 6)
				return false;

			int nLinkedRow, nLinkedCol;

			// Resolved against the currently selected page.
			if (IsLinkedKey(nRow, nCol, listBoxPage.SelectedIndex, out nLinkedRow, out nLinkedCol))
			{
				nRow = nLinkedRow;
				nCol = nLinkedCol;
			}

			return true;
		}

		/// <summary>
		/// Selected keys get the system highlight color; others use the stored background color of
		/// their row.
		/// </summary>
		private Brush GetBkgBrush(int nRow, int nCol)
		{
			if (!m_bIsPrinting && IsSelectedKey(nRow, nCol))
				return new SolidBrush(Color.FromKnownColor(KnownColor.Highlight));
			else
			{
				DataRow row;
				row = GetKeyDataRow(nRow, nCol, listBoxPage.SelectedIndex);

				return new SolidBrush(GetBrushColor(row, SlpKeyUni3.iBackColor));
			}
		}

		/// <summary>
		/// Lower half of the key rectangle: a Single key of height 26.5 mm gives a rectangle
		/// starting 13.25 mm lower with height 13.25 mm.
		/// </summary>
		private RectangleF GetKeyRectBottom(int nRow, int nCol)
		{
			RectangleF rectTop = GetKeyRect(nRow, nCol);
			rectTop.Y += rectTop.Height / 2f;
			rectTop.Height -= rectTop.Height / 2f;

			return rectTop;
		}

		private Color GetBrushColor(DataRow row, int nFieldId)
		{
			try
			{
				// If reading or converting the value throws, black is used instead.
				return Color.FromArgb(m_tableUni3SelfPresetKeys.GetNumericValue(row, nFieldId));
			}
			catch
			{
				return Color.Black;
			}
		}

		private void menuPrint_Click(object sender, System.EventArgs e)
		{
			DoPrint();
		}

		/// <summary>
		/// Printing goes through printDocument1_PrintPage; the page is forced to landscape first.
		/// </summary>
		private void DoPrint()
		{
			printDocument1.DefaultPageSettings.Landscape = true;
			printDocument1.Print();
		}

		private void menuPrintPreview_Click(object sender, System.EventArgs e)
		{
			// The preview dialog renders the same document, so it is set to landscape here too.
			printDocument1.DefaultPageSettings.Landscape = true;
			printPreviewDialog1.ShowDialog();
		}

		private void menuPrintSetup_Click(object sender, System.EventArgs e)
		{
			// The setup dialog edits the page settings of the same document that Print and Preview
			// use.
			pageSetupDialog1.Document = printDocument1;
			pageSetupDialog1.ShowDialog();
		}

		private void menuEditCut_Click(object sender, System.EventArgs e)
		{
			// NewRow gives a detached row, so the clipboard copy stays separate from the cell row
			// that the delete below clears.
			m_dataRowEdit = m_dataTableUni3SelfPresetKeys.NewRow();

			m_tableUni3SelfPresetKeys.CopyRowValues(m_dataRowEdit, GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, listBoxPage.SelectedIndex));
			DoDeleteKey();
		}

		/// <summary>
		/// Clears the selected key and, for Double or Large keys, the cells it covers. The
		/// rectangle is taken before clearing because the key shrinks to Single on delete.
		/// </summary>
		private void DoDeleteKey()
		{
			RectangleF rectF = GetKeyRect(m_nSelectedRow, m_nSelectedCol);

			// delete key link
			DataRow row = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, listBoxPage.SelectedIndex);
			// An empty slot only repaints.
			if (row != null)
			{
				int nKeySize = m_tableUni3SelfPresetKeys.GetNumericValue(row, SlpKeyUni3.iKeySize);

				if (nKeySize == (int)KeySize.Double)
				{
					// A Double key also clears the cell to its right.
					DataRow row2 = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol + 1, listBoxPage.SelectedIndex);
					DeleteKeyData(row2);
				}

				// A Large key also clears the cells to the right, below and diagonally
				// below-right.
				if (nKeySize == (int)KeySize.Large)
				{
					DataRow row2 = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol + 1, listBoxPage.SelectedIndex);
					DeleteKeyData(row2);

					row2 = GetKeyDataRow(m_nSelectedRow + 1, m_nSelectedCol, listBoxPage.SelectedIndex);
					DeleteKeyData(row2);

					row2 = GetKeyDataRow(m_nSelectedRow + 1, m_nSelectedCol + 1, listBoxPage.SelectedIndex);
					DeleteKeyData(row2);
				}

				// The key row itself is cleared last.
				DeleteKeyData(row);
				m_bIsModified = true;
			}

			// invalidate drawing area
			InvalidateRect(rectF);
		}

		/// <summary>
		/// Empty slots and Single keys use one cell. Double widens to the right edge of the next
		/// cell, and Large widens to the right and down. A wide key on the last column or row keeps
		/// the single size in that direction.
		/// </summary>
		private RectangleF GetKeyRect(int nRow, int nCol)
		{
			DataRow row = GetKeyDataRow(nRow, nCol, listBoxPage.SelectedIndex);

			if (row == null)
				return GetKeyRectSingle(nRow, nCol);

			KeySize nKeySize;
			nKeySize = (KeySize)(m_tableUni3SelfPresetKeys.GetNumericValue(row, SlpKeyUni3.iKeySize));

			RectangleF nkRect;
			nkRect = GetKeyRectSingle(nRow, nCol);
			RectangleF nkRect2;

			switch (nKeySize)
			{
				case KeySize.Double:

					// Example: a Double at column 2 starts at X ≈ 76.67 mm, and column 3 ends at
					// 114.5 + 36.83 ≈ 151.33 mm, so the width is ≈ 74.67 mm, two keys plus one
					// gap.
					if (nCol < 5)//col 6
					{
						nkRect2 = GetKeyRectSingle(nRow, nCol + 1);
						nkRect.Width = nkRect2.X + nkRect2.Width - nkRect.X;
					}
					break;

				case KeySize.Large:

					if (nCol < 5) //col 6
					{
						nkRect2 = GetKeyRectSingle(nRow, nCol + 1);
						nkRect.Width = nkRect2.X + nkRect2.Width - nkRect.X;
					}

					// Example: a Large at row 1 starts at Y = 28.5 mm, and row 2 ends at 56 + 26.5
					// = 82.5 mm, so the height is 54 mm.
					if (nRow < 5) //row 6
					{
						nkRect2 = GetKeyRectSingle(nRow + 1, nCol);
						nkRect.Height = nkRect2.Y + nkRect2.Height - nkRect.Y;
					}

					break;
			}

			return nkRect;
		}

		/// <summary>
		/// Cells are placed at a pitch of 165 / 6 = 27.5 mm down and 227 / 6 ≈ 37.83 mm across,
		/// starting at 1 mm. The pitch is larger than the key size, which leaves a gap of about 1
		/// mm between keys. For example, row 2 starts at 1 + 55 = 56 mm.
		/// </summary>
		private RectangleF GetKeyRectSingle(int nRow, int nCol)
		{
			float fKeyWidth = fUni3PresetKeyWidth;
			float fKeyHeight = fUni3PresetKeyHeight;

			float fKeyY = 1.0f + nRow * 165f / 6f;

			// For example, column 3 starts at 1 + 3 * 227 / 6 = 114.5 mm.
			return new RectangleF(1.0f + nCol * 227f / 6f, fKeyY, fKeyWidth, fKeyHeight);
		}

		private void DrawRoundedRect(Graphics graphics, Brush brush, RectangleF rect, float fRadius)
		{
			DrawRoundedRect(graphics, brush, rect.X, rect.Y, rect.Width, rect.Height, fRadius);
		}

		/// <summary>
		/// Builds the outline clockwise from the top-left corner: four quarter arcs of radius
		/// fRadius joined by the four straight edges, then filled.
		/// </summary>
		public static void DrawRoundedRect(Graphics graphics, Brush brush, float fX, float fY, float fWidth, float fHeight, float fRadius)
		{
			float R2 = fRadius * 2;

			GraphicsPath GP = new GraphicsPath();
			GP.StartFigure();
			GP.AddArc(fX, fY, R2, R2, 180, 90);
			GP.AddLine(fX + fRadius, fY, fX + fWidth - fRadius, fY);
			GP.AddArc(fX + fWidth - R2, fY, R2, R2, 270, 90);
			GP.AddLine(fX + fWidth, fY + fRadius, fX + fWidth, fY + fHeight - fRadius);
			GP.AddArc(fX + fWidth - R2, fY + fHeight - R2, R2, R2, 0, 90);
			GP.AddLine(fX + fWidth - fRadius, fY + fHeight, fX + fRadius, fY + fHeight);
			GP.AddArc(fX, fY + fHeight - R2, R2, R2, 90, 90);
			GP.CloseFigure();
			graphics.FillPath(brush, GP);
		}

		private void DrawRoundedRectBottom(Graphics graphics, Brush brush, RectangleF rect, float fRadius)
		{
			DrawRoundedRectBottom(graphics, brush, rect.X, rect.Y, rect.Width, rect.Height, fRadius);
		}

		/// <summary>
		/// Flat top edge and rounded bottom corners only, so the shape sits under a square-topped
		/// half.
		/// </summary>
		public static void DrawRoundedRectBottom(Graphics graphics, Brush brush, float fX, float fY, float fWidth, float fHeight, float fRadius)
		{
			float R2 = fRadius * 2;

			GraphicsPath GP = new GraphicsPath();
			GP.StartFigure();
			GP.AddLine(fX, fY, fX + fWidth, fY);
			GP.AddLine(fX + fWidth, fY, fX + fWidth, fY + fHeight - fRadius);
			GP.AddArc(fX + fWidth - R2, fY + fHeight - R2, R2, R2, 0, 90);
			GP.AddLine(fX + fWidth - fRadius, fY + fHeight, fX + fRadius, fY + fHeight);
			GP.AddArc(fX, fY + fHeight - R2, R2, R2, 90, 90);
			GP.CloseFigure();
			graphics.FillPath(brush, GP);
		}

		/// <summary>
		/// The black rectangle covers the whole keyboard, so the gaps between keys show as black
		/// lines once the keys are drawn on top.
		/// </summary>
		private void DrawBackground(Graphics graphics)
		{
			GraphicsPath GP = new GraphicsPath();
			GP.StartFigure();
			GP.AddLine(-1, -1, -1, fUni3PresetHeight);
			GP.AddLine(-1, fUni3PresetHeight, fUni3PresetWidth, fUni3PresetHeight);
			GP.AddLine(fUni3PresetWidth, fUni3PresetHeight, fUni3PresetWidth, -1);
			GP.AddLine(fUni3PresetWidth, -1, -1, -1);
			GP.CloseFigure();
			graphics.FillPath(Brushes.Black, GP);
			GP.Dispose();
			GP = null;

			for (int i = 0; i < 6; i++)
			{
				for (int j = 0; j < 6; j++)
				{
					// Covered cells are skipped, so a wide key gets one background over its full
					// rectangle.
					if (IsLinkedKey(i, j, listBoxPage.SelectedIndex)) continue;
					DrawRoundedRect(graphics, GetBkgBrush(i, j), GetKeyRect(i, j), 1.0f);
				}
			}
		}

		private void DrawKeyImage(int nRow, int nCol, Graphics g)
		{
		}

		private void DrawKey(Graphics graphics, int nRow, int nCol)
		{
			DataRow row;

			row = GetKeyDataRow(nRow, nCol, listBoxPage.SelectedIndex);

			// An empty slot gets no text; its background was drawn by DrawBackground.
			if (null == row)
				return;

			int nKeyType = m_tableUni3SelfPresetKeys.GetNumericValue(row, SlpKeyUni3.iKeyType);
			Brush brush;
			// Selected keys use the highlight text color to match the highlight background from
			// GetBkgBrush.
			if (IsSelectedKey(nRow, nCol))
			{
				brush = new SolidBrush(Color.FromKnownColor(KnownColor.HighlightText));
			}
			else
			{
				brush = new SolidBrush(GetBrushColor(row, SlpKeyUni3.iTextColor));
				DrawKeyImage(nRow, nCol, graphics);
			}

			string sKeyText = "";

			RectangleF rect;
			rect = GetKeyRect(nRow, nCol);

			// Only the first text field of the key is drawn.
			sKeyText = m_tableUni3SelfPresetKeys.GetStringValue(row, SlpKeyUni3.iKeyTop1);

			// Replaces the font that Paint placed in this field, scaled by the current zoom.
			m_defaultFont = GetTextFont(m_tableUni3SelfPresetKeys, row, m_fScaling);

			StringFormat stringFormat = new StringFormat();
			// Text is centred both ways within the whole key rectangle, so wide keys centre across
			// all their cells.
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;

			// For China, Taiwan or the "CHINESE" customer code, text is drawn in the Chinese font,
			// keeping the computed size and style.
			if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.China ||
			    SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.Taiwan ||
			    SlpApp.theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "CHINESE"
				)
			{
				if (m_defaultFont.Name != "MingLiU_HKSCS-ExtB")
				{
					Font fontSave = new Font("MingLiU_HKSCS-ExtB", m_defaultFont.Size, m_defaultFont.Style, GraphicsUnit.Point);
					m_defaultFont = fontSave;
				}
			}

			graphics.DrawString(sKeyText, m_defaultFont, brush, rect, stringFormat);
		}

		/// <summary>
		/// Font height is stored in tenths of a point, and 0 means 140 (14 pt). The size is
		/// multiplied by the zoom, so 140 at 0.5 gives 7 pt. Style bits are one per hex digit: 0x1
		/// bold, 0x10 strikeout, 0x100 italic, 0x1000 underline.
		/// </summary>
		public static Font GetTextFont(SlpDbTable tableKeys, DataRow row, float fScaling)
		{
			int nFontSize = tableKeys.GetNumericValue(row, SlpKeyUni3.iFontHeight1); //font size
			if (nFontSize == 0) nFontSize = 140;

			int nFontStyle = tableKeys.GetNumericValue(row, SlpKeyUni3.iFontStyle1);
			FontStyle style = FontStyle.Regular;
			// Bold is assigned rather than OR-ed, which is safe because it is the first flag
			// tested.
			if ((nFontStyle & 0x00000001) == 0x00000001)
				style = FontStyle.Bold;
			if ((nFontStyle & 0x00000010) == 0x00000010)
				style |= FontStyle.Strikeout;
			if ((nFontStyle & 0x00000100) == 0x00000100)
				style |= FontStyle.Italic;
			if ((nFontStyle & 0x00001000) == 0x00001000)
				style |= FontStyle.Underline;

			// Character set and face name come from the row, so each key can carry its own font.
			byte charSet = (byte)tableKeys.GetNumericValue(row, SlpKeyUni7.iCharSet1);
			string faceName = tableKeys.GetStringValue(row, SlpKeyUni7.iFaceName1);

			// An empty face name gets the Chinese font for China, Taiwan or the "CHINESE" customer
			// code. Otherwise the empty name is passed to Font as it is.
			if (faceName == "")
			{
				if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.China ||
				    SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.Taiwan ||
				    SlpApp.theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "CHINESE")
				{
					faceName = "MingLiU_HKSCS-ExtB";
				}
			}
			
			return new Font(faceName, fScaling * (nFontSize) / 10, style, GraphicsUnit.Point, charSet);
		}

		/// <summary>
		/// Returns the raw list entry, which may be null; callers check before use. The index is
		/// not range-checked here, so ArrayList throws when it passes the end of the list.
		/// </summary>
		private DataRow GetKeyDataRow(int nRow, int nCol, int nPageNo)
		{
			int nRecNo = GetKeyIndex(nRow, nCol, nPageNo);
			return (DataRow)m_aPresetKeyRows[nRecNo];
		}

		/// <summary>
		/// Flat index is page * 36 + row * 6 + col. For example, page 1, row 2, col 3 gives 36 + 12
		/// + 3 = 51. A negative page (no list selection) falls back to page 0 offsets.
		/// </summary>
		private int GetKeyIndex(int nRow, int nCol, int nPageNo)
		{
			int nRecNo = nRow * 6 + nCol;
			if (nPageNo >= 0) nRecNo += nPageNo * 36;
			return nRecNo;
		}

		/// <summary>
		/// Splitting on both characters separately means "A\r\nB" gives three parts: "A", an empty
		/// string, and "B".
		/// </summary>
		public static string[] ParseKeyText(string sKeyText)
		{
			char[] sep = new char[2];
			sep[0] = '\n';
			sep[1] = '\r';
			return sKeyText.Split(sep);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			DoSavePreset();
		}

		/// <summary>
		/// Writes nothing itself: it sets m_bIsModified, true when table updates are allowed and
		/// false otherwise.
		/// </summary>
		private void DoSavePreset()
		{
			if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.Uni3SelfPresets))
			{
				m_bIsModified = false;
				return;
			}

			m_bIsModified = true;
		}

		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			DoEditKey();
		}

		/// <summary>
		/// Opens the key editor on a copy of the selected key, or of the default row for an empty
		/// slot. The edited key is no longer flagged as default. Medium and Large sizes are offered
		/// only where the key fits inside the grid.
		/// </summary>
		private void DoEditKey()
		{
			EditUni3HardPresetKey frmEdit = new EditUni3HardPresetKey();
			frmEdit.m_nTableId = SlpDataTableId.Uni3SelfPresets;
			// The edit dialog works on a detached scratch row, so Cancel leaves the real key
			// untouched.
			frmEdit.m_rowKey = m_dataTableUni3SelfPresetKeys.NewRow();

			DataRow row = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, listBoxPage.SelectedIndex);

			if (null != row)
			{
				m_tableUni3SelfPresetKeys.CopyRowValues(frmEdit.m_rowKey, row);
			}
			else
			{
				DataRow defaultRow = GetDefaultKeyDataRow();
				if (null != defaultRow)
				{
					m_tableUni3SelfPresetKeys.CopyRowValues(frmEdit.m_rowKey, defaultRow);
				}
			}

			// Clearing the default flag stops later default-style changes from restyling this key.
			m_tableUni3SelfPresetKeys.SetValue(frmEdit.m_rowKey, SlpKeyUni3.iIsDefault, 0);

			// The current rectangle tells the dialog how big the key is now, for its preview.
			RectangleF rectF = GetKeyRect(m_nSelectedRow, m_nSelectedCol);

			int nKeySize = m_tableUni3SelfPresetKeys.GetNumericValue(frmEdit.m_rowKey, SlpKeyUni3.iKeySize);

			frmEdit.m_SlpClient = this.m_SlpClient;

			frmEdit.m_tablePresetKeys = m_tableUni3SelfPresetKeys;
			frmEdit.m_aPresetKeyRows = m_aPresetKeyRows;
			frmEdit.m_PresetKeySettings = m_PresetKeySettings;
			// The wider sizes need a free column to the right, and the largest also needs a row
			// below.
			frmEdit.m_bCanMedium = (m_nSelectedCol < 5);
			frmEdit.m_bCanLarge = (m_nSelectedCol < 5 && m_nSelectedRow < 5);
			frmEdit.m_fWidth = rectF.Width;
			frmEdit.m_fHeight = rectF.Height;
			frmEdit.m_nPresetKeySize = nKeySize;

			// The dialog previews at full size whatever the editor zoom is.
			frmEdit.m_fScaling = 1.0f;

			// Nothing changes unless the dialog returns OK and table updates are allowed.
			if (frmEdit.ShowDialog() != DialogResult.OK) return;

			if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.Uni3SelfPresets))
			{
				// permission denied
				return;
			}

			m_bIsModified = true;
			// CopyToKey clears and relinks the neighbour cells that a larger key now covers.
			CopyToKey(m_nSelectedRow, m_nSelectedCol, frmEdit.m_rowKey);

			// The rectangle is taken after the copy, so a key that grew repaints its new area.
			InvalidateKey(m_nSelectedRow, m_nSelectedCol);
		}

		/// <summary>
		/// Index 108 equals 3 * 36, the first slot after three full pages. The list must hold at
		/// least 109 entries or this read throws.
		/// </summary>
		private DataRow GetDefaultKeyDataRow()
		{
			return (DataRow)m_aPresetKeyRows[108];
		}

		/// <summary>
		/// The scroll area is 249 x 187 mm (keyboard plus 20 mm of margins), converted to pixels at
		/// the current zoom.
		/// </summary>
		private void ResetScrollSize()
		{
			Graphics gbuf = CreateGraphics();
			gbuf.PageUnit = GraphicsUnit.Millimeter;
			gbuf.PageScale = m_fScaling;

			Point[] convertP = { new Point(0, 0), new Point(0, 0) };
			convertP[1].X = 220 + 9 + 20;
			convertP[1].Y = 167 + 20;
			// Converts millimetres to pixels. At zoom 0.5 the 249 x 187 units cover 124.5 x 93.5
			// mm of screen.
			gbuf.TransformPoints(CoordinateSpace.Device, CoordinateSpace.World, convertP);

			panelDrawArea.AutoScrollMinSize = new Size(convertP[1].X - convertP[0].X, convertP[1].Y - convertP[0].Y);
		}

		/// <summary>
		/// A cleared key has no type or value, is Single with empty text, and takes the current
		/// default style with the default flag set.
		/// </summary>
		private void DeleteKeyData(DataRow row)
		{
			// Null slots are skipped, so callers may pass any neighbour without checking.
			if (row == null) return;

			m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iKeyType, 0);
			m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iKeyValue, 0);
			m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iKeySize, (int)KeySize.Single);
			m_tableUni3SelfPresetKeys.SetValue(row, (int)SlpKeyUni3.iKeyTop1, "");

			// Cleared keys take the current default style, so they match the other default keys.
			ReplaceDefaultValue(row);
		}

		/// <summary>
		/// Writes the default style both to the key fields and to the "top" fields. GetDefaultValue
		/// reads the default back from the "top" fields of key 0.
		/// </summary>
		private void ReplaceDefaultValue(DataRow row)
		{
			m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iFontHeight1, m_nDefaultFont);
			m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iBackColor, m_nDefaultBackColor);
			m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iTextColor, m_nDefaultTextColor);
			m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iCharSet1, m_nDefaultCharSet);
			m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iFontStyle1, m_nDefaultFontStyle);
			m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iFaceName1, m_nDefaultFaceName);

			// The flag lets the Default Key dialog and SetDefaultKeySize restyle and resize this
			// row later.
			m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iIsDefault, 1);

			m_tableUni3SelfPresetKeys.SetValue(row, (int)SlpKeyUni7.iKeyTopHeight1, m_nDefaultFont);
			m_tableUni3SelfPresetKeys.SetValue(row, (int)SlpKeyUni7.iTopKeySize1, m_nDefaultKeySize);
			m_tableUni3SelfPresetKeys.SetValue(row, (int)SlpKeyUni7.iTopBackColor1, m_nDefaultBackColor);
			m_tableUni3SelfPresetKeys.SetValue(row, (int)SlpKeyUni7.iTopTextColor1, m_nDefaultTextColor);
			m_tableUni3SelfPresetKeys.SetValue(row, (int)SlpKeyUni7.iCharSet2, m_nDefaultCharSet);
			m_tableUni3SelfPresetKeys.SetValue(row, (int)SlpKeyUni7.iFontStyle2, m_nDefaultFontStyle);
			m_tableUni3SelfPresetKeys.SetValue(row, (int)SlpKeyUni7.iFaceName2, m_nDefaultFaceName);
		}

		/// <summary>
		/// Writes a key at (nDestRow, nDestCol) on the current page. Every cell the new key will
		/// cover is cleared first, and any other key that owned one of those cells is shrunk to
		/// Single. This keeps two keys from claiming one cell.
		/// </summary>
		private void CopyToKey(int nDestRow, int nDestCol, DataRow row)
		{
			// The size is read before any neighbour change, because the loops below may shrink
			// other rows, including the source.
			KeySize nKeySize = (KeySize)m_tableUni3SelfPresetKeys.GetNumericValue(row, SlpKeyUni3.iKeySize);

			// The work is done on a copy, so the source row stays unchanged even when it is the
			// destination or a cell this key covers.
			DataRow row2 = m_dataTableUni3SelfPresetKeys.NewRow();
			m_tableUni3SelfPresetKeys.CopyRowValues(row2, row);

			DataRow row3;
			int nLinkedRow, nLinkedCol, nRecNo;
			DataRow destRow;

			if (nKeySize == KeySize.Large) // Double-height
			{
				if (nDestRow < 5)
				{
					row3 = GetKeyDataRow(nDestRow + 1, nDestCol, listBoxPage.SelectedIndex);
					if (row3 != null)
					{
						// The owner found here can be the destination itself when it was already
						// wide; that is harmless, because the destination is overwritten from row2
						// at the end.
						if (IsLinkedKey(nDestRow + 1, nDestCol, listBoxPage.SelectedIndex, out nLinkedRow, out nLinkedCol))
						{
							DataRow linkedRow = GetKeyDataRow(nLinkedRow, nLinkedCol, listBoxPage.SelectedIndex);
							m_tableUni3SelfPresetKeys.SetValue(linkedRow, SlpKeyUni3.iKeySize, (int)KeySize.Single);							
						}

						DeleteKeyData(row3);

						// Covered cells keep the key type and value of the new key after being
						// cleared.
						row3[SlpKeyUni3.iKeyValue] = row[SlpKeyUni3.iKeyValue];
						row3[SlpKeyUni3.iKeyType] = row[SlpKeyUni3.iKeyType];
					}
				}
				else // 6 row -- can't set to size 1
				{
					// row2 can be set to Single by any of the three edge branches, and each writes
					// the same value. On the bottom row a Large key ends as Single, since the
					// diagonal branch below also falls to its else.
					m_tableUni3SelfPresetKeys.SetValue(row2, SlpKeyUni3.iKeySize, (int)KeySize.Single);
				}
			}

			if (nKeySize == KeySize.Double || nKeySize == KeySize.Large)
			{
				// Double-width
				if (nDestCol < 5) // col 6
				{
					// Runs for both Double and Large, because both cover the cell to the right.
					row3 = GetKeyDataRow(nDestRow, nDestCol + 1, listBoxPage.SelectedIndex);
					if (row3 != null)
					{
						if (IsLinkedKey(nDestRow, nDestCol + 1, listBoxPage.SelectedIndex, out nLinkedRow, out nLinkedCol))
						{
							DataRow linkedRow = GetKeyDataRow(nLinkedRow, nLinkedCol, listBoxPage.SelectedIndex);
							m_tableUni3SelfPresetKeys.SetValue(linkedRow, SlpKeyUni3.iKeySize, (int)KeySize.Single);
						}
						DeleteKeyData(row3);

						row3[SlpKeyUni3.iKeyValue] = row[SlpKeyUni3.iKeyValue];
						row3[SlpKeyUni3.iKeyType] = row[SlpKeyUni3.iKeyType];
					}
				}
				else // 6 col -- can't set to width
				{
					// Example: a Double dropped at column 5 has no cell to its right and is stored
					// as Single.
					m_tableUni3SelfPresetKeys.SetValue(row2, SlpKeyUni3.iKeySize, (int)KeySize.Single);
				}
			}

			if (nKeySize == KeySize.Large)
			{
				// Double-height, Double-width
				if (nDestRow < 5 && nDestCol < 5)
				{
					// Only a Large key also covers the cell diagonally below-right.
					row3 = GetKeyDataRow(nDestRow + 1, nDestCol + 1, listBoxPage.SelectedIndex);
					if (row3 != null)
					{
						if (IsLinkedKey(nDestRow + 1, nDestCol + 1, listBoxPage.SelectedIndex, out nLinkedRow, out nLinkedCol))
						{
							DataRow linkedRow = GetKeyDataRow(nLinkedRow, nLinkedCol, listBoxPage.SelectedIndex);
							m_tableUni3SelfPresetKeys.SetValue(linkedRow, SlpKeyUni3.iKeySize, (int)KeySize.Single);
						}
						DeleteKeyData(row3);
						row3[SlpKeyUni3.iKeyValue] = row[SlpKeyUni3.iKeyValue];
						row3[SlpKeyUni3.iKeyType] = row[SlpKeyUni3.iKeyType];
					}
				}
				else 
				{
					m_tableUni3SelfPresetKeys.SetValue(row2, SlpKeyUni3.iKeySize, (int)KeySize.Single);
				}
			}

			// The key id is always reset to the flat index of the destination, because
			// SetDefaultKeySize and SetKeySize decode position from it.
			nRecNo = GetKeyIndex(nDestRow, nDestCol, listBoxPage.SelectedIndex);
			destRow = GetKeyDataRow(nDestRow, nDestCol, listBoxPage.SelectedIndex);
			if (destRow != null)
				m_tableUni3SelfPresetKeys.CopyRowValues(destRow, row2);
			else
			{
				// An empty slot takes the copy itself instead of copying into an existing row.
				destRow = row2;
				m_aPresetKeyRows[nRecNo] = row2;
			}

			m_tableUni3SelfPresetKeys.SetValue(destRow, SlpKeyUni3.iKeyId, nRecNo);
		}

		/// <summary>
		/// Pages 0 and 1 are always listed. Page 2 appears only when m_bIsDefaultPageEdit is false.
		/// A page name is stored in the group name of its key (0, 0); an empty name is filled with
		/// the standard page name and marks the form modified.
		/// </summary>
		private void RefreshPage()
		{
			listBoxPage.Items.Clear();

			// Integer division drops a partial page, so a list of 109 entries still counts 3
			// pages.
			int nPageCount = m_aPresetKeyRows.Count / 36;

			for (int i = 0; i < nPageCount; ++i)
			{
				DataRow row;
				string sName;
				// Pages 0 and 1 are handled the same way; pages above 2 are never listed.
				if ((i == 0) || (i == 1))
				{
					row = GetKeyDataRow(0, 0, i);
					sName = m_tableUni3SelfPresetKeys.GetStringValue(row, SlpKeyUni3.iGroupName);
					if (sName.Trim() == "")
					{
						sName = Uni3SelfServicePresetKeyTable.GetPageName(i);
						m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iGroupName, sName);
						m_bIsModified = true;
					}


					// The list box index equals the page number, because pages are added in order
					// with none skipped.
					listBoxPage.Items.Add(sName);
				}
				else
					if (i == 2 && !m_bIsDefaultPageEdit)
					{
						row = GetKeyDataRow(0, 0, i);
						sName = m_tableUni3SelfPresetKeys.GetStringValue(row, SlpKeyUni3.iGroupName);
						if (sName.Trim() == "")
						{
							sName = Uni3SelfServicePresetKeyTable.GetPageName(i);
							m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iGroupName, sName);
							m_bIsModified = true;
						}

						listBoxPage.Items.Add(sName);
					}

			}
			// Selecting page 0 raises SelectedIndexChanged, which repaints the grid.
			listBoxPage.SelectedIndex = 0;
		}

		/// <summary>
		/// Defaults are read from the first key of page 0. Its "top" fields hold the keyboard-wide
		/// default style.
		/// </summary>
		private void GetDefaultValue()
		{
			DataRow row = (DataRow)m_aPresetKeyRows[0]; // first key in first page

			// Key 0 must be present, or the reads below run on a null row.
			m_nDefaultKeySize = m_tableUni3SelfPresetKeys.GetNumericValue(row, (int)SlpKeyUni7.iTopKeySize1);
			m_nDefaultFont = m_tableUni3SelfPresetKeys.GetNumericValue(row, (int)SlpKeyUni7.iKeyTopHeight1);
			m_nDefaultBackColor = m_tableUni3SelfPresetKeys.GetNumericValue(row, (int)SlpKeyUni7.iTopBackColor1);
			m_nDefaultTextColor = m_tableUni3SelfPresetKeys.GetNumericValue(row, (int)SlpKeyUni7.iTopTextColor1);
			m_nDefaultCharSet = m_tableUni3SelfPresetKeys.GetNumericValue(row, (int)SlpKeyUni7.iCharSet2);
			m_nDefaultFontStyle = m_tableUni3SelfPresetKeys.GetNumericValue(row, (int)SlpKeyUni7.iFontStyle2);
			m_nDefaultFaceName = m_tableUni3SelfPresetKeys.GetStringValue(row, (int)SlpKeyUni7.iFaceName2);
		}

		/// <summary>
		/// The zoom property is read but the stored value is not applied, so m_fScaling keeps its
		/// field value.
		/// </summary>
		private void EditUni3SelfPreset_Load(object sender, System.EventArgs e)
		{
			((Uni3SelfPresetsTable)m_tableUni3SelfPresets).m_bIs2PageKeyboartType = m_bIsDefaultPageEdit;
			// The name box is read-only in this form, but SaveIfModified still compares its text
			// with the stored name.
			textName.Enabled = false;
			RefreshButton();

			string sUserProperty = m_SlpClient.GetUserProperty(GetType().ToString() + "_Zoom");
			if (sUserProperty != null)
			{
				Convert.ToDouble(sUserProperty);
			}

			textName.Text = m_tableUni3SelfPresets.GetStringValue(m_dataRowSelfPresets, SlpUni3SelfPresetsFields.iName);
			// The zoom is shown as a whole percent, so 0.5 gives "50%".
			comboBoxZoom.Text = String.Format("{0}%", (int)(100 * m_fScaling));

			// Uses m_fScaling, so it must run after the zoom is settled.
			ResetScrollSize();

			int nPresetId = m_tableUni3SelfPresets.GetNumericValue(m_dataRowSelfPresets, SlpUni3SelfPresetsFields.iPresetNo);
			// Save takes the enabled state of the OK button.
			buttonSave.Enabled = buttonOK.Enabled;
			RefreshPage();
			// Loads the default style fields that DeleteKeyData, Add Page and the Default Key
			// dialog use.
			GetDefaultValue();
			// The main menus are hidden; editing commands are reached through the context menu,
			// the buttons and the form's Ctrl key handling.
			menuFile.Visible = false;
			menuEdit.Visible = false;

			// Applied to the name box after its text is set.
			SlpUtils.ModifyFonts(textName);
		}

		private void btPrint_Click(object sender, System.EventArgs e)
		{
			DoPrint();
		}

		/// <summary>
		/// Edits the default key style. On OK it stores the style in key 0 and restyles every key
		/// still flagged as default. When the default size changed, all key sizes are re-laid over
		/// every listed page.
		/// </summary>
		private void buttonDefaultKey_Click(object sender, System.EventArgs e)
		{
			EditUni3HardPresetKey frmEdit = new EditUni3HardPresetKey();
			// The previous size is kept to detect whether the dialog changed the size pattern.
			int nOldDefaultKeySize = this.m_nDefaultKeySize;
			frmEdit.m_nTableId = SlpDataTableId.Uni3SelfPresets;
			frmEdit.m_rowKey = m_dataTableUni3SelfPresetKeys.NewRow();

			// Key 0 holds the keyboard-wide default style in its top fields.
			DataRow row = (DataRow)m_aPresetKeyRows[0];
			if (null != row)
			{
				m_tableUni3SelfPresetKeys.CopyRowValues(frmEdit.m_rowKey, row);
			}

			// The scratch row's own fields are overwritten with the current defaults, so the
			// dialog shows the default style rather than key 0's own look.
			SetDefaultRow(frmEdit.m_rowKey);

			// The preview is sized as one Single key, about 36.83 x 26.5 mm.
			RectangleF rectF = GetKeyRectSingle(0, 0);

			int nKeySize = 3;

			frmEdit.m_SlpClient = this.m_SlpClient;

			frmEdit.m_tablePresetKeys = m_tableUni3SelfPresetKeys;
			frmEdit.m_aPresetKeyRows = m_aPresetKeyRows;
			frmEdit.m_PresetKeySettings = m_PresetKeySettings;
			frmEdit.m_bCanMedium = true;
			frmEdit.m_bCanLarge = true;
			frmEdit.m_fWidth = rectF.Width;
			frmEdit.m_fHeight = rectF.Height;
			frmEdit.m_nPresetKeySize = nKeySize;
			// Tells the dialog it is editing the default style, not a single key.
			frmEdit.m_bIsDefault = true;
			frmEdit.m_fScaling = 1.0f;


			if (frmEdit.ShowDialog() != DialogResult.OK) return;

			if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.Uni3SelfPresets))
			{
				// permission denied
				return;
			}

			// Must run before the loop: it copies the new style into the m_nDefault fields that
			// the loop writes out, and stores it in key 0.
			CopyDefaultRow(frmEdit.m_rowKey, row);

			m_bIsModified = true;
			// Covers every entry in the list, including pages that are not listed and the template
			// row.
			for (int i = 0; i < m_aPresetKeyRows.Count; ++i)
			{
				DataRow currRow = (DataRow)m_aPresetKeyRows[i];
				if (null != currRow)
				{
					if (m_tableUni3SelfPresetKeys.GetNumericValue(currRow, SlpKeyUni3.iIsDefault) == 1)
					{
						// A size change first resets default keys to Single, so that
						// SetDefaultKeySize can regrow them in the new pattern.
						if (frmEdit.m_nPresetKeySize != nOldDefaultKeySize)
						{
							//--_KeySize
							m_tableUni3SelfPresetKeys.SetValue(currRow, SlpKeyUni3.iKeySize, (int)KeySize.Single);
						}
						//--------BackColor
						m_tableUni3SelfPresetKeys.SetValue(currRow, (int)SlpKeyUni3.iBackColor, m_nDefaultBackColor);
						//---------TextColor
						m_tableUni3SelfPresetKeys.SetValue(currRow, (int)SlpKeyUni3.iTextColor, m_nDefaultTextColor);
						//------Font
						m_tableUni3SelfPresetKeys.SetValue(currRow, (int)SlpKeyUni3.iFontHeight1, m_nDefaultFont);
						//------CharSet
						m_tableUni3SelfPresetKeys.SetValue(currRow, (int)SlpKeyUni7.iCharSet1, m_nDefaultCharSet);
						//------FontStyle
						m_tableUni3SelfPresetKeys.SetValue(currRow, (int)SlpKeyUni7.iFontStyle1, m_nDefaultFontStyle);
						//------FaceName
						m_tableUni3SelfPresetKeys.SetValue(currRow, (int)SlpKeyUni7.iFaceName1, m_nDefaultFaceName);
					}
				}
			}

			// Sizes are re-laid only over the listed pages: with two pages listed this is pages 0
			// to 1.
			if (nOldDefaultKeySize != m_nDefaultKeySize)
			{
				SetKeySize();
				SetDefaultKeySize(m_nDefaultKeySize, 0, listBoxPage.Items.Count - 1);
			}

			m_bIsModified = true;
			panelDrawArea.Invalidate();
		}

		/// <summary>
		/// Re-lays the default key size over pages nStartPage..nEndPage. Only rows still flagged as
		/// default are touched. It returns without work when the range is reversed or when the list
		/// is shorter than the last page needs.
		/// </summary>
		private void SetDefaultKeySize(int nDefaultKeySize, int nStartPage, int nEndPage)
		{
			if (nEndPage < nStartPage) return;
			// Example: pages 0 to 2 need at least 108 entries.
			if (m_aPresetKeyRows.Count < (nEndPage + 1) * 36) return;

			int nRow, nCol, nPage;
			// Cells are visited in index order, which matters: once column 0 turns Double, the
			// IsLinkedKey check marks column 1 as Linked on the next pass.
			for (int i = nStartPage * 36; i < (nEndPage + 1) * 36; ++i)
			{
				DataRow row = (DataRow)m_aPresetKeyRows[i];
				if ((row != null) && (m_tableUni3SelfPresetKeys.GetNumericValue(row, SlpKeyUni3.iIsDefault) != 0))
				{
					// The page, row and column are decoded from the stored key id, not from the
					// loop index. For example, id 51 gives page 51 / 36 = 1, row 51 / 6 - 6 = 2
					// and col 51 % 6 = 3.
					int nIndex = m_tableUni3SelfPresetKeys.GetNumericValue(row, SlpKeyUni3.iKeyId);
					nPage = nIndex / 36;
					nRow = nIndex / 6 - nPage * 6;
					nCol = nIndex % 6;

					// A cell already covered by a neighbour keeps the Linked size and is never
					// widened itself.
					if (IsLinkedKey(nRow, nCol, nPage))
					{
						m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iKeySize, (int)KeySize.Linked);
						continue;
					}

					switch (nDefaultKeySize)
					{
						case (int)KeySize.Single:
							break;
						case (int)KeySize.Double:
							// Wide keys start only on even columns (0, 2, 4), so the six columns
							// pair up without overlap.
							if ((nCol % 2) != 0)
								continue;
							// Example: in a row of six default keys, columns 0, 2 and 4 become
							// Double and columns 1, 3 and 5 end Linked.
							if (CanSetDefaultKey(nRow, nCol, nPage, (int)KeySize.Double))
								m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iKeySize, (int)KeySize.Double);
							else
								m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iKeySize, (int)KeySize.Single);
							break;
						case (int)KeySize.Large:
							// Large keys start only on even rows and columns, giving a 3 x 3
							// tiling of 2 x 2 keys.
							if ((nCol % 2) != 0) continue;
							if ((nRow % 2) != 0) continue;

							// Row 5 has no row below, so the key falls back to Double there.
							if (nRow == 5)
							{
								if (CanSetDefaultKey(nRow, nCol, nPage, (int)KeySize.Double))
									m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iKeySize, (int)KeySize.Double);
								else
									m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iKeySize, (int)KeySize.Single);
							}
							else
							{
								// Example: a Large at (0, 0) later makes (0, 1), (1, 0) and (1, 1)
								// Linked through the left, above and diagonal checks.
								if (CanSetDefaultKey(nRow, nCol, nPage, (int)KeySize.Large))
									m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iKeySize, (int)KeySize.Large);
								else
									m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iKeySize, (int)KeySize.Single);
							}
							break;
					}

				}
			}
		}

		/// <summary>
		/// A default key may grow only when every cell it would cover is Single and still default.
		/// Any user-edited neighbour blocks the growth, and the key stays Single.
		/// </summary>
		private bool CanSetDefaultKey(int nRow, int nCol, int nPageNo, int nDefaultKeySize)
		{
			DataRow checkKeyRow;
			int nKeySize;
			int nKeyType = (int)KeySize.Single;

			switch (nDefaultKeySize)
			{
				case (int)KeySize.Double:
					// A key in column 5 has no right neighbour and stays Single.
					if (nCol < 5)
					{
						checkKeyRow = GetKeyDataRow(nRow, nCol + 1, nPageNo);
						nKeySize = m_tableUni3SelfPresetKeys.GetNumericValue(checkKeyRow, SlpKeyUni3.iKeySize);
						nKeyType = m_tableUni3SelfPresetKeys.GetNumericValue(checkKeyRow, SlpKeyUni3.iIsDefault);

						if (nKeySize == (int)KeySize.Single && nKeyType == 1)
							return true;
					}
					break;
				case (int)KeySize.Large:
					// Example: a Large at (4, 4) checks (4, 5), (5, 4) and (5, 5).
					if (nCol < 5 && nRow < 5)
					{
						checkKeyRow = GetKeyDataRow(nRow, nCol + 1, nPageNo);
						nKeySize = m_tableUni3SelfPresetKeys.GetNumericValue(checkKeyRow, SlpKeyUni3.iKeySize);
						nKeyType = m_tableUni3SelfPresetKeys.GetNumericValue(checkKeyRow, SlpKeyUni3.iIsDefault);

						checkKeyRow = GetKeyDataRow(nRow + 1, nCol, nPageNo);
						int nKeySize2 = m_tableUni3SelfPresetKeys.GetNumericValue(checkKeyRow, SlpKeyUni3.iKeySize);
						int nKeyType2 = m_tableUni3SelfPresetKeys.GetNumericValue(checkKeyRow, SlpKeyUni3.iIsDefault);

						checkKeyRow = GetKeyDataRow(nRow + 1, nCol + 1, nPageNo);
						int nKeySize3 = m_tableUni3SelfPresetKeys.GetNumericValue(checkKeyRow, SlpKeyUni3.iKeySize);
						int nKeyType3 = m_tableUni3SelfPresetKeys.GetNumericValue(checkKeyRow, SlpKeyUni3.iIsDefault);

						if (nKeySize == (int)KeySize.Single && nKeySize2 == (int)KeySize.Single &&
							nKeySize3 == (int)KeySize.Single && nKeyType == 1 &&
							nKeyType2 == 1 && nKeyType3 == 1)
							return true;
					}
					break;
			}

			return false;
		}

		/// <summary>
		/// Normalises every non-wide key: cells covered by a wide neighbour become Linked and all
		/// others become Single. SetDefaultKeySize runs after this, so it starts from clean sizes.
		/// </summary>
		private void SetKeySize()
		{
			int nRow, nCol, nPage;

			for (int i = 0; i < m_aPresetKeyRows.Count; ++i)
			{
				DataRow row = (DataRow)m_aPresetKeyRows[i];
				if (row != null)
				{
					int nKeySize = m_tableUni3SelfPresetKeys.GetNumericValue(row, SlpKeyUni7.iKeySize);
					// Double and Large keys keep their size; only the cells around them are
					// relabelled.
					if (nKeySize != (int)KeySize.Large && nKeySize != (int)KeySize.Double)
					{
						int nIndex = m_tableUni3SelfPresetKeys.GetNumericValue(row, SlpKeyUni3.iKeyId);
						nPage = nIndex / 36;
						nRow = nIndex / 6 - nPage * 6;
						nCol = nIndex % 6;

						// Example: a Single beside a Double at (0, 0) is at (0, 1) and becomes
						// Linked.
						if (IsLinkedKey(nRow, nCol, nPage))
						{
							m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iKeySize, (int)KeySize.Linked);
						}
						else
						{
							m_tableUni3SelfPresetKeys.SetValue(row, SlpKeyUni3.iKeySize, (int)KeySize.Single);
						}
					}
				}
			}
		}

		private void CopyDefaultRow(DataRow srcRow, DataRow destRow)
		{
			// An exception stops the copy partway and is swallowed, so fields set before it keep
			// their new values.
			try
			{
				m_nDefaultFont = m_tableUni3SelfPresetKeys.GetNumericValue(srcRow, (int)SlpKeyUni3.iFontHeight1);
				// The new default size comes from the dialog row's key size;
				// buttonDefaultKey_Click compares it with the old size to decide whether to re-lay
				// sizes.
				m_nDefaultKeySize = m_tableUni3SelfPresetKeys.GetNumericValue(srcRow, (int)SlpKeyUni7.iKeySize);
				m_nDefaultBackColor = m_tableUni3SelfPresetKeys.GetNumericValue(srcRow, (int)SlpKeyUni3.iBackColor);
				m_nDefaultTextColor = m_tableUni3SelfPresetKeys.GetNumericValue(srcRow, (int)SlpKeyUni3.iTextColor);
				m_nDefaultCharSet = m_tableUni3SelfPresetKeys.GetNumericValue(srcRow, (int)SlpKeyUni7.iCharSet1);
				m_nDefaultFontStyle = m_tableUni3SelfPresetKeys.GetNumericValue(srcRow, (int)SlpKeyUni7.iFontStyle1);
				m_nDefaultFaceName = m_tableUni3SelfPresetKeys.GetStringValue(srcRow, (int)SlpKeyUni7.iFaceName1);

				// Stores the defaults in the top fields of key 0, where GetDefaultValue reads them
				// back.
				m_tableUni3SelfPresetKeys.SetValue(destRow, (int)SlpKeyUni7.iKeyTopHeight1, m_nDefaultFont);
				m_tableUni3SelfPresetKeys.SetValue(destRow, (int)SlpKeyUni7.iTopKeySize1, m_nDefaultKeySize);
				m_tableUni3SelfPresetKeys.SetValue(destRow, (int)SlpKeyUni7.iTopBackColor1, m_nDefaultBackColor);
				m_tableUni3SelfPresetKeys.SetValue(destRow, (int)SlpKeyUni7.iTopTextColor1, m_nDefaultTextColor);
				m_tableUni3SelfPresetKeys.SetValue(destRow, (int)SlpKeyUni7.iCharSet2, m_nDefaultCharSet);
				m_tableUni3SelfPresetKeys.SetValue(destRow, (int)SlpKeyUni7.iFontStyle2, m_nDefaultFontStyle);
				m_tableUni3SelfPresetKeys.SetValue(destRow, (int)SlpKeyUni7.iFaceName2, m_nDefaultFaceName);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opposite direction to CopyDefaultRow: it writes the current defaults into the row's own
		/// key fields, not its top fields.
		/// </summary>
		private void SetDefaultRow(DataRow row)
		{
			try
			{
				m_tableUni3SelfPresetKeys.SetValue(row, (int)SlpKeyUni3.iFontHeight1, m_nDefaultFont);
				m_tableUni3SelfPresetKeys.SetValue(row, (int)SlpKeyUni7.iKeySize, m_nDefaultKeySize);
				m_tableUni3SelfPresetKeys.SetValue(row, (int)SlpKeyUni3.iBackColor, m_nDefaultBackColor);
				m_tableUni3SelfPresetKeys.SetValue(row, (int)SlpKeyUni3.iTextColor, m_nDefaultTextColor);
				m_tableUni3SelfPresetKeys.SetValue(row, (int)SlpKeyUni7.iCharSet1, m_nDefaultCharSet);
				m_tableUni3SelfPresetKeys.SetValue(row, (int)SlpKeyUni7.iFontStyle1, m_nDefaultFontStyle);
				m_tableUni3SelfPresetKeys.SetValue(row, (int)SlpKeyUni7.iFaceName1, m_nDefaultFaceName);
			}
			catch
			{
			}
		}

		private void menuEditCopy_Click(object sender, System.EventArgs e)
		{
			m_dataRowEdit = m_dataTableUni3SelfPresetKeys.NewRow();
			m_tableUni3SelfPresetKeys.CopyRowValues(m_dataRowEdit, GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, listBoxPage.SelectedIndex));
		}

		private void menuEditPaste_Click(object sender, System.EventArgs e)
		{
			if (CanPaste())
			{
				// The clipboard row is stamped with the destination page before it is copied.
				m_tableUni3SelfPresetKeys.SetValue(m_dataRowEdit, SlpKeyUni3.iGroupValue, listBoxPage.SelectedIndex);
				CopyToKey(m_nSelectedRow, m_nSelectedCol, m_dataRowEdit);

				panelDrawArea.Invalidate();
				m_bIsModified = true;
			}
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			DoDeleteKey();
		}

		private void buttonDelAll_Click(object sender, System.EventArgs e)
		{
			// All 36 cells of the current page are cleared, including covered cells, so wide keys
			// fall back to Single.
			for (int i = 0; i < 6; ++i)
			{
				for (int j = 0; j < 6; ++j)
				{
					DataRow row = GetKeyDataRow(i, j, listBoxPage.SelectedIndex);
					DeleteKeyData(row);
					m_bIsModified = true;
				}
			}

			panelDrawArea.Invalidate();
		}


		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			if (!SaveIfModified())
			{
				m_bIsModified = false;
			}
			else
			{
				// In MDI mode a docked form closes by raising the MDI close event with OK; an
				// undocked form in MDI mode is left open by this handler.
				if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(SlpSetupSettings.Options1.MDIMode))
				{
					// MDI mode
					if ((int)Dock != (int)DockStyle.None)
					{
						// Publish Close event
						MDIModeCloseEventArgs eClose = new MDIModeCloseEventArgs();
						eClose.DResult = DialogResult.OK;
						OnMDIModeClose(eClose);
						return;
					}
				}
				else
				{
					// MDI off, normal form
					this.Close();
				}
			}
		}

		/// <summary>
		/// Returns true on every path, including when updates are not allowed and after an error.
		/// </summary>
		private bool SaveIfModified()
		{
			if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.Uni3SelfPresets))
			{
				return true;
			}

			try
			{
				String sChkName;
				sChkName = m_tableUni3SelfPresets.GetStringValue(m_dataRowSelfPresets, SlpUni3SelfPresetsFields.iName);
				String sChkName2 = textName.Text;

				// A changed name in the text box also counts as an unsaved change.
				if (m_bIsModified ||
				    sChkName != sChkName2)
				{
					if (MessageBox.Show(Slp.Resource.ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						DoSavePreset();
						// Setting DialogResult on a modal form closes it with OK.
						DialogResult = DialogResult.OK;
					}
				}
			}
			catch (Exception EE)
			{
				// The error is logged and shown, then the method returns true as on the other
				// paths.
				SlpClient.m_EventLog.LogException(EE);

				ClientUtils.ShowErrorMessage(SlpErrCode.TableUpdateRuleCheckingError);
			}

			return true;
		}

		/// <summary>
		/// Replaces this keyboard's keys with those of another keyboard. The row list is first
		/// resized to the source page count: extra pages are padded with nulls, or surplus entries
		/// are removed from the front. Then default rows are created and the source values are
		/// copied over them.
		/// </summary>
		private void buttonCopyKbd_Click(object sender, System.EventArgs e)
		{

			SelectPresets dlg = new SelectPresets(m_nRecNo);
			dlg.m_aKbdRows = m_aSelfKbdRows;
			dlg.m_table = m_tableUni3SelfPresets;

			if (dlg.ShowDialog() != DialogResult.OK) return;

			DataTable dt;
			// Loads the key rows of the chosen keyboard; an error or no table ends the copy with
			// nothing changed.
			SlpErrCode nRet = m_tableUni3SelfPresetKeys.GetChildRows(dlg.m_nRecNo, out dt);
			if (nRet != SlpErrCode.NoErr) return;
			if (dt == null) return;

			// Example: a 72-row source has 2 pages; against a 109-entry list (3 pages) the first
			// 36 entries are removed, leaving 73.
			int nPageCountSrc = dt.Rows.Count / 36;
			int nPageCountDest = m_aPresetKeyRows.Count / 36;

			// Equal page counts add nothing (loop count 0).
			if (nPageCountSrc >= nPageCountDest)
			{
				//increase dest ArrayList
				for (int i = 0; i < 36 * (nPageCountSrc - nPageCountDest); i++)
				{
					m_aPresetKeyRows.Add(null);
				}
			}
			else
			{
				//decrease dest ArrayList
				m_aPresetKeyRows.RemoveRange(0, 36 * (nPageCountDest - nPageCountSrc));
			}

			((SrPresetKeyTable)m_tableUni3SelfPresetKeys).GetDefaultKeyDataRows(
				m_dataTableUni3SelfPresetKeys,
				m_aPresetKeyRows,
				(int)m_nRecNo,
				0,
				nPageCountSrc - 1,
				false);

			//update data
			for (int i = 0; i < nPageCountSrc * 36; i++)
			{
				// Source and destination rows are paired by the same flat index.
				DataRow rowSrc = dt.Rows[i];
				DataRow rowDest = (DataRow)m_aPresetKeyRows[i];
				if ((rowSrc != null) && (rowDest != null))
				{
					// After copying, column 0 is set back to this keyboard's record number, so the
					// rows stay attached to this preset rather than the source one.
					m_tableUni3SelfPresetKeys.CopyRowValues(rowDest, rowSrc);
					//reset RecNo
					rowDest[0] = m_nRecNo;
				}
			}

			// Rebuilds the page list for the new page count and selects page 0.
			RefreshPage();
			m_bIsModified = true;
			panelDrawArea.Invalidate();
		}

		/// <summary>
		/// Drawing goes to an off-screen bitmap that is then copied to the panel in one step.
		/// Covered cells are skipped so that wide keys draw their text once.
		/// </summary>
		private void panelDrawArea_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The bitmap is the panel size in pixels and uses the screen graphics' resolution.
			Bitmap bitmapDefault = new Bitmap(panelDrawArea.Width, panelDrawArea.Height, e.Graphics);

			Graphics graphics = Graphics.FromImage(bitmapDefault);
			graphics.PageUnit = GraphicsUnit.Millimeter;
			graphics.PageScale = m_fScaling;
			// High-quality smoothing gives anti-aliased rounded corners.
			graphics.SmoothingMode = SmoothingMode.HighQuality;

			Point[] convertP = new Point[2];
			convertP[0] = new Point(0, 0);
			convertP[1] = panelDrawArea.AutoScrollPosition;
			graphics.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, convertP);
			// This shift is what PointToRowCol and InvalidateRect subtract, so the three must use
			// the same margin and scroll maths.
			graphics.TranslateTransform(nMarginMM + convertP[1].X - convertP[0].X, nMarginMM + convertP[1].Y - convertP[0].Y);

			DrawBackground(graphics);

			// DrawKey replaces this font with each key's own font.
			m_defaultFont = new Font(FontFamily.GenericSansSerif, 10f * m_fScaling, GraphicsUnit.Point);

			for (int i = 0; i < 6; ++i)
			{
				for (int j = 0; j < 6; ++j)
				{
					if (IsLinkedKey(i, j, listBoxPage.SelectedIndex)) continue;
					DrawKey(graphics, i, j);
				}
			}

			// By this point the field holds the font DrawKey created last, and that one is
			// disposed.
			m_defaultFont.Dispose();
			m_defaultFont = null;

			// The whole bitmap is copied in one step at its pixel size.
			e.Graphics.DrawImageUnscaled(bitmapDefault, 0, 0);
			graphics.Dispose();
			bitmapDefault.Dispose();
		}

		/// <summary>
		/// The MouseDown that precedes a double-click has already moved the selection to the
		/// clicked key.
		/// </summary>
		private void panelDrawArea_DoubleClick(object sender, System.EventArgs e)
		{
			DoEditKey();
		}

		private void panelDrawArea_MouseDown(object sender, MouseEventArgs e)
		{
			// Keyboard input is taken from the hidden box, so it gets focus on each press.
			textBoxHidden.Focus();
			int nRow, nCol;
			PointF p = new PointF(e.X, e.Y);

			// A press outside the grid keeps the current selection.
			if (!PointToRowCol(p, out nRow, out nCol))
				return;

			//update select row
			InvalidateKey(m_nSelectedRow, m_nSelectedCol);
			m_nSelectedRow = nRow;
			m_nSelectedCol = nCol;
			InvalidateKey(nRow, nCol);

			// Ctrl on a group or category key starts no drag, so such keys cannot be copied by
			// dragging.
			if (m_bIsCtrlPressed && CheckCurrentKeyType(GROUP_TYPE_CODE))
			{
				return;
			}
			if (m_bIsCtrlPressed && CheckCurrentKeyType(CATEGORY_TYPE_CODE))
			{
				return;
			}

			try
			{
				// Drag cursors are read from files next to the application; when either fails,
				// both fall back to the arrow.
				m_cursorKeyDrag = new Cursor(Application.StartupPath + "\\KeyDrag.cur");
				m_cursorKeyDragPlus = new Cursor(Application.StartupPath + "\\KeyDragPlus.cur");
			}
			catch
			{
				m_cursorKeyDrag = Cursors.Arrow;
				m_cursorKeyDragPlus = Cursors.Arrow;
			}
			// Set only after every check passes; MouseMove and MouseUp depend on it.
			m_bCaptureMouse = true;
		}

		private bool CheckCurrentKeyType(int nType)
		{
			DataRow row = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, listBoxPage.SelectedIndex);
			if (m_tableUni3SelfPresetKeys.GetNumericValue(row, SlpKeyUni3.iKeyType) == nType) return true;
			return false;
		}

		private void panelDrawArea_MouseMove(object sender, MouseEventArgs e)
		{
			if (!m_bCaptureMouse) return;

			int nRow, nCol;
			
			PointF p = new PointF(e.X, e.Y);
			if (!PointToRowCol(p, out nRow, out nCol))
			{
				// Outside the grid the no-drop cursor shows.
				this.Cursor = Cursors.No;
				return;
			}
			
			// Over the start key there is no drag yet, so the plain arrow shows.
			if (nRow == m_nSelectedRow && nCol == m_nSelectedCol)
			{
				this.Cursor = Cursors.Arrow;
				return;
			}
			
			if (m_bIsCtrlPressed)
				this.Cursor = m_cursorKeyDragPlus;
			else
				this.Cursor = m_cursorKeyDrag;
		}

		/// <summary>
		/// A drag ends here. The key is copied to the drop cell, and without Ctrl the source is
		/// then deleted. DoDeleteKey works on the still-selected source cell, so the selection must
		/// only move after the delete.
		/// </summary>
		private void panelDrawArea_MouseUp(object sender, MouseEventArgs e)
		{
			//reset default
			this.Cursor = Cursors.Arrow;
			m_bCaptureMouse = false;
			// The shared Arrow cursor is not disposed; both fields are set to null in either case.
			if (m_cursorKeyDrag != null && m_cursorKeyDrag != Cursors.Arrow) m_cursorKeyDrag.Dispose(); m_cursorKeyDrag = null;
			if (m_cursorKeyDragPlus != null && m_cursorKeyDragPlus != Cursors.Arrow) m_cursorKeyDragPlus.Dispose(); m_cursorKeyDragPlus = null;

			int nRow, nCol;

			//set new position
			if (!PointToRowCol(new PointF(e.X, e.Y), out nRow, out nCol))
			{
				return;
			}

			//check
			if (m_bIsCtrlPressed && CheckCurrentKeyType(GROUP_TYPE_CODE)) return;
			if (m_bIsCtrlPressed && CheckCurrentKeyType(CATEGORY_TYPE_CODE)) return;
			
			// A plain click ends here without moving anything.
			if (nRow == m_nSelectedRow && nCol == m_nSelectedCol)
			{
				return;
			}
			else
			{
				DataRow row;
				row = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, listBoxPage.SelectedIndex);
				// The source row is passed directly; CopyToKey works on its own copy.
				CopyToKey(nRow, nCol, row);

				// Example: dragging (0, 0) to (0, 3) without Ctrl leaves (0, 0) cleared; with Ctrl
				// both keep the key.
				if(!m_bIsCtrlPressed)
					DoDeleteKey();

				//change new selection
				InvalidateKey(m_nSelectedRow, m_nSelectedCol);
				m_nSelectedRow = nRow;
				m_nSelectedCol = nCol;
				InvalidateKey(nRow, nCol);
			}
		}

		private void EditUni3SelfPreset_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The zoom is stored as text, such as "0.5", under the form's type name.
			m_SlpClient.SetUserProperty(GetType().ToString() + "_Zoom", m_fScaling.ToString());
		}

		/// <summary>
		/// Copies every key of the chosen source page onto the selected page, rewriting page number
		/// and key id for the destination. Null slots on either side are skipped.
		/// </summary>
		private void buttonCopyPage_Click(object sender, System.EventArgs e)
		{
			if (listBoxPage.SelectedIndex < 0) return;

			// The dialog offers every listed page as a source, chosen by index.
			SelectPresetKeyPage dlg = new SelectPresetKeyPage(listBoxPage.Items.Count);

			dlg.aStrPageName.Clear();
			for (int i = 0; i < listBoxPage.Items.Count; ++i)
			{
				dlg.aStrPageName.Add(listBoxPage.Items[i].ToString());
			}

			dlg.m_nTableId = SlpDataTableId.Uni3SelfPresets;

			if (dlg.ShowDialog() != DialogResult.OK)
				return;

			int nSrcPage = dlg.m_nSelectPage;
			int nDestPage = listBoxPage.SelectedIndex;
			for (int i = 0; i < 36; i++)
			{
				// Example: key 7 of source page 0 is index 7 and lands on index 79 of destination
				// page 2.
				DataRow rowSrc = (DataRow)m_aPresetKeyRows[i + nSrcPage * 36];
				DataRow rowDest = (DataRow)m_aPresetKeyRows[i + nDestPage * 36];
				if ((rowSrc != null) && (rowDest != null))
				{
					m_tableUni3SelfPresetKeys.CopyRowValues(rowDest, rowSrc);
					// Page number and key id are rewritten so the copies decode as belonging to
					// the destination page.
					rowDest[(int)SlpKeyUni3.iGroupValue] = nDestPage;
					rowDest[(int)SlpKeyUni3.iKeyId] = i + nDestPage * 36;
				}
			}

			m_bIsModified = true;
			panelDrawArea.Invalidate();
		}

		/// <summary>
		/// Adds one page of default keys, up to MAX_PAGES. The new page gets the current default
		/// style and size pattern and becomes the selected page.
		/// </summary>
		private void buttonAddPage_Click(object sender, System.EventArgs e)
		{
			if (listBoxPage.Items.Count >= MAX_PAGES) return;

			// The name is the resource text for PAGE_NAME followed by the current count, so adding
			// to a two-page list appends "2".
			String sName = Slp.Resource.ResourceManage.GetString(PAGE_NAME) + Convert.ToString(listBoxPage.Items.Count);
			listBoxPage.Items.Add(sName);

			int nPresetId = m_tableUni3SelfPresets.GetNumericValue(m_dataRowSelfPresets, SlpUni3SelfPresetsFields.iPresetNo);

			// 36 empty slots are appended, then the key table is asked to create default rows for
			// the new page index.
			for (int i = 0; i < 36; i++)
			{
				m_aPresetKeyRows.Add(null);
			}

			((SrPresetKeyTable)m_tableUni3SelfPresetKeys).GetDefaultKeyDataRows(
				m_dataTableUni3SelfPresetKeys,
				m_aPresetKeyRows,
				nPresetId,
				listBoxPage.Items.Count - 1,
				listBoxPage.Items.Count - 1,
				false);

			// Selecting the new page fires SelectedIndexChanged, which repaints.
			listBoxPage.SelectedIndex = listBoxPage.Items.Count - 1;
			int nPage = listBoxPage.Items.Count - 1;
			// Each new row takes the current default style and the default flag.
			for (int i = nPage * 36; i < (nPage + 1) * 36; ++i)
			{
				DataRow row = (DataRow)m_aPresetKeyRows[i];
				ReplaceDefaultValue(row);
			}

			// Lays out the default size pattern on the new page only.
			SetDefaultKeySize(m_nDefaultKeySize, nPage, nPage);

			m_bIsModified = true;
			panelDrawArea.Invalidate();
		}

		private void listBoxPage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int nPage = listBoxPage.SelectedIndex;

			// Copy Page needs at least two listed pages.
			if (listBoxPage.Items.Count <= 1)
			{
				buttonCopyPage.Enabled = false;
			}
			else
			{
				buttonCopyPage.Enabled = true;
			}

			panelDrawArea.Invalidate();
		}

		/// <summary>
		/// Printing always uses 100 % scale and turns off selection highlighting. The on-screen
		/// zoom is restored afterwards, even when drawing throws.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			float fScaling = m_fScaling;
			m_fScaling = 1.0f;

			try
			{
				e.Graphics.PageUnit = GraphicsUnit.Millimeter;
				// On paper the keyboard sits 10 mm from the left and 20 mm from the top.
				e.Graphics.TranslateTransform(10, 20);

				// Turns off the selection highlight for the whole page.
				m_bIsPrinting = true;
				DrawBackground(e.Graphics);

				for (int i = 0; i < 6; ++i)
				{
					for (int j = 0; j < 6; ++j)
					{
						// Unlike Paint, covered cells are not skipped here, so their text is drawn
						// as well.
						DrawKey(e.Graphics, i, j);
					}
				}
				m_bIsPrinting = false;
			}
			catch (Exception EE)
			{
				SlpClient.m_EventLog.LogException(EE);
			}

			m_fScaling = fScaling;
		}

		/// <summary>
		/// Keyboard input goes through a hidden text box that gets focus on each mouse press. Ctrl
		/// here switches the drag cursor between move and copy.
		/// </summary>
		private void textBoxHidden_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl state is taken from key events, which reach this box because mouse presses
			// focus it.
			m_bIsCtrlPressed = e.Control;
			if (m_bCaptureMouse && (this.Cursor != Cursors.No))
			{
				if(m_bIsCtrlPressed)
					this.Cursor = m_cursorKeyDragPlus;
				else
					this.Cursor = m_cursorKeyDrag;
			}

			//check control key is enabled
			e.Handled = (!e.Control && !e.Alt);	

			// Moving right skips the covered cell of a Double or Large key, and moving down skips
			// the lower row of a Large key.
			int rowAdd = 1;

			// The first switch only works out the step size; the second one moves.
			switch (e.KeyCode)
			{
				case Keys.Right:
					//row
					DataRow row;
					row = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, listBoxPage.SelectedIndex);
					KeySize keysize = (KeySize)(m_tableUni3SelfPresetKeys.GetNumericValue(row, SlpKeyUni3.iKeySize));
					if((keysize == KeySize.Double) || (keysize == KeySize.Large))
					{
						// Example: from a Double at (1, 2), Right moves to (1, 4).
						rowAdd = 2;
					}
					break;
				case Keys.Down:
					//row 
					DataRow row2;
					row2 = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, listBoxPage.SelectedIndex);
					KeySize keysize2 = (KeySize)(m_tableUni3SelfPresetKeys.GetNumericValue(row2, SlpKeyUni3.iKeySize));
					if (keysize2 == KeySize.Large)
					{
						rowAdd = 2;
					}
					break;
			}

			switch (e.KeyCode)
			{
				case Keys.Left:
					// Left and Up move one cell; a landing on a covered cell is resolved by the
					// snap below.
					if (m_nSelectedCol > 0)
					{
						InvalidateKey(m_nSelectedRow, m_nSelectedCol);
						m_nSelectedCol -= 1;
					}
					break;
				case Keys.Right:
					if (m_nSelectedCol + rowAdd < 6)
					{
						InvalidateKey(m_nSelectedRow, m_nSelectedCol);
						m_nSelectedCol += rowAdd;
					}
					break;
				// Home and End jump to the first or last column and repaint both cells at once.
				case Keys.Home:
					if (m_nSelectedCol > 0)
					{
						InvalidateKey(m_nSelectedRow, m_nSelectedCol);
						m_nSelectedCol = 0;
						InvalidateKey(m_nSelectedRow, m_nSelectedCol);
					}
					break;
				case Keys.End:
					if ((m_nSelectedCol + 1) < 6)
					{
						InvalidateKey(m_nSelectedRow, m_nSelectedCol);
						m_nSelectedCol = 5;
						InvalidateKey(m_nSelectedRow, m_nSelectedCol);
					}
					break;
				case Keys.Up:
					if (m_nSelectedRow > 0)
					{
						InvalidateKey(m_nSelectedRow, m_nSelectedCol);
						m_nSelectedRow -= 1;
					}
					break;
				case Keys.Down:
					if (m_nSelectedRow + rowAdd < 6)
					{
						InvalidateKey(m_nSelectedRow, m_nSelectedCol);
						m_nSelectedRow += rowAdd;
					}
					break;
				// Enter opens the editor and Delete clears the key; neither moves the selection.
				case Keys.Return:
					DoEditKey();
					return;
				case Keys.Delete:
					DoDeleteKey();
					return;
				// Any other key leaves the selection as it is.
				default:
					return;
			}

			int nLinkedRow, nLinkedCol;

			// A move that lands on a covered cell snaps to the owning key.
			if (IsLinkedKey(m_nSelectedRow, m_nSelectedCol, listBoxPage.SelectedIndex, out nLinkedRow, out nLinkedCol))
			{
				m_nSelectedRow = nLinkedRow;
				m_nSelectedCol = nLinkedCol;
			}

			switch (e.KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					// Repaints the new position; the old one was invalidated before the move.
					InvalidateKey(m_nSelectedRow, m_nSelectedCol);
					break;
			}
		}

		private void textBoxHidden_KeyUp(object sender, KeyEventArgs e)
		{
			// Releasing Ctrl during a drag switches the cursor back from copy to move.
			m_bIsCtrlPressed = e.Control;
			if (m_bCaptureMouse && (this.Cursor != Cursors.No))
			{
				if(m_bIsCtrlPressed)
					this.Cursor = m_cursorKeyDragPlus;
				else
					this.Cursor = m_cursorKeyDrag;
			}
		}
		
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			DoSavePreset();
		}

		private void contextMenu1_Popup(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Same as the Edit menu's Cut; this handler belongs to the context menu, which Ctrl+X also
		/// reaches through the form's key handler.
		/// </summary>
		private void menuCut_Click(object sender, EventArgs e)
		{
			m_dataRowEdit = m_dataTableUni3SelfPresetKeys.NewRow();

			m_tableUni3SelfPresetKeys.CopyRowValues(m_dataRowEdit, GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, listBoxPage.SelectedIndex));
			DoDeleteKey();
		}
		private void menuCopy_Click(object sender, EventArgs e)
		{
			m_dataRowEdit = m_dataTableUni3SelfPresetKeys.NewRow();
			m_tableUni3SelfPresetKeys.CopyRowValues(m_dataRowEdit, GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, listBoxPage.SelectedIndex));
		}

		private void menuPaste_Click(object sender, EventArgs e)
		{
			if (CanPaste())
			{
				m_tableUni3SelfPresetKeys.SetValue(m_dataRowEdit, SlpKeyUni3.iGroupValue, listBoxPage.SelectedIndex);
				CopyToKey(m_nSelectedRow, m_nSelectedCol, m_dataRowEdit);

				panelDrawArea.Invalidate();
				m_bIsModified = true;
			}
		}

		/// <summary>
		/// Category keys may be pasted only on page 1, and only once per value there. A group key
		/// is refused on pages 0 and 1 and on a page that already holds one. Wide keys must fit
		/// inside the grid.
		/// </summary>
		private bool CanPaste()
		{
			if (m_dataRowEdit == null)
				return false;

			int nKeyType = m_tableUni3SelfPresetKeys.GetNumericValue(m_dataRowEdit, SlpKeyUni3.iKeyType);

			//category check: only in plu page
			if ((nKeyType == CATEGORY_TYPE_CODE) && (listBoxPage.SelectedIndex != 1))
				return false;

			// For a category, the key value is what must stay unique on page 1.
			int nKeyId = m_tableUni3SelfPresetKeys.GetNumericValue(m_dataRowEdit, SlpKeyUni3.iKeyValue);
			if ((nKeyType == CATEGORY_TYPE_CODE) && HasSameCategory(nKeyId)) return false;
			if ((nKeyType == GROUP_TYPE_CODE) && HasGroup(listBoxPage.SelectedIndex)) return false;

			// Example: a Large key pasted at (5, 0) is refused, because it has no row below.
			switch (m_tableUni3SelfPresetKeys.GetNumericValue(m_dataRowEdit, SlpKeyUni3.iKeySize))
			{
				case (int)KeySize.Single:
					return true;
				case (int)KeySize.Large:
					return (m_nSelectedRow < 5) && (m_nSelectedCol < 5);
				case (int)KeySize.Double:
					return m_nSelectedCol < 5;
			}

			// Sizes not listed above, such as Linked, are accepted.
			return true;
		}

		//category check
		private bool HasSameCategory(int nValue)
		{
			int nPageNo = 1; //category is plu page
			for (int i = nPageNo * 36; i < (nPageNo + 1) * 36; ++i)
			{
				DataRow row = (DataRow)m_aPresetKeyRows[i];
				// Only the value field is compared, whatever type the key on page 1 has.
				if ((row != null) && (m_tableUni3SelfPresetKeys.GetNumericValue(row, SlpKeyUni3.iKeyValue) == nValue))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Pages below 2 count as already having a group.
		/// </summary>
		private bool HasGroup(int nPageNo)
		{
			if (nPageNo < 2) return true;
			for (int i = nPageNo * 36; i < (nPageNo + 1) * 36; ++i)
			{
				DataRow row = (DataRow)m_aPresetKeyRows[i];
				if ((row != null) && (m_tableUni3SelfPresetKeys.GetNumericValue(row, SlpKeyUni3.iKeyType) == GROUP_TYPE_CODE))
				{
					return true;
				}
			}

			return false;
		}

		private void menuEdit_Popup(object sender, EventArgs e)
		{
		}

		private void listBoxPage_DoubleClick(object sender, EventArgs e)
		{
			EditPresetKeyPageName dlg = new EditPresetKeyPageName();
			// The dialog starts from the current name of the selected page.
			dlg.textBoxName.Text = listBoxPage.Items[listBoxPage.SelectedIndex].ToString();
			dlg.m_bModified = false;
			dlg.m_nTableId = SlpDataTableId.Uni3SelfPresets;
			dlg.ShowDialog();
			// The dialog sets m_bModified when the name was changed and confirmed.
			if (!dlg.m_bModified) return;

			String sVal = dlg.textBoxName.Text.Trim();
			listBoxPage.Items[listBoxPage.SelectedIndex] = sVal;
			// The name is stored in key (0, 0) of the page, where RefreshPage reads it back.
			DataRow rowKey = GetKeyDataRow(0, 0, listBoxPage.SelectedIndex);
			m_tableUni3SelfPresetKeys.SetValue(rowKey, SlpKeyUni3.iGroupName, sVal);
			m_bIsModified = true;
		}

		private void onKeyPress(object sender, KeyPressEventArgs e)
		{
			// Key filtering for the name box is delegated to the shared utility.
			SlpUtils.OnKeypress(sender, e);
		}

		private void panelDrawArea_DragDrop(object sender, DragEventArgs e)
		{
			DoEditKey_DragandDrop(e);
		}

		private void panelDrawArea_DragEnter(object sender, DragEventArgs e)
		{
			// Every drag is accepted on entry; DoEditKey_DragandDrop ignores data that is not a
			// list view item.
			e.Effect = DragDropEffects.All;
		}

		/// <summary>
		/// Dropping a product sets the key type to the position of the field with id 1 in the key
		/// type list, and the key value and text from the product. An empty target slot is ignored.
		/// </summary>
		private void DoEditKey_DragandDrop(DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(ListViewItem)))
			{
				int nRow, nCol;
				ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
				// Drop coordinates arrive in screen pixels and are turned into panel coordinates
				// first.
				Point pPoint = panelDrawArea.PointToClient(new Point(e.X, e.Y));
				if (!PointToRowCol(new PointF(pPoint.X, pPoint.Y), out nRow, out nCol))
					return;
				// The selection moves to the drop cell even when the drop is then refused.
				m_nSelectedRow = nRow;
				m_nSelectedCol = nCol;
				DataRow row = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, listBoxPage.SelectedIndex);
				DataRow rData = m_dataTableUni3SelfPresetKeys.NewRow();
				if (null != row)
				{
					m_tableUni3SelfPresetKeys.CopyRowValues(rData, row);
				}
				else
				{
					DataRow defaultRow = GetDefaultKeyDataRow();
					if (null != defaultRow)
					{
						m_tableUni3SelfPresetKeys.CopyRowValues(rData, defaultRow);
					}
				}
				if (null == rData)
					return;
				if (null == row)
					return;
				// A dropped product turns the key into a user-edited key, which default restyling
				// then skips.
				m_tableUni3SelfPresetKeys.SetValue(rData, SlpKeyUni3.iIsDefault, 0);
				SlpFieldList flKeyTypes = m_PresetKeySettings.m_aKeyTypesUni7;
				int i = 0;
				// The stored key type is the list position, not the id: if id 1 is the third
				// entry, the type becomes 2.
				for (i = 0; i < flKeyTypes.m_aFields.Count;++i )
				{
					if (((SlpField)(flKeyTypes.m_aFields[i])).m_nId == 1)
							break;
				}
				if (i >= flKeyTypes.m_aFields.Count) return;
				// The list item's Tag must hold a PluSummary.
				PluSummary plu = (PluSummary)item.Tag;
				m_tableUni3SelfPresetKeys.SetValue(rData, (int)SlpKeyUni3.iKeyType, i);
				m_tableUni3SelfPresetKeys.SetValue(rData, (int)SlpKeyUni3.iKeyValue, plu.m_nPluNo);
				m_tableUni3SelfPresetKeys.SetValue(rData, (int)SlpKeyUni3.iKeyTop1, plu.m_sDescLine1);
				// Without PLU update rights the drop applies only while adding a new preset.
				if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.PluMaster) && !m_bIsAddNew)
					return;
				// CopyToKey places the key and clears any cells a wide size covers.
				CopyToKey(m_nSelectedRow, m_nSelectedCol, rData);
				panelDrawArea.Invalidate();
				m_bIsModified = true;
				textBoxHidden.Focus();
			}
		}

		/// <summary>
		/// KeyPreview is on, so Ctrl+C, X and V reach the context menu handlers from anywhere in
		/// the form.
		/// </summary>
		private void EditUni3SelfPreset_KeyDown(object sender, KeyEventArgs e)
		{
			// Other keys fall through unhandled to the focused control.
			if ((e.Modifiers & Keys.Control) == Keys.Control)
			{
				switch (e.KeyCode)
				{
					case Keys.C:
						menuCopy.PerformClick();
						break;
					case Keys.X:
						menuCut.PerformClick();
						break;
					case Keys.V:
						menuPaste.PerformClick();
						break;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer-created components with the form.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUni3SelfPreset));
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuCut = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuCopy = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPaste = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuFile = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPrint = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPrintPreview = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPrintSetup = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEdit = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEditCut = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEditCopy = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEditPaste = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.btPrint = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonDelAll = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonEdit = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonDefaultKey = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxZoom = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.buttonCopyKbd = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textName = new System.Windows.Forms.TextBox();
            this.groupPages = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.buttonAddPage = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCopyPage = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.listBoxPage = new System.Windows.Forms.ListBox();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.textBoxHidden = new System.Windows.Forms.TextBox();
            this.panelDrawArea = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupPages.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuCut,
            this.menuCopy,
            this.menuPaste});
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // menuCut
            // 
            this.menuCut.ClickHandler = null;
            this.menuCut.Icon = null;
            this.menuCut.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuCut.ImageIndex = 6;
            this.menuCut.ImageList = null;
            this.menuCut.Index = 0;
            this.menuCut.Operation = null;
            this.menuCut.OwnerDraw = true;
            this.menuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.menuCut.ShortcutText = "";
            this.menuCut.Text = "Cut";
            this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
            // 
            // menuCopy
            // 
            this.menuCopy.ClickHandler = null;
            this.menuCopy.Icon = null;
            this.menuCopy.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuCopy.ImageIndex = 7;
            this.menuCopy.ImageList = null;
            this.menuCopy.Index = 1;
            this.menuCopy.Operation = null;
            this.menuCopy.OwnerDraw = true;
            this.menuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.menuCopy.ShortcutText = "";
            this.menuCopy.Text = "Copy";
            this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // menuPaste
            // 
            this.menuPaste.ClickHandler = null;
            this.menuPaste.Icon = null;
            this.menuPaste.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuPaste.ImageIndex = 8;
            this.menuPaste.ImageList = null;
            this.menuPaste.Index = 2;
            this.menuPaste.Operation = null;
            this.menuPaste.OwnerDraw = true;
            this.menuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.menuPaste.ShortcutText = "";
            this.menuPaste.Text = "Paste";
            this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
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
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFile,
            this.menuEdit});
            // 
            // menuFile
            // 
            this.menuFile.ClickHandler = null;
            this.menuFile.Icon = null;
            this.menuFile.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuFile.ImageIndex = -1;
            this.menuFile.ImageList = null;
            this.menuFile.Index = 0;
            this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuPrint,
            this.menuPrintPreview,
            this.menuPrintSetup});
            this.menuFile.Operation = null;
            this.menuFile.ShortcutText = "";
            this.menuFile.Text = "&File";
            // 
            // menuPrint
            // 
            this.menuPrint.ClickHandler = null;
            this.menuPrint.Icon = null;
            this.menuPrint.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuPrint.ImageIndex = 8;
            this.menuPrint.ImageList = this.imageList1;
            this.menuPrint.Index = 0;
            this.menuPrint.Operation = null;
            this.menuPrint.OwnerDraw = true;
            this.menuPrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            this.menuPrint.ShortcutText = "";
            this.menuPrint.Text = "&Print";
            this.menuPrint.Click += new System.EventHandler(this.menuPrint_Click);
            // 
            // menuPrintPreview
            // 
            this.menuPrintPreview.ClickHandler = null;
            this.menuPrintPreview.Icon = null;
            this.menuPrintPreview.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuPrintPreview.ImageIndex = 9;
            this.menuPrintPreview.ImageList = this.imageList1;
            this.menuPrintPreview.Index = 1;
            this.menuPrintPreview.Operation = null;
            this.menuPrintPreview.OwnerDraw = true;
            this.menuPrintPreview.ShortcutText = "";
            this.menuPrintPreview.Text = "Print Pre&view...";
            this.menuPrintPreview.Click += new System.EventHandler(this.menuPrintPreview_Click);
            // 
            // menuPrintSetup
            // 
            this.menuPrintSetup.ClickHandler = null;
            this.menuPrintSetup.Icon = null;
            this.menuPrintSetup.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuPrintSetup.ImageIndex = -1;
            this.menuPrintSetup.ImageList = null;
            this.menuPrintSetup.Index = 2;
            this.menuPrintSetup.Operation = null;
            this.menuPrintSetup.OwnerDraw = true;
            this.menuPrintSetup.ShortcutText = "";
            this.menuPrintSetup.Text = "Print &Setup";
            this.menuPrintSetup.Click += new System.EventHandler(this.menuPrintSetup_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.ClickHandler = null;
            this.menuEdit.Icon = null;
            this.menuEdit.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuEdit.ImageIndex = -1;
            this.menuEdit.ImageList = null;
            this.menuEdit.Index = 1;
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
            this.menuEditCut.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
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
            // menuEditCopy
            // 
            this.menuEditCopy.ClickHandler = null;
            this.menuEditCopy.Icon = null;
            this.menuEditCopy.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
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
            this.menuEditPaste.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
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
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.buttonCancel);
            this.panel2.Controls.Add(this.btPrint);
            this.panel2.Controls.Add(this.buttonDelAll);
            this.panel2.Controls.Add(this.buttonDelete);
            this.panel2.Controls.Add(this.buttonOK);
            this.panel2.Controls.Add(this.buttonSave);
            this.panel2.Controls.Add(this.buttonEdit);
            this.panel2.Controls.Add(this.buttonDefaultKey);
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel2.Location = new System.Drawing.Point(9, 5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(735, 34);
            this.panel2.TabIndex = 16;
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Close;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(672, 0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "&Close";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // btPrint
            // 
            this.btPrint.BackColor = System.Drawing.SystemColors.Control;
            this.btPrint.BackImage = null;
            this.btPrint.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Print;
            this.btPrint.Image = ((System.Drawing.Image)(resources.GetObject("btPrint.Image")));
            this.btPrint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btPrint.Location = new System.Drawing.Point(340, 0);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(62, 30);
            this.btPrint.TabIndex = 10;
            this.btPrint.Text = "&Print";
            this.btPrint.UseVisualStyleBackColor = false;
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            // 
            // buttonDelAll
            // 
            this.buttonDelAll.BackImage = null;
            this.buttonDelAll.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.DeleteAll;
            this.buttonDelAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelAll.Image")));
            this.buttonDelAll.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonDelAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDelAll.Location = new System.Drawing.Point(204, 0);
            this.buttonDelAll.Name = "buttonDelAll";
            this.buttonDelAll.Size = new System.Drawing.Size(62, 30);
            this.buttonDelAll.TabIndex = 13;
            this.buttonDelAll.TabStop = false;
            this.buttonDelAll.Text = "Delete All";
            this.buttonDelAll.UseVisualStyleBackColor = false;
            this.buttonDelAll.Click += new System.EventHandler(this.buttonDelAll_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackImage = null;
            this.buttonDelete.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDelete.Location = new System.Drawing.Point(136, 0);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(62, 30);
            this.buttonDelete.TabIndex = 14;
            this.buttonDelete.TabStop = false;
            this.buttonDelete.Text = "&Delete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(0, 0);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Visible = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSave.BackImage = null;
            this.buttonSave.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSave.Location = new System.Drawing.Point(0, 0);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(62, 30);
            this.buttonSave.TabIndex = 7;
            this.buttonSave.Text = "&Save";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.BackImage = null;
            this.buttonEdit.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Edit;
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonEdit.Location = new System.Drawing.Point(68, 0);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(62, 30);
            this.buttonEdit.TabIndex = 13;
            this.buttonEdit.TabStop = false;
            this.buttonEdit.Text = "&Edit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDefaultKey
            // 
            this.buttonDefaultKey.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDefaultKey.BackImage = null;
            this.buttonDefaultKey.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.DefaultKey;
            this.buttonDefaultKey.Image = ((System.Drawing.Image)(resources.GetObject("buttonDefaultKey.Image")));
            this.buttonDefaultKey.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDefaultKey.Location = new System.Drawing.Point(272, 0);
            this.buttonDefaultKey.Name = "buttonDefaultKey";
            this.buttonDefaultKey.Size = new System.Drawing.Size(62, 30);
            this.buttonDefaultKey.TabIndex = 9;
            this.buttonDefaultKey.Text = "Default &Key...";
            this.buttonDefaultKey.UseVisualStyleBackColor = false;
            this.buttonDefaultKey.Click += new System.EventHandler(this.buttonDefaultKey_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.comboBoxZoom);
            this.panel1.Controls.Add(this.buttonCopyKbd);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textName);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel1.Location = new System.Drawing.Point(8, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(735, 37);
            this.panel1.TabIndex = 17;
            // 
            // comboBoxZoom
            // 
            this.comboBoxZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxZoom.ItemHeight = 15;
            this.comboBoxZoom.Items.AddRange(new object[] {
            "200%",
            "150%",
            "100%",
            "80%",
            "60%",
            "50%"});
            this.comboBoxZoom.Location = new System.Drawing.Point(473, 5);
            this.comboBoxZoom.Name = "comboBoxZoom";
            this.comboBoxZoom.Size = new System.Drawing.Size(103, 23);
            this.comboBoxZoom.TabIndex = 9;
            this.comboBoxZoom.Visible = false;
            // 
            // buttonCopyKbd
            // 
            this.buttonCopyKbd.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCopyKbd.BackImage = null;
            this.buttonCopyKbd.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CopyKbd;
            this.buttonCopyKbd.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopyKbd.Image")));
            this.buttonCopyKbd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCopyKbd.Location = new System.Drawing.Point(391, 3);
            this.buttonCopyKbd.Name = "buttonCopyKbd";
            this.buttonCopyKbd.Size = new System.Drawing.Size(62, 30);
            this.buttonCopyKbd.TabIndex = 8;
            this.buttonCopyKbd.Text = "Copy &Kbd";
            this.buttonCopyKbd.UseVisualStyleBackColor = false;
            this.buttonCopyKbd.Click += new System.EventHandler(this.buttonCopyKbd_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(8, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 21);
            this.label1.TabIndex = 4;
            this.label1.Text = "Name";
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(98, 3);
            this.textName.MaxLength = 30;
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(287, 21);
            this.textName.TabIndex = 3;
            this.textName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.onKeyPress);
            // 
            // groupPages
            // 
            this.groupPages.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupPages.Controls.Add(this.buttonAddPage);
            this.groupPages.Controls.Add(this.buttonCopyPage);
            this.groupPages.Controls.Add(this.listBoxPage);
            this.groupPages.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupPages.Location = new System.Drawing.Point(12, 457);
            this.groupPages.Name = "groupPages";
            this.groupPages.Size = new System.Drawing.Size(140, 166);
            this.groupPages.TabIndex = 19;
            this.groupPages.TabStop = false;
            this.groupPages.Text = "Key Page";
            // 
            // buttonAddPage
            // 
            this.buttonAddPage.BackImage = null;
            this.buttonAddPage.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Add;
            this.buttonAddPage.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddPage.Image")));
            this.buttonAddPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAddPage.Location = new System.Drawing.Point(74, 18);
            this.buttonAddPage.Name = "buttonAddPage";
            this.buttonAddPage.Size = new System.Drawing.Size(62, 30);
            this.buttonAddPage.TabIndex = 16;
            this.buttonAddPage.TabStop = false;
            this.buttonAddPage.Text = "&Add Page";
            this.buttonAddPage.UseVisualStyleBackColor = false;
            this.buttonAddPage.Click += new System.EventHandler(this.buttonAddPage_Click);
            // 
            // buttonCopyPage
            // 
            this.buttonCopyPage.BackImage = null;
            this.buttonCopyPage.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CopyPage;
            this.buttonCopyPage.Enabled = false;
            this.buttonCopyPage.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopyPage.Image")));
            this.buttonCopyPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCopyPage.Location = new System.Drawing.Point(6, 18);
            this.buttonCopyPage.Name = "buttonCopyPage";
            this.buttonCopyPage.Size = new System.Drawing.Size(62, 30);
            this.buttonCopyPage.TabIndex = 15;
            this.buttonCopyPage.TabStop = false;
            this.buttonCopyPage.Text = "&Copy Page";
            this.buttonCopyPage.UseVisualStyleBackColor = false;
            this.buttonCopyPage.Click += new System.EventHandler(this.buttonCopyPage_Click);
            // 
            // listBoxPage
            // 
            this.listBoxPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxPage.BackColor = System.Drawing.SystemColors.Window;
            this.listBoxPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listBoxPage.ItemHeight = 15;
            this.listBoxPage.Location = new System.Drawing.Point(6, 50);
            this.listBoxPage.Name = "listBoxPage";
            this.listBoxPage.Size = new System.Drawing.Size(130, 109);
            this.listBoxPage.TabIndex = 2;
            this.listBoxPage.SelectedIndexChanged += new System.EventHandler(this.listBoxPage_SelectedIndexChanged);
            this.listBoxPage.DoubleClick += new System.EventHandler(this.listBoxPage_DoubleClick);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // textBoxHidden
            // 
            this.textBoxHidden.Location = new System.Drawing.Point(52, 139);
            this.textBoxHidden.Name = "textBoxHidden";
            this.textBoxHidden.Size = new System.Drawing.Size(71, 22);
            this.textBoxHidden.TabIndex = 20;
            this.textBoxHidden.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHidden_KeyDown);
            this.textBoxHidden.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxHidden_KeyUp);
            // 
            // panelDrawArea
            // 
            this.panelDrawArea.AllowDrop = true;
            this.panelDrawArea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDrawArea.AutoScroll = true;
            this.panelDrawArea.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelDrawArea.ContextMenu = this.contextMenu1;
            this.panelDrawArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelDrawArea.Location = new System.Drawing.Point(6, 84);
            this.panelDrawArea.Name = "panelDrawArea";
            this.panelDrawArea.Size = new System.Drawing.Size(738, 367);
            this.panelDrawArea.TabIndex = 21;
            this.panelDrawArea.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelDrawArea_DragDrop);
            this.panelDrawArea.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelDrawArea_DragEnter);
            this.panelDrawArea.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDrawArea_Paint);
            this.panelDrawArea.DoubleClick += new System.EventHandler(this.panelDrawArea_DoubleClick);
            this.panelDrawArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDrawArea_MouseDown);
            this.panelDrawArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelDrawArea_MouseMove);
            this.panelDrawArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDrawArea_MouseUp);
            // 
            // EditUni3SelfPreset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(749, 650);
            this.Controls.Add(this.panelDrawArea);
            this.Controls.Add(this.textBoxHidden);
            this.Controls.Add(this.groupPages);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "EditUni3SelfPreset";
            this.ShowInTaskbar = false;
            this.Text = "Edit Uni-3 Self Service Presets";
            this.Load += new System.EventHandler(this.EditUni3SelfPreset_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.EditUni3SelfPreset_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditUni3SelfPreset_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupPages.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
