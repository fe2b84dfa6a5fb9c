/*
 * Shows, in an owner-drawn list, the mstK3 rows whose ppID equals frmM.MAeID, with each row's
 * balance, count and unit price computed from frmM.tblTr up to the date picked on the form. A
 * context menu on the list edits a row's initial settings, records a consumption, or opens a
 * movements list. Recording a consumption adds one tblPtr row and one linked tblTr row, and adds 1
 * to sNum at three levels (mstK3, mstK2, mstK) for both accounts involved. Every handler uses the
 * selected ListView index directly as a dView index, so dsplist must rebuild the list in dView
 * order after each change.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PELVORIO
{
    public partial class Ppm : Form
    {
        /// <summary>
        /// Font applied to the list at load and handed to every child dialog; it must be assigned
        /// before the form is shown.
        /// </summary>
        internal Font Ft;
        /// <summary>
        /// Source of the icon, the background colour, MAeID and all tables used here; Load reads it
        /// at once, so it must be set before the form loads.
        /// </summary>
        internal Main frmM;
        /// <summary>
        /// mstK3 rows for frmM.MAeID, sorted by ID; list row i always shows dView row i.
        /// </summary>
        private DataView dView;

        /// <summary>
        /// Result of CalcZan: signed balance and signed count as of the picker date.
        /// </summary>
        struct ppSet
        {
            public Int64 Zan;
            public Int64 Kosu;
        }

        public Ppm()
        {
            InitializeComponent();
        }
        #region listView ヘッダー描画
        /// <summary>
        /// Draws each header cell because OwnerDraw is on; a Left-aligned column keeps
        /// StringFormat's default near alignment, while Center and Right columns map to Center and
        /// Far.
        /// </summary>
        private void listView1_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            using (StringFormat sf = new StringFormat())
            {
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        break;
                    case HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        break;
                }
                e.Graphics.FillRectangle(Brushes.Honeydew, e.Bounds);
                // A left border line, then a bottom border one pixel inside the cell so it stays
                // within the bounds.
                e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, 0, e.Bounds.X, e.Bounds.Height);
                e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, e.Bounds.Height - 1, e.Bounds.X + e.Bounds.Width, e.Bounds.Height - 1);
                // The text box is inset 6 pixels on each side and is 15 pixels high; the text uses
                // the list font's family in bold at 9 point.
                Rectangle rect = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 2, e.Bounds.Width - 12, 15);
                using (Font fnt = new Font(listView1.Font.Name, 9, FontStyle.Bold))
                {
                    e.Graphics.DrawString(e.Header.Text, fnt, Brushes.Teal, rect, sf);
                }
            }
        }
        #endregion
        #region listView 内容描画
        /// <summary>
        /// Draws every cell. Unselected rows with an even Index (the 1st, 3rd, 5th row...) get a
        /// Lavender band; selected rows get the system highlight with white text.
        /// </summary>
        private void listView1_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            StringFormat sf = new StringFormat();
            switch (e.Header.TextAlign)
            {
                case HorizontalAlignment.Center:
                    sf.Alignment = StringAlignment.Center;
                    break;
                case HorizontalAlignment.Right:
                    sf.Alignment = StringAlignment.Far;
                    break;
            }
            Rectangle r = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 1, e.Bounds.Width - 12, listView1.Font.Height);
            // r2 stops one pixel short of the bottom so the grid line under the row stays visible;
            // r insets the text 6 pixels, like the header.
            Rectangle r2 = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1);
            if (e.Item.Selected == false)
            {
                // 奇数行を網掛け
                int n = e.Item.Index % 2;
                if (n == 0)
                {
                    e.Graphics.FillRectangle(Brushes.Lavender, r2);
                }
                e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.Black, r, sf);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, r2);
                e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.White, r, sf);
            }
            // Disposed by hand because this StringFormat is not in a using block.
            sf.Dispose();
        }
        #endregion
        #region load
        private void mstA_Load(object sender, EventArgs e)
        {
            Icon = frmM.PELVORIOIcon;
            BackColor = frmM.bscCol;
            listView1.Font = Ft;
            // The filter string is built from MAeID's text, so the view holds only this parent's
            // rows.
            dView = new DataView(frmM.mstK3, "ppID=" + frmM.MAeID.ToString(), "ID ASC", DataViewRowState.CurrentRows);
            dsplist();
        }
        /// <summary>
        /// Rebuilds every item from dView. It runs at load, when the date changes and after every
        /// edit, so counts and balances always match the picker date.
        /// </summary>
        private void dsplist()
        {
            listView1.Items.Clear();
            for (int i = 0; i < dView.Count; i++)
            {
                string s1, s2, s3, s4, s5, s6;
                DataRowView rw = dView[i];
                // 名称
                s1 = rw["mname"].ToString();
                // 費用化時使用フラグ
                bool b;
                // A flag that cannot be converted (for example DBNull) is written back as false,
                // so this display step edits the table; later handlers call Convert.ToBoolean on
                // this field without a guard.
                try
                {
                    b = Convert.ToBoolean(rw["ppmFlg"]);
                }
                catch
                {
                    rw.BeginEdit();
                    rw["ppmFlg"] = false;
                    rw.EndEdit();
                    b = false;
                }
                // 費用化時工事科目
                if (b == true)
                {
                    s5 = rw["ppmMem"].ToString();
                    // The expense-side account name is looked up by primary key in mstK3; "-" is
                    // shown when no row matches.
                    DataRow rw2 = frmM.mstK3.Rows.Find(rw["ppmID"]);
                    if (rw2 != null)
                    {
                        s6 = rw2["mname"].ToString();
                    }
                    else
                    {
                        s6 = "-";
                    }
                }
                else
                {
                    s5 = "-";
                    s6 = "-";
                }
                // 残高
                ppSet ps = CalcZan(Convert.ToInt64(rw["ID"]));
                // A negative balance is shown as △ plus its magnitude: -1500 becomes "△1,500".
                if (ps.Zan >= 0)
                {
                    s2 = string.Format("{0:#,##0}", ps.Zan);
                }
                else
                {
                    s2 = string.Format("△{0:#,##0}", -ps.Zan);
                }
                // Count and unit price are shown only for rows whose flag is set.
                if (b == false)
                {
                    s3 = "-";
                    s4 = "-";
                }
                else
                {
                    // 個数
                    if (ps.Kosu >= 0)
                    {
                        s3 = string.Format("{0:0}", ps.Kosu);
                    }
                    else
                    {
                        s3 = string.Format("△{0:0}", -ps.Kosu);
                    }
                    // 単価
                    if (ps.Kosu != 0)
                    {
                        // The unit price uses Int64 division, which cuts toward zero: Zan 10000,
                        // Kosu 3 gives 3333. The else branch negates Zan so the magnitude is
                        // shown: Zan -10000, Kosu 3 gives "△3,333".
                        if ((ps.Zan / ps.Kosu) >= 0)
                        {
                            s4 = string.Format("{0:#,##0}", ps.Zan / ps.Kosu);
                        }
                        else
                        {
                            s4 = string.Format("△{0:#,##0}", (-ps.Zan / ps.Kosu));
                        }
                    }
                    else
                    {
                        // A zero count shows "0" and so avoids dividing by zero.
                        s4 = "0";
                    }


                }
                // The order matches the six designer columns, left to right.
                string[] cols = { s1, s5, s6, s2, s3, s4 };
                ListViewItem lvi = new ListViewItem(cols);
                listView1.Items.Add(lvi);

            }

        }

        #endregion
        #region 編集
        /// <summary>
        /// Also bound to the list's DoubleClick. It edits the initial count, memo, expense account
        /// and flag of the selected row.
        /// </summary>
        private void 編集ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 鑑パタチェック
            ListView.SelectedIndexCollection selIdxs = listView1.SelectedIndices;
            int num = selIdxs.Count;
            if (num == 0)
            {
                //質問ノードを選択していません！
                return;
            }
            // MultiSelect is off, so at most one index is selected.
            int selIdx = selIdxs[0];
            #endregion
            #region 変更可能チェック
            DataRowView rw = dView[selIdx];
            // The initial-setting record is the tblTr row with pID<0 and sID equal to this
            // account; its ppmNum holds the initial count. With no such row the handler returns
            // without a message.
            DataView dView2 = new DataView(frmM.tblTr, "pID<0 AND sID=" + dView[selIdx]["ID"].ToString(), "", DataViewRowState.CurrentRows);
            if (dView2.Count == 0)
            {//ここに来ることはありえない！
                return;
            }
            #endregion
            DataRowView rw2 = dView2[0];
            ppmInput frm = new ppmInput();
            frm.Text = "初期設定";
            frm.labelPPM.Text = "初期個数：";
            frm.labelDate.Text = "";
            frm.textBox1.Text = rw["ppmMem"].ToString();
            frm.checkBox1.Checked = Convert.ToBoolean(rw["ppmFlg"]);
            if (frm.checkBox1.Checked == false)
            {
                frm.buttonSK.Enabled = false;
                frm.textBox1.Enabled = false;
                frm.numericUpDown2.Enabled = false;
            }
            // The catch covers both an unconvertible ppmID and a failed Find, because indexing a
            // null row throws. Either way selKid becomes -10 and the label is cleared.
            try
            {
                frm.selKid = Convert.ToInt64(rw["ppmID"]);
                DataRow rw3 = frmM.mstK3.Rows.Find(rw["ppmID"]);
                frm.labelHKamoku.Text = rw3["mname"].ToString();
            }
            catch
            {
                frm.selKid = -10;
                frm.labelHKamoku.Text = "";
            }
            // A null ppmNum leaves the dialog's own starting value.
            if (!rw2.Row.IsNull("ppmNum"))
                frm.numericUpDown2.Value = Convert.ToDecimal(rw2["ppmNum"]);

            frm.Ft = Ft;
            frm.frmM = frmM;
            // The using disposes the dialog after it closes, whatever the result.
            using (frm)
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // On OK the count goes to the tblTr row and the other settings to the mstK3 row.
                // The same index is selected again, which works because the rebuild keeps the
                // order and the number of rows.
                rw2.BeginEdit();
                rw2["ppmNum"] = Convert.ToInt64(frm.numericUpDown2.Value);
                rw2.EndEdit();

                rw.BeginEdit();
                rw["ppmMem"] = frm.textBox1.Text;
                rw["ppmID"] = frm.selKid;
                rw["ppmFlg"] = frm.checkBox1.Checked;
                rw.EndEdit();
                dsplist();
                listView1.SelectedIndices.Add(selIdx);
                listView1.EnsureVisible(selIdx);
            }
        }
        #endregion
        #region 新規作成
        /// <summary>
        /// Records a consumption of items from the selected row. It needs the flag set and a
        /// resolvable expense account; otherwise it shows a message before any dialog opens.
        /// </summary>
        private void 新規作成ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 鑑パタチェック
            ListView.SelectedIndexCollection selIdxs = listView1.SelectedIndices;
            int num = selIdxs.Count;
            if (num == 0)
            {
                return;
            }
            int selIdx = selIdxs[0];
            #endregion
            #region 変更可能チェック
            DataRowView rw = dView[selIdx];
            ppmInput frm = new ppmInput();
            frm.Text = "消費データ作成";
            frm.labelPPM.Text = "消費個数：";
            frm.labelDate.Text = String.Format("日付：{0:yyyy/MM/dd(ddd)}", dateTimePicker1.Value.Date);
            frm.textBox1.Text = rw["ppmMem"].ToString();
            frm.textBox1.ReadOnly = true;
            frm.textBox1.BackColor = BackColor;

            if (Convert.ToBoolean(rw["ppmFlg"]) == true)
            {
                frm.selKid = Convert.ToInt64(rw["ppmID"]);
                try
                {
                    DataRow rw2 = frmM.mstK3.Rows.Find(rw["ppmID"]);
                    frm.labelHKamoku.Text = rw2["mname"].ToString();
                }
                catch
                {
                    MessageBox.Show("費用化時科目が設定されていません。初期設定をしてください。");
                    return;
                }
                frm.buttonSK.Enabled = false;
            }
            else
            {
                MessageBox.Show("初期設定をしてください");
                return;
            }
            #endregion

            frm.buttonSK.Enabled = false;
            frm.Ft = Ft;
            frm.frmM = frmM;
            frm.checkBox1.Checked = Convert.ToBoolean(rw["ppmFlg"]);
            frm.checkBox1.Enabled = false;
            using (frm)
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The balance is computed again at the picker date, so only transactions up to
                // that date count.
                ppSet ps = CalcZan(Convert.ToInt64(rw["ID"]));
                Int64 k = Convert.ToInt64(frm.numericUpDown2.Value);
                // Refused when the count exceeds what remains, when nothing remains, or when the
                // balance is negative.
                if (k > ps.Kosu || ps.Kosu == 0)
                {
                    MessageBox.Show("残数を超えています");
                    return;
                }
                if (ps.Zan < 0)
                {
                    MessageBox.Show("残高がマイナスです");
                    return;
                }
                // 割合計算は直ちに整数に切り下げる。
                Int64 kin = k * ps.Zan / ps.Kosu;
                // The next ID is the largest existing ID plus 1, or 1 for an empty table; tpID
                // also links the tblTr row created below.
                DataView dv = new DataView(frmM.tblPtr, "", "ID DESC", DataViewRowState.CurrentRows);
                Int64 tpID;
                if (dv.Count == 0)
                {
                    tpID = 1;
                }
                else
                {
                    tpID = Convert.ToInt64(dv[0]["ID"]) + 1;
                }
                //鑑Ｐ
                DataRow nr1 = frmM.tblPtr.NewRow();
                // Header row of the consumption: date from the picker, this account in sID, and
                // the computed amount.
                nr1["ID"] = tpID;
                nr1["pdate"] = dateTimePicker1.Value.Date;
                nr1["aID"] = -10;
                nr1["sID"] = rw["ID"];
                nr1["kin"] = kin;
                nr1["mem"] = rw["ppmMem"].ToString() + string.Format(" {0:0}個 消費", k);
                frmM.tblPtr.Rows.Add(nr1);
                //鑑Ｐダイレクト科目
                DataRow rwk3 = frmM.mstK3.Rows.Find(rw["ID"]);
                // Adds 1 to sNum on this account's mstK3 row, then on its mstK2 parent (found by
                // pID), then on that parent's mstK parent.
                rwk3.BeginEdit();
                rwk3["sNum"] = Convert.ToInt64(rwk3["sNum"]) + 1;
                rwk3.EndEdit();
                //鑑Ｐ中科目
                Int64 pid = Convert.ToInt64(rwk3["pID"]);
                DataRow rwk2 = frmM.mstK2.Rows.Find(pid);
                rwk2.BeginEdit();
                rwk2["sNum"] = Convert.ToInt64(rwk2["sNum"]) + 1;
                rwk2.EndEdit();
                //鑑Ｐ大科目
                pid = Convert.ToInt64(rwk2["pID"]);
                DataRow rwk1 = frmM.mstK.Rows.Find(pid);
                rwk1.BeginEdit();
                rwk1["sNum"] = Convert.ToInt64(rwk1["sNum"]) + 1;
                rwk1.EndEdit(); 

                // Expense-side account from the row's settings; it becomes kID of the new tblTr
                // row.
                System.Int64 kat2 = Convert.ToInt64(rw["ppmID"]);//作成時科目
                Int64 db;
                Int64 cr;
                DataRow rw3;
                Int64 kpID;
                Int64 kppID;
                Int64 kpppID;
                Int64 pID;
                Int64 pppID;
                Int64 ppppID;
                DataRow rw5;

                // Debit 0, credit kin. CalcZan reads this account on the sID side, so the row adds
                // -kin to the balance and, because that is negative, -k to the count: balance
                // 10000 with count 3 becomes 6667 with count 2 after one item.
                db = 0;
                cr = kin;
                rw3 = frmM.mstK3.Rows.Find(kat2);
                // kpID and kppID are the expense account's mstK2 parent and that parent's pID, and
                // kpppID is the parent's asFlg; pID, pppID and ppppID are the same three for this
                // account.
                kpID = Convert.ToInt64(rw3["pID"]);
                rw5 = frmM.mstK2.Rows.Find(kpID);
                kppID = Convert.ToInt64(rw5["pID"]);
                kpppID = Convert.ToInt64(rw5["asFlg"]);
                rw3 = frmM.mstK3.Rows.Find(Convert.ToInt64(rw["ID"]));
                pID = Convert.ToInt64(rw3["pID"]);
                rw5 = frmM.mstK2.Rows.Find(pID);
                pppID = Convert.ToInt64(rw5["pID"]);
                ppppID = Convert.ToInt64(rw5["asFlg"]);


                //鑑Ｔ
                DataView TRprows = new DataView(frmM.tblTr, "", "ID DESC", DataViewRowState.CurrentRows);
                System.Int64 trID;
                if (TRprows.Count == 0)
                {
                    trID = 1;
                }
                else
                {
                    trID = Convert.ToInt64(TRprows[0]["ID"]) + 1;
                }
                    System.Int64 nr = trID;
                    DataRow nr2 = frmM.tblTr.NewRow();
                    nr2["ID"] = nr;
                    nr2["kinDb"] = db;
                    nr2["kinCr"] = cr;
                    nr2["mem"] = rw["ppmMem"].ToString() + string.Format(" {0:0}個 消費", k);
                    nr2["pID"] = tpID;
                    nr2["kID"] = kat2;
                    nr2["pdate"] = dateTimePicker1.Value.Date;
                    nr2["sID"] = rw["ID"];
                    nr2["aID"] = -10;
                    nr2["kpID"] = kpID;
                    nr2["kppID"] = kppID;
                    nr2["kpppID"] = kpppID;
                    nr2["spID"] = pID;
                    nr2["sppID"] = pppID;
                    nr2["spppID"] = ppppID;
                    // ppmNum carries the consumed count, which CalcZan turns into the count
                    // change.
                    nr2["ppmNum"] = k;

                    frmM.tblTr.Rows.Add(nr2);

                    //鑑Ｐダイレクト科目
                    rwk3 = frmM.mstK3.Rows.Find(kat2);
                    rwk3.BeginEdit();
                    rwk3["sNum"] = Convert.ToInt64(rwk3["sNum"]) + 1;
                    rwk3.EndEdit();

                    //鑑Ｐ中科目
                    pid = Convert.ToInt64(rwk3["pID"]);
                    rwk2 = frmM.mstK2.Rows.Find(pid);
                    rwk2.BeginEdit();
                    rwk2["sNum"] = Convert.ToInt64(rwk2["sNum"]) + 1;
                    rwk2.EndEdit();

                    //鑑Ｐ大科目
                    pid = Convert.ToInt64(rwk2["pID"]);
                    rwk1 = frmM.mstK.Rows.Find(pid);
                    rwk1.BeginEdit();
                    rwk1["sNum"] = Convert.ToInt64(rwk1["sNum"]) + 1;
                    rwk1.EndEdit();
                    #region 仕訳入力
                    // A modal InputI opens with 2 and the new tblPtr ID; the list is rebuilt after
                    // it closes.
                    InputI F = new InputI(2, tpID);
                    F.frmM = frmM;
                    F.Ft = Ft;
                    F.ShowDialog();
                    F.Dispose();
                    #endregion
                dsplist();
            }
        }
        #endregion
        #region 削除メニュー
        /// <summary>
        /// Deletes the selected row after a confirmation, unless any tblTr row with pID&gt;=0
        /// refers to it through kID or sID, or it is the only mstK3 row under its pID.
        /// </summary>
        private void 削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 鑑パタチェック
            ListView.SelectedIndexCollection selIdxs = listView1.SelectedIndices;
            int num = selIdxs.Count;
            if (num == 0)
            {
                //質問ノードを選択していません！
                return;
            }
            int selIdx = selIdxs[0];
            #endregion
            Int64 selKid = Convert.ToInt64(dView[selIdx]["ID"]);
            #region 確認
            DialogResult dr = MessageBox.Show("「" + dView[selIdx]["mname"].ToString() + "」 を削除します。よろしいですか？", "確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.No)
            {
                return;
            }
            #endregion

            // Initial-setting rows (pID<0) do not block deletion; they are removed below together
            // with the row.
            DataView dv = new DataView(frmM.tblTr, "(kID=" + selKid.ToString() + " OR sID=" + selKid.ToString() + ") AND pID>=0", "ID ASC", DataViewRowState.CurrentRows);
            if (dv.Count > 0)
            {
                MessageBox.Show("使用しているデータがあるので削除できません");
                return;
            }
            // Fewer than two rows under the same pID means this is the last child, so deletion is
            // refused.
            if (frmM.mstK3.Select("pID=" + dView[selIdx]["pID"].ToString()).Length < 2)
            {
                MessageBox.Show("この科目は削除できません");
                return;
            }
            #region 削除
            // The initial-setting transactions are deleted first, then the master row through its
            // row view.
            foreach (DataRow r0 in frmM.tblTr.Select("pID<0 AND sID=" + selKid.ToString()))
                r0.Delete();
            DataRowView rw = dView[selIdx];
            rw.BeginEdit();
            rw.Delete();
            rw.EndEdit();
            dsplist();
            #endregion

        }
        #endregion
        #region 残高計算
        /// <summary>
        /// Sums every tblTr row dated from 1900-01-01 to the picker date that names selKid in kID
        /// or sID. Returns the balance and count from selKid's point of view; with no rows both are
        /// zero.
        /// </summary>
        private ppSet CalcZan(Int64 selKid)
        {
            string wh = "";
            string ord = "pdate ASC,ID ASC";
            System.DateTime d1 = new System.DateTime(1900, 1, 1);
            // Both dates are put into the filter with DateTime.ToString between # marks; the range
            // includes both ends.
            wh = wh + "(pdate>=#" + d1.ToString() + "#) AND (pdate<=#" + dateTimePicker1.Value.Date.ToString() + "#) AND ";
            wh = wh + "((sID=" + selKid.ToString() + ") OR (kID=" + selKid.ToString() + "))";
            DataView dvtkj = new DataView(frmM.tblTr, wh, ord, DataViewRowState.CurrentRows);
            System.Int64 zan = 0;
            Int64 siu = 0;
            Int64 cu = 0;
            Int64 su = 0;
            Int64 kosu = 0;
            System.Int64 i;
            for (i = 0L; i < dvtkj.Count; i++)
            {
                DataRowView rw = dvtkj[(int)i];
                // -1 means no match, 0 means the account is on the kID side, 1 on the sID side, 2
                // on both.
                Int64 ktkj = -1;
                Int64 ctkj = 0;
                if (selKid == Convert.ToInt64(rw["kID"]))
                {
                    ktkj = 0;
                    ctkj = 1;
                }
                if ((Int64)selKid == Convert.ToInt64(rw["sID"]))
                {
                    ctkj++;
                    ktkj = 1;
                }
                // A row naming the account on both sides is skipped, so it changes neither total.
                if (ctkj == 2)
                {
                    ktkj = 2;
                }
                switch ((Int32)ktkj)
                {
                    // kID side: credit minus debit is added, and the count is added with the sign
                    // of that difference (a difference of zero adds it as positive).
                    case 0:
                        Int64 db = Convert.ToInt64(rw["kinDb"]);
                        Int64 cr = Convert.ToInt64(rw["kinCr"]);
                        zan += cr - db;
                        siu += db;
                        cu += cr;
                        // A null ppmNum makes the conversion throw, so the row changes the balance
                        // only.
                        try
                        {
                            su = Convert.ToInt64(rw["ppmNum"]);//なければ０
                        }
                        catch
                        {
                            su = 0;
                        }
                        if (cr - db >= 0)
                        {
                            kosu += su;
                        }
                        else
                        {
                            kosu += -su;
                        }
                        break;
                    // sID side: debit minus credit. For example, a row with kinDb 12000, kinCr 0
                    // and ppmNum 4 adds 12000 to the balance and 4 to the count.
                    case 1:
                        Int64 dbtk = Convert.ToInt64(rw["kinDb"]);
                        Int64 crtk = Convert.ToInt64(rw["kinCr"]);
                        zan += dbtk - crtk;
                        siu += crtk;
                        cu += dbtk;
                        try
                        {
                            su = Convert.ToInt64(rw["ppmNum"]);//なければ０
                        }
                        catch
                        {
                            su = 0;
                        }
                        if (dbtk - crtk >= 0)
                        {
                            kosu += su;
                        }
                        else
                        {
                            kosu += -su;
                        }
                        break;
                    case 2:
                        break;
                }
            }
            ppSet ps;
            ps.Zan = zan;
            ps.Kosu = kosu;
            return ps;
        }
        #endregion

        /// <summary>
        /// Changing the date recomputes every balance as of the new date.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            dsplist();
        }

        /// <summary>
        /// Opens the movements list for the selected row; it is refused while the flag is unset,
        /// and the list is rebuilt afterwards.
        /// </summary>
        private void 入出庫表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 鑑パタチェック
            ListView.SelectedIndexCollection selIdxs = listView1.SelectedIndices;
            int num = selIdxs.Count;//選択パタ数
            if (num == 0)
            {
                //科目を選択していません。
                return;
            }
            int selIdx = selIdxs[0];//選択path
            #endregion
            DataRowView rw = dView[selIdx];
            if (Convert.ToBoolean(rw["ppmFlg"]) == false)
            {
                MessageBox.Show("初期設定をしてください");
                return;
            }
            PpmList F = new PpmList();
            F.frmM = frmM;
            F.Ft = Ft;
            F.labelPP.Text = rw["ppmMem"].ToString();
            F.selKid = Convert.ToInt64(rw["ID"]);
            F.ShowDialog();
            F.Dispose();
            dsplist();

        }

        /// <summary>
        /// Sets the two data-entry menu items from the clicked row's flag before the context menu
        /// opens; a click on empty space disables both. 初期設定 stays enabled and its handler returns
        /// when nothing is selected.
        /// </summary>
        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.ListViewItem selLvi = this.listView1.GetItemAt(e.X, e.Y);
            int selIdx = this.listView1.Items.IndexOf(selLvi);
            if (selIdx >= 0)
            {
                //メニュー処理
                DataRowView rw = dView[selIdx];
                if (Convert.ToBoolean(rw["ppmFlg"]) == false)
                {
                    //新規作成を無効
                    新規作成ToolStripMenuItem.Enabled = false;
                    入出庫表ToolStripMenuItem.Enabled = false;
                }
                else
                {
                    //新規作成を有効
                    新規作成ToolStripMenuItem.Enabled = true;
                    入出庫表ToolStripMenuItem.Enabled = true;
                }
            }
            else
            {
                //コンテクストメニューを無効　新規作成を無効
                新規作成ToolStripMenuItem.Enabled = false;
                入出庫表ToolStripMenuItem.Enabled = false;
            }
        }

        private void Ppm_Resize(object sender, EventArgs e)
        {
            // The list is docked to the bottom, so its height follows the form's height minus a
            // fixed 94 pixels.
            listView1.Height = this.Height - 94;
        }


    }
}
