/*
 * Two Windows Forms types live here. The first is a panel that paints an optional grid and, when
 * CanMove is set, can be dragged with the left mouse button while kept inside its parent's client
 * area. The second is a form that lists DataRows from m_aKeyList in a ListView and lets the user
 * edit a row in an EditNet4PresetKey dialog or delete it. Deleted rows are moved to m_aDeleteRows,
 * and any change sets m_bModified, which becomes DialogResult.OK on close. The caller fills the
 * public fields before showing the form, because Load builds the list at once.
 */
#region using

using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
#endregion using

namespace Teltavik.Slp.SlpClientTools
{
#region class Net4PresetLocationPanel

    //
    // Name  : Net4PresetLocationPanel
    // Task  : for preview & select preset location when edit
    //
    public class Net4PresetLocationPanel : Panel
    {
        #region variable

        /// <summary>
        /// Spacing in pixels between grid lines; PaintLocation divides the panel size by these, so
        /// a zero value with m_bShowGrid set throws DivideByZeroException while painting.
        /// </summary>
        public int        m_nGridW         = 10;
        public int        m_nGridH         = 10;
        public bool       m_bActive        = true;
        public bool       m_bShowGrid      = true;
        /// <summary>
        /// Read at paint time to choose both the grid pen color and the back color.
        /// </summary>
        private bool      m_bIsFocused     = false;
        /// <summary>
        /// Gates all three mouse handlers, so no drag can start, continue or end while it is false.
        /// </summary>
        private bool      m_bCanMove       = false;
        /// <summary>
        /// Set to this panel on mouse down and back to null on mouse up; OnMouseMove moves whatever
        /// it refers to.
        /// </summary>
        private Control   _ctrl;
        private bool      _mousedown;
        /// <summary>
        /// Cursor position in panel client coordinates at the press; because the panel follows the
        /// cursor, this offset stays the grab point for the whole drag.
        /// </summary>
        private Point     _downpoint;

        #endregion variable

        public Net4PresetLocationPanel() : base()
        {
            this.Tag         = "exception";
            this.BorderStyle = BorderStyle.None;
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;

            // UserPaint with AllPaintingInWmPaint skips the separate background erase so OnPaint
            // draws everything, and ResizeRedraw repaints the whole panel after a resize.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(
                      ControlStyles.AllPaintingInWmPaint | 
                      ControlStyles.OptimizedDoubleBuffer |
                      ControlStyles.ResizeRedraw, true);
        }

        #region property

        public bool IsFocused
        {
            set { m_bIsFocused = value; }
            get { return       m_bIsFocused;  }
        }

        public bool CanMove
        {
            set { m_bCanMove = value; }
            get { return       m_bCanMove; }
        }

        #endregion property

        #region public
	#endregion public

