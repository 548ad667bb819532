/*
 * Draws one preset key from the row m_DataRow of m_table. Every paint reloads the key's colours,
 * shape, title height, description and icon from that row. The key is filled as a rectangle or a
 * rounded rectangle, and the control's Region is clipped to that outline. The panel is split into
 * a title band of m_nTitleHeight pixels and a sub band below it, and the description and optional
 * image are drawn into those bands through a buffered Graphics. Owners set the public fields
 * directly; m_nWidth and m_nHeight give the size in dot units.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Accessory;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	public class Net4PresetKeyPanel : Panel
	{
        public bool 
            m_bIsFirstFlag = true;
        /// <summary>
        /// Values 4 to 11 add a gray frame to shapes 3 and 4 in OnPaint.
        /// </summary>
        public int 
            m_nKeyboardType = 2;
        public long 
            m_nKeyId = 1;
        public int
            m_nKeyShape = 1;
        /// <summary>
        /// Dot sizes in pixels. They divide the size in m_nWidth/m_nHeight and scale TitleIndex
        /// into m_nTitleHeight, so zero would make those throw.
        /// </summary>
        public int 
            m_nDotWidth = 3;
        public int 
            m_nDotHeight = 3;
        public string 
            m_sTypeName = "";
        public bool 
            m_bResize;

        public DataRow 
            m_DataRow;
        public int 
            m_nParentPanel;
        public int 
            m_nGroupNo;
        public int 
            m_nPageNo;
        public int 
            m_nKeyNo;
        public int 
            m_nKeyType;
        public int 
            m_nDotTitle;
        /// <summary>
        /// Colours as ARGB integers parsed from hexadecimal strings in RefreshData.
        /// </summary>
        public int 
            m_nBackColor;
        public int 
            m_nTextColor;
        public int 
            m_nSubBackColor;
        public int 
            m_nSubTextColor;
        /// <summary>
        /// Title band height in pixels, derived from TitleIndex times m_nDotHeight and capped at
        /// the panel height when painting.
        /// </summary>
        public int 
            m_nTitleHeight;
        /// <summary>
        /// 1 draws only the description in the title band, with no image or 3D border. Any other
        /// value also draws the image and the border.
        /// </summary>
        public int
            m_nDescType;
        public SlpClient
            m_SlpClient;
        /// <summary>
        /// Image rows read by RefreshData: column 0 is the icon id, column 2 the type, column 3 the
        /// file extension and column 4 the image bytes.
        /// </summary>
        public ArrayList
            m_aImgList;

        private Color
            _backColor = SystemColors.GrayText;
        private Color 
            _textColor = Color.Black;
        private Color
            _subbackColor = SystemColors.GrayText;
        private Color 
            _subtextColor = Color.Black;
        private Brush 
            _brush;
        private Brush 
            _brushtext;
        private Brush
            _subbrush;
        private Brush
            _subbrushtext;
        /// <summary>
        /// Icon image. RefreshData loads it only while it is null, so it is decoded once per panel.
        /// </summary>
        public Image 
            m_img;
        private string
            _Desc = "";
        public SlpDbTable 
            m_table;

        /// <summary>
        /// Text actually drawn. It starts as the description and may be replaced by a number for
        /// table 541.
        /// </summary>
        private string 
            sDescWithoutFont = "";
        private string 
            m_sKeyData = "";
        private System.Drawing.Drawing2D.GraphicsPath 
            allpath = new System.Drawing.Drawing2D.GraphicsPath();

		public Net4PresetKeyPanel()
		{
			this.Tag = "exception";
            // Owner-drawn with double buffering and repainting on resize, so OnPaint controls all
            // pixels and the shape follows the size.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

        /// <summary>
        /// Truncates, so a width of 95 with a dot width of 3 gives 31.
        /// </summary>
        public int m_nWidth
        {
            get
            {
                return (this.Width/m_nDotWidth);
            }
        }

        public int m_nHeight
        {
            get
            {
                return (this.Height / m_nDotHeight); ;
            }
        }

        /// <summary>
        /// Builds the four brushes from the colour fields. Color.FromArgb takes alpha from the top
        /// byte, so "FF0000FF" parses to an opaque blue. If anything throws, _brush is cleared and
        /// OnPaint draws only the background.
        /// </summary>
        private void GetColor()
        {
            try
            {
                _backColor = Color.FromArgb(m_nBackColor);
                _textColor = Color.FromArgb(m_nTextColor);
                _subbackColor = Color.FromArgb(m_nSubBackColor);
                _subtextColor = Color.FromArgb(m_nSubTextColor);
                _brush = new SolidBrush(_backColor);
                _brushtext = new SolidBrush(_textColor);
                _subbrush = new SolidBrush(_subbackColor);
                _subbrushtext = new SolidBrush(_subtextColor);
            }
            catch
            {
                _brush = null;
            }
        }

        /// <summary>
        /// Copies the row's values into the fields. Any exception is swallowed, and the fields keep
        /// whatever they held before.
        /// </summary>
        private void RefreshData()
        {
            if (m_DataRow != null)
            {
                try
                {
                    m_nBackColor = Convert.ToInt32(m_table.GetStringValue(m_DataRow, (int)DB_NET2_PRESET.BackgroundColor), 16);
                    m_nTextColor = Convert.ToInt32(m_table.GetStringValue(m_DataRow, (int)DB_NET2_PRESET.TextColor), 16);
                    m_nSubBackColor = Convert.ToInt32(m_table.GetStringValue(m_DataRow, (int)DB_NET2_PRESET.SubBackgroundColor), 16);
                    m_nSubTextColor =  Convert.ToInt32(m_table.GetStringValue(m_DataRow, (int)DB_NET2_PRESET.SubTextColor), 16);
                    m_nKeyType = m_table.GetNumericValue(m_DataRow, (int)DB_NET2_PRESET.KeyMode);
                    m_nKeyShape = m_table.GetNumericValue(m_DataRow, (int)DB_NET2_PRESET.Shape);
                    m_nTitleHeight = m_table.GetNumericValue(m_DataRow, (int)DB_NET2_PRESET.TitleIndex) * this.m_nDotHeight;
                    m_sKeyData = m_table.GetNumericValue(m_DataRow, (int)DB_NET2_PRESET.DataId).ToString();
                    _Desc = m_table.GetStringValue(m_DataRow, (int)DB_NET2_PRESET.DescText);
                    sDescWithoutFont = _Desc;

                    int nIconID = m_table.GetNumericValue(m_DataRow, (int)DB_NET2_PRESET.IconId);
                    if (nIconID > 0 && m_img == null)
                    {
                        string sExt = "";
                        byte[] aDat = null;
                        // In every branch, the first row whose column 0 equals the icon id
                        // supplies the extension and the bytes.
                        foreach(DataRow cRow in m_aImgList)
                        {
                            int nIconType = m_table.GetNumericValue(cRow, 2);
                            if (nIconType == 3)
                            {
                                if((int)cRow[0] != nIconID) continue;
                                sExt = cRow[3].ToString();
                                aDat = (byte[])cRow[4];
                                break;
                            }
                            else if (nIconType >= 4 && nIconType <= 11)
                            {
                                if((int)cRow[0] != nIconID) continue;
                                sExt = cRow[3].ToString();
                                aDat = (byte[])cRow[4];
                                break;
                            }
                            else if ((int)cRow[0] == nIconID)
                            {
                                sExt = cRow[3].ToString();
                                aDat = (byte[])cRow[4];
                                break;
                            }
                        }

                        // The image is decoded only if a file named after the id and extension,
                        // such as "12.png", exists in one of the three image stores checked here.
                        string FName = nIconID.ToString() + "." + sExt;
                        if (ClientUtils.ExistsNet4ImageFile(FName))
                        {
                            if (sExt.ToUpper() == "MP4")
                            {
                                m_img = SlpUtils.GetImageFromBytes(aDat);
                            } 
                            else
                            {
                                m_img = SlpUtils.GetImageFromBytes(aDat);
                            }
                        }
                        if (ClientUtils.ExistsUni8ImageFile(FName))
                        {
                            m_img = SlpUtils.GetImageFromBytes(aDat);
                        }
                        if (ClientUtils.ExistsUni10ImageFile(FName))
                        {
                            m_img = SlpUtils.GetImageFromBytes(aDat);
                        }
                    }
                }
                catch
                {
                }

            }
        }

        /// <summary>
        /// A missing or deleted row leaves just the base paint. Otherwise the row is re-read on
        /// each paint, so table edits show on the next repaint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint (e);
            if (m_DataRow == null || m_DataRow.RowState == DataRowState.Deleted)
            {
                return;
            }

            Rectangle rectPaint = e.ClipRectangle;

            // ********************************************
            // The following code uses Allocate and Render to create the
            // buffer and paint to the screen.
            // ********************************************

            // Get the graphics context that we will be doublebuffering to.
            BufferedGraphicsContext bufferContext;
            BufferedGraphics bufferGraphics;
            Graphics g;

            // Gets a reference to the current BufferedGraphicsContext
            bufferContext = BufferedGraphicsManager.Current;

            // The buffer covers only the clip rectangle, and Render later copies it onto the
            // screen Graphics.
            bufferGraphics = bufferContext.Allocate(e.Graphics, e.ClipRectangle);
            g = bufferGraphics.Graphics;
            g.Clear(BackColor);

            if (m_DataRow != null)
            {
                RefreshData();
            }
            GetColor();

            if (_brush != null && _brushtext != null)
            {
                System.Drawing.Drawing2D.GraphicsPath graphicspath = new System.Drawing.Drawing2D.GraphicsPath();

                // Shapes 2 and 4 get rounded corners made of 20-pixel arcs. All other shapes are a
                // plain rectangle. Either outline also becomes the control's Region, so clicks
                // outside it miss the control.
                if (m_nKeyShape == 2 || m_nKeyShape == 4)
                {
                    graphicspath.StartFigure();
                    graphicspath.AddArc(0, 0, 20, 20, 180, 90);
                    graphicspath.AddLine(10, 0, this.Width - 10, 0);
                    graphicspath.AddArc(this.Width - 20, 0, 20, 15, 270, 90);
                    graphicspath.AddLine(this.Width, 10, this.Width, this.Height - 10);
                    graphicspath.AddArc(this.Width - 20, this.Height - 20, 20, 20, 0, 90);
                    graphicspath.AddLine(20, this.Height, this.Width - 20, this.Height);
                    graphicspath.AddArc(0, this.Height - 20, 20, 20, 90, 90);
                    graphicspath.CloseFigure();
                    g.FillPath(_brush, graphicspath);
                    SetRegionIfChanged(graphicspath, g);
                }
                else
                {
                    graphicspath.StartFigure();
                    graphicspath.AddLine(0, 0, this.Width, 0);
                    graphicspath.AddLine(this.Width, 0, this.Width, this.Height);
                    graphicspath.AddLine(this.Width, this.Height, 0, this.Height);
                    graphicspath.CloseFigure();
                    g.FillPath(_brush, graphicspath);
                    SetRegionIfChanged(graphicspath, g);
                }

                allpath = graphicspath;

                StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
                sf.Alignment = StringAlignment.Center;
                // With an image, text is aligned to the top of its band instead of centred.
                if (m_img != null)
                {
                    sf.LineAlignment = StringAlignment.Near;
                }
                else
                {
                    sf.LineAlignment = StringAlignment.Center;
                }
                Font f = SlpFont.GetFreeSans(GetFontSize(), FontStyle.Bold, GraphicsUnit.Pixel);

                if (m_nTitleHeight > this.Height)
                {
                    m_nTitleHeight = this.Height;
                }
                // rectF1 is the title band and rectF2 is the rest. The sub band is filled with the
                // sub background over the shape fill.
                RectangleF rectF1 = new RectangleF(0, 0, this.Width + 5, m_nTitleHeight);
                RectangleF rectF2 = new RectangleF(0, m_nTitleHeight, this.Width + 5, this.Height - m_nTitleHeight);

                //** paint the sub panel.
                g.FillRectangle(_subbrush, rectF2);
                if (m_nKeyboardType >= 4 && m_nKeyboardType <= 11)
                {
					// Shape 3 gets a mitred 10-pixel gray frame and shape 4 a rounded one.
					if (m_nKeyShape == 3 || m_nKeyShape == 4)
					{
                        Pen p = new Pen(Color.Gray, 10);
						p.LineJoin = (m_nKeyShape == 3 ? System.Drawing.Drawing2D.LineJoin.Miter : System.Drawing.Drawing2D.LineJoin.Round);
						g.DrawRectangle(p, new Rectangle(0, 0, this.Width, this.Height));
					}
                }
                if (m_nDescType == 1)
                {
                    if (sDescWithoutFont.Trim() != "") g.DrawString(sDescWithoutFont, f, _brushtext, rectF1, sf);
                }
                else
                {
                    RectangleF rectF;
                    Brush brush;

                    // With an image and a positive title height, the image fills the title band
                    // and the text moves to the sub band in the sub text colour.
                    if (m_img == null || m_nTitleHeight <= 0)
                    {
                        rectF = rectF1;
                        brush = _brushtext;
                    }
                    else
                    {
                        rectF = rectF2;
                        brush = _subbrushtext;
                        ClientUtils.DrawImage(g, m_img, rectF1, true);
                    }

                    // For table 541, when columns 33 and 13 are both 1 and column 31 is positive,
                    // the number from column 31 is drawn instead of the description.
                    if (m_table.m_nTableIdx == 541)
                    {
                        int Controls = m_table.GetNumericValue(m_DataRow, 33);
                        int KeyMode = m_table.GetNumericValue(m_DataRow, 13);
                        int BasicID = m_table.GetNumericValue(m_DataRow, 31);
                        if (Controls == 1 && KeyMode == 1 && BasicID > 0)
                        {
                            sDescWithoutFont = BasicID.ToString();
                        }
                    }
                    if (sDescWithoutFont.Trim() != "")
                    {
                        g.DrawString(sDescWithoutFont, f, brush, rectF, sf);
                    }

                    Rectangle border = ClientRectangle;
                    ControlPaint.DrawBorder3D(g, border, Border3DStyle.Raised);
                }
            }

            // Copies the buffer to the screen before disposing it.
            bufferGraphics.Render(e.Graphics);
            g.Dispose();
            bufferGraphics.Dispose();
        }

        /// <summary>
        /// Falls back to 15 pixels only when there is no row. Otherwise the row's font size is used
        /// as given.
        /// </summary>
        private float GetFontSize()
        {
            int nSize = 15;
            if (m_DataRow != null)
            {
                nSize = m_table.GetNumericValue(m_DataRow, (int)DB_NET2_PRESET.FontSize);
            }
            return (float)nSize;
        }

        /// <summary>
        /// Keeps the current Region when it matches the new outline in g's coordinate space,
        /// disposing the unused candidate. Otherwise it replaces the Region.
        /// </summary>
        private void SetRegionIfChanged(System.Drawing.Drawing2D.GraphicsPath path, Graphics g)
        {
            Region rgn = new Region(path);
            if (this.Region != null && this.Region.Equals(rgn, g))
            {
                rgn.Dispose();
                return;
            }
            this.Region = rgn;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Repaints at once so the outline and Region follow the new size.
            this.Refresh();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
        }
    }
}
