/*
 * Holds the single identifier constant for the journal view screen.
 */
using MELDADEX.APP.Forms;

namespace MELDADEX.RMS.Forms
{
  public  class Journal
  {
    public const int View_Journal = 971001111;
  }
}
