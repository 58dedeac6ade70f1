/*
 * Holds only integer identifier constants for inventory screens, all in the 951004xxx range, with
 * no methods.
 */
using MELDADEX.APP.Forms;

namespace MELDADEX.RMS.Forms
{
    /// <summary>
    /// Inventory utilities for RMS.
    /// </summary>
    public class Inventory
    {
        /// <summary>
        /// TransferIn, TransferOut and PurchaseOrders step by ten (010, 020, 030), and the three
        /// worksheets fill 011 to 013.
        /// </summary>
        public const int TransferIn = 951004010;

        public const int TransferOut = 951004020;

        public const int PurchaseOrders = 951004030;

        public const int InventoryWksh = 951004011;

        public const int InventoryPurchaseWksh = 951004012; 

        public const int InventoryTranferInWksh = 951004013;

        /// <summary>
        /// Invoice, CreditNote and CostAdjustment form the 1xx sub-block, and the physical, offline
        /// and import entries form the 2xx sub-block.
        /// </summary>
        public const int Invoice = 951004111;

        public const int CreditNote = 951004112;

        public const int CostAdjustment = 951004113;

        public const int PhysicalInventory = 951004201;
        public const int OfflineInventory = 951004202;

        public const int Import_Orders = 951004203;

    }
}
