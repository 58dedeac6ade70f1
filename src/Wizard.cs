/*
 * Holds identifier constants for wizard and worksheet screens: three in the 941000xxx range and
 * two in the 201203xxx range.
 */
using MELDADEX.APP.Forms;

namespace MELDADEX.RMS.Forms
{
  public class Wizard
  {
    public const int AdvItemUpdateWizard = 941000171;

    public const int LabelWizard = 941000160;

    public const int InventoryWizard = 941000161;

    public const int NewItemWksh = 201203010;

    public const int ItemMatrices = 201203001;
  }
}
