// Stand-in for the POP engine's screen options (MELDADEX.POP.FormMngApp), written for this module.
namespace MELDADEX.POP.FormMngApp
{
    /// <summary>Kind of order an order screen works on.</summary>
    public enum PurchaseOrderType
    {
        Purchase,
        Return,
        SalesOrder
    }

    /// <summary>Kind of invoice an invoice screen works on.</summary>
    public enum InvoiceType
    {
        Purchase,
        Return
    }

    /// <summary>Kind of receipt a receipt screen works on.</summary>
    public enum ReceiptType
    {
        Purchase
    }

    /// <summary>Part of the store configuration a store-configuration screen shows.</summary>
    public enum EnumDisplayStoreDetails
    {
        System,
        ItemMask,
        Application
    }
}
