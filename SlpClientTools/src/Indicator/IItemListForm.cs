/*
 * Gives outside code a form's item list through one read-only property.
 */
namespace Teltavik.Slp.SlpClientTools.Indicator
{
    public interface IItemListForm
    {
        IzItemListCtrl ItemList { get; }
    }
}