        #region protect

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && m_bCanMove)
            {
                _ctrl       = this;
                _mousedown  = true;
                _downpoint  = new Point(e.X, e.Y);
                this.Cursor = Cursors.SizeAll;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // e.X is relative to the panel, which has already moved, so the difference is the
            // cursor travel since the last move; e.g. Left 100, grab X 5, e.X 12 gives newLeft
            // 107.
            if (e.Button == MouseButtons.Left && _mousedown && m_bCanMove)
            {
                int newLeft = _ctrl.Left + (e.X - _downpoint.X);
                int newTop  = _ctrl.Top  + (e.Y - _downpoint.Y);

                // Clamp to the parent's client area: with parent width 300 and panel width 50,
                // newLeft 270 becomes 250 and -8 becomes 0; the same rule applies to the top.
                newLeft = (newLeft < 0) ? 0 : 
                    ((newLeft + _ctrl.Width) > _ctrl.Parent.ClientRectangle.Width) ? _ctrl.Parent.ClientRectangle.Width-_ctrl.Width : newLeft;
                newTop  = (newTop  < 0) ? 0 :
                    ((newTop  + _ctrl.Height) > _ctrl.Parent.ClientRectangle.Height) ? _ctrl.Parent.ClientRectangle.Height-_ctrl.Height : newTop;

                _ctrl.Left  = newLeft;
                _ctrl.Top   = newTop;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Ends the drag begun in OnMouseDown and restores the normal cursor.
            if (e.Button == MouseButtons.Left && m_bCanMove)
            {
                _ctrl = null;
                _mousedown = false;
                this.Cursor = Cursors.Default;
            }
        }

        //
        // Name   : OnPaint
        // Inputs : PaintEventArgs e
        // Task   : Paint control and text
        //
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintLocation(m_bIsFocused, e);
        }
	#endregion protect

        #region private

        /// <summary>
        /// Draws into a BufferedGraphics sized to the clip rectangle, then renders it onto the real
        /// surface in one step to avoid flicker.
        /// </summary>
        private void PaintLocation(bool isfocused, PaintEventArgs e)
        {
	        Rectangle    r    = e.ClipRectangle;
            BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
            using (BufferedGraphics myBuffer = currentContext.Allocate(e.Graphics, e.ClipRectangle))
            {
                Graphics g = myBuffer.Graphics;
                g.Clear(this.BackColor);

                //Grid Line
                if (m_bShowGrid)
                {
                    Pen pen      = new Pen(System.Drawing.SystemColors.Control);
                    if (!isfocused) pen  = new Pen(System.Drawing.SystemColors.GrayText);
                    // Horizontal lines at y = H, 2H, … from x 1 to Width-2; e.g. Height 100 and
                    // m_nGridH 10 give (99)/10 = 9 lines at 10 through 90.
                    int x        = 1;
                    int y        = m_nGridH;
                    for (int i = 1 ; i <= (this.Height - 1) / m_nGridH; i++)
                    {
                        g.DrawLine(pen,x,y,this.Width-2,y);
                        y += m_nGridH;
                    }
                    // The vertical pass reuses the variables with swapped roles: y now walks the x
                    // coordinate in steps of m_nGridW, and x is the fixed top end of each line.
                    x = 1;
                    y = m_nGridW;
                    for (int i = 1 ; i <= (this.Width - 1) / m_nGridW ; i++)
                    {
                        g.DrawLine(pen,y,x,y,this.Height-2);
                        y += m_nGridW;
                    }
                    pen.Dispose();
                }

                // The new BackColor is used by g.Clear on the next paint, so a focus change shows
                // fully only after the control repaints.
                if (isfocused)
                {
                    BackColor = System.Drawing.SystemColors.InactiveCaption;
                }
                else
                {
                    BackColor = System.Drawing.SystemColors.Control;
                }

                // Render the contents of the BufferedGraphics instance to the drawing surface.
                myBuffer.Render(e.Graphics);
                //dispose the used source
                g.Dispose();
                myBuffer.Dispose();
            }
        }
	#endregion private
    }
