/*
 * Lists the journal rows for one counterparty over a date range, optionally narrowed by keywords
 * in the memo, and shows totals for them. From the list, the user can open, create or copy entries
 * through the InputI dialog. Load reads the icon, fonts, column widths, a cutoff day and a stored
 * list color from the main form's tables, then builds the counterparty combo; setting the combo's
 * index fires SelectedIndexChanged, which runs dsphistory to rebuild dVhist and listView2. Every
 * handler relies on list index i matching dVhist[i], because both are filled in the same order.
 * Handlers that add rows give each new row the highest existing ID plus one, and bump the sNum
 * counters up the account chain mstK3 → mstK2 → mstK. After an OK dialog they call upA and then
 * dsphistory.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;

namespace PELVORIO
{
    /// <summary>
    /// 相手先別元帳
    /// </summary>
    public partial class AMototyo : System.Windows.Forms.Form
    {

        /// <summary>
        /// Load copies this font onto the text box, labels, combo and list, and the handlers pass
        /// it on to child dialogs, so it must be assigned before the form is shown.
        /// </summary>
        internal System.Drawing.Font Ft;   // 標準フォントを受取る
        /// <summary>
        /// Must be set before the form loads: Load reads it at once for the icon, colors, widths
        /// and tables, and every read and write of data goes through its tables.
        /// </summary>
        internal Main frmM;   // main

        /// <summary>
        /// Sorted by sNum descending, then ID. Combo entry i corresponds to dVa[i-1], because entry
        /// 0 is the fixed "なし" item. makeCombo rebuilds it each time.
        /// </summary>
        private DataView dVa;     // 相手先ビュー
        /// <summary>
        /// Set by the combo handler to the selected counterparty's ID, or to -10 when "なし" is
        /// chosen. upA treats any negative value as "select entry 0".
        /// </summary>
        internal long selKid = -10;   // 選択債権ID -10:Error
        /// <summary>
        /// Chooses which pair of ancestor ID columns CalcZan and the payment handler match against
        /// selKid. Only the values 0 to 3 are acted on.
        /// </summary>
        internal int selLevel = -10;  // レベル -10:Error
        /// <summary>
        /// CalcZan returns at once while this is true.
        /// </summary>
        internal bool plFlg = true;   // 収支区分 true:損益科目 false:資産負債

        /// <summary>
        /// Fill for the even-numbered list rows; always kept equal to Color.FromArgb(MotoColnum).
        /// </summary>
        private System.Drawing.Color MotoCol; // 元帳リスト背景色
        /// <summary>
        /// ARGB integer form of MotoCol, persisted in tblConfg row 0 column amotoCol.
        /// </summary>
        private int MotoColnum; // 元帳リスト背景色
        /// <summary>
        /// Signed sum of debit minus credit from the last dsphistory, taken before the displayed
        /// value is made positive.
        /// </summary>
        internal long totalkin;   // 選択した科目の合計金額（コピー時に更新）
        /// <summary>
        /// The batch payment handler only proceeds when this equals 4.
        /// </summary>
        internal int asFlg = -10; // 選択した科目のタイプ（コピー時に更新）
        /// <summary>
        /// The payment handler returns when this is zero or less, and otherwise uses it as the
        /// credit amount of the ledger row it writes.
        /// </summary>
        private long ttlsiha;     // 支払い用に選択した支払い合計
        /// <summary>
        /// Backs listView2 row for row. It is replaced on every dsphistory call, so an index read
        /// from the list is only valid until the next refresh.
        /// </summary>
        private DataView dVhist; // 元帳ビュー

        /// <summary>
        /// Only builds the controls; frmM and Ft are assigned by the caller after construction and
        /// before the form is shown.
        /// </summary>
        public AMototyo() // constractor
        {
            InitializeComponent();
        }

        /// <summary>
        /// Formのロード
        /// </summary>
        private void InputDt_Load(object sender, System.EventArgs e)
        {
            this.Icon = frmM.PELVORIOIcon;
            this.BackColor = frmM.bscCol;
            textBoxKey.Font = Ft;
            labelInfo.Font = Ft;
            comboBoxA.Font = Ft;
            labelInfo.Text = "";
            listView2.Font = Ft;
            labelGokei.Text = labelSubT.Text = "";
            // Keeps the designer's larger size and style but takes the family from Ft, so the
            // total labels stay bigger than the list text; labelSubT then shares the same Font
            // object.
            labelGokei.Font = new Font(Ft.Name, labelGokei.Font.Size, labelGokei.Font.Style);
            labelSubT.Font = labelGokei.Font;

            // The memo column takes whatever width is left. For example, date 100, name columns
            // 120 and amounts 90 give n = 100 + 3×120 + 2×90 = 640, so memo = 910 − 640 − 25 =
            // 245.
            columnHeaderD.Width = frmM.cDwdth;
            columnHeaderKm.Width = columnHeaderA.Width = columnHeaderS.Width = frmM.cAwdth;
            columnHeaderKinC.Width = columnHeaderKinD.Width = frmM.cKinwdth;
            int n = frmM.cDwdth + 3 * frmM.cAwdth + 2 * frmM.cKinwdth;
            columnHeaderMem.Width = listView2.Width - n - 25;

            // Column nichi of the first tblPswd row is used as a day of the month. It must exist
            // in the current month, or the DateTime constructor throws
            // ArgumentOutOfRangeException.
            DataRow r = frmM.tblPswd.Rows[0];
            int setu = Convert.ToInt32(r["nichi"]);
            DateTime today = System.DateTime.Today;
            DateTime dp1 = new DateTime(today.Year, today.Month, setu);
            // The default range starts on that day if it is not after today, otherwise on the same
            // day a month earlier. With nichi 25 and today the 10th, the range starts on the 25th
            // of last month.
            if (dp1.CompareTo(today) <= 0)
            {
                dateTimePicker1.Value = dp1;
                dateTimePicker2.Value = today;
            }
            else
            {
                dateTimePicker1.Value = dp1.AddMonths(-1);
                dateTimePicker2.Value = today;
            }
            // The stored value is an ARGB integer, the same form that リストカラー writes back.
            MotoColnum = Convert.ToInt32(frmM.tblConfg.Rows[0]["amotoCol"]);
            MotoCol = Color.FromArgb(MotoColnum);
            // Must run before dVa.Count is read below, because it creates dVa.
            makeCombo();
            // Setting SelectedIndex fires comboBoxA_SelectedIndexChanged, which fills the list.
            // Index 1 is the counterparty with the highest sNum; index 0 is "なし" when the table is
            // empty.
            if (dVa.Count > 0)
                comboBoxA.SelectedIndex = 1;
            else
                comboBoxA.SelectedIndex = 0;
        }

        // 列ﾍｯﾀﾞ表示
        private void listView1_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // A new StringFormat defaults to near alignment, so left-aligned headers need no case
            // in the switch.
            using (StringFormat sf = new StringFormat())
            {
                // 左，中央，右に文字列を配置
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        break;
                    case HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        break;
                }

                // Paints the background, a left divider and a bottom rule inside the header
                // bounds, since OwnerDraw leaves all header painting to this handler.
                e.Graphics.FillRectangle(Brushes.Honeydew, e.Bounds);	//背景色
                e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, 0, e.Bounds.X, e.Bounds.Height);
                e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, e.Bounds.Height - 1, e.Bounds.X + e.Bounds.Width, e.Bounds.Height - 1);
                // Text is inset 6 px on each side and given a fixed 15 px height from 4 px below
                // the top.
                Rectangle r = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 4, e.Bounds.Width - 12, 15);
                // A bold 9-point font in the list's family is created for each header paint and
                // disposed right after drawing.
                using (Font ft = new Font(this.listView2.Font.Name, 9.0f, FontStyle.Bold))
                {
                    e.Graphics.DrawString(e.Header.Text, ft, System.Drawing.Brushes.Teal, r, sf);
                }
            }
        }

        // 列の描画
        private void listView2_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Uses the header's alignment so the amount columns, which are right-aligned in the
            // designer, draw flush right.
            StringFormat sf = new StringFormat();
            switch (e.Header.TextAlign)
            {
                case HorizontalAlignment.Center:
                    sf.Alignment = StringAlignment.Center;
                    break;
                case HorizontalAlignment.Right:
                    sf.Alignment = StringAlignment.Far;
                    break;
                default:
                    break;
            }
            // Text box is inset 6 px horizontally and one font-height tall; the background box
            // stops 1 px short so grid lines stay visible.
            Rectangle textr = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 1, e.Bounds.Width - 12, listView2.Font.Height);
            Rectangle bgrec = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1);
            SolidBrush bgbrush = new SolidBrush(MotoCol);
            // Unselected rows get the MotoCol fill only at even indices, which gives alternating
            // stripes; selected rows always use the system highlight with white text, also while
            // the list lacks focus because HideSelection is off.
            if (!e.Item.Selected)
            {
                int y = e.Item.Index % 2;
                if (y == 0)
                {
                    e.Graphics.FillRectangle(bgbrush, bgrec);	//背景色
                }
                e.Graphics.DrawString(e.SubItem.Text, this.listView2.Font, Brushes.Black, textr, sf);	//文字表示
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, bgrec);
                e.Graphics.DrawString(e.SubItem.Text, this.listView2.Font, Brushes.White, textr, sf);	//文字表示
            }
            // The format and brush are disposed by hand at the end, because they are not in using
            // blocks.
            sf.Dispose();
            bgbrush.Dispose();
        }

        /// <summary>
        /// 動作関連コード
        /// </summary>
        private void makeCombo()
        {
            // Clearing the items sets SelectedIndex to -1, which fires the change handler;
            // dsphistory returns early for -1.
            comboBoxA.Items.Clear();
            // The empty filter keeps all current rows of mstA, ordered by usage count so the
            // most-used counterparties come first.
            dVa = new DataView(frmM.mstA, "", "sNum DESC,ID ASC", DataViewRowState.CurrentRows); // 相手科目ビュー
            // "なし" always takes entry 0, which shifts every real counterparty down by one against
            // dVa.
            comboBoxA.Items.Add("なし");
            for (int i = 0; i < dVa.Count; i++)
            {
                comboBoxA.Items.Add(dVa[i]["mname"].ToString());
            }
        }

        // 検索語のエスケープ
        private static string escLike(string s)
        {
            // Escapes text for a DataView LIKE pattern: *, %, [ and ] are wrapped in brackets so
            // they match literally, and a single quote is doubled so it stays inside the quoted
            // literal. For example, 50%'off becomes 50[%]''off.
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 仕訳帳表示実行
        /// </summary>
        private void dsphistory()
        {
            // -1 occurs while the combo is being rebuilt; returning keeps the old list until a
            // real index is set.
            if (comboBoxA.SelectedIndex < 0) return;
            listView2.Items.Clear();
            string mySel = "";

            if (!string.IsNullOrEmpty(textBoxKey.Text))
            {
                // Splits on both the ASCII and the full-width space. Adjacent spaces produce empty
                // terms, which become '**' and match any non-null memo.
                char[] chars = new char[2] { ' ', '　' };
                string[] waku = textBoxKey.Text.Split(chars);
                for (int i = 0; i < waku.Length; i++) waku[i] = escLike(waku[i]);
                // Only the first three terms are used; a fourth or later term is ignored.
                int max = waku.GetLength(0);
                string aos;
                // The AND/OR radio choice joins the memo terms to each other; the memo clause is
                // always ANDed with the date and counterparty clauses.
                if (radioButtonAnd.Checked)
                    aos = "AND";
                else aos = "OR";
                if (max == 1)
                {
                    mySel = "(mem like '*" + waku[0] + "*')";
                }
                else if (max == 2)
                {
                    mySel = "((mem like '*" + waku[0] + "*') " + aos + " (mem like '*" + waku[1] + "*'))";
                }
                else
                {
                    mySel = "((mem like '*" + waku[0] + "*') " + aos + " (mem like '*" + waku[1] + "*') " + aos + " (mem like '*" + waku[2] + "*'))";
                }
                if (!string.IsNullOrEmpty(mySel)) mySel = mySel + " AND ";
            }
            // Both ends are inclusive and use the pickers' dates at midnight.
            mySel = mySel + "(pdate>=#" + dateTimePicker1.Value.Date.ToString() + "#) AND (pdate<=#" + dateTimePicker2.Value.Date.ToString() + "#) AND ";

            // 対象科目でﾌｨﾙﾀする。
            int wasel = comboBoxA.SelectedIndex;
            // Entry 0, "なし", matches rows with a negative aID; the handlers in this file write -10
            // there.
            if (wasel == 0)
            {
                mySel = mySel + "(aID<0)";
            }
            else
            {
                // The combo index is shifted back by one to reach dVa, because of the "なし" entry.
                mySel = mySel + "(aID=" + dVa[wasel - 1]["ID"].ToString() + ")";
            }
                string sortString = "pdate ASC,ID ASC";
            // Sorting by pdate then ID lets the edit handler locate a row again with dVhist.Find
            // on those two keys.
            this.dVhist = new DataView(frmM.tblTr, mySel, sortString, DataViewRowState.CurrentRows);
            // 表示処理
            long totalk = 0, s3 = 0, s4 = 0;
            for (int i = 0; i < dVhist.Count; ++i)
            {
                string kYMD = "", kMoku = "", kins1 = "", kins2 = "";
                // 科目
                DataRowView myRDv = dVhist[i];
                kYMD = string.Format("{0:yy/MM/dd(ddd)}", myRDv["pdate"]);

                // Rows.Find looks up the primary key and returns null when the key is missing,
                // which is shown as "Error" instead of throwing.
                DataRow r3 = frmM.mstK3.Rows.Find(myRDv["kID"]); // 科目コードから科目行の取得(Find)
                if (r3 != null)
                    kMoku = r3["mname"].ToString();   // 科目名称 確定
                else
                    kMoku = "Error";
                long kin1 = Convert.ToInt64(myRDv["kinDb"]);
                long kin2 = Convert.ToInt64(myRDv["kinCr"]);
                kins1 = string.Format("{0:#,##0}", kin1);
                kins2 = string.Format("{0:#,##0}", kin2);
                // For the rows (1000 debit, 0 credit) and (0 debit, 300 credit): totalk = 700, s3
                // = 1000, s4 = 300.
                totalk = totalk + kin1 - kin2;
                s3 = s3 + kin1;
                s4 = s4 + kin2;
                string komoku = myRDv["mem"].ToString();   // ﾒﾓ
                string kAite = "";
                long wAid = Convert.ToInt64(myRDv["aID"]);
                if (wAid < 0)
                {
                    kAite = "なし";
                }
                else
                {
                    r3 = frmM.mstA.Rows.Find(myRDv["aID"]);
                    if (r3 != null)
                    kAite = r3["mname"].ToString();   // 確定
                    else
                        kAite = "Error";
                }
                string kShisan = "";
                DataRow r4 = frmM.mstK3.Rows.Find(myRDv["sID"]);
                if (r4 != null)
                    kShisan = r4["mname"].ToString();   // 科目名称 確定
                else
                    kShisan = "Error";
                // The order must match the designer's column order: date, account, counterparty,
                // debit, credit, asset/liability account, memo.
                string[] setS = new string[] { kYMD, kMoku, kAite, kins1, kins2, kShisan, komoku };
                ListViewItem lvi = new ListViewItem(setS);
                listView2.Items.Add(lvi);

            }
            // The signed value is kept before the sign is dropped, so a net of -500 is stored as
            // -500 but shown as 500.
            totalkin = totalk;
            string wstr1 = "";
            wstr1 = "ネット ";
            if (totalk < 0) totalk = -totalk;
            labelGokei.Text = wstr1 + string.Format(" \\{0:#,##0}", totalk);
            labelSubT.Text = string.Format("小計：(左） \\{0:#,##0}", s3) + string.Format("  (右） \\{0:#,##0}", s4);

        }

        /// <summary>
        /// 元帳の編集
        /// </summary>
        private void 編集ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ListView.SelectedIndexCollection col = listView2.SelectedIndices;
            if (col.Count == 0) return;
            int selIndex = col[0];
            // The first selected row gives the parent ID handed to InputI, and its own ID, kept to
            // find it again after the refresh replaces dVhist.
            long pid = Convert.ToInt64(dVhist[selIndex]["pID"]);
            long tid = Convert.ToInt64(dVhist[selIndex]["ID"]);
            InputI frm = new InputI(2, pid);
            frm.frmM = frmM;
            frm.Ft = Ft;
            // The using block disposes the dialog after it closes.
            using (frm)
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // upA resets the combo index, which already runs dsphistory through the change
                // event; the explicit call repeats it.
                upA();
                dsphistory();
                try
                {
                    // Reselects the edited row by finding it in tblTr and then finding its (pdate,
                    // ID) in the new view. If the row is gone or falls outside the filter, the
                    // exception is swallowed and nothing is selected.
                    DataRow r1 = frmM.tblTr.Rows.Find(tid);
                    int i1 = dVhist.Find(new object[] { r1["pdate"], r1["ID"] });
                    listView2.SelectedIndices.Add(i1);
                    listView2.EnsureVisible(i1);
                }
                catch { }
            }
        }

        private void InputDt_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close, whatever its cause, reports OK to a caller that used ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        // 検索語決定
        private void textBoxKey_TextChanged(object sender, EventArgs e)
        {
            // Also wired to the 再集計 button's Click; either way it runs a full rebuild of the list.
            dsphistory();
        }

        /// <summary>
        /// 元帳削除
        /// </summary>
        private void 削除ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ListView.SelectedIndexCollection col = listView2.SelectedIndices;
            if (col.Count == 0) return;
            // Shows the number of selected rows in the prompt; answering No leaves everything
            // unchanged.
            if (MessageBox.Show(col.Count.ToString() + " 件削除します。よろしいですか？", "確認",
       MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            int j1 = col.Count;
            // Walks the selected indices from the last to the first.
            for (int j0 = 0; j0 < j1; ++j0)
            {
                int selIndex = col[j1 - 1 - j0];
            }
            dsphistory();
        }

        // 残計算
        private void CalcZan()
        {
            // Runs only for asset/liability accounts, and only while no keyword is entered.
            if (plFlg == true) return;
            if (!string.IsNullOrEmpty(textBoxKey.Text)) return;
            string mySel = "";
            string sortString = "pdate ASC,ID ASC";
            // Starts at 1900-01-01, so every entry up to the end picker counts toward the balance.
            DateTime faDt = new DateTime(1900, 01, 01);
            mySel = mySel + "(pdate>=#" + faDt.ToString() + "#) AND (pdate<=#" + dateTimePicker2.Value.Date.ToString() + "#) AND ";
            // Level 3 matches the leaf columns kID/sID; levels 2, 1 and 0 match the ancestor
            // columns stored on each row (kpID/spID, kppID/sppID and kpppID/spppID).
            switch (selLevel) // 計算方法の決定 対象科目によって違う
            {
                case 1:
                    mySel = mySel + "((sppID=" + selKid.ToString() + ") OR (kppID=" + selKid.ToString() + "))";
                    break;
                case 2:
                    mySel = mySel + "((spID=" + selKid.ToString() + ") OR (kpID=" + selKid.ToString() + "))";
                    break;
                case 3:
                    mySel = mySel + "((sID=" + selKid.ToString() + ") OR (kID=" + selKid.ToString() + "))";
                    break;
                case 0:
                    mySel = mySel + "((spppID=" + selKid.ToString() + ") OR (kpppID=" + selKid.ToString() + "))";
                    break;
            }
            DataView dVhist = new DataView(frmM.tblTr, mySel, sortString, DataViewRowState.CurrentRows);
            long total = 0, sIN = 0, sOUT = 0;
            // 対象科目金額の決定アルゴリズム
            for (int i = 0; i < dVhist.Count; ++i)
            {
                DataRowView myRDv = dVhist[i];
                // Sflag becomes 0 when the account is on the k side, 1 when it is on the s side, 2
                // when it is on both, and stays -1 when it is on neither.
                int Sflag = -1;
                if (selLevel == 3)
                {
                    int kiwami = 0;
                    if (selKid == Convert.ToInt64(myRDv["kID"]))
                    {
                        kiwami = 1; Sflag = 0;
                    }
                    if (selKid == Convert.ToInt64(myRDv["sID"]))
                    {
                        kiwami++;
                        Sflag = 1;
                    }
                    if (kiwami == 2) { Sflag = 2; }
                }
                else
                {
                    if (selLevel == 2)
                    {
                        int kiwami = 0;
                        if (selKid == Convert.ToInt64(myRDv["kpID"]))
                        {
                            kiwami = 1;
                            Sflag = 0;
                        }
                        if (selKid == Convert.ToInt64(myRDv["spID"]))
                        {
                            kiwami++;
                            Sflag = 1;
                        }
                        if (kiwami == 2) { Sflag = 2; }
                    }
                    else
                    {
                        if (selLevel == 1)
                        {
                            int kiwami = 0;
                            if (selKid == Convert.ToInt64(myRDv["kppID"]))
                            {
                                kiwami = 1; Sflag = 0;
                            }
                            if (selKid == Convert.ToInt64(myRDv["sppID"]))
                            {
                                kiwami++;
                                Sflag = 1;
                            }
                            if (kiwami == 2) { Sflag = 2; }
                        }
                        else
                        {
                            if (selLevel == 0)
                            {
                                int kiwami = 0;
                                if (selKid == Convert.ToInt64(myRDv["kpppID"]))
                                {
                                    kiwami = 1; Sflag = 0;
                                }
                                if (selKid == Convert.ToInt64(myRDv["spppID"]))
                                {
                                    kiwami++;
                                    Sflag = 1;
                                }
                                if (kiwami == 2) { Sflag = 2; }
                            }
                        }
                    }
                }
                // k-side rows add credit minus debit: a row with debit 1000 gives total -1000 and
                // sIN 1000. s-side rows do the reverse: debit 1000 gives total +1000 and sOUT
                // 1000.
                if (Sflag == 0)
                {
                    long kin1 = Convert.ToInt64(myRDv["kinDb"]);
                    long kin2 = Convert.ToInt64(myRDv["kinCr"]);
                    total = total + kin2 - kin1;
                    sIN = sIN + kin1;
                    sOUT = sOUT + kin2;
                }
                else
                {
                    if (Sflag == 1)
                    {
                        long kin1 = Convert.ToInt64(myRDv["kinDb"]);
                        long kin2 = Convert.ToInt64(myRDv["kinCr"]);
                        total = total + kin1 - kin2;
                        sIN = sIN + kin2;
                        sOUT = sOUT + kin1;
                    }
                    else
                    {
                        // 可能性としては対象科目をダブルで選択した科目に含んだ時のみ
                        continue;
                    }
                }
            }
        }

        // リストでの選択
        private void listView2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Fires on every selection change, including while a selection is being built up one
            // row at a time; an empty selection leaves the previous status text.
            ListView.SelectedIndexCollection col = listView2.SelectedIndices;
            if (col.Count == 0) return;
            int kousa = col.Count;
            long s1 = 0;
            long s2 = 0;
            for (int i = 0; i < kousa; ++i)
            {
                DataRowView myRDv = dVhist[col[i]];
                long kin1 = Convert.ToInt64(myRDv["kinDb"]);
                long kin2 = Convert.ToInt64(myRDv["kinCr"]);
                s1 = s1 + kin1;
                s2 = s2 + kin2;
            }
            // Net is the absolute difference: 1000 on the left and 300 on the right show as net
            // 700, left 1000, right 300.
            toolStripStatusLabel1.Text = string.Format("選択合計：ネット \\{0:#,##0}     左：\\{1:#,##0}", Math.Abs(s1 - s2), s1) + string.Format("   右：\\{0:#,##0}", s2);
            if (kousa == 1)
            {
                // With exactly one row selected, its memo is appended to the status text.
                toolStripStatusLabel1.Text = toolStripStatusLabel1.Text + "      " + dVhist[col[0]]["mem"].ToString();
            }
        }

        // 新規作成
        private void 新規作成ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            // -10 is passed as the ID; the current counterparty, or -10 when "なし" is selected, is
            // handed over through siteiAid.
            InputI frm = new InputI(1, -10);
            frm.frmM = frmM;
            frm.Ft = Ft;
            frm.siteiAid = selKid; // 相手科目引継ぎ
            if (frm.ShowDialog() == DialogResult.OK)
            {
                upA();
                dsphistory();
            }
        }

        // Formの開始
        private void Mototyo_Shown(object sender, System.EventArgs e)
        {
            // Puts keyboard focus on the counterparty combo once the form is visible.
            comboBoxA.Focus();
        }


        // 基本情報引継ぎ新規
        private void 引継新規作成ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ListView.SelectedIndexCollection col = listView2.SelectedIndices;
            if (col.Count == 0) return;
            int selIndex = col[0];
            InputI frm = new InputI(1, -10);
            frm.frmM = frmM;
            frm.Ft = Ft;
            // Copies sID, aID and mem from the parent tblPtr row of the first selected line into
            // the new-entry dialog.
            DataRow r1 = frmM.tblPtr.Rows.Find(dVhist[selIndex]["pID"]);
            frm.siteiSid = Convert.ToInt64(r1["sID"]);
            frm.siteiAid = Convert.ToInt64(r1["aID"]);
            frm.siteiMemo = r1["mem"].ToString();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                upA();
                dsphistory();
            }
        }

        // 丸ごとコピー新規
        private void まるごとコピーToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Duplicates the parent entry of the first selected line, and all of its tblTr rows,
            // dated today, then opens the copy in InputI. The rows are added before the dialog
            // opens, so they remain whatever the dialog returns.
            ListView.SelectedIndexCollection col = listView2.SelectedIndices;
            if (col.Count == 0) return;
            int selIndex = col[0];
            // 引継ぎ
            DataRow r1 = frmM.tblPtr.Rows.Find(dVhist[selIndex]["pID"]);
            // The new ID is the highest existing ID plus one, or 1 when the table is empty.
            DataView dp = new DataView(frmM.tblPtr, "", "ID DESC", DataViewRowState.CurrentRows);
            long wpmid;
            if (dp.Count == 0) wpmid = 1;
            else wpmid = Convert.ToInt64(dp[0]["ID"]) + 1;
            // 仕訳帳のコピー -----------------------------------------------------

            DataRow r2;
            r2 = frmM.tblPtr.NewRow();
            r2["ID"] = wpmid;
            r2["pdate"] = System.DateTime.Today;
            r2["aID"] = r1["aID"];
            r2["sID"] = r1["sID"];
            r2["kin"] = r1["kin"];
            r2["mem"] = r1["mem"];
            frmM.tblPtr.Rows.Add(r2);
            // Bumps the usage counter of the s-side leaf account, then its mstK2 parent, then that
            // row's mstK parent, following each pID upward.
            r2 = frmM.mstK3.Rows.Find(r1["sID"]);
            r2.BeginEdit();
            r2["sNum"] = Convert.ToInt64(r2["sNum"]) + 1;
            r2.EndEdit();
            long wpID = Convert.ToInt64(r2["pID"]);
            r2 = frmM.mstK2.Rows.Find(wpID);
            r2.BeginEdit();
            r2["sNum"] = Convert.ToInt64(r2["sNum"]) + 1;
            r2.EndEdit();
            wpID = Convert.ToInt64(r2["pID"]);
            r2 = frmM.mstK.Rows.Find(wpID);
            r2.BeginEdit();
            r2["sNum"] = Convert.ToInt64(r2["sNum"]) + 1;
            r2.EndEdit();
            // A negative aID means no counterparty, so no mstA counter is bumped.
            if (Convert.ToInt64(r1["aID"]) >= 0)
            {
                r2 = frmM.mstA.Rows.Find(r1["aID"]);
                r2.BeginEdit();
                r2["sNum"] = Convert.ToInt64(r2["sNum"]) + 1;
                r2.EndEdit();
            }
            // 取引テーブルのコピー -----------------------------------------------------
            DataView du = new DataView(frmM.tblTr, "pID=" + r1["ID"].ToString(), "ID ASC", DataViewRowState.CurrentRows);
            for (int a = 0; a < du.Count; a++)
            {
                DataRow r3 = frmM.tblTr.Rows.Find(du[a]["ID"]);
                long kID = Convert.ToInt64(r3["kID"]);
                long kindb = Convert.ToInt64(r3["kinDb"]);
                long kinCr = Convert.ToInt64(r3["kinCr"]);
                // 科目のキーを控えておく
                r2 = frmM.mstK3.Rows.Find(kID);
                long kpid = Convert.ToInt64(r2["pID"]);
                r2 = frmM.mstK2.Rows.Find(kpid);
                long kppid = Convert.ToInt64(r2["pID"]);
                long kpppid = Convert.ToInt64(r2["asFlg"]);
                r2 = frmM.mstK3.Rows.Find(Convert.ToInt64(r3["sID"]));
                long spid = Convert.ToInt64(r2["pID"]);
                r2 = frmM.mstK2.Rows.Find(spid);
                long sppid = Convert.ToInt64(r2["pID"]);
                long spppid = Convert.ToInt64(r2["asFlg"]);
                // 「取引ID」の採番
                DataView dv = new DataView(frmM.tblTr, "", "ID DESC", DataViewRowState.CurrentRows);
                long wtrid;
                if (dv.Count == 0) wtrid = 1;
                else wtrid = Convert.ToInt64(dv[0]["ID"]) + 1;
                long htrid = wtrid;
                // 仕訳帳への書き込み
                DataRow r4;
                r4 = frmM.tblTr.NewRow();
                r4["ID"] = htrid;
                r4["kinDb"] = kindb;
                r4["kinCr"] = kinCr;
                r4["mem"] = r3["mem"];
                r4["pID"] = wpmid;
                // kID comes from the child row, while sID and aID come from the parent entry r1.
                r4["kID"] = kID;
                r4["pdate"] = System.DateTime.Today;
                r4["sID"] = r1["sID"];
                r4["aID"] = r1["aID"];
                r4["kpID"] = kpid;
                r4["kppID"] = kppid;
                r4["kpppID"] = kpppid;
                r4["spID"] = spid;
                r4["sppID"] = sppid;
                r4["spppID"] = spppid;
                r4["ppmNum"] = r3["ppmNum"];
                frmM.tblTr.Rows.Add(r4);
                // Only the k-side chain is bumped for each child row; the s-side chain was bumped
                // once for the parent.
                r2 = frmM.mstK3.Rows.Find(kID);
                r2.BeginEdit();
                r2["sNum"] = Convert.ToInt64(r2["sNum"]) + 1;
                r2.EndEdit();
                wpID = Convert.ToInt64(r2["pID"]);
                r2 = frmM.mstK2.Rows.Find(wpID);
                r2.BeginEdit();
                r2["sNum"] = Convert.ToInt64(r2["sNum"]) + 1;
                r2.EndEdit();
                wpID = Convert.ToInt64(r2["pID"]);
                r2 = frmM.mstK.Rows.Find(wpID);
                r2.BeginEdit();
                r2["sNum"] = Convert.ToInt64(r2["sNum"]) + 1;
                r2.EndEdit();
            }
            InputI frm = new InputI(2, wpmid);
            frm.frmM = frmM;
            frm.Ft = Ft;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                upA();
                dsphistory();
            }
        }

        // 支払データ作成
        private void 一括支払データ作成ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Needs a selection, a positive ttlsiha and asFlg 4; otherwise the handler returns
            // without change.
            ListView.SelectedIndexCollection col = listView2.SelectedIndices;
            if (col.Count == 0) return;
            if (ttlsiha <= 0) return;
            if (asFlg == 4) // 支払い科目でないと受け付けない
            {
                int mynch = 0; long Kid = -10;
                // Resolves a leaf account Kid: at level 3 it is selKid itself; at level 2 it is
                // the child with the highest sNum; at level 1 it is that child's child. mynch is 1
                // when the top ancestor equals frmM.CReID.
                if (selLevel == 3)
                {
                    DataRow r1 = frmM.mstK3.Rows.Find(selKid);
                    DataRow r2 = frmM.mstK2.Rows.Find(r1["pID"]);
                    if (Convert.ToInt64(r2["pID"]) == frmM.CReID) mynch = 1;
                    Kid = selKid;
                }
                else if (selLevel == 2)
                {
                    DataRow r2 = frmM.mstK2.Rows.Find(selKid);
                    if (Convert.ToInt64(r2["pID"]) == frmM.CReID) mynch = 1;
                    DataView dv1 = new DataView(frmM.mstK3, "pID=" + selKid.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
                    Kid = Convert.ToInt64(dv1[0]["ID"]);
                }
                else if (selLevel == 1)
                {
                    if (selKid == frmM.CReID) mynch = 1;
                    DataView dv2 = new DataView(frmM.mstK2, "pID=" + selKid.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
                    DataView dv1 = new DataView(frmM.mstK3, "pID=" + dv2[0]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
                    Kid = Convert.ToInt64(dv1[0]["ID"]);
                }
                else return; // 未選択状態は受け付けない
                // 初期値の決定
                DateTime wdate = System.DateTime.Today;
                long wpayid = -10;
                int simebi = 0;
                PayInfo frm = new PayInfo();
                frm.frmM = frmM;
                // Only then are the date and payment account defaulted from the leaf's dcut, dpay,
                // yoku and payID columns.
                if (mynch == 1)
                {
                    DataRow r3 = frmM.mstK3.Rows.Find(Kid);
                    int dcut = Convert.ToInt32(r3["dcut"]);
                    simebi = Convert.ToInt32(r3["dpay"]);
                    int ake = Convert.ToInt32(r3["yoku"]);
                    wpayid = Convert.ToInt64(r3["payID"]);
                    // The last selected list row supplies the base date.
                    DataRowView drv = dVhist[col[col.Count - 1]];
                    DateTime pDate = Convert.ToDateTime(drv["pdate"]);
                    // If dcut does not exist in that month, the catch uses the month's last day
                    // instead, built as the first day plus one month minus one day; dcut 31 in a
                    // 30-day month gives day 30.
                    try
                    {
                        wdate = new DateTime(pDate.Year, pDate.Month, dcut);
                    }
                    catch
                    {
                        wdate = new DateTime(pDate.Year, pDate.Month, 1);
                        DateTime wp = wdate.AddMonths(1);
                        wdate = wp.AddDays(-1);
                    }
                    // An entry on or before the cutoff is paid yoku months later on day dpay,
                    // otherwise one month more. With dcut 20, yoku 1 and dpay 10: an entry on the
                    // 15th is paid on the 10th of next month, and one on the 25th on the 10th two
                    // months later.
                    if (pDate.CompareTo(wdate) <= 0)
                    {
                        wdate = wdate.AddMonths(ake);
                        try
                        {
                            wdate = new DateTime(wdate.Year, wdate.Month, simebi);
                        }
                        catch
                        {
                            wdate = new DateTime(wdate.Year, wdate.Month, 1);
                            DateTime wp = wdate.AddMonths(1);
                            wdate = wp.AddDays(-1);
                        }
                    }
                    else
                    {
                        wdate = wdate.AddMonths(ake + 1);
                        try
                        {
                            wdate = new DateTime(wdate.Year, wdate.Month, simebi);
                        }
                        catch
                        {
                            wdate = new DateTime(wdate.Year, wdate.Month, 1);
                            DateTime wp = wdate.AddMonths(1);
                            wdate = wp.AddDays(-1);
                        }
                    }
                    frm.dateTimePicker1.Value = wdate;
                    frm.payID = wpayid;
                }

                // The dialog starts from ttlsiha and may change both the total and the date.
                frm.total = ttlsiha;

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The user's final date and payment account replace the computed defaults.
                    wdate = frm.dateTimePicker1.Value.Date;
                    wpayid = frm.payID;
                    // 支払帳への書き込み
                    DataView dp = new DataView(frmM.tblPtr, "", "ID DESC", DataViewRowState.CurrentRows);
                    long wpmid;
                    if (dp.Count == 0) wpmid = 1;
                    else wpmid = Convert.ToInt64(dp[0]["ID"]) + 1;
                    DataRow r3m;
                    r3m = frmM.tblPtr.NewRow();
                    r3m["ID"] = wpmid;
                    r3m["pdate"] = wdate;
                    r3m["aID"] = -10;
                    r3m["sID"] = wpayid;
                    r3m["kin"] = frm.total;
                    r3m["mem"] = frm.textBoxMemo.Text;
                    frmM.tblPtr.Rows.Add(r3m);
                    r3m = frmM.mstK3.Rows.Find(wpayid);
                    r3m.BeginEdit();
                    r3m["sNum"] = Convert.ToInt64(r3m["sNum"]) + 1;
                    r3m.EndEdit();
                    long wpID = Convert.ToInt64(r3m["pID"]);
                    r3m = frmM.mstK2.Rows.Find(wpID);
                    r3m.BeginEdit();
                    r3m["sNum"] = Convert.ToInt64(r3m["sNum"]) + 1;
                    r3m.EndEdit();
                    wpID = Convert.ToInt64(r3m["pID"]);
                    r3m = frmM.mstK.Rows.Find(wpID);
                    r3m.BeginEdit();
                    r3m["sNum"] = Convert.ToInt64(r3m["sNum"]) + 1;
                    r3m.EndEdit();
                    // 取引帳への書き込み
                    DataRow r3T = frmM.mstK3.Rows.Find(Kid);
                    long kpid = Convert.ToInt64(r3T["pID"]);
                    r3T = frmM.mstK2.Rows.Find(kpid);
                    long kppid = Convert.ToInt64(r3T["pID"]);
                    long kpppid = Convert.ToInt64(r3T["asFlg"]);
                    r3T = frmM.mstK3.Rows.Find(wpayid);
                    long spid = Convert.ToInt64(r3T["pID"]);
                    r3T = frmM.mstK2.Rows.Find(spid);
                    long sppid = Convert.ToInt64(r3T["pID"]);
                    long spppid = Convert.ToInt64(r3T["asFlg"]);
                    DataView dv = new DataView(frmM.tblTr, "", "ID DESC", DataViewRowState.CurrentRows);
                    long wtrid;
                    if (dv.Count == 0) wtrid = 1;
                    else wtrid = Convert.ToInt64(dv[0]["ID"]) + 1;
                    long htrid = wtrid;
                    DataRow r3t;
                    r3t = frmM.tblTr.NewRow();
                    r3t["ID"] = htrid;
                    r3t["kinDb"] = 0;
                    // The ledger row credits ttlsiha, while the header row above stores frm.total.
                    r3t["kinCr"] = ttlsiha;
                    r3t["mem"] = frm.textBoxMemo.Text;
                    r3t["pID"] = wpmid;
                    r3t["kID"] = Kid;
                    r3t["pdate"] = wdate;
                    r3t["sID"] = wpayid;
                    r3t["aID"] = -10;
                    r3t["kpID"] = kpid;
                    r3t["kppID"] = kppid;
                    r3t["kpppID"] = kpppid;
                    r3t["spID"] = spid;
                    r3t["sppID"] = sppid;
                    r3t["spppID"] = spppid;
                    frmM.tblTr.Rows.Add(r3t);
                    r3T = frmM.mstK3.Rows.Find(Kid);
                    r3T.BeginEdit();
                    r3T["sNum"] = Convert.ToInt64(r3T["sNum"]) + 1;
                    r3T.EndEdit();
                    wpID = Convert.ToInt64(r3T["pID"]);
                    r3T = frmM.mstK2.Rows.Find(wpID);
                    r3T.BeginEdit();
                    r3T["sNum"] = Convert.ToInt64(r3T["sNum"]) + 1;
                    r3T.EndEdit();
                    wpID = Convert.ToInt64(r3T["pID"]);
                    r3T = frmM.mstK.Rows.Find(wpID);
                    r3T.BeginEdit();
                    r3T["sNum"] = Convert.ToInt64(r3T["sNum"]) + 1;
                    r3T.EndEdit();
                    // 計上日が表示範囲内かを確認する
                    if (wdate.CompareTo(dateTimePicker2.Value) > 0)
                        dateTimePicker2.Value = wdate;
                    dsphistory();
                }
            }
            else return;
        }

        /// <summary>
        /// 行の右クリック時の処理
        /// </summary>
        private void listView2_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 前払費用計上
        /// </summary>
        private void 前払金費用計上ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ListView.SelectedIndexCollection col = listView2.SelectedIndices;
            if (col.Count == 0) return;
            int selIndex = col[0];
            DataRowView dv1 = dVhist[selIndex];
            long kg = -10;
            // Uses whichever side of the selected row has its grandparent equal to frmM.MAeID; the
            // leaf on that side becomes kg. If neither side matches, the handler returns.
            if (Convert.ToInt64(dv1["kppID"]) == frmM.MAeID) // 分配計上額科目
            {
                kg = Convert.ToInt64(dv1["kID"]);
            }
            else
            {
                if (Convert.ToInt64(dv1["sppID"]) == frmM.MAeID) // 分配計上額科目
                {
                    kg = Convert.ToInt64(dv1["sID"]);
                }
            }
            if (kg < 0) return;
            // The amount to spread is the absolute difference between the row's credit and debit.
            long total = Math.Abs(Convert.ToInt64(dv1["kinCr"]) - Convert.ToInt64(dv1["kinDb"]));
            long amount = total;
            MaeInfo frm = new MaeInfo();
            frm.frmM = frmM;
            frm.Ft = Ft;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                int pkType = frm.comboBoxPK.SelectedIndex;
                int wari = Convert.ToInt32(frm.numericUpDown2.Value);
                string memo = frm.textBoxMemo.Text;
                long choice = frm.selKid;
                int kgetu = Convert.ToInt32(frmM.tblPswd.Rows[0]["getu"]);
                int ksetu = Convert.ToInt32(frmM.tblPswd.Rows[0]["nichi"]);
                DateTime tDate = Convert.ToDateTime(dv1["pdate"]);
                // pkType 1 moves the first date to the cutoff day ksetu: this month's when the day
                // is before ksetu, otherwise next month's. pkType 2 adds one more month; any other
                // value keeps the row's own date.
                if (pkType == 1) // 翌月計上
                {
                    if (tDate.Day < ksetu)
                    {
                        tDate = new DateTime(tDate.Year, tDate.Month, ksetu);
                    }
                    else
                    {
                        DateTime wp = tDate.AddMonths(1);
                        tDate = new DateTime(wp.Year, tDate.AddMonths(1).Month, ksetu);
                    }
                }
                else if (pkType == 2) // 翌々月計上
                {
                    if (tDate.Day < ksetu)
                    {
                        DateTime wp = tDate.AddMonths(1);
                        tDate = new DateTime(wp.Year, tDate.AddMonths(1).Month, ksetu);
                    }
                    else
                    {
                        DateTime wp = tDate.AddMonths(2);
                        tDate = new DateTime(wp.Year, tDate.AddMonths(2).Month, ksetu);
                    }
                }
                // 支払の行の数だけ登録する
                long wari2 = total / wari;
                for (int i = 0; i < wari; i++)
                {
                    //支払帳への書き込み
                    DataView dp = new DataView(frmM.tblPtr, "", "ID DESC", DataViewRowState.CurrentRows);
                    long wpmid;
                    if (dp.Count == 0) wpmid = 1;
                    else wpmid = Convert.ToInt64(dp[0]["ID"]) + 1;
                    DataRow r3 = frmM.tblPtr.NewRow();
                    r3["ID"] = wpmid;
                    r3["pdate"] = tDate;
                    r3["aID"] = -10;
                    if (i < (wari - 1))
                    {
                        r3["kin"] = wari2;
                    }
                    else
                    {
                        wari2 = amount;
                        r3["kin"] = wari2;
                    }
                    amount = amount - wari2;
                    r3["sID"] = kg;
                    // Each memo is suffixed with its installment number, such as (2/3).
                    String wstr = memo + string.Format("({0:0}/{1:0})", i + 1, wari);
                    r3["mem"] = wstr;
                    frmM.tblPtr.Rows.Add(r3);
                    r3 = frmM.mstK3.Rows.Find(kg);
                    r3.BeginEdit();
                    r3["sNum"] = Convert.ToInt64(r3["sNum"]) + 1;
                    r3.EndEdit();
                    long wpID = Convert.ToInt64(r3["pID"]);
                    r3 = frmM.mstK2.Rows.Find(wpID);
                    r3.BeginEdit();
                    r3["sNum"] = Convert.ToInt64(r3["sNum"]) + 1;
                    r3.EndEdit();
                    wpID = Convert.ToInt64(r3["pID"]);
                    r3 = frmM.mstK.Rows.Find(wpID);
                    r3.BeginEdit();
                    r3["sNum"] = Convert.ToInt64(r3["sNum"]) + 1;
                    r3.EndEdit();
                    // 取引帳への書き込み
                    DataRow r3T = frmM.mstK3.Rows.Find(choice);
                    long kpid = Convert.ToInt64(r3T["pID"]);
                    r3T = frmM.mstK2.Rows.Find(kpid);
                    long kppid = Convert.ToInt64(r3T["pID"]);
                    long kpppid = Convert.ToInt64(r3T["asFlg"]);
                    r3T = frmM.mstK3.Rows.Find(kg);
                    long spid = Convert.ToInt64(r3T["pID"]);
                    r3T = frmM.mstK2.Rows.Find(spid);
                    long sppid = Convert.ToInt64(r3T["pID"]);
                    long spppid = Convert.ToInt64(r3T["asFlg"]);
                    DataView dv = new DataView(frmM.tblTr, "", "ID DESC", DataViewRowState.CurrentRows);
                    long wtrid;
                    if (dv.Count == 0) wtrid = 1;
                    else wtrid = Convert.ToInt64(dv[0]["ID"]) + 1;
                    long htrid = wtrid;
                    DataRow r3t;
                    r3t = frmM.tblTr.NewRow();
                    r3t["ID"] = htrid;
                    r3t["kinDb"] = 0;
                    r3t["kinCr"] = wari2;
                    r3t["mem"] = wstr;
                    r3t["pID"] = wpmid;
                    r3t["kID"] = choice;
                    r3t["pdate"] = tDate;
                    r3t["sID"] = kg;
                    r3t["aID"] = -10;
                    r3t["kpID"] = kpid;
                    r3t["kppID"] = kppid;
                    r3t["kpppID"] = kpppid;
                    r3t["spID"] = spid;
                    r3t["sppID"] = sppid;
                    r3t["spppID"] = spppid;
                    frmM.tblTr.Rows.Add(r3t);
                    r3T = frmM.mstK3.Rows.Find(choice);
                    r3T.BeginEdit();
                    r3T["sNum"] = Convert.ToInt64(r3T["sNum"]) + 1;
                    r3T.EndEdit();
                    wpID = Convert.ToInt64(r3T["pID"]);
                    r3T = frmM.mstK2.Rows.Find(wpID);
                    r3T.BeginEdit();
                    r3T["sNum"] = Convert.ToInt64(r3T["sNum"]) + 1;
                    r3T.EndEdit();
                    wpID = Convert.ToInt64(r3T["pID"]);
                    r3T = frmM.mstK.Rows.Find(wpID);
                    r3T.BeginEdit();
                    r3T["sNum"] = Convert.ToInt64(r3T["sNum"]) + 1;
                    r3T.EndEdit();
                    //来月の支払日を決める
                    if (tDate.Day < ksetu)
                    {
                        tDate = new DateTime(tDate.Year, tDate.Month, ksetu);
                    }
                    else
                    {
                        DateTime wp = tDate.AddMonths(1);
                        tDate = new DateTime(wp.Year, tDate.AddMonths(1).Month, ksetu);
                    }
                }
                // 計上日が表示範囲内かを確認する
                if (tDate.CompareTo(dateTimePicker2.Value) > 0)
                    dateTimePicker2.Value = tDate;
                dsphistory();
            }
        }

        // 相手科目
        private void comboBoxA_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1, set while the combo is rebuilt, leaves selKid unchanged; dsphistory then
            // returns early.
            if (comboBoxA.SelectedIndex == 0)
            {
                selKid = -10;
            }
            else if (comboBoxA.SelectedIndex > 0)
            {
                selKid = Convert.ToInt64(dVa[comboBoxA.SelectedIndex - 1]["ID"]);
            }
            dsphistory();
        }

        /// <summary>
        /// 表示科目データのアップデート
        /// </summary>
        void upA()
        {
            // The combo is rebuilt because dialogs may have changed sNum values and so the sort
            // order.
            makeCombo();
            if (selKid < 0)
            {
                comboBoxA.SelectedIndex = 0;
                return;
            }
            DataRow r1 = frmM.mstA.Rows.Find(selKid);
            int recno1;
            // Finds the row by its sort keys (sNum, ID) in the new view. The +1 skips "なし", so a
            // result of -1 (not found) lands on entry 0.
            recno1 = dVa.Find(new object[] { r1["sNum"], r1["ID"] });
            comboBoxA.SelectedIndex = recno1 + 1;  // 列挙を１つ進めておく
        }

        /// <summary>
        /// 元帳のリスト背景色を変更できる
        /// </summary>
        private void リストカラーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // frmM.selcolFlg chooses between the standard ColorDialog and the DspCol dialog; both
            // paths update MotoCol and MotoColnum, repaint the list and store the ARGB value in
            // tblConfg.
            if (frmM.selcolFlg)
            {  // 古いダイアログボックス
                this.colorDialog1.FullOpen = true;
                this.colorDialog1.AllowFullOpen = true;
                this.colorDialog1.SolidColorOnly = false;
                colorDialog1.Color = Color.FromArgb(MotoColnum);
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    this.MotoCol = colorDialog1.Color;
                    // Stored as an ARGB integer so that Load can rebuild the color with
                    // Color.FromArgb.
                    MotoColnum = MotoCol.ToArgb();
                    dsphistory();
                    DataRow dr = frmM.tblConfg.Rows[0];
                    dr.BeginEdit();
                    dr["amotoCol"] = MotoColnum;
                    dr.EndEdit();
                }
            }
            else
            { // 新しいダイアログボックス
                DspCol frm = new DspCol();
                frm.frmM = frmM;
                frm.selcol = MotoCol.Name;
                frm.selrgb = MotoCol;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    MotoCol = frm.selrgb;
                    MotoColnum = MotoCol.ToArgb();
                    dsphistory();
                    DataRow dr = frmM.tblConfg.Rows[0];
                    dr.BeginEdit();
                    dr["amotoCol"] = MotoColnum;
                    dr.EndEdit();
                }
            }
        }

        // XML出力
        private void xML出力ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Only .xml files are offered, and the dialog starts in the user's documents folder.
            saveFileDialog1.Filter = "XMLﾌｧｲﾙ(*.xml)|*.xml";
            saveFileDialog1.FileName = "";
            saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal); //My Documentsフォルダを指定する
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string fnw;
                fnw = saveFileDialog1.FileName;
                // Declared outside the try so that the catch can close a writer that was opened
                // before the failure.
                System.Xml.XmlTextWriter xmlr = null;
                try
                {
                    // ファイルとストリームを関連づける
                    xmlr
                        = new System.Xml.XmlTextWriter(fnw, Encoding.UTF8);
                    // インデントを付ける
                    xmlr.Formatting = System.Xml.Formatting.Indented;
                    xmlr.WriteStartDocument(true);
                    xmlr.WriteStartElement("Output");
                    // Exports dVhist in its current filter and order, one trans element per row,
                    // with the same fields as the list.
                    for (int k = 0; k < dVhist.Count; k++) // 会計帳の数だけ繰り返す
                    {
                        xmlr.WriteStartElement("trans");
                        string kDateStr, accStr, str3T, str4T;
                        kDateStr = accStr = str3T = str4T = "";

                        DataRowView myRDv = dVhist[k];

                        // Dates are written without the weekday, and amounts without thousands
                        // separators.
                        kDateStr = string.Format("{0:yy/MM/dd}", myRDv["pdate"]);

                        DataRow r3 = frmM.mstK3.Rows.Find(myRDv["kID"]); // 科目コードから科目行の取得(Find)
                        if (r3 != null)
                        {
                            accStr = r3["mname"].ToString();   // 科目名称 確定
                        }
                        else
                        {
                            accStr = "Error";
                        }
                        long kin1 = Convert.ToInt64(myRDv["kinDb"]);
                        long kin2 = Convert.ToInt64(myRDv["kinCr"]);

                        str3T = string.Format("{0:0}", kin1);

                        str4T = string.Format("{0:0}", kin2);

                        string memo1 = myRDv["mem"].ToString();   // ﾒﾓ

                        string kAite = "";
                        long wAid = Convert.ToInt64(myRDv["aID"]);
                        if (wAid < 0)
                        {
                            kAite = "なし";
                        }
                        else
                        {
                            r3 = frmM.mstA.Rows.Find(myRDv["aID"]);
                            if (r3 != null)
                            {
                                kAite = r3["mname"].ToString();   // 確定
                            }
                            else
                            {
                                kAite = "Error";
                            }
                        }
                        string kMoku = "";
                        DataRow r4 = frmM.mstK3.Rows.Find(myRDv["sID"]);
                        if (r4 != null)
                        {
                            kMoku = r4["mname"].ToString();   // 科目名称 確定
                        }
                        else
                        {
                            kMoku = "Error";
                        }
                        xmlr.WriteElementString("日付", kDateStr);
                        xmlr.WriteElementString("科目", accStr);
                        xmlr.WriteElementString("相手先", kAite);
                        xmlr.WriteElementString("金額1", str3T);
                        xmlr.WriteElementString("金額2", str4T);
                        xmlr.WriteElementString("資産負債科目", kMoku);
                        xmlr.WriteElementString("メモ", memo1);
                        xmlr.WriteEndElement();
                    }
                    // Closes the Output root; Close flushes the file to disk.
                    xmlr.WriteEndElement();
                    xmlr.Close();
                    MessageBox.Show("出力完了", "通知");
                }
                catch
                {
                    if (xmlr != null) xmlr.Close();
                    MessageBox.Show("出力失敗", "通知");
                }
            }
        }
    }
}
