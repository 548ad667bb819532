namespace JalvoRia.VBBarCode
{
    /// <summary>
    /// 描画先の種類
    /// </summary>
    public enum GraphicsMode
    {
        Graphics,
        SVG
    }
    /// <summary>
    /// 長さの単位
    /// </summary>
    public enum Unit
    {
        Pixel,
        Millimeter,
        Inch,
        Point
    }
    /// <summary>
    /// エラー番号
    /// </summary>
    public enum ErrorNo
    {
    }
}
