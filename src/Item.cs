using MELDADEX.APP.Forms;

namespace MELDADEX.RMS.Forms
{
  /// <summary>
  /// Item utilities for RMS.
  /// </summary>
  public class Item
  {
    /// <summary>
    /// The only item screen identifier; it is a const, compiled into its callers.
    /// </summary>
    public const int ItemOption = 961007010;
  }
}
