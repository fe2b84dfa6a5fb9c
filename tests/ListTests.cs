/*
 * Drives the asset-and-diary list form and the prepaid item count form of a fresh book through Ui,
 * and checks both the list views and the book's tables. AssetAndDiaryList builds three tblTrAL
 * rows with ListBook. In one modal session it filters, sorts, searches, adds, edits, deletes,
 * recolours and exports, then checks that the window width and list font survive a reopen.
 * PrepaidItemCounts writes a voucher with Ui.Voucher and walks through setup, use, ledger editing
 * and refused deletions. Each dialog that a step opens takes the next Action<Form> queued for it.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PELVORIO.Tests
{
    public class ListTests
    {
        /// <summary>
        /// Reads a private field of a form by name, which is how the designer controls are reached.
        /// </summary>
        static T F<T>(object f, string name) { return Ui.Field<T>(f, name); }

        /// <summary>
        /// Returns the first-column text of each listView1 row in display order, so sort and filter
        /// results can be compared as arrays.
        /// </summary>
        static string[] Names(Form f)
        {
            ListView lv = F<ListView>(f, "listView1");
            string[] r = new string[lv.Items.Count];
            for (int i = 0; i < r.Length; i++)
                r[i] = lv.Items[i].Text;
            return r;
        }

        static void Select(Form f, int i)
        {
            Ui.Select(F<ListView>(f, "listView1"), i);
        }

        /// <summary>
        /// Builds a book with one image file and three tblTrAL rows. The out dir is the image
        /// folder named after the book file without its extension, so the caller can delete it at
        /// the end.
        /// </summary>
        static Main ListBook(out string dir)
        {
            Main m = Ui.NewBook();
            dir = Path.Combine(Path.GetDirectoryName(m.filepath), Path.GetFileNameWithoutExtension(m.filepath));
            Directory.CreateDirectory(dir);
            // An 8 by 6 bitmap is enough for the picture box check, and the first row refers to it
            // by file name.
            new Bitmap(8, 6).Save(Path.Combine(dir, "1.png"));
            m.tblTrAL.Rows.Add(1L, DateTime.Today.AddDays(-720), "パソコン", "1.png", false, 120000L, "仕事用", 4, false);
            m.tblTrAL.Rows.Add(2L, DateTime.Today, "自転車", "", false, 36000L, "通勤", 2, false);
            // Only this row sets the last flag. It drops out of the default view and is the only
            // row left under the third filter choice.
            m.tblTrAL.Rows.Add(3L, DateTime.Today, "旅行", "", false, 50000L, "京都", 0, true);
            return m;
        }

        [Fact]
        public void AssetAndDiaryList()
        {
            string dir;
            Main m = ListBook(out dir);
            Ui.Answer(() => Ui.Click(m, "資産日記リストToolStripMenuItem_Click"), f => {
                Assert.Equal("", F<ToolStripStatusLabel>(f, "toolStripStatusLabel1").Text);
                Assert.Equal(new[] { "自転車", "パソコン" }, Names(f));     // 資産、日付順
                // 156,000 is the 120,000 and 36,000 acquisition amounts of the two rows shown; the
                // flagged row's 50,000 is left out.
                Assert.Equal("取得金額合計：\\156,000      現在価額合計：\\96,000", F<Label>(f, "label1").Text);
                Assert.Equal("24", F<ListView>(f, "listView1").Items[1].SubItems[4].Text);
                Select(f, 1);
                Assert.NotNull(F<PictureBox>(f, "pictureBox1").Image);
                // Index 0 brings in the flagged row as well, so the amount sort lists 120,000,
                // 50,000 and 36,000 from the top.
                F<ComboBox>(f, "comboBox1").SelectedIndex = 0;
                Ui.Click(f, "金額順ToolStripMenuItem_Click");
                Assert.Equal(new[] { "パソコン", "旅行", "自転車" }, Names(f));
                // Index 2 leaves only the flagged row, and index 1 afterwards returns to the two
                // asset rows.
                F<ComboBox>(f, "comboBox1").SelectedIndex = 2;
                Assert.Equal(new[] { "旅行" }, Names(f));
                F<ComboBox>(f, "comboBox1").SelectedIndex = 1;

                // The search dialog is answered in one step: the text 通勤 with the second radio
                // button matches only the bicycle row's memo.
                Ui.Answer(() => Ui.Click(f, "検索ToolStripMenuItem_Click"),
                    s => { ((Search)s).textBox1.Text = "通勤"; ((Search)s).radioButton2.Checked = true; Ui.Field<Button>(s, "buttonSch").PerformClick(); });
                Assert.Equal(new[] { "自転車" }, Names(f));
                // Clearing the search brings back both asset rows.
                Ui.Answer(() => Ui.Click(f, "検索ToolStripMenuItem_Click"), s => Ui.Field<Button>(s, "buttonClr").PerformClick());
                Assert.Equal(2, Names(f).Length);

                // 残り月数順・現在価額順のままの新規作成と編集
                Ui.Click(f, "残り月数順ToolStripMenuItem_Click");
                // The new entry is added while the remaining-months sort is active, and the list
                // is expected to select the new row afterwards.
                Ui.Answer(() => Ui.Click(f, "新規作成ToolStripMenuItem_Click"),
                    a => { ((InputAL)a).textBoxName.Text = "カメラ"; ((InputAL)a).Kin = 60000; ((InputAL)a).numericUpDownNen.Value = 5; Ui.Click(a, "buttonOK_Click"); });
                Assert.Equal("カメラ", Names(f)[F<ListView>(f, "listView1").SelectedIndices[0]]);
                Ui.Click(f, "現在価額順ToolStripMenuItem_Click");
                // Under the current-value sort the camera is expected at index 0. The edit must
                // reach tblTrAL row 4, the next id after the three seeded rows.
                Select(f, 0);
                Ui.Answer(() => Ui.Click(f, "修正ToolStripMenuItem_Click"),
                    a => { ((InputAL)a).textBoxName.Text = "一眼カメラ"; Ui.Click(a, "buttonOK_Click"); });
                Assert.Equal("一眼カメラ", m.tblTrAL.Rows.Find(4L)["aname"]);

                // In date order the oldest row, the computer bought 720 days ago, sits at index 2.
                // Deleting it must remove both the row and its image file.
                Ui.Click(f, "日付順ToolStripMenuItem_Click");
                Select(f, 2);
                Ui.Answer(() => Ui.Click(f, "削除ToolStripMenuItem_Click"), Ui.Press(DialogResult.Yes));
                Assert.Null(m.tblTrAL.Rows.Find(1L));
                Assert.False(File.Exists(Path.Combine(dir, "1.png")));

                // The colour dialog is closed by setting DialogResult directly, and the chosen
                // colour is stored as an ARGB int in tblConfg.
                Ui.Answer(() => Ui.Click(f, "リストカラーToolStripMenuItem_Click"),
                    d => { F<ListBox>(d, "listBox1").SelectedItem = "Khaki"; d.DialogResult = DialogResult.OK; });
                Assert.Equal(Color.Khaki.ToArgb(), m.tblConfg.Rows[0]["alColnum"]);
                // Ui.Xml answers the save dialog and the completion message itself, as a nested
                // Answer inside this session.
                Assert.Equal(2, Ui.Xml(f, "xML出力ToolStripMenuItem_Click").Rows.Count);
                // Width and list font are changed just before closing, so the close handler saves
                // the new values.
                f.Width = 700;
                F<ListView>(f, "listView1").Font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
                f.Close();
            });
            // The saved values land as fw and ftst in the first tblPswdAL row. The reopened form
            // must come back 700 wide with a bold 12 point list font.
            Assert.Equal(new object[] { 700, 2 }, new[] { m.tblPswdAL.Rows[0]["fw"], m.tblPswdAL.Rows[0]["ftst"] });
            Ui.Answer(() => Ui.Click(m, "資産日記リストToolStripMenuItem_Click"), f => {
                Assert.Equal(700, f.Width);
                Assert.True(F<ListView>(f, "listView1").Font.Bold);
                Assert.Equal(12f, F<ListView>(f, "listView1").Font.Size);
                f.Close();
            });
            // Removes the image folder that ListBook created.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Returns an answer for the ppmInput dialog. It fills in the name and count, then runs
        /// more while the dialog is still open; anything that opens there takes the next queued
        /// answers. Finally it presses OK.
        /// </summary>
        static Action<Form> Setting(string item, decimal count, Action<Form> more)
        {
            return p => {
                ((ppmInput)p).textBox1.Text = item;
                ((ppmInput)p).numericUpDown2.Value = count;
                more(p);
                Ui.Click(p, "buttonOK_Click");
            };
        }

        [Fact]
        public void PrepaidItemCounts()
        {
            Main m = Ui.NewBook();
            // A purchase of 840 on account 15, dated yesterday. The next line sets ppmNum to 10 on
            // the tblTr row whose pID is 1, so the form starts with ten pieces.
            Ui.Voucher(m, DateTime.Today.AddDays(-1), -10, 5, (15, 0, 840, "切手"));
            m.tblTr.Select("pID = 1")[0]["ppmNum"] = 10L;
            Ui.Answer(() => Ui.Click(m, "前払個数管理ToolStripMenuItem_Click"), f => {
                Select(f, 0);
                // Queue order matters here. Setting answers the input dialog, and buttonSK inside
                // it opens the account picker, which Pick answers. The Yes answers the
                // confirmation that follows OK.
                Ui.Answer(() => Ui.Click(f, "編集ToolStripMenuItem_Click"),
                    Setting("切手", 0, p => { ((ppmInput)p).checkBox1.Checked = true; Ui.Click(p, "buttonSK_Click"); }),
                    Ui.Pick("通信費"), Ui.Press(DialogResult.Yes));
                DataRow k3 = m.mstK3.Rows.Find(15L);
                Assert.Equal(new object[] { true, "切手", 10L }, new[] { k3["ppmFlg"], k3["ppmMem"], k3["ppmID"] });
                ListViewItem row = F<ListView>(f, "listView1").Items[0];
                // 840 spread over 10 pieces gives the unit price of 84.
                Assert.Equal("840 10 84", row.SubItems[3].Text + " " + row.SubItems[4].Text + " " + row.SubItems[5].Text);

                Select(f, 0);
                // For a new use the account button is disabled. The last answer closes whatever
                // form opens after the confirmation.
                Ui.Answer(() => Ui.Click(f, "新規作成ToolStripMenuItem_Click"),
                    Setting("切手", 3, p => Assert.False(((ppmInput)p).buttonSK.Enabled)), Ui.Press(DialogResult.Yes), i => i.Close());
                DataRow used = m.tblTr.Select("kID = 10")[0];
                // Using 3 pieces credits 3 × 84 = 252, which leaves 840 − 252 = 588 and 10 − 3 =
                // 7.
                Assert.Equal(new object[] { 15L, 252L, 3L }, new[] { used["sID"], used["kinCr"], used["ppmNum"] });
                row = F<ListView>(f, "listView1").Items[0];
                Assert.Equal("588 7", row.SubItems[3].Text + " " + row.SubItems[4].Text);

                Select(f, 0);
                // The in-out ledger lists three lines. Editing the first one renames the item and
                // sets its count to 12.
                Ui.Answer(() => Ui.Click(f, "入出庫表ToolStripMenuItem_Click"), l => {
                    Assert.Equal(3, F<ListView>(l, "listView1").Items.Count);
                    Select(l, 0);
                    Ui.Answer(() => Ui.Click(l, "編集ToolStripMenuItem_Click"), Setting("84円切手", 12, p => { }), Ui.Press(DialogResult.Yes));
                    l.Close();
                });
                Assert.Equal("84円切手", m.mstK3.Rows.Find(15L)["ppmMem"]);
                Assert.Equal(12L, m.tblTr.Select("pID = -10 AND sID = 15")[0]["ppmNum"]);
                row = F<ListView>(f, "listView1").Items[0];
                // The count becomes 7 + 12 = 19, while the remaining amount stays 588.
                Assert.Equal("588 19 30", row.SubItems[3].Text + " " + row.SubItems[4].Text + " " + row.SubItems[5].Text);

                // 使用中の科目と中項目のただ一つの科目は削除できず、残数 0 では消費できない
                m.mstK3.Rows.Add(20L, "回数券", "", 0L, 15L, 15L, 3, true, "回数券", 11L);
                m.mstK2.Rows.Add(21L, "図書カード", "", 0L, 15L, 3);
                m.mstK3.Rows.Add(21L, "図書カード", "", 0L, 21L, 15L, 3, false);
                // Reloads the list so the master rows added above appear in it.
                Ui.Click(f, "mstA_Load");
                foreach (int i in new[] { 0, 2 })
                {
                    Select(f, i);
                    // Each refused delete shows the Yes confirmation and then an OK message, and
                    // the list keeps all three rows.
                    Ui.Answer(() => Ui.Click(f, "削除ToolStripMenuItem_Click"), Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.OK));
                }
                Assert.Equal(3, F<ListView>(f, "listView1").Items.Count);
                Select(f, 1);
                // The refused use also ends at an OK message, and the check below makes sure no
                // tblPtr row for account 20 was written.
                Ui.Answer(() => Ui.Click(f, "新規作成ToolStripMenuItem_Click"), Setting("回数券", 0, p => { }), Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.OK));
                Assert.Empty(m.tblPtr.Select("sID = 20"));
                f.Close();
            });
        }
    }
}
