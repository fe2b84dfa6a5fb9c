using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PELVORIO.Tests
{
    // 画面の手続きを呼び、途中で開くモーダルダイアログに順に答える
    static class Ui
    {
        public static void Answer(Action act, params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            HashSet<Form> seen = new HashSet<Form>();
            List<Timer> timers = new List<Timer>();
            string unexpected = null;
            EventHandler tick = null;
            // 答える間は次のダイアログを新しいタイマーで待つ（タイマーは自分の Tick 中には鳴らない）
            Action arm = delegate {
                Timer t = new Timer();
                t.Interval = 20;
                t.Tick += tick;
                timers.Add(t);
                t.Start();
            };
            tick = delegate(object sender, EventArgs e) {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (!f.Modal || !f.Visible || seen.Contains(f))
                        continue;
                    seen.Add(f);
                    ((Timer)sender).Stop();
                    arm();
                    if (queue.Count > 0)
                        queue.Dequeue()(f);
                    else
                    {
                        unexpected = f.GetType().Name + " " + f.Text;
                        f.DialogResult = DialogResult.Cancel;
                    }
                    break;
                }
            };
            arm();
            try { act(); }
            finally
            {
                foreach (Timer t in timers)
                {
                    t.Stop();
                    t.Dispose();
                }
            }
            Assert.Null(unexpected);
            Assert.Empty(queue);
        }

        // 新しい帳簿を開いた主画面
        public static Main NewBook()
        {
            Main m = new Main();
            m.openFile(System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml"));
            return m;
        }

        // 伝票を直接書く（lines は 相手科目, 入金, 出金, メモ）
        public static long Voucher(Main m, DateTime d, long aID, long sID, params (long k, long db, long cr, string mem)[] lines)
        {
            long id = m.tblPtr.Rows.Count + 1, kin = 0;
            DataRow s3 = m.mstK3.Rows.Find(sID);
            foreach (var l in lines)
            {
                DataRow k3 = m.mstK3.Rows.Find(l.k);
                m.tblTr.Rows.Add(m.tblTr.Rows.Count + 1L, id, d, l.k, k3["pID"], k3["ppID"], (long)(int)k3["asFlg"],
                    sID, s3["pID"], s3["ppID"], (long)(int)s3["asFlg"], aID, l.db, l.cr, l.mem);
                kin += l.db - l.cr;
            }
            m.tblPtr.Rows.Add(id, d, aID, sID, Math.Abs(kin), "");
            return id;
        }

        // 科目選択（Ktree）で葉の科目を選ぶ
        public static Action<Form> Pick(string name)
        {
            return f => {
                TreeView tv = Field<TreeView>(f, "treeView1");
                tv.SelectedNode = Find(tv.Nodes, name);
                Click(f, "button1_Click");
            };
        }

        static TreeNode Find(TreeNodeCollection nodes, string name)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Text == name && n.FirstNode == null)
                    return n;
                TreeNode c = Find(n.Nodes, name);
                if (c != null)
                    return c;
            }
            return null;
        }

        public static Action<Form> Press(DialogResult r)
        {
            return f => f.DialogResult = r;
        }

        // private なイベントハンドラを呼ぶ
        public static void Click(object frm, string handler)
        {
            frm.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(frm, new object[] { null, EventArgs.Empty });
        }

        public static T Field<T>(object frm, string name)
        {
            return (T)frm.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(frm);
        }

        static IEnumerable<Form> Cast(this FormCollection c)
        {
            foreach (Form f in c)
                yield return f;
        }
    }
}
