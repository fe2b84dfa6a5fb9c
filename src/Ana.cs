/*
 * A modal WinForms window that compares, for each account at the level in selLevel/selKid, the net
 * debit-minus-credit total of frmM.tblTr transactions in a chosen period against a comparison
 * period: the previous month, the previous year, or the same month a year earlier. Load reads the
 * period settings from frmM.tblPswd, preselects a month and year, and calls dspList. dspList
 * rebuilds dTblHst and the sorted view dVloss, and the list view, XML export, printing and
 * drill-down all read from that view. After dspList, df/dt hold the current period so a
 * double-click can open Mototyo on the same range. Printing is paged through the shared pos cursor
 * and running totals, which BeginPrint resets before each run.
 */
namespace PELVORIO {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Drawing.Printing;
    using System.Xml;

    /// <summary>
    /// 費用分析クラス
    /// </summary>
    public class Ana : System.Windows.Forms.Form {

        private System.Windows.Forms.Label labelT2;
        private System.Windows.Forms.ListView listView2;
        /// <summary>
        /// Column 0 holds the account name and columns 1 to 3 hold the current amount, the
        /// comparison amount and the difference; their header text changes with the comparison mode
        /// and is also used as XML element names on export.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeader0;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label labelT3;
        private System.Windows.Forms.ComboBox comboBoxMth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Button button1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem ファイルToolStripMenuItem;
        private ToolStripMenuItem xML出力ToolStripMenuItem;
        private ToolStripMenuItem 印刷ToolStripMenuItem;
        private ToolStripMenuItem 印刷プレビューToolStripMenuItem;
        private SaveFileDialog saveFileDialog1;
        private PrintDocument printDocument1;
        private PrintPreviewDialog printPreviewDialog1;
        private PrintDialog printDialog1;
        private Label label4;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private Label labelT1;

        int selLevel;     // 元帳のIDレベル（0=勘定科目、1=補助科目、2=枝番）
        long selKid;      // 元帳の対象ID
        string strKamoku; // 印刷ボタン用科目名保持
        /// <summary>
        /// Index into dVloss of the next row to print; it is kept across PrintPage calls so each
        /// page resumes where the previous one stopped, and BeginPrint resets it to 0.
        /// </summary>
        int pos;
        long prntIncome;     // 印刷集計
        long prntIncom2;     // 印刷集計
        long prntIdiff;       // 印刷集計

        /// <summary>
        /// When this is 1, dspList negates both period sums before storing them.
        /// </summary>
        int asFlg = 1;      // 収益＝０、費用＝１
        int getu;           // 決算月
        int nichi;          // 集計日
        int getuFlg;        // 決算月と集計日の状態(0=決算月より大、1=決算月より小)
        int nenFlg;         // 年集計開始月前(0=同年、1=前年)

        /// <summary>
        /// Owning main form; it must be set before the form is shown, because Load and dspList read
        /// its icon, colours, column width, settings row, master tables and transaction table.
        /// </summary>
        internal Main frmM;
        /// <summary>
        /// Font for the list rows; the printout also takes its name, at 11 pt.
        /// </summary>
        internal Font Ft;

        private DataSet hstDataSet;
        private DataTable dTblHst;    //収益費用表
        private DataTable dTblHst2;   //収益費用表
        /// <summary>
        /// Reused for each account's transaction filter inside dspList, so afterwards it holds only
        /// the last query.
        /// </summary>
        private DataView dView;
        /// <summary>
        /// dTblHst sorted by difference, largest first; list view row indexes equal this view's
        /// indexes, which the double-click, export and print handlers rely on.
        /// </summary>
        private DataView dVloss;  // 表示用

        /// <summary>
        /// After dspList these hold the current period, not the comparison period, and the
        /// double-click handler passes them to Mototyo.
        /// </summary>
        DateTime df;  // 開始
        DateTime dt;  // 終了

        List<int> listSyu;
        List<int> listHi;
        private System.ComponentModel.IContainer components;
        private Button buttonSK;
        private ComboBox comboBoxCpr;

