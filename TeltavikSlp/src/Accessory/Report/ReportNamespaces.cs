// Two report builders have usings of Teltavik.Slp.Accessory.Report and
// Teltavik.Slp.Accessory.ReportProcess (the report accessory's namespaces); they are declared
// here with nothing in them, as no type of them is called.
namespace Teltavik.Slp.Accessory.Report
{
}

namespace Teltavik.Slp.Accessory.ReportProcess
{
}
