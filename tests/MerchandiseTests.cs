using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.BO;
using Mono.Data.Sqlite;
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
                var list = OpenList<frmScheduleList>(host, frmScheduleList.FORM_ID);
                TestHost.WhenShown<frmEventSchedule>(() => Click(list, "RecAdd"), card =>
                {
                    Find(card, "txtDescription").Text = "Mornings";
                    var grid = Grid(card, "grdSchedule");
                    Assert.Equal(96, grid.Rows.Count);
                    Select(grid, 36, 2, 37, 2);            // 09:00 and 09:15, Monday
                    Click(card, "SET");
                    Click(card, "SAVE1");
                });
                Assert.Equal("Mornings|0", Query(host, "SELECT Description || '|' || Increment FROM Schedule").Single());
                Assert.Equal(new[] { "2 2 09:00:00 09:14:59", "2 2 09:15:00 09:29:59" }, Slots(host, 1));
                Assert.Equal(1, Grid(list, "ListGrid").Rows.Count);

                Grid(list, "ListGrid").ActiveRow = Grid(list, "ListGrid").Rows[0];
                TestHost.WhenShown<frmEventSchedule>(() => Click(list, "RecEdit"), card =>
                {
                    var grid = Grid(card, "grdSchedule");
                    Assert.Equal(new[] { "36/Monday", "37/Monday" }, Checked(grid));
                    Select(grid, 36, 2);
                    Click(card, "CLR");
                    Select(grid, 40, 7);                   // 10:00, Saturday
                    Click(card, "SET");
                    Click(card, "SAVE1");
                });
                Assert.Equal(new[] { "2 2 09:15:00 09:29:59", "7 7 10:00:00 10:14:59" }, Slots(host, 1));
            }
        }

        [Fact]
        public void ScheduleCopyStartsFromSourceSlotsIncrementRebuildsGridDeleteRemovesAll()
        {
            using (var host = new TestHost())
            {
                Exec(host, "INSERT INTO Schedule (Description, Increment) VALUES ('Base', 0);"
                    + "INSERT INTO ScheduleEntry (ScheduleID, StartDay, EndDay, StartTime, EndTime) VALUES (1, 3, 3, @p0, @p1)",
                    DateTime.Today.AddHours(8), DateTime.Today.AddHours(8).AddMinutes(15).AddSeconds(-1));
                var list = OpenList<frmScheduleList>(host, frmScheduleList.FORM_ID);
                var rows = Grid(list, "ListGrid");
                rows.ActiveRow = rows.Rows[0];
                TestHost.WhenShown<frmEventSchedule>(() => Click(list, "RecCopy"), card =>
                {
                    var grid = Grid(card, "grdSchedule");
                    Assert.Equal("", Find(card, "txtDescription").Text);
                    Assert.Equal(new[] { "32/Tuesday" }, Checked(grid));
                    Find(card, "txtDescription").Text = "Copy";
                    ((UltraComboEditor)Find(card, "cmbIncrement")).SelectedIndex = 2;   // one hour
                    Assert.Equal(24, grid.Rows.Count);
                    Assert.Empty(Checked(grid));
                    Select(grid, 9, 4);                    // 09:00-10:00, Wednesday
                    Click(card, "SET");
                    Click(card, "SAVE1");
                });
                Assert.Equal(new[] { "Base|0", "Copy|2" }, Query(host, "SELECT Description || '|' || Increment FROM Schedule ORDER BY ID"));
                Assert.Equal(new[] { "3 3 08:00:00 08:14:59" }, Slots(host, 1));
                Assert.Equal(new[] { "4 4 09:00:00 09:59:59" }, Slots(host, 2));

                rows.ActiveRow = rows.Rows.Cast<UltraGridRow>().First(r => r.Cells["Description"].Text == "Copy");
                Answer(DialogResult.Yes, () => Click(list, "RecDel"));
                Assert.Equal(new[] { "Base" }, Query(host, "SELECT Description FROM Schedule"));
                Assert.Empty(Slots(host, 2));
                Assert.Equal(1, rows.Rows.Count);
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
                Form profile = Application.OpenForms.Cast<Form>().First(f => f.Name == "popOpenProfile");
                Find(profile, "txtTokenList").Text = "1";
                TestHost.WhenShown<frmTokenList>(() => ((Button)Find(profile, "btnTokenList")).PerformClick(), list =>
                {
                    var grid = Grid(list, "ListGrid");
                    Assert.Equal("4111111111111111,5500000000000004", Cells(grid, "CardNumber"));
                    grid.ActiveRow = grid.Rows[1];
                    Answer(DialogResult.Yes, () => Click(list, "RecDel"));
                    Assert.Equal("4111111111111111", Cells(grid, "CardNumber"));
                    list.Close();
                });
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
                TestHost.WhenShown<frmSupplierList>(() => picked = host.Module.LookupTable("Supplier", 0, host.Module.LookupRule, "S2"), list =>
                {
                    var grid = Grid(list, "ListGrid");
                    Assert.Equal("S2", grid.ActiveRow.Cells["Code"].Text);
                    Find(list, "txtSearch").Text = "Cra";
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
                    Assert.Equal("M1-40-B,M1-41-B", Cells(grid, "ItemLookupCode"));
                    Assert.Equal("Size", grid.DisplayLayout.Bands[0].Columns["Detail1"].Header.Caption);
                    Assert.True(grid.DisplayLayout.Bands[0].Columns["Detail3"].Hidden);
                    Assert.Equal("LOTMATRIX_PREV_PRICE_L_BOUND", grid.DisplayLayout.Bands[0].Columns["PriceLowerBound"].Header.Caption);
                    Assert.Equal("LOTMATRIX_PREV_PRICE_U_BOUND", grid.DisplayLayout.Bands[0].Columns["PriceUpperBound"].Header.Caption);
                    Assert.Equal("Shoes,Shirts", ComboItems(grid, 0, "DepartmentID"));
                    Assert.Equal("VAT", ComboItems(grid, 0, "TaxID"));
                    Assert.Equal(",Q1", ComboItems(grid, 0, "QuantityDiscountID"));
                    Assert.Equal("Shirts", grid.Rows[1].Cells["DepartmentID"].Text);
                    Assert.Equal("Polo", ComboItems(grid, 1, "CategoryID"));
                    grid.Rows[0].Cells["DepartmentID"].Value = 1;
                    Assert.Equal("Boots,Sandals", ComboItems(grid, 0, "CategoryID"));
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
                    TestHost.WhenShown<frmItemMatrixFormula>(() => Click(card, "MENU_FORMULA"), dialog =>
                    {
                        ((UltraComboEditor)Find(dialog, "cmbField")).Value = "Price";
                        ((UltraComboEditor)Find(dialog, "cmbFormula")).Value = "Cost";
                        ((UltraComboEditor)Find(dialog, "cmbOperator")).SelectedIndex = 2;    // *
                        ((UltraNumericEditor)Find(dialog, "numFormula")).Value = 3;
                        Click(dialog, "SAVE1");
                    });
                    Assert.Equal("60.00,66.00", Cells(grid, "Price"));

                    grid.ActiveCell = grid.Rows[1].Cells["Cost"];
                    TestHost.WhenShown<frmItemMatrixFormula>(() => Click(card, "MENU_FORMULA"), dialog =>
                    {
                        Assert.Equal("Cost", ((UltraComboEditor)Find(dialog, "cmbField")).Value);
                        ((RadioButton)Find(dialog, "optApplyTo1")).Checked = true;           // this row only
                        ((UltraNumericEditor)Find(dialog, "numFormula")).Value = 1;          // Cost + 1
                        Click(dialog, "SAVE1");
                    });
                    Assert.Equal("20,23", string.Join(",", grid.Rows.Cast<UltraGridRow>().Select(r => Convert.ToDecimal(r.Cells["Cost"].Value).ToString("0"))));

                    grid.Rows[0].Cells["BinLocation"].Value = "A-1";
                    grid.ActiveCell = grid.Rows[0].Cells["BinLocation"];
                    Click(card, "MENU_UPDATE");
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
                    TestHost.WhenShown<frmSupplierList>(() => PressCellButton(grid, 1, "SupplierCode"), list =>
                    {
                        var rows = Grid(list, "ListGrid");
                        rows.ActiveRow = rows.Rows[1];
                        ((IButtonControl)list.AcceptButton).PerformClick();
                    });
                    Assert.Equal(",S2", Cells(grid, "SupplierCode"));
                    TestHost.WhenShown<frmItemMessageList>(() => PressCellButton(grid, 0, "MessageCode"), list =>
                    {
                        var rows = Grid(list, "ListGrid");
                        rows.ActiveRow = rows.Rows[0];
                        ((IButtonControl)list.AcceptButton).PerformClick();
                    });
                    Assert.Equal("Age,", Cells(grid, "MessageCode"));
                    grid.ActiveCell = grid.Rows[0].Cells["MessageCode"];
                    Click(card, "MENU_UPDATE");
                    Assert.Equal("Age,Age", Cells(grid, "MessageCode"));
                });
            }
        }

        // ---- helpers

        private static T OpenList<T>(TestHost host, int formId) where T : Form
        {
            host.Module.Execute(ModuleAppHelper.CreateFormKey(formId), null);
            return TestHost.Find<T>();
        }

        /// <summary>Item Matrices menu key, then the first matrix's card.</summary>
        private static void WithMatrixCard(TestHost host, Action<frmItemMatrixIE, UltraGrid> act)
        {
            var list = OpenList<frmItemMatrixList>(host, frmItemMatrixList.FORM_ID);
            var rows = Grid(list, "ListGrid");
            Assert.Equal("M1", Cells(rows, "ItemLookupCode"));    // matrix classes only
            rows.ActiveRow = rows.Rows[0];
            TestHost.WhenShown<frmItemMatrixIE>(() => Click(list, "RecEdit"), card =>
            {
                act(card, ((RrAdvGrid)Find(card, "gridItem")).Grid);
                card.Close();
            });
        }

        private static void AddTokens(TestHost host)
        {
            Exec(host, "INSERT INTO Token (ProfileID, AccountNumber, CardNumber) VALUES (1, 'A100', '4111111111111111'), "
                + "(1, 'A100', '5500000000000004'), (2, 'B200', '4000000000000002')");
        }

        private static void AddLookups(TestHost host)
        {
            Exec(host, "INSERT INTO Supplier (Code, Name) VALUES ('S1', 'Acme'), ('S2', 'Bolt'), ('S3', 'Crane');"
                + "INSERT INTO ItemMessage (Title, Message) VALUES ('Age', 'Check age'), ('Fragile', 'Handle with care');"
                + "INSERT INTO Department (Code, Name) VALUES ('D1', 'Shoes'), ('D2', 'Shirts');"
                + "INSERT INTO Category (DepartmentID, Code, Name) VALUES (1, 'C1', 'Boots'), (1, 'C2', 'Sandals'), (2, 'C3', 'Polo');"
                + "INSERT INTO ItemTax (Code, Name) VALUES ('T1', 'VAT'); INSERT INTO QuantityDiscount (Code) VALUES ('Q1');"
                + "INSERT INTO ItemClass (ItemLookupCode, Description, ClassType, Dimensions, Title1, Title2) VALUES "
                + "('M1', 'Boots', 1, 2, 'Size', 'Color'), ('I1', 'Plain', 0, 1, 'Size', NULL), ('I2', 'Kit', 0, 1, 'Size', NULL);"
                + "INSERT INTO Item (ItemLookupCode, Description, Price, Cost, DepartmentID) VALUES ('M1-40-B', 'Boot 40', 50, 20, 0), ('M1-41-B', 'Boot 41', 55, 22, 2);"
                + "INSERT INTO ItemClassComponent (ItemClassID, ItemID, Detail1, Detail2) VALUES (1, 1, '40', 'Black'), (1, 2, '41', 'Black')");
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        private static Control Find(Control parent, string name)
        {
            return All(parent).First(c => c.Name == name);
        }

        private static UltraGrid Grid(Control parent, string name)
        {
            return (UltraGrid)Find(parent, name);
        }

        private static void Click(Form form, string key)
        {
            ToolStripItem item = All(form).OfType<ToolStrip>().SelectMany(s => s.Items.Find(key, false)).First();
            Assert.True(item.Enabled, key + " is disabled");
            item.PerformClick();
        }

        /// <summary>Selects cells given as (row, column) pairs.</summary>
        private static void Select(UltraGrid grid, params int[] cells)
        {
            grid.View.ClearSelection();
            for (int i = 0; i < cells.Length; i += 2)
                grid.View.Rows[cells[i]].Cells[cells[i + 1]].Selected = true;
        }

        private static string[] Checked(UltraGrid grid)
        {
            return grid.Rows.Cast<UltraGridRow>().SelectMany(r => r.Cells.Cast<UltraGridCell>()
                .Where(c => c.Column.Index > 0 && Convert.ToBoolean(c.Value)).Select(c => r.Index + "/" + c.Column.Key)).ToArray();
        }

        private static string Cells(UltraGrid grid, string key)
        {
            return string.Join(",", grid.Rows.Cast<UltraGridRow>().Select(r => r.Cells[key].Text));
        }

        private static string ComboItems(UltraGrid grid, int row, string key)
        {
            var cell = (DataGridViewComboBoxCell)grid.View.Rows[row].Cells[key];
            return string.Join(",", cell.Items.Cast<object>().Select(o => Convert.ToString(o.GetType().GetProperty("Text").GetValue(o, null))));
        }

        private static void PressCellButton(UltraGrid grid, int row, string key)
        {
            MethodInfo click = typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance);
            click.Invoke(grid.View, new object[] { new DataGridViewCellEventArgs(grid.View.Columns[key].Index, row) });
        }

        /// <summary>Runs call and answers its message box.</summary>
        private static void Answer(DialogResult answer, Action call)
        {
            bool answered = false;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name.Contains("MessageBox"));
                if (box == null || answered)
                    return;
                answered = true;
                timer.Stop();
                All(box).OfType<Button>().First(b => b.Text.Replace("&", "") == answer.ToString()).PerformClick();
            };
            timer.Start();
            try { call(); }
            finally { timer.Stop(); timer.Dispose(); }
            Assert.True(answered, "no message box was shown");
        }

        private static SqliteCommand Command(SqliteConnection c, string sql, object[] values)
        {
            c.Open();
            var cmd = c.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return cmd;
        }

        private static void Exec(TestHost host, string sql, params object[] values)
        {
            using (var c = new SqliteConnection(host.ConnectionString))
                Command(c, sql, values).ExecuteNonQuery();
        }

        /// <summary>Rows as space-joined values (times as HH:mm:ss).</summary>
        private static string[] Query(TestHost host, string sql)
        {
            var result = new List<string>();
            using (var c = new SqliteConnection(host.ConnectionString))
            using (var r = Command(c, sql, new object[0]).ExecuteReader())
                while (r.Read())
                    result.Add(string.Join(" ", Enumerable.Range(0, r.FieldCount).Select(i => r.GetValue(i) is DateTime ? ((DateTime)r.GetValue(i)).ToString("HH:mm:ss") : Convert.ToString(r.GetValue(i)))));
            return result.ToArray();
        }

        private static string[] Slots(TestHost host, int scheduleId)
        {
            return Query(host, "SELECT StartDay, EndDay, StartTime, EndTime FROM ScheduleEntry WHERE ScheduleID = " + scheduleId + " ORDER BY StartDay, StartTime");
        }
    }
}
