// Stand-in for the host's POP engine screens (MELDADEX.POP.Global.FormApp), written for this module.
using System;
using MELDADEX.APP.Forms;
using MELDADEX.POP.FormMngApp;
using MELDADEX.RMSPOP.Common;
using MELDADEX.RMSPOP.Forms;

namespace MELDADEX.POP
{
    public partial class Global
    {
        /// <summary>
        /// The engine's application screens. Each opens a plain window (PopScreen) owned by the given main
        /// window, titled with the screen and listing its arguments; a callback the module hands over gets a
        /// button on that window that calls it with the typed value and shows what came back.
        /// </summary>
        public static class FormApp
        {
            /// <summary>The module's create-item form; the item screens offer a button that opens it.</summary>
            public static Action OpenCreateItemForm;

            /// <summary>The module's drill-down that takes a form or a value; the report screens offer a button for it.</summary>
            public static Action<string, object> invokeDrillDownWithForm;

            /// <summary>A screen window listing the arguments given as name/value pairs, plus the engine's login and cashier.</summary>
            private static PopScreen Screen(string name, params object[] arguments)
            {
                var screen = new PopScreen(name);
                for (int i = 0; i + 1 < arguments.Length; i += 2)
                    screen.AddArgument((string)arguments[i], arguments[i + 1]);
                Global engine = Current;
                if (engine != null)
                {
                    screen.AddArgument("engine login", engine.Login);
                    screen.AddArgument("engine cashier", engine.CashierId ?? "(none)");
                }
                int sessionUser = GlobalRMS.DbRms.Session.UserID;
                if (sessionUser != 0)
                    screen.AddArgument("session user", sessionUser);
                return screen;
            }

            /// <summary>Button that opens the module's create-item form handed over in OpenCreateItemForm.</summary>
            private static void AddCreateItem(PopScreen screen)
            {
                screen.AddCallback("CreateItem", "Create item", false, text =>
                {
                    Action open = OpenCreateItemForm;
                    if (open == null)
                        return "no create-item form handed over";
                    open();
                    return "create-item form closed";
                });
            }

            /// <summary>Button that calls a mask editor with the typed mask code and shows the mask it returns.</summary>
            private static void AddMaskEditor(PopScreen screen, Func<string, string> maskEditor)
            {
                if (maskEditor != null)
                    screen.AddCallback("MaskEditor", "Edit mask", true, text => PopScreen.Returned(maskEditor(text)));
            }

            /// <summary>Button that calls a cashier picker and shows the cashier it returns.</summary>
            private static void AddCashierPicker(PopScreen screen, Func<string> cashierPicker)
            {
                if (cashierPicker != null)
                    screen.AddCallback("CashierPicker", "Pick cashier", false, text => PopScreen.Returned(cashierPicker()));
            }

            public static void OpenQRPReport(IMDIController controller, string report, Action<string, int> openDrillDown, object filters)
            {
                var screen = Screen("OpenQRPReport", "controller", controller, "report", report, "filters", filters);
                if (openDrillDown != null)
                {
                    // Typed as "name:id", for example "cashier:5".
                    screen.AddCallback("DrillDown", "Drill down (name:id)", true, text =>
                    {
                        string name;
                        string value = SplitDrillDown(text, out name);
                        int id = checked((int)PopScreen.ParseNumber(value));
                        openDrillDown(name, id);
                        return "drill-down " + name + " " + id + " done";
                    });
                }
                // Typed as "name:value". A "customer" drill-down is handed the engine's customer card for that
                // customer; any other name is handed the typed value.
                screen.AddCallback("DrillDownWithForm", "Drill down with form (name:value)", true, text =>
                {
                    Action<string, object> invoke = invokeDrillDownWithForm;
                    if (invoke == null)
                        return "no drill-down handed over";
                    string name;
                    string value = SplitDrillDown(text, out name);
                    if (string.Equals(name, "customer", StringComparison.OrdinalIgnoreCase))
                    {
                        using (var card = new frmCustomerCard(value))
                            invoke(name, card);
                        return "drill-down " + name + " " + value + " done (customer card closed)";
                    }
                    invoke(name, value);
                    return "drill-down " + name + " " + value + " done";
                });
                screen.ShowOwned(controller);
            }

            private static string SplitDrillDown(string text, out string name)
            {
                int colon = text.IndexOf(':');
                if (colon < 0)
                    throw new FormatException("type name:value");
                name = text.Substring(0, colon).Trim();
                return text.Substring(colon + 1).Trim();
            }

