/*
 * Drives the item tool screens through the module against the test host's database. Each test
 * seeds tables with SQL, opens a screen by form key or lookup call, acts on its controls and then
 * checks the database or the object the lookup returned. Modal screens go through
 * TestHost.WhenShown: the first delegate opens the screen and the second acts on it while it is
 * shown, so anything the first delegate captures is checked only after the second has closed the
 * screen. Type and Press give the control focus before acting, so an editor being left validates
 * in the same order as for a user.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using MELDADEX.APP.Forms;
using MELDADEX.Fashion.BO;
using MELDADEX.RMS.BO;
using Mono.Data.Sqlite;
using Xunit;

namespace MELDADEX.RMS.Forms.Tests
{
    /// <summary>Item tools: new-item worksheet, code mask editor, item and customer lookups, printer settings, HQ item link, POS add-in.</summary>
    public class ItemToolsTests
    {
        [Fact]
        public void NewItemWorksheetLoadsRowsAndSavesGridEdits()
        {
            using (var host = new TestHost())
            {
                // Rows go in as B2 then A1, yet A1 is expected first, so the worksheet orders its
                // rows by lookup code rather than by insertion.
                host.Sql("INSERT INTO ICWItem (ItemLookupCode, Description, Price) VALUES ('B2', 'Blue shirt', 10), ('A1', 'Red shirt', 5)");
                host.Module.Execute(ModuleAppHelper.CreateFormKey(frmICWItemListEdit.FORM_ID), null);
                var form = TestHost.Find<frmICWItemListEdit>();
                var grid = (UltraGrid)TestHost.Find(form, "ListGrid");
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("A1", grid.Rows[0].Cells["ItemLookupCode"].Value);

                // The edits go only into grid cells, with no separate commit step, so RecSave
                // alone has to carry both values to ICWItem.
                grid.Rows[0].Cells["Description"].Value = "Red shirt XL";
                grid.Rows[0].Cells["Price"].Value = 7.5m;
                TestHost.Click(form, "RecSave");

                Assert.Equal("Red shirt XL", host.Scalar("SELECT Description FROM ICWItem WHERE ItemLookupCode = 'A1'"));
                Assert.Equal(7.5, Convert.ToDouble(host.Scalar("SELECT Price FROM ICWItem WHERE ItemLookupCode = 'A1'")));
            }
        }

        [Fact]
        public void MaskEditorAddsMovesTokensTakesPrefixAndGivesOneAndMask()
        {
            using (var host = new TestHost())
            {
                string result = null;
                // The starting mask holds one token, so the grid opens with one row. Add appends
                // an N token and makes it the active row, and Up moves it to the top.
                TestHost.WhenShown<frmICWMaskEditor>(() => result = ICWMaskEditor.Open("0000IT{D:3}-"), form =>
                {
                    var grid = (UltraGrid)TestHost.Find(form, "listGrid");
                    Assert.Equal(1, grid.Rows.Count);
                    Press(TestHost.Find(form, "cmdAdd"));
                    Assert.Equal(2, grid.Rows.Count);
                    Assert.Equal("N", grid.ActiveRow.Cells["Mask"].Value);
                    Press(TestHost.Find(form, "cmdUp"));
                    Assert.Equal("N", grid.Rows[0].Cells["Mask"].Value);
                    // OK takes the length typed in the grid and the prefix being typed.
                    grid.View.CurrentCell = grid.View.Rows[0].Cells["Length"];
                    grid.View.BeginEdit(true);
                    // The length is left in the cell editor and the prefix box keeps focus, so
                    // SAVE1 has to pick up both pending edits.
                    grid.View.EditingControl.Text = "4";
                    Type(TestHost.Find(form, "txtPrefix"), "AB");
                    TestHost.Click(form, "SAVE1");
                });
                // Traced: the new N token with length 4 now comes before the original {D:3}, AB
                // stands in front, the trailing - is kept and the result begins with 1.
                Assert.Equal("1AB{N:4}{D:3}-", result);

                // This call is not wrapped in WhenShown, so it is expected to give null back
                // without showing the editor.
                Assert.Null(ICWMaskEditor.Open("0x00{N:5}"));
                // Closing the editor on a mask it accepts also gives null, so null does not tell a
                // refused mask from a cancelled edit.
                TestHost.WhenShown<frmICWMaskEditor>(() => result = ICWMaskEditor.Open("1000{N:5}"), form => TestHost.Click(form, "CLOSE"));
                Assert.Null(result);
            }
        }

        [Fact]
        public void ItemLookupFindsByCodeAndGivesThePickedItem()
        {
            using (var host = new TestHost())
            {
                // Of four items, C3 is made inactive and O4 has ItemType 4. With subtype 0 three
                // rows are expected, and with subtype 1 only O4.
                host.Sql("INSERT INTO Item (ItemLookupCode, Description, ItemType, Cost) VALUES ('A1', 'Red', 0, 2.5), ('B2', 'Blue', 0, 0), ('C3', 'Old', 0, 0), ('O4', 'Size', 4, 0)");
                host.Sql("UPDATE Item SET Inactive = 1 WHERE ItemLookupCode = 'C3'");
                object picked = null;
                // The key "b2" is lower case while the stored code is B2, so the lookup is
                // expected to match it regardless of case and make that row active.
                TestHost.WhenShown<frmItemList>(() => picked = host.Module.LookupTable("Item", 0, null, "b2"), form =>
                {
                    var grid = (UltraGrid)TestHost.Find(form, "ListGrid");
                    Assert.Equal(3, grid.Rows.Count);
                    Assert.Equal("B2", grid.ActiveRow.Cells["ItemLookupCode"].Value);
                    Assert.False(TestHost.Tool(form, "RecDel").Enabled);    // a pick list deletes nothing
                    // Cost is parsed from the cell's display text, so the column format must keep
                    // A1's 2.5, and A1 is the first row.
                    Assert.Equal(2.5m, decimal.Parse(grid.Rows[0].Cells["Cost"].Text));
                    Assert.Equal(MELDADEX.APP.Resources.AppResource.COL_CAP_SUB_DESC3, grid.DisplayLayout.Bands[0].Columns["SubDescription3"].Header.Caption);
                    ((Button)TestHost.Find(form, "btnOK")).PerformClick();
                });
                // The lookup hands back a business object, borItemBase, for the row that was
                // current when OK was pressed.
                Assert.Equal("B2", ((borItemBase)picked).ItemLookupCode);

                // Subtype 1 lists the option items only; Cancel picks nothing.
                TestHost.WhenShown<frmItemList>(() => picked = host.Module.LookupTable("Item", 1, null, null), form =>
                {
                    var grid = (UltraGrid)TestHost.Find(form, "ListGrid");
                    Assert.Equal(new object[] { "O4" }, grid.Rows.Select(r => r.Cells["ItemLookupCode"].Value));
                    ((Button)TestHost.Find(form, "btnCancel")).PerformClick();
                });
                Assert.Null(picked);
            }
        }

        [Fact]
        public void CustomerLookupFindsByAccountNumberAndGivesThePickedCustomer()
        {
            using (var host = new TestHost())
            {
                host.Sql("INSERT INTO Customer (AccountNumber, FirstName, LastName) VALUES ('C1', 'Ann', 'Lee'), ('C2', 'Bob', 'Ray')");
                object picked = null;
                TestHost.WhenShown<frmCustomerList>(() => picked = host.Module.LookupTable("Customer", 0, null, "C2"), form =>
                {
                    var grid = (UltraGrid)TestHost.Find(form, "ListGrid");
                    Assert.Equal(2, grid.Rows.Count);
                    // The key C2 makes the second customer the active row when the list opens, and
                    // OK returns that customer.
                    Assert.Equal("C2", grid.ActiveRow.Cells["AccountNumber"].Value);
                    ((Button)TestHost.Find(form, "btnOK")).PerformClick();
                });
                Assert.Equal("C2", ((borCustomerBase)picked).AccountNumber);
            }
        }

        [Fact]
        public void PrinterSettingsSavesThePrinterAndShowsItAgain()
        {
            using (var host = new TestHost())
            {
                // The printer settings screen is reached through a form key built from its numeric
                // ID.
                string key = ModuleAppHelper.CreateFormKey(101113051);
                TestHost.WhenShown<frmPrinterSettings>(() => host.Module.Execute(key, null), form =>
                {
                    TestHost.Find(form, "cmbPrinters").Text = "Zebra ZT410";
                    TestHost.Click(form, "SAVE1");
                });
                // The choice is stored in HostPrinterSetting under frmPrinterSettings.KEY, which
                // is passed as the @p0 parameter.
                Assert.Equal("Zebra ZT410", host.Scalar("SELECT PrinterName FROM HostPrinterSetting WHERE ID = @p0", frmPrinterSettings.KEY));
                // Reopening must read the saved name back into the combo, which shows that loading
                // and saving use the same key.
                TestHost.WhenShown<frmPrinterSettings>(() => host.Module.Execute(key, null), form =>
                {
                    Assert.Equal("Zebra ZT410", TestHost.Find(form, "cmbPrinters").Text);
                    TestHost.Click(form, "CLOSE");
                });
            }
        }

        [Fact]
        public void PosAddInLoadsTestsAndSavesTheCredentials()
        {
            using (var host = new TestHost())
            {
                // INSERT OR REPLACE pins row 1 to these credentials whatever the database was
                // seeded with, so the form loads the user pos.
                host.Sql("INSERT OR REPLACE INTO POSAddIn (ID, CredentialUser, CredentialPassword) VALUES (1, 'pos', 'secret')");
                host.Sql("INSERT INTO Login (Code, Name) VALUES ('clerk', 'Clerk')");
                TestHost.WhenShown<frmPOS2009AddIn>(() => host.Module.Execute(ModuleAppHelper.CreateFormKey(frmPOS2009AddIn.FORM_ID), null), f =>
                {
                    Control user = TestHost.Find(f, "txtUser"), password = TestHost.Find(f, "txtPassword"), test = TestHost.Find(f, "cmdTest");
                    Assert.Equal("pos", user.Text);
                    // Pressing Test with the stored credentials raises a message box, and
                    // AnswerMessageBox returns its text for comparison.
                    Assert.Equal("MELDADEX", TestHost.AnswerMessageBox(() => Press(test)));

                    // The Test button follows the user name as it is changed.
                    Type(user, "");
                    // Clearing the user disables Test even after a password is typed. Typing
                    // clerk, a code now present in Login, enables it again, and the next test
                    // message differs from the first.
                    Type(password, "pw2");
                    Assert.False(test.Enabled);
                    Type(user, "clerk");
                    Type(password, "pw2");
                    Assert.True(test.Enabled);
                    Assert.Equal(frmPOS2009AddIn.FORM_NAME, TestHost.AnswerMessageBox(() => Press(test)));
                    // cmdOK saves what the editors hold, so the row afterwards must read clerk and
                    // pw2.
                    Press(TestHost.Find(f, "cmdOK"));
                });
                Assert.Equal("clerk", host.Scalar("SELECT CredentialUser FROM POSAddIn WHERE ID = 1"));
                Assert.Equal("pw2", host.Scalar("SELECT CredentialPassword FROM POSAddIn WHERE ID = 1"));
            }
        }

        [Fact]
        public void HqItemLinkWizardFillsTheWorksheetAndPostRefusesDuplicatesWithRetry()
        {
            using (var host = new TestHost())
            {
                // The HQ side is its own SQLite file named by a fresh GUID in the temp folder, so
                // each run gets a new database.
                string hq = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
                try
                {
                    TestHost.SqlOn("Data Source=" + hq, "CREATE TABLE Item (ID INTEGER PRIMARY KEY, HQID INTEGER NOT NULL DEFAULT 0, ItemLookupCode TEXT NOT NULL, ItemType INTEGER NOT NULL DEFAULT 0, "
                        + "Description TEXT, SubDescription1 TEXT, SubDescription2 TEXT, SubDescription3 TEXT, Inactive BOOLEAN NOT NULL DEFAULT 0, Price DOUBLE NOT NULL DEFAULT 0, "
                        + "Cost DOUBLE NOT NULL DEFAULT 0, DepartmentID INTEGER NOT NULL DEFAULT 0, CategoryID INTEGER NOT NULL DEFAULT 0, LastUpdated DATETIME)");
                    // HQ holds A1 (ID 1) and X9 (ID 2). Locally, C3 has price 0, B2's description
                    // equals that of HQ X9, E5's equals that of HQ A1, and D4 matches no HQ row.
                    TestHost.SqlOn("Data Source=" + hq, "INSERT INTO Item (ID, ItemLookupCode, Description, Price) VALUES (1, 'A1', 'Red shirt HQ', 9), (2, 'X9', 'Blue shirt', 8)");
                    host.Sql("INSERT INTO Item (ItemLookupCode, Description, Price) VALUES ('A1', 'Red shirt', 5), ('B2', 'Blue shirt', 6), "
                        + "('C3', 'Green shirt', 0), ('D4', 'Cap', 3), ('E5', 'Red shirt HQ', 4)");

                    // What the worksheet does on open, after the connection to HQ (which comes from the COM component).
                    var bo = host.Context.GetObject<boHQItemLinkWksh>();
                    bo.Open("Data Source=" + hq);
                    DialogResult wizard = DialogResult.None;
                    using (var form = new frmHQItemLinkWzrd(host.Module, bo))
                    {
                        // The wizard's Open is expected to succeed before the dialog is shown.
                        Assert.True(form.Open());
                        TestHost.WhenShown<frmHQItemLinkWzrd>(() => wizard = form.ShowDialog(), f =>
                        {
                            Press(TestHost.Find(f, "cmdNext"));
                            Control filter = TestHost.Find(f, "ctlFilter");
                            // The filter lays each field out as a label followed by its operator
                            // combo and value editor, so the Price label's index plus 1 and plus 2
                            // reach them.
                            int price = filter.Controls.Cast<Control>().ToList().FindIndex(c => c.Text == MELDADEX.RMS.Common.rhItem.Field.Price);
                            ((ComboBox)filter.Controls[price + 1]).SelectedItem = MELDADEX.APP.DB.rrFilterComparisionOperator.Greater;
                            Type(filter.Controls[price + 2], "0");
                            // The filter Price > 0 leaves out C3, whose price is 0, so four local
                            // rows reach the worksheet.
                            Press(TestHost.Find(f, "cmdFinish"));
                        });
                    }
                    Assert.Equal(DialogResult.OK, wizard);
                    var rows = bo.List.Cast<borHQItemLink>().ToDictionary(r => r.ItemLookupCode);
                    // A1 matches HQ A1 by code and E5 also lands on HQ A1, so both are flagged as
                    // duplicates. B2 carries X9, and D4 has no HQ item.
                    Assert.Equal(new[] { "A1", "B2", "D4", "E5" }, rows.Keys.OrderBy(k => k));
                    Assert.Equal("X9", rows["B2"].HQItemLookupCode);
                    Assert.Null(rows["D4"].HqItem);
                    Assert.True(rows["A1"].Duplicate && rows["E5"].Duplicate);

                    // Post: the duplicates keep everything from being posted (Retry) until one of them is unlinked.
                    Assert.Equal(DialogResult.Retry, Post(bo));
                    // A refused post writes nothing: no local item ends up with a nonzero HQID.
                    Assert.Equal(0L, host.Scalar("SELECT COUNT(*) FROM Item WHERE HQID <> 0"));
                    // Blanking E5's HQ code unlinks it, leaving one local row per HQ item, so the
                    // second post goes through.
                    rows["E5"].HQItemLookupCode = "";
                    Assert.Equal(DialogResult.OK, Post(bo));
                    // HQID takes the HQ row's ID: A1 gets 1 and B2 gets 2 from X9, while the
                    // unlinked E5 stays 0.
                    Assert.Equal(1L, host.Scalar("SELECT HQID FROM Item WHERE ItemLookupCode = 'A1'"));
                    Assert.Equal(2L, host.Scalar("SELECT HQID FROM Item WHERE ItemLookupCode = 'B2'"));
                    Assert.Equal(0L, host.Scalar("SELECT HQID FROM Item WHERE ItemLookupCode = 'E5'"));
                }
                finally
                {
                    // Pooled connections can hold the file open, so the pools are cleared first to
                    // let File.Delete remove it.
                    SqliteConnection.ClearAllPools();
                    System.IO.File.Delete(hq);
                }
            }
        }

        private static DialogResult Post(boHQItemLinkWksh bo)
        {
            DialogResult result = DialogResult.None;
            // The post button is found by its text, CMD_POST, among the dialog's direct Button
            // children; the dialog result it sets is returned.
            using (var post = new frmHQItemLinkPost(bo))
                TestHost.WhenShown<frmHQItemLinkPost>(() => result = post.ShowDialog(), f => f.Controls.OfType<Button>().First(b => b.Text == "CMD_POST").PerformClick());
            return result;
        }

        // ---- helpers

        /// <summary>Types into the editor as a user does: it takes the focus, then its text changes.</summary>
        private static void Type(Control editor, string text)
        {
            editor.Focus();
            editor.Text = text;
        }

        /// <summary>Clicks the button as a user does: it takes the focus (the editor left validates), then it clicks.</summary>
        private static void Press(Control button)
        {
            button.Focus();
            ((IButtonControl)button).PerformClick();
        }
    }
}
