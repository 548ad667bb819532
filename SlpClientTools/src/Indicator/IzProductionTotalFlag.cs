/*
 * Codes for production total actions, with explicit values; no member uses 4 through 11.
 */
namespace Teltavik.Slp.SlpClientTools.Indicator
{
    public enum IzProductionTotalFlag
    {
        Addition = 1,
        Cancel = 2,
        SubTotal = 3,
        RecordWork = 12,
    }
}
