/*
 * Holds one integer identifier constant, CustomerOption, in the 961006xxx range.
 */
using MELDADEX.APP.Forms;

namespace MELDADEX.RMS.Forms
{
  public class Customer
  {
    public const int CustomerOption = 961006010;
  }
}
