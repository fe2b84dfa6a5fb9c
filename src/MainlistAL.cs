/*
 * Shows the records of the main form's tblTrAL table in an owner-drawn list, each with a
 * straight-line present value and remaining months worked out by calcPV. Dsplist is the hub: it
 * copies the rows that match the combo-box filter into the local table dTblTio and adds pv and
 * mrest. It then builds dViewK over that table with the search and sort settings and fills
 * listView1 in the same order, so list index i always names dViewK row i. The selection, edit,
 * delete and export handlers read rows through dViewK by list index and call Dsplist again after a
 * change. Window size, column widths, font and row colour are read from and written back to row 0
 * of the main form's tables.
 */
namespace PELVORIO {
    using System;
    using System.Xml;
    using System.Data;
    using System.IO;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Text;

    /// <summary>
    /// The caller must set frmM and Ft before the form is shown, since Load reads both; inoFlg
    /// picks the starting filter.
    /// </summary>
    public class MainlistAL : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds only dTblTio and is created anew in Load.
        /// </summary>
        private System.Data.DataSet wwt2DataSet;

        /// <summary>
        /// Search text that Dsplist applies as a contains match; empty means no search filter.
        /// </summary>
        private string strSearch = "";
        /// <summary>
        /// Picks the searched column: true searches aname, false searches mem.
        /// </summary>
        private bool schFlg = true;
        /// <summary>
        /// Stays false until Load has built dTblTio, so combo changes made during Load don't call
        /// Dsplist early.
        /// </summary>
        private bool loadFlg;
        /// <summary>
        /// Row tint as an ARGB integer, the form stored in tblConfg; alCol holds the same colour as
        /// a Color for DrawSubItem.
        /// </summary>
        private int alColnum;
        private Color alCol;

        /// <summary>
        /// Result pair from calcPV: present value and remaining months, both zero when no
        /// depreciation applies.
        /// </summary>
        struct pvSet
        {
            public long pv;
            public int mrest;
        }
        
        /// <summary>
        /// Main form that supplies the source table tblTrAL, the settings tables, the icon, the
        /// colours and the file path.
        /// </summary>
        internal PELVORIO.Main frmM;
        internal Font Ft;
        /// <summary>
        /// fileDir is the folder of frmM.filepath; ImageDir is that full path without its extension
        /// and holds the picture files named in picfname.
        /// </summary>
        internal string fileDir;
        internal string ImageDir;
        /// <summary>
        /// Starting filter: 1 selects combo index 2, 0 selects index 1, and any other value selects
        /// index 0.
        /// </summary>
        internal int inoFlg;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ソートToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 日付順ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 金額順ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 残り月数順ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 現在価額順ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 名前順ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 検索ToolStripMenuItem;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader0;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ToolStripMenuItem CSVoutToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 修正ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 削除ToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Local working copy of the filtered source rows plus the computed pv and mrest columns;
        /// refilled on every Dsplist.
        /// </summary>
        private System.Data.DataTable dTblTio;
        /// <summary>
        /// Final view over dTblTio in displayed order; list index i maps to dViewK[i], so it must
        /// not be rebuilt without refilling listView1 too.
        /// </summary>
        private System.Data.DataView dViewK;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ToolStripMenuItem 新規作成ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem リストカラーToolStripMenuItem;
        private System.Windows.Forms.ColorDialog colorDialog1;
        /// <summary>
        /// Sort mode 0 to 4: date, amount, months left, present value, name. Starts at 0.
        /// </summary>
        private int ListSort;
        /// <summary>
        /// Saved form width and height from tblPswdAL, applied in Load.
        /// </summary>
        private int fw;
        private int fh;
        private System.Windows.Forms.ToolStripMenuItem xML出力ToolStripMenuItem;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public MainlistAL() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        
        /// <summary>
        /// Order matters here: the combo index is set before dTblTio exists, which is harmless only
        /// because loadFlg is still false, and Dsplist runs last once the table, colour and layout
        /// are ready.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e) {
            Icon = frmM.PELVORIOIcon;
            this.BackColor = frmM.bscCol;

            this.fileDir = Path.GetDirectoryName(frmM.filepath);
            // Example: a filepath of dir\book.ext gives fileDir dir and ImageDir dir\book.
            this.ImageDir = this.fileDir + "\\" + Path.GetFileNameWithoutExtension(frmM.filepath);

            this.wwt2DataSet = new DataSet("ntAL");

            this.label1.Text = "";
            // Setting SelectedIndex raises SelectedIndexChanged, but that handler skips Dsplist
            // while loadFlg is false.
            if (inoFlg == 1) {
                this.comboBox1.SelectedIndex = 2;
            } else if (inoFlg == 0) {
                this.comboBox1.SelectedIndex = 1;
            } else {
                this.comboBox1.SelectedIndex = 0;
            }

            //DatasetのTableを作る
            this.dTblTio = this.wwt2DataSet.Tables.Add("Tio");
            // Column names mirror tblTrAL so Dsplist can copy values by name; pv and mrest exist
            // only in this table.
            this.dTblTio.Columns.Add("ID", System.Type.GetType("System.Int64"));
            this.dTblTio.Columns.Add("kdate", System.Type.GetType("System.DateTime"));
            this.dTblTio.Columns.Add("kin", System.Type.GetType("System.Int64"));
            this.dTblTio.Columns.Add("nen", System.Type.GetType("System.Int32"));
            this.dTblTio.Columns.Add("aname", System.Type.GetType("System.String"));
            this.dTblTio.Columns.Add("picfname", System.Type.GetType("System.String"));
            this.dTblTio.Columns.Add("mem", System.Type.GetType("System.String"));
            this.dTblTio.Columns.Add("zeroFlg", System.Type.GetType("System.Boolean"));
            this.dTblTio.Columns.Add("inoFlg", System.Type.GetType("System.Boolean"));
            this.dTblTio.Columns.Add("pv", System.Type.GetType("System.Int64"));
            this.dTblTio.Columns.Add("mrest", System.Type.GetType("System.Int32"));
            // ID as primary key lets Rows.Find locate a record again after the list is rebuilt.
            this.dTblTio.PrimaryKey = new DataColumn[] { this.dTblTio.Columns["ID"] };

