/*
 * Holds identifier constants for utility screens, from 941000270 to 941000277, in the 941000xxx
 * range that Database also uses.
 */
using MELDADEX.APP.Forms;

namespace MELDADEX.RMS.Forms
{
  public  class Utilities
  {
    public const int LabelDesigner = 941000270;

    public const int Calculator = 941000271;

    public const int Calendar = 941000272;

    public const int Messages = 941000273;

    public const int BackupDb = 941000274;

    /// <summary>
    /// The gap at 275 is taken by Database.PasswordPolicy, and ImportUtility below has the same 277
    /// as Database.AssignGLAccount.
    /// </summary>
    public const int BlindCloseOut = 941000276;

    // Run Import Utility      
    public const int ImportUtility = 941000277;

  }
}
