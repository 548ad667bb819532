/*
 * Converts lengths among pixels, millimeters, inches and points. When the source is a GDI+
 * GraphicsUnit, Display is taken as 1/75 inch and Document as 1/300 inch. Each public entry point
 * dispatches on the source unit to a private ConvertFrom helper, which dispatches on the
 * destination unit. Any pair that matches no case returns the value unchanged, and this also
 * covers same-unit conversions. Results in pixels are rounded to whole pixels with (int)(x +
 * 0.51), except on the Millimeter and Point paths of InternalConvertUnit when reCalc is false. The
 * class keeps no state; resolution is in dots per inch and matters only when one side is pixels.
 */
using System.Drawing;

namespace JalvoRia.VBBarCode
{
    //****************************************************************
    // unit conversion
    class ConvertUnits
    {
        // ユニットの変換（解像度は画面のもの）（ピクセル　m,inch,pointのもの）
        public double ConvertPixel(double sourceResolution, double destinationResolution, double value)
        {
            // pixel→mmに変換、mm→pixelにすると、丸目誤差によって線の長さが変わるので
            value = ConvertUnit(Unit.Pixel, Unit.Millimeter, value, sourceResolution);
            // Example for 100 px from 96 dpi to 300 dpi: 100 * 25.4 / 96 = 26.4583 mm, then
            // 26.4583 * 300 / 25.4 = 312.5, and adding 0.51 before truncation gives 313.
            return ConvertUnit(Unit.Millimeter, Unit.Pixel, value, destinationResolution);
        }
        // ユニットの変換（解像度は画面のもの） Graphicsのもの
        public static double ConvertGraphicsUnit(GraphicsUnit sourceUnit, Unit destinationUnit, double value, double resolution)
        {
            // GraphicsUnit.World and any unit not listed return the value unchanged, whatever the
            // destination.
            switch (sourceUnit)
            {
                case GraphicsUnit.Pixel:
                    return ConvertFromPixel(destinationUnit, value, resolution);
                case GraphicsUnit.Millimeter:
                    return ConvertFromMillimeter(destinationUnit, value, resolution);
                case GraphicsUnit.Inch:
                    return ConvertFromInch(destinationUnit, value, resolution);
                case GraphicsUnit.Point:
                    return ConvertFromPoint(destinationUnit, value, resolution);
                case GraphicsUnit.Display:
                    return ConvertFromDisplay(destinationUnit, value, resolution);
                case GraphicsUnit.Document:
                    return ConvertFromDocument(destinationUnit, value, resolution);
                default:
                    return value;
            }
        }
        // ユニットの変換（解像度は画面のもの）
        public static double ConvertUnit(Unit sourceUnit, Unit destinationUnit, double value, double resolution)
        {
            switch (sourceUnit)
            {
                case Unit.Pixel:
                    return ConvertFromPixel(destinationUnit, value, resolution);
                case Unit.Millimeter:
                    return ConvertFromMillimeter(destinationUnit, value, resolution);
                case Unit.Inch:
                    return ConvertFromInch(destinationUnit, value, resolution);
                case Unit.Point:
                    return ConvertFromPoint(destinationUnit, value, resolution);
                default:
                    return value;
            }
        }
        // ユニットの変換 (内部用) ここで変換するときは解像度は指定する紙（ビットマップ）のものにする。
        public static double InternalConvertUnit(Unit sourceUnit, Unit destinationUnit, double value, double resolution)
        {
            // Always rounds pixel results from Millimeter and Point sources, so it behaves as the
            // five-argument overload with reCalc true.
            switch (sourceUnit)
            {
                case Unit.Pixel:
                    return ConvertFromPixel2(destinationUnit, value, resolution);
                case Unit.Millimeter:
                    return ConvertFromMillimeter2(destinationUnit, value, resolution,true);
                case Unit.Inch:
                    return ConvertFromInch(destinationUnit, value, resolution);
                case Unit.Point:
                    return ConvertFromPoint2(destinationUnit, value, resolution,true);
                default:
                    return value;
            }
        }
        // ユニットの変換 (内部用) ここで変換するときは解像度は指定する紙（ビットマップ）のものにする。reCalc:=再計算する
        public static double InternalConvertUnit(Unit sourceUnit, Unit destinationUnit, double value, double resolution,bool reCalc)
        {
            // reCalc false keeps fractional pixels for Millimeter and Point sources. Pixel and
            // Inch sources behave as in the other overload, so Inch to Pixel still rounds.
            switch (sourceUnit)
            {
                case Unit.Pixel:
                    return ConvertFromPixel2(destinationUnit, value, resolution);
                case Unit.Millimeter:
                    return ConvertFromMillimeter2(destinationUnit, value, resolution, reCalc);
                case Unit.Inch:
                    return ConvertFromInch(destinationUnit, value, resolution);
                case Unit.Point:
                    return ConvertFromPoint2(destinationUnit, value, resolution, reCalc);
                default:
                    return value;
            }
        }
        // フォントの文字高さの比率を返す
        public static double ConvertFromFontSize(Font sourceFont)
        {
            // The family is built from the font's name and disposed right after its metrics are
            // read. Both metrics are in design units, so the ratio has no unit: an em height of
            // 2048 with a line spacing of 2355 gives about 1.15 lines per unit of font size.
            FontFamily family = new FontFamily(sourceFont.Name);
            double emHeight = family.GetEmHeight(sourceFont.Style);
            double lineSpacing = family.GetLineSpacing(sourceFont.Style);
            family.Dispose();
            return lineSpacing / emHeight;
        }
        // ユニットの変換（解像度は画面のもの）
        private static double ConvertFromPixel(Unit unit, double value, double resolution)
        {
            switch (unit)
            {
                case Unit.Millimeter:
                    return (value * 25.4 / resolution);
                case Unit.Inch:
                    return (value / resolution);
                case Unit.Point:
                    return (value * 72.0 / resolution);
                default:
                    return value;
            }
        }
        // ユニットの変換（解像度は指定対象のものを使う）
        private static double ConvertFromPixel2(Unit unit, double value, double resolution)
        {
            double toReso = resolution;
            switch (unit)
            {
                case Unit.Millimeter:
                    return (value * 25.4 / toReso);
                case Unit.Inch:
                    return (value / toReso);
                case Unit.Point:
                    return (value * 72.0 / toReso);
                default:
                    return value;
            }
        }
        // ユニットの変換（解像度は画面のもの）
        private static double ConvertFromMillimeter(Unit unit, double value, double resolution)
        {
            switch (unit)
            {
                case Unit.Pixel:
                    // Adding 0.51 before the int cast rounds up once the fraction reaches 0.49: 10
                    // mm at 96 dpi is 37.795, which becomes 38. Because the cast truncates toward
                    // zero, negative lengths round differently.
                    return (int)(value * resolution / 25.4 + 0.51);
                case Unit.Inch:
                    return (value / 25.4);
                case Unit.Point:
                    return (value * 72.0 / 25.4);
                default:
                    return value;
            }
        }
        // ユニットの変換（解像度は画面のもの）
        private static double ConvertFromMillimeter2(Unit unit, double value, double resolution,bool reCalc)
        {
            switch (unit)
            {
                case Unit.Pixel:
                    if (reCalc) {
                        // 10 mm at 300 dpi is 118.11, which is rounded to 118 here and kept as
                        // 118.11 in the branch below.
                        return (int)(value * resolution / 25.4 + 0.51);
                    } else {
                        return (value * resolution / 25.4);
                    }
                case Unit.Inch:
                    return (value / 25.4);
                case Unit.Point:
                    return (value * 72.0 / 25.4);
                default:
                    return value;
            }
        }
        // ユニットの変換（解像度は画面のもの）
        private static double ConvertFromInch(Unit unit, double value, double resolution)
        {
            switch (unit)
            {
                case Unit.Pixel:
                    // 1.5 in at 96 dpi is exactly 144 px, while 0.5 in at 75 dpi is 37.5, which
                    // becomes 38.
                    return (int)(value * resolution + 0.51);
                case Unit.Millimeter:
                    return (value * 25.4);
                case Unit.Point:
                    return (value * 72.0);
                default:
                    return value;
            }
        }
        // ユニットの変換（解像度は画面のもの）
        private static double ConvertFromPoint(Unit unit, double value, double resolution)
        {
            switch (unit)
            {
                case Unit.Pixel:
                    // 12 pt at 96 dpi is 12 * 96 / 72 = 16 px, and 16.51 truncates back to 16.
                    return (int)(value * resolution / 72.0 + 0.51);
                case Unit.Millimeter:
                    return (value * 25.4 / 72.0);
                case Unit.Inch:
                    return (value / 72.0);
                default:
                    return value;
            }
        }
        // ユニットの変換（解像度は指定対象のものを使う）
        private static double ConvertFromPoint2(Unit unit, double value, double resolution,bool reCalc)
        {
            switch (unit)
            {
                case Unit.Pixel:
                    if (reCalc) {
                        return (int)(value * resolution / 72.0 + 0.51);
                    } else {
                        return (value * resolution / 72.0);
                    }
                case Unit.Millimeter:
                    return (value * 25.4 / 72.0);
                case Unit.Inch:
                    return (value / 72.0);
                default:
                    return value;
            }
        }

        // ユニットの変換（解像度は画面のもの）
        private static double ConvertFromDisplay(Unit unit, double value, double resolution)
        {
        switch (unit)
        {
            case Unit.Pixel:
                // Display counts 75 units per inch here, so 150 display units at 96 dpi give 192
                // px.
                return (int)(value * resolution / 75.0 + 0.51);
            case Unit.Millimeter:
                return (value * 25.4 / 75.0);
            case Unit.Inch:
                return (value / 75.0);
            case Unit.Point:
                return (value * 72.0 / 75.0);
            default:
                return value;
        }
        }
        // ユニットの変換（解像度は画面のもの）
        private static double ConvertFromDocument(Unit unit, double value, double resolution)
        {
        switch (unit)
        {
            case Unit.Pixel:
                // Document units are 1/300 inch, so 300 units are 1 inch, 25.4 mm or 72 pt.
                return (int)(value * resolution / 300.0 + 0.51);
            case Unit.Millimeter:
                return (value * 25.4 / 300.0);
            case Unit.Inch:
                return (value / 300.0);
            case Unit.Point:
                return (value * 72.0 / 300.0);
            default:
                return value;
        }
        }
    }
}
