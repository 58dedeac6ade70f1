/*
 * Collects integer identifier constants for setup and master-data screens, mostly in the 941000xxx
 * and 941001xxx ranges. The class has only public const fields, so each value is compiled into
 * every caller that uses it, and changing one means rebuilding those callers. Entries are not in
 * numeric order and some values repeat, so check a new value against every entry here and against
 * the other identifier classes in this namespace before adding it.
 */
using MELDADEX.APP.Forms;

namespace MELDADEX.RMS.Forms
{
  public class Database
  {
    public const int Item                 = 941000110;
    public const int Charges              = 941000111;
    public const int ItemMessage          = 941000112;
    public const int Department           = 941000120;
    public const int Category             = 941000130;
    public const int ItemTaxes            = 941000131;
    public const int SalesTaxes           = 941000132;
    public const int Currencies           = 941000133;
    public const int TenderTypes          = 941000134;
    /// <summary>
    /// Check and GLAccount use 9410012xx values even though they appear among the 941000xxx
    /// entries. SalesTax opens the same screen as SalesTaxes.
    /// </summary>
    public const int Check                = 941001216;
    public const int SalesTax             = 941000132;
    public const int GLAccount            = 941001218;
    public const int Suppliers            = 941000151;
    public const int Shipping             = 941000152;
    public const int PayTerm              = 941000153;
    public const int Purchasers           = 941000154;
    public const int SupplierWorksheet    = 941000155;
    public const int ShipCarriers         = 941000156;
    public const int InventoryRulesCost   = 941000157;
    public const int UnitOfMeasure        = 941000158;
    public const int Order                = 941000159;
    /// <summary>
    /// Cashiers, SalesReps and TimeClock fill 135 to 137 and sit after Order at 159, so reading the
    /// list top to bottom does not give the numeric sequence.
    /// </summary>
    public const int Cashiers             = 941000135;
    public const int POSUserRoles         = 941000146;
    public const int ManagerUserRoles     = 941000147;
    public const int Layouts              = 941000148;
    public const int Panels               = 941000149;
    public const int SalesReps            = 941000136;
    public const int TimeClock            = 941000137;
    /// <summary>
    /// PasswordPolicy and the two entries after it use the 9410002 7x block that Utilities also
    /// uses, where LabelDesigner starts at 270 and BlindCloseOut takes 276.
    /// </summary>
    public const int PasswordPolicy       = 941000275;
    /// <summary>
    /// AssignGLAccount has the same value, 941000277, as Utilities.ImportUtility.
    /// </summary>
    public const int AssignGLAccount      = 941000277;
    public const int PostClosedBatches    = 941000278;
    public const int UpdateBatchInfo      = 941000279;
    public const int Checks               = 941000138;
    public const int AccountTypes         = 941000139;
    public const int Discounts            = 941000140;
    public const int Schedules            = 941000141;
    public const int LimitPurchase        = 941000142;
    public const int ReasonCodes          = 941000143;
    public const int AdvancedItemSetup    = 941000144;
    public const int Tares                = 941000162;
    public const int StoreRule            = 941000145;
    public const int ItemSettings         = 941000163;
    public const int ItemWizard           = 941000150;
    public const int Registers            = 941001210;
    public const int PoleDisplayMessage   = 941001211;
    public const int NetDisplayChannel    = 941001212;
    public const int CustomPOSButtons     = 941001213;
    /// <summary>
    /// Keyboards has the same value as CustomPOSButtons, so a value-based lookup cannot tell the
    /// two apart, and a C# switch cannot list both as separate case labels.
    /// </summary>
    public const int Keyboards            = 941001213;
    public const int ReceiptFormats       = 941001214;   
    public const int POSTaskPad           = 941001215;
    public const int POSProfile           = 941001217;
    public const int PaymentProfile       = 941001220;
    public const int PaymentDeviceProfile = 941001221;
    public const int PaymentFunctionalityProfile = 941001222;
    public const int CustomerPolicy       = 941001223;
    /// <summary>
    /// Customers is the one entry here in the 1011xxxxx range, the same range used by
    /// frmAccountTypeList.FORM_ID and two Setup entries.
    /// </summary>
    public const int Customers            = 101119011;
    /// <summary>
    /// The FB entries form a consecutive block from 941000201 to 941000206.
    /// </summary>
    public const int FBOptions            = 941000201;
    public const int FBUserFields         = 941000202;
    public const int FBDimensions         = 941000203;
    public const int FBProfiles           = 941000204;
    public const int FBImportDimensions   = 941000205;
    public const int FBExportDim          = 941000206;
  }
}
