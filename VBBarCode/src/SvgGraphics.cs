/*
 * Builds an SVG document in memory by mimicking a small part of the GDI+ Graphics drawing surface.
 * The constructor writes the opening svg element, whose viewBox is measured in points. Each
 * FillRectangle and DrawString call scales its coordinates from the page unit to points with
 * PointFactor and appends one element through the shared writer. Setting a nonzero Angle appends
 * an opening rotation group at that moment, so it must come before drawing. SaveSvg or SaveSvgz
 * appends the closing tags and copies the buffered UTF-8 bytes, plain or gzip-compressed, to the
 * caller's stream; either must run before Dispose, which closes the writer and releases the
 * buffer.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace JalvoRia.VBBarCode
{
    /// <summary>
    /// SVG描画用グラフィックス
    /// </summary>
    public class SvgGraphics : IDisposable
    {
        //********************************
        // 公開変数
        //********************************
        // なし
        //********************************
        // 内部（プライベート）変数
        //********************************
        private TextWriter writer;
        /// <summary>
        /// Holds all the output of the writer until a Save method copies it out.
        /// </summary>
        System.IO.MemoryStream memoryStream;
        private bool disposed = false;
        private TextRenderingHint textRenderingHint;
        private System.Drawing.Drawing2D.Matrix transform;
        private System.Drawing.GraphicsUnit pageUnit;
        /// <summary>
        /// Also read by the Save methods to decide whether a rotation group needs closing.
        /// </summary>
        private float angle;
        private float width;   // GraphicsUnitに依存した単位
        private float height;  // GraphicsUnitに依存した単位
        private const int POINTS_PER_INCH = 72;  // pointsに依存
        private float dpiX = 96.0f;   // 一旦96.0固定にしてある
        private float dpiY = 96.0f;   // 一旦96.0固定にしてある
        // サイズの変換
        //　unit:=    単位
        //　dpiX :=   xの解像度
        //　dpiY :=   yの解像度
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SvgGraphics(GraphicsUnit unit, float width, float height, float version, float dpiX, float dpiY)
        {
            // PageUnit and both resolutions are stored before PointFactor runs, because the
            // factors depend on them.
            this.PageUnit = unit;
            this.dpiX = dpiX;
            this.dpiY = dpiY;
            this.width = width;
            this.height = height;
            float factorX = PointFactor(this.pageUnit, this.dpiX);
            float factorY = PointFactor(this.pageUnit, this.dpiY);
            this.memoryStream = new System.IO.MemoryStream();
            this.writer = new StreamWriter(this.memoryStream, System.Text.Encoding.UTF8);
            // Width and height are scaled to points and used for both the pt size and the viewBox,
            // so one viewBox unit equals one point. For example, a 200 x 100 pixel page at 96 dpi
            // gives 150pt by 75pt and viewBox 0 0 150 75. The invariant culture keeps the decimal
            // separator a period.
            this.writer.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "<svg width=\"{0}pt\" height=\"{1}pt\" viewBox=\"0 0 {0} {1}\" version=\"{2}\" xmlns=\"http://www.w3.org/2000/svg\">", new object[] { width * factorX, height * factorY, version}));
        }
        /// <summary>
        /// IDisposable interface
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// リソースの解放
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeat Dispose calls do nothing.
            if (this.disposed == false)
            {
                if (disposing == true)
                {
                    this.Close();
                    // With the writer cleared, the Save methods can no longer append their closing
                    // tags after disposal.
                    this.writer = null;
                    if (this.memoryStream != null)
                    {
                        this.memoryStream.Dispose();
                    }
                    this.memoryStream = null;
                }

                this.disposed = true;
            }
        }
        /// <summary>
        /// メモリストリームに保存されているソース（Svgグラフィック）をストリームで保存する。
        /// </summary>
        public void SaveSvg(Stream stream)
        {// メモリストリームに保存されているソース（Svg）をストリームで保存する。
            // A null stream returns before the closing tags are written, so the document is left
            // open.
            if (stream == null) return;
            if (this.angle != 0)
            {
                // Closes the group opened by the Angle setter.
                writer.WriteLine("</g>");
            }
            writer.WriteLine("</svg>");
            // Flushing the writer pushes its buffered text into the memory stream before ToArray
            // copies it; without this step the end of the document would be missing.
            this.writer.Flush();
            this.memoryStream.Flush();
            byte[] buf = this.memoryStream.ToArray();
            stream.Write(buf, 0, buf.Length);
        }
        /// <summary>
        /// メモリストリームに保存されているソース（Svgグラフィック）をZip圧縮ファイルでストリームで保存する。
        /// </summary>
        public void SaveSvgz(Stream stream)
        {
            if (stream == null) return;
            if (this.angle != 0)
            {
                writer.WriteLine("</g>");
            }
            writer.WriteLine("</svg>");
            this.writer.Flush();
            this.memoryStream.Flush();
            // gzipにして保存する。  Content-Type:image/svg+xml Content-Encoding:gzip  で受け取る。
            byte[] buf = GetGZip(this.memoryStream.ToArray());
            stream.Write(buf, 0, buf.Length);
        }
        /// <summary>
        /// Convert Bytes to GZip
        /// </summary>
        internal static byte[] GetGZip(byte[] bytes)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream gzip = new GZipStream(ms, System.IO.Compression.CompressionMode.Compress))
                {
                    gzip.Write(bytes, 0, bytes.Length);
                }

                // The GZipStream must be disposed before ToArray, since disposing writes the last
                // compressed block and the gzip footer; reading earlier would give a truncated
                // archive.
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Graphicsを閉じる。
        /// </summary>
        public void Close()
        {
            // The null check lets Close run again after Dispose has cleared the writer.
            if (this.writer != null)
            {
                this.writer.Close();
            }
        }
        /// <summary>
        ///  同Graphicsの同名メソッド
        /// </summary>
        /// <param name="brush">同Graphicsの同名メソッド</param>
        /// <param name="rc">同Graphicsの同名メソッド</param>
        public void FillRectangle(Brush brush, RectangleF rc)
        {
            // The cast throws InvalidCastException for any brush that is not a SolidBrush, because
            // only a single fill colour is written.
            SolidBrush fBrush = (SolidBrush)brush;
            float factorX = PointFactor(this.pageUnit, dpiX);
            float factorY = PointFactor(this.pageUnit, dpiY);
            // Each coordinate is multiplied by the factor for its axis. With Pixel units at 96 dpi
            // the factor is 0.75, so x 40 with width 8 becomes x="30" width="6".
            var sb = new System.Text.StringBuilder(string.Format(System.Globalization.CultureInfo.InvariantCulture, "x=\"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\" fill=\"{4}\"", new object[] { rc.X * factorX, rc.Y * factorY, rc.Width * factorX, rc.Height * factorY, ToSvgColor(fBrush.Color) }));
            writer.WriteLine(string.Format("<rect {0} />",sb.ToString()));
        }
        /// <summary>
        /// リクタングル矩形塗りつぶし
        /// </summary>
        /// <param name="brush">ブラシ</param>
        /// <param name="sx">始点x</param>
        /// <param name="sy">始点y</param>
        /// <param name="ex">終点x</param>
        /// <param name="ey">終点y</param>
        public void FillRectangle(Brush brush, float sx, float sy, float ex, float ey)
        {
            SolidBrush fBrush = (SolidBrush)brush;
            float factorX = PointFactor(this.pageUnit, dpiX);
            float factorY = PointFactor(this.pageUnit, dpiY);
            // ex and ey are written as width and height, matching the GDI+ overload that takes x,
            // y, width and height.
            var sb = new System.Text.StringBuilder(string.Format(System.Globalization.CultureInfo.InvariantCulture, "x=\"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\" fill=\"{4}\"", new object[] { sx * factorX, sy * factorY, ex * factorX, ey * factorY, ToSvgColor(fBrush.Color) }));
            writer.WriteLine(string.Format("<rect {0} />", sb.ToString()));
        }
        /// <summary>
        /// 概要：文字描画用のアンチエイリアスを指定します。初期値はAntiAlias
        /// </summary>
        public TextRenderingHint TextRenderingHint
        {
            set { this.textRenderingHint = value; }
        }
        /// <summary>
        /// 概要：Graphicsの幾何変換を設定します。
        /// </summary>
        public Matrix Transform
        {
            set
            {
                this.transform = value;
            }
            get
            {
                return this.transform;
            }
        }
        /// <summary>
        /// 概要：回転角度を設定します。（90、180、270度）
        /// </summary>
        public float Angle
        {
            set
            {
                this.angle = value;
                // The group is written as soon as the angle is set, so only elements drawn
                // afterward are rotated; an angle of zero writes nothing.
                if (this.angle != 0)
                {
                    // SVGの回転は、左上を中心に回転するので。　<polygon>如きで考えるとズレる原因
                    float factorX = PointFactor(this.pageUnit, this.dpiX);
                    float factorY = PointFactor(this.pageUnit, this.dpiY);

                    double cWidth = this.width * factorX;
                    double cHeight = this.height * factorY;
                    if (this.angle == 90 || this.angle == 270)
                    {
                        // 90,270度は縦横交替　サイズも交替
                        double translateX = ((cWidth - cHeight) / 2);
                        double translateY = ((cHeight - cWidth) / 2);
                        // Rotation is about the page centre, and the translate shifts the content
                        // so that the swapped page lines up. A 100 x 50 pixel page at 96 dpi is 75
                        // x 37.5 pt, which gives rotate(90, 37.5, 18.75) translate(18.75, -18.75).
                        writer.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "<g transform=\"rotate({0}, {1}, {2}) translate({3}, {4})\">", new object[] { this.angle, cWidth / 2, cHeight / 2, translateX, translateY }));
                    }
                    else if (this.angle == 180)
                    {
                        // At 180 degrees width and height stay the same, so turning about the
                        // centre alone keeps the content on the page.
                        writer.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "<g transform=\"rotate({0}, {1}, {2})\">", this.angle, cWidth / 2, cHeight / 2));
                    }
                }
            }
        }
        /// <summary>
        /// A change after construction affects only elements drawn later; the svg header keeps the
        /// size it was written with.
        /// </summary>
        public GraphicsUnit PageUnit
        {
            set
            {
                this.pageUnit = value;
            }
            get
            {
                return this.pageUnit;
            }
        }
        /// <summary>
        /// As with PageUnit, a new value affects later elements but not the header or a rotation
        /// group already written.
        /// </summary>
        public float DpiX
        {
            set
            {
                this.dpiX = value;
            }
            get
            {
                return this.dpiX;
            }
        }
        public float DpiY
        {
            set
            {
                this.dpiY = value;
            }
            get
            {
                return this.dpiY;
            }
        }
        /// <summary>
        /// 同Graphicsの同名メソッド
        /// </summary>
        /// <param name="s">同Graphicsの同名メソッド</param>
        /// <param name="font">同Graphicsの同名メソッド</param>
        /// <param name="brush">同Graphicsの同名メソッド</param>
        /// <param name="pt">同Graphicsの同名メソッド</param>
        public void DrawString(string s, Font font, Brush brush, PointF pt)
        {
            float factorX = PointFactor(this.pageUnit, dpiX);
            float factorY = PointFactor(this.pageUnit, dpiY);
            // font.Size is written unscaled, so it is read in viewBox units, which are points.
            var sb1 = new System.Text.StringBuilder(string.Format(System.Globalization.CultureInfo.InvariantCulture, "font-family=\"{0}\" font-size=\"{1}\"", new object[] { font.FontFamily.Name, font.Size }));
            if (font.Bold) { sb1.Append(" font-weight=\"bold\""); }
            if (font.Italic) { sb1.Append(" font-style=\"italic\""); }
            // For any other brush type the fill attribute is left out, so the SVG default fill
            // applies.
            if (brush is SolidBrush)
            {
                sb1.Append(string.Format(" fill=\"{0}\"",ToSvgColor(((SolidBrush)brush).Color)));
            }
            // SVG places text by its baseline, not its top, so font.Size is added to y after
            // scaling, moving the baseline down by about one font height; x is only scaled.
            sb1.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, " x=\"{0}\" y=\"{1}\"", new object[] { pt.X * factorX, pt.Y * factorY + font.Size }));
            // SecurityElement.Escape turns characters such as < and & into XML entities, so the
            // text cannot break the markup.
            writer.WriteLine(string.Format("<text {0}>{1}</text>", new object[] { sb1.ToString(), System.Security.SecurityElement.Escape(s) }));
        }
        private static string ToSvgColor(Color color)
        {
            // A fully transparent colour (for example Color.Transparent) fills nothing, as in GDI+.
            if (color.A == 0) return "none";
            // Alpha is dropped for any nonzero value: Color.FromArgb(128, 255, 0, 0) gives
            // #ff0000, which is fully opaque.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "#{0:x2}{1:x2}{2:x2}", color.R, color.G, color.B);
        }
        /// <summary>
        /// Returns how many points one page unit covers on the given axis; dpi matters only for
        /// Pixel. World and any unit not listed use 1, which leaves values as they are.
        /// </summary>
        private float PointFactor(GraphicsUnit unit,float dpi)
        {
            float factor = 0.0f;
            switch (unit)
            {
                case GraphicsUnit.Display:
                    // Display is taken as 1/100 inch here, so one unit is 0.72 pt.
                    factor = (float)POINTS_PER_INCH / 100.0f;
                    break;
                case GraphicsUnit.Document:
                    factor = (float)POINTS_PER_INCH / 300.0f;
                    break;
                case GraphicsUnit.Inch:
                    factor = POINTS_PER_INCH;
                    break;
                case GraphicsUnit.Millimeter:
                    factor = 2.8346457f;  // 72 / 25.4
                    break;
                case GraphicsUnit.Pixel:
                    factor = (float)POINTS_PER_INCH / dpi;
                    break;
                case GraphicsUnit.World:
                default:
                    factor = 1.0f;
                    break;
            }

            return factor;
        }
    }
}
