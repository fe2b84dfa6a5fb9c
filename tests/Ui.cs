/*
 * Lets tests drive WinForms screens that open modal dialogs. Answer runs an action, and while that
 * action blocks in a dialog's message loop, a timer finds each newly shown modal form and hands it
 * the next queued answer. Answers nest: code run inside an answer may call Answer again, and its
 * answers go to the front of the shared queue. The other helpers build books and vouchers directly
 * in the tables and reach private handlers and fields by reflection. All of this state is static,
 * so the assembly runs its tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PELVORIO.Tests
{
    // 画面の手続きを呼び、途中で開くモーダルダイアログに順に答える
    static class Ui
    {
        // 答えの列は入れ子の呼び出しと共有する（入れ子の答えが先）
        static LinkedList<Action<Form>> queue = new LinkedList<Action<Form>>();
        /// <summary>
        /// Forms that were open before or have already been answered; Tick skips them, so one form
        /// is never answered twice.
        /// </summary>
        static HashSet<Form> seen;
        /// <summary>
        /// Every timer armed during the outermost Answer; they are stopped and disposed when that
        /// call returns.
        /// </summary>
        static List<Timer> timers;
        /// <summary>
        /// Type and caption of a modal form that appeared when no answer was left.
        /// </summary>
        static string unexpected;
        /// <summary>
        /// The first exception thrown by an answer, kept so it can be rethrown after the action
        /// returns.
        /// </summary>
        static ExceptionDispatchInfo error;
        /// <summary>
        /// Nesting level of Answer, where 0 means no call is running.
        /// </summary>
        static int depth;

        /// <summary>
        /// Queues the answers and runs act. Afterwards the first answer failure is rethrown, an
        /// unanswered dialog fails the test, and the queue must be back to its length from before
        /// this call, so every answer given here was used.
        /// </summary>
        public static void Answer(Action act, params Action<Form>[] answers)
        {
            bool outer = depth == 0;
            if (outer)
            {
                // Only the outermost call resets the shared state and starts the first timer;
                // nested calls reuse them.
                queue.Clear();
                seen = new HashSet<Form>(Application.OpenForms.Cast());
                timers = new List<Timer>();
                unexpected = null;
                error = null;
                Arm();
            }
            // Answers already queued by outer calls, which stay behind the new ones.
            int rest = queue.Count;
            // Adding from last to first keeps the answers in their given order at the head of the
            // queue.
            for (int i = answers.Length - 1; i >= 0; i--)
                queue.AddFirst(answers[i]);
            depth++;
            try { act(); }
            finally
            {
                depth--;
                // Timers are shut down only when the outermost call ends, because nested dialogs
                // still need them.
                if (outer)
                    foreach (Timer t in timers)
                    {
                        t.Stop();
                        t.Dispose();
                    }
            }
            if (error != null)
                error.Throw();
            Assert.Null(unexpected);
            Assert.Equal(rest, queue.Count);
        }

        // 答える間は次のダイアログを新しいタイマーで待つ（タイマーは自分の Tick 中には鳴らない）
        static void Arm()
        {
            // Checks for a new dialog every 20 ms.
            Timer t = new Timer();
            t.Interval = 20;
            t.Tick += Tick;
            timers.Add(t);
            t.Start();
        }

        static void Tick(object sender, EventArgs e)
        {
            // Copies the open forms first, because answering can open or close forms during the
            // loop.
            foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
            {
                // Only modal, visible forms not yet seen are answered.
                if (!f.Modal || !f.Visible || seen.Contains(f))
                    continue;
                seen.Add(f);
                ((Timer)sender).Stop();
                // This timer stops and a fresh one takes over, because the answer below runs
                // inside this Tick and may block in a nested dialog loop.
                Arm();
                if (queue.Count == 0)
                {
                    // Cancelling the dialog lets the action return, so that Answer can report it.
                    unexpected = f.GetType().Name + " " + f.Text;
                    f.DialogResult = DialogResult.Cancel;
                    return;
                }
                // Each dialog takes one answer, from the head of the queue.
                Action<Form> answer = queue.First.Value;
                queue.RemoveFirst();
                try { answer(f); }
                catch (Exception ex)
                {
                    // 失敗した答えのダイアログは閉じ、Answer の後で投げ直す
                    if (error == null)
                        error = ExceptionDispatchInfo.Capture(ex is TargetInvocationException ? ex.InnerException : ex);
                    // Cancelling the failed dialog lets the blocked call return.
                    f.DialogResult = DialogResult.Cancel;
                }
                // At most one form is handled per tick.
                return;
            }
        }

        // 新しい帳簿を開いた主画面
        public static Main NewBook()
        {
            Main m = new Main();
            // A random name in the temp folder; the file is not written until the book is saved.
            m.openFile(System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml"));
            return m;
        }

        // 小さな帳簿：現金の期首 10,000、5月と6月の支出、6月の給料
        public static Main SmallBook()
        {
            Main m = NewBook();
            m.mstA.Rows.Add(1L, "スーパー", 0L);
            // Puts 10,000 into kinDb of the tblTr row with pID -10 and sID 5.
            m.tblTr.Select("pID = -10 AND sID = 5")[0]["kinDb"] = 10000L;
            // Three vouchers follow: 1,000 in May, 2,000 + 500 on one June voucher, and a 30,000
            // receipt in June.
            Voucher(m, new DateTime(2026, 5, 20), 1, 5, (3, 0, 1000, "牛乳 パン"));
            Voucher(m, new DateTime(2026, 6, 5), 1, 5, (3, 0, 2000, "米"), (4, 0, 500, "洗剤"));
            Voucher(m, new DateTime(2026, 6, 25), -10, 5, (1, 30000, 0, "給料"));
            return m;
        }

        // 伝票を直接書く（lines は 相手科目, 入金, 出金, メモ）
        public static long Voucher(Main m, DateTime d, long aID, long sID, params (long k, long db, long cr, string mem)[] lines)
        {
            // The voucher id and each line id are the current row counts plus 1.
            long id = m.tblPtr.Rows.Count + 1, kin = 0;
            DataRow s3 = m.mstK3.Rows.Find(sID);
            foreach (var l in lines)
            {
                DataRow k3 = m.mstK3.Rows.Find(l.k);
                // Each line copies pID, ppID and asFlg from both mstK3 rows; asFlg is unboxed as
                // int and widened to long for the column.
                m.tblTr.Rows.Add(m.tblTr.Rows.Count + 1L, id, d, l.k, k3["pID"], k3["ppID"], (long)(int)k3["asFlg"],
                    sID, s3["pID"], s3["ppID"], (long)(int)s3["asFlg"], aID, l.db, l.cr, l.mem);
                // kin adds money in minus money out; for SmallBook's June 5 voucher it ends at
                // −2,500.
                kin += l.db - l.cr;
            }
            // The header stores the absolute total, 2,500 in that example.
            m.tblPtr.Rows.Add(id, d, aID, sID, Math.Abs(kin), "");
            return id;
        }

        // 科目選択（Ktree）でその名前の科目を選ぶ
        public static Action<Form> Pick(string name)
        {
            // Searches the picker's tree depth-first for the first node with that text, selects it
            // and clicks the picker's button1.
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
                if (n.Text == name)
                    return n;
                TreeNode c = Find(n.Nodes, name);
                if (c != null)
                    return c;
            }
            // No matching node yields null, which leaves the tree with nothing selected.
            return null;
        }

        // ファイル保存ダイアログにファイル名を入れて保存を押す
        public static Action<Form> SaveAs(string path)
        {
            return f => {
                // Every combo box in the dialog gets the path, then the first button whose text
                // starts with Save is pressed.
                foreach (Control c in All(f))
                    if (c is ComboBox)
                        c.Text = path;
                Button("Save")(f);
            };
        }

        // 標準ダイアログの、文字がこれで始まるボタンを押す
        public static Action<Form> Button(string text)
        {
            return f => {
                // Walks all nested controls and presses only the first match; with no match it
                // does nothing.
                foreach (Control c in All(f))
                    if (c is Button && c.Text.StartsWith(text))
                    {
                        ((Button)c).PerformClick();
                        return;
                    }
            };
        }

        /// <summary>
        /// Yields each control before its children, depth-first.
        /// </summary>
        static IEnumerable<Control> All(Control p)
        {
            foreach (Control c in p.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        // XML出力：保存先に答え、出力完了を閉じ、書かれた trans 要素を返す
        public static DataTable Xml(Form f, string handler)
        {
            // A unique temp file, which is read back with DataSet.ReadXml and deleted before
            // returning.
            string xml = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            // The handler opens a save dialog and then a completion message, answered in that
            // order.
            Answer(() => Click(f, handler), SaveAs(xml), Press(DialogResult.OK));
            DataSet x = new DataSet();
            x.ReadXml(xml);
            System.IO.File.Delete(xml);
            return x.Tables["trans"];
        }

        // 主画面のメニューから帳票を開き、act の後で閉じる
        public static void Report(Main m, string item, Action<Form> act)
        {
            // The report form is closed after act runs.
            Answer(() => Click(m, item + "ToolStripMenuItem_Click"), f => { act(f); f.Close(); });
        }

        public static void Select(ListView lv, params int[] idx)
        {
            // Clears first, so only the given indexes end up selected.
            lv.SelectedIndices.Clear();
            foreach (int i in idx)
                lv.SelectedIndices.Add(i);
        }

        public static Action<Form> Press(DialogResult r)
        {
            // Setting DialogResult on a modal form closes it with that result.
            return f => f.DialogResult = r;
        }

        // private なイベントハンドラを呼ぶ
        public static void Click(object frm, string handler)
        {
            // Looks from the runtime type up through the base classes, because GetMethod with
            // these flags does not return private methods declared in a base class.
            for (Type t = frm.GetType(); ; t = t.BaseType)
            {
                MethodInfo mi = t.GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (mi != null)
                {
                    // Called with a null sender and EventArgs.Empty. An exception thrown inside
                    // arrives wrapped in TargetInvocationException, which Tick unwraps.
                    mi.Invoke(frm, new object[] { null, EventArgs.Empty });
                    return;
                }
            }
        }

        public static T Field<T>(object frm, string name)
        {
            // The same base-class walk as Click, applied to fields, with the value cast to T.
            for (Type t = frm.GetType(); ; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (fi != null)
                    return (T)fi.GetValue(frm);
            }
        }

        /// <summary>
        /// Turns a FormCollection into IEnumerable&lt;Form&gt;, so it can be copied into a list or
        /// a HashSet.
        /// </summary>
        static IEnumerable<Form> Cast(this FormCollection c)
        {
            foreach (Form f in c)
                yield return f;
        }
    }
}