            // tblConfg must have a row 0 holding alColnum; the stored integer is read as an ARGB
            // value.
            DataRow dr = frmM.tblConfg.Rows[0];
            this.alColnum = Convert.ToInt32(dr["alColnum"]);
            this.alCol = Color.FromArgb(this.alColnum);

            DataRow r = frmM.tblPswdAL.Rows[0];
            // A null fw means no layout was saved yet, and the designer sizes with CenterScreen
            // apply. Otherwise fh and all six width columns are read too and must be non-null.
            if (r["fw"] != System.DBNull.Value) {
                this.fw = Convert.ToInt32(r["fw"]);
                this.fh = Convert.ToInt32(r["fh"]);
                // Key names do not follow column order: w1 is the date column (columnHeader3), w2
                // the amount, w3 months left, w4 memo and w6 present value; FormClosing writes the
                // same mapping.
                this.columnHeader0.Width = Convert.ToInt32(r["w0"]);
                this.columnHeader3.Width = Convert.ToInt32(r["w1"]);
                this.columnHeader1.Width = Convert.ToInt32(r["w2"]);
                this.columnHeader4.Width = Convert.ToInt32(r["w3"]);
                this.columnHeader5.Width = Convert.ToInt32(r["w4"]);
                this.columnHeader2.Width = Convert.ToInt32(r["w6"]);

                int yh;
                int xw;
                Rectangle scr = Screen.PrimaryScreen.Bounds;
                yh = scr.Height;
                xw = Screen.PrimaryScreen.Bounds.Width;
                this.Size = new System.Drawing.Size(this.fw, this.fh);

                // Leaves 199 px below the list for the picture, label, combo and status strip.
                // Example: form height 400 gives a 201 px list, picture top 235 and label top 280.
                // Resize repeats this formula.
                this.listView1.Height = this.Height - 143 - 23 - 33;
                this.pictureBox1.Top = 26 + this.listView1.Height + 8;
                this.pictureBox1.Left = 8;
                this.label1.Top = pictureBox1.Top + 45;
                this.comboBox1.Top = pictureBox1.Top;
                this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                // Centres the form on the primary screen, then shifts it 20 px up and left.
                // Example: a 1920x1080 screen and a 756x400 form give (562, 320).
                this.Location = new System.Drawing.Point((xw - this.Width) / 2 - 20, (yh - this.Height) / 2 - 20);
            }
            this.listView1.Font = this.Ft;
            // Keeps the label's own size and style and takes only the font family from Ft.
            this.label1.Font = new System.Drawing.Font(this.Ft.Name, this.label1.Font.Size, this.label1.Font.Style);
            this.comboBox1.Font = this.Ft;
            this.toolStripStatusLabel1.Text = "";
            this.loadFlg = true;
            this.Dsplist();           
        }

        /// <summary>
        /// Makes user text literal inside a DataView LIKE pattern: wildcard and bracket characters
        /// are wrapped in brackets, and a single quote is doubled because the pattern sits inside
        /// quotes. Example: 50%'s becomes 50[%]''s.
        /// </summary>
        private static string EscapeLikeValue(string s) {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s) {
                if (c == '*' || c == '%' || c == '[' || c == ']') {
                    sb.Append('[').Append(c).Append(']');
                } else if (c == '\'') {
                    sb.Append("''");
                } else {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Rebuilds everything shown: clears the list and dTblTio, copies filtered source rows,
        /// computes pv and mrest, applies search and sort, then fills the list and the total label.
        /// Any current selection is lost.
        /// </summary>
        private void Dsplist() {
            this.listView1.Items.Clear();

            this.dTblTio.Clear();
            string strf = "";
            // Combo index 1 keeps rows with inoFlg false, index 2 rows with inoFlg true, and index
            // 0 applies no filter.
            if (this.comboBox1.SelectedIndex == 1) {
                strf = "inoFlg=False";
            } else if (this.comboBox1.SelectedIndex == 2) {
                strf = "inoFlg=True";                
            }

            // This first view only reads tblTrAL in ID order; CurrentRows excludes rows marked
            // deleted.
            this.dViewK = new System.Data.DataView(this.frmM.tblTrAL, strf, "ID ASC", DataViewRowState.CurrentRows);

            for (int i = 0; i < this.dViewK.Count; i++) {
                DataRow dr = this.dTblTio.NewRow();
                dr["ID"] = this.dViewK[i]["ID"];
                dr["kdate"] = this.dViewK[i]["kdate"];
                dr["aname"] = this.dViewK[i]["aname"];
                dr["picfname"] = this.dViewK[i]["picfname"];
                dr["zeroFlg"] = this.dViewK[i]["zeroFlg"];
                dr["kin"] = this.dViewK[i]["kin"];
                dr["mem"] = this.dViewK[i]["mem"];
                dr["nen"] = this.dViewK[i]["nen"];
                dr["inoFlg"] = this.dViewK[i]["inoFlg"];
                // kin, nen, zeroFlg and kdate must be non-null in the source, since Convert throws
                // on DBNull.
                long pkin = Convert.ToInt64(this.dViewK[i]["kin"]);
                int nen = Convert.ToInt32(this.dViewK[i]["nen"]);
                bool zf = Convert.ToBoolean(this.dViewK[i]["zeroFlg"]);
                DateTime pday = Convert.ToDateTime(this.dViewK[i]["kdate"]);

                pvSet pv = this.calcPV(zf, pkin, nen, pday);
                dr["pv"] = pv.pv;
                dr["mrest"] = pv.mrest;
                this.dTblTio.Rows.Add(dr);
            }

            // Each mode uses ID DESC as the tie-breaker; the add and edit handlers call
            // dViewK.Find with a two-value key in this same column order.
            string sortStr = "";
            switch (this.ListSort) {
                case 0:
                    sortStr = "kdate DESC,ID DESC";
                    break;
                case 1:
                    sortStr = "kin DESC,ID DESC";
                    break;
                case 2:
                    sortStr = "mrest DESC,ID DESC";
                    break;
                case 3:
                    sortStr = "pv DESC,ID DESC";
                    break;
                case 4:
                    sortStr = "aname ASC,ID DESC";
                    break;
            }

            string searchStr;
            // An empty search string means no row filter; otherwise the pattern is *text*, a
            // contains match on aname, or on mem when schFlg is false.
            if (string.IsNullOrEmpty(this.strSearch)) {
                searchStr = "";
            } else {
                if (this.schFlg) {
                    searchStr = "aname like '*" + EscapeLikeValue(strSearch) + "*'";
                } else {
                    searchStr = "mem like '*" + EscapeLikeValue(strSearch) + "*'";
                }
            }
        
            // dViewK is replaced by the view over dTblTio, and from here on list positions and
            // dViewK positions match.
            this.dViewK = new System.Data.DataView(dTblTio, searchStr, sortStr, DataViewRowState.CurrentRows);

            long sumK = 0;
            long sumP = 0;
            for (int i = 0; i < this.dViewK.Count; i++) {
                string dop, dokin, dopv, dodate, dom;

                string nrstr = "";
                dop = this.dViewK[i]["aname"].ToString();
                dokin = dopv = dodate = dom = "";
                long pkin = Convert.ToInt64(this.dViewK[i]["kin"]);             
                // Verbatim string: the backslash is printed literally before the number with
                // thousands separators, so 1234567 shows as \1,234,567.
                dokin = string.Format(@"\{0:#,##0}", pkin);
                dodate = string.Format(@"{0:yy/MM/dd(ddd)}", this.dViewK[i]["kdate"]);

                // Rows with inoFlg true show a dash for value and months, but their pv is still
                // added to sumP below.
                if (Convert.ToBoolean(this.dViewK[i]["inoFlg"])) {
                    dopv = "-";
                    nrstr = "-";
                } else {
                    dopv = string.Format(@"\{0:#,##0}",this.dViewK[i]["pv"]);
                    nrstr = this.dViewK[i]["mrest"].ToString();
                }
                dom = this.dViewK[i]["mem"].ToString();

                sumK = sumK + pkin;
                sumP = sumP + Convert.ToInt64(this.dViewK[i]["pv"]);

                String[] itemAry = { dop, dokin, dopv, dodate, nrstr, dom };
                ListViewItem lv = new ListViewItem(itemAry);
                this.listView1.Items.Add(lv);
            }
            // Only the index 1 filter shows both totals; the other filters show just the amount
            // total.
            if (this.comboBox1.SelectedIndex == 1) {
                this.label1.Text = string.Format(@"取得金額合計：\{0:#,##0}      現在価額合計：\{1:#,##0}", sumK, sumP);
            } else {
                this.label1.Text = string.Format(@"金額合計：\{0:#,##0}", sumK);
            }
            
        }

        /// <summary>
        /// Straight-line value: life in months is nen*12, months used are elapsed days divided by
        /// 30 with integer truncation, and the value is kin scaled by the remaining share. Example:
        /// kin 120000, nen 5 and 400 days elapsed give mnen 60, 13 months used, mrest 47 and pv
        /// 120000*47/60 = 94000.
        /// </summary>
        pvSet calcPV(bool zeroflg, long kin, int nen, DateTime kdate) {
            pvSet rtn;
            rtn.pv = 0;
            rtn.mrest = 0;

            // A set zeroFlg or a nen of zero both return 0 and 0; the nen check also keeps the
            // division below from dividing by zero.
            if (zeroflg) {
                return rtn;
            }
            int mnen = nen*12;
            if (mnen == 0) {
                return rtn;
            }
                  
            TimeSpan elapsed = DateTime.Today.Subtract(kdate);

            int mrest = mnen - (elapsed.Days/30);
            rtn.mrest = mrest;
            // Past the full life mrest goes negative and is clamped to 0, so pv becomes 0 rather
            // than negative. Example: nen 1 and 400 days give 12-13 = -1, stored as 0.
            if (mrest < 0) {
                mrest = 0;
                rtn.mrest = 0;
            }
            // Multiplying before dividing keeps precision in integer arithmetic: 1000*7/12 gives
            // 583, whereas dividing 7/12 first would give 0.
            long pv = kin * mrest / mnen;
            rtn.pv = pv;
            return rtn;
        }

        private void listView1_DoubleClick(object sender, System.EventArgs e) {

        }

        /// <summary>
        /// Saves the layout into tblPswdAL row 0 for the next Load. Size is skipped while minimized
        /// so a minimized size is never stored.
        /// </summary>
        private void Mainlist_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            DataRow r = frmM.tblPswdAL.Rows[0];
            r.BeginEdit();
            if (this.WindowState != System.Windows.Forms.FormWindowState.Minimized) {
                r["fw"] = this.Width;
                r["fh"] = this.Height;
            }
            r["w0"] = this.columnHeader0.Width;
            r["w1"] = this.columnHeader3.Width;
            r["w2"] = this.columnHeader1.Width;
            r["w3"] = this.columnHeader4.Width;
            r["w4"] = this.columnHeader5.Width;
            r["w6"] = this.columnHeader2.Width;
            r["ftn"] = this.listView1.Font.Name;
            r["ftsz"] = this.listView1.Font.Size;
            // Style code: italic adds 1 and bold adds 2, so bold italic is stored as 3.
            int nn = 0;
            if(this.listView1.Font.Italic){
                nn = nn + 1;
            }
            if(this.listView1.Font.Bold){
                nn = nn + 2;
            }
            r["ftst"] = nn;
            r.EndEdit();

        }

        /// <summary>
        /// Any header click advances the sort mode one step, 0 to 1 up to 4 and back to 0,
        /// whichever column was clicked, then rebuilds the list.
        /// </summary>
        private void listView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
            switch (this.ListSort) {
                case 0:
                    this.ListSort = 1;
                    break;
                case 1:
                    this.ListSort = 2;
                    break;
                case 2:
                    this.ListSort = 3;
                    break;
                case 3:
                    this.ListSort = 4;
                    break;
                case 4:
                    this.ListSort = 0;
                    break;
            }
            this.Dsplist();
        }

        /// <summary>
        /// Owner-draws each header: a tinted fill, a vertical line at its left edge and a bottom
        /// line, then the title in 9 pt bold of the list's font family. Left-aligned headers keep
        /// the default near alignment.
        /// </summary>
        private void listView1_DrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e) {
            using (StringFormat sf = new StringFormat()) {
                //文字位置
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
                e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, e.Bounds.Height - 1, 
                    e.Bounds.X + e.Bounds.Width, e.Bounds.Height - 1);

                // Text box inset 6 px on each side and 15 px tall.
                Rectangle rct = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 2, e.Bounds.Width - 12, 15);
                using (Font ft = new Font(this.listView1.Font.Name, 9, FontStyle.Bold)) {
                    e.Graphics.DrawString(e.Header.Text, ft, Brushes.Teal, rct, sf);
                }
            }
        }

        /// <summary>
        /// Owner-draws each cell: unselected rows get alCol behind black text on even indices (0,
        /// 2, 4 ...); selected rows get the system highlight with white text.
        /// </summary>
        private void listView1_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e) {
            StringFormat sf = new StringFormat();
            //文字位置
            switch (e.Header.TextAlign) {
                case HorizontalAlignment.Center:
                    sf.Alignment = StringAlignment.Center;
                    break;
                case HorizontalAlignment.Right:
                    sf.Alignment = StringAlignment.Far;
                    break;
            }

            // Text rectangle inset 6 px on each side and one line of the list font tall.
            Rectangle rct = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 1, e.Bounds.Width - 12, this.listView1.Font.Height);           
            // Leaves the bottom pixel row of the cell unpainted.
            Rectangle rc = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1);

            using (SolidBrush sBrs = new SolidBrush(this.alCol)) {
                if (!e.Item.Selected) {
                    int fcy = (e.Item.Index) % 2;
                    if (fcy == 0) {
                        e.Graphics.FillRectangle(sBrs, rc);
                    }                    
                    e.Graphics.DrawString(e.SubItem.Text, this.listView1.Font, Brushes.Black, rct, sf);
                } else {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, rc);
                    e.Graphics.DrawString(e.SubItem.Text, this.listView1.Font, Brushes.White, rct, sf);
                }
            }
            sf.Dispose();
        }

        /// <summary>
        /// Opens alhelp.txt in wrkDir through the shell; wrkDir is joined without a separator, so
        /// it must already end with one. Any failure shows a message instead.
        /// </summary>
        private void 使い方ToolStripMenuItem_Click(object sender, System.EventArgs e) {
            try {
                Process.Start(this.frmM.wrkDir + "alhelp.txt");
            } catch {
                MessageBox.Show("ヘルプファイルがなく、開けません");
            }
        }

        /// <summary>
        /// Same layout formula as Load, skipped while minimized, when Height does not reflect the
        /// normal size.
        /// </summary>
        private void Mainlist_Resize(object sender, System.EventArgs e) {
            if (this.WindowState != System.Windows.Forms.FormWindowState.Minimized) {
                this.listView1.Height = this.Height - 143 - 23 - 33;
                this.pictureBox1.Top = 26 + this.listView1.Height + 8;
                this.label1.Top = pictureBox1.Top + 45;
                this.comboBox1.Top = pictureBox1.Top;
            }
        }

        /// <summary>
        /// Abort callback that GetThumbnailImage requires; returning false lets the thumbnail
        /// finish.
        /// </summary>
        public bool ThumbnailCallback() {
            return false;
        }
        /// <summary>
        /// Previews the picture of the first selected row and fills the status bar: the memo for
        /// one selected row, totals for several. Uses list indices as dViewK positions.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, System.EventArgs e) {
            System.Windows.Forms.ListView.SelectedIndexCollection sic =
            this.listView1.SelectedIndices;
            if (sic.Count > 0) {
                string fcname = this.ImageDir + "\\" + this.dViewK[sic[0]]["picfname"].ToString();
                FileStream fs = null;
                try {
                    fs = new FileStream(fcname, FileMode.Open, FileAccess.Read);
                    Image im = Image.FromStream(fs);
                    int imw = im.Width;
                    int imh = im.Height;
                    // Fits the picture inside pictureBox1 and keeps its shape: portrait or square
                    // images fill the height, wider ones fill the width. Example: a 400x200 image
                    // in a 99x99 box gives aspect 2 and size 99x49, drawn at (0, 25).
                    double aspect = (double)imw / (double)imh;
                    if (aspect <= 1) {
                        imh = pictureBox1.Height;
                        imw = (int)(aspect * imh);
                    } else {
                        imw = pictureBox1.Width;
                        imh = (int)(imw / aspect);
                    }
                    Image.GetThumbnailImageAbort callBack = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                    Bitmap bmp1 = new Bitmap(im);
                    Image im1 = bmp1.GetThumbnailImage(imw, imh, callBack, IntPtr.Zero);

                    Bitmap canvas = new Bitmap(pictureBox1.Width, pictureBox1.Height);
                    // Disposes the previous canvas before replacing it, so each selection does not
                    // leave a bitmap behind.
                    if (pictureBox1.Image != null) pictureBox1.Image.Dispose();
                    pictureBox1.Image = (Image)canvas;
                    Graphics g = Graphics.FromImage(pictureBox1.Image);

                    Rectangle rectDest =
                        new Rectangle((pictureBox1.Width - imw) / 2, (pictureBox1.Height - imh) / 2,
                        im1.Width, im1.Height);
                    g.DrawImage(im1, rectDest);

                    im.Dispose();
                    im1.Dispose();
                    bmp1.Dispose();
                    g.Dispose();
                    fs.Close();
                } catch {
                    if (fs != null) fs.Close();
                    pictureBox1.Image = null;
                }
                if (sic.Count == 1) {
                    this.toolStripStatusLabel1.Text = this.dViewK[sic[0]]["mem"].ToString();
                } else {
                    long sumK = 0;
                    long sumP = 0;
                    // Sums kin and pv over every selected row; the value total is shown only under
                    // the index 1 filter.
                    for (int i = 0; i < sic.Count; i++) {
                        sumK = sumK + Convert.ToInt64(this.dViewK[sic[i]]["kin"]);
                        sumP = sumP + Convert.ToInt64(this.dViewK[sic[i]]["pv"]);
                    }
                    if (this.comboBox1.SelectedIndex == 1) {
                        this.toolStripStatusLabel1.Text = string.Format(@"選択取得金額合計：\{0:#,##0}   選択現在価額合計：\{1:#,##0}", sumK, sumP);
                    } else {
                        this.toolStripStatusLabel1.Text = string.Format(@"選択金額合計：\{0:#,##0}", sumK);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a record through InputAL, then rebuilds the list and selects the new row. The
        /// dialog's radio buttons are preset from the filter: index 2 checks radioButton2, the
        /// others check radioButton1.
        /// </summary>
        private void 新規作成ToolStripMenuItem_Click(object sender, System.EventArgs e) {
            InputAL frm2 = new InputAL(1, -10);
            frm2.Ft = this.listView1.Font;
            frm2.frmMain = this.frmM;
            if (this.comboBox1.SelectedIndex == 2) {
                frm2.radioButton1.Checked = false;
                frm2.radioButton2.Checked = true;
            } else {
                frm2.radioButton1.Checked = true;
                frm2.radioButton2.Checked = false;
            }
            if (frm2.ShowDialog() == DialogResult.OK) {
                // With a filter active, the filter follows the new record's radio choice so the
                // record is in view. Changing SelectedIndex already runs Dsplist through its
                // handler; the explicit call below covers the case where the index did not change.
                if (this.comboBox1.SelectedIndex != 0) {
                    if (frm2.radioButton1.Checked) {
                        this.comboBox1.SelectedIndex = 1;
                    } else {
                        this.comboBox1.SelectedIndex = 2;
                    }
                }
                this.Dsplist();
                // frm2.trID is used as the new record's ID. The key array must match the current
                // two-column sort, so date mode needs {kdate, ID}. Find returns -1 when the search
                // filter hides the row, and then nothing is selected.
                DataRow r = this.dTblTio.Rows.Find(frm2.trID);
                int dIndex = 0;
                switch (this.ListSort) {
                    case 0:
                        object[] ky = new object[2] { r["kdate"], r["ID"] };
                        dIndex = this.dViewK.Find(ky);
                        break;
                    case 1:
                        object[] ky1 = new object[2] { r["kin"], r["ID"] };
                        dIndex = this.dViewK.Find(ky1);
                        break;
                    case 2:
                        object[] ky2 = new object[2] { r["mrest"], r["ID"] };
                        dIndex = this.dViewK.Find(ky2);
                        break;
                    case 3:
                        object[] ky3 = new object[2] { r["pv"], r["ID"] };
                        dIndex = this.dViewK.Find(ky3);
                        break;
                    case 4:
                        object[] ky4 = new object[2] { r["aname"], r["ID"] };
                        dIndex = this.dViewK.Find(ky4);
                        break;
                }                
                if (dIndex >= 0) {
                    this.listView1.SelectedIndices.Add(dIndex);
                    this.listView1.EnsureVisible(dIndex);
                }
            }
        }

        /// <summary>
        /// Edits the first selected record and is also wired to the list's double click. The using
        /// block disposes the dialog; after OK the filter is adjusted, the list rebuilt and the
        /// same ID reselected, as in the add handler.
        /// </summary>
        private void 修正ToolStripMenuItem_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.ListView.SelectedIndexCollection sic =
            this.listView1.SelectedIndices;
            if (sic.Count > 0) {
                long thisID = Convert.ToInt64(this.dViewK[sic[0]]["ID"]);
                
                InputAL frm2 = new InputAL(2, thisID);
                frm2.Ft = this.listView1.Font;
                frm2.frmMain = this.frmM;

                using (frm2)
                if (frm2.ShowDialog() == DialogResult.OK) {
                    if (this.comboBox1.SelectedIndex != 0) {
                        if (frm2.radioButton1.Checked) {
                            this.comboBox1.SelectedIndex = 1;
                        } else {
                            this.comboBox1.SelectedIndex = 2;
                        }
                    }
                    this.Dsplist();
                    // Found again by ID because positions change once the list is rebuilt and
                    // resorted.
                    DataRow r = this.dTblTio.Rows.Find(thisID);

                    int dIndex = 0;
                    switch (this.ListSort) {
                        case 0:
                            object[] ky = new object[2] { r["kdate"], r["ID"] };
                            dIndex = this.dViewK.Find(ky);
                            break;
                        case 1:
                            object[] ky1 = new object[2] { r["kin"], r["ID"] };
                            dIndex = this.dViewK.Find(ky1);
                            break;
                        case 2:
                            object[] ky2 = new object[2] { r["mrest"], r["ID"] };
                            dIndex = this.dViewK.Find(ky2);
                            break;
                        case 3:
                            object[] ky3 = new object[2] { r["pv"], r["ID"] };
                            dIndex = this.dViewK.Find(ky3);
                            break;
                        case 4:
                            object[] ky4 = new object[2] { r["aname"], r["ID"] };
                            dIndex = this.dViewK.Find(ky4);
                            break;
                    }
                    if (dIndex >= 0) {
                        this.listView1.SelectedIndices.Add(dIndex);
                        this.listView1.EnsureVisible(dIndex);
                    }
                }

            }           
        }

        /// <summary>
        /// Deletes only the first selected record, after a Yes/No prompt that shows its name. The
        /// row is looked up in tblTrAL by ID, its picture file is removed if present with delete
        /// errors ignored, and Dsplist's CurrentRows views then leave the row out.
        /// </summary>
        private void 削除ToolStripMenuItem_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.ListView.SelectedIndexCollection sic =
            this.listView1.SelectedIndices;

            if (sic.Count > 0) {
                string r = this.dViewK[sic[0]]["aname"].ToString();
                if (MessageBox.Show(r + " を削除します。", "確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.No) {
                    return;
                }
                DataRowView drv = this.dViewK[sic[0]];
                DataRow dr = this.frmM.tblTrAL.Rows.Find(drv["ID"]);
                string s = dr["picfname"].ToString();
                if (System.IO.File.Exists(this.ImageDir + "\\" + s)) {
                    try {
                        System.IO.File.Delete(this.ImageDir + "\\" + s);
                    } catch { }
                }
                dr.BeginEdit();
                dr.Delete();
                dr.EndEdit();
                this.Dsplist();
            }          
        }

        private void button1_Click(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Resets the check marks each time the sort menu is hovered so that exactly one matches
        /// ListSort, including changes made by header clicks.
        /// </summary>
        private void ソートToolStripMenuItem_MouseEnter(object sender, System.EventArgs e) {
            this.日付順ToolStripMenuItem.Checked = false;
            this.金額順ToolStripMenuItem.Checked = false;
            this.残り月数順ToolStripMenuItem.Checked = false;
            this.現在価額順ToolStripMenuItem.Checked = false;
            this.名前順ToolStripMenuItem.Checked = false;
            switch (this.ListSort) {
                case 0:
                    this.日付順ToolStripMenuItem.Checked = true;
                    break;
                case 1:
                    this.金額順ToolStripMenuItem.Checked = true;
                    break;
                case 2:
                    this.残り月数順ToolStripMenuItem.Checked = true;
                    break;
                case 3:
                    this.現在価額順ToolStripMenuItem.Checked = true;
                    break;
                case 4:
                    this.名前順ToolStripMenuItem.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Each sort item sets its mode and rebuilds; the numbers must match the switch in Dsplist.
        /// </summary>
        private void 日付順ToolStripMenuItem_Click(object sender, System.EventArgs e) {
            this.ListSort = 0;
            this.Dsplist();
        }

        private void 金額順ToolStripMenuItem_Click(object sender, System.EventArgs e) {
            this.ListSort = 1;
            this.Dsplist();
        }

        private void 残り月数順ToolStripMenuItem_Click(object sender, System.EventArgs e) {
            this.ListSort = 2;
            this.Dsplist();
        }

        private void 現在価額順ToolStripMenuItem_Click(object sender, System.EventArgs e) {
            this.ListSort = 3;
            this.Dsplist();
        }

        private void 名前順ToolStripMenuItem_Click(object sender, System.EventArgs e) {
            this.ListSort = 4;
            this.Dsplist();
        }

        /// <summary>
        /// Opens the Search dialog prefilled with the current text and mode. On OK, a true
        /// frm.schFlg keeps the entered text and picks name search when radioButton1 is checked,
        /// memo search otherwise; a false one clears the search. Cancel changes nothing.
        /// </summary>
        private void 検索ToolStripMenuItem_Click(object sender, System.EventArgs e) {
            Search frm = new Search();
            frm.frmM = this.frmM;
            frm.textBox1.Font = this.listView1.Font;
            frm.textBox1.Text = strSearch;
            frm.textBox1.SelectionStart = frm.textBox1.TextLength;
            frm.radioButton2.Checked = ! this.schFlg;
            if (frm.ShowDialog() == DialogResult.OK) {
                if (frm.schFlg) {
                    this.strSearch = frm.textBox1.Text;
                    if (frm.radioButton1.Checked) {
                        this.schFlg = true;
                    } else {
                        this.schFlg = false;
                    }
                } else {
                    this.strSearch = "";
                }
                this.Dsplist();
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Stops this from running before Load has created dTblTio.
            if (this.loadFlg) {
                this.Dsplist();
            }
        }

        /// <summary>
        /// Changes the row tint with the standard colour dialog when frmM.selcolFlg is set, or with
        /// DspCol otherwise. Either way the colour is stored as ARGB in alColnum and written to
        /// tblConfg row 0, and the list is rebuilt so it repaints.
        /// </summary>
        private void リストカラーToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (this.frmM.selcolFlg) {
                this.colorDialog1.FullOpen = true;
                this.colorDialog1.AllowFullOpen = true;
                this.colorDialog1.SolidColorOnly = false;
                this.colorDialog1.Color = Color.FromArgb(this.alColnum);
                if (this.colorDialog1.ShowDialog() == DialogResult.OK) {
                    this.alCol = this.colorDialog1.Color;
                    this.alColnum = this.alCol.ToArgb();
                    this.Dsplist();
                    DataRow dr = this.frmM.tblConfg.Rows[0];
                    dr.BeginEdit();
                    dr["alColnum"] = this.alColnum;
                    dr.EndEdit();
                }
            } else {
                DspCol fAD1 = new DspCol();
                fAD1.frmM = this.frmM;
                fAD1.selcol = this.alCol.Name;
                fAD1.selrgb = this.alCol;
                if (fAD1.ShowDialog() == DialogResult.OK) {
                    this.alCol = fAD1.selrgb;
                    this.alColnum = this.alCol.ToArgb();
                    this.Dsplist();
                    DataRow dr = this.frmM.tblConfg.Rows[0];
                    dr.BeginEdit();
                    dr["alColnum"] = this.alColnum;
                    dr.EndEdit();
                }
            }
        }

        /// <summary>
        /// Writes the rows of dViewK, so the current filter, search and sort decide what is
        /// exported and in what order. Numbers are plain digits and dates yy/MM/dd; rows with
        /// inoFlg true get empty value and months.
        /// </summary>
        private void xML出力ToolStripMenuItem_Click(object sender, System.EventArgs e) {
            this.saveFileDialog1.Filter = @"XMLﾌｧｲﾙ(*.xml)|*.xml";
            this.saveFileDialog1.FileName = "";
            this.saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK) {
                XmlTextWriter xw = null;
                try {
                    string fname = this.saveFileDialog1.FileName;

                    xw = new XmlTextWriter(fname, Encoding.UTF8);
                    xw.Formatting = Formatting.Indented;
                    // Passing true writes standalone="yes" in the XML declaration.
                    xw.WriteStartDocument(true);
                    xw.WriteStartElement("Output");

                    for (int i = 0; i < this.dViewK.Count; i++) {
                        xw.WriteStartElement("trans");
                        string dop, dokin, dopv, dodate, dom;
                        string nrstr = "";
                        dop = this.dViewK[i]["aname"].ToString();
                        dokin = dopv = dodate = dom = "";
                        long pkin = Convert.ToInt64(this.dViewK[i]["kin"]);
                        dokin = string.Format(@"{0:0}", pkin);
                        dodate = string.Format(@"{0:yy/MM/dd}", this.dViewK[i]["kdate"]);

                        if (Convert.ToBoolean(this.dViewK[i]["inoFlg"])) {
                            dopv = "";
                            nrstr = "";
                        } else {
                            dopv = string.Format(@"{0:0}", this.dViewK[i]["pv"]);
                            nrstr = this.dViewK[i]["mrest"].ToString();
                        }
                        dom = this.dViewK[i]["mem"].ToString();

                        xw.WriteElementString("名称", dop);
                        xw.WriteElementString("金額", dokin);
                        xw.WriteElementString("現在価額", dopv);
                        xw.WriteElementString("日付", dodate);
                        xw.WriteElementString("残り月数", nrstr);
                        xw.WriteElementString("メモ", dom);

                        xw.WriteEndElement();
                    }
                    xw.WriteEndElement();
                    xw.Close();
                    MessageBox.Show("出力完了", "通知");
                } catch {
                    // On any error the writer is closed if it was opened, and failure is reported.
                    if (xw != null) xw.Close();
                    MessageBox.Show("出力失敗", "通知");
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Disposes the designer container and the components it owns before the base form
            // cleans up.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainlistAL));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.CSVoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xML出力ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ソートToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.日付順ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.金額順ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.残り月数順ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.現在価額順ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.名前順ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.検索ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.リストカラーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader0 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.修正ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新規作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CSVoutToolStripMenuItem,
            this.ソートToolStripMenuItem,
            this.検索ToolStripMenuItem,
            this.設定ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(740, 26);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // CSVoutToolStripMenuItem
            // 
            this.CSVoutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xML出力ToolStripMenuItem});
            this.CSVoutToolStripMenuItem.Name = "CSVoutToolStripMenuItem";
            this.CSVoutToolStripMenuItem.Size = new System.Drawing.Size(68, 22);
            this.CSVoutToolStripMenuItem.Text = "ファイル";
            // 
            // xML出力ToolStripMenuItem
            // 
            this.xML出力ToolStripMenuItem.Name = "xML出力ToolStripMenuItem";
            this.xML出力ToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.xML出力ToolStripMenuItem.Text = "XML出力";
            this.xML出力ToolStripMenuItem.Click += new System.EventHandler(this.xML出力ToolStripMenuItem_Click);
            // 
            // ソートToolStripMenuItem
            // 
            this.ソートToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.日付順ToolStripMenuItem,
            this.金額順ToolStripMenuItem,
            this.残り月数順ToolStripMenuItem,
            this.現在価額順ToolStripMenuItem,
            this.名前順ToolStripMenuItem});
            this.ソートToolStripMenuItem.Name = "ソートToolStripMenuItem";
            this.ソートToolStripMenuItem.Size = new System.Drawing.Size(56, 22);
            this.ソートToolStripMenuItem.Text = "ソート";
            this.ソートToolStripMenuItem.MouseEnter += new System.EventHandler(this.ソートToolStripMenuItem_MouseEnter);
            // 
            // 日付順ToolStripMenuItem
            // 
            this.日付順ToolStripMenuItem.Name = "日付順ToolStripMenuItem";
            this.日付順ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.日付順ToolStripMenuItem.Text = "日付順";
            this.日付順ToolStripMenuItem.Click += new System.EventHandler(this.日付順ToolStripMenuItem_Click);
            // 
            // 金額順ToolStripMenuItem
            // 
            this.金額順ToolStripMenuItem.Name = "取得金額順ToolStripMenuItem";
            this.金額順ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.金額順ToolStripMenuItem.Text = "金額順";
            this.金額順ToolStripMenuItem.Click += new System.EventHandler(this.金額順ToolStripMenuItem_Click);
            // 
            // 残り月数順ToolStripMenuItem
            // 
            this.残り月数順ToolStripMenuItem.Name = "残り月数順ToolStripMenuItem";
            this.残り月数順ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.残り月数順ToolStripMenuItem.Text = "残り月数順";
            this.残り月数順ToolStripMenuItem.Click += new System.EventHandler(this.残り月数順ToolStripMenuItem_Click);
            // 
            // 現在価額順ToolStripMenuItem
            // 
            this.現在価額順ToolStripMenuItem.Name = "現在価額順ToolStripMenuItem";
            this.現在価額順ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.現在価額順ToolStripMenuItem.Text = "現在価額順";
            this.現在価額順ToolStripMenuItem.Click += new System.EventHandler(this.現在価額順ToolStripMenuItem_Click);
            // 
            // 名前順ToolStripMenuItem
            // 
            this.名前順ToolStripMenuItem.Name = "名前順ToolStripMenuItem";
            this.名前順ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.名前順ToolStripMenuItem.Text = "名称順";
            this.名前順ToolStripMenuItem.Click += new System.EventHandler(this.名前順ToolStripMenuItem_Click);
            // 
            // 検索ToolStripMenuItem
            // 
            this.検索ToolStripMenuItem.Name = "検索ToolStripMenuItem";
            this.検索ToolStripMenuItem.Size = new System.Drawing.Size(68, 22);
            this.検索ToolStripMenuItem.Text = "名称検索";
            this.検索ToolStripMenuItem.Click += new System.EventHandler(this.検索ToolStripMenuItem_Click);
            // 
            // 設定ToolStripMenuItem
            // 
            this.設定ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.リストカラーToolStripMenuItem});
            this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            this.設定ToolStripMenuItem.Size = new System.Drawing.Size(44, 22);
            this.設定ToolStripMenuItem.Text = "設定";
            // 
            // リストカラーToolStripMenuItem
            // 
            this.リストカラーToolStripMenuItem.Name = "リストカラーToolStripMenuItem";
            this.リストカラーToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.リストカラーToolStripMenuItem.Text = "リストカラー";
            this.リストカラーToolStripMenuItem.Click += new System.EventHandler(this.リストカラーToolStripMenuItem_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader0,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 26);
            this.listView1.Name = "listView1";
            this.listView1.OwnerDraw = true;
            this.listView1.Size = new System.Drawing.Size(740, 196);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView1_DrawColumnHeader);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new System.EventHandler(this.修正ToolStripMenuItem_Click);
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView1_DrawSubItem);
            // 
            // columnHeader0
            // 
            this.columnHeader0.Text = "名称";
            this.columnHeader0.Width = 144;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "金額";
            this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader1.Width = 66;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "現在価額";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "日付";
            this.columnHeader3.Width = 90;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "残り月数";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "メモ";
            this.columnHeader5.Width = 296;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.修正ToolStripMenuItem,
            this.新規作成ToolStripMenuItem,
            this.toolStripSeparator1,
            this.削除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 76);
            // 
            // 修正ToolStripMenuItem
            // 
            this.修正ToolStripMenuItem.Name = "修正ToolStripMenuItem";
            this.修正ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.修正ToolStripMenuItem.Text = "編集";
            this.修正ToolStripMenuItem.Click += new System.EventHandler(this.修正ToolStripMenuItem_Click);
            // 
            // 新規作成ToolStripMenuItem
            // 
            this.新規作成ToolStripMenuItem.Name = "新規作成ToolStripMenuItem";
            this.新規作成ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.新規作成ToolStripMenuItem.Text = "新規作成";
            this.新規作成ToolStripMenuItem.Click += new System.EventHandler(this.新規作成ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(121, 6);
            // 
            // 削除ToolStripMenuItem
            // 
            this.削除ToolStripMenuItem.Name = "削除ToolStripMenuItem";
            this.削除ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.削除ToolStripMenuItem.Text = "削除";
            this.削除ToolStripMenuItem.Click += new System.EventHandler(this.削除ToolStripMenuItem_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Cornsilk;
            this.pictureBox1.Location = new System.Drawing.Point(42, 232);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(99, 99);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Sienna;
            this.label1.Location = new System.Drawing.Point(261, 282);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 15);
            this.label1.TabIndex = 3;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 340);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(740, 23);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(134, 18);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "すべて",
            "資産",
            "日記"});
            this.comboBox1.Location = new System.Drawing.Point(264, 245);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 20);
            this.comboBox1.TabIndex = 5;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // MainlistAL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Cornsilk;
            this.ClientSize = new System.Drawing.Size(740, 363);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(756, 400);
            this.Name = "MainlistAL";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "資産・日記リスト";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Mainlist_FormClosing);
            this.Resize += new System.EventHandler(this.Mainlist_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
