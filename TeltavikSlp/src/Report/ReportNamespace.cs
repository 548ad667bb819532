// The report screens have a using of Teltavik.Slp.Report (the namespace of the report
// renderer's reports); it is declared here with nothing in it, as no type of it is called.
namespace Teltavik.Slp.Report
{
}
