// Two item report files (PluProd, PricerEANCode) have a using of Teltavik.Slp.Utils.Util; it is
// declared here with nothing in it, as no type of it is called.
namespace Teltavik.Slp.Utils.Util
{
}
