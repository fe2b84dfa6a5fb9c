/*
 * Drives the ledger windows opened from Main's menus against Ui.SmallBook. The tests check the
 * listed rows, totals and balances, and the tblPtr and tblTr rows that ledger actions write.
 * Ledger opens the account ledger, sets the period, picks the account and runs a test action, then
 * passes further answers for the dialogs that action opens. ColourAndXml checks the list-colour
 * setting in tblConfg and the XML export for both ledger kinds. Vouchers added through Ui.Voucher
 * extend the small book before a ledger is opened.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PELVORIO.Tests
{
    public class LedgerTests
    {
        static T F<T>(object f, string name) { return Ui.Field<T>(f, name); }

        static void Period(Form f, DateTime from, DateTime to)
        {
            F<DateTimePicker>(f, "dateTimePicker1").Value = from;
            F<DateTimePicker>(f, "dateTimePicker2").Value = to;
        }

        static void Select(Form f, params int[] idx)
        {
            Ui.Select(F<ListView>(f, "listView2"), idx);
        }

        // 主画面から科目別元帳を開き、科目を選んでから act を行う
        static void Ledger(Main m, string account, DateTime from, DateTime to, Action<Form> act, params Action<Form>[] more)
        {
            // Holds one slot for the ledger window, one for the account picker and one for each
            // extra answer; with two extras the array holds four.
            Action<Form>[] answers = new Action<Form>[more.Length + 2];
            // The period is set before buttonSK_Click, whose account picker is answered by
            // answers[1].
            answers[0] = f => {
                Period(f, from, to);
                Ui.Click(f, "buttonSK_Click");
                act(f);
                f.Close();
            };
            answers[1] = Ui.Pick(account);
            // Extra answers start at index 2, after the ledger and picker answers.
            more.CopyTo(answers, 2);
            Ui.Answer(() => Ui.Click(m, "科目別元帳ToolStripMenuItem_Click"), answers);
        }

        [Fact]
        public void LedgerOfAccountWithBalances()
        {
            Main m = Ui.SmallBook();
            Ledger(m, "現金", new DateTime(2026, 6, 1), new DateTime(2026, 6, 30), f => {
                Assert.Equal(3, F<ListView>(f, "listView2").Items.Count);
                // The opening balance of 9,000 plus the June increase of 27,500 gives the closing
                // balance of 36,500.
                Assert.Equal("現金 \\27,500 増加", F<Label>(f, "labelGokei").Text);
                Assert.Equal(" \\9,000", F<Label>(f, "labelStzan2").Text);
                Assert.Equal(" \\36,500", F<Label>(f, "labelEdzan2").Text);
                F<RadioButton>(f, "radioButtonOr").Checked = true;
                // With Or selected, a row matches if it contains either word; two of the three
                // rows do.
                F<TextBox>(f, "textBoxKey").Text = "米 給料";
                Ui.Click(f, "textBoxKey_TextChanged");     // 再集計
                Assert.Equal(2, F<ListView>(f, "listView2").Items.Count);
                Assert.False(F<Label>(f, "labelEdzan2").Visible);     // 検索中は残高を出さない
                F<RadioButton>(f, "radioButtonAnd").Checked = true;
                // With And selected, a row must contain both words, and none does.
                F<TextBox>(f, "textBoxKey").Text = "米 洗剤";
                Ui.Click(f, "textBoxKey_TextChanged");
                Assert.Empty(F<ListView>(f, "listView2").Items);
            });
            DataRow ka = m.tblKacc.Select("kLevel = 1 AND kID = 5")[0];
            // After the ledger closes, tblKacc holds a level-1 row for kID 5 with these values.
            Assert.Equal(new object[] { 3, 2, false, "現金" }, new[] { ka["knum"], ka["asFlg"], ka["plFlg"], ka["mname"] });
        }

        [Fact]
        public void FavouriteOfWholeClassOpens()
        {
            Main m = Ui.SmallBook();
            // A level-0 tblKacc row for kID 2 named 現預金, which a1ToolStripMenuItem_Click opens
            // later.
            m.tblKacc.Rows.Add(0, 2L, 0, 100, 2, false, "現預金");
            Ledger(m, "食費", new DateTime(2026, 5, 1), new DateTime(2026, 6, 30), f => {
                Assert.Equal("食費", F<Label>(f, "labelSK").Text);
                Period(f, new DateTime(2026, 6, 2), new DateTime(2026, 6, 1));     // 期間が空でも1日当たりを出す
                Ui.Click(f, "textBoxKey_TextChanged");
                Assert.Equal("1日当たり： \\0", F<ToolStripStatusLabel>(f, "toolStripStatusLabel1").Text);
                Period(f, new DateTime(2026, 5, 1), new DateTime(2026, 6, 30));
                // The favourite switches the ledger to 現預金, which lists four rows over May and
                // June.
                Ui.Click(f, "a1ToolStripMenuItem_Click");
                Assert.Equal("現預金", F<Label>(f, "labelSK").Text);
                Assert.Equal(4, F<ListView>(f, "listView2").Items.Count);
            });
        }

        [Fact]
        public void RowActionsThroughInputI()
        {
            Main m = Ui.SmallBook();
            Ledger(m, "食費", new DateTime(2026, 6, 1), new DateTime(2026, 6, 30), f => {
                foreach (string h in new[] { "編集", "引継新規作成", "新規作成", "まるごとコピー" })
                {
                    // Each command acts on row 0, and the four answers below handle its input
                    // dialog in the same order as the commands.
                    Select(f, 0);
                    Ui.Click(f, h + "ToolStripMenuItem_Click");
                }
            },
                i => { Assert.Equal("2,500", F<TextBox>(i, "textBoxTotal").Text); i.Close(); },
                i => { Assert.Equal("スーパー", F<ComboBox>(i, "comboBoxA").Text); Assert.Equal("現金", F<ComboBox>(i, "comboBoxK").Text); i.Close(); },
                i => { Assert.Equal("なし", F<ComboBox>(i, "comboBoxA").Text); i.Close(); },
                i => { Assert.Equal("2,500", F<TextBox>(i, "textBoxTotal").Text); i.Close(); });
            // Afterwards tblPtr holds row 4, dated today for 2,500, with two tblTr lines under it
            // that carry kpppID 1 and spppID 2.
            DataRow p = m.tblPtr.Rows.Find(4L);
            Assert.Equal(new object[] { DateTime.Today, 1L, 5L, 2500L }, new[] { p["pdate"], p["aID"], p["sID"], p["kin"] });
            Assert.Equal(2, m.tblTr.Select("pID = 4 AND kpppID = 1 AND spppID = 2").Length);
        }

        [Fact]
        public void BulkPaymentOfLiability()
        {
            Main m = Ui.SmallBook();
            // Two card purchases of 3,000 and 1,200 in June give a bulk payment of 4,200.
            Ui.Voucher(m, new DateTime(2026, 6, 3), 1, 7, (3, 0, 3000, "カード払い"));
            Ui.Voucher(m, new DateTime(2026, 6, 9), 1, 7, (4, 0, 1200, "カード払い"));
            Ledger(m, "クレジットカード", new DateTime(2026, 6, 1), new DateTime(2026, 6, 30), f => {
                Select(f, 0, 1);
                Ui.Click(f, "一括支払データ作成ToolStripMenuItem_Click");
            },
                p => {
                    Assert.Equal("\\4,200", F<Label>(p, "labelTotal").Text);
                    ComboBox k = F<ComboBox>(p, "comboBoxK");
                    // The payment is drawn from 普通預金, which shows up as sID 6 in the rows checked
                    // below.
                    k.SelectedIndex = k.Items.IndexOf("普通預金");
                    ((PayInfo)p).dateTimePicker1.Value = new DateTime(2026, 7, 10);
                    Ui.Click(p, "buttonOK_Click");
                });
            DataRow h = m.tblPtr.Rows.Find(6L);
            // The bulk payment becomes tblPtr row 6, dated 10 July; its single line credits 4,200
            // against account 7.
            Assert.Equal(new object[] { new DateTime(2026, 7, 10), 6L, 4200L }, new[] { h["pdate"], h["sID"], h["kin"] });
            DataRow l = m.tblTr.Select("pID = 6")[0];
            Assert.Equal(new object[] { 7L, 7L, 4L, 6L, 2L, 0L, 4200L }, new[] { l["kID"], l["kppID"], l["kpppID"], l["sID"], l["spppID"], l["kinDb"], l["kinCr"] });
        }

        [Fact]
        public void PrepaidExpensedMonthly()
        {
            Main m = Ui.SmallBook();
            // A prepaid purchase of 10,000 dated 10 June.
            Ui.Voucher(m, new DateTime(2026, 6, 10), -10, 5, (15, 0, 10000, "定期券"));
            Ledger(m, "前払費用", new DateTime(2026, 6, 1), new DateTime(2026, 6, 30), f => {
                Select(f, 0);
                Ui.Click(f, "前払金費用計上ToolStripMenuItem_Click");
            },
                p => {
                    MaeInfo mi = (MaeInfo)p;
                    // Index 1 with a count of 3 splits the cost into three rows, dated 1 July
                    // through 1 September.
                    mi.comboBoxPK.SelectedIndex = 1;
                    mi.numericUpDown2.Value = 3;
                    mi.textBoxMemo.Text = "定期券";
                    // buttonSK_Click opens the account picker, which the last answer in the list
                    // handles.
                    Ui.Click(p, "buttonSK_Click");
                    Ui.Click(p, "buttonOK_Click");
                },
                Ui.Pick("交通費"));
            DataRow[] tr = m.tblTr.Select("kID = 11", "pdate ASC");
            Assert.Equal(3, tr.Length);
            // 10,000 split three ways: the first row takes 3,333, the last takes 3,334 with the
            // one-yen remainder, and the middle row is left with 3,333.
            Assert.Equal(new object[] { new DateTime(2026, 7, 1), 15L, 3333L, "定期券(1/3)" }, new[] { tr[0]["pdate"], tr[0]["sID"], tr[0]["kinCr"], tr[0]["mem"] });
            Assert.Equal(new DateTime(2026, 9, 1), tr[2]["pdate"]);
            Assert.Equal(3334L, tr[2]["kinCr"]);
        }

        [Fact]
        public void CardStatementRowsSelected()
        {
            Main m = Ui.SmallBook();
            DataRow c = m.mstK3.Rows.Find(7L);
            // These values set up account 7 as a card that is paid from account 6.
            c["dcut"] = 15; c["yoku"] = 1; c["dpay"] = 10; c["payID"] = 6L;
            Ui.Voucher(m, new DateTime(2026, 4, 10), 1, 7, (3, 0, 100, "a"));
            Ui.Voucher(m, new DateTime(2026, 4, 20), 1, 7, (3, 0, 200, "b"));
            Ui.Voucher(m, new DateTime(2026, 5, 15), 1, 7, (3, 0, 300, "c"));
            Ui.Voucher(m, new DateTime(2026, 5, 16), 1, 7, (3, 0, 400, "d"));
            Ledger(m, "クレジットカード", new DateTime(2026, 5, 1), new DateTime(2026, 5, 31), f => {
                Assert.True(F<Button>(f, "buttonCrPay").Visible);
                Ui.Click(f, "buttonCrPay_Click");
                ListView lv = F<ListView>(f, "listView2");
                // For the June payment, b (20 April) and c (15 May) are selected; a (10 April) and
                // d (16 May) fall outside that window.
                Assert.Equal(2, lv.SelectedIndices.Count);
                Assert.Equal("b", lv.Items[lv.SelectedIndices[0]].SubItems[6].Text);
                Assert.Equal("c", lv.Items[lv.SelectedIndices[1]].SubItems[6].Text);
            },
                s => { ((SelMnth)s).numericUpDownY.Value = 2026; ((SelMnth)s).numericUpDownM.Value = 6; s.DialogResult = DialogResult.OK; });
        }

        // リストカラー（DspCol）と XML出力
        static void ColourAndXml(Form f, string colourColumn, Main m)
        {
            // LightPink is chosen in the colour dialog, and its ARGB value is expected in the
            // given tblConfg column.
            Ui.Answer(() => Ui.Click(f, "リストカラーToolStripMenuItem_Click"),
                d => { F<ListBox>(d, "listBox1").SelectedItem = "LightPink"; d.DialogResult = DialogResult.OK; });
            Assert.Equal(Color.LightPink.ToArgb(), m.tblConfg.Rows[0][colourColumn]);
            // The XML export of the current list must contain three rows.
            Assert.Equal(3, Ui.Xml(f, "xML出力ToolStripMenuItem_Click").Rows.Count);
        }

        [Fact]
        public void LedgerColourAndXml()
        {
            Main m = Ui.SmallBook();
            // The account ledger stores its colour in motoCol, while PartnerLedger uses amotoCol.
            Ledger(m, "現金", new DateTime(2026, 6, 1), new DateTime(2026, 6, 30), f => ColourAndXml(f, "motoCol", m));
        }

        [Fact]
        public void PartnerLedger()
        {
            Main m = Ui.SmallBook();
            // The partner ledger opens on スーパー; the period is then widened to May and June and the
            // list rebuilt through the partner change handler.
            Ui.Answer(() => Ui.Click(m, "相手先別元帳ToolStripMenuItem_Click"), f => {
                Assert.Equal("スーパー", F<ComboBox>(f, "comboBoxA").Text);
                F<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2026, 5, 1);
                F<DateTimePicker>(f, "dateTimePicker2").Value = new DateTime(2026, 6, 30);
                Ui.Click(f, "comboBoxA_SelectedIndexChanged");
                Assert.Equal(3, F<ListView>(f, "listView2").Items.Count);
                Assert.Equal("ネット  \\3,500", F<Label>(f, "labelGokei").Text);
                ColourAndXml(f, "amotoCol", m);
                Select(f);
                Ui.Click(f, "前払金費用計上ToolStripMenuItem_Click");     // 行なし、前払費用でない行は何もしない
                Select(f, 1);
                Ui.Click(f, "前払金費用計上ToolStripMenuItem_Click");
                // tblPtr keeps its three rows after both calls.
                Assert.Equal(3, m.tblPtr.Rows.Count);
                Ui.Answer(() => Ui.Click(f, "まるごとコピーToolStripMenuItem_Click"), i => i.Close());
                f.Close();
            });
            // After the partner ledger closes, two tblTr lines with pID 4 carry aID 1.
            Assert.Equal(2, m.tblTr.Select("pID = 4 AND aID = 1").Length);
        }
    }
}
