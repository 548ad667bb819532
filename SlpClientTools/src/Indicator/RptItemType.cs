/*
 * Report item kinds, numbered from zero, so Item is the default value.
 */
namespace Teltavik.Slp.SlpClientTools.Indicator
{
    public enum RptItemType
    {
        Item = 0,
        PriceZone = 1,
        Profit = 2,
    }
}
