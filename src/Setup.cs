/*
 * Holds identifier constants for setup screens: a 961001xxx block grouped by tens into POS,
 * merchant, inventory and store entries.
 */
using MELDADEX.APP.Forms;

namespace MELDADEX.RMS.Forms
{
    public class Setup
    {
        public const int POSConfig = 961001010;
        public const int OrderRulesConfig = 961001011;
        public const int Inv_Pricing = 961001012;
        public const int RoundingRules = 961001013;
        public const int Tender = 961001014;

        public const int MerchantConfig = 961001020;

        public const int InventoryConfig = 961001030;

        public const int StoreConfig = 961001040;
        public const int MultiStoreConfig = 961001041;

        /// <summary>
        /// These two use the 101113xxx range, which frmAccountTypeList.FORM_ID also uses.
        /// </summary>
        public const int ItemCustomProperties = 101113053;
        public const int RandomWeightEAN13ID = 101113054;
    }
}
