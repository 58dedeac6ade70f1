/*
 * Drives the module's administration forms through their real controls, for users and their
 * logins, currencies, account types and SMTP settings. Each test builds a TestHost, seeds rows
 * with host.Sql and opens a list or form through the module. It finds controls by field name using
 * reflection, clicks toolbar tools, and then checks both the grid and the database. A Boxes
 * instance runs for the whole of every test: it answers message boxes and pick lists on a timer
 * and records their texts for Saw. Card hands the card that a list tool opens to WhenShown, and
 * Row, User, Count, Column and L read the results back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using MELDADEX.APP.BO;
using MELDADEX.APP.Core;
using MELDADEX.APP.Forms;
using Xunit;

namespace MELDADEX.RMS.Forms.Tests
{
    /// <summary>Users (cashiers) and their logins, currencies, account types and the SMTP settings (groups G2, G3).</summary>
    public class PeopleAndFinanceTests
    {
        [Fact]
        public void UsersListAddEditCopySaveUsersWithPrivileges()
        {
            using (var host = new TestHost())
            using (var boxes = new Boxes())
            {
                // Open returns the list for the given form ID, and the seeded database holds one
                // user, Administrator.
                var list = host.Open<frmCashiersList>(frmCashiersList.FORM_ID);
                Assert.Equal(new[] { "Administrator" }, Column(list, "Name"));
                // FindByKey selects the row with this login number, and the RecEdit and RecCopy
                // tools then act on the selected row.
                list.FindByKey("1");
                Card<frmCashiers>(list, "RecEdit", card =>
                {
                    // The security grid is read through its underlying DataGridView, where
                    // FormattedValue of the Allowed cell is the state the check box shows.
                    var rows = Ctl<UltraGrid>(card, "ultraGridSecurity").View.Rows.Cast<DataGridViewRow>();
                    Assert.All(rows, r => Assert.Equal(true, r.Cells["Allowed"].FormattedValue));    // every right shows checked
                    card.Close();
                });
                Card<frmCashiers>(list, "RecAdd", card =>
                {
                    Type(card, "txtLoginID", "7");
                    Type(card, "txtName", "Mary");
                    Type(card, "txtPassword", "secret");
                    Tick(card, 4);                          // Allowed_ToGenerateXReports
                    Privilege(card, 17).Value = (short)1;   // Allowed_ToGenerateZAndZZReports
                    // SAVE1 is clicked only after all fields are filled, because the assertions
                    // that follow read the rows this save writes.
                    TestHost.Click(card, "SAVE1");
                });
                DataRow row = User(host, "7");
                // Privileges is a bit mask in which security grid row n sets bit n. Ticking row 4
                // and setting row 17 gives 16 + 131072 = 131088.
                Assert.Equal((1L << 4) | (1L << 17), L(row["Privileges"]));
                // Adding a user with a password writes one PasswordHistory row keyed by the new
                // Cashier ID.
                Assert.Equal(1L, L(Row(host, "SELECT COUNT(*) FROM PasswordHistory WHERE CashierID = @p0", row["ID"])[0]));
                boxes.Saw("MSG_CASHIERUPDATE");

                list.FindByKey("7");
                Card<frmCashiers>(list, "RecEdit", card =>
                {
                    // The stored mask is read back into the grid, so row 17 shows 1 again when the
                    // card reopens.
                    Assert.Equal((short)1, Privilege(card, 17).Value);
                    Type(card, "txtName", "Mary Ann");
                    Tick(card, 4);                          // unticked
                    TestHost.Click(card, "SAVE1");
                });
                Assert.Equal("Mary Ann", User(host, "7")["Name"]);
                // Clearing row 4 leaves only bit 17, which is 131072.
                Assert.Equal(1L << 17, L(User(host, "7")["Privileges"]));
                Assert.Contains("Mary Ann", Column(list, "Name"));

                list.FindByKey("7");
                Card<frmCashiers>(list, "RecCopy", card =>
                {
                    // A copy clears the login ID, so a new number must be typed, while the name
                    // and privileges are carried over.
                    Assert.Equal("", Txt(card, "txtLoginID"));
                    Assert.Equal("Mary Ann", Txt(card, "txtName"));
                    Type(card, "txtLoginID", "8");
                    TestHost.Click(card, "SAVE1");
                });
                Assert.Equal(1L << 17, L(User(host, "8")["Privileges"]));
                // Three rows now exist: Administrator, Mary Ann and the copy with the same name.
                Assert.Equal(3, Column(list, "Name").Count);

                // The user is deleted elsewhere meanwhile: edit and copy open no card.
                list.FindByKey("8");
                host.Sql("DELETE FROM Cashier WHERE Number = '8'");
                TestHost.Click(list, "RecEdit");
                TestHost.Click(list, "RecCopy");
                // Edit and Copy find no row for the deleted number, so afterwards no card is
                // visible.
                Assert.DoesNotContain(Application.OpenForms.OfType<frmCashiers>(), f => f.Visible);
            }
        }

        [Fact]
        public void UserDeleteFollowsDatabaseTypeAndRights()
        {
            using (var host = new TestHost())
            using (var boxes = new Boxes())
            {
                // User 7 has an empty mask, and the empty default password is stored encrypted.
                AddUser(host, 7, "Mary", 0);
                var list = host.Open<frmCashiersList>(frmCashiersList.FORM_ID);
                list.FindByKey("7");
                Assert.False(TestHost.Tool(list, "RecDel").Enabled);    // not a server database
                // The database type is a process-wide setting. It is switched to Server here and
                // put back in finally, so a failing assertion cannot leave it changed for other
                // tests.
                var setting = MELDADEX.APP.Core.Shared.AppSettings.Database;
                var before = setting.DatabaseType;
                setting.DatabaseType = MELDADEX.APP.Core.Shared.Contracts.DatabaseType.Server;
                try
                {
                    // The list is refreshed after the switch and before any row is selected.
                    TestHost.Click(list, "Refresh");
                    list.FindByKey("1");
                    TestHost.Click(list, "RecDel");              // oneself: refused
                    boxes.Saw("MSG_DELETE_RIGHTS");
                    list.FindByKey("7");
                    TestHost.Click(list, "RecDel");              // asked, Yes deletes
                    Assert.Equal(new[] { "Administrator" }, Column(list, "Name"));
                    // Only the Administrator row is left in Cashier.
                    Assert.Equal(1, Count(host, "Cashier"));

                    AddUser(host, 9, "Manager", 1 << 9, "pw");   // manager rights, no administrator rights
                    // After this logon the current user is 9, so the copy and delete checks below
                    // are made against the manager's rights rather than the administrator's.
                    Assert.True(((BusinessContext)host.Context).Logon("9", "pw"));
                    TestHost.Click(list, "Refresh");
                    list.FindByKey("1");
                    TestHost.Click(list, "RecCopy");
                    TestHost.Click(list, "RecDel");
                    boxes.Saw("MSG_COPY_RIGHTS");
                    boxes.Saw("MSG_DELETE_ADMINRIGHTS");
                    // Neither refused action changed the table, so Administrator and Manager
                    // remain.
                    Assert.Equal(2, Count(host, "Cashier"));
                }
                finally
                {
                    setting.DatabaseType = before;
                }
            }
        }

        [Fact]
        public void UserPasswordFollowsStorePolicyAndHistory()
        {
            using (var host = new TestHost())
            using (var boxes = new Boxes())
            {
                // The policy requires at least 6 characters, with complexity requiring one
                // upper-case letter and one digit, and keeps a history of the last 2 passwords.
                host.Sql("UPDATE Store SET PasswordLength = 6, ComplexityRequired = 1, NoOfUpperCase = 1, NoOfNumeric = 1, KeepPasswordHistory = 2");
                var list = host.Open<frmCashiersList>(frmCashiersList.FORM_ID);
                Card<frmCashiers>(list, "RecAdd", card =>
                {
                    Type(card, "txtLoginID", "7");
                    Type(card, "txtPassword", "abc1");
                    TestHost.Click(card, "SAVE1");              // too short: refused, the card stays
                    Type(card, "txtPassword", "abcdef1");
                    TestHost.Click(card, "SAVE1");              // no upper-case letter
                    // Both refusals left the table unchanged, so only the administrator exists
                    // while the card is still open.
                    Assert.Equal(1, Count(host, "Cashier"));
                    // Abcdef1 has 7 characters, one upper-case letter and one digit, so it passes
                    // every rule.
                    Type(card, "txtPassword", "Abcdef1");
                    TestHost.Click(card, "SAVE1");
                });
                boxes.Saw("at least 6 characters");
                boxes.Saw("upper-case");
                // The stored value equals Cryptographer.Encrypt of the typed text, so the same
                // plain text always gives the same stored value here.
                Assert.Equal(Cryptographer.Encrypt("Abcdef1"), User(host, "7")["Password"]);

                list.FindByKey("7");
                Card<frmCashiers>(list, "RecEdit", card =>
                {
                    Type(card, "txtPassword", "Abcdef1");
                    TestHost.Click(card, "SAVE1");              // a recent password: refused
                    boxes.Saw("used recently");
                    Type(card, "txtPassword", "Xyzabc2");
                    TestHost.Click(card, "SAVE1");
                });
                // Two history rows exist, one from the add and one from the accepted change, and
                // the refused reuse adds none.
                Assert.Equal(2L, L(Row(host, "SELECT COUNT(*) FROM PasswordHistory")[0]));
                Assert.Equal(Cryptographer.Encrypt("Xyzabc2"), User(host, "7")["Password"]);
            }
        }

        [Fact]
        public void UserPasswordIsShownPlainAndStoredEncrypted()
        {
            using (var host = new TestHost())
            using (var boxes = new Boxes())
            {
                // The policy requires 8 characters and at least one digit.
                host.Sql("UPDATE Store SET PasswordLength = 8, ComplexityRequired = 1, NoOfNumeric = 1");
                // summer24 has 8 characters and two digits, so it meets the policy without change.
                AddUser(host, 7, "Mary", 0, "summer24");
                var list = host.Open<frmCashiersList>(frmCashiersList.FORM_ID);
                list.FindByKey("7");
                Card<frmCashiers>(list, "RecEdit", card =>
                {
                    // The card shows the stored password decrypted back to its plain text.
                    Assert.Equal("summer24", Txt(card, "txtPassword"));
                    Type(card, "txtTelephone", "555-0100");
                    TestHost.Click(card, "SAVE1");              // the password is not typed again: it meets the policy
                });
                // The row is compared as a whole, so the password must still equal a single
                // encryption of summer24 after a save that touched only the telephone.
                Assert.Equal(new object[] { "555-0100", Cryptographer.Encrypt("summer24") }, Row(host, "SELECT Telephone, Password FROM Cashier WHERE Number = '7'").ItemArray);

                list.FindByKey("7");
                Card<frmCashiers>(list, "RecEdit", card =>
                {
                    Type(card, "txtPassword", "short");
                    TestHost.Click(card, "SAVE1");              // refused, the card stays
                    boxes.Answer = DialogResult.No;             // close without saving
                    card.Close();
                });
                boxes.Saw("at least 8 characters");
                // The refused short password never reached the table, and closing with No
                // discarded the card.
                Assert.Equal(Cryptographer.Encrypt("summer24"), User(host, "7")["Password"]);
            }
        }

        [Fact]
        public void UserRolePicksSetRolesPrivilegesAndLimits()
        {
            using (var host = new TestHost())
            using (var boxes = new Boxes())
            {
                // CASH is the first role inserted, so it gets ID 1. Its privileges are bits 17 and
                // 2, its limit type is 1 and its amount is 20.
                host.Sql("INSERT INTO UserRole (Code, Name, RoleType, Privileges, OverShortLimitType, MaxOverShortAmount) VALUES ('CASH', 'Cashier role', 1, @p0, 1, 20)", (1 << 17) | (1 << 2));
                // MGR, with role type 0, becomes role ID 2. Boxes answers each pick list with its
                // first row, and the saved POSRoleID and StoreManagerID match these two roles.
                host.Sql("INSERT INTO UserRole (Code, Name, RoleType) VALUES ('MGR', 'Managers', 0)");
                AddUser(host, 7, "Mary", 1 << 4);
                var list = host.Open<frmCashiersList>(frmCashiersList.FORM_ID);
                list.FindByKey("7");
                Card<frmCashiers>(list, "RecEdit", card =>
                {
                    var posRole = Ctl<UltraTextEditor>(card, "txtRMHPOSRole");
                    // Picking the role loads the role's privileges into the grid, and bit 4 from
                    // Mary's own mask is not among them, so row 4 reads 0.
                    EditorClick(posRole, "POSRole");
                    Assert.Equal("Cashier role", posRole.Text);
                    Assert.Equal((short)0, Privilege(card, 4).Value);
                    EditorClick(posRole, "Delete");             // back to the user's own privileges and limits
                    Assert.Equal((short)1, Privilege(card, 4).Value);
                    // Mary's own limit amount is 0, and it is shown again once the role is
                    // removed.
                    Assert.Equal(0m, Convert.ToDecimal(Ctl<UltraNumericEditor>(card, "txtLimitAmount").Value));
                    EditorClick(posRole, "POSRole");
                    EditorClick(Ctl<UltraTextEditor>(card, "txtMELDADEXStoreManagerRole"), "StoreManagerRole");
                    TestHost.Click(card, "SAVE1");
                });
                DataRow row = User(host, "7");
                // With a POS role saved, the user's mask and limits are the role's: (1<<17)|(1<<2)
                // = 131076, limit type 1 and amount 20.
                Assert.Equal(new[] { 1L, 2L, (1L << 17) | (1L << 2), 1L, 20L },
                    new[] { "POSRoleID", "StoreManagerID", "Privileges", "OverShortLimitType", "MaxOverShortAmount" }.Select(c => L(row[c])));

                // The list shows the POS role code column under the LBL_RMHPOSROLE resource key.
                UltraGridColumn pos = Ctl<UltraGrid>(list, "ListGrid").DisplayLayout.Bands[0].Columns["POSCode"];
                Assert.False(pos.Hidden);
                Assert.Equal("LBL_RMHPOSROLE", pos.Header.Caption);
                Assert.Contains("CASH", Column(list, "POSCode"));
            }
        }

        [Fact]
        public void UserInactiveAndFullAccessRulesAndStatusFilter()
        {
            using (var host = new TestHost())
            using (var boxes = new Boxes())
            {
                // the administrator's full access comes from a store manager role only
                host.Sql("INSERT INTO UserRole (Code, Name, RoleType, Privileges) VALUES ('FULL', 'Full Access', 0, @p0)", 1 << 16);
                // Bit 9 is 512 in the administrator's own mask, and StoreManagerID 1 points at the
                // FULL role inserted just above.
                host.Sql("UPDATE Cashier SET Privileges = @p0, StoreManagerID = 1 WHERE ID = 1", 1 << 9);
                AddUser(host, 7, "Mary", 0);
                var list = host.Open<frmCashiersList>(frmCashiersList.FORM_ID);
                list.FindByKey("1");
                Card<frmCashiers>(list, "RecEdit", card =>
                {
                    var inactive = Ctl<UltraCheckEditor>(card, "chkInactive");
                    inactive.Checked = true;                    // one's own login: refused
                    Assert.False(inactive.Checked);
                    boxes.Saw("MSG_CASHIER_INACTIVE");
                    // Delete clears the store manager role on the card, which removes the only
                    // grant of bit 16.
                    EditorClick(Ctl<UltraTextEditor>(card, "txtMELDADEXStoreManagerRole"), "Delete");
                    TestHost.Click(card, "SAVE1");              // nobody would have full access: refused
                    boxes.Saw("Full Access");
                    boxes.Answer = DialogResult.No;             // close without saving
                    card.Close();
                    // The answer is set back to Yes so later boxes in this test are confirmed.
                    boxes.Answer = DialogResult.Yes;
                });
                // The card closed without saving, so the administrator still has role 1.
                Assert.Equal(1L, L(Row(host, "SELECT StoreManagerID FROM Cashier WHERE ID = 1")[0]));

                list.FindByKey("7");
                Card<frmCashiers>(list, "RecEdit", card =>
                {
                    Ctl<UltraCheckEditor>(card, "chkInactive").Checked = true;
                    // Ticking Inactive for another user is accepted, and the status label shows
                    // the MSG_INACTIVE_USER resource key.
                    Assert.Equal("MSG_INACTIVE_USER", Txt(card, "lblUserStatus"));
                    TestHost.Click(card, "SAVE1");
                });
                Assert.Equal(1L, L(User(host, "7")["Inactive"]));

                // The filter is a combo tool in the toolbar manager. Index 0 shows active users
                // and index 1 inactive ones, as the two assertions show.
                var filter = (ComboBoxTool)Ctl<UltraToolbarsManager>(list, "ToolBar").Tools["cmbFilter"];
                filter.SelectedIndex = 0;
                Assert.Equal(new[] { "Administrator" }, Column(list, "Name"));
                filter.SelectedIndex = 1;
                Assert.Equal(new[] { "Mary" }, Column(list, "Name"));
            }
        }

        [Fact]
        public void LoginLinksAreEditedInTheGridAndSaved()
        {
            using (var host = new TestHost())
            using (var boxes = new Boxes())
            {
                // These logins get IDs 1 and 2 in insertion order, so clerk is 2.
                host.Sql("INSERT INTO Login (Code, Name) VALUES ('sa', 'System'), ('clerk', 'Clerk')");
                // This form is opened with a menu key instead of a form key, and its checks run
                // once it is shown.
                TestHost.WhenShown<frmLoginCashierListEdit>(() => host.Module.Execute(ModuleAppHelper.CreateMenuKey(100, frmLoginCashierListEdit.FORM_ID), null), form =>
                {
                    Assert.Equal(new[] { "1" }, Column(form, "Number"));
                    // Setting the cell links the administrator to login 2, and RecSave writes it
                    // to Cashier.LoginID.
                    Ctl<UltraGrid>(form, "ListGrid").Rows[0].Cells["LoginID"].Value = 2;
                    TestHost.Click(form, "RecSave");
                    form.Close();
                });
                Assert.Equal(2L, L(Row(host, "SELECT LoginID FROM Cashier WHERE ID = 1")[0]));
            }
        }

        [Fact]
        public void CurrencyAddEditCopyDeleteKeepRatesReciprocalAndLocale()
        {
            using (var host = new TestHost())
            using (var boxes = new Boxes())
            {
                // EUR is seeded with both rates, 0.5 and 2, which are reciprocals, and locale
                // 1031.
                host.Sql("INSERT INTO Currency (Code, Description, ExchangeRate, ConversionRate, LocaleID) VALUES ('EUR', 'Euro', 0.5, 2, 1031)");
                var list = host.Open<frmCurrenciesList>(frmCurrenciesList.FORM_ID);
                // The grid shows the locale as the culture's DisplayName, not as the number.
                Assert.Equal(new System.Globalization.CultureInfo(1031).DisplayName, Ctl<UltraGrid>(list, "ListGrid").Rows[0].Cells["LocaleID"].Text);
                Card<frmCurrency>(list, "RecAdd", card =>
                {
                    Type(card, "txtCurDescription", "Dollar");
                    Type(card, "txtCode", "USD");
                    Ctl<UltraComboEditor>(card, "cmbLocale").Value = 1033;
                    // Only the conversion rate is typed, and the exchange rate is saved as its
                    // reciprocal: 1/4 = 0.25.
                    Ctl<UltraNumericEditor>(card, "txtConversionRate").Text = "4";
                    TestHost.Click(card, "SAVE1");
                });
                // The database returns LocaleID as a long and the rates as doubles, so the
                // expected values are written as 1033L, 4.0 and 0.25.
                Assert.Equal(new object[] { 1033L, 4.0, 0.25 }, Row(host, "SELECT LocaleID, ConversionRate, ExchangeRate FROM Currency WHERE Code = 'USD'").ItemArray);
                Assert.Contains("Dollar", Column(list, "Description"));

                list.FindByKey("EUR");
                Card<frmCurrency>(list, "RecEdit", card =>
                {
                    Assert.Equal(1031, Ctl<UltraComboEditor>(card, "cmbLocale").Value);
                    Ctl<UltraNumericEditor>(card, "txtConversionRate").Text = "5";
                    Ctl<UltraComboEditor>(card, "cmbLocale").Value = 1036;
                    TestHost.Click(card, "SAVE1");
                });
                // Changing the conversion rate to 5 recomputes the exchange rate as 1/5 = 0.2, and
                // the new locale is saved with it.
                Assert.Equal(new object[] { 1036L, 5.0, 0.2 }, Row(host, "SELECT LocaleID, ConversionRate, ExchangeRate FROM Currency WHERE Code = 'EUR'").ItemArray);

                list.FindByKey("EUR");
                Card<frmCurrency>(list, "RecCopy", card =>
                {
                    // A copy clears the description and, as the check below shows, keeps the
                    // locale and conversion rate.
                    Assert.Equal("", Txt(card, "txtCurDescription"));
                    Type(card, "txtCurDescription", "Franc");
                    Type(card, "txtCode", "FRF");
                    TestHost.Click(card, "SAVE1");
                });
                Assert.Equal(new object[] { 1036L, 5.0 }, Row(host, "SELECT LocaleID, ConversionRate FROM Currency WHERE Code = 'FRF'").ItemArray);

                list.FindByKey("EUR");
                TestHost.Click(list, "RecDel");
                // Deleting EUR removes it from both the grid and the table.
                Assert.Equal(new[] { "Dollar", "Franc" }, Column(list, "Description"));
                Assert.Equal(2, Count(host, "Currency"));

                host.Sql("DELETE FROM Currency WHERE Code = 'FRF'"); // gone behind the list's back: no card opens, nothing throws
                list.FindByKey("FRF");
                TestHost.Click(list, "RecEdit");
                TestHost.Click(list, "RecCopy");

                boxes.Answer = DialogResult.No;                 // closing keeps nothing
                Card<frmCurrency>(list, "RecAdd", card =>
                {
                    Type(card, "txtCurDescription", "Euro");
                    Type(card, "txtCode", "EUR");
                    Ctl<UltraComboEditor>(card, "cmbLocale").Value = -2;
                    Ctl<UltraNumericEditor>(card, "txtExchangeRate").Text = "0.5";
                    // SetValues is called directly to refresh the card's labels from its editors
                    // before the label is read.
                    card.SetValues();
                    Assert.StartsWith("€", Txt(card, "label4"));
                    Ctl<UltraComboEditor>(card, "cmbLocale").Value = "French";  // typed, no item: the first culture of that name
                    TestHost.Click(card, "SAVE1");
                    // CLOSE with the No answer discards only unsaved changes, and the EUR row
                    // written by SAVE1 stays.
                    TestHost.Click(card, "CLOSE");
                });
                // The expected LCID is found the same way the card resolves the typed name: the
                // first culture whose English name starts with French.
                Assert.Equal(System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures).First(c => c.EnglishName.StartsWith("French")).LCID,
                    L(Row(host, "SELECT LocaleID FROM Currency WHERE Code = 'EUR'")[0]));
            }
        }

        [Fact]
        public void AccountTypeAddEditCopyDeleteWithDueDaysAndChecks()
        {
            using (var host = new TestHost())
            using (var boxes = new Boxes())
            {
                // The list is opened by its numeric form ID, and the AccountType table starts
                // empty.
                var list = host.Open<frmAccountTypeList>(941000139);
                Assert.Empty(Column(list, "Description"));
                Card<frmAccountType>(list, "RecAdd", card =>
                {
                    Type(card, "txtDescription", "Net 25");
                    Ctl<UltraNumericEditor>(card, "txtMinimumPayment").Value = -5m;
                    // Choosing the closing date disables the invoice date editor, so only one day
                    // count is entered.
                    Ctl<RadioButton>(card, "rdClosingDate").Checked = true;
                    Assert.False(Ctl<Control>(card, "txtInvoiceDate").Enabled);
                    Type(card, "txtClosingDate", "25");
                    TestHost.Click(card, "SAVE1");              // a negative minimum payment is refused
                    boxes.Saw("VAL_MIN_PAYMENT_MUST_POSITIVE");
                    Ctl<UltraNumericEditor>(card, "txtMinimumPayment").Value = 10m;
                    TestHost.Click(card, "SAVE1");
                });
                // The closing date option saves DateDueType 1, and its typed 25 becomes
                // GracePeriod. The minimum payment is 10.0 after the negative value was refused.
                Assert.Equal(new object[] { 1L, 25L, 10.0 }, Row(host, "SELECT DateDueType, GracePeriod, MinimumPayment FROM AccountType").ItemArray);
                Assert.Equal(new[] { "Net 25" }, Column(list, "Description"));

                list.FindByKey("1");
                Card<frmAccountType>(list, "RecEdit", card =>
                {
                    // The card reloads the option and puts GracePeriod back into the closing date
                    // editor.
                    Assert.True(Ctl<RadioButton>(card, "rdClosingDate").Checked);
                    Assert.Equal("25", Txt(card, "txtClosingDate"));
                    Ctl<RadioButton>(card, "rdInvoiceDate").Checked = true;
                    Type(card, "txtInvoiceDate", "30");
                    TestHost.Click(card, "SAVE1");
                });
                // The invoice date option saves DateDueType 2, and its 30 replaces the grace
                // period.
                Assert.Equal(new object[] { 2L, 30L }, Row(host, "SELECT DateDueType, GracePeriod FROM AccountType WHERE ID = 1").ItemArray);

                list.FindByKey("1");
                Card<frmAccountType>(list, "RecCopy", card =>
                {
                    // A copy keeps the day count in the invoice date editor.
                    Assert.Equal("30", Txt(card, "txtInvoiceDate"));
                    Type(card, "txtDescription", "Net 30");
                    TestHost.Click(card, "SAVE1");
                });
                Assert.Equal(30L, L(Row(host, "SELECT GracePeriod FROM AccountType WHERE Description = 'Net 30'")[0]));

                list.FindByKey("1");
                TestHost.Click(list, "RecDel");
                // Deleting ID 1 leaves only the copy, Net 30.
                Assert.Equal(new[] { "Net 30" }, Column(list, "Description"));
                Assert.Equal(1, Count(host, "AccountType"));

                boxes.Answer = DialogResult.No;                 // closing keeps nothing
                Card<frmAccountType>(list, "RecAdd", card =>
                {
                    Type(card, "txtInterestRate", "");
                    TestHost.Click(card, "SAVE1");              // the empty rate stays unwritten; the card's own check fails on it
                    boxes.Saw("Input string was not in a correct format");
                    TestHost.Click(card, "CLOSE");
                });
                // Neither the failed save nor the close added a row.
                Assert.Equal(1, Count(host, "AccountType"));
            }
        }

        [Fact]
        public void CommunicationSettingsLoadAndSave()
        {
            using (var host = new TestHost())
            using (var boxes = new Boxes())
            {
                // Row 1 of Communication is seeded with old values, so the form's load can be
                // checked before it is edited.
                host.Sql("UPDATE Communication SET SmtpServer = 'mail.old', SmtpPort = 26 WHERE ID = 1");
                TestHost.WhenShown<frmCommunication>(() => host.Module.Execute(ModuleAppHelper.CreateFormKey(frmCommunication.FORM_ID), null), form =>
                {
                    var user = Ctl<UltraTextEditor>(form, "txtUser");
                    Assert.Equal("mail.old", Txt(form, "txtServer"));
                    Assert.Equal(26, Convert.ToInt32(Ctl<UltraNumericEditor>(form, "numPortNumber").Value));
                    Assert.True(user.ReadOnly);                 // only LOGIN takes a user
                    // Setting the authentication to LOGIN makes the user editor writable.
                    Ctl<UltraComboEditor>(form, "cmbAuth").Value = MELDADEX.APP.Common.rhCommunication.SmtpAuthenticationMethod.LOGIN;
                    Assert.False(user.ReadOnly);
                    // Focus is moved into each editor before typing and away afterwards, as a user
                    // would, before SAVE1 reads the values.
                    Ctl<Control>(form, "txtServer").Focus();
                    Type(form, "txtServer", "mail.new");
                    user.Focus();
                    user.Text = "clerk";
                    Ctl<Control>(form, "txtEMail").Focus();
                    TestHost.Click(form, "SAVE1");
                });
                // LOGIN is stored as SmtpAuthentication 1, next to the new server and user.
                Assert.Equal(new object[] { "mail.new", "clerk", 1L }, Row(host, "SELECT SmtpServer, SmtpUser, SmtpAuthentication FROM Communication").ItemArray);
            }
        }

        // ---- helpers ----

        private static void Card<T>(Form list, string tool, Action<T> act) where T : Form
        {
            // The click opens the card, and the checks run on the shown form of type T.
            TestHost.WhenShown<T>(() => TestHost.Click(list, tool), act);
        }

        private static void AddUser(TestHost host, int number, string name, int privileges, string password = "")
        {
            // Number is stored as text, and the password is encrypted even when it is empty.
            host.Sql("INSERT INTO Cashier (Number, Name, Privileges, Password) VALUES (@p0, @p1, @p2, @p3)", number.ToString(), name, privileges, Cryptographer.Encrypt(password));
        }

        /// <summary>
        /// Walks from the form's own type up through its base types, looking only at fields each
        /// class declares itself, so private designer fields of base forms are found too. The most
        /// derived match wins, and a name no class declares throws MissingFieldException.
        /// </summary>
        private static T Ctl<T>(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null)
                    return (T)f.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, name);
        }

        private static string Txt(Form form, string control)
        {
            return Ctl<Control>(form, control).Text;
        }

        private static void Type(Form form, string editor, string text)
        {
            // Setting Text directly replaces the editor's contents without sending key events.
            Ctl<UltraTextEditor>(form, editor).Text = text;
        }

        private static void EditorClick(UltraTextEditor editor, string key)
        {
            // The editor button with this Key has an index among ButtonsRight, and that index is
            // used to pick the button among the editor's Button children.
            int index = editor.ButtonsRight.Cast<EditorButtonBase>().ToList().FindIndex(b => b.Key == key);
            Assert.True(index >= 0, "no button " + key);
            TestHost.AllControls(editor).OfType<Button>().ElementAt(index).PerformClick();
        }

        private static List<object> Column(Form list, string key)
        {
            // Returns the raw cell values in grid row order, not their formatted text, so the
            // ordered assertions depend on the grid's sort.
            return Ctl<UltraGrid>(list, "ListGrid").Rows.Cast<UltraGridRow>().Select(r => r.Cells[key].Value).ToList();
        }

        /// <summary>Clicks the privilege's check box as a user does: its cell becomes the current one, then the box is clicked.</summary>
        private static void Tick(Form card, int index)
        {
            // The DataGridView behind the security grid receives the click.
            DataGridView view = Ctl<UltraGrid>(card, "ultraGridSecurity").View;
            // The cell is made current before the click because the card reacts to the current
            // cell. Raising the protected OnCellContentClick through reflection fires the same
            // event as a mouse click, and a second call toggles the box back.
            view.CurrentCell = view.Rows[index].Cells["Allowed"];
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view, new object[] { new DataGridViewCellEventArgs(view.CurrentCell.ColumnIndex, index) });
        }

        private static UltraGridCell Privilege(Form card, int index)
        {
            // Reads the cell through the UltraGrid, whose Value is a short: 1 for allowed and 0
            // for not.
            return Ctl<UltraGrid>(card, "ultraGridSecurity").Rows[index].Cells["Allowed"];
        }

        private static long L(object value)
        {
            // Database integers come back as different numeric types, so all are widened to long
            // before comparison.
            return Convert.ToInt64(value);
        }

        private static DataRow User(TestHost host, string number)
        {
            return Row(host, "SELECT * FROM Cashier WHERE Number = @p0", number);
        }

        private static int Count(TestHost host, string table)
        {
            // Rows are counted by reading the whole table, and the table name is joined into the
            // SQL text.
            return host.Sql("SELECT * FROM " + table).Rows.Count;
        }

        private static DataRow Row(TestHost host, string sql, params object[] args)
        {
            // Returns the first result row, and the indexer throws when the query returns no rows.
            return host.Sql(sql, args).Rows[0];
        }

        /// <summary>Answers every message box shown meanwhile (with Answer), keeping their texts, and takes the first row of the POS engine's pick lists.</summary>
        private sealed class Boxes : IDisposable
        {
            /// <summary>
            /// Every message text seen during the test, in the order the boxes appeared.
            /// </summary>
            public readonly List<string> Texts = new List<string>();
            /// <summary>
            /// Applied to every box until a test changes it, for example to No so that closing a
            /// card discards it.
            /// </summary>
            public DialogResult Answer = DialogResult.Yes;
            /// <summary>
            /// Polls every 40 ms, on the UI thread, while the test blocks inside modal forms.
            /// </summary>
            private readonly Timer _timer = new Timer { Interval = 40 };

            public Boxes()
            {
                _timer.Tick += (s, e) =>
                {
                    // Message boxes are matched by type name. The open forms are copied with
                    // ToList first, because setting DialogResult closes a box and changes
                    // OpenForms.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // The text comes from the box's private msgbox_text field, or from its
                        // window title when that field is absent.
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        Texts.Add(text != null ? Convert.ToString(text.GetValue(f)) : f.Text);
                        f.DialogResult = Answer;
                    }
                    // Pick lists are recognised by their "POP - " title, and clicking btnOK
                    // accepts the current row, which is the first one.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Text.StartsWith("POP - ")).ToList())
                        TestHost.AllControls(f).OfType<Button>().First(b => b.Name == "btnOK").PerformClick();
                };
                _timer.Start();
            }

            public void Saw(string text)
            {
                // Passes when any recorded text contains the fragment anywhere, so a resource key
                // or a phrase is enough.
                Assert.Contains(Texts, t => t.Contains(text));
            }

            public void Dispose()
            {
                // The timer is stopped before it is disposed so no tick runs after the test's host
                // is gone.
                _timer.Stop();
                _timer.Dispose();
            }
        }
    }
}
