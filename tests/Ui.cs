using System;
using System.Collections.Generic;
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
            string unexpected = null;
            Timer t = new Timer();
            t.Interval = 20;
            t.Tick += delegate {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (!f.Modal || !f.Visible || seen.Contains(f))
                        continue;
                    seen.Add(f);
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
            t.Start();
            try { act(); }
            finally { t.Stop(); t.Dispose(); }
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
