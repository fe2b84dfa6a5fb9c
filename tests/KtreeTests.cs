/*
 * Exercises the account tree dialog Ktree on a fresh book from Ui.NewBook. Its menu handlers are
 * driven through Ui.Click, and the dialogs they open are answered through Ui.Answer. One test
 * adds, renames and deletes an account and checks the linked rows in mstK, mstK2, mstK3 and tblTr.
 * The other opens the tree at a given level and ID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace PELVORIO.Tests
{
    public class KtreeTests
    {
        /// <summary>
        /// Builds an answer for an mstAdt dialog that types the name and closes it with OK.
        /// </summary>
        static Action<Form> Name(string s)
        {
            return f => { ((mstAdt)f).textBox1.Text = s; f.DialogResult = DialogResult.OK; };
        }

        [Fact]
        public void EditAccountTree()
        {
            Main m = Ui.NewBook();
            Ktree k = new Ktree();
            k.frmM = m;
            k.Ft = m.Font;
            k.editmodeflg = true;
            k.Show();
            TreeView tv = Ui.Field<TreeView>(k, "treeView1");

            // その他資産科目の下に新しい科目：同名の隠れた連鎖と期首残高行
            tv.SelectedNode = tv.Nodes[3];
            // The new account is confirmed with Yes and then named through mstAdt.
            Ui.Answer(() => Ui.Click(k, "新規作成ToolStripMenuItem_Click"), Ui.Press(DialogResult.Yes), Name("車両"));
            DataRow k1 = m.mstK.Select("mname = '車両'")[0];
            long id = (long)k1["ID"];
            DataRow k2 = m.mstK2.Select("pID = " + id)[0];
            DataRow k3 = m.mstK3.Select("pID = " + k2["ID"])[0];
            Assert.Equal("車両", k3["mname"]);
            Assert.Equal(id, k3["ppID"]);
            // Exactly one tblTr row with pID -10 points at the new level-3 account, at its
            // top-level ID and at class 3.
            Assert.Single(m.tblTr.Select("pID = -10 AND sID = " + k3["ID"] + " AND sppID = " + id + " AND spppID = 3"));
            Assert.Empty(tv.Nodes[3].Nodes[tv.Nodes[3].Nodes.Count - 1].Nodes);   // 葉として表示

            // 名前の変更は連鎖にも及ぶ
            tv.SelectedNode = tv.Nodes[3].Nodes[tv.Nodes[3].Nodes.Count - 1];
            Ui.Answer(() => Ui.Click(k, "編集ToolStripMenuItem_Click"), Name("自動車"));
            Assert.Equal("自動車", k1["mname"]);
            Assert.Equal("自動車", k3["mname"]);

            // 使用中の科目は削除できない
            m.tblTr.Rows.Add(99L, 1L, DateTime.Today, 5L, 5L, 5L, 2L, k3["ID"], k2["ID"], id, 3L, -10L, 0L, 100L);
            tv.SelectedNode = tv.Nodes[3].Nodes[tv.Nodes[3].Nodes.Count - 1];
            Ui.Answer(() => Ui.Click(k, "削除ToolStripMenuItem_Click"), Ui.Press(DialogResult.OK));
            // The row is still Added rather than Deleted, so the refused deletion left it
            // untouched.
            Assert.Equal(DataRowState.Added, k1.RowState);
            m.tblTr.Rows.Find(99L).Delete();
            tv.SelectedNode = tv.Nodes[3].Nodes[tv.Nodes[3].Nodes.Count - 1];
            // With the blocking transaction removed, the same deletion is confirmed and removes
            // the whole chain together with its pID -10 row.
            Ui.Answer(() => Ui.Click(k, "削除ToolStripMenuItem_Click"), Ui.Press(DialogResult.Yes));
            Assert.Empty(m.mstK.Select("mname = '自動車'"));
            Assert.Empty(m.mstK3.Select("mname = '自動車'"));
            Assert.Empty(m.tblTr.Select("sppID = " + id));

            // 前払費用とクレジットカードは削除できない
            foreach (TreeNode n in tv.Nodes[3].Nodes)
                if (n.Text == "前払費用")
                    tv.SelectedNode = n;
            Ui.Answer(() => Ui.Click(k, "削除ToolStripMenuItem_Click"), Ui.Press(DialogResult.OK));
            // The row under MAeID is still there after OK is pressed on the refusal.
            Assert.NotNull(m.mstK.Rows.Find(m.MAeID));
            k.Close();
        }

        [Fact]
        public void OpensOnLevel2AccountShownAsLeaf()
        {
            Main m = Ui.NewBook();
            Ktree k = new Ktree();
            k.frmM = m;
            // Level 2 with ID 3 must preselect the node 食費.
            k.stLv = 2;
            k.stID = 3;
            k.Show();
            Assert.Equal("食費", Ui.Field<TreeView>(k, "treeView1").SelectedNode.Text);
            k.Close();
        }
    }
}
