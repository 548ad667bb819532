/*
 * A modal editor for where each key area sits on a scale keyboard layout: it reads position, size,
 * grid and active flag for up to nine areas from caller-supplied rows of m_tableConfig, shows each
 * area as a panel inside panelArea, and writes changed values back to those rows when saved. The
 * combo box, a panel click and the geometry text boxes all act on one selected area, tracked by
 * m_nSelectPnl. Panel positions on screen differ from stored positions by a per-keyboard-type,
 * per-area offset from Net4PresetLocationTable.changePanelLocation. That offset is subtracted when
 * loading or applying values and added back when showing or saving them. Closing prompts to save
 * when m_bModified is set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class Net4PresetLocation : FormEx
    {
        /// <summary>
        /// Keyboard type used to pick the offsets and the number of areas; types 2 to 11 show all
        /// nine areas, others show only the first four (Main, Right, Lower, Function).
        /// </summary>
        public int m_nKeyboardType = 2;
        /// <summary>
        /// Index of the selected area in combo-box order: 0 Main, 1 Right, 2 Lower, 3 Function, 4
        /// SubTotal, 5 Operator, 6 SelfService, 7 SelfServicePlu, 8 SelfServiceSearch.
        /// RefreshCombobox applies it as the initial selection, so it must be below the item count
        /// it builds.
        /// </summary>
        public int m_nSelectPnl;
        public SlpClient m_SlpClient;
        /// <summary>
        /// Config table whose rows hold each area in columns 3 to 9: X, Y, width, height, grid
        /// width, grid height, active flag (1 means active).
        /// </summary>
        public SlpDbTable m_tableConfig;
        /// <summary>
        /// True only until Load finishes, so ShowAreaPanel applies the location offsets during that
        /// first load and uses zero offsets if it runs later.
        /// </summary>
        private bool m_bFirstPresetLocationFlg = true;
        /// <summary>
        /// Set by panel moves or resizes, by the Active check box, by grid-size edits and by
        /// active-flag differences found in CheckIsActiveFlag. DoSaveChange reads it to decide
        /// whether to ask before closing.
        /// </summary>
        public bool m_bModified;
        /// <summary>
        /// Raised when a panel is resized or a geometry text box is applied, and reset in Load; it
        /// is public, so the code that opens the form can read it.
        /// </summary>
        public bool m_bReDrawKey;

        /// <summary>
        /// One config row per area, assigned by the caller before the form loads; Load reads them
        /// through ShowAreaPanel, and SaveData writes back into the same rows.
        /// </summary>
        public DataRow m_rowConfigMain = null;
        public DataRow m_rowConfigRight = null;
        public DataRow m_rowConfigLower = null;
        public DataRow m_rowConfigFunction = null;
        public DataRow m_rowConfigSubTotal = null;
        public DataRow m_rowConfigOperator = null;
        public DataRow m_rowConfigSelfService = null;
        public DataRow m_rowConfigSelfServicePlu = null;
        public DataRow m_rowConfigSelfServiceSearch = null;

        /// <summary>
        /// Guard set while RefreshSinglePanel repositions a panel, so the Move events it causes do
        /// not write the panel's location back into the text boxes it is reading from.
        /// </summary>
        private Boolean m_bFirst = false;

        public Net4PresetLocation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: panels are laid out first, so the combo-box selection made in
        /// RefreshCombobox can copy a positioned panel into the text boxes. The flags are cleared
        /// last, because layout and selection raise the Move and SizeChanged events that set them.
        /// </summary>
        private void Net4PresetLocation_Load(object sender, EventArgs e)
        {
            ShowAreaPanel();
            RefreshCombobox();
            m_bModified = false;
            m_bReDrawKey = false;
            // From here on ShowAreaPanel would no longer apply the location offsets.
            m_bFirstPresetLocationFlg = false;
        }

        /// <summary>
        /// Rebuilds the area list in the fixed order used by m_nSelectPnl and the panel switches.
        /// Four items are added for most keyboard types; keyboard types 2 to 11 get nine.
        /// </summary>
        private void RefreshCombobox()
        {
            comboBoxLocation.Items.Clear();
            comboBoxLocation.Items.Add(ResourceManage.GetString("Main"));
            comboBoxLocation.Items.Add(ResourceManage.GetString("Right1"));
            comboBoxLocation.Items.Add(ResourceManage.GetString("Lower"));
            comboBoxLocation.Items.Add(ResourceManage.GetString("Function"));
            // The same 2 to 11 range gates the extra panels in ShowAreaPanel, SaveData and
            // CheckIsActiveFlag, so the combo items always match the panels that are shown.
            if (m_nKeyboardType >= 2 && m_nKeyboardType <= 11)
            {
                comboBoxLocation.Items.Add(ResourceManage.GetString("SubTotal"));
                comboBoxLocation.Items.Add(ResourceManage.GetString("Operator1"));
                comboBoxLocation.Items.Add(ResourceManage.GetString("SelfService(Main)"));
                comboBoxLocation.Items.Add(ResourceManage.GetString("SelfService(PLU)"));
                comboBoxLocation.Items.Add(ResourceManage.GetString("SelfService(Search)"));
            }
            // Clearing the items drops the selection to -1, so this assignment raises
            // SelectedIndexChanged and runs CheckPanel for the initial area. An index at or past
            // the item count makes ComboBox throw.
            comboBoxLocation.SelectedIndex = m_nSelectPnl;            
        }

        /// <summary>
        /// Marks exactly one panel as focused, the one whose combo index equals m_nSelectPnl; with
        /// -1 or any value above 8, none is focused.
        /// </summary>
        private void RefreshLocationPanel()
        {
            panelMain.IsFocused = m_nSelectPnl == 0;
            panelRight.IsFocused = m_nSelectPnl == 1;
            panelLower.IsFocused = m_nSelectPnl == 2;
            panelFunction.IsFocused = m_nSelectPnl == 3;
            panelSubTotal.IsFocused = m_nSelectPnl == 4;
            panelOperator.IsFocused = m_nSelectPnl == 5;
            panelSelfService.IsFocused = m_nSelectPnl == 6;
            panelSelfServicePlu.IsFocused = m_nSelectPnl == 7;
            panelSelfServiceSearch.IsFocused = m_nSelectPnl == 8;
        }

        /// <summary>
        /// Copies every area's stored geometry onto its panel. On screen, the position is the
        /// stored value minus that area's offset, e.g. stored X 120 with offset 10 gives Left 110.
        /// The area numbers passed to changePanelLocation are 1 to 8 and 10, not the combo indexes.
        /// </summary>
        private void ShowAreaPanel()
        {
            int nAdjustLocationX = 0;
            int nAdjustLocationY = 0;
            Net4PresetLocationTable tableNet4PresetLocation = new Net4PresetLocationTable();

            // The out offsets stay zero unless this is the first load; each later area overwrites
            // them with its own values.
            if (m_bFirstPresetLocationFlg)
            {
                tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 1, out nAdjustLocationX, out nAdjustLocationY);
            }
            // Columns 3 and 4 hold the stored X and Y; the offset is subtracted here and added
            // back in ShowConfigData, panelMain_Move and SaveData.
            panelMain.Left = m_tableConfig.GetNumericValue(m_rowConfigMain, 3) - nAdjustLocationX;
            panelMain.Top = m_tableConfig.GetNumericValue(m_rowConfigMain, 4) - nAdjustLocationY;
            panelMain.Width = m_tableConfig.GetNumericValue(m_rowConfigMain, 5);
            panelMain.Height = m_tableConfig.GetNumericValue(m_rowConfigMain, 6);
            panelMain.m_nGridW = m_tableConfig.GetNumericValue(m_rowConfigMain, 7);
            panelMain.m_nGridH = m_tableConfig.GetNumericValue(m_rowConfigMain, 8);
            // The active flag counts as true only when the stored value is exactly 1.
            panelMain.m_bActive = m_tableConfig.GetNumericValue(m_rowConfigMain, 9) == 1;
            panelMain.Refresh();

            if (m_bFirstPresetLocationFlg)
            {
                tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 2, out nAdjustLocationX, out nAdjustLocationY);
            }
            panelRight.Left = m_tableConfig.GetNumericValue(m_rowConfigRight, 3) - nAdjustLocationX;
            panelRight.Top = m_tableConfig.GetNumericValue(m_rowConfigRight, 4) - nAdjustLocationY;
            panelRight.Width = m_tableConfig.GetNumericValue(m_rowConfigRight, 5);
            panelRight.Height = m_tableConfig.GetNumericValue(m_rowConfigRight, 6);
            panelRight.m_nGridW = m_tableConfig.GetNumericValue(m_rowConfigRight, 7);
            panelRight.m_nGridH = m_tableConfig.GetNumericValue(m_rowConfigRight, 8);
            panelRight.m_bActive = m_tableConfig.GetNumericValue(m_rowConfigRight, 9) == 1;
            panelRight.Refresh();

            if (m_bFirstPresetLocationFlg)
            {
                tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 3, out nAdjustLocationX, out nAdjustLocationY);
            }
            panelLower.Left = m_tableConfig.GetNumericValue(m_rowConfigLower, 3) - nAdjustLocationX;
            panelLower.Top = m_tableConfig.GetNumericValue(m_rowConfigLower, 4) - nAdjustLocationY;
            panelLower.Width = m_tableConfig.GetNumericValue(m_rowConfigLower, 5);
            panelLower.Height = m_tableConfig.GetNumericValue(m_rowConfigLower, 6);
            panelLower.m_nGridW = m_tableConfig.GetNumericValue(m_rowConfigLower, 7);
            panelLower.m_nGridH = m_tableConfig.GetNumericValue(m_rowConfigLower, 8);
            panelLower.m_bActive = m_tableConfig.GetNumericValue(m_rowConfigLower, 9) == 1;
            panelLower.Refresh();

            if (m_bFirstPresetLocationFlg)
            {
                tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 4, out nAdjustLocationX, out nAdjustLocationY);
            }
            panelFunction.Left = m_tableConfig.GetNumericValue(m_rowConfigFunction, 3) - nAdjustLocationX;
            panelFunction.Top = m_tableConfig.GetNumericValue(m_rowConfigFunction, 4) - nAdjustLocationY;
            panelFunction.Width = m_tableConfig.GetNumericValue(m_rowConfigFunction, 5);
            panelFunction.Height = m_tableConfig.GetNumericValue(m_rowConfigFunction, 6);
            panelFunction.m_nGridW = m_tableConfig.GetNumericValue(m_rowConfigFunction, 7);
            panelFunction.m_nGridH = m_tableConfig.GetNumericValue(m_rowConfigFunction, 8);
            panelFunction.m_bActive = m_tableConfig.GetNumericValue(m_rowConfigFunction, 9) == 1;
            panelFunction.Refresh();
            
            // The five extra areas exist only for keyboard types 2 to 11; outside that range they
            // keep the designer's Visible = false.
            if (m_nKeyboardType >= 2 && m_nKeyboardType <= 11)
            {
                panelSubTotal.Visible = true;
                panelSubTotal.Left = m_tableConfig.GetNumericValue(m_rowConfigSubTotal, 3);
                panelSubTotal.Top = m_tableConfig.GetNumericValue(m_rowConfigSubTotal, 4);
                if (m_bFirstPresetLocationFlg)
                {
                    tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 5, out nAdjustLocationX, out nAdjustLocationY);
                }
                panelSubTotal.Left = m_tableConfig.GetNumericValue(m_rowConfigSubTotal, 3) - nAdjustLocationX;
                panelSubTotal.Top = m_tableConfig.GetNumericValue(m_rowConfigSubTotal, 4) - nAdjustLocationY;
                panelSubTotal.Width = m_tableConfig.GetNumericValue(m_rowConfigSubTotal, 5);
                panelSubTotal.Height = m_tableConfig.GetNumericValue(m_rowConfigSubTotal, 6);
                panelSubTotal.m_nGridW = m_tableConfig.GetNumericValue(m_rowConfigSubTotal, 7);
                panelSubTotal.m_nGridH = m_tableConfig.GetNumericValue(m_rowConfigSubTotal, 8);
                panelSubTotal.m_bActive = m_tableConfig.GetNumericValue(m_rowConfigSubTotal, 9) == 1;
                panelSubTotal.Refresh();

                panelOperator.Visible = true;
                panelOperator.Left = m_tableConfig.GetNumericValue(m_rowConfigOperator, 3);
                panelOperator.Top = m_tableConfig.GetNumericValue(m_rowConfigOperator, 4);
                if (m_bFirstPresetLocationFlg)
                {
                    tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 6, out nAdjustLocationX, out nAdjustLocationY);
                }
                panelOperator.Left = m_tableConfig.GetNumericValue(m_rowConfigOperator, 3) - nAdjustLocationX;
                panelOperator.Top = m_tableConfig.GetNumericValue(m_rowConfigOperator, 4) - nAdjustLocationY;
                panelOperator.Width = m_tableConfig.GetNumericValue(m_rowConfigOperator, 5);
                panelOperator.Height = m_tableConfig.GetNumericValue(m_rowConfigOperator, 6);
                panelOperator.m_nGridW = m_tableConfig.GetNumericValue(m_rowConfigOperator, 7);
                panelOperator.m_nGridH = m_tableConfig.GetNumericValue(m_rowConfigOperator, 8);
                panelOperator.m_bActive = m_tableConfig.GetNumericValue(m_rowConfigOperator, 9) == 1;
                panelOperator.Refresh();

                panelSelfService.Visible = true;
                panelSelfService.Left = m_tableConfig.GetNumericValue(m_rowConfigSelfService, 3);
                panelSelfService.Top = m_tableConfig.GetNumericValue(m_rowConfigSelfService, 4);
                if (m_bFirstPresetLocationFlg)
                {
                    tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 7, out nAdjustLocationX, out nAdjustLocationY);
                }
                panelSelfService.Left = m_tableConfig.GetNumericValue(m_rowConfigSelfService, 3) - nAdjustLocationX;
                panelSelfService.Top = m_tableConfig.GetNumericValue(m_rowConfigSelfService, 4) - nAdjustLocationY;
                panelSelfService.Width = m_tableConfig.GetNumericValue(m_rowConfigSelfService, 5);
                panelSelfService.Height = m_tableConfig.GetNumericValue(m_rowConfigSelfService, 6);
                panelSelfService.m_nGridW = m_tableConfig.GetNumericValue(m_rowConfigSelfService, 7);
                panelSelfService.m_nGridH = m_tableConfig.GetNumericValue(m_rowConfigSelfService, 8);
                panelSelfService.m_bActive = m_tableConfig.GetNumericValue(m_rowConfigSelfService, 9) == 1;
                panelSelfService.Refresh();

                panelSelfServicePlu.Visible = true;
                panelSelfServicePlu.Left = m_tableConfig.GetNumericValue(m_rowConfigSelfServicePlu, 3);
                panelSelfServicePlu.Top = m_tableConfig.GetNumericValue(m_rowConfigSelfServicePlu, 4);
                if (m_bFirstPresetLocationFlg)
                {
                    tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 8, out nAdjustLocationX, out nAdjustLocationY);
                }
                panelSelfServicePlu.Left = m_tableConfig.GetNumericValue(m_rowConfigSelfServicePlu, 3) - nAdjustLocationX;
                panelSelfServicePlu.Top = m_tableConfig.GetNumericValue(m_rowConfigSelfServicePlu, 4) - nAdjustLocationY;
                panelSelfServicePlu.Width = m_tableConfig.GetNumericValue(m_rowConfigSelfServicePlu, 5);
                panelSelfServicePlu.Height = m_tableConfig.GetNumericValue(m_rowConfigSelfServicePlu, 6);
                panelSelfServicePlu.m_nGridW = m_tableConfig.GetNumericValue(m_rowConfigSelfServicePlu, 7);
                panelSelfServicePlu.m_nGridH = m_tableConfig.GetNumericValue(m_rowConfigSelfServicePlu, 8);
                panelSelfServicePlu.m_bActive = m_tableConfig.GetNumericValue(m_rowConfigSelfServicePlu, 9) == 1;
                panelSelfServicePlu.Refresh();

                panelSelfServiceSearch.Visible = true;
                panelSelfServiceSearch.Left = m_tableConfig.GetNumericValue(m_rowConfigSelfServiceSearch, 3);
                panelSelfServiceSearch.Top = m_tableConfig.GetNumericValue(m_rowConfigSelfServiceSearch, 4);
                if (m_bFirstPresetLocationFlg)
                {
                    tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 10, out nAdjustLocationX, out nAdjustLocationY);
                }
                panelSelfServiceSearch.Left = m_tableConfig.GetNumericValue(m_rowConfigSelfServiceSearch, 3) - nAdjustLocationX;
                panelSelfServiceSearch.Top = m_tableConfig.GetNumericValue(m_rowConfigSelfServiceSearch, 4) - nAdjustLocationY;
                panelSelfServiceSearch.Width = m_tableConfig.GetNumericValue(m_rowConfigSelfServiceSearch, 5);
                panelSelfServiceSearch.Height = m_tableConfig.GetNumericValue(m_rowConfigSelfServiceSearch, 6);
                panelSelfServiceSearch.m_nGridW = m_tableConfig.GetNumericValue(m_rowConfigSelfServiceSearch, 7);
                panelSelfServiceSearch.m_nGridH = m_tableConfig.GetNumericValue(m_rowConfigSelfServiceSearch, 8);
                panelSelfServiceSearch.m_bActive = m_tableConfig.GetNumericValue(m_rowConfigSelfServiceSearch, 9) == 1;
                panelSelfServiceSearch.Refresh();
            }
        }

        /// <summary>
        /// Saves without checking m_bModified. Validation can refuse, which leaves the dialog open;
        /// otherwise setting DialogResult closes the modal form with OK.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (!CheckIsActiveFlag())
            {
                return;
            }
            SaveData();
            this.DialogResult = DialogResult.OK;
        }

        private void panelMain_Paint(object sender, PaintEventArgs e)
        {
        }

        private void panelRight_Paint(object sender, PaintEventArgs e)
        {
        }

        private void panelLower_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Draws inner grid lines in the control colour: horizontal ones every gridH and vertical
        /// ones every gridW, leaving out the outer edges. For a height of 65 with gridH 20, 65 / 20
        /// = 3, so lines are drawn at y = 20 and 40. Only the panel's width and height are used,
        /// and a zero grid size throws DivideByZeroException in the integer division.
        /// </summary>
        private void DrawPanelGrid(Panel panel, int gridW, int gridH, PaintEventArgs e)
        {
            Pen penDx = new Pen(SystemColors.Control);
            Rectangle rc = new Rectangle(panel.Left, panel.Top, panel.Width, panel.Height);
            int x = 0;
            int y = gridH;
            for (int i = 1; i < rc.Height / gridH; i++)
            {
                e.Graphics.DrawLine(penDx, x, y, rc.Width, y);
                y += gridH;
            }
            x = 0;
            y = gridW;
            // In this loop y carries the x coordinate of each vertical line and x stays at 0 as
            // the top.
            for (int i = 1; i < rc.Width / gridW; i++)
            {
                e.Graphics.DrawLine(penDx, y, x, y, rc.Height);
                y += gridW;
            }
            penDx.Dispose();
        }

        /// <summary>
        /// Fills the text boxes and the check box straight from a config row's columns 3 to 9, with
        /// no offset or scroll correction.
        /// </summary>
        private void ShowConfigData(DataRow row)
        {
            numTextBoxAreaPosX.NumValue = m_tableConfig.GetNumericValue(row, 3);
            numTextBoxAreaPosY.NumValue = m_tableConfig.GetNumericValue(row, 4);
            numTextBoxAreaWidth.NumValue = m_tableConfig.GetNumericValue(row, 5);
            numTextBoxAreaHeight.NumValue = m_tableConfig.GetNumericValue(row, 6);
            numTextBoxGridWidth.NumValue = m_tableConfig.GetNumericValue(row, 7);
            numTextBoxGridHeight.NumValue = m_tableConfig.GetNumericValue(row, 8);
            checkBoxActive.Checked = m_tableConfig.GetNumericValue(row, 9) == 0;
        }

        /// <summary>
        /// Shows the panel's geometry in stored coordinates, undoing both the scroll and the area
        /// offset. With AutoScrollPosition.X -30, Left 80 and offset 10, X shows 30 + 80 + 10 =
        /// 120.
        /// </summary>
        private void ShowConfigData(Net4PresetLocationPanel pnl)
        {
            int nAdjustLocationX = 0;
            int nAdjustLocationY = 0;
            Net4PresetLocationTable tableNet4PresetLocation = new Net4PresetLocationTable();
            // Maps the panel's Name to the area number that changePanelLocation expects.
            int index = tableNet4PresetLocation.changeIndexNet4PresetLocationPanel(pnl.Name);
            tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, index, out nAdjustLocationX, out nAdjustLocationY);

            // AutoScrollPosition is zero or negative when the area is scrolled, so its absolute
            // value added to Left gives the position in unscrolled panelArea coordinates.
            numTextBoxAreaPosX.NumValue = Math.Abs(panelArea.AutoScrollPosition.X) + pnl.Left + nAdjustLocationX;
            numTextBoxAreaPosY.NumValue = Math.Abs(panelArea.AutoScrollPosition.Y) + pnl.Top + nAdjustLocationY;
            numTextBoxAreaWidth.NumValue = pnl.Width;
            numTextBoxAreaHeight.NumValue = pnl.Height;
            numTextBoxGridWidth.NumValue = pnl.m_nGridW;
            numTextBoxGridHeight.NumValue = pnl.m_nGridH;
            // Checked is set after the numbers: if its value changes, CheckStateChanged runs
            // numTextBoxAreaPosX_Leave, which copies the text boxes filled above back onto the
            // selected panel and marks the form modified.
            checkBoxActive.Checked = pnl.m_bActive;
        }

        /// <summary>
        /// Paints a vertical sky-blue to light-green gradient over the area's full client size, in
        /// place of the LightSteelBlue back colour set in the designer.
        /// </summary>
        private void panelArea_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Drawing2D.LinearGradientBrush br = new System.Drawing.Drawing2D.LinearGradientBrush(
                    new Rectangle(0, 0, panelArea.Width, panelArea.Height), Color.SkyBlue, Color.LightGreen,
                    System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(br, 0, 0, panelArea.Width, panelArea.Height);
        }

        /// <summary>
        /// Every selection change, whether from the user, a panel click or RefreshCombobox, goes
        /// through CheckPanel.
        /// </summary>
        private void comboBoxLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckPanel();
        }

        /// <summary>
        /// Makes the combo selection current: every border is cleared, then the selected panel is
        /// raised, outlined, marked focused and copied into the text boxes. An index of -1 or
        /// anything above 8 leaves all panels unbordered and the text boxes unchanged.
        /// </summary>
        private void CheckPanel()
        {
            // m_nSelectPnl is updated before ShowConfigData, so a CheckStateChanged it raises
            // applies to the newly selected panel.
            m_nSelectPnl = comboBoxLocation.SelectedIndex;

            panelMain.BorderStyle = BorderStyle.None;
            panelRight.BorderStyle = BorderStyle.None;
            panelLower.BorderStyle = BorderStyle.None;
            panelFunction.BorderStyle = BorderStyle.None;
            panelSubTotal.BorderStyle = BorderStyle.None;
            panelOperator.BorderStyle = BorderStyle.None;
            panelSelfService.BorderStyle = BorderStyle.None;
            panelSelfServicePlu.BorderStyle = BorderStyle.None;
            panelSelfServiceSearch.BorderStyle = BorderStyle.None;
            switch (m_nSelectPnl)
            {
                case 0:
                    panelMain.BringToFront();
                    panelMain.BorderStyle = BorderStyle.FixedSingle;
                    RefreshLocationPanel();
                    ShowConfigData(panelMain);
                    break;
                case 1:
                    panelRight.BringToFront();
                    panelRight.BorderStyle = BorderStyle.FixedSingle;
                    RefreshLocationPanel();
                    ShowConfigData(panelRight);
                    break;
                case 2:
                    panelLower.BringToFront();
                    panelLower.BorderStyle = BorderStyle.FixedSingle;
                    RefreshLocationPanel();
                    ShowConfigData(panelLower);
                    break;
                case 3:
                    panelFunction.BringToFront();
                    panelFunction.BorderStyle = BorderStyle.FixedSingle;
                    RefreshLocationPanel();
                    ShowConfigData(panelFunction);
                    break;
                case 4:
                    panelSubTotal.BringToFront();
                    panelSubTotal.BorderStyle = BorderStyle.FixedSingle;
                    RefreshLocationPanel();
                    ShowConfigData(panelSubTotal);
                    break;
                case 5:
                    panelOperator.BringToFront();
                    panelOperator.BorderStyle = BorderStyle.FixedSingle;
                    RefreshLocationPanel();
                    ShowConfigData(panelOperator);
                    break;
                case 6:
                    panelSelfService.BringToFront();
                    panelSelfService.BorderStyle = BorderStyle.FixedSingle;
                    RefreshLocationPanel();
                    ShowConfigData(panelSelfService);
                    break;
                case 7:
                    panelSelfServicePlu.BringToFront();
                    panelSelfServicePlu.BorderStyle = BorderStyle.FixedSingle;
                    RefreshLocationPanel();
                    ShowConfigData(panelSelfServicePlu);
                    break;
                case 8:
                    panelSelfServiceSearch.BringToFront();
                    panelSelfServiceSearch.BorderStyle = BorderStyle.FixedSingle;
                    RefreshLocationPanel();
                    ShowConfigData(panelSelfServiceSearch);
                    break;
            }
            // Repaints the container so the border changes and the new z-order show.
            panelArea.Refresh();
        }

        /// <summary>
        /// The panel click handlers only set the combo index; all selection work is done by
        /// CheckPanel through SelectedIndexChanged.
        /// </summary>
        private void panelMain_Click(object sender, EventArgs e)
        {
            this.comboBoxLocation.SelectedIndex = 0;
        }

        private void panelRight_Click(object sender, EventArgs e)
        {
            this.comboBoxLocation.SelectedIndex = 1;
        }

        private void panelLower_Click(object sender, EventArgs e)
        {
            this.comboBoxLocation.SelectedIndex = 2;
        }

        private void panelFunction_Click(object sender, EventArgs e)
        {
            this.comboBoxLocation.SelectedIndex = 3;
        }

        private void panelSubTotal_Click(object sender, EventArgs e)
        {
            this.comboBoxLocation.SelectedIndex = 4;
        }

        private void panelOperator_Click(object sender, EventArgs e)
        {
            this.comboBoxLocation.SelectedIndex = 5;
        }

        private void panelSelfService_Click(object sender, EventArgs e)
        {
            this.comboBoxLocation.SelectedIndex = 6;
        }

        /// <summary>
        /// Shared Move handler for all nine panels: it keeps the text-box position in step while
        /// the selected panel is dragged, converting back to stored coordinates as ShowConfigData
        /// does.
        /// </summary>
        private void panelMain_Move(object sender, EventArgs e)
        {
            // Moves caused by RefreshSinglePanel are ignored, so its own text-box values are not
            // overwritten halfway through.
            if (m_bFirst)
            {
                return;
            }
            int nAdjustLocationX = 0;
            int nAdjustLocationY = 0;
            Net4PresetLocationTable tableNet4PresetLocation = new Net4PresetLocationTable();
            int index = tableNet4PresetLocation.changeIndexNet4PresetLocationPanel(((Control)sender).Name);
            tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, index, out nAdjustLocationX, out nAdjustLocationY);
            // Moves of panels other than the selected one change nothing; the selected one is
            // found by comparing the area number minus one with the combo index.
            if (this.comboBoxLocation.SelectedIndex != index - 1)
            {
                return;
            }
            numTextBoxAreaPosX.NumValue = Math.Abs(panelArea.AutoScrollPosition.X) + ((Net4PresetLocationPanel)sender).Location.X + nAdjustLocationX;
            numTextBoxAreaPosY.NumValue = Math.Abs(panelArea.AutoScrollPosition.Y) + ((Net4PresetLocationPanel)sender).Location.Y + nAdjustLocationY;
            // Any handled move marks the form dirty so closing will prompt.
            m_bModified = true;
        }

        /// <summary>
        /// Close path: validation runs first and, if it refuses, the dialog stays open. Otherwise
        /// the user is asked to save only when something is marked modified; Yes saves and returns
        /// OK, No returns Cancel without writing.
        /// </summary>
        private void DoSaveChange()
        {
            if (!CheckIsActiveFlag())
            {
                return;
            }
            if (m_bModified)
            {
                if (MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    SaveData();
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                // Nothing marked modified, so the form closes as Cancel and the rows are left
                // untouched.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Converts every shown panel back to stored coordinates, then writes each area whose
        /// values differ from its row. It moves the panels themselves by their offsets, so it is
        /// meant to run only just before the form closes.
        /// </summary>
        private void SaveData()
        {
            int nAdjustLocationX = 0;
            int nAdjustLocationY = 0;
            Net4PresetLocationTable tableNet4PresetLocation = new Net4PresetLocationTable();
            // Scrolling back to the origin makes each panel's Left and Top unscrolled coordinates,
            // so only the area offset remains to be added.
            panelArea.AutoScrollPosition = new Point(0, 0);
                // Adding each area's offset reverses the subtraction done in ShowAreaPanel, e.g.
                // Left 110 plus offset 10 stores 120 again.
                tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 1, out nAdjustLocationX, out nAdjustLocationY);
                panelMain.Left = panelMain.Left + nAdjustLocationX;
                panelMain.Top = panelMain.Top + nAdjustLocationY;
                tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 2, out nAdjustLocationX, out nAdjustLocationY);
                panelRight.Left = panelRight.Left + nAdjustLocationX;
                panelRight.Top = panelRight.Top + nAdjustLocationY;
                tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 3, out nAdjustLocationX, out nAdjustLocationY);
                panelLower.Left = panelLower.Left + nAdjustLocationX;
                panelLower.Top = panelLower.Top + nAdjustLocationY;
                tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 4, out nAdjustLocationX, out nAdjustLocationY);
                panelFunction.Left = panelFunction.Left + nAdjustLocationX;
                panelFunction.Top = panelFunction.Top + nAdjustLocationY;
            if (m_nKeyboardType >= 2 && m_nKeyboardType <= 11)
            {
                    tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 5, out nAdjustLocationX, out nAdjustLocationY);
                    panelSubTotal.Left = panelSubTotal.Left + nAdjustLocationX;
                    panelSubTotal.Top = panelSubTotal.Top + nAdjustLocationY;

                    tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 6, out nAdjustLocationX, out nAdjustLocationY);
                    panelOperator.Left = panelOperator.Left + nAdjustLocationX;
                    panelOperator.Top = panelOperator.Top + nAdjustLocationY;
                    tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 7, out nAdjustLocationX, out nAdjustLocationY);
                    panelSelfService.Left = panelSelfService.Left + nAdjustLocationX;
                    panelSelfService.Top = panelSelfService.Top + nAdjustLocationY;
                    tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 8, out nAdjustLocationX, out nAdjustLocationY);
                    panelSelfServicePlu.Left = panelSelfServicePlu.Left + nAdjustLocationX;
                    panelSelfServicePlu.Top = panelSelfServicePlu.Top + nAdjustLocationY;
                    tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, 10, out nAdjustLocationX, out nAdjustLocationY);
                    panelSelfServiceSearch.Left = panelSelfServiceSearch.Left + nAdjustLocationX;
                    panelSelfServiceSearch.Top = panelSelfServiceSearch.Top + nAdjustLocationY;
            }

                // A row is rewritten only when at least one of its seven values differs, and then
                // all seven columns are written together.
                if (IsChangedData(panelMain, m_rowConfigMain))
                {
                    m_tableConfig.SetValue(m_rowConfigMain, 3, panelMain.Left);
                    m_tableConfig.SetValue(m_rowConfigMain, 4, panelMain.Top);
                    m_tableConfig.SetValue(m_rowConfigMain, 5, panelMain.Width);
                    m_tableConfig.SetValue(m_rowConfigMain, 6, panelMain.Height);
                    m_tableConfig.SetValue(m_rowConfigMain, 7, panelMain.m_nGridW);
                    m_tableConfig.SetValue(m_rowConfigMain, 8, panelMain.m_nGridH);
                    // The active flag is written as the panel's bool, while it is read back with
                    // the rule that the stored value equals 1.
                    m_tableConfig.SetValue(m_rowConfigMain, 9, panelMain.m_bActive);
                }
                if (IsChangedData(panelRight, m_rowConfigRight))
                {
                    m_tableConfig.SetValue(m_rowConfigRight, 3, panelRight.Left);
                    m_tableConfig.SetValue(m_rowConfigRight, 4, panelRight.Top);
                    m_tableConfig.SetValue(m_rowConfigRight, 5, panelRight.Width);
                    m_tableConfig.SetValue(m_rowConfigRight, 6, panelRight.Height);
                    m_tableConfig.SetValue(m_rowConfigRight, 7, panelRight.m_nGridW);
                    m_tableConfig.SetValue(m_rowConfigRight, 8, panelRight.m_nGridH);
                    m_tableConfig.SetValue(m_rowConfigRight, 9, panelRight.m_bActive);
                }
                if (IsChangedData(panelLower, m_rowConfigLower))
                {
                    m_tableConfig.SetValue(m_rowConfigLower, 3, panelLower.Left);
                    m_tableConfig.SetValue(m_rowConfigLower, 4, panelLower.Top);
                    m_tableConfig.SetValue(m_rowConfigLower, 5, panelLower.Width);
                    m_tableConfig.SetValue(m_rowConfigLower, 6, panelLower.Height);
                    m_tableConfig.SetValue(m_rowConfigLower, 7, panelLower.m_nGridW);
                    m_tableConfig.SetValue(m_rowConfigLower, 8, panelLower.m_nGridH);
                    m_tableConfig.SetValue(m_rowConfigLower, 9, panelLower.m_bActive);
                }
                if (IsChangedData(panelFunction, m_rowConfigFunction))
                {
                    m_tableConfig.SetValue(m_rowConfigFunction, 3, panelFunction.Left);
                    m_tableConfig.SetValue(m_rowConfigFunction, 4, panelFunction.Top);
                    m_tableConfig.SetValue(m_rowConfigFunction, 5, panelFunction.Width);
                    m_tableConfig.SetValue(m_rowConfigFunction, 6, panelFunction.Height);
                    m_tableConfig.SetValue(m_rowConfigFunction, 7, panelFunction.m_nGridW);
                    m_tableConfig.SetValue(m_rowConfigFunction, 8, panelFunction.m_nGridH);
                    m_tableConfig.SetValue(m_rowConfigFunction, 9, panelFunction.m_bActive);
                }
            // The extra rows are written only for keyboard types 2 to 11, matching the panels that
            // ShowAreaPanel set up.
            if (m_nKeyboardType >= 2 && m_nKeyboardType <= 11)
            {
                    if (IsChangedData(panelSubTotal, m_rowConfigSubTotal))
                    {
                        m_tableConfig.SetValue(m_rowConfigSubTotal, 3, panelSubTotal.Left);
                        m_tableConfig.SetValue(m_rowConfigSubTotal, 4, panelSubTotal.Top);
                        m_tableConfig.SetValue(m_rowConfigSubTotal, 5, panelSubTotal.Width);
                        m_tableConfig.SetValue(m_rowConfigSubTotal, 6, panelSubTotal.Height);
                        m_tableConfig.SetValue(m_rowConfigSubTotal, 7, panelSubTotal.m_nGridW);
                        m_tableConfig.SetValue(m_rowConfigSubTotal, 8, panelSubTotal.m_nGridH);
                        m_tableConfig.SetValue(m_rowConfigSubTotal, 9, panelSubTotal.m_bActive);
                    }

                    if (IsChangedData(panelOperator, m_rowConfigOperator))
                    {
                        m_tableConfig.SetValue(m_rowConfigOperator, 3, panelOperator.Left);
                        m_tableConfig.SetValue(m_rowConfigOperator, 4, panelOperator.Top);
                        m_tableConfig.SetValue(m_rowConfigOperator, 5, panelOperator.Width);
                        m_tableConfig.SetValue(m_rowConfigOperator, 6, panelOperator.Height);
                        m_tableConfig.SetValue(m_rowConfigOperator, 7, panelOperator.m_nGridW);
                        m_tableConfig.SetValue(m_rowConfigOperator, 8, panelOperator.m_nGridH);
                        m_tableConfig.SetValue(m_rowConfigOperator, 9, panelOperator.m_bActive);
                    }
                    if (IsChangedData(panelSelfService, m_rowConfigSelfService))
                    {
                        m_tableConfig.SetValue(m_rowConfigSelfService, 3, panelSelfService.Left);
                        m_tableConfig.SetValue(m_rowConfigSelfService, 4, panelSelfService.Top);
                        m_tableConfig.SetValue(m_rowConfigSelfService, 5, panelSelfService.Width);
                        m_tableConfig.SetValue(m_rowConfigSelfService, 6, panelSelfService.Height);
                        m_tableConfig.SetValue(m_rowConfigSelfService, 7, panelSelfService.m_nGridW);
                        m_tableConfig.SetValue(m_rowConfigSelfService, 8, panelSelfService.m_nGridH);
                        m_tableConfig.SetValue(m_rowConfigSelfService, 9, panelSelfService.m_bActive);
                    }
                    if (IsChangedData(panelSelfServicePlu, m_rowConfigSelfServicePlu))
                    {
                        m_tableConfig.SetValue(m_rowConfigSelfServicePlu, 3, panelSelfServicePlu.Left);
                        m_tableConfig.SetValue(m_rowConfigSelfServicePlu, 4, panelSelfServicePlu.Top);
                        m_tableConfig.SetValue(m_rowConfigSelfServicePlu, 5, panelSelfServicePlu.Width);
                        m_tableConfig.SetValue(m_rowConfigSelfServicePlu, 6, panelSelfServicePlu.Height);
                        m_tableConfig.SetValue(m_rowConfigSelfServicePlu, 7, panelSelfServicePlu.m_nGridW);
                        m_tableConfig.SetValue(m_rowConfigSelfServicePlu, 8, panelSelfServicePlu.m_nGridH);
                        m_tableConfig.SetValue(m_rowConfigSelfServicePlu, 9, panelSelfServicePlu.m_bActive);
                    }
                    if (IsChangedData(panelSelfServiceSearch, m_rowConfigSelfServiceSearch))
                    {
                        m_tableConfig.SetValue(m_rowConfigSelfServiceSearch, 3, panelSelfServiceSearch.Left);
                        m_tableConfig.SetValue(m_rowConfigSelfServiceSearch, 4, panelSelfServiceSearch.Top);
                        m_tableConfig.SetValue(m_rowConfigSelfServiceSearch, 5, panelSelfServiceSearch.Width);
                        m_tableConfig.SetValue(m_rowConfigSelfServiceSearch, 6, panelSelfServiceSearch.Height);
                        m_tableConfig.SetValue(m_rowConfigSelfServiceSearch, 7, panelSelfServiceSearch.m_nGridW);
                        m_tableConfig.SetValue(m_rowConfigSelfServiceSearch, 8, panelSelfServiceSearch.m_nGridH);
                        m_tableConfig.SetValue(m_rowConfigSelfServiceSearch, 9, panelSelfServiceSearch.m_bActive);
                    }
            }
        }

        /// <summary>
        /// Shared handler for the Leave event of all six geometry text boxes and for the Active
        /// check box's CheckStateChanged: it applies the current text-box values to the selected
        /// panel. A check-box change marks the form modified; a text-box change flags a key redraw
        /// instead.
        /// </summary>
        private void numTextBoxAreaPosX_Leave(object sender, EventArgs e)
        {
            // A zero grid width or height is never applied; the handler returns before touching
            // any panel or flag.
            if (numTextBoxGridHeight.NumValue == 0 || numTextBoxGridWidth.NumValue == 0)
            {
                return;
            }

            // With no valid selection, no panel is changed, but the flag below is still set.
            switch (m_nSelectPnl)
            {
                case 0:
                    RefreshSinglePanel(panelMain);
                    break;
                case 1:
                    RefreshSinglePanel(panelRight);
                    break;
                case 2:
                    RefreshSinglePanel(panelLower);
                    break;
                case 3:
                    RefreshSinglePanel(panelFunction);
                    break;
                case 4:
                    RefreshSinglePanel(panelSubTotal);
                    break;
                case 5:
                    RefreshSinglePanel(panelOperator);
                    break;
                case 6:
                    RefreshSinglePanel(panelSelfService);
                    break;
                case 7:
                    RefreshSinglePanel(panelSelfServicePlu);
                    break;
                case 8:
                    RefreshSinglePanel(panelSelfServiceSearch);
                    break;
            }
            if (sender is CheckBox)
            {
                m_bModified = true;
            }
            else
            {
                m_bReDrawKey = true;
            }
        }
        
        /// <summary>
        /// Applies the text boxes to one panel, subtracting the area offset and re-adding the
        /// scroll offset. With scroll -30, X 120 and offset 10, Left becomes -30 + 120 - 10 = 80,
        /// and ShowConfigData reads that back as 120.
        /// </summary>
        private void RefreshSinglePanel(Net4PresetLocationPanel pnl)
        {
            // The old grid sizes are kept so a grid-only change, which raises neither Move nor
            // SizeChanged, can still mark the form modified.
            int gridW = pnl.m_nGridW;
            int gridH = pnl.m_nGridH;
            // Suppresses panelMain_Move while Left and Top are set; it is cleared at the end, so
            // an exception in between would leave later moves ignored.
            m_bFirst = true;
            int nAdjustLocationX = 0;
            int nAdjustLocationY = 0;
            Net4PresetLocationTable tableNet4PresetLocation = new Net4PresetLocationTable();
            int index = tableNet4PresetLocation.changeIndexNet4PresetLocationPanel(pnl.Name);
            tableNet4PresetLocation.changePanelLocation(m_nKeyboardType, index, out nAdjustLocationX, out nAdjustLocationY);
            pnl.Left = panelArea.AutoScrollPosition.X + numTextBoxAreaPosX.NumValue - nAdjustLocationX;
            pnl.Top = panelArea.AutoScrollPosition.Y + numTextBoxAreaPosY.NumValue - nAdjustLocationY;
            // A changed width or height raises SizeChanged, which marks the form modified and
            // flags a redraw.
            pnl.Width = numTextBoxAreaWidth.NumValue;
            pnl.Height = numTextBoxAreaHeight.NumValue;
            pnl.m_nGridW = numTextBoxGridWidth.NumValue;
            pnl.m_nGridH = numTextBoxGridHeight.NumValue;
            pnl.m_bActive = checkBoxActive.Checked;
            pnl.Refresh();
            if (gridW != pnl.m_nGridW || gridH != pnl.m_nGridH)
            {
                m_bModified = true;
            }
            m_bFirst = false;
        }

        /// <summary>
        /// Close takes the same path as the prompt-on-exit logic in DoSaveChange.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            DoSaveChange();
        }

        /// <summary>
        /// Shared SizeChanged handler for all nine panels; any resize counts as both a data change
        /// and a reason to redraw keys.
        /// </summary>
        private void panelMain_SizeChanged(object sender, EventArgs e)
        {
            m_bModified = true;
            m_bReDrawKey = true;
        }

        private void panelSelfServicePlu_Click(object sender, EventArgs e)
        {
            this.comboBoxLocation.SelectedIndex = 7;
        }

        /// <summary>
        /// Shared MouseUp handler: after a drag it pulls the panel's top back to the Y text box's
        /// maximum if it went below. Keyboard type 4 uses a limit 46 pixels smaller, e.g. 798 - 46
        /// = 752 with the designer maximum.
        /// </summary>
        private void panelMain_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_nKeyboardType == 4)
            {
                if (((Net4PresetLocationPanel)sender).Location.Y > numTextBoxAreaPosY.MaximumValue - 46)
                {
                    ((Net4PresetLocationPanel)sender).Top = numTextBoxAreaPosY.MaximumValue - 46;
                }
            }
            else
            {
                if (((Net4PresetLocationPanel)sender).Location.Y > numTextBoxAreaPosY.MaximumValue)
                {
                    ((Net4PresetLocationPanel)sender).Top = numTextBoxAreaPosY.MaximumValue;
                }            
            }
        }

        /// <summary>
        /// Has two jobs: it sets m_bModified when any shown panel's active flag differs from its
        /// row, and it refuses, with a message, when every area in scope is inactive and the check
        /// box is unchecked. It returns true only when saving may go ahead.
        /// </summary>
        private bool CheckIsActiveFlag()
        {
            // Each comparison reads as (stored value == 1) != panel flag, so it is true only when
            // the two disagree.
            if (m_tableConfig.GetNumericValue(m_rowConfigMain, 9) == 1 != panelMain.m_bActive ||
                m_tableConfig.GetNumericValue(m_rowConfigRight, 9) == 1 != panelRight.m_bActive ||
                m_tableConfig.GetNumericValue(m_rowConfigLower, 9) == 1 != panelLower.m_bActive ||
                m_tableConfig.GetNumericValue(m_rowConfigFunction, 9) == 1 != panelFunction.m_bActive)
            {
                m_bModified = true;
            }
            if (m_nKeyboardType >= 2 && m_nKeyboardType <= 11)
            {
                if (m_tableConfig.GetNumericValue(m_rowConfigSubTotal, 9) == 1 != panelSubTotal.m_bActive ||
                    m_tableConfig.GetNumericValue(m_rowConfigOperator, 9) == 1 != panelOperator.m_bActive ||
                    m_tableConfig.GetNumericValue(m_rowConfigSelfService, 9) == 1 != panelSelfService.m_bActive ||
                    m_tableConfig.GetNumericValue(m_rowConfigSelfServicePlu, 9) == 1 != panelSelfServicePlu.m_bActive ||
                    m_tableConfig.GetNumericValue(m_rowConfigSelfServiceSearch, 9) == 1 != panelSelfServiceSearch.m_bActive)
                {
                    m_bModified = true;
                }
            }

            // Keyboard type 1 checks only the four base areas. Every other type, including those
            // outside 2 to 11, also checks the five extra panels' flags.
            if (m_nKeyboardType == 1)
            {
                if (!checkBoxActive.Checked && !panelMain.m_bActive && !panelRight.m_bActive && !panelLower.m_bActive && !panelFunction.m_bActive)
                {
                    MessageBox.Show(ResourceManage.GetString("MsgNotAllLocationInactive"), SlpApp.theApp.sSoftName);
                    return false;
                }
            }
            else
            {
                if (!checkBoxActive.Checked && !panelMain.m_bActive && !panelRight.m_bActive && !panelLower.m_bActive && !panelFunction.m_bActive &&
                      !panelSubTotal.m_bActive && !panelOperator.m_bActive && !panelSelfService.m_bActive && !panelSelfServicePlu.m_bActive && !panelSelfServiceSearch.m_bActive)
                {
                    MessageBox.Show(ResourceManage.GetString("MsgNotAllLocationInactive"), SlpApp.theApp.sSoftName);
                    return false;
                }
            }
            // Reaching here means at least one area, or the check box, is active.
            return true;
        }

        /// <summary>
        /// Compares a panel with its row in stored units, so callers must first remove scroll and
        /// offsets as SaveData does. It returns true at the first of the seven values that differs.
        /// </summary>
        private bool IsChangedData(Net4PresetLocationPanel panel, DataRow rowConfig)
        {
            if (panel.Left != m_tableConfig.GetNumericValue(rowConfig, 3))
            {
                return true;
            }
            if (panel.Top != m_tableConfig.GetNumericValue(rowConfig, 4))
            {
                return true;
            }
            if (panel.Width != m_tableConfig.GetNumericValue(rowConfig, 5))
            {
                return true;
            }
            if (panel.Height != m_tableConfig.GetNumericValue(rowConfig, 6))
            {
                return true;
            }
            if (panel.m_nGridW != m_tableConfig.GetNumericValue(rowConfig, 7))
            {
                return true;
            }
            if (panel.m_nGridH != m_tableConfig.GetNumericValue(rowConfig, 8))
            {
                return true;
            }
            // The stored flag is active only when it equals 1, the same rule used when loading.
            if (panel.m_bActive != (m_tableConfig.GetNumericValue(rowConfig, 9) == 1))
            {
                return true;
            }
            return false;
        }
        private void panelSelfServiceSearch_Click(object sender, EventArgs e)
        {
            this.comboBoxLocation.SelectedIndex = 8;
        }

        /// <summary>
        /// Centres the form on the primary screen's working area once it is first shown, using
        /// integer halves of the free space.
        /// </summary>
        private void Net4PresetLocation_Shown(object sender, EventArgs e)
        {
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(
                    (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2,
                    (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);
        }
    }
}
