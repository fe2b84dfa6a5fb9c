/*
 * Edits the ledger lines that belong to one parent entry (pID) and copies lines from a searchable
 * history. Load reads the tables held by frmM and builds dView, the lines with this pID sorted by
 * ID. dsplist and dsphistory redraw the two list views from dView and dVhist after every change.
 * The editor fields keep their state in selKid, trID, numDb and numCr: buttonNew_Click, the edit
 * menu and history clicks fill them, and buttonOK_Click or the multi-copy menu write new rows into
 * frmM.tblTr. The caller must set Ft and frmM before the form loads, because Load reads both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.OleDb;

using System.Text;

namespace PELVORIO
{
    public partial class InputDt : Form
    {
        /// <summary>
        /// Font applied to the text boxes and both list views in Load; labelA keeps its own size
        /// and style but takes this font's face.
        /// </summary>
        internal Font Ft;
        /// <summary>
        /// Main form that owns every table used here (tblTr, mstK/mstK2/mstK3, mstA, tblPswd,
        /// tblTrAL) along with colours, column widths and date range defaults.
        /// </summary>
        internal Main frmM;

        /// <summary>
        /// ID of the account picked for the editor, or -10 when none is picked yet; buttonOK_Click
        /// refuses to save while it is negative.
        /// </summary>
        long selKid = -10;
        /// <summary>
        /// ID of the tblTr row being edited, or -10, which makes the next buttonOK_Click insert a
        /// new row instead of updating one.
        /// </summary>
        long trID = -10;
        Color detMainCol, detHstCol;
        /// <summary>
        /// When false, the history is limited to rows whose aID equals this form's aID;
        /// buttonAK_Click toggles it.
        /// </summary>
        bool aiteAll;
        DateTime sDate;
        /// <summary>
        /// Context passed in by the caller: aID is the counterparty (negative means none), sID is
        /// the mstK3 account of the parent entry, and pID is the parent key that new rows are filed
        /// under.
        /// </summary>
        long aID, sID, pID;
        /// <summary>
        /// Parsed amounts behind textBoxDb and textBoxCr; the Leave handlers refresh them and the
        /// save paths read them.
        /// </summary>
        long numDb, numCr;
        /// <summary>
        /// Absolute total of the lines, as shown in labelGokei, left readable by other code in the
        /// assembly.
        /// </summary>
        internal long totalkin;

        int Imode;          //１なら履歴モード　０なら新規作成モード

        /// <summary>
        /// True while the history list is in multi-select mode; in that mode a single click no
        /// longer copies a row.
        /// </summary>
        bool pluMode;

        /// <summary>
        /// Lines of this parent entry sorted by ID ascending; row positions in listView1 equal
        /// positions in this view because dsplist fills the list in view order.
        /// </summary>
        DataView dView;
        /// <summary>
        /// History rows that match the current search, date range and counterparty filter;
        /// positions in listView2 index into this view.
        /// </summary>
        DataView dVhist;

        /// <summary>
        /// Only stores the context; the screen is filled in InputDt_Load.
        /// </summary>
        public InputDt(DateTime sdate, long aid, long sid, long pid)
        {
            InitializeComponent();
            sDate = sdate;
            aID = aid;
            sID = sid;
            pID = pid;
        }

        private void buttonSK_Click(object sender, EventArgs e)
        {
            // Ktree hands back a path through three levels (Nd, lv1, lv2, lv3), starting from the
            // current selKid with stLv 3.
            Ktree frmt = new Ktree();
            frmt.frmM = frmM;
            frmt.stID = selKid;
            frmt.stLv = 3;
            using (frmt)
            if (frmt.ShowDialog() == DialogResult.OK)
            {
                // lv1, lv2 and lv3 are used as positions in views that are filtered the same way
                // and sorted "sNum DESC,ID ASC", so the ordering must match for the chosen row to
                // resolve to the right account. sNum is raised on each insert, so accounts that
                // are used more often sort first.
                DataView dVk = new DataView(frmM.mstK, "asFlg=" + frmt.Nd.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
                DataView dVk2 = new DataView(frmM.mstK2, "pID=" + dVk[frmt.lv1]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
                DataView dVk3 = new DataView(frmM.mstK3, "pID=" + dVk2[frmt.lv2]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
                labelSK.Text = dVk3[frmt.lv3]["mname"].ToString();
                selKid = Convert.ToInt64(dVk3[frmt.lv3]["ID"]);
                // Moves focus into the debit box so the amount can be typed straight after
                // choosing.
                textBoxDb.Focus();
            }
        }

        private void InputDt_Load(object sender, EventArgs e)
        {
            this.Icon = frmM.PELVORIOIcon;

            this.BackColor = frmM.bscCol;
            detMainCol = frmM.detMainCol;
            detHstCol = frmM.detHstCol;
            // Keeps labelA's size and style and only swaps in the face of Ft; the other labels
            // then reuse this Font object.
            labelA.Font = new Font(Ft.Name, labelA.Font.Size, labelA.Font.Style);

            labelDate.Font = labelSK.Font = labelK.Font = labelGokei.Font = labelA.Font;
            textBoxCr.Font = textBoxDb.Font = textBoxMemo.Font = textBoxKey.Font = Ft;
            listView1.Font = listView2.Font = Ft;

            columnHeaderHD.Width = frmM.cDwdth;
            // History and line-list account columns are both narrowed by 10 px from the main
            // form's width.
            columnHeaderHK.Width = columnHeaderK.Width = frmM.cAwdth - 10;
            columnHeaderKinC.Width = columnHeaderKinD.Width =
            columnHeaderHKinD.Width = columnHeaderHKinC.Width = frmM.cKinwdth;
            // The memo column takes the leftover width. Example with cAwdth 90 and cKinwdth 85:
            // 440 − 90 − 170 − 25 + 10 = 165 px; the −25 + 10 matches the 10 px taken off the
            // account column.
            columnHeaderMem.Width = listView1.Width - frmM.cAwdth - 2 * frmM.cKinwdth - 25 + 10;
            columnHeaderHmem.Width = listView2.Width - frmM.cDwdth - frmM.cAwdth - 2 * frmM.cKinwdth - 25 + 10;

            // History date range starts from the main form's range, stripped of time, and
            // dsphistory filters on it inclusively.
            dateTimePicker1.Value = frmM.dateTimePicker1.Value.Date;
            dateTimePicker2.Value = frmM.dateTimePicker2.Value.Date;

            // Row 0 of tblPswd stores the persisted mode, which is written back in
            // InputDt_FormClosing.
            DataRow r = frmM.tblPswd.Rows[0];
            Imode = Convert.ToInt32(r["Imode"]);
            if (Imode == 0)
            {
                buttonImode.Text = "新規モード";
            }
            else
            {
                buttonImode.Text = "履歴モード";
            }

            labelDate.Text = String.Format("{0:yyyy/MM/dd(ddd)}", sDate);

            // A negative aID means the entry has no counterparty; any other value must exist in
            // mstA or the next line throws.
            if (aID < 0)
            {
                labelA.Text = "なし";
            }
            else
            {
                r = frmM.mstA.Rows.Find(aID);
                labelA.Text = r["mname"].ToString();
            }

            // sID must exist in mstK3; buttonOK_Click and dsplist also look it up.
            r = frmM.mstK3.Rows.Find(sID);
            labelK.Text = r["mname"].ToString();
            labelSK.Text = "";

            // Only rows whose pID matches belong to this entry; sorting by ID lets
            // dView.Find(trID) find the position of a saved row.
            dView = new DataView(frmM.tblTr, "pID=" + pID.ToString(), "ID ASC", DataViewRowState.CurrentRows);

            // dsplist needs dView, so the list must be built after it is created.
            dsplist();
            dsphistory();
        }

        /// <summary>
        /// Shared by both list views. Any header that is neither centred nor right-aligned keeps
        /// StringFormat's default near alignment, and each header text is drawn in the list font's
        /// face at 9 pt bold, inset 6 px.
        /// </summary>
        private void listView1_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            using (StringFormat stf = new StringFormat())
            {
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Center:
                        stf.Alignment = StringAlignment.Center;
                        break;
                    case HorizontalAlignment.Right:
                        stf.Alignment = StringAlignment.Far;
                        break;
                }
                e.Graphics.FillRectangle(Brushes.Honeydew, e.Bounds);
                // Draws a left separator and a bottom rule in the header cell so the owner-drawn
                // header still shows column borders.
                e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, 0, e.Bounds.X, e.Bounds.Height);
                e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, e.Bounds.Height - 1, e.Bounds.X + e.Bounds.Width, e.Bounds.Height - 1);
                Rectangle r = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 4, e.Bounds.Width - 12, 15);
                using (Font f = new Font(listView1.Font.Name, 9, FontStyle.Bold))
                {
                    e.Graphics.DrawString(e.Header.Text, f, Brushes.Teal, r, stf);
                }
            }
        }

        /// <summary>
        /// Even-indexed unselected rows (0, 2, 4, …) are filled with detMainCol and odd rows are
        /// left unfilled, which gives a striped list; selected rows get the system highlight with
        /// white text.
        /// </summary>
        private void listView1_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            StringFormat stf = new StringFormat();
            switch (e.Header.TextAlign)
            {
                case HorizontalAlignment.Center:
                    stf.Alignment = StringAlignment.Center;
                    break;
                case HorizontalAlignment.Right:
                    stf.Alignment = StringAlignment.Far;
                    break;
            }

            // The text box is inset 6 px on each side and is one font height tall; the fill box
            // stops 1 px short so the grid line stays visible.
            Rectangle r = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 1, e.Bounds.Width - 12, listView1.Font.Height);
            Rectangle r2 = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1);
            SolidBrush sb = new SolidBrush(detMainCol);

            if (e.Item.Selected == false)
            {
                int f = e.Item.Index % 2;
                if (f == 0)
                {
                    e.Graphics.FillRectangle(sb, r2);
                }
                e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.Black, r, stf);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, r2);
                e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.White, r, stf);
            }
            // Brush and format are created on every call, so they are released here.
            stf.Dispose();
            sb.Dispose();
        }

        /// <summary>
        /// Same striping and selection drawing as listView1 but with detHstCol. Text uses
        /// listView1.Font, which Load sets to the same Ft as listView2.
        /// </summary>
        private void listView2_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            StringFormat stf = new StringFormat();
            switch (e.Header.TextAlign)
            {
                case HorizontalAlignment.Center:
                    stf.Alignment = StringAlignment.Center;
                    break;
                case HorizontalAlignment.Right:
                    stf.Alignment = StringAlignment.Far;
                    break;
            }

            SolidBrush sb = new SolidBrush(detHstCol);
            Rectangle r = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 1, e.Bounds.Width - 12, listView2.Font.Height);
            Rectangle r2 = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1);

            if (e.Item.Selected == false)
            {
                int f = e.Item.Index % 2;
                if (f == 0)
                {
                    e.Graphics.FillRectangle(sb, r2);
                }
                e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.Black, r, stf);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, r2);
                e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.White, r, stf);
            }
            stf.Dispose();
            sb.Dispose();
        }

        /// <summary>
        /// Opens the editor for a new line. Amounts and memo are cleared but selKid is kept, so the
        /// last chosen account stays selected.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            textBoxCr.Enabled = true;
            textBoxDb.Enabled = true;
            textBoxMemo.Enabled = true;
            buttonOK.Enabled = true;

            textBoxDb.Text = "0";
            textBoxCr.Text = "0";
            textBoxMemo.Text = "";
            numDb = numCr = 0;

            textBoxDb.Focus();

            // Puts the mouse pointer at the centre of the account-select button, whose position is
            // in client coordinates and is turned into screen coordinates below.
            Point p = new Point(buttonSK.Left, buttonSK.Top);
            p = new Point(p.X + buttonSK.Width / 2, p.Y + buttonSK.Height / 2);

            System.Windows.Forms.Cursor.Position = this.PointToScreen(p);
            // -10 marks the next save as an insert.
            trID = -10;
        }

        /// <summary>
        /// Strips thousands separators and parses the value; anything that fails to parse becomes
        /// 0. Example: "1,234" gives 1234 and shows "1,234"; "abc" gives 0 and shows "0".
        /// buttonOK_Click saves numDb, which is updated only here.
        /// </summary>
        private void textBoxDb_Leave(object sender, EventArgs e)
        {
            try
            {
                string work = textBoxDb.Text.Replace(",", "");
                numDb = Convert.ToInt64(work);
            }
            catch
            {
                numDb = 0;
            }
            textBoxDb.Text = String.Format("{0:#,##0}", numDb);
        }

        /// <summary>
        /// Same parsing and reformatting as textBoxDb_Leave, applied to the credit amount.
        /// </summary>
        private void textBoxCr_Leave(object sender, EventArgs e)
        {
            try
            {
                string work = textBoxCr.Text.Replace(",", "");
                numCr = Convert.ToInt64(work);
            }
            catch
            {
                numCr = 0;
            }
            textBoxCr.Text = String.Format("{0:#,##0}", numCr);
        }

        /// <summary>
        /// Saves the editor. Both the chosen account and the entry's own account (sID) are expanded
        /// into their parent chain: the mstK3 row gives the mstK2 parent, and that row gives the
        /// next pID and asFlg. These copies are stored on the tblTr row next to the amounts.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (selKid < 0)
            {
                MessageBox.Show("科目が選択されていません");
                return;
            }
            //選択科目の科目階層の取得
            DataRow dr = frmM.mstK3.Rows.Find(selKid);
            long kpID = Convert.ToInt64(dr["pID"]);
            dr = frmM.mstK2.Rows.Find(kpID);
            long kppID = Convert.ToInt64(dr["pID"]);
            // kpppID takes the mstK2 row's asFlg, not a third pID lookup.
            long kpppID = Convert.ToInt64(dr["asFlg"]);

            //日常入力の科目階層の取得
            dr = frmM.mstK3.Rows.Find(sID);
            long spID = Convert.ToInt64(dr["pID"]);
            dr = frmM.mstK2.Rows.Find(spID);
            long sppID = Convert.ToInt64(dr["pID"]);
            long spppID = Convert.ToInt64(dr["asFlg"]);

            // Insert path: the new ID is the largest current ID plus one, or 1 for an empty table.
            // Example: IDs 3, 7 and 5 give 8.
            if (trID < 0)
            {
                //データベースに新規行を挿入
                DataView dv = new DataView(frmM.tblTr, "", "ID DESC", DataViewRowState.CurrentRows);
                if (dv.Count == 0)
                {
                    trID = 1;
                }
                else
                {
                    trID = Convert.ToInt64(dv[0]["ID"]) + 1;
                }

                DataRow r = frmM.tblTr.NewRow();
                r["ID"] = trID;

                r["kinDb"] = numDb;
                r["kinCr"] = numCr;
                r["mem"] = textBoxMemo.Text;
                r["pID"] = pID;
                r["kID"] = selKid;
                r["pdate"] = sDate;
                r["sID"] = sID;
                r["aID"] = aID;
                r["kpID"] = kpID;
                r["kppID"] = kppID;
                r["kpppID"] = kpppID;
                r["spID"] = spID;
                r["sppID"] = sppID;
                r["spppID"] = spppID;
                frmM.tblTr.Rows.Add(r);

                //科目選択数を設定する。個別科目はそれを含む上位階層がすべて＋１
                DataRow dtr = frmM.mstK3.Rows.Find(selKid);
                dtr.BeginEdit();
                dtr["sNum"] = Convert.ToInt64(dtr["sNum"]) + 1;
                dtr.EndEdit();

                long pKID = Convert.ToInt64(dtr["pID"]);
                dtr = frmM.mstK2.Rows.Find(pKID);
                dtr.BeginEdit();
                dtr["sNum"] = Convert.ToInt64(dtr["sNum"]) + 1;
                dtr.EndEdit();

                pKID = Convert.ToInt64(dtr["pID"]);
                dtr = frmM.mstK.Rows.Find(pKID);
                dtr.BeginEdit();
                dtr["sNum"] = Convert.ToInt64(dtr["sNum"]) + 1;
                dtr.EndEdit();
            }
            else
            {
                // Update path: trID came from the edit menu and must still exist in tblTr.
                DataRow r = frmM.tblTr.Rows.Find(trID);
                r.BeginEdit();
                r["kinDb"] = numDb;
                r["kinCr"] = numCr;
                r["mem"] = textBoxMemo.Text;
                r["pID"] = pID;
                r["kID"] = selKid;
                r["pdate"] = sDate;
                r["sID"] = sID;
                r["aID"] = aID;
                r["kpID"] = kpID;
                r["kppID"] = kppID;
                r["kpppID"] = kpppID;
                r["spID"] = spID;
                r["sppID"] = sppID;
                r["spppID"] = spppID;
                r.EndEdit();
            }

            // Resets and locks the editor so another save needs New, Edit or a history click
            // first.
            textBoxDb.Text = "0";
            textBoxCr.Text = "0";
            textBoxMemo.Text = "";
            numDb = numCr = 0;

            textBoxCr.Enabled = false;
            textBoxDb.Enabled = false;
            textBoxMemo.Enabled = false;
            buttonOK.Enabled = false;

            dsplist();
            dsphistory();

            // Selects the saved line in the rebuilt list. This works because dsplist fills
            // listView1 in dView's ID order.
            int i = dView.Find(trID);
            listView1.SelectedIndices.Add(i);
            listView1.EnsureVisible(i);

            // Where focus goes afterwards depends on the mode: in mode 0 it goes to New for the
            // next entry, otherwise to the search box with the caret at the end.
            if (Imode == 0)
            {
                buttonNew.Focus();
                Point p = new Point(buttonNew.Left, buttonNew.Top);
                p = new Point(p.X + buttonNew.Width / 2, p.Y + buttonNew.Height / 2);
                System.Windows.Forms.Cursor.Position = this.PointToScreen(p);
            }
            else
            {
                textBoxKey.Focus();
                textBoxKey.SelectionStart = textBoxKey.TextLength;
            }
        }

        /// <summary>
        /// Rebuilds listView1 from dView. An account missing from mstK3 shows as "Error" and the
        /// row is still listed.
        /// </summary>
        private void dsplist()
        {
            listView1.Items.Clear();

            string[] stw = new string[4];

            long total = 0;
            for (int i = 0; i < dView.Count; i++)
            {
                DataRowView r = dView[i];
                DataRow dr = frmM.mstK3.Rows.Find(r["kID"]);
                string k;
                string Db, Cr;
                long lDb, lCr;
                if (dr != null)
                {
                    k = dr["mname"].ToString();
                }
                else
                {
                    k = "Error";
                }
                lDb = Convert.ToInt64(r["kinDb"]);
                lCr = Convert.ToInt64(r["kinCr"]);
                Db = String.Format("{0:#,##0}", lDb);
                Cr = String.Format("{0:#,##0}", lCr);
                // Running total of debit minus credit over all lines.
                total = total + lDb - lCr;

                string sMem = r["mem"].ToString();
                stw[0] = k;
                stw[1] = Db;
                stw[2] = Cr;
                stw[3] = sMem;
                ListViewItem lvi = new ListViewItem(stw);
                listView1.Items.Add(lvi);
            }
            DataRow dr1 = frmM.mstK3.Rows.Find(sID);
            int asFlg = Convert.ToInt32(dr1["asFlg"]);
            string Nc = " 増加";
            // The sign is read through the asFlg of the entry's account. For asFlg ≤ 3 a positive
            // total reads 増加 and a negative one 減少; above 3 this is reversed, with zero reading
            // 減少. Example: debit 1000 and credit 300 give 700, shown "\700 増加" when asFlg is 2 and
            // "\700 減少" when it is 5.
            if (asFlg <= 3)
            {
                if (total < 0)
                {
                    Nc = " 減少";
                    total = -total;
                }
            }
            else
            {
                if (total < 0)
                {
                    Nc = " 増加";
                    total = -total;
                }
                else
                {
                    Nc = " 減少";
                }
            }

            labelGokei.Text = labelK.Text + String.Format(" \\{0:#,##0}", total) + Nc;
            totalkin = total;
        }

        /// <summary>
        /// Makes a search word literal inside a DataView LIKE pattern: the wildcards * and % and
        /// the bracket characters are each wrapped in brackets, and a single quote is doubled so it
        /// cannot end the string literal. Example: "50%" becomes "50[%]".
        /// </summary>
        private static string EscapeLike(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds a RowFilter for tblTr from the search words, the date range and, in limited mode,
        /// the counterparty, then fills listView2 with the newest rows first.
        /// </summary>
        private void dsphistory()
        {
            listView2.Items.Clear();

            string conststr = "";
            string sortstr = "pdate DESC,ID DESC";
            if (!string.IsNullOrEmpty(textBoxKey.Text.Trim()))
            {
                // Words are split on ASCII and full-width spaces with empty entries dropped; only
                // the first three words go into the filter. Example: "電気 代" with AND gives "((mem
                // like '*電気*') AND (mem like '*代*'))".
                string[] key = textBoxKey.Text.Split(new char[] { ' ', '　' }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < key.Length; j++)
                {
                    key[j] = EscapeLike(key[j]);
                }
                int kNum = key.GetLength(0);
                string aond;
                if (radioButtonAnd.Checked == true)
                {
                    aond = "AND";
                }
                else
                {
                    aond = "OR";
                }
                if (kNum == 1)
                {
                    conststr = "(mem like '*" + key[0] + "*')";
                }
                else if (kNum == 2)
                {
                    conststr = "((mem like '*" + key[0] + "*') " + aond + " (mem like '*" + key[1] + "*'))";
                }
                else
                {
                    conststr = "((mem like '*" + key[0] + "*') " + aond + " (mem like '*" + key[1] + "*') " + aond + " (mem like '*" + key[2] + "*'))";
                }
                if (!string.IsNullOrEmpty(conststr))
                {
                    conststr += " AND ";
                }
            }
            // Both ends of the date range are inclusive and take the date part only.
            conststr += "(pdate>=#" + dateTimePicker1.Value.Date.ToString() + "#) AND (pdate<=#" + dateTimePicker2.Value.Date.ToString() + "#)";

            if (aiteAll == false)
            {
                conststr += " AND (aID=" + aID.ToString() + ")";
            }

            dVhist = new DataView(frmM.tblTr, conststr, sortstr, DataViewRowState.CurrentRows);
            string[] stw = new string[5];
            for (int i = 0; i < dVhist.Count; i++)
            {
                DataRowView r = dVhist[i];
                string d = String.Format("{0:yy/MM/dd(ddd)}", r["pdate"]);
                string k;
                string Db, Cr;
                string mem;
                long lDb, lCr;
                // When a row's kID is this entry's own account, the row is shown from the other
                // side: the name comes from its sID and the debit and credit amounts are swapped.
                // listView2_Click and the multi-copy menu apply the same swap.
                if (Convert.ToInt64(r["kID"]) == sID)
                {
                    DataRow dr = frmM.mstK3.Rows.Find(r["sID"]);
                    if (dr != null)
                    {
                        k = dr["mname"].ToString();
                    }
                    else
                    {
                        k = "Error";
                    }
                    lCr = Convert.ToInt64(r["kinDb"]);
                    lDb = Convert.ToInt64(r["kinCr"]);

                }
                else
                {
                    DataRow dr = frmM.mstK3.Rows.Find(r["kID"]);
                    if (dr != null)
                    {
                        k = dr["mname"].ToString();
                    }
                    else
                    {
                        k = "Error";
                    }
                    lDb = Convert.ToInt64(r["kinDb"]);
                    lCr = Convert.ToInt64(r["kinCr"]);
                }

                Db = String.Format("{0:#,##0}", lDb);
                Cr = String.Format("{0:#,##0}", lCr);

                mem = r["mem"].ToString();

                stw[0] = d;
                stw[1] = k;
                stw[2] = Db;
                stw[3] = Cr;
                stw[4] = mem;
                ListViewItem lvi = new ListViewItem(stw);
                listView2.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Loads the first selected line into the editor and sets trID, so the next save updates
        /// that row. The row's kID must exist in mstK3.
        /// </summary>
        private void 編集ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection coll = listView1.SelectedIndices;
            if (coll.Count <= 0)
            {
                return;
            }
            int index = coll[0];

            textBoxCr.Enabled = true;
            textBoxDb.Enabled = true;
            textBoxMemo.Enabled = true;
            buttonOK.Enabled = true;

            DataRowView r = dView[index];
            trID = Convert.ToInt64(r["ID"]);
            DataRow dr = frmM.mstK3.Rows.Find(r["kID"]);
            selKid = Convert.ToInt64(dr["ID"]);
            labelSK.Text = dr["mname"].ToString();

            numDb = Convert.ToInt64(r["kinDb"]);
            numCr = Convert.ToInt64(r["kinCr"]);

            textBoxDb.Text = String.Format("{0:#,##0}", numDb);
            textBoxCr.Text = String.Format("{0:#,##0}", numCr);
            textBoxMemo.Text = r["mem"].ToString();

            buttonSK.Focus();
        }

        /// <summary>
        /// Stores the current mode in tblPswd so the next Load starts in it. DialogResult is set to
        /// OK whichever way the form is closed.
        /// </summary>
        private void InputDt_FormClosing(object sender, FormClosingEventArgs e)
        {
            DataRow r = frmM.tblPswd.Rows[0];
            r.BeginEdit();
            r["Imode"] = Imode;
            r.EndEdit();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Copies the clicked history row into the editor as a new line: buttonNew_Click enables
        /// and clears the fields, and trID stays -10. Dates, parent and counterparty come from this
        /// form, not from the row.
        /// </summary>
        private void listView2_Click(object sender, EventArgs e)
        {
            if (pluMode == false)
            {
                ListView.SelectedIndexCollection coll = listView2.SelectedIndices;
                if (coll.Count <= 0)
                {
                    return;
                }

                int index = coll[0];

                // Called before reading the row because it clears the fields and amounts that are
                // filled in below.
                buttonNew_Click(sender, e);
                DataRowView r = dVhist[index];
                trID = -10;
                DataRow dr;
                if (Convert.ToInt64(r["kID"]) == sID)
                {
                    dr = frmM.mstK3.Rows.Find(r["sID"]);
                    selKid = Convert.ToInt64(dr["ID"]);
                    labelSK.Text = dr["mname"].ToString();

                    numCr = Convert.ToInt64(r["kinDb"]);
                    numDb = Convert.ToInt64(r["kinCr"]);
                }
                else
                {
                    dr = frmM.mstK3.Rows.Find(r["kID"]);
                    selKid = Convert.ToInt64(dr["ID"]);
                    labelSK.Text = dr["mname"].ToString();

                    numDb = Convert.ToInt64(r["kinDb"]);
                    numCr = Convert.ToInt64(r["kinCr"]);
                }

                textBoxDb.Text = String.Format("{0:#,##0}", numDb);
                textBoxCr.Text = String.Format("{0:#,##0}", numCr);
                textBoxMemo.Text = r["mem"].ToString();

                textBoxMemo.Focus();
                textBoxMemo.SelectionStart = textBoxMemo.TextLength;
                Point p = new Point(buttonOK.Left, buttonOK.Top);
                p = new Point(p.X + buttonOK.Width / 2, p.Y + buttonOK.Height / 2);
                System.Windows.Forms.Cursor.Position = this.PointToScreen(p);
                // Clearing the search text fires TextChanged, which runs dsphistory and replaces
                // dVhist. All reads from r therefore have to be done before this line.
                textBoxKey.Text = "";
                buttonOK.Focus();
            }
        }

        /// <summary>
        /// Deletes the selected lines after confirmation.
        /// </summary>
        private void 削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection coll = listView1.SelectedIndices;
            if (coll.Count == 0)
            {
                return;
            }

            DialogResult result =
                MessageBox.Show(coll.Count.ToString() + " 件削除します。よろしいですか？",
                "確認",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            //何が選択されたか調べる
            if (result == DialogResult.No)
            {
                return;
            }

            int idx;
            long cid;
            DataRow r;
            //後ろから消していく
            for (int i = 0, comCou = coll.Count; i < comCou; i++)
            {
                // Deleted rows leave dView, which shifts every later position. Working from the
                // end of the selection keeps the positions still to be used valid.
                idx = coll[comCou - 1 - i];
                cid = Convert.ToInt64(dView[idx]["ID"]);
                r = frmM.tblTr.Rows.Find(cid);
                r.BeginEdit();
                r.Delete();
                r.EndEdit();
            }

            dsplist();
            dsphistory();
        }

        /// <summary>
        /// Shows the debit-minus-credit sum of the selection in the status bar, with △ and the
        /// absolute value when it is negative. Example: lines of +500 and −800 show "△\300". For a
        /// single selection the memo is appended.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection coll = listView1.SelectedIndices;
            if (coll.Count == 0)
            {
                return;
            }
            //一つだけ表示場合はメモも表示
            int count = coll.Count;
            long tkin = 0;
            for (int i = 0; i < count; i++)
            {
                DataRowView r = dView[coll[i]];
                long Db = Convert.ToInt64(r["kinDb"]);
                long Cr = Convert.ToInt64(r["kinCr"]);
                tkin = tkin + Db - Cr;
            }
            if (tkin >= 0)
            {
                toolStripStatusLabel1.Text = String.Format("選択合計： \\{0:#,##0}", tkin);
            }
            else
            {
                toolStripStatusLabel1.Text = String.Format("選択合計： △\\{0:#,##0}", -tkin);
            }
            if (count == 1)
            {
                toolStripStatusLabel1.Text += "   " + dView[coll[0]]["mem"].ToString();
            }
        }
        /// <summary>
        /// Runs once the form is visible, so the pointer move lands on the drawn button; mode 0
        /// aims at New, any other mode at the search box.
        /// </summary>
        private void InputDt_Shown(object sender, EventArgs e)
        {
            if (Imode == 0)
            {
                buttonNew.Focus();
                Point p = new Point(buttonNew.Left, buttonNew.Top);
                p = new Point(p.X + buttonNew.Width / 2, p.Y + buttonNew.Height / 2);
                System.Windows.Forms.Cursor.Position = this.PointToScreen(p);
            }
            else
            {
                textBoxKey.Focus();
            }
        }

        /// <summary>
        /// Enter (character 13) in the history list acts like a click and copies the selected row.
        /// </summary>
        private void listView2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                listView2_Click(sender, e);
            }
        }

        /// <summary>
        /// Flips Imode between 0 and 1 by incrementing it modulo 2.
        /// </summary>
        private void buttonImode_Click(object sender, EventArgs e)
        {
            Imode++;
            Imode = Imode % 2;
            if (Imode == 0)
            {
                buttonImode.Text = "新規モード";

                buttonNew.Focus();
                Point p = new Point(buttonNew.Left, buttonNew.Top);
                p = new Point(p.X + buttonNew.Width / 2, p.Y + buttonNew.Height / 2);
                System.Windows.Forms.Cursor.Position = this.PointToScreen(p);
            }
            else
            {
                buttonImode.Text = "履歴モード";
                textBoxKey.Focus();
            }
        }

        /// <summary>
        /// Multi-select mode turns on multi-selection in listView2 and attaches the context menu
        /// that copies the whole selection; normal mode removes both.
        /// </summary>
        private void buttonPlu_Click(object sender, EventArgs e)
        {
            pluMode = !pluMode;
            if (pluMode == true)
            {
                listView2.ContextMenuStrip = contextMenuStrip1;
                listView2.MultiSelect = true;
                buttonPlu.Text = "複数選択モード";
            }
            else
            {
                listView2.ContextMenuStrip = null;
                listView2.MultiSelect = false;
                buttonPlu.Text = "通常選択モード";
            }
        }

        /// <summary>
        /// Copies every selected history row as a new line of this entry, with the same side swap
        /// as the history display.
        /// </summary>
        private void 複数選択ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection coll = listView2.SelectedIndices;
            if (coll.Count <= 0)
            {
                return;
            }
            // IDs are collected before any insert because each new row may match dVhist's filter
            // and shift the positions in coll.
            List<long> iList = new List<long>();
            for (int i = 0; i < coll.Count; i++)
            {
                iList.Add(Convert.ToInt64(dVhist[coll[coll.Count - i - 1]]["ID"]));
            }

            for (int i = 0; i < iList.Count; i++)
            {
                DataRow r = frmM.tblTr.Rows.Find(iList[i]);
                DataRow dr;
                if (Convert.ToInt64(r["kID"]) == sID)
                {
                    dr = frmM.mstK3.Rows.Find(r["sID"]);
                    selKid = Convert.ToInt64(dr["ID"]);
                    labelSK.Text = dr["mname"].ToString();

                    numCr = Convert.ToInt64(r["kinDb"]);
                    numDb = Convert.ToInt64(r["kinCr"]);
                }
                else
                {
                    dr = frmM.mstK3.Rows.Find(r["kID"]);
                    selKid = Convert.ToInt64(dr["ID"]);
                    labelSK.Text = dr["mname"].ToString();

                    numDb = Convert.ToInt64(r["kinDb"]);
                    numCr = Convert.ToInt64(r["kinCr"]);
                }

                //選択科目の科目階層の取得
                dr = frmM.mstK3.Rows.Find(selKid);
                long kpID = Convert.ToInt64(dr["pID"]);
                dr = frmM.mstK2.Rows.Find(kpID);
                long kppID = Convert.ToInt64(dr["pID"]);
                long kpppID = Convert.ToInt64(dr["asFlg"]);

                //日常入力の科目階層の取得
                dr = frmM.mstK3.Rows.Find(sID);
                long spID = Convert.ToInt64(dr["pID"]);
                dr = frmM.mstK2.Rows.Find(spID);
                long sppID = Convert.ToInt64(dr["pID"]);
                long spppID = Convert.ToInt64(dr["asFlg"]);

                //データベースに新規行を挿入
                DataView dv = new DataView(frmM.tblTr, "", "ID DESC", DataViewRowState.CurrentRows);
                if (dv.Count == 0)
                {
                    trID = 1;
                }
                else
                {
                    trID = Convert.ToInt64(dv[0]["ID"]) + 1;
                }

                //前のをコピー
                DataRow r2 = frmM.tblTr.NewRow();
                r2["ID"] = trID;

                r2["kinDb"] = numDb;
                r2["kinCr"] = numCr;
                // The memo comes from the source row, while date, parent, counterparty and sID
                // come from this form.
                r2["mem"] = r["mem"];
                r2["pID"] = pID;
                r2["kID"] = selKid;
                r2["pdate"] = sDate;
                r2["sID"] = sID;
                r2["aID"] = aID;
                r2["kpID"] = kpID;
                r2["kppID"] = kppID;
                r2["kpppID"] = kpppID;
                r2["spID"] = spID;
                r2["sppID"] = sppID;
                r2["spppID"] = spppID;
                frmM.tblTr.Rows.Add(r2);

                //科目選択数を設定する。個別科目はそれを含む上位階層がすべて＋１
                DataRow dr1 = frmM.mstK3.Rows.Find(selKid);
                dr1.BeginEdit();
                dr1["sNum"] = Convert.ToInt64(dr1["sNum"]) + 1;
                dr1.EndEdit();

                long pKID = Convert.ToInt64(dr1["pID"]);
                dr1 = frmM.mstK2.Rows.Find(pKID);
                dr1.BeginEdit();
                dr1["sNum"] = Convert.ToInt64(dr1["sNum"]) + 1;
                dr1.EndEdit();

                pKID = Convert.ToInt64(dr1["pID"]);
                dr1 = frmM.mstK.Rows.Find(pKID);
                dr1.BeginEdit();
                dr1["sNum"] = Convert.ToInt64(dr1["sNum"]) + 1;
                dr1.EndEdit();
            }

            textBoxDb.Text = "0";
            textBoxCr.Text = "0";
            textBoxMemo.Text = "";
            numDb = numCr = 0;

            textBoxCr.Enabled = false;
            textBoxDb.Enabled = false;
            textBoxMemo.Enabled = false;
            buttonOK.Enabled = false;

            dsplist();
            dsphistory();

            // Selects the last copied line, found by ID in dView in the same way as after a single
            // save.
            int i1 = dView.Find(trID);
            listView1.SelectedIndices.Add(i1);
            listView1.EnsureVisible(i1);

            if (Imode == 0)
            {
                buttonNew.Focus();
                Point p = new Point(buttonNew.Left, buttonNew.Top);
                p = new Point(p.X + buttonNew.Width / 2, p.Y + buttonNew.Height / 2);
                System.Windows.Forms.Cursor.Position = this.PointToScreen(p);
            }
            else
            {
                textBoxKey.Focus();
                textBoxKey.SelectionStart = textBoxKey.TextLength;
            }
        }

        /// <summary>
        /// Switches the history between all counterparties and this entry's counterparty, then
        /// refreshes it.
        /// </summary>
        private void buttonAK_Click(object sender, EventArgs e)
        {
            aiteAll = !aiteAll;
            if (aiteAll == true)
            {
                buttonAK.Text = "全選択モード";
            }
            else
            {
                buttonAK.Text = "限定モード";
            }

            dsphistory();
        }

        /// <summary>
        /// Also bound to textBoxKey.TextChanged, so the history filters as the user types.
        /// </summary>
        private void buttonSch_Click(object sender, EventArgs e)
        {
            dsphistory();
        }

        /// <summary>
        /// Opens InputAL for the first selected line. It edits the linked tblTrAL row when the
        /// line's ALid converts and exists there, and creates a new one otherwise.
        /// </summary>
        private void 資産日記リストに登録ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection coll = listView1.SelectedIndices;
            if (coll.Count <= 0)
            {
                return;
            }
            int index = coll[0];

            DataRowView r = dView[index];

            //新規か編集かを判別
            long ALid = -10;
            int mode = 1;
            try
            {
                // A conversion failure, such as a DBNull ALid, falls into the catch and means no
                // link exists yet.
                ALid = Convert.ToInt64(r["ALid"]);
                mode = 2;
            }
            catch
            {
                ALid = -10;
                mode = 1;
            }
            DataRow dr = frmM.tblTrAL.Rows.Find(ALid);
            if (dr == null)
            {
                ALid = -10;
                mode = 1;
            }

            //それを表示
            InputAL frmi = new InputAL(mode, ALid);
            frmi.Ft = listView1.Font;
            frmi.frmMain = frmM;
            // For a new link the form is pre-filled from the line: memo, the absolute difference
            // of the amounts and the line date. Example: debit 0 and credit 1200 give Kin 1200.
            if (mode == 1)
            {
                frmi.textBoxName.Text = r["mem"].ToString();
                frmi.Kin = Math.Abs(Convert.ToInt64(r["kinDb"]) - Convert.ToInt64(r["kinCr"]));
                frmi.dateTimePicker1.Value = Convert.ToDateTime(r["pdate"]);
            }
            using (frmi)
            if (frmi.ShowDialog() == DialogResult.OK)
            {
                //データベースへ登録
                r.BeginEdit();
                // Whatever ID InputAL reports back is stored on the line as its link.
                r["ALid"] = frmi.trID;
                r.EndEdit();
            }
        }

        /// <summary>
        /// Decides on mouse down whether the count-entry menu item is enabled for the row under the
        /// pointer. The kID side needs ppmFlg on kID's account and credit above debit; the sID side
        /// needs ppmFlg on sID's account and debit above credit. Example: kID side with credit 3000
        /// and debit 0 gives 3000 &gt; 0, so the item is enabled.
        /// </summary>
        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewItem lviSelect = listView1.GetItemAt(e.X, e.Y);
            int res = listView1.Items.IndexOf(lviSelect);
            if (res >= 0)
            {
                DataRowView rr = dView[res];
                if (Convert.ToInt64(rr["kppID"])==frmM.MAeID)
                {
                    //前払費用なら
                    DataRow r1 = frmM.mstK3.Rows.Find(rr["kID"]);
                    if (Convert.ToBoolean(r1["ppmFlg"]) == true)
                    {
                        long gkin=Convert.ToInt64(rr["kinCr"])-Convert.ToInt64(rr["kinDb"]);
                        if (gkin > 0)
                        {
                            入庫数入力前払個別管理用ToolStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            入庫数入力前払個別管理用ToolStripMenuItem.Enabled = false;
                        }
                    }
                    else
                    {
                        入庫数入力前払個別管理用ToolStripMenuItem.Enabled = false;
                    }
                }
                else if (Convert.ToInt64(rr["sppID"]) == frmM.MAeID)
                {
                    //前払費用なら
                    DataRow r1 = frmM.mstK3.Rows.Find(rr["sID"]);
                    if (Convert.ToBoolean(r1["ppmFlg"]) == true)
                    {
                        long gkin = Convert.ToInt64(rr["kinCr"]) - Convert.ToInt64(rr["kinDb"]);
                        if (gkin < 0)
                        {
                            入庫数入力前払個別管理用ToolStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            入庫数入力前払個別管理用ToolStripMenuItem.Enabled = false;
                        }
                    }
                    else
                    {
                        入庫数入力前払個別管理用ToolStripMenuItem.Enabled = false;
                    }
                }
                else
                {
                    入庫数入力前払個別管理用ToolStripMenuItem.Enabled = false;
                }
            }
            else
            {
                入庫数入力前払個別管理用ToolStripMenuItem.Enabled = false;
            }

            return;
        }

        /// <summary>
        /// Opens ppmInput for the first selected line, choosing the account through kppID or sppID
        /// in the same order as listView1_MouseDown but without its amount check. Accounts with
        /// ppmFlg off are refused with a message.
        /// </summary>
        private void 入庫数入力前払個別管理用ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection coll = listView1.SelectedIndices;
            if (coll.Count == 0)
            {
                return;
            }
            int index = coll[0];
            DataRowView rr = dView[index];
            DataRow r1;
            //前払費用なら
            if (Convert.ToInt64(rr["kppID"]) == frmM.MAeID)
            {
                r1 = frmM.mstK3.Rows.Find(rr["kID"]);
            }
            else if(Convert.ToInt64(rr["sppID"]) == frmM.MAeID)
            {
                r1 = frmM.mstK3.Rows.Find(rr["sID"]);
            }
            else
            {
                return;
            }
            if (Convert.ToBoolean(r1["ppmFlg"]) == false)
            {
                MessageBox.Show("初期設定をしてください");
                return;
            }
            ppmInput frmp = new ppmInput();
            frmp.Text = "入庫数入力";
            frmp.labelPPM.Text = "入庫個数：";
            frmp.labelDate.Text = "日付：" + String.Format("{0:yyyy/MM/dd(ddd)}", sDate);
            frmp.textBox1.Text = r1["ppmMem"].ToString();
            frmp.textBox1.ReadOnly = true;
            frmp.textBox1.BackColor = this.BackColor;
            // If ppmID does not convert, or names no mstK3 row, an exception is thrown; it is
            // caught to show the setup message and stop.
            try
            {
                //科目のID
                frmp.selKid = Convert.ToInt64(r1["ppmID"]);

                //科目名
                DataRow dr = frmM.mstK3.Rows.Find(r1["ppmID"]);
                frmp.labelHKamoku.Text = dr["mname"].ToString();

                //費用化時科目変更ボタンを無効に
                frmp.buttonSK.Enabled = false;
            }
            catch
            {
                MessageBox.Show("費用化時科目が設定されていません。初期設定をしてください。");
                return;
            }
            try
            {
                // A missing or non-numeric ppmNum starts the count at 1.
                frmp.numericUpDown2.Value = Convert.ToDecimal(rr["ppmNum"]);
            }
            catch
            {
                frmp.numericUpDown2.Value = 1;
            }

            frmp.Ft = this.Ft;
            frmp.frmM = frmM;
            frmp.buttonSK.Enabled = false;
            frmp.checkBox1.Checked = Convert.ToBoolean(r1["ppmFlg"]);
            frmp.checkBox1.Enabled = false;
            using (frmp)
            if (frmp.ShowDialog() == DialogResult.OK)
            {
                // The entered count is written onto the tblTr row behind the line.
                rr.BeginEdit();
                rr["ppmNum"] = Convert.ToInt64(frmp.numericUpDown2.Value);
                rr.EndEdit();
                MessageBox.Show("設定完了");
            }
        }

        /// <summary>
        /// textBoxKey has TabStop off. On Tab this selects the first history row and makes it the
        /// focused item, so an Enter in the list copies it through listView2_KeyPress.
        /// </summary>
        private void textBoxKey_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            //Tab入力のイベントを捕獲し、リスト内にフォーカスを当てる
            if (e.KeyCode == Keys.Tab && listView2.Items.Count > 0)
            {
                listView2.SelectedIndices.Add(0);
                listView2.Items[0].Focused = true;
            }
        }

    }
}
