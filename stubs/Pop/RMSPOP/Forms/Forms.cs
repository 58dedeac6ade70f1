// Stand-in for the host's POP engine forms (MELDADEX.RMSPOP.Forms), written for this module.
using System;
using MELDADEX.APP.Forms;
using MELDADEX.POP.FormMngApp;

namespace MELDADEX.RMSPOP.Forms
{
    /// <summary>
    /// The engine's customer card, handed to the module's "customer" report drill-down. Its buttons raise
    /// onOpenAccountInfo with the typed account number and OpenCashier (showing the cashier it returns).
    /// </summary>
    public class frmCustomerCard : PopScreen
    {
        public event Action<long> onOpenAccountInfo;
        public event Func<string> OpenCashier;

        /// <summary>Card of the given customer.</summary>
        public frmCustomerCard(string customer)
            : base("frmCustomerCard")
        {
            AddArgument("customer", customer);
            AddCallback("AccountInfo", "Open account info", true, text =>
            {
                Action<long> handler = onOpenAccountInfo;
                if (handler == null)
                    return "no account handler";
                long account = ParseNumber(text);
                handler(account);
                return "account " + account + " opened";
            });
            AddCallback("Cashier", "Pick cashier", false, text =>
            {
                Func<string> handler = OpenCashier;
                if (handler == null)
                    return "no cashier handler";
                return Returned(handler());
            });
        }
    }

    /// <summary>The engine's random-weight EAN-13 barcode setup, opened for a module.</summary>
    public class frmRandomWeightEAN13 : PopScreen
    {
        public frmRandomWeightEAN13(IModuleContext module)
            : base("frmRandomWeightEAN13")
        {
            AddArgument("module", module);
        }
    }

    /// <summary>The engine's order import progress window.</summary>
    public class frmProcessdisplay : PopScreen
    {
        public frmProcessdisplay()
            : base("frmProcessdisplay")
        {
        }
    }
}
