/*
 * Declares the two print kinds, PrintAdd and PrintEdit, as an enum.
 */
using System.Windows.Forms;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.SlpDbServer;

namespace Teltavik.Slp.SlpClientTools
{
    public enum PrintType { PrintAdd, PrintEdit }

}
