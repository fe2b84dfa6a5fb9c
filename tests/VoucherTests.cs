/*
 * Drives the voucher-entry windows end to end against a fresh book from Ui.NewBook, then checks
 * the rows written to the main window's DataTables. Form fields are read through F, and handlers
 * are run by their method names through Ui.Click. Ui.Answer takes the triggering action and then
 * one handler per window that opens, listed in the order the windows appear. Most tests seed
 * vouchers with Ui.Voucher and reopen them in InputDt or InputI.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PELVORIO.Tests
{
    public class VoucherTests
    {
        /// <summary>
        /// Fetches the named field of form f as type T through Ui.Field, so tests can reach the
        /// form's private controls.
        /// </summary>
        static T F<T>(object f, string name) { return Ui.Field<T>(f, name); }

        // 詳細画面で新規行：科目選択（次の答えが Ktree）、金額、確定
        static void Line(Form d, string cr, string mem)
        {
            // Starts a new line; buttonSK opens the account picker, which the caller answers with
            // a Ui.Pick handler, one per Line call.
            Ui.Click(d, "buttonNew_Click");
            Ui.Click(d, "buttonSK_Click");
            F<TextBox>(d, "textBoxCr").Text = cr;
            // The Leave handler runs after the text is set so the typed amount, such as "1,000",
            // is applied before confirming.
            Ui.Click(d, "textBoxCr_Leave");
            F<TextBox>(d, "textBoxMemo").Text = mem;
            Ui.Click(d, "buttonOK_Click");
        }

        static InputDt OpenDt(Main m, long aID, long sID, long pID)
        {
            // frmM and Ft are assigned before Show so the form has the main window and its font
            // when it is displayed.
            InputDt d = new InputDt(DateTime.Today, aID, sID, pID);
            d.frmM = m;
            d.Ft = m.Font;
            d.Show();
            return d;
        }

        [Fact]
        public void EnterNewVoucherFromMainWindow()
        {
            Main m = Ui.NewBook();
            // Answers, in order, the header form (date, partner, account), a Yes confirmation, the
            // detail window that adds two lines, and the two account pickers for those lines.
            Ui.Answer(() => Ui.Click(m, "伝票入力ToolStripMenuItem_Click"),
                f => {
                    F<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2026, 5, 10);
                    F<ComboBox>(f, "comboBoxA").Text = "スーパー";
                    Ui.Click(f, "comboBoxA_Leave");
                    ComboBox k = F<ComboBox>(f, "comboBoxK");
                    k.SelectedIndex = k.Items.IndexOf("現金");
                    Ui.Click(f, "buttonOK_Click");
                },
                Ui.Press(DialogResult.Yes),
                f => { Line(f, "1,000", "牛乳"); Line(f, "500", "洗剤"); f.Close(); },
                Ui.Pick("食費"), Ui.Pick("日用品"));

            DataRow a = m.mstA.Select("mname = 'スーパー'")[0];
            DataRow p = m.tblPtr.Rows.Find(1L);
            // The header total kin is the sum of the line credits: 1000 + 500 = 1500.
            Assert.Equal(new object[] { new DateTime(2026, 5, 10), a["ID"], 5L, 1500L }, new[] { p["pdate"], p["aID"], p["sID"], p["kin"] });
            DataRow[] tr = m.tblTr.Select("pID = 1", "ID ASC");
            Assert.Equal(2, tr.Length);
            // The first line carries the picked account with its three parent levels, the header's
            // account with its parents, the partner, and a debit of 0 with a credit of 1000.
            Assert.Equal(new object[] { 3L, 3L, 3L, 1L, 5L, 5L, 5L, 2L, a["ID"], 0L, 1000L, "牛乳" },
                new[] { tr[0]["kID"], tr[0]["kpID"], tr[0]["kppID"], tr[0]["kpppID"], tr[0]["sID"], tr[0]["spID"], tr[0]["sppID"], tr[0]["spppID"], tr[0]["aID"], tr[0]["kinDb"], tr[0]["kinCr"], tr[0]["mem"] });
            // The second line's kID comes from the second Ui.Pick answer.
            Assert.Equal(4L, tr[1]["kID"]);
            // After one voucher, each of the asserted sNum counters on the account tables and the
            // partner row has reached 1.
            Assert.Equal(1L, m.mstK3.Rows.Find(5L)["sNum"]);
            Assert.Equal(1L, m.mstK.Rows.Find(5L)["sNum"]);
            Assert.Equal(1L, m.mstK2.Rows.Find(3L)["sNum"]);
            Assert.Equal(1L, a["sNum"]);
        }

        [Fact]
        public void EditVoucherHeaderAndLines()
        {
            Main m = Ui.NewBook();
            m.mstA.Rows.Add(1L, "スーパー", 0L);
            // Each tuple gives kID, kinDb, kinCr and memo for one line of the seeded voucher.
            long id = Ui.Voucher(m, DateTime.Today, 1, 5, (3, 0, 1000, "牛乳"), (4, 0, 500, "洗剤"));
            InputI i = new InputI(2, id);
            i.frmM = m;
            i.Ft = m.Font;
            i.Show();
            ComboBox k = F<ComboBox>(i, "comboBoxK");
            k.SelectedIndex = k.Items.IndexOf("普通預金");
            // Changing the header account and updating moves sID to 6 on the header and on both of
            // its lines, together with the spID and spppID fields.
            Ui.Answer(() => Ui.Click(i, "buttonUpdate_Click"), Ui.Press(DialogResult.OK));
            Assert.Equal(6L, m.tblPtr.Rows.Find(id)["sID"]);
            Assert.Equal(2, m.tblTr.Select("pID = " + id + " AND sID = 6 AND spID = 6 AND spppID = 2").Length);

            Ui.Answer(() => Ui.Click(i, "buttonOK_Click"),
                f => {
                    ListView lv = F<ListView>(f, "listView1");
                    Ui.Select(lv, 0);
                    Ui.Click(f, "編集ToolStripMenuItem_Click");
                    F<TextBox>(f, "textBoxCr").Text = "1200";
                    Ui.Click(f, "textBoxCr_Leave");
                    Ui.Click(f, "buttonOK_Click");
                    // The first line is edited to a credit of 1200 and the second is deleted, so
                    // the header total becomes 1200.
                    Ui.Select(lv, 1);
                    Ui.Click(f, "削除ToolStripMenuItem_Click");
                    f.Close();
                },
                Ui.Press(DialogResult.Yes));
            DataRow[] tr = m.tblTr.Select("pID = " + id);
            Assert.Single(tr);
            Assert.Equal(1200L, tr[0]["kinCr"]);
            Assert.Equal(1200L, m.tblPtr.Rows.Find(id)["kin"]);
        }

        [Fact]
        public void ReuseHistory()
        {
            Main m = Ui.NewBook();
            m.mstA.Rows.Add(1L, "スーパー", 0L);
            m.mstA.Rows.Add(2L, "駅", 0L);
            Ui.Voucher(m, DateTime.Today, 1, 5, (3, 0, 300, "牛乳 特売"), (3, 0, 200, "パン"));
            Ui.Voucher(m, DateTime.Today, 2, 5, (11, 0, 160, "電車"));
            InputDt d = OpenDt(m, 1, 5, 3);
            ListView h = F<ListView>(d, "listView2");
            // Partner 1 has two history lines (milk sale, bread); the train line belongs to
            // partner 2.
            Assert.Equal(2, h.Items.Count);     // 限定モード：同じ相手先だけ
            Ui.Click(d, "buttonAK_Click");
            // buttonAK widens the history to all three lines.
            Assert.Equal(3, h.Items.Count);

            TextBox key = F<TextBox>(d, "textBoxKey");
            F<RadioButton>(d, "radioButtonOr").Checked = true;
            key.Text = "牛乳 パン";
            // With OR, either word matches, so both partner-1 lines stay; with AND, only the line
            // that has both words stays.
            Assert.Equal(2, h.Items.Count);
            F<RadioButton>(d, "radioButtonAnd").Checked = true;
            key.Text = "牛乳 特売";
            Assert.Single(h.Items);

            Ui.Select(h, 0);
            Ui.Click(d, "listView2_Click");
            // Adds the single filtered line to voucher 3, copying its account, amount and memo.
            Ui.Click(d, "buttonOK_Click");
            Ui.Click(d, "buttonPlu_Click");
            Ui.Select(h, 0, 1);
            // Adds two more lines through multi-select, one of them the 160 line from the other
            // partner, so voucher 3 ends with three lines.
            Ui.Click(d, "複数選択ToolStripMenuItem_Click");
            DataRow[] tr = m.tblTr.Select("pID = 3", "ID ASC");
            Assert.Equal(3, tr.Length);
            Assert.Equal(new object[] { 3L, 300L, "牛乳 特売" }, new[] { tr[0]["kID"], tr[0]["kinCr"], tr[0]["mem"] });
            Assert.Contains(tr, r => r["kinCr"].Equals(160L));

            Ui.Click(d, "buttonImode_Click");
            d.Close();
            // Toggling the mode is stored on the first tblPswd row.
            Assert.Equal(1, m.tblPswd.Rows[0]["Imode"]);
        }

        [Fact]
        public void LineToAssetDiaryList()
        {
            Main m = Ui.NewBook();
            long id = Ui.Voucher(m, new DateTime(2026, 4, 1), -10, 6, (13, 0, 98000, "パソコン"));
            string pic = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            // A 4x4 bitmap is written to a unique temp path to serve as the picture to attach.
            new Bitmap(4, 4).Save(pic);
            InputDt d = OpenDt(m, -10, 6, id);
            Ui.Select(F<ListView>(d, "listView1"), 0);
            Ui.Answer(() => Ui.Click(d, "資産日記リストに登録ToolStripMenuItem_Click"),
                f => {
                    ((InputAL)f).numericUpDownNen.Value = 4;
                    // picPath is a private field, so it is set by reflection.
                    f.GetType().GetField("picPath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(f, pic);
                    Ui.Click(f, "buttonOK_Click");
                });
            DataRow line = m.tblTr.Select("pID = " + id)[0];
            DataRow al = m.tblTrAL.Rows.Find(line["ALid"]);
            // The asset row takes its name and amount from the line, its date from the voucher
            // date, nen from the spinner, and the picture stored under the name "1.png".
            Assert.Equal(new object[] { "パソコン", 98000L, new DateTime(2026, 4, 1), 4, false, "1.png" },
                new[] { al["aname"], al["kin"], al["kdate"], al["nen"], al["inoFlg"], al["picfname"] });
            // The picture is copied into a folder next to the book file, named after the book file
            // without its extension.
            string dir = Path.Combine(Path.GetDirectoryName(m.filepath), Path.GetFileNameWithoutExtension(m.filepath));
            Assert.True(File.Exists(Path.Combine(dir, "1.png")));

            Ui.Answer(() => Ui.Click(d, "資産日記リストに登録ToolStripMenuItem_Click"),
                f => { ((InputAL)f).textBoxName.Text = "ノートパソコン"; ((InputAL)f).radioButton2.Checked = true; Ui.Click(f, "buttonOK_Click"); });
            // Registering the same line again edits the existing row rather than adding one, so
            // the al reference already shows the new name and flag.
            Assert.Equal(1, m.tblTrAL.Rows.Count);
            Assert.Equal("ノートパソコン", al["aname"]);
            Assert.Equal(true, al["inoFlg"]);
            Directory.Delete(dir, true);
            File.Delete(pic);
        }

        [Fact]
        public void CountOfPrepaidItemsOnLine()
        {
            Main m = Ui.NewBook();
            DataRow pp = m.mstK3.Rows.Find(m.MAeID);
            // Flags the row at MAeID for prepaid item tracking, with a memo and ppmID 13.
            pp["ppmFlg"] = true;
            pp["ppmMem"] = "切手";
            pp["ppmID"] = 13L;
            long id = Ui.Voucher(m, DateTime.Today, -10, 5, (15, 0, 840, "切手"));
            InputDt d = OpenDt(m, -10, 5, id);
            Ui.Select(F<ListView>(d, "listView1"), 0);
            Ui.Answer(() => Ui.Click(d, "入庫数入力前払個別管理用ToolStripMenuItem_Click"),
                f => { ((ppmInput)f).numericUpDown2.Value = 10; Ui.Click(f, "buttonOK_Click"); },
                Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.OK));
            // The count of 10 entered in the dialog is stored on the line as ppmNum.
            Assert.Equal(10L, m.tblTr.Select("pID = " + id)[0]["ppmNum"]);
        }
    }
}
