/*
 * Lets the user move and resize a Net4PresetKeyPanel on a grid, and writes the key's new grid
 * position and size back to m_table. Eight small labels around the panel act as resize handles.
 * They are numbered clockwise from the top-left corner: 0 top-left, 1 top, 2 top-right, 3 right, 4
 * bottom-right, 5 bottom, 6 bottom-left, 7 left. Pressing on the panel selects it and hides the
 * handles, dragging moves it in whole grid steps, and releasing snaps it to the nearest grid line
 * and shows the handles again. Pressing a handle records the starting bounds, moving it resizes
 * the panel, and releasing it saves the key number, width, height and title index. All handlers
 * share _MControl, the start bounds and the drag flags.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.SlpClientTools
{
    public class Net4PresetKeyControl : Control
    {
        /// <summary>
        /// Smallest width or height, in pixels, that a handle drag may shrink the panel to. Also
        /// the floor for the title height when a resize is saved.
        /// </summary>
        public const int MIN_SIZE = 10;

        /// <summary>
        /// Backing list for LabelHandle; it keeps the same list object and refills it on each read.
        /// </summary>
        private ArrayList labelHandle = new ArrayList();
        /// <summary>
        /// Side length of each handle box in pixels. MoveHandles also uses it as the outward offset
        /// of the handle frame.
        /// </summary>
        private const int BOX_SIZE = 7;
        private Color BOX_COLOR = Color.White;
        private LabelTitleEx[] _lbl = new LabelTitleEx[8];
        /// <summary>
        /// Resize cursor for each handle index, matching the direction that handle drags.
        /// </summary>
        private Cursor[] _arrArrow = new Cursor[8] { Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE, Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE };

        /// <summary>
        /// When false, pressing a panel hides every empty-text Label in the parent, which includes
        /// other keys' handles, so only one key looks selected.
        /// </summary>
        public bool _IsCtrlKey = false;
        /// <summary>
        /// Panel being edited. Its mouse events are hooked in Constructor, and some handlers rebind
        /// it to the event sender.
        /// </summary>
        private Net4PresetKeyPanel _MControl;
        private bool _IsMouseDown = false;
        private Point _oPointClicked;

        /// <summary>
        /// Panel bounds captured in handle_MouseDown. handle_MouseMove measures every resize from
        /// these values rather than from the live bounds.
        /// </summary>
        private int _startl;
        private int _startt;
        private int _startw;
        private int _starth;

        /// <summary>
        /// Fallback grid steps, used only when MoveWidth/MoveHeight cannot read a grid from the
        /// parent or the config row.
        /// </summary>
        private int _moveWidth = 3;
        private int _moveHeight = 3;

        /// <summary>
        /// Title band height in pixels, computed as TitleIndex times MoveHeight when a handle is
        /// pressed.
        /// </summary>
        private int _nTitleHeight;

        // Variables for Drag
        private bool _dragging;
        /// <summary>
        /// _dragging is set by handle_MouseDown. _dragging2 is set once the handle actually moves,
        /// so a click on a handle without movement saves nothing.
        /// </summary>
        private bool _dragging2;
        /// <summary>
        /// Set while the panel body is dragged. Control_MouseUp reads it to decide whether to
        /// persist the new key number.
        /// </summary>
        private bool _dragctrl;

        // Variables for Store
        public bool m_bIsFocus = true;
        /// <summary>
        /// m_table is written through m_DataRowKey. m_rowConfig supplies the grid step in columns 7
        /// and 8 when the parent is not a location panel.
        /// </summary>
        public SlpDbTable m_table;
        public DataRow m_rowConfig;
        public DataRow m_DataRowKey;

        /// <summary>
        /// Raised by FireNet4PresetEvent whenever a press moves the selection to this key's
        /// location panel.
        /// </summary>
        public event Net4PresetEventDelegte Net4PresetEvent;

        #region Constructor
        /// <summary>
		/// コンストラクターです
		/// </summary>
		/// <param name="moveControl">moveControl</param>
        public Net4PresetKeyControl(Net4PresetKeyPanel moveControl)
        {
            Constructor(moveControl, true);
        }

        /// <summary>
        /// When bCanMove is false, no move or handle handlers are attached, so the panel can be
        /// selected and right-clicked but not dragged or resized.
        /// </summary>
        public Net4PresetKeyControl(Net4PresetKeyPanel moveControl, bool bCanMove)
        {
            Constructor(moveControl, bCanMove);
        }

        /// <summary>
        /// Shared constructor body. Create at the end adds the handles to moveControl.Parent, so
        /// the panel must already be in its parent.
        /// </summary>
        private void Constructor(Net4PresetKeyPanel moveControl, bool bCanMove)
        {
            _MControl = moveControl;
            _MControl.MouseDown += new MouseEventHandler(Control_MouseDown);
            _MControl.MouseUp += new MouseEventHandler(Control_MouseUp);
            if (bCanMove)
            {
                _MControl.MouseMove += new MouseEventHandler(Control_MouseMove);
            }

            for (int c = 0; c < 8; c++)
            {
                _lbl[c] = new LabelTitleEx();
                _lbl[c].TabIndex = c;
                _lbl[c].FlatStyle = FlatStyle.Flat;
                _lbl[c].BorderStyle = BorderStyle.FixedSingle;
                _lbl[c].BackColor = BOX_COLOR;
                _lbl[c].Cursor = _arrArrow[c];
                _lbl[c].Text = "";
                _lbl[c].BringToFront();

                if (bCanMove)
                {
                    _lbl[c].MouseDown += new MouseEventHandler(handle_MouseDown);
                    _lbl[c].MouseMove += new MouseEventHandler(handle_MouseMove);
                    _lbl[c].MouseUp += new MouseEventHandler(handle_MouseUp);
                }
            }

            Create();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the eight handles in index order, growing the list on the first read and
        /// overwriting its entries afterwards.
        /// </summary>
        public ArrayList LabelHandle
        {
            get
            {
                for (int c = 0; c < 8; c++)
                {
                    if (labelHandle.Count < (c + 1))
                    {
                        labelHandle.Add(_lbl[c]);
                    }
                    else
                    {
                        labelHandle[c] = _lbl[c];
                    }
                }
                return labelHandle;
            }
        }

        /// <summary>
        /// Grid step in pixels, resolved in this order: the parent's m_nGridW if the parent is a
        /// Net4PresetLocationPanel, otherwise m_rowConfig column 7, otherwise _moveWidth. The
        /// parent is only checked when m_rowConfig is non-null, and a failed conversion falls back
        /// to _moveWidth. The setter changes only the fallback.
        /// </summary>
        public int MoveWidth
        {
            get
            {
                if (m_rowConfig != null)
                {
                    try
                    {
                        if (Parent is Net4PresetLocationPanel)
                        {
                            return ((Net4PresetLocationPanel)Parent).m_nGridW;
                        }
                        return Convert.ToInt32(m_rowConfig.ItemArray[7]);
                    }
                    catch
                    {
                        return _moveWidth;
                    }
                }
                else
                {
                    return _moveWidth;
                }
            }
            set
            {
                _moveWidth = value;
            }
        }

        /// <summary>
        /// Vertical counterpart of MoveWidth: the parent's m_nGridH, otherwise m_rowConfig column
        /// 8, otherwise _moveHeight.
        /// </summary>
        public int MoveHeight
        {
            get
            {
                if (m_rowConfig != null)
                {
                    try
                    {
                        if (Parent is Net4PresetLocationPanel)
                        {
                            return ((Net4PresetLocationPanel)Parent).m_nGridH;
                        }
                        return Convert.ToInt32(m_rowConfig.ItemArray[8]);
                    }
                    catch
                    {
                        return _moveHeight;
                    }
                }
                else
                {
                    return _moveHeight;
                }
            }
            set
            {
                _moveHeight = value;
            }
        }

        /// <summary>
        /// These properties pass straight through to the panel's public fields, so the panel holds
        /// the only copy.
        /// </summary>
        public int m_nParentPanel
        {
            get
            {
                return _MControl.m_nParentPanel;
            }
            set
            {
                _MControl.m_nParentPanel = value;
            }
        }

        public int m_nGroupNo
        {
            get
            {
                return _MControl.m_nGroupNo;
            }
            set
            {
                _MControl.m_nGroupNo = value;
            }
        }

        public int m_nPageNo
        {
            get
            {
                return _MControl.m_nPageNo;
            }
            set
            {
                _MControl.m_nPageNo = value;
            }
        }

        /// <summary>
        /// Size in dot units as computed by the panel, not in grid steps of MoveWidth/MoveHeight.
        /// </summary>
        public int m_nWidth
        {
            get
            {
                return _MControl.m_nWidth;
            }
        }
        public int m_nHeight
        {
            get
            {
                return _MControl.m_nHeight;
            }
        }
        public int m_nKeyNo
        {
            get
            {
                return _MControl.m_nKeyNo;
            }
        }

        public long m_nKeyId
        {
            get
            {
                return _MControl.m_nKeyId;
            }
            set
            {
                _MControl.m_nKeyId = value;
            }
        }

        public int m_nKeyShape
        {
            get
            {
                return _MControl.m_nKeyShape;
            }
            set
            {
                _MControl.m_nKeyShape = value;
            }
        }
        #endregion


        #region Events

        public void RefreshKey()
        {
            MoveHandles();
        }

        /// <summary>
        /// Sets the divisors the panel uses for m_nWidth, m_nHeight and its title height.
        /// </summary>
        public void SetGridDots(int nWidth, int nHeight)
        {
            _MControl.m_nDotWidth = nWidth;
            _MControl.m_nDotHeight = nHeight;
        }

        public void SetShowHandles()
        {
            ShowHandles();
        }

        public void SetHidehandles()
        {
            HideHandles();
        }

        public void FireNet4PresetEvent()
        {
            if (Net4PresetEvent != null)
            {
                Net4PresetEvent();
            }
        }

        /// <summary>
        /// Removes the handles before the panel, because the loop reaches the handles' container
        /// through _MControl.Parent. That parent is no longer reachable from the panel once the
        /// panel is removed.
        /// </summary>
        public void DeleteControls()
        {
            for (int c = 0; c < 8; c++)
            {
                _MControl.Parent.Controls.Remove(_lbl[c]);
                _lbl[c].Dispose();
            }
            _MControl.Parent.Controls.Remove(_MControl);
            _MControl.Dispose();
        }

        /// <summary>
        /// Builds the key number from the panel's grid cell: the column index (Left / MoveWidth +
        /// 1) padded to three digits, followed by the row index padded the same way. For example,
        /// Left 30, Top 12 and a grid of 3 give "011" + "005", so 11005. If the calculation throws,
        /// for instance on a zero grid step, the key number becomes 1001.
        /// </summary>
        public void SetKeyNo()
        {
            int nLeft = _MControl.Left;
            int nTop = _MControl.Top;
            try
            {
                string sRowNo = ((nLeft / MoveWidth) + 1).ToString().PadLeft(3, '0');
                string sColNo = ((nTop / MoveHeight) + 1).ToString();
                sColNo = sColNo.PadLeft(3, '0');
                string sKeyNo = sRowNo + sColNo;
                _MControl.m_nKeyNo = Convert.ToInt32(sKeyNo);
            }
            catch
            {
                _MControl.m_nKeyNo = 1001;
            }
        }
        #endregion

        #region Methods
        private void textBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Delete)
            {
                for (int c = 0; c < 8; c++)
                {
                    _MControl.Parent.Controls.Remove(_lbl[c]);
                }
                _MControl.Parent.Controls.Remove(_MControl);
            }
        }
        private void Control_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// A left press selects the key and prepares a body drag. Any other button only enables or
        /// disables the context menu. m_bIsFocus is true only while the handles are shown, so a
        /// right-click opens the menu only on an already selected key.
        /// </summary>
        private void Control_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The location panel is switched, and the event raised, only when this key belongs
                // to a different location than the one currently selected.
                if (m_nParentPanel != (int)EditNet4Preset.m_nSelectLocation)
                {
                    EditNet4Preset.m_nSelectLocation = (Net4PresetLocNo)m_nParentPanel;
                    FireNet4PresetEvent();
                }
                _MControl = sender as Net4PresetKeyPanel;
                MoveHandles();

                if (_IsCtrlKey == false)
                {
                    // Hides every Label in the parent whose text is blank. Handles have empty
                    // text, so this clears other keys' selection frames.
                    for (int c = 0; c < _MControl.Parent.Controls.Count; c++)
                    {
                        if (_MControl.Parent.Controls[c].Text.Trim().Length == 0 &&
                            _MControl.Parent.Controls[c] is Label)
                        {
                            _MControl.Parent.Controls[c].Visible = false;
                        }
                    }
                }
                _IsMouseDown = true;
                // The press point is in panel coordinates. Control_MouseMove measures the
                // pointer's offset from it to move the panel.
                _oPointClicked = new Point(e.X, e.Y);

                for (int c = 0; c < 8; c++)
                {
                    // Re-adds the handles to the parent and brings them to the front so they sit
                    // above the neighbouring panels.
                    _MControl.Parent.Controls.Add(_lbl[c]);
                    _lbl[c].BringToFront();
                }
                HideHandles();
                return;
            }

            // Enables the menu when the handles are showing, otherwise disables it. _MControl is
            // rebound to the sender if it is null, before the menu is touched.
            if (m_bIsFocus == true && _MControl != null &&
                _MControl.ContextMenuStrip != null)
            {
                _MControl.ContextMenuStrip.Enabled = true;
            }
            else
            {
                if (_MControl == null)
                {
                    _MControl = sender as Net4PresetKeyPanel;
                }
                if (_MControl.ContextMenuStrip != null)
                {
                    _MControl.ContextMenuStrip.Enabled = false;
                }
            }

            if (m_nParentPanel != (int)EditNet4Preset.m_nSelectLocation)
            {
                EditNet4Preset.m_nSelectLocation = (Net4PresetLocNo)m_nParentPanel;
                FireNet4PresetEvent();
            }
        }
        /// <summary>
        /// Snaps the released panel to the nearest grid line on each axis. With a step of 10, Left
        /// 34 has remainder 4 &lt; 5 and goes to 30, while Left 37 has remainder 7 ≥ 5 and goes to
        /// 40. With an odd step of 3, half is 1, so remainder 1 rounds down and 2 rounds up.
        /// </summary>
        private void Control_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (((Panel)sender).Left % MoveWidth != 0)
                {
                    if (((Panel)sender).Left % MoveWidth < MoveWidth / 2)
                    {
                        ((Panel)sender).Left = ((Panel)sender).Left - (((Panel)sender).Left % MoveWidth);
                    }
                    else
                    {
                        ((Panel)sender).Left = ((Panel)sender).Left + (MoveWidth - (((Panel)sender).Left % MoveWidth));
                    }
                }
                if (((Panel)sender).Top % MoveHeight != 0)
                {
                    if (((Panel)sender).Top % MoveHeight < MoveHeight / 2)
                    {
                        ((Panel)sender).Top = ((Panel)sender).Top - (((Panel)sender).Top % MoveHeight);
                    }
                    else
                    {
                        ((Panel)sender).Top = ((Panel)sender).Top + (MoveHeight - (((Panel)sender).Top % MoveHeight));
                    }
                }
                // Ends the drag, puts the handles around the snapped position and makes the panel
                // visible again, since ControlLocality may have hidden it.
                _IsMouseDown = false;

                MoveHandles();
                ShowHandles();
                _MControl.Visible = true;
                ((Panel)sender).Parent.Refresh();
                // The key number is persisted only if the panel actually moved. A plain click
                // rewrites nothing.
                if (_dragctrl == true)
                {
                    SetKeyNo();
                    m_table.SetValue(m_DataRowKey, (int)Net4PresetKeyEnum.No, m_nKeyNo);
                    _dragctrl = false;
                }
            }
        }
        /// <summary>
        /// Moves the panel in whole grid steps while the left button is held after a press on it.
        /// </summary>
        private void Control_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (_IsMouseDown && e.Button == MouseButtons.Left)
                {
                    _dragctrl = true;
                    // e.X is relative to the panel, which moves, so the offset from the press
                    // point is the distance still to travel. Integer division drops partial steps.
                    // With a step of 10 and a press at X 5, a pointer at 27 gives 22, so 20 pixels
                    // of movement. Afterwards the pointer sits at X 7 in the panel, which gives 0.
                    int moveX = _MControl.Left + (((e.X - _oPointClicked.X) / MoveWidth) * MoveWidth);
                    int moveY = _MControl.Top + (((e.Y - _oPointClicked.Y) / MoveHeight) * MoveHeight);
                    int cw = _MControl.Width;
                    int ch = _MControl.Height;

                    // Clamps to the parent's client area. A negative value becomes 0. An overhang
                    // puts the panel at the largest grid multiple that still fits; for example,
                    // width 200, panel 45 and step 10 give 155/10*10 = 150.
                    moveX = moveX < 0 ? 0 : ((moveX + cw) > _MControl.Parent.ClientRectangle.Width ? (((_MControl.Parent.ClientRectangle.Width - cw) / MoveWidth) * MoveWidth) : moveX);
                    moveY = moveY < 0 ? 0 : ((moveY + ch) > _MControl.Parent.ClientRectangle.Height ? (((_MControl.Parent.ClientRectangle.Height - ch) / MoveHeight) * MoveHeight) : moveY);

                    _MControl.Left = moveX;
                    _MControl.Top = moveY;

                    // ControlLocality checks again against the parent's outer size. The key number
                    // is recomputed on every step but saved only on release.
                    ControlLocality();
                    SetKeyNo();
                }
                else
                {
                    // The button is down but the press was not on this panel: the panel is rebound
                    // to the sender and the handles are repositioned without moving anything.
                    _MControl = sender as Net4PresetKeyPanel;
                    MoveHandles();
                }
                _MControl.Cursor = Cursors.SizeAll;
            }
        }
        /// <summary>
        /// Starts a resize. Bounds and title height are captured now because handle_MouseMove and
        /// handle_MouseUp compare against them. The handles stay hidden and in place until release.
        /// </summary>
        private void handle_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _dragging = true;
            _startl = _MControl.Left;
            _startt = _MControl.Top;
            _startw = _MControl.Width;
            _starth = _MControl.Height;
            // The title band is stored in grid units (TitleIndex), so it is converted to pixels
            // with the current grid step.
            _nTitleHeight = m_table.GetNumericValue(m_DataRowKey, (int)Net4PresetKeyEnum.TitleIndex) * MoveHeight;
            HideHandles();
        }
        /// <summary>
        /// Resizes the panel from the pressed handle. e is relative to that handle, which does not
        /// move during the drag, so e.X and e.Y act as the pointer's displacement from the start.
        /// </summary>
        private void handle_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int nLeft = _MControl.Left;
            int nWidth = _MControl.Width;
            int nTop = _MControl.Top;
            int nHeight = _MControl.Height;

            if (_dragging)
            {
                _dragging2 = true;
                // resize controlled panel according to the corner the mouse is affecting
                switch (((Label)sender).TabIndex)
                {
                    // Edges that move left or up follow the pointer but stop MIN_SIZE before the
                    // opposite edge's starting position. Width and height are taken from the
                    // panel's current Left and Top.
                    case 0:
                        nLeft = ((_startl + e.X) < (_startl + _startw - MIN_SIZE)) ? (_startl + e.X) : (_startl + _startw - MIN_SIZE);
                        nTop = ((_startt + e.Y) < (_startt + _starth - MIN_SIZE)) ? (_startt + e.Y) : (_startt + _starth - MIN_SIZE);
                        nWidth = (_startl + _startw) - _MControl.Left;
                        nHeight = (_startt + _starth) - _MControl.Top;
                        break;
                    case 1:
                        nTop = ((_startt + e.Y) < (_startt + _starth - MIN_SIZE)) ? (_startt + e.Y) : (_startt + _starth - MIN_SIZE);
                        nHeight = (_startt + _starth) - _MControl.Top;
                        break;
                    // Edges that move right or down add the displacement to the start size, not
                    // below MIN_SIZE and not past the parent's client area. For example, client
                    // width 300, start left 200, start width 60 and e.X 70: 70 exceeds 40, so the
                    // width becomes 100 and the right edge lands at 300.
                    case 2:
                        if (_startw + e.X > MIN_SIZE)
                        {
                            if (e.X > (_MControl.Parent.ClientSize.Width - (_startl + _startw)))
                            {
                                nWidth = (_MControl.Parent.ClientSize.Width - _startl);
                            }
                            else
                            {
                                nWidth = _startw + e.X;
                            }
                        }
                        else
                        {
                            nWidth = MIN_SIZE;
                        }
                        nTop = ((_startt + e.Y) < (_startt + _starth - MIN_SIZE)) ? (_startt + e.Y) : (_startt + _starth - MIN_SIZE);
                        nHeight = (_startt + _starth) - _MControl.Top;
                        break;
                    case 3:
                        if (_startw + e.X > MIN_SIZE)
                        {
                            if (e.X > (_MControl.Parent.ClientSize.Width - (_startl + _startw)))
                            {
                                nWidth = (_MControl.Parent.ClientSize.Width - _startl);
                            }
                            else
                            {
                                nWidth = _startw + e.X;
                            }
                        }
                        else
                        {
                            nWidth = MIN_SIZE;
                        }
                        break;
                    case 4:
                        if (_startw + e.X > MIN_SIZE)
                        {
                            if (e.X > (_MControl.Parent.ClientSize.Width - (_startl + _startw)))
                            {
                                nWidth = (_MControl.Parent.ClientSize.Width - _startl);
                            }
                            else
                            {
                                nWidth = _startw + e.X;
                            }
                        }
                        else
                        {
                            nWidth = MIN_SIZE;
                        }
                        if ((_starth + e.Y) > MIN_SIZE)
                        {
                            if (e.Y > (_MControl.Parent.ClientSize.Height - (_startt + _starth)))
                            {
                                nHeight = (_MControl.Parent.ClientSize.Height - _startt);
                            }
                            else
                            {
                                nHeight = _starth + e.Y;
                            }
                        }
                        else
                        {
                            nHeight = MIN_SIZE;
                        }
                        break;
                    case 5:
                        if ((_starth + e.Y) > MIN_SIZE)
                        {
                            if (e.Y > (_MControl.Parent.ClientSize.Height - (_startt + _starth)))
                            {
                                nHeight = (_MControl.Parent.ClientSize.Height - _startt);
                            }
                            else
                            {
                                nHeight = _starth + e.Y;
                            }
                        }
                        else
                        {
                            nHeight = MIN_SIZE;
                        }
                        break;
                    case 6:
                        nLeft = ((_startl + e.X) < (_startl + _startw - MIN_SIZE)) ? (_startl + e.X) : (_startl + _startw - MIN_SIZE);
                        nWidth = (_startl + _startw) - _MControl.Left;
                        if ((_starth + e.Y) > MIN_SIZE)
                        {
                            if (e.Y > (_MControl.Parent.ClientSize.Height - (_startt + _starth)))
                            {
                                nHeight = (_MControl.Parent.ClientSize.Height - _startt);
                            }
                            else
                            {
                                nHeight = _starth + e.Y;
                            }
                        }
                        else
                        {
                            nHeight = MIN_SIZE;
                        }
                        break;
                    case 7:
                        nLeft = ((_startl + e.X) < (_startl + _startw - MIN_SIZE)) ? (_startl + e.X) : (_startl + _startw - MIN_SIZE);
                        nWidth = (_startl + _startw) - _MControl.Left;
                        break;
                }
                // Negative positions are clamped to 0, then position and size are truncated to
                // grid multiples. With a step of 10, a width of 97 becomes 90.
                nLeft = nLeft < 0 ? 0 : nLeft;
                nTop = nTop < 0 ? 0 : nTop;
                _MControl.SetBounds((nLeft / MoveWidth) * MoveWidth, (nTop / MoveHeight) * MoveHeight,
                    (nWidth / MoveWidth) * MoveWidth, (nHeight / MoveHeight) * MoveHeight);
            }
        }
        /// <summary>
        /// Rounds width and height to the nearest grid multiple, using the same half-step rule as
        /// Control_MouseUp. The values are then saved only if the handle really moved.
        /// </summary>
        private void handle_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_MControl.Width % MoveWidth != 0)
            {
                if (_MControl.Width % MoveWidth < MoveWidth / 2)
                {
                    _MControl.Width = _MControl.Width - (_MControl.Width % MoveWidth);
                }
                else
                {
                    _MControl.Width = _MControl.Width + (MoveWidth - (_MControl.Width % MoveWidth));
                }
            }
            if (_MControl.Height % MoveHeight != 0)
            {
                if (_MControl.Height % MoveHeight < MoveHeight / 2)
                {
                    _MControl.Height = _MControl.Height - (_MControl.Height % MoveHeight);
                }
                else
                {
                    _MControl.Height = _MControl.Height + (MoveHeight - (_MControl.Height % MoveHeight));
                }
            }
            _MControl.Refresh();

            MoveHandles();
            ShowHandles();

            if (_dragging && _dragging2)
            {
                SetKeyNo();
                m_table.SetValue(m_DataRowKey, (int)Net4PresetKeyEnum.No, m_nKeyNo);
                // Width and height are stored in grid units, not pixels.
                m_table.SetValue(m_DataRowKey, (int)Net4PresetKeyEnum.Width, _MControl.Width / MoveWidth);
                m_table.SetValue(m_DataRowKey, (int)Net4PresetKeyEnum.Height, _MControl.Height / MoveHeight);
                // The title band is adjusted only when the height changed. If the title was at
                // least as tall as the band below it, it absorbs the whole change; otherwise it is
                // left as is. For example, with a step of 10, start height 60 and TitleIndex 4 (40
                // px against 20 below), resizing to 80 gives a title of 60, so TitleIndex 6. With
                // TitleIndex 2, the title stays 2.
                if (_MControl.Height != _starth)
                {
                    int nResizeHeight = _MControl.Height - _starth;
                    int nbackHeight = _starth - _nTitleHeight;
                    if (_nTitleHeight >= nbackHeight)
                    {
                        _nTitleHeight = _nTitleHeight + nResizeHeight;
                    }
                    if (_nTitleHeight < MIN_SIZE)
                    {
                        _nTitleHeight = MIN_SIZE;
                    }
                    // A title taller than the new panel is capped at the panel height, in grid
                    // units.
                    if (_nTitleHeight > _MControl.Height)
                    {
                        m_table.SetValue(m_DataRowKey, (int)Net4PresetKeyEnum.TitleIndex, (int)_MControl.Height / MoveHeight);
                    }
                    else
                    {
                        m_table.SetValue(m_DataRowKey, (int)Net4PresetKeyEnum.TitleIndex, (int)_nTitleHeight / MoveHeight);
                    }
                }
            }
            _MControl.Parent.Refresh();
            // Clears both flags so the next handle press starts clean.
            _dragging = false;
            _dragging2 = false;
        }
        // Method for creating an array of labels
        private void Create()
        {
            // Places the handles around the panel, adds them to the panel's parent and hides them
            // until the key is selected. This needs _MControl.Parent to be set.
            MoveHandles();
            for (int c = 0; c < 8; c++)
            {
                _MControl.Parent.Controls.Add(_lbl[c]);
                _lbl[c].BringToFront();
            }
            HideHandles();
        }

        // Method for defining the scope of the panel
        private void ControlLocality()
        {
            // Keeps the panel inside the parent's outer bounds, not its client area. The panel is
            // hidden whenever it had to be pulled back; Control_MouseUp shows it again.
            if (_MControl.Location.X < 0)
            {
                _MControl.Visible = false;
                _MControl.Left = 0;
            }
            if (_MControl.Location.Y < 0)
            {
                _MControl.Visible = false;
                _MControl.Top = 0;
            }
            if (_MControl.Location.X + _MControl.Width > _MControl.Parent.Width)
            {
                _MControl.Visible = false;
                _MControl.Left = _MControl.Parent.Width - _MControl.Width;
            }
            if (_MControl.Location.Y + _MControl.Height > _MControl.Parent.Height)
            {
                _MControl.Visible = false;
                _MControl.Top = _MControl.Parent.Height - _MControl.Height;
            }
        }
        // Method for hiding the handles
        private void HideHandles()
        {
            // Clearing m_bIsFocus also disables the context menu on the next non-left press.
            for (int c = 0; c < 8; c++)
            {
                _lbl[c].Visible = false;
            }
            m_bIsFocus = false;
        }

        // Method for moving the RectTracker with the panel
        private void MoveHandles()
        {
            // Frames the panel in a rectangle grown by BOX_SIZE to the left, top and in size, with
            // handles inset by 3. For a panel at Left 100 with width 50, the frame starts at 93
            // with width 57, and the handles sit at X 96, 121 and 147.
            int nLeft = _MControl.Left - BOX_SIZE;
            int nTop = _MControl.Top - BOX_SIZE;
            int nWidth = _MControl.Width + BOX_SIZE;
            int nHeight = _MControl.Height + BOX_SIZE;
            int nMagrin = 3;
            int[] arrHandleLeft = { nLeft + nMagrin, nLeft + (nWidth / 2), nLeft + nWidth - nMagrin, nLeft + nWidth - nMagrin, nLeft + nWidth - nMagrin, nLeft + (nWidth / 2), nLeft + nMagrin, nLeft + nMagrin };
            int[] arrHandleTop = { nTop + nMagrin, nTop + nMagrin, nTop + nMagrin, nTop + (nHeight / 2), nTop + nHeight - nMagrin, nTop + nHeight - nMagrin, nTop + nHeight - nMagrin, nTop + (nHeight / 2) };
            for (int c = 0; c < 8; c++)
            {
                _lbl[c].SetBounds(arrHandleLeft[c], arrHandleTop[c], BOX_SIZE, BOX_SIZE);
            }
        }
        // Method for showing the RectTracker
        private void ShowHandles()
        {
            // Does nothing until a panel is bound. Otherwise it shows all eight handles and marks
            // the key as focused.
            if (_MControl != null)
            {
                for (int c = 0; c < 8; c++)
                {
                    _lbl[c].Visible = true;
                }
                m_bIsFocus = true;
            }
        }
        #endregion
    }
}