            public static void ShowReport(string report, object filters)
            {
                Screen("ShowReport", "report", report, "filters", filters).ShowOwned(null);
            }

            public static void OpenStoreConfiguration(IMDIController controller, Func<string, string> maskEditor, IModuleContext module, EnumDisplayStoreDetails details)
            {
                var screen = Screen("OpenStoreConfiguration", "controller", controller, "module", module, "details", details);
                AddMaskEditor(screen, maskEditor);
                screen.ShowOwned(controller);
            }

            public static void OpenItemSettings(IMDIController controller, Func<string, string> maskEditor, IModuleContext module, EnumDisplayStoreDetails details)
            {
                var screen = Screen("OpenItemSettings", "controller", controller, "module", module, "details", details);
                AddMaskEditor(screen, maskEditor);
                screen.ShowOwned(controller);
            }

            public static void OpenRMSItem(IMDIController controller, int cashierId)
            {
                var screen = Screen("OpenRMSItem", "controller", controller, "cashier", cashierId);
                AddCreateItem(screen);
                screen.ShowOwned(controller);
            }

            public static void OpenOfflineInv(IMDIController controller, int cashierId)
            {
                Screen("OpenOfflineInv", "controller", controller, "cashier", cashierId).ShowOwned(controller);
            }

            public static void OpenTimeClock(IMDIController controller, Func<string> cashierPicker)
            {
                var screen = Screen("OpenTimeClock", "controller", controller);
                AddCashierPicker(screen, cashierPicker);
                screen.ShowOwned(controller);
            }

            public static void OpenCustomers(IMDIController controller, Action<long> accountRecord, Func<string> cashierPicker)
            {
                var screen = Screen("OpenCustomers", "controller", controller);
                if (accountRecord != null)
                {
                    screen.AddCallback("AccountRecord", "Open account record", true, text =>
                    {
                        long account = PopScreen.ParseNumber(text);
                        accountRecord(account);
                        return "account " + account + " opened";
                    });
                }
                AddCashierPicker(screen, cashierPicker);
                screen.ShowOwned(controller);
            }

            public static void OpenProfile(IMDIController controller, Action<int> tokenList)
            {
                var screen = Screen("OpenProfile", "controller", controller);
                if (tokenList != null)
                {
                    screen.AddCallback("TokenList", "Token list of profile", true, text =>
                    {
                        int profile = checked((int)PopScreen.ParseNumber(text));
                        tokenList(profile);
                        return "token list of profile " + profile + " closed";
                    });
                }
                screen.ShowOwned(controller);
            }

            public static void OpenOrder(IMDIController controller, PurchaseOrderType orderType, bool entry)
            {
                Screen("OpenOrder", "controller", controller, "order type", orderType, "entry (not history)", entry).ShowOwned(controller);
            }

            public static void OpenInvoice(IMDIController controller, InvoiceType invoiceType, bool entry)
            {
                Screen("OpenInvoice", "controller", controller, "invoice type", invoiceType, "entry (not history)", entry).ShowOwned(controller);
            }

            public static void OpenReceipt(IMDIController controller, ReceiptType receiptType)
            {
                Screen("OpenReceipt", "controller", controller, "receipt type", receiptType).ShowOwned(controller);
            }

            public static void OpenReqWksh(IMDIController controller, int worksheetId, PurchaseOrderType orderType)
            {
                Screen("OpenReqWksh", "controller", controller, "worksheet", worksheetId, "order type", orderType).ShowOwned(controller);
            }

            public static void OpenInvWksh(IMDIController controller, int worksheetId)
            {
                Screen("OpenInvWksh", "controller", controller, "worksheet", worksheetId).ShowOwned(controller);
            }

            public static void OpenItemWizard(IMDIController controller)
            {
                var screen = Screen("OpenItemWizard", "controller", controller);
                AddCreateItem(screen);
                screen.ShowOwned(controller);
            }

            public static void OpenAdvItemUpdateWizard(IMDIController controller)
            {
                var screen = Screen("OpenAdvItemUpdateWizard", "controller", controller);
                AddCreateItem(screen);
                screen.ShowOwned(controller);
            }

            public static void OpenItemProperties(IMDIController controller)
            {
                var screen = Screen("OpenItemProperties", "controller", controller);
                AddCreateItem(screen);
                screen.ShowOwned(controller);
            }

