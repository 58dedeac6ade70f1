/*
 * Exercises the merchandise screens through the module and the test host's database: schedules,
 * card tokens, the supplier, message and item class lookups, and item matrices. Tests seed rows
 * with raw SQL, open lists by form key or lookup call, drive modal cards through
 * TestHost.WhenShown and then read the tables back. The helpers at the end flatten grids and query
 * results into strings, so one assertion can compare a whole column or result set. Cells joins a
 * column's display texts, Checked names the ticked schedule cells as row/column, Query flattens
 * rows with times cut to HH:mm:ss, and Slots lists one schedule's entries in day and time order.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.BO;
using Xunit;

namespace MELDADEX.RMS.Forms.Tests
{
    /// <summary>Schedules, card tokens, supplier/message/item class lists, item matrices (G4, G5).</summary>
    public class MerchandiseTests
    {
        // ---- schedules

        [Fact]
        public void ScheduleAddSetSaveThenEditClearSet()
        {
            using (var host = new TestHost())
            {
                var list = host.Open<frmScheduleList>(frmScheduleList.FORM_ID);
                TestHost.WhenShown<frmEventSchedule>(() => TestHost.Click(list, "RecAdd"), card =>
                {
                    TestHost.Find(card, "txtDescription").Text = "Mornings";
                    var grid = Grid(card, "grdSchedule");
                    // With no increment chosen there is one row per quarter hour, 24 × 4 = 96. Row
                    // 36 is 36 × 15 min = 09:00, and grid column 2 is Monday.
                    Assert.Equal(96, grid.Rows.Count);
                    Select(grid, 36, 2, 37, 2);            // 09:00 and 09:15, Monday
                    TestHost.Click(card, "SET");
                    TestHost.Click(card, "SAVE1");
                });
                // The new schedule keeps Increment 0, the quarter-hour setting.
                Assert.Equal("Mornings|0", Query(host, "SELECT Description || '|' || Increment FROM Schedule").Single());
                // Each ticked cell is saved as its own entry, running from the slot start to one
                // second before the next slot, with StartDay and EndDay both set to the column's
                // day number.
                Assert.Equal(new[] { "2 2 09:00:00 09:14:59", "2 2 09:15:00 09:29:59" }, Slots(host, 1));
                Assert.Equal(1, Grid(list, "ListGrid").Rows.Count);

                Grid(list, "ListGrid").ActiveRow = Grid(list, "ListGrid").Rows[0];
                TestHost.WhenShown<frmEventSchedule>(() => TestHost.Click(list, "RecEdit"), card =>
                {
                    var grid = Grid(card, "grdSchedule");
                    // Reopening rebuilds the ticks from the saved entries.
                    Assert.Equal(new[] { "36/Monday", "37/Monday" }, Checked(grid));
                    Select(grid, 36, 2);
                    // CLR unticks only the selected cell, so 09:15 Monday survives. SET then adds
                    // row 40 (600 min = 10:00) in column 7.
                    TestHost.Click(card, "CLR");
                    Select(grid, 40, 7);                   // 10:00, Saturday
                    TestHost.Click(card, "SET");
                    TestHost.Click(card, "SAVE1");
                });
                Assert.Equal(new[] { "2 2 09:15:00 09:29:59", "7 7 10:00:00 10:14:59" }, Slots(host, 1));
            }
        }

        [Fact]
        public void ScheduleCopyStartsFromSourceSlotsIncrementRebuildsGridDeleteRemovesAll()
        {
            using (var host = new TestHost())
            {
                // The entry is written with today's date from 08:00 to 08:14:59; Query prints only
                // the time, so the date part never matters.
                host.Sql("INSERT INTO Schedule (Description, Increment) VALUES ('Base', 0);"
                    + "INSERT INTO ScheduleEntry (ScheduleID, StartDay, EndDay, StartTime, EndTime) VALUES (1, 3, 3, @p0, @p1)",
                    DateTime.Today.AddHours(8), DateTime.Today.AddHours(8).AddMinutes(15).AddSeconds(-1));
                var list = host.Open<frmScheduleList>(frmScheduleList.FORM_ID);
                var rows = Grid(list, "ListGrid");
                rows.ActiveRow = rows.Rows[0];
                // RecCopy opens the card with the source's slots but an empty description.
                TestHost.WhenShown<frmEventSchedule>(() => TestHost.Click(list, "RecCopy"), card =>
                {
                    var grid = Grid(card, "grdSchedule");
                    Assert.Equal("", TestHost.Find(card, "txtDescription").Text);
                    // 08:00 is row 32 (32 × 15 = 480 min), and day 3 shows in the Tuesday column.
                    Assert.Equal(new[] { "32/Tuesday" }, Checked(grid));
                    TestHost.Find(card, "txtDescription").Text = "Copy";
                    ((UltraComboEditor)TestHost.Find(card, "cmbIncrement")).SelectedIndex = 2;   // one hour
                    // Switching the increment rebuilds the grid as 24 hourly rows and drops every
                    // tick, the copied ones included.
                    Assert.Equal(24, grid.Rows.Count);
                    Assert.Empty(Checked(grid));
                    Select(grid, 9, 4);                    // 09:00-10:00, Wednesday
                    TestHost.Click(card, "SET");
                    TestHost.Click(card, "SAVE1");
                });
                // The copy is stored with Increment 2 and its own one-hour slot ending at
                // 09:59:59, while the source keeps its single entry.
                Assert.Equal(new[] { "Base|0", "Copy|2" }, Query(host, "SELECT Description || '|' || Increment FROM Schedule ORDER BY ID"));
                Assert.Equal(new[] { "3 3 08:00:00 08:14:59" }, Slots(host, 1));
                Assert.Equal(new[] { "4 4 09:00:00 09:59:59" }, Slots(host, 2));

                rows.ActiveRow = rows.Rows[0];
                string next = null, previous = null;
                TestHost.WhenShown<frmEventSchedule>(() => TestHost.Click(list, "RecEdit"), card =>
                {
                    TestHost.Click(card, "NEXT");              // the list's next schedule
                    // next records the following schedule's description together with its ticked
                    // cells.
                    next = TestHost.Find(card, "txtDescription").Text + " " + string.Join(",", Checked(Grid(card, "grdSchedule")));
                    TestHost.Click(card, "PREV");
                    previous = TestHost.Find(card, "txtDescription").Text;
                    // SAVE1 after PREV saves Base unchanged, so its one 08:00 entry must remain.
                    TestHost.Click(card, "SAVE1");
                });
                Assert.Equal("Copy 9/Wednesday", next);
                Assert.Equal("Base", previous);
                Assert.Equal(new[] { "3 3 08:00:00 08:14:59" }, Slots(host, 1));

                // Copy is picked by its Description cell rather than by position.
                rows.ActiveRow = rows.Rows.Cast<UltraGridRow>().First(r => r.Cells["Description"].Text == "Copy");
                // RecDel asks for confirmation. Answering Yes removes the schedule, its entries
                // and its grid row.
                TestHost.AnswerMessageBox(() => TestHost.Click(list, "RecDel"), DialogResult.Yes);
                Assert.Equal(new[] { "Base" }, Query(host, "SELECT Description FROM Schedule"));
                Assert.Empty(Slots(host, 2));
                Assert.Equal(1, rows.Rows.Count);

                host.Sql("DELETE FROM Schedule");              // gone behind the list's back: no card opens, nothing throws
                rows.ActiveRow = rows.Rows[0];
                TestHost.Click(list, "RecEdit");
                TestHost.Click(list, "RecCopy");
            }
        }

        // ---- card tokens

        [Fact]
        public void TokenListFromProfileShowsItsTokensAndDeletes()
        {
            using (var host = new TestHost())
            {
                AddTokens(host);
                host.Module.Execute(ModuleAppHelper.CreateFormKey(941001220), null);
                // The form key opens a window named popOpenProfile. Its txtTokenList box gets 1,
                // the ProfileID of the first two tokens.
                Form profile = Application.OpenForms.Cast<Form>().First(f => f.Name == "popOpenProfile");
                TestHost.Find(profile, "txtTokenList").Text = "1";
                TestHost.WhenShown<frmTokenList>(() => ((Button)TestHost.Find(profile, "btnTokenList")).PerformClick(), list =>
                {
                    var grid = Grid(list, "ListGrid");
                    // Only profile 1's two cards are listed; the profile 2 token is left out.
                    Assert.Equal("4111111111111111,5500000000000004", Cells(grid, "CardNumber"));
                    list.PrepareFilter(0);                      // no account: still only the profile's tokens
                    Assert.Equal("4111111111111111,5500000000000004", Cells(grid, "CardNumber"));
                    grid.ActiveRow = grid.Rows[1];
                    // Row 1 is the second card. After Yes it disappears from both the grid and the
                    // Token table.
                    TestHost.AnswerMessageBox(() => TestHost.Click(list, "RecDel"), DialogResult.Yes);
                    Assert.Equal("4111111111111111", Cells(grid, "CardNumber"));
                    list.Close();
                });
                // The profile 2 token is untouched by the delete.
                Assert.Equal(new[] { "4111111111111111", "4000000000000002" }, Query(host, "SELECT CardNumber FROM Token ORDER BY ID"));
            }
        }

        [Fact]
        public void TokenListLookupReturnsPickedToken()
        {
            using (var host = new TestHost())
            {
                AddTokens(host);
                borTokenListBase picked = null;
                // The list opens for selection with key "2" and is accepted at once; the expected
                // pick is the token inserted third.
                TestHost.WhenShown<frmTokenList>(() => picked = host.Module.Lookup.TokenList(host.Module.LookupRule, null, LookupFormAction.Select, null, "2"),
                    list => ((IButtonControl)list.AcceptButton).PerformClick());
                Assert.Equal("4000000000000002", picked.CardNumber);
            }
        }

        // ---- supplier, item message and item class lists

        [Fact]
        public void SupplierLookupFindsKeySearchesAndReturnsPick()
        {
            using (var host = new TestHost())
            {
                AddLookups(host);
                object picked = null;
                // The key S2 makes that row active. Typing Cra into txtSearch then narrows the
                // rows to S3 alone, so OK returns the supplier named Crane.
                TestHost.WhenShown<frmSupplierList>(() => picked = host.Module.LookupTable("Supplier", 0, host.Module.LookupRule, "S2"), list =>
                {
                    var grid = Grid(list, "ListGrid");
                    Assert.Equal("S2", grid.ActiveRow.Cells["Code"].Text);
                    TestHost.Find(list, "txtSearch").Text = "Cra";
                    Assert.Equal("S3", Cells(grid, "Code"));
                    ((IButtonControl)list.AcceptButton).PerformClick();
                });
                Assert.Equal("Crane", ((borSupplierBase)picked).Name);
            }
        }

        [Fact]
        public void ItemMessageLookupFindsTitleAndCancelReturnsNothing()
        {
            using (var host = new TestHost())
            {
                AddLookups(host);
                // picked starts as "none", so the assertion proves that Cancel made the lookup
                // return null, not that it was never called.
                object picked = "none";
                TestHost.WhenShown<frmItemMessageList>(() => picked = host.Module.LookupTable("ItemMessage", 0, host.Module.LookupRule, "Fragile"), list =>
                {
                    Assert.Equal("Fragile", Grid(list, "ListGrid").ActiveRow.Cells["Title"].Text);
                    ((IButtonControl)list.CancelButton).PerformClick();
                });
                Assert.Null(picked);
            }
        }

        [Fact]
        public void ItemClassListPreparedForInventoryShowsOnlyInventoryClasses()
        {
            using (var host = new TestHost())
            {
                AddLookups(host);
                var list = FormFactory.CreateLookup<frmItemClassList>(host.Module, frmItemClassList.FORM_ID);
                // After Prepare(1) only I1 and I2, the ItemClass rows with ClassType 0, are
                // expected; the matrix class M1 is not.
                list.Prepare(1);
                TestHost.WhenShown<frmItemClassList>(() =>
                {
                    if (list.Open<borItemClassBase>(host.Module.LookupRule, LookupFormAction.None, null, null))
                    {
                        list.FindByKey("I2");
                        list.ShowDialog();
                    }
                }, shown => ((IButtonControl)shown.AcceptButton).PerformClick());
                Assert.Equal("I1,I2", Cells(Grid(list, "ListGrid"), "ItemLookupCode"));
                // After accepting, GetSelected returns the row that FindByKey made active.
                Assert.Equal("I2", list.GetSelected<borItemClassBase>().ItemLookupCode);
            }
        }

        // ---- item matrices

        [Fact]
        public void ItemMatrixCardShowsItemsWithTheirListsAndCategoriesFollowDepartment()
        {
            using (var host = new TestHost())
            {
                AddLookups(host);
                WithMatrixCard(host, (card, grid) =>
                {
                    // The card lists M1's two component items. Detail1 is titled from Title1, and
                    // with Dimensions 2 the Detail3 column is expected to be hidden.
                    Assert.Equal("M1-40-B,M1-41-B", Cells(grid, "ItemLookupCode"));
                    Assert.Equal("Size", grid.DisplayLayout.Bands[0].Columns["Detail1"].Header.Caption);
                    Assert.True(grid.DisplayLayout.Bands[0].Columns["Detail3"].Hidden);
                    Assert.Equal("LOTMATRIX_PREV_PRICE_L_BOUND", grid.DisplayLayout.Bands[0].Columns["PriceLowerBound"].Header.Caption);
                    Assert.Equal("LOTMATRIX_PREV_PRICE_U_BOUND", grid.DisplayLayout.Bands[0].Columns["PriceUpperBound"].Header.Caption);
                    Assert.Equal("Shoes,Shirts", ComboItems(grid, 0, "DepartmentID"));
                    Assert.Equal("VAT", ComboItems(grid, 0, "TaxID"));
                    // The quantity discount list starts with an empty entry, unlike the department
                    // and tax lists.
                    Assert.Equal(",Q1", ComboItems(grid, 0, "QuantityDiscountID"));
                    // M1-41-B was stored with DepartmentID 2, so its category list holds only
                    // Polo, the one category of that department.
                    Assert.Equal("Shirts", grid.Rows[1].Cells["DepartmentID"].Text);
                    Assert.Equal("Polo", ComboItems(grid, 1, "CategoryID"));
                    // Setting row 0 to department 1 refills that row's category list with Boots
                    // and Sandals.
                    grid.Rows[0].Cells["DepartmentID"].Value = 1;
                    Assert.Equal("Boots,Sandals", ComboItems(grid, 0, "CategoryID"));
                    // SupplierCode cells are buttons that open the supplier list, as
                    // PressCellButton uses below.
                    Assert.IsType<DataGridViewButtonCell>(grid.View.Rows[1].Cells["SupplierCode"]);
                });
            }
        }

        [Fact]
        public void ItemMatrixFormulaAndUpdateAllChangeTheRows()
        {
            using (var host = new TestHost())
            {
                AddLookups(host);
                WithMatrixCard(host, (card, grid) =>
                {
                    TestHost.WhenShown<frmItemMatrixFormula>(() => TestHost.Click(card, "MENU_FORMULA"), dialog =>
                    {
                        ((UltraComboEditor)TestHost.Find(dialog, "cmbField")).Value = "Price";
                        ((UltraComboEditor)TestHost.Find(dialog, "cmbFormula")).Value = "Cost";
                        ((UltraComboEditor)TestHost.Find(dialog, "cmbOperator")).SelectedIndex = 2;    // *
                        ((UltraNumericEditor)TestHost.Find(dialog, "numFormula")).Value = 3;
                        TestHost.Click(dialog, "SAVE1");
                    });
                    // Price = Cost × 3 on every row: 20 × 3 = 60 and 22 × 3 = 66.
                    Assert.Equal("60.00,66.00", Cells(grid, "Price"));

                    grid.ActiveCell = grid.Rows[1].Cells["Cost"];
                    TestHost.WhenShown<frmItemMatrixFormula>(() => TestHost.Click(card, "MENU_FORMULA"), dialog =>
                    {
                        // With a Cost cell active, the dialog preselects Cost as the field to
                        // change.
                        Assert.Equal("Cost", ((UltraComboEditor)TestHost.Find(dialog, "cmbField")).Value);
                        ((RadioButton)TestHost.Find(dialog, "optApplyTo1")).Checked = true;  // this row only
                        ((UltraNumericEditor)TestHost.Find(dialog, "numFormula")).Value = 1; // Cost + 1
                        TestHost.Click(dialog, "SAVE1");
                    });
                    // Only row 1 changes, from 22 + 1 to 23; row 0 keeps 20.
                    Assert.Equal("20,23", string.Join(",", grid.Rows.Cast<UltraGridRow>().Select(r => Convert.ToDecimal(r.Cells["Cost"].Value).ToString("0"))));

                    grid.Rows[0].Cells["BinLocation"].Value = "A-1";
                    grid.ActiveCell = grid.Rows[0].Cells["BinLocation"];
                    // MENU_UPDATE copies the active cell's value into the same column of every
                    // row.
                    TestHost.Click(card, "MENU_UPDATE");
                    Assert.Equal("A-1,A-1", Cells(grid, "BinLocation"));
                });
            }
        }

        [Fact]
        public void ItemMatrixSupplierAndMessageButtonsSetTheRow()
        {
            using (var host = new TestHost())
            {
                AddLookups(host);
                WithMatrixCard(host, (card, grid) =>
                {
                    // Row 1's button opens the supplier list, and taking its second row, S2, fills
                    // row 1 only; row 0 stays empty.
                    TestHost.WhenShown<frmSupplierList>(() => PressCellButton(grid, 1, "SupplierCode"), list =>
                    {
                        var rows = Grid(list, "ListGrid");
                        rows.ActiveRow = rows.Rows[1];
                        ((IButtonControl)list.AcceptButton).PerformClick();
                    });
                    Assert.Equal(",S2", Cells(grid, "SupplierCode"));
                    // Row 0's message button takes the first message, Age, and Update then copies
                    // it to row 1.
                    TestHost.WhenShown<frmItemMessageList>(() => PressCellButton(grid, 0, "MessageCode"), list =>
                    {
                        var rows = Grid(list, "ListGrid");
                        rows.ActiveRow = rows.Rows[0];
                        ((IButtonControl)list.AcceptButton).PerformClick();
                    });
                    Assert.Equal("Age,", Cells(grid, "MessageCode"));
                    grid.ActiveCell = grid.Rows[0].Cells["MessageCode"];
                    TestHost.Click(card, "MENU_UPDATE");
                    Assert.Equal("Age,Age", Cells(grid, "MessageCode"));
                });
            }
        }

        [Fact]
        public void ItemMatrixFollowsTheSettingsFilesStoreType()
        {
            // currentConfigFileName is static, so it is saved here and restored in finally for the
            // tests that follow.
            string before = MELDADEX.APP.Common.ConfigurationManagement.currentConfigFileName;
            string file = System.IO.Path.GetTempFileName();
            MELDADEX.APP.Common.ConfigurationManagement.currentConfigFileName = file;
            try
            {
                using (var host = new TestHost())
                {
                    AddLookups(host);
                    // The file is rewritten between steps, and the test expects StoreType to be
                    // read again each time a screen opens.
                    System.IO.File.WriteAllText(file, "StoreType=Online");
                    // With an Online store, MENU_UPDATE is expected to be disabled on the matrix
                    // card.
                    WithMatrixCard(host, (card, grid) => Assert.False(TestHost.Tool(card, "MENU_UPDATE").Enabled));
                    System.IO.File.WriteAllText(file, "StoreType=Cluster");    // edits: the fashion application (COM) is asked first
                    // The matrix list that WithMatrixCard opened stays open, so Find still reaches
                    // it here.
                    Assert.Throws<NotImplementedException>(() => TestHost.Click(TestHost.Find<frmItemMatrixList>(), "RecEdit"));
                }
            }
            finally
            {
                MELDADEX.APP.Common.ConfigurationManagement.currentConfigFileName = before;
                System.IO.File.Delete(file);
            }
        }

        // ---- helpers

        /// <summary>Item Matrices menu key, then the first matrix's card.</summary>
        private static void WithMatrixCard(TestHost host, Action<frmItemMatrixIE, UltraGrid> act)
        {
            var list = host.Open<frmItemMatrixList>(frmItemMatrixList.FORM_ID);
            var rows = Grid(list, "ListGrid");
            // Only M1, the class with ClassType 1, may be listed before the first row is edited.
            Assert.Equal("M1", Cells(rows, "ItemLookupCode"));    // matrix classes only
            rows.ActiveRow = rows.Rows[0];
            TestHost.WhenShown<frmItemMatrixIE>(() => TestHost.Click(list, "RecEdit"), card =>
            {
                act(card, ((RrAdvGrid)TestHost.Find(card, "gridItem")).Grid);
                // The card is closed after act runs, so the click that opened it can return.
                card.Close();
            });
        }

        private static void AddTokens(TestHost host)
        {
            // Two tokens belong to profile 1 (account A100) and one to profile 2 (account B200),
            // with IDs 1 to 3 in insertion order.
            host.Sql("INSERT INTO Token (ProfileID, AccountNumber, CardNumber) VALUES (1, 'A100', '4111111111111111'), "
                + "(1, 'A100', '5500000000000004'), (2, 'B200', '4000000000000002')");
        }

        private static void AddLookups(TestHost host)
        {
            // IDs follow insertion order from 1 when the tables start empty. Shoes is department 1
            // and Shirts department 2. M1 is class 1, and its components link items 1 and 2, which
            // are M1-40-B and M1-41-B.
            host.Sql("INSERT INTO Supplier (Code, Name) VALUES ('S1', 'Acme'), ('S2', 'Bolt'), ('S3', 'Crane');"
                + "INSERT INTO ItemMessage (Title, Message) VALUES ('Age', 'Check age'), ('Fragile', 'Handle with care');"
                + "INSERT INTO Department (Code, Name) VALUES ('D1', 'Shoes'), ('D2', 'Shirts');"
                + "INSERT INTO Category (DepartmentID, Code, Name) VALUES (1, 'C1', 'Boots'), (1, 'C2', 'Sandals'), (2, 'C3', 'Polo');"
                + "INSERT INTO ItemTax (Code, Name) VALUES ('T1', 'VAT'); INSERT INTO QuantityDiscount (Code) VALUES ('Q1');"
                + "INSERT INTO ItemClass (ItemLookupCode, Description, ClassType, Dimensions, Title1, Title2) VALUES "
                + "('M1', 'Boots', 1, 2, 'Size', 'Color'), ('I1', 'Plain', 0, 1, 'Size', NULL), ('I2', 'Kit', 0, 1, 'Size', NULL);"
                + "INSERT INTO Item (ItemLookupCode, Description, Price, Cost, DepartmentID) VALUES ('M1-40-B', 'Boot 40', 50, 20, 0), ('M1-41-B', 'Boot 41', 55, 22, 2);"
                + "INSERT INTO ItemClassComponent (ItemClassID, ItemID, Detail1, Detail2) VALUES (1, 1, '40', 'Black'), (1, 2, '41', 'Black')");
        }

        private static UltraGrid Grid(Control parent, string name)
        {
            return (UltraGrid)TestHost.Find(parent, name);
        }

        /// <summary>Selects cells given as (row, column) pairs.</summary>
        private static void Select(UltraGrid grid, params int[] cells)
        {
            // Any earlier selection is cleared, so only the given cells take the following SET or
            // CLR.
            grid.View.ClearSelection();
            // Values are read in (row, column) pairs, so the count must be even; an odd count
            // reads past the end of cells.
            for (int i = 0; i < cells.Length; i += 2)
                grid.View.Rows[cells[i]].Cells[cells[i + 1]].Selected = true;
        }

        private static string[] Checked(UltraGrid grid)
        {
            // Column 0 is skipped. Every other cell whose value converts to true is named as row
            // index/column key, for example "36/Monday".
            return grid.Rows.Cast<UltraGridRow>().SelectMany(r => r.Cells.Cast<UltraGridCell>()
                .Where(c => c.Column.Index > 0 && Convert.ToBoolean(c.Value)).Select(c => r.Index + "/" + c.Column.Key)).ToArray();
        }

        private static string Cells(UltraGrid grid, string key)
        {
            // Display texts are joined rather than values, so column formatting shows, for example
            // Price as 60.00.
            return string.Join(",", grid.Rows.Cast<UltraGridRow>().Select(r => r.Cells[key].Text));
        }

        private static string ComboItems(UltraGrid grid, int row, string key)
        {
            var cell = (DataGridViewComboBoxCell)grid.View.Rows[row].Cells[key];
            // Each combo item is read through its Text property by reflection, so any item type
            // that has that property works.
            return string.Join(",", cell.Items.Cast<object>().Select(o => Convert.ToString(o.GetType().GetProperty("Text").GetValue(o, null))));
        }

        private static void PressCellButton(UltraGrid grid, int row, string key)
        {
            // OnCellContentClick is protected, so it is invoked by reflection with the column
            // index and row, as a click on the button cell would.
            MethodInfo click = typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance);
            click.Invoke(grid.View, new object[] { new DataGridViewCellEventArgs(grid.View.Columns[key].Index, row) });
        }

        /// <summary>Rows as space-joined values (times as HH:mm:ss).</summary>
        private static string[] Query(TestHost host, string sql)
        {
            // DateTime values are cut to HH:mm:ss, so entries stored with any date compare by time
            // alone; other values go through Convert.ToString.
            return host.Sql(sql).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Select(v =>
                v is DateTime ? ((DateTime)v).ToString("HH:mm:ss") : Convert.ToString(v)))).ToArray();
        }

        private static string[] Slots(TestHost host, int scheduleId)
        {
            // Ordering by day and then start time gives a fixed order for the array comparisons.
            return Query(host, "SELECT StartDay, EndDay, StartTime, EndTime FROM ScheduleEntry WHERE ScheduleID = " + scheduleId + " ORDER BY StartDay, StartTime");
        }
    }
}
