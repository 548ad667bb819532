/*
 * Routes each drawing call to either a GDI+ Graphics or an SvgGraphics target, chosen by the
 * graphicsMode field, so the same drawing code can produce a bitmap image or SVG markup. The
 * constructors store one or both targets and set the mode; every method and property then switches
 * on that mode and forwards to the matching target, doing nothing when the mode is neither
 * Graphics nor SVG. The target for the current mode must be non-null before any call, because the
 * forwarding code uses it without a check. Getters fall back to a null transform, Pixel unit and
 * 96 dpi for an unmatched mode.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace JalvoRia.VBBarCode
{
    /// <summary>
    /// BarCodeGraphics
    /// </summary>
    public class BarCodeGraphics
    {
        //********************************
        // 公開変数
        //********************************
        // なし
        //********************************
        // プライベート変数
        //********************************
        private Graphics graphics;
        private SvgGraphics svgGraphics;
        /// <summary>
        /// Selects which of the two targets receives each call; read by every forwarding member.
        /// </summary>
        private GraphicsMode graphicsMode;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BarCodeGraphics(Graphics g)
        {
            this.SetGraphics(g);
            this.graphicsMode = GraphicsMode.Graphics;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BarCodeGraphics(SvgGraphics g)
        {
            this.SetGraphics(g);
            this.graphicsMode = GraphicsMode.SVG;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BarCodeGraphics(Graphics g, SvgGraphics sg,GraphicsMode gm)
        {
            // Both targets are kept so the mode can later be switched through the GraphicsMode
            // setter without replacing either object; the one not selected may be null as long as
            // the mode never selects it.
            this.SetGraphics(g);
            this.SetGraphics(sg);
            this.GraphicsMode = gm;
        }
        /// <summary>
        /// 概要：読み込んだピクチャボックスとイメージから描画先（Graphics)をセットする
        /// </summary>
        public void SetGraphics(Graphics g)
        {
            this.graphics = g;
        }
        /// <summary>
        /// 概要：読み込んだピクチャボックスとイメージから描画先（Graphics)をセットする
        /// </summary>
        public void SetGraphics(SvgGraphics g)
        {
            this.svgGraphics = g;
        }
        /// <summary>
        /// 概要：描画モード
        /// </summary>
        public GraphicsMode GraphicsMode
        {
            // Write-only, with no getter, so callers must track the mode they set.
            set
            {
                this.graphicsMode = value;
            }
        }
        /// <summary>
        /// 概要：リクタングル矩形塗りつぶし
        /// </summary>
        public void FillRectangle(Brush brush, RectangleF rc)
        {
            switch (this.graphicsMode)
            {
                case GraphicsMode.Graphics:
                    this.graphics.FillRectangle(brush, rc);
                    break;
                case GraphicsMode.SVG:
                    this.svgGraphics.FillRectangle(brush, rc);
                    break;
            }
        }
        /// <summary>
        /// 概要：リクタングル矩形塗りつぶし
        /// </summary>
        /// <param name="brush">ブラシ</param>
        /// <param name="sx">始点x</param>
        /// <param name="sy">始点y</param>
        /// <param name="ex">終点x</param>
        /// <param name="ey">終点y</param>
        public void FillRectangle(Brush brush,float sx,float sy,float ex,float ey)
        {
            switch (this.graphicsMode)
            {
                case GraphicsMode.Graphics:
                    // ex and ey reach both targets in the width and height positions, so callers
                    // pass sizes there, not end coordinates: sx=10 with ex=5 fills x from 10 to
                    // 15.
                    this.graphics.FillRectangle(brush, sx, sy, ex, ey);
                    break;
                case GraphicsMode.SVG:
                    this.svgGraphics.FillRectangle(brush, sx, sy, ex, ey);
                    break;
            }
        }
        /// <summary>
        /// 概要：文字描画用のアンチエイリアスを指定します。初期値はAntiAlias
        /// </summary>
        public TextRenderingHint TextRenderingHint
        {
            set
            {
                switch (this.graphicsMode)
                {
                    case GraphicsMode.Graphics:
                        this.graphics.TextRenderingHint = value;
                        break;
                    case GraphicsMode.SVG:
                        this.svgGraphics.TextRenderingHint = value;
                        break;
                }
            }
       }
        /// <summary>
        /// 概要：Graphicsの幾何変換を設定します。
        /// </summary>
        public Matrix Transform
        {
            set
            {
                switch (this.graphicsMode)
                {
                    case GraphicsMode.Graphics:
                        graphics.Transform = value;
                        break;
                    case GraphicsMode.SVG:
                        this.svgGraphics.Transform = value;
                        break;
                }
            }
            get
            {
                switch (this.graphicsMode)
                { 
                    case GraphicsMode.Graphics:
                        // In SVG mode the getter returns the same Matrix instance that was last
                        // set, or null if none was set.
                        return this.graphics.Transform;
                    case GraphicsMode.SVG:
                        return this.svgGraphics.Transform;
                    default:
                        return null;
                }
            }
        }
        /// <summary>
        /// 概要：回転角度を設定します。（SVG描画時のみ）
        /// </summary>
        public float Angle
        {
            set
            {
                // Only SVG mode reacts, so GDI+ output is not rotated by this property. In SVG
                // mode, setting a nonzero angle writes an opening group element at once, so the
                // angle must be set before any drawing call.
                switch (this.graphicsMode)
                {
                    case GraphicsMode.SVG:
                        this.svgGraphics.Angle = value;
                        break;
                }
            }
        }
        /// <summary>
        /// 概要：グラフィック オブジェクトの測定単位を取得または設定します。
        /// </summary>
        public GraphicsUnit PageUnit
        {
            set
            {
                switch (this.graphicsMode)
                {
                    case GraphicsMode.Graphics:
                        graphics.PageUnit = value;
                        break;
                    case GraphicsMode.SVG:
                        this.svgGraphics.PageUnit = value;
                        break;
                }
            }
            get
            {
                switch (this.graphicsMode)
                {
                    case GraphicsMode.Graphics:
                        return this.graphics.PageUnit;
                    case GraphicsMode.SVG:
                        return this.svgGraphics.PageUnit;
                    default:
                        return GraphicsUnit.Pixel;
                }
            }
        }
        /// <summary>
        /// GraphicsクラスのdpiX
        /// </summary>
        public double DpiX
        {
            get
            {
                switch (this.graphicsMode)
                {
                    case GraphicsMode.Graphics:
                        return this.graphics.DpiX;
                    case GraphicsMode.SVG:
                        return this.svgGraphics.DpiX;
                    default:
                        return 96.0;
                }
            }
        }
        /// <summary>
        /// GraphicsクラスのdpiY
        /// </summary>
        public double DpiY
        {
            get
            {
                switch (this.graphicsMode)
                {
                    case GraphicsMode.Graphics:
                        return this.graphics.DpiY;
                    case GraphicsMode.SVG:
                        return this.svgGraphics.DpiY;
                    default:
                        return 96.0;
                }
            }
        }
        /// <summary>
        /// 概要：指定した Font、Brush および座標を使用して、文字列を描画します。
        /// </summary>
        public void DrawString(string s, Font font, Brush brush, PointF pt)
        {
            switch (this.graphicsMode)
            {
                case GraphicsMode.Graphics:
                    // In SVG mode pt is treated as the top of the text: SvgGraphics adds the font
                    // size to y because SVG places text by its baseline.
                    this.graphics.DrawString(s, font, brush, pt);
                    break;
                case GraphicsMode.SVG:
                    this.svgGraphics.DrawString(s, font, brush, pt);
                    break;
            }
        }
    }
}