            public static void OpenRMSDepartment(IMDIController controller)
            {
                var screen = Screen("OpenRMSDepartment", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenRMSCategory(IMDIController controller)
            {
                var screen = Screen("OpenRMSCategory", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenCharge(IMDIController controller)
            {
                var screen = Screen("OpenCharge", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenItemMessage(IMDIController controller)
            {
                var screen = Screen("OpenItemMessage", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenItemTax(IMDIController controller)
            {
                var screen = Screen("OpenItemTax", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenSalesRepresentative(IMDIController controller)
            {
                var screen = Screen("OpenSalesRepresentative", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenSalesTax(IMDIController controller)
            {
                var screen = Screen("OpenSalesTax", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenQuantityDiscount(IMDIController controller)
            {
                var screen = Screen("OpenQuantityDiscount", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenTenderTypes(IMDIController controller)
            {
                var screen = Screen("OpenTenderTypes", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenChecks(IMDIController controller)
            {
                var screen = Screen("OpenChecks", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenCustomPosButton(IMDIController controller)
            {
                var screen = Screen("OpenCustomPosButton", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenPOSUserRoles(IMDIController controller)
            {
                var screen = Screen("OpenPOSUserRoles", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenPostClosedBatches(IMDIController controller)
            {
                var screen = Screen("OpenPostClosedBatches", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenUpdateBatchInfoList(IMDIController controller)
            {
                var screen = Screen("OpenUpdateBatchInfoList", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenLayouts(IMDIController controller)
            {
                var screen = Screen("OpenLayouts", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenPanels(IMDIController controller)
            {
                var screen = Screen("OpenPanels", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenTares(IMDIController controller)
            {
                var screen = Screen("OpenTares", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenManagerUserRoles(IMDIController controller)
            {
                var screen = Screen("OpenManagerUserRoles", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenSupplier(IMDIController controller)
            {
                var screen = Screen("OpenSupplier", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenShipVia(IMDIController controller)
            {
                var screen = Screen("OpenShipVia", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenShippingCarrier(IMDIController controller)
            {
                var screen = Screen("OpenShippingCarrier", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenPayTerm(IMDIController controller)
            {
                var screen = Screen("OpenPayTerm", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenPurchaser(IMDIController controller)
            {
                var screen = Screen("OpenPurchaser", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenSupplierWksh(IMDIController controller)
            {
                var screen = Screen("OpenSupplierWksh", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenNetDisplayChannels(IMDIController controller)
            {
                var screen = Screen("OpenNetDisplayChannels", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenReasonCode(IMDIController controller)
            {
                var screen = Screen("OpenReasonCode", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenPoleDisplay(IMDIController controller)
            {
                var screen = Screen("OpenPoleDisplay", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenPOSProfile(IMDIController controller)
            {
                var screen = Screen("OpenPOSProfile", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenPasswordPolicy(IMDIController controller)
            {
                var screen = Screen("OpenPasswordPolicy", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenRegister(IMDIController controller)
            {
                var screen = Screen("OpenRegister", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenPOSTaskPad(IMDIController controller)
            {
                var screen = Screen("OpenPOSTaskPad", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenReceiptFormats(IMDIController controller)
            {
                var screen = Screen("OpenReceiptFormats", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenPurchaseLimit(IMDIController controller)
            {
                var screen = Screen("OpenPurchaseLimit", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenDeviceProfile(IMDIController controller)
            {
                var screen = Screen("OpenDeviceProfile", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenfunctProfile(IMDIController controller)
            {
                var screen = Screen("OpenfunctProfile", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenInvtWksh(IMDIController controller)
            {
                var screen = Screen("OpenInvtWksh", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void Open_JournalViewer(IMDIController controller)
            {
                var screen = Screen("Open_JournalViewer", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenCustomerPolicy(IMDIController controller)
            {
                var screen = Screen("OpenCustomerPolicy", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenCreateDbWizard(IMDIController controller)
            {
                var screen = Screen("OpenCreateDbWizard", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void Reindex(IMDIController controller)
            {
                var screen = Screen("Reindex", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void NewQuery(IMDIController controller)
            {
                var screen = Screen("NewQuery", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void Resource(IMDIController controller)
            {
                var screen = Screen("Resource", "controller", controller);
                screen.ShowOwned(controller);
            }

            public static void OpenLabelDesigner()
            {
                Screen("OpenLabelDesigner").ShowOwned(null);
            }

            public static void BackupDatbase()
            {
                Screen("BackupDatbase").ShowOwned(null);
            }

            public static void SetNextTransNumber()
            {
                Screen("SetNextTransNumber").ShowOwned(null);
            }

            public static void DeleteTransactions()
            {
                Screen("DeleteTransactions").ShowOwned(null);
            }

            public static void DeleteAuditLogs()
            {
                Screen("DeleteAuditLogs").ShowOwned(null);
            }
        }
    }
}
