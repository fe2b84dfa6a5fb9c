/*
 * Holds the whole household ledger in one DataSet and is the hub every other window goes through.
 * The constructor defines each table's columns, openFile fills them from an XML file or seeds a
 * new book and sets the period pickers, and saveFile writes them back. The tables are exposed as
 * internal fields, so the modal forms opened from the menu read and edit the same rows, and
 * askSave uses the DataSet's pending changes to decide whether to prompt before opening another
 * file or closing.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PELVORIO
{
    public partial class Main : Form
    {
        #region メンバー変数
        /// <summary>
        /// A blank 16x16 icon shared by child dialogs; PayInfo assigns it on load.
        /// </summary>
        internal Icon PELVORIOIcon = Icon.FromHandle(new Bitmap(16, 16).GetHicon());	//アイコン（空白）
        internal Color bscCol = Color.Cornsilk;		//画面の背景色
        internal Color detMainCol = Color.LightCyan;	//伝票詳細の縞模様
        internal Color detHstCol = Color.Honeydew;		//履歴の縞模様
        internal int cDwdth = 90;		//日付の列幅
        internal int cAwdth = 110;		//科目名・相手先の列幅
        internal int cKinwdth = 90;		//金額の列幅
        internal bool selcolFlg = false;	//true:ColorDialog false:DspCol
        /// <summary>
        /// These IDs follow the seed order in newBook: the 15th name is 前払費用 and the 7th is
        /// クレジットカード, so reordering that list changes what they point to.
        /// </summary>
        internal long MAeID = 15;		//前払費用
        internal long CReID = 7;		//クレジットカード

        internal string filepath;		//データファイル
        internal string wrkDir = AppDomain.CurrentDomain.BaseDirectory;	//プログラムのフォルダ

        private DataSet ds;
        /// <summary>
        /// Each field refers to a table inside ds, so edits made through them by other forms show
        /// up in ds.HasChanges and are written by saveFile.
        /// </summary>
        internal DataTable mstK, mstK2, mstK3, mstA, tblTr, tblPtr, tblKacc, tblTrAL, tblCre;
        internal DataTable tblPswd, tblConfg, tblPswdAL;
        #endregion

        public Main()
        {
            InitializeComponent();
            ds = new DataSet("PELVORIO");
            // Columns are given as "name:type"; tables built with pk true are keyed on ID, so
            // adding a row with an existing ID raises a constraint error.
            mstK = addTable("mstK", true, "ID:Int64", "mname:String", "bmemo:String", "sNum:Int64", "asFlg:Int32");
            mstK2 = addTable("mstK2", true, "ID:Int64", "mname:String", "bmemo:String", "sNum:Int64", "pID:Int64", "asFlg:Int32");
            mstK3 = addTable("mstK3", true, "ID:Int64", "mname:String", "bmemo:String", "sNum:Int64", "pID:Int64", "ppID:Int64", "asFlg:Int32",
                "ppmFlg:Boolean", "ppmMem:String", "ppmID:Int64", "dcut:Int32", "yoku:Int32", "dpay:Int32", "payID:Int64");
            mstA = addTable("mstA", true, "ID:Int64", "mname:String", "sNum:Int64");
            tblPtr = addTable("tblPtr", true, "ID:Int64", "pdate:DateTime", "aID:Int64", "sID:Int64", "kin:Int64", "mem:String");
            tblTr = addTable("tblTr", true, "ID:Int64", "pID:Int64", "pdate:DateTime", "kID:Int64", "kpID:Int64", "kppID:Int64", "kpppID:Int64",
                "sID:Int64", "spID:Int64", "sppID:Int64", "spppID:Int64", "aID:Int64", "kinDb:Int64", "kinCr:Int64", "mem:String", "ppmNum:Int64", "ALid:Int64");
            tblKacc = addTable("tblKacc", false, "ID:Int32", "kID:Int64", "kLevel:Int32", "knum:Int32", "asFlg:Int32", "plFlg:Boolean", "mname:String");
            tblTrAL = addTable("tblTrAL", true, "ID:Int64", "kdate:DateTime", "aname:String", "picfname:String", "zeroFlg:Boolean", "kin:Int64",
                "mem:String", "nen:Int32", "inoFlg:Boolean");
            tblCre = addTable("tblCre", false, "ID:Int64", "motoPtrID:Int64", "mem:String", "kin:Int64", "creID:Int64", "payID:Int64",
                "dpay:DateTime", "payStr:String", "compFlg:Boolean");
            tblPswd = addTable("tblPswd", false, "getu:Int32", "nichi:Int32", "nenFlg:Int32", "getuFlg:Int32", "Imode:Int32");
            tblConfg = addTable("tblConfg", false, "motoCol:Int32", "amotoCol:Int32", "alColnum:Int32");
            tblPswdAL = addTable("tblPswdAL", false, "fw:Int32", "fh:Int32", "w0:Int32", "w1:Int32", "w2:Int32", "w3:Int32", "w4:Int32", "w6:Int32",
                "ftn:String", "ftsz:Single", "ftst:Int32");
        }

        //テーブルを作る（列は「名前:型」）
        private DataTable addTable(string name, bool pk, params string[] cols)
        {
            DataTable tbl = ds.Tables.Add(name);
            foreach (string c in cols)
            {
                string[] s = c.Split(':');
                // For example "kin:Int64" becomes column kin of type System.Int64, so the part
                // after the colon must name a type in the System namespace.
                tbl.Columns.Add(s[0], Type.GetType("System." + s[1]));
            }
            if (pk)
                tbl.PrimaryKey = new DataColumn[] { tbl.Columns["ID"] };
            return tbl;
        }

        //データファイルを開く（無ければ新しい帳簿を作る）
        internal void openFile(string path)
        {
            // Clear empties every table but keeps its columns, so the read below fills the schema
            // defined in the constructor.
            ds.Clear();
            // IgnoreSchema skips the schema that saveFile embeds and loads only data fitting the
            // existing tables; a missing path seeds a new book in memory, which reaches disk only
            // on save.
            if (File.Exists(path))
                ds.ReadXml(path, XmlReadMode.IgnoreSchema);
            else
                newBook();
            // Marks loaded or seeded rows as unchanged, so askSave does not prompt for data that
            // was only opened.
            ds.AcceptChanges();
            filepath = path;
            this.Text = "PELVORIO - " + Path.GetFileName(path);

            // The period starts on day nichi of this month, or of last month if that day is still
            // ahead: with today the 10th and nichi 25 it runs from last month's 25th to this
            // month's 24th. tblPswd needs a row, and nichi must exist in the current month, since
            // the DateTime constructor rejects other days.
            int nichi = Convert.ToInt32(tblPswd.Rows[0]["nichi"]);
            DateTime td = DateTime.Today;
            DateTime df = new DateTime(td.Year, td.Month, nichi);
            if (df > td)
                df = df.AddMonths(-1);
            dateTimePicker1.Value = df;
            dateTimePicker2.Value = df.AddMonths(1).AddDays(-1);
        }

        //データファイルを保存する
        internal void saveFile()
        {
            // AcceptChanges runs only after the write succeeds, so a failed write leaves changes
            // pending and askSave still prompts.
            ds.WriteXml(filepath, XmlWriteMode.WriteSchema);
            ds.AcceptChanges();
        }

        //新しい帳簿：設定と最初の科目
        private void newBook()
        {
            // nichi is 1, so a new book's period is the calendar month; the tblPswdAL row stays
            // all null, so the list handler keeps the main font.
            tblPswd.Rows.Add(1, 1, 0, 0, 0);
            tblConfg.Rows.Add(Color.LightCyan.ToArgb(), Color.LightCyan.ToArgb(), Color.LightCyan.ToArgb());
            tblPswdAL.Rows.Add();
            string[] nm = { "給与", "その他収入", "食費", "日用品", "現金", "普通預金", "クレジットカード", "住居費",
                "水道光熱費", "通信費", "交通費", "医療費", "雑費", "立替金", "前払費用", "借入金" };
            // fl[i] is the asFlg of account nm[i]; the order of the two parallel arrays fixes the
            // IDs 1 to 16.
            int[] fl = { 0, 0, 1, 1, 2, 2, 4, 1, 1, 1, 1, 1, 1, 3, 3, 4 };
            for (int i = 0; i < nm.Length; i++)
            {
                long id = i + 1;
                mstK.Rows.Add(id, nm[i], "", 0, fl[i]);
                // Each account gets the same ID at all three levels, with pID and ppID pointing to
                // itself; mstK3 columns not set here stay null.
                mstK2.Rows.Add(id, nm[i], "", 0, id, fl[i]);
                DataRow dr = mstK3.NewRow();
                dr["ID"] = id; dr["mname"] = nm[i]; dr["bmemo"] = ""; dr["sNum"] = 0;
                dr["pID"] = id; dr["ppID"] = id; dr["asFlg"] = fl[i]; dr["ppmFlg"] = false;
                mstK3.Rows.Add(dr);
                // Accounts with asFlg 2, 3 or 4 get one zero-amount tblTr row with a fixed early
                // date, -10 in pID, the k columns and aID, the account ID in sID to sppID and its
                // asFlg in spppID.
                if (fl[i] > 1)
                    tblTr.Rows.Add(tblTr.Rows.Count + 1, -10, new DateTime(1900, 1, 1), -10, -10, -10, -10,
                        id, id, id, fl[i], -10, 0, 0);
            }
        }

        #region イベントハンドラ
        /// <summary>
        /// Prompts first because openFile clears ds; the dialog does not require an existing file,
        /// so a new name starts a new book.
        /// </summary>
        private void 開くToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!askSave())
                return;
            openFileDialog1.FileName = filepath;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                openFile(openFileDialog1.FileName);
        }

        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFile();
        }

        private void 終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        //変更があれば保存を確認する（false:取消）
        private bool askSave()
        {
            // Yes saves and continues, No continues without saving, Cancel returns false so the
            // caller stops; with no pending changes nothing is asked.
            if (!ds.HasChanges())
                return true;
            DialogResult r = MessageBox.Show("変更を保存しますか？", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (r == DialogResult.Yes)
                saveFile();
            return r != DialogResult.Cancel;
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !askSave();
        }

        /// <summary>
        /// Each menu handler opens a modal form, passing this form as frmM, through which the
        /// shared tables are reached, and the main font as Ft.
        /// </summary>
        private void 科目編集ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Ktree frm = new Ktree();
            frm.frmM = this;
            frm.Ft = Font;
            frm.editmodeflg = true;
            frm.ShowDialog();
        }

        private void 伝票入力ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InputI frm = new InputI(1, -10);
            frm.frmM = this;
            frm.Ft = Font;
            frm.ShowDialog();
        }

        private void 科目別元帳ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Mototyo frm = new Mototyo();
            frm.frmM = this;
            frm.Ft = Font;
            frm.ShowDialog();
        }

        private void 相手先別元帳ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AMototyo frm = new AMototyo();
            frm.frmM = this;
            frm.Ft = Font;
            frm.ShowDialog();
        }

        private void 資産負債残高ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Bs frm = new Bs();
            frm.frmM = this;
            frm.Ft = Font;
            frm.ShowDialog();
        }

        private void 損益計算ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProfitLoss frm = new ProfitLoss();
            frm.frmM = this;
            frm.Ft = Font;
            frm.ShowDialog();
        }

        private void キャッシュフローToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cf frm = new Cf();
            frm.frmM = this;
            frm.Ft = Font;
            frm.ShowDialog();
        }

        private void 円グラフToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cgraph frm = new Cgraph();
            frm.frmM = this;
            frm.Ft = Font;
            frm.ShowDialog();
        }

        private void 比較分析ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Ana frm = new Ana();
            frm.frmM = this;
            frm.Ft = Font;
            frm.ShowDialog();
        }

        private void 月次推移ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Getuji frm = new Getuji();
            frm.frmM = this;
            frm.Ft = Font;
            frm.ShowDialog();
        }

        private void 月次キャッシュフローToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GetujiCsh frm = new GetujiCsh();
            frm.frmM = this;
            frm.Ft = Font;
            frm.ShowDialog();
        }

        private void 資産日記リストToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainlistAL frm = new MainlistAL();
            frm.frmM = this;
            frm.Ft = Font;
            DataRow r = tblPswdAL.Rows[0];
            // ftst is a bit set where 1 adds italic and 2 adds bold, so 3 gives bold italic; the
            // saved name and size replace the main font only when a name was stored.
            if (!r.IsNull("ftn"))   //前回のフォント（ftst 1:斜体 2:太字）
            {
                int st = Convert.ToInt32(r["ftst"]);
                frm.Ft = new Font(r["ftn"].ToString(), Convert.ToSingle(r["ftsz"]),
                    ((st & 1) != 0 ? FontStyle.Italic : 0) | ((st & 2) != 0 ? FontStyle.Bold : 0));
            }
            frm.ShowDialog();
        }

        private void 前払個数管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Ppm frm = new Ppm();
            frm.frmM = this;
            frm.Ft = Font;
            frm.ShowDialog();
        }
        #endregion
    }
}
