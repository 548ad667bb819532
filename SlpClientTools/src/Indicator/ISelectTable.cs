/*
 * Bundles what a selection needs: mode, database table, client, data table and starting value,
 * each fetched by method.
 */
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
    internal interface ISelectTable
    {
        SelectionListMode SelectMode();
        SlpDbTable Table();
        Teltavik.Slp.AppLogic.SlpClient SlpClient();
        System.Data.DataTable DataTable();
        int InitValue();
    }
}
