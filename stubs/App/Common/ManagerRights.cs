// Stand-in for the host framework's right keys (MELDADEX.APP.Common.ManagerRights), written for this module.
namespace MELDADEX.APP.Common
{
    /// <summary>Right keys of the manager application: constants, each its own path.</summary>
    public static class ManagerRights
    {
        public static class InventoryAndPurchase
        {
            public static class History
            {
                public const string HIST_POSTED_CRNOTES = "InventoryAndPurchase.History.HIST_POSTED_CRNOTES";
                public const string HIST_POSTED_INVS = "InventoryAndPurchase.History.HIST_POSTED_INVS";
                public const string HIST_POSTED_RCPTS = "InventoryAndPurchase.History.HIST_POSTED_RCPTS";
                public const string INV_PURCHASE_ORDERS = "InventoryAndPurchase.History.INV_PURCHASE_ORDERS";
                public const string INV_TRANSFER_INS = "InventoryAndPurchase.History.INV_TRANSFER_INS";
                public const string INV_TRANSFER_OUTS = "InventoryAndPurchase.History.INV_TRANSFER_OUTS";
            }
            public const string INV_COST_ADJ = "InventoryAndPurchase.INV_COST_ADJ";
            public const string INV_CR_NOTE = "InventoryAndPurchase.INV_CR_NOTE";
            public const string INV_INVOICE = "InventoryAndPurchase.INV_INVOICE";
            public const string INV_OFFLINEINVENTORY = "InventoryAndPurchase.INV_OFFLINEINVENTORY";
            public const string INV_PHYSICALINVENTORY = "InventoryAndPurchase.INV_PHYSICALINVENTORY";
            public const string INV_PURCHASE_ORDERS = "InventoryAndPurchase.INV_PURCHASE_ORDERS";
            public const string INV_TRANSFER_INS = "InventoryAndPurchase.INV_TRANSFER_INS";
            public const string INV_TRANSFER_OUTS = "InventoryAndPurchase.INV_TRANSFER_OUTS";
            public const string INV_WKSH_INVENTORY = "InventoryAndPurchase.INV_WKSH_INVENTORY";
            public const string INV_WKSH_PURCHASE = "InventoryAndPurchase.INV_WKSH_PURCHASE";
            public const string INV_WKSH_TRIN = "InventoryAndPurchase.INV_WKSH_TRIN";
            public const string MERCH_SUPPLIERS = "InventoryAndPurchase.MERCH_SUPPLIERS";
            public const string MERCH_SUPP_WKSH = "InventoryAndPurchase.MERCH_SUPP_WKSH";
        }
        public static class Journal
        {
            public const string POST_CLOSED_BATCHES = "Journal.POST_CLOSED_BATCHES";
            public const string UPDATE_BATCH_INFO = "Journal.UPDATE_BATCH_INFO";
            public const string VIEW = "Journal.VIEW";
        }
        public static class Merchandising
        {
            public const string ITEM = "Merchandising.ITEM";
            public const string ITEM_MATRICES = "Merchandising.ITEM_MATRICES";
            public const string ITEM_MESSAGES = "Merchandising.ITEM_MESSAGES";
            public const string MERCH_ADV_ITEM_UPDATE_WIZARD = "Merchandising.MERCH_ADV_ITEM_UPDATE_WIZARD";
            public const string MERCH_CATEGORY = "Merchandising.MERCH_CATEGORY";
            public const string MERCH_DEPT = "Merchandising.MERCH_DEPT";
            public const string MERCH_DISCOUNTS = "Merchandising.MERCH_DISCOUNTS";
            public const string MERCH_INV_WIZ = "Merchandising.MERCH_INV_WIZ";
            public const string MERCH_LBL_WIZARD = "Merchandising.MERCH_LBL_WIZARD";
            public const string MERCH_SCHEDULES = "Merchandising.MERCH_SCHEDULES";
        }
        public static class Setup
        {
            public static class Customer
            {
                public static class AccountReceivable
                {
                    public const string ACCOUNTING_DEFAULTS = "Setup.Customer.AccountReceivable.ACCOUNTING_DEFAULTS";
                    public const string ACCOUNT_GROUPS = "Setup.Customer.AccountReceivable.ACCOUNT_GROUPS";
                    public const string ACCOUNT_MANAGERS = "Setup.Customer.AccountReceivable.ACCOUNT_MANAGERS";
                    public const string EMAIL_MESSAGE = "Setup.Customer.AccountReceivable.EMAIL_MESSAGE";
                    public const string FINANCE_CHARGES = "Setup.Customer.AccountReceivable.FINANCE_CHARGES";
                    public const string IMPORT_RMS_CUSTOMER_WIZARD = "Setup.Customer.AccountReceivable.IMPORT_RMS_CUSTOMER_WIZARD";
                    public const string KEY = "Setup.Customer.AccountReceivable.KEY";
                    public const string NUMBER_SERIES = "Setup.Customer.AccountReceivable.NUMBER_SERIES";
                    public const string PAYMENT_TERMS = "Setup.Customer.AccountReceivable.PAYMENT_TERMS";
                    public const string REASON_CODES = "Setup.Customer.AccountReceivable.REASON_CODES";
                    public const string STATEMENT_TYPES = "Setup.Customer.AccountReceivable.STATEMENT_TYPES";
                }
                public static class CustomerPolicy
                {
                    public const string KEY = "Setup.Customer.CustomerPolicy.KEY";
                }
                public const string KEY = "Setup.Customer.KEY";
            }
            public static class Financial
            {
                public const string KEY = "Setup.Financial.KEY";
                public const string MERCH_CURRENCIES = "Setup.Financial.MERCH_CURRENCIES";
                public const string MERCH_ITEM_TAXES = "Setup.Financial.MERCH_ITEM_TAXES";
                public const string MERCH_SALES_TAXES = "Setup.Financial.MERCH_SALES_TAXES";
                public const string MERCH_TENDER_TYPES = "Setup.Financial.MERCH_TENDER_TYPES";
            }
            public static class Hardware
            {
                public const string CUSTOM_POS_BUTTON = "Setup.Hardware.CUSTOM_POS_BUTTON";
                public const string KEY = "Setup.Hardware.KEY";
                public const string NET_DISP_CHANNELS = "Setup.Hardware.NET_DISP_CHANNELS";
                public const string POLE_DISP_MESSAGES = "Setup.Hardware.POLE_DISP_MESSAGES";
                public const string POSTASKPAD = "Setup.Hardware.POSTASKPAD";
                public const string POS_PROFILE = "Setup.Hardware.POS_PROFILE";
                public const string RECEIPT_FORMATS = "Setup.Hardware.RECEIPT_FORMATS";
                public const string REGISTERS = "Setup.Hardware.REGISTERS";
            }
            public static class InventoryAndPurchasing
            {
                public const string IMPORT_ORDERS = "Setup.InventoryAndPurchasing.IMPORT_ORDERS";
                public const string KEY = "Setup.InventoryAndPurchasing.KEY";
                public const string MERCH_CHARGES = "Setup.InventoryAndPurchasing.MERCH_CHARGES";
                public const string MERCH_PAY_TERM = "Setup.InventoryAndPurchasing.MERCH_PAY_TERM";
                public const string MERCH_PURCHASERS = "Setup.InventoryAndPurchasing.MERCH_PURCHASERS";
                public const string MERCH_SHIPMETHODS = "Setup.InventoryAndPurchasing.MERCH_SHIPMETHODS";
                public const string MERCH_SHIP_CARRIERS = "Setup.InventoryAndPurchasing.MERCH_SHIP_CARRIERS";
                public const string ORDER_SETTING = "Setup.InventoryAndPurchasing.ORDER_SETTING";
            }
            public static class Merchandising
            {
                public const string ITEM_CREATION_SETTING = "Setup.Merchandising.ITEM_CREATION_SETTING";
                public const string KEY = "Setup.Merchandising.KEY";
                public const string MERCH_REASONCODES = "Setup.Merchandising.MERCH_REASONCODES";
                public const string MERCH_TARES = "Setup.Merchandising.MERCH_TARES";
            }
            public static class Miscellaneous
            {
                public const string CUSTOM_FIELDS = "Setup.Miscellaneous.CUSTOM_FIELDS";
                public const string ITEM_PROPERTIES = "Setup.Miscellaneous.ITEM_PROPERTIES";
                public const string KEY = "Setup.Miscellaneous.KEY";
                public const string PRINTER_SETTINGS = "Setup.Miscellaneous.PRINTER_SETTINGS";
                public const string RANDOM_WEIGHT_EAN13 = "Setup.Miscellaneous.RANDOM_WEIGHT_EAN13";
            }
            public static class PeopleAndSecurity
            {
                public const string KEY = "Setup.PeopleAndSecurity.KEY";
                public const string Manager_User_Roles = "Setup.PeopleAndSecurity.Manager_User_Roles";
                public const string PASSWORD_POLICY = "Setup.PeopleAndSecurity.PASSWORD_POLICY";
                public const string POS_User_Roles = "Setup.PeopleAndSecurity.POS_User_Roles";
                public const string SALES_REPS = "Setup.PeopleAndSecurity.SALES_REPS";
                public const string TIME_CLOCK = "Setup.PeopleAndSecurity.TIME_CLOCK";
                public const string USERS = "Setup.PeopleAndSecurity.USERS";
            }
        }
        public static class Tools
        {
            public const string BACKUP_DB = "Tools.BACKUP_DB";
            public const string IMPORT_UTILITY = "Tools.IMPORT_UTILITY";
            public const string LABLE_DESIGNER = "Tools.LABLE_DESIGNER";
        }
    }
}