        long denno;       // 分析をポップアップさせてから戻り値で取得した伝票番号
        long totalkin;    // 〃        合計金額
        internal long denNo {
            get { return denno; }
            set { denno = value; }
        }
        internal long totalKin {
            get { return totalkin; }
            set { totalkin = value; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Ana() {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void detail_Load(object sender, System.EventArgs e) {

            // 親の情報引き継ぎ
            this.Icon = frmM.PELVORIOIcon;
            this.BackColor = frmM.bscCol;
            listView2.Font = Ft;
            columnHeader1.Width =
            columnHeader2.Width =
            columnHeader3.Width = frmM.cKinwdth;
            // The name column takes what is left after three amount columns of frmM.cKinwdth each,
            // minus 25 px; for example, a 493 px list with 105 px columns leaves 493 - 315 - 25 =
            // 153 px.
            columnHeader0.Width = listView2.Width - (frmM.cKinwdth * 3) - 25;
            // Only row 0 of the settings table is read; getu is the month a yearly period starts
            // from in dspList, nichi is the day a monthly period starts, and nenFlg and getuFlg
            // shift the year and month.
            getu = Convert.ToInt32(frmM.tblPswd.Rows[0]["getu"]);
            nichi = Convert.ToInt32(frmM.tblPswd.Rows[0]["nichi"]);
            nenFlg = Convert.ToInt32(frmM.tblPswd.Rows[0]["nenFlg"]);
            getuFlg = Convert.ToInt32(frmM.tblPswd.Rows[0]["getuFlg"]);

            // データセット生成・・・・・・・・・・・・・・・・・・・・・・・・
            hstDataSet = new DataSet("HstDataset");
            // Hst gets one row per account with a non-zero total in either period; ID is the
            // primary key, so an account can appear only once.
            dTblHst = hstDataSet.Tables.Add("Hst");
            dTblHst.Columns.Add("ID", System.Type.GetType("System.Int64"));
            dTblHst.Columns.Add("trnsType", System.Type.GetType("System.Int32"));
            dTblHst.Columns.Add("kamoku", System.Type.GetType("System.String"));
            dTblHst.Columns.Add("kin", System.Type.GetType("System.Int64"));
            dTblHst.Columns.Add("kin2", System.Type.GetType("System.Int64"));
            dTblHst.Columns.Add("kinG", System.Type.GetType("System.Int64"));
            dTblHst.Columns.Add("pID", System.Type.GetType("System.Int64"));
            DataColumn[] pk = new DataColumn[1];
            pk[0] = dTblHst.Columns["ID"];
            dTblHst.PrimaryKey = pk;

            // Hst2 has the same layout plus kinTtlG and ppID, and dspList clears it on each run.
            dTblHst2 = hstDataSet.Tables.Add("Hst2");
            dTblHst2.Columns.Add("ID", System.Type.GetType("System.Int64"));
            dTblHst2.Columns.Add("trnsType", System.Type.GetType("System.Int32"));
            dTblHst2.Columns.Add("kamoku", System.Type.GetType("System.String"));
            dTblHst2.Columns.Add("kin", System.Type.GetType("System.Int64"));
            dTblHst2.Columns.Add("kin2", System.Type.GetType("System.Int64"));
            dTblHst2.Columns.Add("kinG", System.Type.GetType("System.Int64"));
            dTblHst2.Columns.Add("kinTtlG", System.Type.GetType("System.Int64"));
            dTblHst2.Columns.Add("pID", System.Type.GetType("System.Int64"));
            dTblHst2.Columns.Add("ppID", System.Type.GetType("System.Int64"));
            DataColumn[] pk2 = new DataColumn[1];
            pk2[0] = dTblHst2.Columns["ID"];
            dTblHst2.PrimaryKey = pk2;
            // ・・・・・・・・・・・・・・・・・・・・・・・・・・・・・・・・

            DateTime tdy = DateTime.Today;
            tdy = tdy.Date;

            listHi = new List<int>();
            listSyu = new List<int>();

            // This is the date in the current year on which the yearly period begins, and today is
            // compared with it to choose the default year; new DateTime throws if day nichi does
            // not exist in month getu.
            DateTime cmpDate = new DateTime(tdy.Year, getu, nichi);
            // A monthly period starts on day nichi, so before that day the earlier period is still
            // open. With getuFlg 0, on 10 March with nichi 20, index 1 (February) is chosen, and
            // from the 20th index 2 (March); with getuFlg 1 each choice is one month later. The
            // index is the month minus 1 because the combo lists 1 to 12.
            if (getuFlg == 0) {
                if (tdy.Day < nichi) {
                    // AddMonths wraps January back to December, which is index 11.
                    comboBoxMth.SelectedIndex = tdy.AddMonths(-1).Month - 1;
                } else {
                    comboBoxMth.SelectedIndex = tdy.Month - 1;
                }
            } else {
                if (tdy.Day < nichi) {
                    comboBoxMth.SelectedIndex = tdy.Month - 1;
                } else {
                    comboBoxMth.SelectedIndex = tdy.AddMonths(1).Month - 1;
                }
            }

            // With nenFlg 0 a date before cmpDate belongs to the previous year's period; for
            // example, getu 4, nichi 1 and 15 March 2024 give 2023. With nenFlg 1 each result is
            // one year later, so the same example gives 2024.
            if (nenFlg == 0) {
                if (tdy.CompareTo(cmpDate) < 0) {
                    numericUpDown1.Value = Convert.ToDecimal(tdy.AddYears(-1).Year);
                } else {
                    numericUpDown1.Value = Convert.ToDecimal(tdy.Year);
                }
            } else {
                if (tdy.CompareTo(cmpDate) < 0) {
                    numericUpDown1.Value = Convert.ToDecimal(tdy.Year);
                } else {
                    numericUpDown1.Value = Convert.ToDecimal(tdy.AddYears(1).Year);
                }
            }
            // Index 0 is the previous-period comparison (前月度比).
            comboBoxCpr.SelectedIndex = 0;
            

            // The form starts at the top level with expense accounts; selKid 1 matches what
            // buttonSK_Click sets for the expense top level.
            selLevel = 0;
            selKid = 1; // 費用
            asFlg = 1;  // 収益費用表モード「0=収益」「1=費用」
            this.Text = "比較分析（費用）";
            strKamoku = "費用";
            dspList();
        }

        /// <summary>
        /// リストビューのサブアイテム描画
        /// </summary>
        private void listView1_DrawSubItem(object sender, DrawListViewSubItemEventArgs e) {
            // Paints one cell. Unselected rows with an even index get a LemonChiffon band, and
            // selected rows are drawn in the highlight colour with white text. The text is inset 6
            // px on each side and aligned from the column's TextAlign, falling back to left when
            // that is neither centre nor right.
            StringFormat stringFormat = new StringFormat();
            switch (e.Header.TextAlign) {
                case HorizontalAlignment.Center:
                    stringFormat.Alignment = StringAlignment.Center;
                    break;
                case HorizontalAlignment.Right:
                    stringFormat.Alignment = StringAlignment.Far;
                    break;
            }
            Rectangle rect = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 2, e.Bounds.Width - 12, e.Bounds.Height - 2);
            Rectangle rectBack = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            if (!e.Item.Selected) {
                int pWS = e.Item.Index % 2;
                if (pWS == 0) {
                    e.Graphics.FillRectangle(Brushes.LemonChiffon, rectBack);
                }
                e.Graphics.DrawString(e.SubItem.Text, listView2.Font, Brushes.Black, rect, stringFormat);
            } else {
                // 反転状態で描画
                e.Graphics.FillRectangle(SystemBrushes.Highlight, rectBack);
                e.Graphics.DrawString(e.SubItem.Text, listView2.Font, Brushes.White, rect, stringFormat);
            }
            stringFormat.Dispose();
        }

        /// <summary>
        /// リストビューヘッダー描画
        /// </summary>
        private void listView1_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e) {
            // Draws each header with a Honeydew fill, a grey line on its left edge and along its
            // bottom, and the header text in teal. The text uses a 9 pt bold version of the list
            // font and sits in a 15 px high box inset 6 px; alignment follows the column, as in
            // the cell painters.
            using (StringFormat sf = new StringFormat()) {
                switch (e.Header.TextAlign) {
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        break;
                    case HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        break;
                }
                e.Graphics.FillRectangle(Brushes.Honeydew, e.Bounds);
                e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, 0, e.Bounds.X, e.Bounds.Height);
                e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, e.Bounds.Height - 1, e.Bounds.X + e.Bounds.Width, e.Bounds.Height - 1);
                Rectangle r = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 2, e.Bounds.Width - 12, 15);
                using(Font fnt = new Font(listView2.Font.Name, 9, FontStyle.Bold)) {
                    e.Graphics.DrawString(e.Header.Text, fnt, Brushes.Teal, r, sf);
                }
            }
        }

        /// <summary>
        /// リストビューに収益費用台帳を表示
        /// </summary>
        private void dspList() {
            // Everything is rebuilt from scratch on each call, so this can run again after any
            // change of month, year, mode or account.
            listView2.Items.Clear();
            dTblHst.Clear();
            dTblHst2.Clear();
            listSyu.Clear();
            listHi.Clear();

            long f = 0;
            long t = 0;
            columnHeader0.Text = "科目名";
            columnHeader1.Text = "当月度";
            columnHeader2.Text = "前月度";
            columnHeader3.Text = "差額";

            // カレント
            if (comboBoxCpr.SelectedIndex == 0) {
                int flg;
                if (nenFlg == 0) flg = 0; else flg = -1;
                if (comboBoxMth.SelectedIndex + 1 < getu) flg += 1;
                df = new DateTime(Convert.ToInt32(numericUpDown1.Value) + flg, comboBoxMth.SelectedIndex + 1, nichi);
                if (getuFlg == 1) df = df.AddMonths(-1);
                dt = df.AddMonths(1).AddDays(-1);

            } else if (comboBoxCpr.SelectedIndex == 1) {
                columnHeader1.Text = "当年度";
                columnHeader2.Text = "前年度";
                int flg;
                if (nenFlg == 0) flg = 0; else flg = -1;
                df = new DateTime(Convert.ToInt32(numericUpDown1.Value) + flg, getu, nichi);
                dt = df.AddYears(1).AddDays(-1);

            } else {
                columnHeader1.Text = "当月度";
                columnHeader2.Text = "前年度";
                int flg;
                if (nenFlg == 0) flg = 0; else flg = -1;
                if (comboBoxMth.SelectedIndex + 1 < getu) flg += 1;
                df = new DateTime(Convert.ToInt32(numericUpDown1.Value) + flg, comboBoxMth.SelectedIndex + 1, nichi);
                if (getuFlg == 1) df = df.AddMonths(-1);
                dt = df.AddMonths(1).AddDays(-1);
            }

            f = 0;
            t = 0;

            // def/det keep the current period, because df and dt are moved to the comparison
            // period inside the loop and must be reset for each account.
            DateTime def = df;
            DateTime det = dt;

            DataView dvK;
            // Level 0 lists the mstK accounts of the selected kind, and levels 1 and 2 list the
            // children of selKid in mstK2 and mstK3.
            if (selLevel == 0) {
                dvK = new DataView(frmM.mstK, "asFlg=" + asFlg.ToString(), "ID ASC", DataViewRowState.CurrentRows);
            } else if (selLevel == 1) {
                dvK = new DataView(frmM.mstK2, "pID=" + selKid.ToString(), "ID ASC", DataViewRowState.CurrentRows);
            } else {
                dvK = new DataView(frmM.mstK3, "pID=" + selKid.ToString(), "ID ASC", DataViewRowState.CurrentRows);
            }

            for (int x = 0; x < dvK.Count; x++) {
                df = def;
                dt = det;

                // This is the transaction column that holds the ID at the listed level: kppID for
                // level 0, kpID for level 1, and kID for level 2.
                string selCmd = "";
                if (selLevel == 0) {
                    selCmd = "kppID=";
                } else if (selLevel == 1) {
                    selCmd = "kpID=";
                } else {
                    selCmd = "kID=";
                }
                // The pdate filter uses DataView's #date# literal syntax, and both ends of the
                // range are inclusive.
                dView = new DataView(frmM.tblTr, selCmd + dvK[x]["ID"].ToString() +
                    " AND pdate>=#" + df.ToString() + "# AND pdate<=#" + dt.ToString() + "#",
                    "ID ASC", DataViewRowState.CurrentRows);

                // The net amount is debit minus credit summed over the period; for example, a 5000
                // debit and a 1200 credit give 3800.
                long tmpF = 0;
                for (int i = 0; i < dView.Count; i++) {
                    long dmy1 = Convert.ToInt64(dView[i]["kinDb"]);
                    long dmy2 = Convert.ToInt64(dView[i]["kinCr"]);

                    tmpF += dmy1 - dmy2;
                }

                // Comparison period: mode 0 takes the month before (2024-02 gives 2024-01-01 to
                // 2024-01-31), mode 1 the previous whole year, and mode 2 the same month a year
                // earlier (2023-02-01 to 2023-02-28).
                if (comboBoxCpr.SelectedIndex == 0) {
                    df = df.AddMonths(-1);
                    dt = df.AddMonths(1).AddDays(-1);
                } else if (comboBoxCpr.SelectedIndex == 1) {
                    df = df.AddYears(-1);
                    dt = df.AddYears(1).AddDays(-1);
                } else {
                    df = df.AddYears(-1);
                    dt = df.AddMonths(1).AddDays(-1);
                }
                dView = new DataView(frmM.tblTr, selCmd + dvK[x]["ID"].ToString() +
                    " AND pdate>=#" + df.ToString() + "# AND pdate<=#" + dt.ToString() + "#",
                    "ID ASC", DataViewRowState.CurrentRows);

                long tmpT = 0;
                for (int i = 0; i < dView.Count; i++) {
                    long dmy1 = Convert.ToInt64(dView[i]["kinDb"]);
                    long dmy2 = Convert.ToInt64(dView[i]["kinCr"]);

                    tmpT += dmy1 - dmy2;
                }
                
                // Accounts with nothing in either period are left out of the table, and so also
                // out of the list, export and printout.
                if (tmpF != 0 || tmpT != 0) {
                    string dmy = "";
                    dmy = dvK[x]["mname"].ToString();
                    // With asFlg 1 both sums are stored with the opposite sign, so the 3800 above
                    // is stored as -3800.
                    if (asFlg == 1) {
                        tmpF = -tmpF;
                        tmpT = -tmpT;
                 }
                    DataRow pRow = dTblHst.NewRow();
                    pRow["ID"] = dvK[x]["ID"];
                    pRow["kamoku"] = dmy;
                    pRow["trnsType"] = asFlg;
                    pRow["kin"] = tmpF;
                    pRow["kin2"] = tmpT;
                    // kinG is the current amount minus the comparison amount; for example, 3000
                    // and 2500 give 500.
                    pRow["kinG"] = tmpF - tmpT;
                    dTblHst.Rows.Add(pRow);

                    // t sums the current column and f sums the comparison column; ttl below is t
                    // minus f.
                    t += tmpF;
                    f += tmpT;
                }
            }

            // 表示用
            dVloss = new DataView(dTblHst, "", "kinG DESC,ID ASC", DataViewRowState.CurrentRows);
            for (int i = 0; i < dVloss.Count; i++) {
                string str1 = "", str2 = "", str3 = "", str4 = "";
                str1 = dVloss[i]["kamoku"].ToString();
                // Negative amounts are shown as △ followed by the absolute value, so -1500 becomes
                // △1,500; the totals and the printout use the same rule.
                if (Convert.ToInt64(dVloss[i]["kin"]) >= 0) {
                    str2 = String.Format("{0:#,##0}", Convert.ToInt64(dVloss[i]["kin"]));
                } else {
                    str2 = String.Format("△{0:#,##0}", -Convert.ToInt64(dVloss[i]["kin"]));
                }
                if (Convert.ToInt64(dVloss[i]["kin2"]) >= 0) {
                    str3 = String.Format("{0:#,##0}", Convert.ToInt64(dVloss[i]["kin2"]));
                } else {
                    str3 = String.Format("△{0:#,##0}", -Convert.ToInt64(dVloss[i]["kin2"]));
                }
                if (Convert.ToInt64(dVloss[i]["kinG"]) >= 0) {
                    str4 = String.Format("{0:#,##0}", Convert.ToInt64(dVloss[i]["kinG"]));
                } else {
                    str4 = String.Format("△{0:#,##0}", -Convert.ToInt64(dVloss[i]["kinG"]));
                }
                string[] str = { str1, str2, str3, str4 };
                ListViewItem lv = new ListViewItem(str);
                listView2.Items.Add(lv);
            }

            // The total labels follow the same three modes as the column headers, and the
            // backslash before each amount is part of the label text.
            if (comboBoxCpr.SelectedIndex == 0) {
                if (t >= 0) {
                    labelT1.Text = String.Format("当月度合計：\\{0:#,##0}", t);
                } else {
                    labelT1.Text = String.Format("当月度合計：△\\{0:#,##0}", -t);
                }
                if (f >= 0) {
                    labelT2.Text = String.Format("前月度合計：\\{0:#,##0}", f);
                } else {
                    labelT2.Text = String.Format("前月度合計：△\\{0:#,##0}", -f);
                }
            } else if (comboBoxCpr.SelectedIndex == 1) {
                if (t >= 0) {
                    labelT1.Text = String.Format("当年度合計：\\{0:#,##0}", t);
                } else {
                    labelT1.Text = String.Format("当年度合計：△\\{0:#,##0}", -t);
                }
                if (f >= 0) {
                    labelT2.Text = String.Format("前年度合計：\\{0:#,##0}", f);
                } else {
                    labelT2.Text = String.Format("前年度合計：△\\{0:#,##0}", -f);
                }
            } else {
                if (t >= 0) {
                    labelT1.Text = String.Format("当月度合計：\\{0:#,##0}", t);
                } else {
                    labelT1.Text = String.Format("当月度合計：△\\{0:#,##0}", -t);
                }
                if (f >= 0) {
                    labelT2.Text = String.Format("前年度合計：\\{0:#,##0}", f);
                } else {
                    labelT2.Text = String.Format("前年度合計：△\\{0:#,##0}", -f);
                }
            }
            // This equals the sum of kinG over the listed rows, because each kinG is that row's
            // current amount minus its comparison amount.
            long ttl = t - f;
            if (ttl >= 0) {
                labelT3.Text = String.Format("差引合計：\\{0:#,##0}", ttl);
            } else {
                labelT3.Text = String.Format("差引合計：△\\{0:#,##0}", -ttl);
            }

            // df/dt are returned to the current period (the loop left them on the comparison
            // period) so the double-click handler can use them.
            df = def;
            dt = det;
        }

        /// <summary>
        /// リストビューのサブアイテム描画
        /// </summary>
        private void listView2_DrawSubItem(object sender, DrawListViewSubItemEventArgs e) {
            StringFormat stringFormat = new StringFormat();
            switch (e.Header.TextAlign) {
                case HorizontalAlignment.Center:
                    stringFormat.Alignment = StringAlignment.Center;
                    break;
                case HorizontalAlignment.Right:
                    stringFormat.Alignment = StringAlignment.Far;
                    break;
            }
            Rectangle rect = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 1, e.Bounds.Width - 12, listView2.Font.Height);
            Rectangle rectBack = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1);
            if (!e.Item.Selected) {
                int pWS = e.Item.Index % 2;
                if (pWS == 0) {
                    e.Graphics.FillRectangle(Brushes.Lavender, rectBack);
                }
                e.Graphics.DrawString(e.SubItem.Text, listView2.Font, Brushes.Black, rect, stringFormat);
            } else {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, rectBack);
                e.Graphics.DrawString(e.SubItem.Text, listView2.Font, Brushes.White, rect, stringFormat);
            }
            stringFormat.Dispose();
        }

        /// <summary>
        /// 再集計ボタン
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            dspList();
        }

        #region 明細ダブルクリック
        private void listView2_DoubleClick(object sender, EventArgs e) {

            // Only the first selection is read, and MultiSelect is off.
            ListView.SelectedIndexCollection lvSelectTtl = listView2.SelectedIndices;
            if (lvSelectTtl.Count == 0) return;

            long kID = 0;
            // List rows were added in dVloss order, so the selected index picks the matching row
            // in the view.
            kID = Convert.ToInt32(dVloss[lvSelectTtl[0]]["ID"]);

            /////////////////////////////////////////////////////////////////
            Mototyo fm = new Mototyo();

            // Opens the ledger one level below the current one, for the clicked account and the
            // current period held in df/dt.
            fm.frmM = frmM;
            fm.Ft = Ft;
            fm.selLevel = selLevel + 1;
            fm.selKid = kID;
            fm.dtFrom = df;
            fm.dtTo = dt;

            // 表示
            fm.labelSK.Text = dVloss[lvSelectTtl[0]]["kamoku"].ToString();
            // The dialog is modal; once it closes, the list is recomputed from the transaction
            // table.
            fm.ShowDialog();
            dspList();
        }
        #endregion

        /// <summary>
        /// XML形式で出力する
        /// </summary>
        private void xML出力ToolStripMenuItem_Click(object sender, EventArgs e) {
            saveFileDialog1.Filter = "XMLﾌｧｲﾙ(*.xml)|*.xml";
            saveFileDialog1.FileName = "";
            saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                XmlTextWriter writer = null;
                try {
                    string path = saveFileDialog1.FileName;
                    writer = new XmlTextWriter(path, System.Text.Encoding.UTF8);
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartDocument(true);

                    // The output has an Output root with one trans element per dVloss row, in
                    // display order. Each holds the account name and three amounts named after the
                    // current column header texts, so their names differ by mode (for example 当年度,
                    // 前年度, 差額).
                    writer.WriteStartElement("Output");
                    string k1 = "科目";

                    for (int i = 0; i < dVloss.Count; i++) {
                        writer.WriteStartElement("trans");
                        writer.WriteElementString(k1, dVloss[i]["kamoku"].ToString());
                        // Amounts are written as plain signed integers without separators, such as
                        // -1500, unlike the △ form on screen.
                        writer.WriteElementString(columnHeader1.Text, String.Format("{0:0}", dVloss[i]["kin"]));
                        writer.WriteElementString(columnHeader2.Text, String.Format("{0:0}", dVloss[i]["kin2"]));
                        writer.WriteElementString(columnHeader3.Text, String.Format("{0:0}", dVloss[i]["kinG"]));
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.Close();
                    MessageBox.Show("出力完了", "通知");
                } catch {
                    if (writer != null) writer.Close();
                    MessageBox.Show("出力失敗", "通知");
                }
            }
        }

        /// <summary>
        /// 印刷
        /// </summary>
        private void 印刷ToolStripMenuItem_Click(object sender, EventArgs e) {
            DialogResult result = printDialog1.ShowDialog();
            if (result == DialogResult.OK) {
                // StandardPrintController prints without showing a progress dialog.
                printDocument1.PrintController = new StandardPrintController();
                printDocument1.Print();
            }
        }

        /// <summary>
        /// 印刷プレビュー
        /// </summary>
        private void 印刷プレビューToolStripMenuItem_Click(object sender, EventArgs e) {
            // Zoom 1 shows the page at 100%; the preview runs BeginPrint and PrintPage just as
            // printing does.
            printPreviewDialog1.PrintPreviewControl.Zoom = 1;
            printPreviewDialog1.ShowDialog();
        }

        /// <summary>
        /// 印刷処理
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e) {
            // Each call draws one page; pos and the prnt totals carry over between calls, and
            // HasMorePages requests another call.
            Font fnt = new Font(Ft.Name, 11);
            Font fntBold = new Font(fnt.Name, fnt.Size, FontStyle.Bold);

            // The row pitch is the font height plus 5, and nMax is how many rows fit between the
            // margins; for example, a margin height of 900 with a pitch of 20 gives 45.
            int LineSpace = fnt.Height + 5;
            // moji_w is the width reserved for the account name; the three amount columns, each
            // wdth (140) wide, start at l + 150, l + 290 and l + 430.
            int l = e.MarginBounds.Left, t = e.MarginBounds.Top, moji_w = 150;

            StringFormat f = new StringFormat();
            f.Alignment = StringAlignment.Far; //右揃え

            int nMax = (int)(e.MarginBounds.Height / LineSpace);//一頁の行数を決める
            int y = 0, wdth = 140;

            string wStr, outStr;

            if (pos == 0) {
                // タイトル表示

                wStr = "";
                wStr = numericUpDown1.Value.ToString() + "年度 ";
                // Year mode prints no month, because its period is the whole year.
                if (comboBoxCpr.SelectedIndex != 1) {
                    wStr = wStr + (comboBoxMth.SelectedIndex + 1).ToString() + "月  ";
                }
                wStr = wStr + strKamoku + " 比較分析";

                e.Graphics.DrawString(wStr, fntBold, Brushes.Black, l, t + (LineSpace * y));
                pos = 0; 
                RectangleF rectangleF1 = new RectangleF(l + moji_w, t + LineSpace, wdth, LineSpace);
                e.Graphics.DrawString(columnHeader1.Text, fntBold, Brushes.Black, rectangleF1, f);
                RectangleF rectangleF2 = new RectangleF(l + moji_w + wdth, t + LineSpace, wdth, LineSpace);
                e.Graphics.DrawString(columnHeader2.Text, fntBold, Brushes.Black, rectangleF2, f);
                RectangleF rectangleF3 = new RectangleF(l + moji_w + (wdth * 2), t + LineSpace, wdth, LineSpace);
                e.Graphics.DrawString(columnHeader3.Text, fntBold, Brushes.Black, rectangleF3, f);
                y = 2;
            }

            while (pos < dVloss.Count) {
                // If the last row would fall within two lines of the page limit, it moves to the
                // next page so that it and the total two lines below print together. This check
                // runs before anything is added to the totals, so no row is counted twice.
                if (pos == dVloss.Count - 1 && y + 2 >= nMax - 1) {
                    e.HasMorePages = true;
                    return;
                }
                outStr = "";

                long t2 = Convert.ToInt64(dVloss[pos]["kin"]);
                // The totals are built from the printed rows, so they equal the values in labelT1,
                // labelT2 and labelT3.
                prntIncome += t2;
                if (t2 >= 0) {
                    outStr = String.Format("\\{0:#,##0}", t2);
                } else {
                    outStr = String.Format("△\\{0:#,##0}", -t2);
                }
                // The account name is padded to 20 characters with full-width spaces.
                string n1 = dVloss[pos]["kamoku"].ToString().PadRight(20, '　');
                e.Graphics.DrawString(n1, fnt, Brushes.Black, l, t + LineSpace * y);
                RectangleF rectangleF1 = new RectangleF(l + moji_w, t + LineSpace * y, wdth, LineSpace);
                e.Graphics.DrawString(outStr, fnt, Brushes.Black, rectangleF1, f);

                t2 = Convert.ToInt64(dVloss[pos]["kin2"]);
                prntIncom2 += t2;
                if (t2 >= 0) {
                   outStr = String.Format("\\{0:#,##0}", t2);
                } else {
                    outStr = String.Format("△\\{0:#,##0}", -t2);
                }
                RectangleF rectangleF2 = new RectangleF(l + moji_w + wdth, t + LineSpace * y, wdth, LineSpace);
                e.Graphics.DrawString(outStr, fnt, Brushes.Black, rectangleF2, f);

                t2 = Convert.ToInt64(dVloss[pos]["kinG"]);
                prntIdiff += t2;
                if (t2 >= 0) {
                    outStr = String.Format("\\{0:#,##0}", t2);
                } else {
                    outStr = String.Format("△\\{0:#,##0}", -t2);
                }
                RectangleF rectangleF3 = new RectangleF(l + moji_w + (wdth * 2), t + LineSpace * y, wdth, LineSpace);
                e.Graphics.DrawString(outStr, fnt, Brushes.Black, rectangleF3, f);

                // After the last row the totals line goes two lines further down, labelled 合計 and
                // indented 100.
                if (pos == dVloss.Count - 1) {
                    y += 2;
                    e.Graphics.DrawString("合計", fntBold, Brushes.Black, l + 100, t + (LineSpace * y));

                    if (prntIncome >= 0) {
                        outStr = String.Format("\\{0:#,##0}", prntIncome);
                    } else {
                        outStr = String.Format("△\\{0:#,##0}", -prntIncome);
                    }
                    rectangleF1 = new RectangleF(l + moji_w, t + LineSpace * y, wdth, LineSpace);
                    e.Graphics.DrawString(outStr, fntBold, Brushes.Black, rectangleF1, f);

                    if (prntIncom2 >= 0) {
                        outStr = String.Format("\\{0:#,##0}", prntIncom2);
                    } else {
                       outStr = String.Format("△\\{0:#,##0}", -prntIncom2);
                    }
                    rectangleF2 = new RectangleF(l + moji_w + wdth, t + LineSpace * y, wdth, LineSpace);
                    e.Graphics.DrawString(outStr, fntBold, Brushes.Black, rectangleF2, f);

                    if (prntIdiff >= 0) {
                        outStr = String.Format("\\{0:#,##0}", prntIdiff);
                    } else {
                       outStr = String.Format("△\\{0:#,##0}", -prntIdiff);
                    }
                    rectangleF3 = new RectangleF(l + moji_w + (wdth * 2), t + LineSpace * y, wdth, LineSpace);
                    e.Graphics.DrawString(outStr, fntBold, Brushes.Black, rectangleF3, f);
                }
                pos++;
                y += 1;
                if (y >= nMax - 1 && pos < dVloss.Count) {
                    e.HasMorePages = true;
                    return;
                }
            }
        }

        /// <summary>
        /// 印刷開始前処理
        /// </summary>
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e) {
            // This runs before each print or preview, so every run starts from the first row with
            // zero totals.
            pos = 0;
            prntIncome = 0;          // 印刷集計
            prntIncom2 = 0;          // 印刷集計
            prntIdiff = 0;            // 印刷集計
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e) {
            ListView.SelectedIndexCollection lvSelectTtl = listView2.SelectedIndices;
            if (lvSelectTtl.Count == 0) return;
        }

        private void listView2_SelectedIndexChanged(object sender, EventArgs e) {
            ListView.SelectedIndexCollection lvSelectTtl = listView2.SelectedIndices;
            if (lvSelectTtl.Count == 0) return;
        }

        /// <summary>
        /// 科目選択ボタン
        /// </summary>
        private void buttonSK_Click(object sender, EventArgs e) {
            // Ktree opens at the current level and account, and its result fields are read only
            // when it returns OK.
            Ktree fm = new Ktree();
            fm.frmM = frmM;
            fm.allselflg = true;
            fm.stLv = selLevel;
            fm.stID = selKid;
            if (fm.ShowDialog() == DialogResult.OK) {
                // Nd 0 or 1 is taken as the revenue or expense kind; any larger value is refused
                // before anything is changed.
                if (fm.Nd <= 1) {
                    asFlg = fm.Nd;
                } else {
                    MessageBox.Show("費用収益科目選択してください");
                    return;
                }
                // The depth of the chosen node is set by the first negative value among lv1, lv2
                // and lv3. If none of them is set, the level is 0; if only lv1 is set, it is 1 (a
                // mstK account); if lv1 and lv2 are set, it is 2 (a mstK2 account); a node with
                // all three set is refused.
                if (fm.lv1 < 0) {
                    selLevel = 0;
                } else if (fm.lv2 < 0) {
                    selLevel = 1;
                } else if (fm.lv3 < 0) {
                    selLevel = 2;
                } else {
                    MessageBox.Show("最下位レベルの科目は選択できません");
                    return;
                }

                if (selLevel != 3) {
                    // 表示
                    if (selLevel == 2) {
                        // lv1 and lv2 are row positions, turned into IDs here against views sorted
                        // by sNum descending and then ID. The mstK2 row's ID becomes selKid, so
                        // dspList lists its mstK3 children.
                        DataView dv0 = new DataView(frmM.mstK, "asFlg=" + fm.Nd.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
                        DataView dv1 = new DataView(frmM.mstK2, "pID=" + dv0[fm.lv1]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
                        this.Text = "比較分析（" + dv1[fm.lv2]["mname"].ToString() + "）";
                        strKamoku = dv1[fm.lv2]["mname"].ToString();
                        selKid = Convert.ToInt64(dv1[fm.lv2]["ID"]);
                        asFlg = fm.Nd;
                    } else if (selLevel == 1) {
                        // The mstK row at position lv1 becomes selKid, so dspList lists its mstK2
                        // children.
                        DataView dv0 = new DataView(frmM.mstK, "asFlg=" + fm.Nd.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
                        this.Text = "比較分析（" + dv0[fm.lv1]["mname"].ToString() + "）";
                        strKamoku = dv0[fm.lv1]["mname"].ToString();
                        selKid = Convert.ToInt64(dv0[fm.lv1]["ID"]);
                        asFlg = fm.Nd;
                    } else if (selLevel == 0) {
                        asFlg = fm.Nd;
                        // At the top level selKid becomes 0 or 1 to match Nd; dspList filters mstK
                        // by asFlg at this level and does not use selKid.
                        if (fm.Nd == 0) {
                            this.Text = "比較分析（収益）";
                            strKamoku = "収益";
                            selKid = 0;
                        } else if (fm.Nd == 1) {
                            this.Text = "比較分析（費用）";
                            strKamoku = "費用";
                            selKid = 1;
                        }
                    }
                }
                // Recomputes for the new kind and account, keeping the chosen month, year and
                // comparison mode.
                dspList();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Releases the designer-created components container only when called with disposing
            // true.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネント
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ana));
            this.labelT2 = new System.Windows.Forms.Label();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader0 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.labelT3 = new System.Windows.Forms.Label();
            this.comboBoxMth = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.button1 = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xML出力ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.印刷ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.印刷プレビューToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.label4 = new System.Windows.Forms.Label();
            this.labelT1 = new System.Windows.Forms.Label();
            this.comboBoxCpr = new System.Windows.Forms.ComboBox();
            this.buttonSK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelT2
            // 
            this.labelT2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelT2.ForeColor = System.Drawing.Color.Teal;
            this.labelT2.Location = new System.Drawing.Point(223, 445);
            this.labelT2.Name = "labelT2";
            this.labelT2.Size = new System.Drawing.Size(258, 15);
            this.labelT2.TabIndex = 6;
            this.labelT2.Text = "合計：\\0";
            this.labelT2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // listView2
            // 
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader0,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.Location = new System.Drawing.Point(12, 82);
            this.listView2.MultiSelect = false;
            this.listView2.Name = "listView2";
            this.listView2.OwnerDraw = true;
            this.listView2.Size = new System.Drawing.Size(493, 322);
            this.listView2.TabIndex = 9;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView1_DrawColumnHeader);
            this.listView2.SelectedIndexChanged += new System.EventHandler(this.listView2_SelectedIndexChanged);
            this.listView2.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView2_DrawSubItem);
            this.listView2.DoubleClick += new System.EventHandler(this.listView2_DoubleClick);
            // 
            // columnHeader0
            // 
            this.columnHeader0.Text = "メモ";
            this.columnHeader0.Width = 269;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "金額";
            this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader1.Width = 105;
            // 
            // columnHeader2
            // 
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeader3
            // 
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelT3
            // 
            this.labelT3.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelT3.Location = new System.Drawing.Point(223, 474);
            this.labelT3.Name = "labelT3";
            this.labelT3.Size = new System.Drawing.Size(258, 15);
            this.labelT3.TabIndex = 11;
            this.labelT3.Text = "合計：\\0";
            this.labelT3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboBoxMth
            // 
            this.comboBoxMth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMth.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxMth.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBoxMth.FormattingEnabled = true;
            this.comboBoxMth.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.comboBoxMth.Location = new System.Drawing.Point(122, 39);
            this.comboBoxMth.Name = "comboBoxMth";
            this.comboBoxMth.Size = new System.Drawing.Size(60, 23);
            this.comboBoxMth.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(87, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "年度";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown1.Location = new System.Drawing.Point(19, 39);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(62, 22);
            this.numericUpDown1.TabIndex = 16;
            this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown1.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(374, 40);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(55, 23);
            this.button1.TabIndex = 17;
            this.button1.Text = "再集計";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(516, 26);
            this.menuStrip1.TabIndex = 18;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xML出力ToolStripMenuItem,
            this.印刷ToolStripMenuItem,
            this.印刷プレビューToolStripMenuItem});
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            this.ファイルToolStripMenuItem.Size = new System.Drawing.Size(68, 22);
            this.ファイルToolStripMenuItem.Text = "ファイル";
            // 
            // xML出力ToolStripMenuItem
            // 
            this.xML出力ToolStripMenuItem.Name = "xML出力ToolStripMenuItem";
            this.xML出力ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.xML出力ToolStripMenuItem.Text = "XML出力";
            this.xML出力ToolStripMenuItem.Click += new System.EventHandler(this.xML出力ToolStripMenuItem_Click);
            // 
            // 印刷ToolStripMenuItem
            // 
            this.印刷ToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.印刷ToolStripMenuItem.Name = "印刷ToolStripMenuItem";
            this.印刷ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.印刷ToolStripMenuItem.Text = "印刷";
            this.印刷ToolStripMenuItem.Click += new System.EventHandler(this.印刷ToolStripMenuItem_Click);
            // 
            // 印刷プレビューToolStripMenuItem
            // 
            this.印刷プレビューToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.印刷プレビューToolStripMenuItem.Name = "印刷プレビューToolStripMenuItem";
            this.印刷プレビューToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.印刷プレビューToolStripMenuItem.Text = "印刷プレビュー";
            this.印刷プレビューToolStripMenuItem.Click += new System.EventHandler(this.印刷プレビューToolStripMenuItem_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.ShowIcon = false;
            this.printPreviewDialog1.Visible = false;
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(188, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 21;
            this.label4.Text = "月";
            // 
            // labelT1
            // 
            this.labelT1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelT1.ForeColor = System.Drawing.Color.OrangeRed;
            this.labelT1.Location = new System.Drawing.Point(223, 416);
            this.labelT1.Name = "labelT1";
            this.labelT1.Size = new System.Drawing.Size(258, 15);
            this.labelT1.TabIndex = 22;
            this.labelT1.Text = "合計：\\0";
            this.labelT1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboBoxCpr
            // 
            this.comboBoxCpr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCpr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxCpr.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBoxCpr.FormattingEnabled = true;
            this.comboBoxCpr.Items.AddRange(new object[] {
            "前月度比",
            "前年度比",
            "前年同月比"});
            this.comboBoxCpr.Location = new System.Drawing.Point(21, 442);
            this.comboBoxCpr.Name = "comboBoxCpr";
            this.comboBoxCpr.Size = new System.Drawing.Size(149, 23);
            this.comboBoxCpr.TabIndex = 23;
            // 
            // buttonSK
            // 
            this.buttonSK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSK.Location = new System.Drawing.Point(256, 40);
            this.buttonSK.Name = "buttonSK";
            this.buttonSK.Size = new System.Drawing.Size(68, 23);
            this.buttonSK.TabIndex = 43;
            this.buttonSK.Text = "科目選択";
            this.buttonSK.UseVisualStyleBackColor = true;
            this.buttonSK.Click += new System.EventHandler(this.buttonSK_Click);
            // 
            // Ana
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Cornsilk;
            this.ClientSize = new System.Drawing.Size(516, 511);
            this.Controls.Add(this.buttonSK);
            this.Controls.Add(this.comboBoxCpr);
            this.Controls.Add(this.labelT1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxMth);
            this.Controls.Add(this.labelT3);
            this.Controls.Add(this.listView2);
            this.Controls.Add(this.labelT2);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Ana";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "費用分析";
            this.Load += new System.EventHandler(this.detail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