#endregion class

    /// <summary>
    /// Form listing the preset keys of one keyboard, with edit and delete actions; the rows stay in
    /// the caller's list and table and are changed in place or moved aside.
    /// </summary>
    public class Net4PresetKeyList : Teltavik.Slp.UI.WinControls.FormEx
    {
        #region Num
        #endregion Num

        #region Variable
        /// <summary>
        /// ArrayList of DataRow; the row order must match the ListView item order, because
        /// GetSelectRow maps a list index straight to this list.
        /// </summary>
        public ArrayList m_aKeyList      = null;
        public SlpDbTable       m_tablePresetKey;
        public bool             m_bModified;
        public SlpClient    m_SlpClient;
        /// <summary>
        /// 2 selects the Uni9 key types, 3 Uni8, 4 to 11 Uni10 and any other value WMAI; the edit
        /// dialog also gets flags derived from it, with 12 marking WmMicro.
        /// </summary>
        public int              m_nKeyboardType      = 2;
        /// <summary>
        /// Rows removed by DeleteKey are collected here for the caller; nothing here removes them
        /// from m_tablePresetKey.
        /// </summary>
        public ArrayList        m_aDeleteRows        = new ArrayList();
        /// <summary>
        /// Location area size, passed through unchanged to the edit dialog.
        /// </summary>
        public int        m_nLocationWidth     = 794;
        public int        m_nLocationHeight    = 222;

        private SlpPresetKeySetup     m_PresetKeySettings;
        private SlpFieldList aKeyTypeList;

        /// <summary>
        /// When set, the Delete button is disabled, the Delete key is ignored, and the flag is
        /// passed to the edit dialog.
        /// </summary>
        public bool             m_bIsAutoLayoutFlag;

        private System.ComponentModel.IContainer components = null;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonBack;
        private System.Windows.Forms.ListView listViewKeyList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonEdit;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonDelete;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        #endregion Variable

        #region Function

        public Net4PresetKeyList()
        {
            InitializeComponent();
            Teltavik.Slp.Resource.ResourceManage.ChangeControlText(this.Controls);
        }

        private void Net4PresetKeyList_Load(object sender, EventArgs e)
        {
            ShowItemData(0);
            buttonDelete.Enabled = !m_bIsAutoLayoutFlag;

            listViewKeyList.Focus();
        }

        #region Show Item Data
        //
        // Name   : ShowItemData
        //
        private void ShowItemData(int nSelectIndex)
        {
            // Rebuilds the whole list from m_aKeyList; for a null or empty list the view stays
            // empty and nothing is selected.
            listViewKeyList.Items.Clear();

            if (m_aKeyList != null && m_aKeyList.Count > 0)
            {
                m_PresetKeySettings = SlpClient.m_Setup.m_PresetKeySettings;
                if (m_nKeyboardType == 2)
                {
                    aKeyTypeList         = m_PresetKeySettings.m_aKeyTypesUni9;
                }
                else if (m_nKeyboardType == 3)
                {
                    aKeyTypeList         = m_PresetKeySettings.m_aKeyTypesUni8;
                }
                else if (m_nKeyboardType >= 4 && m_nKeyboardType <= 11)
                {
                    aKeyTypeList         = m_PresetKeySettings.m_aKeyTypesUni10;
                }
                else
                {
                    aKeyTypeList         = m_PresetKeySettings.m_aKeyTypesWMAI;
                }

                int nIndex = 1;
                foreach (DataRow row in m_aKeyList)
                {
                    string[]  rgsz  = new string[8] {nIndex.ToString(), null, null,null,null,null,null,null};
                    // Column 5 packs the location as decimal XXXYYY: 12034 pads to "012034",
                    // giving X 12 and Y 34.
                    string    sLoca = Convert.ToInt32(row[5]).ToString().PadLeft(6,'0');
                    int       nX    = Convert.ToInt32(sLoca.Substring(0,3));
                    int       nY    = Convert.ToInt32(sLoca.Substring(3));
                    rgsz[1]         = nX.ToString();
                    rgsz[2]         = nY.ToString();
                    // Columns 10, 11, 13, 14 and 16 fill Width, Height, Key Type, Key Data and
                    // Description, in the order of the column headers.
                    rgsz[3]         = row[10].ToString();
                    rgsz[4]         = row[11].ToString();
                    rgsz[5]         = GetKeyTypeName(Convert.ToInt32(row[13]));
                    rgsz[6]         = row[14].ToString();
                    rgsz[7]         = row[16].ToString();

                    ListViewItem item = new ListViewItem(rgsz);
                    listViewKeyList.Items.Add(item);
                    nIndex++;
                }

                // An index past the end, as after a refresh with fewer rows, falls back to the
                // first item.
                if (listViewKeyList.Items.Count <= nSelectIndex) nSelectIndex = 0;
                listViewKeyList.Items[nSelectIndex].Selected = true;
                listViewKeyList.EnsureVisible(nSelectIndex);
            }
        }

        /// <summary>
        /// Linear search of the current keyboard's field list for the matching id; with no match,
        /// or any exception while searching, it returns the localized "None" text.
        /// </summary>
        private string GetKeyTypeName(int nType)
        {
            string sName = Teltavik.Slp.Resource.ResourceManage.GetString("None");

            try
            {
                for (int i = 0; i < aKeyTypeList.m_aFields.Count; i++)
                {
                    SlpField field = (SlpField)aKeyTypeList.m_aFields[i];
                    if (field.m_nId == nType)
                    {
                        sName = field.m_sName;
                        break;
                    }
                }
            }
            catch { }

            return sName;
        }
        #endregion Show Item Data
        /// <summary>
        /// Callers check the selection first; the position of the first selected item is used as
        /// the index into m_aKeyList.
        /// </summary>
        private DataRow GetSelectRow()
        {
            if (listViewKeyList.Items.Count > 0 && listViewKeyList.SelectedItems != null)
            {
                int nIndex = listViewKeyList.Items.IndexOf(listViewKeyList.SelectedItems[0]);
                return (DataRow)m_aKeyList[nIndex];
            }
            return null;
        }
      
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (listViewKeyList.Items.Count == 0 || listViewKeyList.SelectedItems == null || listViewKeyList.SelectedItems.Count == 0)
                return;

            // Index saved before the dialog so the same row is selected again after the refresh.
            int nIndex = listViewKeyList.SelectedItems[0].Index;

            using (EditNet4PresetKey dlg = new EditNet4PresetKey())
            {
                dlg.m_slpClient         = m_SlpClient;
                dlg.m_CurrentRow        = GetSelectRow();
                dlg.m_tablePresetKey    = m_tablePresetKey;
                dlg.m_nLocationWidth    = m_nLocationWidth;
                dlg.m_nLocationHeight   = m_nLocationHeight;
                dlg.m_bIsUni9           = (m_nKeyboardType == 2);
                dlg.m_bIsUni8           = (m_nKeyboardType == 3);
                dlg.m_bIsUni10          = (m_nKeyboardType >= 4 && m_nKeyboardType <= 11);// UNI 10 SD-M/CD-M
                dlg.m_bIsWmMicro        = (m_nKeyboardType == 12);
                dlg.m_bIsAutoLayoutFlag = m_bIsAutoLayoutFlag;

                // Only on OK is the list rebuilt to show the edited values and the form marked
                // modified.
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    m_bModified = true;
                    ShowItemData(nIndex);
                }
            }

            listViewKeyList.Focus();
        }
       
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DeleteKey();
        }
       
        private void DeleteKey()
        {
            if (listViewKeyList.Items.Count == 0 || listViewKeyList.SelectedItems == null || listViewKeyList.SelectedItems.Count == 0)
            {
                return;
            }

            // Nothing changes unless the user confirms with OK.
            if (MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("MsgAskDelItem"),
                                SlpApp.theApp.sSoftName,
                                MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }

            int nIndex = listViewKeyList.SelectedItems[0].Index;

            // The row moves from the display list to m_aDeleteRows, so the caller can see which
            // rows to delete.
            DataRow delRow = GetSelectRow();
            m_aKeyList.Remove(delRow);
            m_aDeleteRows.Add(delRow);

            // If the last item was deleted, selection steps back one; e.g. deleting index 4 of 5
            // selects index 3, while deleting index 2 keeps index 2, now the following row.
            if (nIndex != 0 && nIndex == (listViewKeyList.Items.Count - 1))
                --nIndex;
            ShowItemData(nIndex);
            m_bModified = true;

            listViewKeyList.Focus();
        }
        #endregion Function

        #region Event

        private void buttonBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The m_bIsClosing guard runs the body once; the result is OK if anything was edited or
        /// deleted and Cancel otherwise.
        /// </summary>
        private void Net4PresetKeyList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_bIsClosing) return;
            m_bIsClosing            = true;

            if (m_bModified)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void listViewKeyList_KeyDown(object sender, KeyEventArgs e)
        {
            // In auto-layout mode the Delete key does nothing, matching the disabled Delete
            // button.
            if (m_bIsAutoLayoutFlag)
            {
                return;
            }

            if (e.KeyData == Keys.Delete)
            {
                DeleteKey();
            }
        }

        /// <summary>
        /// Double-clicking a row acts like the Edit button.
        /// </summary>
        private void listViewKeyList_DoubleClick(object sender, EventArgs e)
        {
            buttonEdit_Click(sender, e);
        }
        #endregion Event

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the eight columns are in the same order as the rgsz array filled by
        /// ShowItemData.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Net4PresetKeyList));
            buttonBack = new Teltavik.Slp.UI.WinControls.ButtonEx();
            listViewKeyList = new System.Windows.Forms.ListView();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            columnHeader3 = new System.Windows.Forms.ColumnHeader();
            columnHeader4 = new System.Windows.Forms.ColumnHeader();
            columnHeader5 = new System.Windows.Forms.ColumnHeader();
            columnHeader6 = new System.Windows.Forms.ColumnHeader();
            columnHeader7 = new System.Windows.Forms.ColumnHeader();
            columnHeader8 = new System.Windows.Forms.ColumnHeader();
            buttonEdit = new Teltavik.Slp.UI.WinControls.ButtonEx();
            buttonDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
            SuspendLayout();
            // 
            // buttonBack
            // 
            buttonBack.BackImage = null;
            buttonBack.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BackButton;
            buttonBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            buttonBack.Image = (System.Drawing.Image)resources.GetObject("buttonBack.Image");
            buttonBack.ImageSize = new System.Drawing.Size(62, 30);
            buttonBack.Location = new System.Drawing.Point(640, 12);
            buttonBack.Name = "buttonBack";
            buttonBack.Size = new System.Drawing.Size(62, 30);
            buttonBack.TabIndex = 13;
            buttonBack.Text = "Back";
            buttonBack.UseVisualStyleBackColor = false;
            buttonBack.Click += new System.EventHandler(buttonBack_Click);
            // 
            // listViewKeyList
            // 
            listViewKeyList.BackColor = System.Drawing.SystemColors.MenuBar;
            listViewKeyList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4, columnHeader5, columnHeader6, columnHeader7, columnHeader8 });
            listViewKeyList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            listViewKeyList.FullRowSelect = true;
            listViewKeyList.HideSelection = false;
            listViewKeyList.Location = new System.Drawing.Point(12, 57);
            listViewKeyList.MultiSelect = false;
            listViewKeyList.Name = "listViewKeyList";
            listViewKeyList.Size = new System.Drawing.Size(690, 351);
            listViewKeyList.TabIndex = 17;
            listViewKeyList.UseCompatibleStateImageBehavior = false;
            listViewKeyList.View = System.Windows.Forms.View.Details;
            listViewKeyList.DoubleClick += new System.EventHandler(listViewKeyList_DoubleClick);
            listViewKeyList.KeyDown += new System.Windows.Forms.KeyEventHandler(listViewKeyList_KeyDown);
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Key No.";
            columnHeader1.Width = 70;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "X";
            columnHeader2.Width = 50;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "Y";
            columnHeader3.Width = 50;
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "Width";
            columnHeader4.Width = 80;
            // 
            // columnHeader5
            // 
            columnHeader5.Text = "Height";
            columnHeader5.Width = 80;
            // 
            // columnHeader6
            // 
            columnHeader6.Text = "Key Type";
            columnHeader6.Width = 90;
            // 
            // columnHeader7
            // 
            columnHeader7.Text = "Key Data";
            columnHeader7.Width = 80;
            // 
            // columnHeader8
            // 
            columnHeader8.Text = "Description";
            columnHeader8.Width = 165;
            // 
            // buttonEdit
            // 
            buttonEdit.BackImage = null;
            buttonEdit.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SystemCustomization;
            buttonEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            buttonEdit.Image = (System.Drawing.Image)resources.GetObject("buttonEdit.Image");
            buttonEdit.ImageSize = new System.Drawing.Size(62, 30);
            buttonEdit.Location = new System.Drawing.Point(12, 12);
            buttonEdit.Name = "buttonEdit";
            buttonEdit.Size = new System.Drawing.Size(62, 30);
            buttonEdit.TabIndex = 18;
            buttonEdit.Text = "Edit";
            buttonEdit.UseVisualStyleBackColor = false;
            buttonEdit.Click += new System.EventHandler(buttonEdit_Click);
            // 
            // buttonDelete
            // 
            buttonDelete.BackImage = null;
            buttonDelete.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
            buttonDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            buttonDelete.Image = (System.Drawing.Image)resources.GetObject("buttonDelete.Image");
            buttonDelete.Location = new System.Drawing.Point(80, 12);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.Size = new System.Drawing.Size(62, 30);
            buttonDelete.TabIndex = 19;
            buttonDelete.Text = "Delete";
            buttonDelete.UseVisualStyleBackColor = false;
            buttonDelete.Click += new System.EventHandler(buttonDelete_Click);
            // 
            // Net4PresetKeyList
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(714, 420);
            Controls.Add(buttonDelete);
            Controls.Add(buttonEdit);
            Controls.Add(listViewKeyList);
            Controls.Add(buttonBack);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Net4PresetKeyList";
            ShowInTaskbar = false;
            Text = "Preset Key List";
            Load += new System.EventHandler(Net4PresetKeyList_Load);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(Net4PresetKeyList_FormClosing);
            ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
