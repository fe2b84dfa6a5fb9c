/*
 * Opens each report screen over SmallBook, sometimes with one extra voucher, and checks its
 * totals, rows, drill-down ledger and XML export. Rows joins the first two columns of a list.
 * DrillDown opens the account ledger for one row and returns its total label.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace PELVORIO.Tests
{
    public class ReportTests
    {
        static T F<T>(object f, string name) { return Ui.Field<T>(f, name); }

        static string Text(Form f, string label) { return F<Label>(f, label).Text; }

        /// <summary>
        /// Each entry is the first column, a space, then the second column.
        /// </summary>
        static string[] Rows(Form f, string list)
        {
            ListView lv = F<ListView>(f, list);
            string[] r = new string[lv.Items.Count];
            for (int i = 0; i < r.Length; i++)
                r[i] = lv.Items[i].Text + " " + lv.Items[i].SubItems[1].Text;
            return r;
        }

        // 一覧の行をダブルクリックして開いた元帳の合計を返す
        static string DrillDown(Form f, string list, int row, string handler)
        {
            // The ledger form is answered by the lambda, which copies the ledger's total before
            // closing it.
            string gokei = null;
            ListView lv = F<ListView>(f, list);
            // The handler reads the current selection, so only the given row is left selected.
            lv.SelectedIndices.Clear();
            lv.SelectedIndices.Add(row);
            Ui.Answer(() => Ui.Click(f, handler), k => { gokei = Text(k, "labelGokei"); k.Close(); });
            return gokei;
        }

        [Fact]
        public void BalanceSheet()
        {
            Main m = Ui.SmallBook();
            // The expected cash is SmallBook's 10,000 − 1,000 − 2,500 + 30,000 = 36,500 plus this
            // 50,000, and 86,500 − 50,000 gives the 36,500 net.
            Ui.Voucher(m, new DateTime(2026, 6, 1), -10, 16, (6, 0, 50000, "借入"));
            Ui.Report(m, "資産負債残高", f => {
                F<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2026, 6, 30);
                F<ComboBox>(f, "comboBoxLevel").SelectedIndex = 0;
                Ui.Click(f, "button1_Click");
                Assert.Equal("現預金合計：\\86,500", Text(f, "labelTotal1"));
                Assert.Equal("負債合計：\\50,000", Text(f, "labelTotal3"));
                Assert.Equal("差引合計：\\36,500", Text(f, "labelAll"));
                Assert.Contains("借入金 50,000", Rows(f, "listView2"));
                Assert.Equal("借入金 \\50,000 増加", DrillDown(f, "listView2", 0, "listView2_DoubleClick"));
                Assert.True(Ui.Xml(f, "xML出力ToolStripMenuItem_Click").Rows.Count >= 3);
            });
        }

        [Fact]
        public void ProfitAndLoss()
        {
            Main m = Ui.SmallBook();
            Ui.Report(m, "損益計算", f => {
                F<DateTimePicker>(f, "dateTimePicker2").Value = new DateTime(2026, 6, 1);
                F<DateTimePicker>(f, "dateTimePicker3").Value = new DateTime(2026, 6, 30);
                F<ComboBox>(f, "comboBoxLevel").SelectedIndex = 0;
                Ui.Click(f, "button1_Click");
                // June 2026 alone: 30,000 pay against 2,000 + 500 of spending, leaving 27,500.
                Assert.Equal("売上高合計：\\30,000", Text(f, "labelTotal1"));
                Assert.Equal("経費合計：\\2,500", Text(f, "labelTotal3"));
                Assert.Equal("利益合計：\\27,500", Text(f, "labelAll"));
                Assert.Contains("給与 30,000", Rows(f, "listView1"));
                // listView2 lists 日用品 before 食費, so row 1 is the food account.
                Assert.Equal(new[] { "日用品 500", "食費 2,000" }, Rows(f, "listView2"));
                Assert.Equal("食費 \\2,000 費用増加", DrillDown(f, "listView2", 1, "listView2_DoubleClick"));
                Assert.Equal(4, Ui.Xml(f, "XML出力ToolStripMenuItem_Click").Rows.Count);
            });
        }

        [Fact]
        public void CashFlowOfMonthAndYear()
        {
            Main m = Ui.SmallBook();
            Ui.Voucher(m, new DateTime(2026, 6, 1), -10, 5, (16, 50000, 0, "借入"));
            Ui.Report(m, "キャッシュフロー", f => {
                F<NumericUpDown>(f, "numericUpDown1").Value = 2026;
                // In this screen index 6 is June and index 0 is the whole year.
                F<ComboBox>(f, "comboBoxMth").SelectedIndex = 6;
                Ui.Click(f, "button1_Click");
                // June income is the 30,000 pay plus the 50,000 voucher, and spending is 2,500.
                Assert.Equal("収入合計：\\80,000", Text(f, "label1"));
                Assert.Equal("支出合計：\\2,500", Text(f, "labelTotal"));
                Assert.Equal("差引合計：\\77,500", Text(f, "label2"));
                // The loan row's position is looked up rather than assumed.
                int loan = Array.IndexOf(Rows(f, "listView1"), "借入金 50,000");
                Assert.Equal("借入金 \\50,000 増加", DrillDown(f, "listView1", loan, "listView1_DoubleClick"));
                Assert.Equal(4, Ui.Xml(f, "xML出力ToolStripMenuItem_Click").Rows.Count);
                F<ComboBox>(f, "comboBoxMth").SelectedIndex = 0;     // 年度全体
                Ui.Click(f, "button1_Click");
                // For the whole year, spending adds May's 1,000 to June's 2,500.
                Assert.Equal("支出合計：\\3,500", Text(f, "labelTotal"));
            });
        }

        [Fact]
        public void PieChartOfExpensesAndIncome()
        {
            Main m = Ui.SmallBook();
            Ui.Report(m, "円グラフ", f => {
                F<NumericUpDown>(f, "numericUpDown1").Value = 2026;
                F<ComboBox>(f, "comboBoxMth").SelectedIndex = 6;
                Ui.Click(f, "button1_Click");
                Assert.Equal("合計： \\2,500", Text(f, "labelTtl"));
                Assert.Equal(new[] { "食費 \\2,000", "日用品 \\500" }, Rows(f, "listView1"));
                // Food is 2,000 of the 2,500 total, which is 80.0%.
                Assert.Equal("80.0%", F<ListView>(f, "listView1").Items[0].SubItems[2].Text);
                Assert.Equal("食費 \\2,000 費用増加", DrillDown(f, "listView1", 0, "科目別元帳を開くToolStripMenuItem_Click"));
                // Switching the account group to income leaves only the pay row.
                Ui.Answer(() => Ui.Click(f, "buttonSK_Click"), Ui.Pick("収益科目"));
                Assert.Equal(new[] { "給与 \\30,000" }, Rows(f, "listView1"));
            });
        }

        [Fact]
        public void ComparisonWithPreviousMonthAndYear()
        {
            Main m = Ui.SmallBook();
            // Adds 700 on the food account in January, so that month has a figure of its own.
            Ui.Voucher(m, new DateTime(2026, 1, 10), -10, 5, (3, 0, 700, "一月"));
            Ui.Report(m, "比較分析", f => {
                F<NumericUpDown>(f, "numericUpDown1").Value = 2026;
                ComboBox mth = F<ComboBox>(f, "comboBoxMth");
                // Here index 5 is June, compared with May: 2,500 against 1,000, a difference of
                // 1,500.
                mth.SelectedIndex = 5;
                Ui.Click(f, "button1_Click");
                Assert.Equal("当月度合計：\\2,500", Text(f, "labelT1"));
                Assert.Equal("前月度合計：\\1,000", Text(f, "labelT2"));
                Assert.Equal("差引合計：\\1,500", Text(f, "labelT3"));
                Assert.Equal("食費 \\2,000 費用増加", DrillDown(f, "listView2", 0, "listView2_DoubleClick"));
                Assert.Equal(2, Ui.Xml(f, "xML出力ToolStripMenuItem_Click").Rows.Count);
                mth.SelectedIndex = 0;      // 1月は年度の最初の月
                Ui.Click(f, "button1_Click");
                Assert.Equal("当月度合計：\\700", Text(f, "labelT1"));
                // Index 1 compares whole years, and 4,200 is 700 + 1,000 + 2,500 for 2026.
                F<ComboBox>(f, "comboBoxCpr").SelectedIndex = 1;
                Ui.Click(f, "button1_Click");
                Assert.Equal("当年度合計：\\4,200", Text(f, "labelT1"));
                // Limiting the view to food leaves 700 + 1,000 + 2,000 = 3,700.
                Ui.Answer(() => Ui.Click(f, "buttonSK_Click"), Ui.Pick("食費"));
                Assert.Equal(new[] { "食費 3,700" }, Rows(f, "listView2"));
            });
        }
    }
}
