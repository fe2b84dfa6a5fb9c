/*
 * Opens the monthly trend and monthly cash flow screens over SmallBook and checks the per-month
 * arrays for the twelve months up to June 2026. It then opens graphs from the selected rows.
 * Monthly queues the screen's own answer first and the graph answers after it, so each graph
 * window that a button opens inside act takes the next Graph check in order.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace PELVORIO.Tests
{
    public class MonthlyTests
    {
        static T F<T>(object f, string name) { return Ui.Field<T>(f, name); }

        // 2026年6月までの12か月を集計した画面で act を行う
        static void Monthly(Main m, string item, Action<Getuji> act, params Action<Form>[] graphs)
        {
            // Slot 0 is the Getuji screen itself; the graph answers follow in the order the
            // buttons open them.
            Action<Form>[] answers = new Action<Form>[graphs.Length + 1];
            answers[0] = f => {
                F<NumericUpDown>(f, "numericUpDown1").Value = 2026;
                // Year 2026 with index 5 makes June the last month, so index 11 of each array is
                // June and index 10 is May.
                F<ComboBox>(f, "comboBoxMth").SelectedIndex = 5;
                Ui.Click(f, "button1_Click");
                act((Getuji)f);
                f.Close();
            };
            graphs.CopyTo(answers, 1);
            Ui.Answer(() => Ui.Click(m, item + "ToolStripMenuItem_Click"), answers);
        }

        static void Graph(Form g, int sType, int legend)
        {
            // Lets the graph window finish drawing before its picture is checked.
            Application.DoEvents();
            Assert.NotNull(F<PictureBox>(g, "pictureBox1").Image);
            Assert.Equal(legend, F<ListView>(g, "listView1").Items.Count);
            Assert.Equal(sType, F<int>(g, "sType"));
            g.Close();
        }

        /// <summary>
        /// Selects the first two rows, then clicks each button in turn; each click opens one graph.
        /// </summary>
        static void Press(Getuji f, params string[] buttons)
        {
            ListView lv = F<ListView>(f, "listView1");
            lv.SelectedIndices.Add(0);
            lv.SelectedIndices.Add(1);
            foreach (string b in buttons)
                F<Button>(f, b).PerformClick();
        }

        [Fact]
        public void MonthlyTrendOfIncomeAndExpense()
        {
            Main m = Ui.SmallBook();
            Monthly(m, "月次推移", g => {
                Assert.Equal(new DateTime(2026, 6, 1), g.MaxW);
                Assert.Equal(30000L, g.syu[11]);
                // June spending is 2,000 + 500 = 2,500 and May's is 1,000, while the first month
                // has none.
                Assert.Equal(new long[] { -1000, -2500 }, new[] { g.hiyo[10], g.hiyo[11] });
                Assert.Equal(0L, g.hiyo[0]);
                Assert.Equal(1, g.dVprof.Count);
                Assert.Equal(2, g.dVloss.Count);
                DataRow food = g.dTblHst2.Rows.Find(3L);
                Assert.Equal(new object[] { "食費", -1000L, -2000L }, new[] { food["kamoku"], food[14], food[15] });
                // With no row selected, the line button only shows a message, so it uses none of
                // the graph answers.
                Ui.Answer(() => F<Button>(g, "buttonL").PerformClick(), Ui.Press(DialogResult.OK));     // 未選択
                F<Button>(g, "buttonG").PerformClick();
                Press(g, "buttonL", "buttonB");
                // The first two rows map to accounts 1 and 3.
                Assert.Equal(new[] { 1L, 3L }, g.selkamoku);
            },
                k => Graph(k, 0, 2), k => Graph(k, 1, 2), k => Graph(k, 2, 2));
        }

        [Fact]
        public void MonthlyCashFlow()
        {
            Main m = Ui.SmallBook();
            Ui.Voucher(m, new DateTime(2026, 6, 2), -10, 5, (6, 0, 5000, "預け入れ"));
            Monthly(m, "月次キャッシュフロー", g => {
                // June's 27,500 is the 30,000 pay less 2,500 of spending.
                Assert.Equal(new long[] { -1000, 27500 }, new[] { g.syu[10], g.syu[11] });
                Assert.Equal(3, g.dTblHst2.Rows.Count);
                Assert.Equal(-2000L, g.dTblHst2.Rows.Find(3L)[15]);
                F<Button>(g, "buttonG").PerformClick();
                Press(g, "buttonL");
            },
                k => Graph(k, 0, 0), k => Graph(k, 1, 2));
        }
    }
}
