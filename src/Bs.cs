using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;

namespace PELVORIO
{
    public partial class Bs : Form
    {
        #region メンバー変数
        private int pos = 0;

        private long prntIncome = 0;	//科目ごと
        private long prntPaymnt = 0;
        private long cshTotal = 0;		//表示金額合計
        private int IncomCnt = 0;			//プリント対象科目数
        private int CshCnt = 0;			//プリント対象科目数

        private int getu = 0;
        private int nichi = 0;

        private DataSet hstDataSet; //集計用のローカルデータベース
        private DataTable dTblHst;
        private DataTable dTblHst2;
        private DataView dView;  //集計用の作業ビュー

        internal Main frmM;	//親フォーム用変数

        internal Font Ft;

        DataView dVprof;
        DataView dVloss;

        DateTime df;
        DateTime dt;

        List<Int32> listSyu;
        List<Int32> listHi;

        long denno;			//伝票№
        internal long denNo
        {
            get { return denno; }
            set { denno = value; }
        }

        long totalkin;		//修正前の金額
        internal long totalKin
        {
            get { return totalkin; }
            set { totalkin = value; }
        }

        #endregion

        public Bs()
        {
            InitializeComponent();
        }

        #region イベントハンドラ

        //この画面が表示されるときの処理
        private void detail_Load(object sender, EventArgs e)
        {
            //画面で使われているフォントを統一する
            Icon = frmM.PELVORIOIcon;
            this.BackColor = frmM.bscCol;		//画面の背景色
            listView1.Font = listView2.Font = Ft;
            comboBoxLevel.SelectedIndex = 0;
            columnHeader2.Width = columnHeader6.Width = frmM.cKinwdth;
            columnHeader1.Width = columnHeader5.Width = listView1.Width - frmM.cKinwdth - 25;
            getu = Convert.ToInt32(frmM.tblPswd.Rows[0]["getu"]);
            nichi = Convert.ToInt32(frmM.tblPswd.Rows[0]["nichi"]);
            //集計用のローカルテーブルを作成する
            hstDataSet = new DataSet("HstDataset");
            dTblHst = hstDataSet.Tables.Add("Hst");
            dTblHst.Columns.Add("ID", System.Type.GetType("System.Int64"));
            dTblHst.Columns.Add("trnsType", System.Type.GetType("System.Int32"));
            dTblHst.Columns.Add("asFlg", System.Type.GetType("System.Int32"));
            dTblHst.Columns.Add("kamoku", System.Type.GetType("System.String"));
            dTblHst.Columns.Add("kin", System.Type.GetType("System.Int64"));
            dTblHst.PrimaryKey = new DataColumn[] {
            dTblHst.Columns["ID"]};

            dTblHst2 = hstDataSet.Tables.Add("Hst2");
            dTblHst2.Columns.Add("ID", System.Type.GetType("System.Int64"));
            dTblHst2.Columns.Add("trnsType", System.Type.GetType("System.Int32"));
            dTblHst2.Columns.Add("kamoku", System.Type.GetType("System.String"));
            dTblHst2.Columns.Add("kin", System.Type.GetType("System.Int64"));
            dTblHst2.Columns.Add("asFlg", System.Type.GetType("System.Int32"));
            dTblHst2.Columns.Add("kinG", System.Type.GetType("System.Int64"));
            dTblHst2.Columns.Add("pID", System.Type.GetType("System.Int64"));
            dTblHst2.PrimaryKey = new DataColumn[] {
            dTblHst2.Columns["ID"]};

            listHi = new List<Int32>();
            listSyu = new List<Int32>();
            dspList();
        }

        private void listView1_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            StringFormat StrFormat = new StringFormat();

            switch (e.Header.TextAlign)
            {
                case HorizontalAlignment.Center:
                    StrFormat.Alignment = StringAlignment.Center;
                    break;
                case HorizontalAlignment.Right:
                    StrFormat.Alignment = StringAlignment.Far;
                    break;
            }
            Rectangle rect;     // Subitem bound rectangle
            rect = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 1, e.Bounds.Width - 12, listView1.Font.Height);
            Rectangle rect2 = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1);
            if (e.Item.Selected == false)
            {
                int a = e.Item.Index % 2;
                if (a == 0)
                {
                    e.Graphics.FillRectangle(Brushes.LemonChiffon, rect2);
                }
                e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.Black, rect, StrFormat);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, rect2);
                e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.White, rect, StrFormat);
            }
            StrFormat.Dispose();
        }

        private void listView1_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            using (StringFormat StrFormat = new StringFormat())
            {
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Center:
                        StrFormat.Alignment = StringAlignment.Center;
                        break;
                    case HorizontalAlignment.Right:
                        StrFormat.Alignment = StringAlignment.Far;
                        break;
                }
                e.Graphics.FillRectangle(Brushes.Honeydew, e.Bounds);
                e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, 0, e.Bounds.X, e.Bounds.Height);
                e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, e.Bounds.Height - 1, e.Bounds.X + e.Bounds.Width, e.Bounds.Height - 1);
                Rectangle rect = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 3, e.Bounds.Width - 12, 17);
                using (Font fnt = new Font("Helvetica", 10, FontStyle.Bold))
                {
                    e.Graphics.DrawString(e.Header.Text, fnt, Brushes.Teal, rect, StrFormat);
                }
            }
        }

        #endregion

        #region メソッド

        //リストを表示する
        private void dspList()
        {
            DateTime Tdt;
            listView1.Items.Clear();
            listView2.Items.Clear();
            dTblHst.Clear();
            dTblHst2.Clear();
            listSyu.Clear();
            listHi.Clear();
            long totalFS = 0;
            long prFS = 0;
            long totalGenkin = 0;

            //ヘッダの文字設定
            columnHeader1.Text = "科目名";
            columnHeader5.Text = "科目名";

            Tdt = dateTimePicker1.Value;
            dt = Tdt.Date;

            var dtFrst = new DateTime(dt.Year, dt.Month, nichi);
            if (dtFrst.CompareTo(dt) <= 0)
            {
                df = dtFrst;
            }
            else
            {
                df = dtFrst.AddMonths(-1);
            }

            DataView mstView = new DataView(frmM.mstK, "asFlg>=2", "ID ASC", DataViewRowState.CurrentRows);

            int sMode = comboBoxLevel.SelectedIndex;

            for (int i = 0; i < mstView.Count; i++)
            {
                string kamt = "";
                kamt = "((kppID=" + mstView[i]["ID"].ToString() + ") OR (sppID=" + mstView[i]["ID"].ToString() + "))";
                dView = new DataView(frmM.tblTr, kamt + " AND pdate<=#" + dt.ToString() + "#", "ID ASC", DataViewRowState.CurrentRows);

                long kss = 0;
                for (int j = 0; j < dView.Count; j++)
                {
                    DataRowView drv = dView[j];
                    long kcode = Convert.ToInt64(mstView[i]["ID"]);
                    int drcr = -1;
                    int dp = 0;

                    if (kcode == Convert.ToInt64(drv["kppID"]))
                    {
                        dp = 1;
                        drcr = 0;
                    }
                    if (kcode == Convert.ToInt64(drv["sppID"]))
                    {
                        dp++;
                        drcr = 1;
                    }
                    if (dp == 2)
                    {
                        drcr = 2;
                    }
                    if (drcr == 0)
                    {
                        long xDb = Convert.ToInt64(drv["kinDb"]);
                        long xCr = Convert.ToInt64(drv["kinCr"]);
                        kss += xCr - xDb;
                    }
                    else if (drcr == 1)
                    {
                        long xDb = Convert.ToInt64(drv["kinDb"]);
                        long xCr = Convert.ToInt64(drv["kinCr"]);
                        kss += xDb - xCr;
                    }
                }
                string kmx = "";
                kmx = mstView[i]["mname"].ToString();
                if (Convert.ToInt32(mstView[i]["asFlg"]) == 2)
                {
                    var rRow = dTblHst.NewRow();
                    rRow["ID"] = mstView[i]["ID"];
                    rRow["kamoku"] = kmx;
                    rRow["trnsType"] = 0;
                    rRow["asFlg"] = 2;
                    rRow["kin"] = kss;
                    dTblHst.Rows.Add(rRow);
                    totalFS += kss;

                    totalGenkin += kss;
                }
                else if (Convert.ToInt32(mstView[i]["asFlg"]) == 3)
                {
                    var rRow = dTblHst.NewRow();
                    rRow["ID"] = mstView[i]["ID"];
                    rRow["kamoku"] = kmx;
                    rRow["trnsType"] = 1;
                    rRow["asFlg"] = 3;
                    rRow["kin"] = kss;
                    dTblHst.Rows.Add(rRow);
                    totalFS += kss;
                }
                else if (Convert.ToInt32(mstView[i]["asFlg"]) == 4)
                {
                    var rRow = dTblHst.NewRow();
                    rRow["ID"] = mstView[i]["ID"];
                    rRow["kamoku"] = kmx;
                    rRow["trnsType"] = 2;
                    rRow["asFlg"] = 4;
                    rRow["kin"] = -kss;
                    dTblHst.Rows.Add(rRow);
                    prFS += -kss;

                }


            }

            totalFS = 0;
            prFS = 0;
            totalGenkin = 0;
            if (sMode == 0)
            {
                mstView = new DataView(frmM.mstK, "asFlg >=2", "ID ASC", DataViewRowState.CurrentRows);
            }
            else if (sMode == 1)
            {
                mstView = new DataView(frmM.mstK2, "asFlg >=2", "ID ASC", DataViewRowState.CurrentRows);
            }
            else
            {
                mstView = new DataView(frmM.mstK3, "asFlg >=2", "ID ASC", DataViewRowState.CurrentRows);
            }

            for (int i = 0; i < mstView.Count; i++)
            {
                string kamt = "";
                if (sMode == 0)
                {
                    kamt = "((kppID=" + mstView[i]["ID"].ToString() + ") OR (sppID=" + mstView[i]["ID"].ToString() + "))";
                }
                else if (sMode == 1)
                {
                    kamt = "((kpID=" + mstView[i]["ID"].ToString() + ") OR (spID=" + mstView[i]["ID"].ToString() + "))";
                }
                else
                {
                    kamt = "((kID=" + mstView[i]["ID"].ToString() + ") OR (sID=" + mstView[i]["ID"].ToString() + "))";
                }
                dView = new DataView(frmM.tblTr, kamt + " AND pdate<=#" + dt.ToString() + "#", "ID ASC", DataViewRowState.CurrentRows);

                long kss = 0;
                for (int j = 0; j < dView.Count; j++)
                {
                    DataRowView drv = dView[j];
                    long kcode = Convert.ToInt64(mstView[i]["ID"]);
                    int drcr = -1;

                    if (sMode == 2)
                    {
                        int dp = 0;
                        if (kcode == Convert.ToInt64(drv["kID"]))
                        {
                            dp = 1;
                            drcr = 0;
                        }
                        if (kcode == Convert.ToInt64(drv["sID"]))
                        {
                            dp++;
                            drcr = 1;
                        }
                        if (dp == 2)
                        {
                            drcr = 2;
                        }
                    }
                    else if (sMode == 1)
                    {
                        int dp = 0;
                        if (kcode == Convert.ToInt64(drv["kpID"]))
                        {
                            dp = 1;
                            drcr = 0;
                        }
                        if (kcode == Convert.ToInt64(drv["spID"]))
                        {
                            dp++;
                            drcr = 1;
                        }
                        if (dp == 2)
                        {
                            drcr = 2;
                        }
                    }
                    else if (sMode == 0)
                    {
                        int dp = 0;
                        if (kcode == Convert.ToInt64(drv["kppID"]))
                        {
                            dp = 1;
                            drcr = 0;
                        }
                        if (kcode == Convert.ToInt64(drv["sppID"]))
                        {
                            dp++;
                            drcr = 1;
                        }
                        if (dp == 2)
                        {
                            drcr = 2;
                        }
                    }

                    if (drcr == 0)
                    {
                        long xDb = Convert.ToInt64(drv["kinDb"]);
                        long xCr = Convert.ToInt64(drv["kinCr"]);
                        kss += xCr - xDb;
                    }
                    else if (drcr == 1)
                    {
                        long xDb = Convert.ToInt64(drv["kinDb"]);
                        long xCr = Convert.ToInt64(drv["kinCr"]);
                        kss += xDb - xCr;
                    }
                }
                string kmx = "";
                kmx = mstView[i]["mname"].ToString();
                if (Convert.ToInt32(mstView[i]["asFlg"]) == 2)
                {
                    var rRow = dTblHst2.NewRow();
                    rRow["ID"] = mstView[i]["ID"];
                    rRow["kamoku"] = kmx;
                    rRow["trnsType"] = 0;
                    rRow["asFlg"] = 2;
                    rRow["kin"] = kss;
                    DataRow drw;
                    if (sMode == 0)
                    {
                        drw = dTblHst.Rows.Find(mstView[i]["ID"]);
                        rRow["pID"] = mstView[i]["ID"];
                    }
                    else if (sMode == 1)
                    {
                        drw = dTblHst.Rows.Find(mstView[i]["pID"]);
                        rRow["pID"] = mstView[i]["pID"];
                    }
                    else
                    {
                        drw = dTblHst.Rows.Find(mstView[i]["ppID"]);
                        rRow["pID"] = mstView[i]["ppID"];
                    }
                    rRow["kinG"] = drw["kin"];
                    dTblHst2.Rows.Add(rRow);
                    totalFS += kss;

                    totalGenkin += kss;
                }
                else if (Convert.ToInt32(mstView[i]["asFlg"]) == 3 && kss != 0)
                {
                    var rRow = dTblHst2.NewRow();
                    rRow["ID"] = mstView[i]["ID"];
                    rRow["kamoku"] = kmx;
                    rRow["trnsType"] = 1;
                    rRow["asFlg"] = 3;
                    rRow["kin"] = kss;
                    DataRow drw;
                    if (sMode == 0)
                    {
                        drw = dTblHst.Rows.Find(mstView[i]["ID"]);
                        rRow["pID"] = mstView[i]["ID"];
                    }
                    else if (sMode == 1)
                    {
                        drw = dTblHst.Rows.Find(mstView[i]["pID"]);
                        rRow["pID"] = mstView[i]["pID"];
                    }
                    else
                    {
                        drw = dTblHst.Rows.Find(mstView[i]["ppID"]);
                        rRow["pID"] = mstView[i]["ppID"];
                    }
                    rRow["kinG"] = drw["kin"];
                    dTblHst2.Rows.Add(rRow);
                    totalFS += kss;
                }
                else if (Convert.ToInt32(mstView[i]["asFlg"]) == 4 && kss != 0)
                {
                    var rRow = dTblHst2.NewRow();
                    rRow["ID"] = mstView[i]["ID"];
                    rRow["kamoku"] = kmx;
                    rRow["trnsType"] = 2;
                    rRow["asFlg"] = 4;
                    rRow["kin"] = -kss;
                    DataRow drw;
                    if (sMode == 0)
                    {
                        drw = dTblHst.Rows.Find(mstView[i]["ID"]);
                        rRow["pID"] = mstView[i]["ID"];
                    }
                    else if (sMode == 1)
                    {
                        drw = dTblHst.Rows.Find(mstView[i]["pID"]);
                        rRow["pID"] = mstView[i]["pID"];
                    }
                    else
                    {
                        drw = dTblHst.Rows.Find(mstView[i]["ppID"]);
                        rRow["pID"] = mstView[i]["ppID"];
                    }
                    rRow["kinG"] = drw["kin"];
                    dTblHst2.Rows.Add(rRow);
                    prFS += -kss;

                }


            }


            dVprof = new DataView(dTblHst2, "trnsType in (0,1)", "trnsType ASC,kinG ASC,pID ASC,kin ASC", DataViewRowState.CurrentRows);
            dVloss = new DataView(dTblHst2, "trnsType=2", "kinG ASC, pID ASC,kin ASC", DataViewRowState.CurrentRows);

            string[] row;
            for (int i = 0; i < dVprof.Count; i++)
            {
                string kmk = "", kss = "";
                kmk = dVprof[i]["kamoku"].ToString();
                if (Convert.ToInt64(dVprof[i]["kin"]) >= 0)
                {
                    kss = string.Format("{0:#,##0}", dVprof[i]["kin"]);
                }
                else
                {
                    kss = string.Format("△{0:#,##0}", -Convert.ToInt64(dVprof[i]["kin"]));
                }
                row = new string[] { kmk, kss };
                ListViewItem item = new ListViewItem(row);
                listView1.Items.Add(item);
            }

            for (int i = 0; i < dVloss.Count; i++)
            {
                string kmk = "", kss = "";
                kmk = dVloss[i]["kamoku"].ToString();
                if (Convert.ToInt64(dVloss[i]["kin"]) >= 0)
                {
                    kss = string.Format("{0:#,##0}", Convert.ToInt64(dVloss[i]["kin"]));
                }
                else
                {
                    kss = string.Format("△{0:#,##0}", -Convert.ToInt64(dVloss[i]["kin"]));
                }
                row = new string[] { kmk, kss };

                ListViewItem item = new ListViewItem(row);
                listView2.Items.Add(item);
            }



            if (totalGenkin >= 0)
            {
                labelTotal1.Text = String.Format("現預金合計：\\{0:#,##0}", totalGenkin);
            }
            else
            {
                labelTotal1.Text = String.Format("現預金合計：△\\{0:#,##0}", -(totalGenkin));
            }
            if (totalFS >= 0)
            {
                labelTotal2.Text = String.Format("資産合計：\\{0:#,##0}", (totalFS));
            }
            else
            {
                labelTotal2.Text = String.Format("資産合計：△\\{0:#,##0}", -(totalFS));
            }
            if (prFS >= 0)
            {
                labelTotal3.Text = String.Format("負債合計：\\{0:#,##0}", (prFS));
            }
            else
            {
                labelTotal3.Text = String.Format("負債合計：△\\{0:#,##0}", -(prFS));
            }
            long tala = totalFS - prFS;
            if (tala >= 0)
            {
                labelAll.Text = String.Format("差引合計：\\{0:#,##0}", tala);
            }
            else
            {
                labelAll.Text = String.Format("差引合計：△\\{0:#,##0}", -tala);
            }

        }



        //----------------------------------------------
        private void listView2_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            StringFormat StrFormat = new StringFormat();

            switch (e.Header.TextAlign)
            {
                case HorizontalAlignment.Center:
                    StrFormat.Alignment = StringAlignment.Center;
                    break;
                case HorizontalAlignment.Right:
                    StrFormat.Alignment = StringAlignment.Far;
                    break;
            }
            Rectangle rect;     // Subitem bound rectangle
            rect = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 1, e.Bounds.Width - 12, listView2.Font.Height);
            Rectangle rect2 = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1);
            if (e.Item.Selected == false)
            {
                int a = e.Item.Index % 2;
                if (a == 0)
                {
                    e.Graphics.FillRectangle(Brushes.Lavender, rect2);
                }
                e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.Black, rect, StrFormat);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, rect2);
                e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.White, rect, StrFormat);
            }
            StrFormat.Dispose();
        }

        //再集計ボタンを押したときの処理
        private void button1_Click(object sender, EventArgs e)
        {
            dspList();  //再集計を行う
        }

        //リストビューをダブルクリックしたとき
        private void listView2_DoubleClick(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection sel = listView2.SelectedIndices;
            if (sel.Count == 0)
            {
                return;
            }
            long code = 0;
            code = Convert.ToInt32(dVloss[sel[0]]["ID"]);

            Mototyo MK = new Mototyo();
            MK.frmM = frmM;	//変数のやり取り
            MK.Ft = Ft;
            MK.selLevel = comboBoxLevel.SelectedIndex + 1;
            MK.selKid = code;
            MK.asFlg = Convert.ToInt32(dVloss[sel[0]]["asFlg"]);
            MK.dtFrom = df;
            MK.dtTo = dt;
            MK.labelSK.Text = dVloss[sel[0]]["kamoku"].ToString();
            MK.plFlg = false;
            MK.ShowDialog();
            MK.Dispose();

            dspList();
        }

        //リストビューをダブルクリックしたとき
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection sel = listView1.SelectedIndices;
            if (sel.Count == 0)
            {
                return;
            }
            long code = 0;
            code = Convert.ToInt32(dVprof[sel[0]]["ID"]);

            Mototyo MK = new Mototyo();
            MK.frmM = frmM;	//変数のやり取り
            MK.Ft = Ft;
            MK.selLevel = comboBoxLevel.SelectedIndex + 1;
            MK.selKid = code;
            MK.asFlg = Convert.ToInt32(dVprof[sel[0]]["asFlg"]);
            MK.dtFrom = df;
            MK.dtTo = dt;
            MK.labelSK.Text = dVprof[sel[0]]["kamoku"].ToString();
            MK.plFlg = false;
            MK.ShowDialog();
            MK.Dispose();

            dspList();
        }

        //XML出力
        private void xML出力ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string savepath;
            saveFileDialog1.Filter = "XMLﾌｧｲﾙ(*.xml)|*.xml";
            saveFileDialog1.FileName = "";
            saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                dView = new DataView(dTblHst2, "", "trnsType ASC,kinG ASC,pID ASC,kin ASC", DataViewRowState.CurrentRows);
                XmlTextWriter xw = null;
                try
                {
                    savepath = saveFileDialog1.FileName;

                    xw = new XmlTextWriter(savepath, System.Text.Encoding.UTF8);

                    xw.Formatting = System.Xml.Formatting.Indented;
                    xw.WriteStartDocument(true);

                    xw.WriteStartElement("Output");

                    string sMt = "科目";
                    for (int i = 0; i < dView.Count; i++)
                    {
                        xw.WriteStartElement("trans");
                        xw.WriteElementString(sMt, dView[i]["kamoku"].ToString());
                        long prnKin = 0;
                        prnKin = Convert.ToInt64(dView[i]["Kin"]);
                        if (Convert.ToInt32(dView[i]["trnsType"]) > 1)	//売掛金、買掛金は入出金で計算をあわせる
                        {
                            prnKin = -prnKin;
                        }
                        xw.WriteElementString("金額", string.Format("{0:0}", prnKin));
                        xw.WriteEndElement();

                    }
                    xw.WriteEndElement();
                    xw.Close();

                    MessageBox.Show("出力完了", "通知");
                }
                catch
                {
                    if (xw != null) xw.Close();
                    MessageBox.Show("出力失敗", "通知");
                }
            }
        }

        //印刷ツールチップを選んだとき
        private void 印刷ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                printDocument1.PrintController = new StandardPrintController();
                printDocument1.Print();
            }
        }

        //印刷プレビューツールチップを選んだとき
        private void 印刷プレビューToolStripMenuItem_Click(object sender, EventArgs e)
        {
            printPreviewDialog1.PrintPreviewControl.Zoom = 1;
            printPreviewDialog1.ShowDialog();
        }

        //印刷時の処理
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            Font fnt = new Font(Ft.Name, 11);
            Font fntM = new Font(fnt.Name, fnt.Size, FontStyle.Bold);
            int height = fnt.Height + 5;          // フォント高さ

            int x0 = e.MarginBounds.Left;
            int y0 = e.MarginBounds.Top;
            int ss = 150;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;

            int maxi = e.MarginBounds.Height / height;  // フォント何行分で余白の高さになるか
            int j = 0;

            if (pos == 0)
            {
                string title = "";
                title = String.Format("{0:yyyy/MM/dd} 時点 資産負債残高", dateTimePicker1.Value);
                e.Graphics.DrawString(title, fntM, Brushes.Black, x0, y0 + height * j);
                pos = 0;
                j++; j++;
            }

            while (pos < dView.Count)
            {
                if (pos == CshCnt - 1 && j + 1 >= maxi - 1)
                {
                    e.HasMorePages = true;
                    return;
                }
                if (pos == IncomCnt - 1 && j + 1 >= maxi - 1)
                {
                    e.HasMorePages = true;
                    return;
                }
                if (pos == dView.Count - 1 && j + 3 >= maxi - 1)
                {
                    e.HasMorePages = true;
                    return;
                }
                string num = "";
                long prnKin = Convert.ToInt64(dView[pos]["Kin"]);
                int drcr = 1;
                if (Convert.ToInt32(dView[pos]["trnsType"]) <= 1)
                {
                    prntIncome += prnKin;
                    if (Convert.ToInt32(dView[pos]["trnsType"]) == 0)
                    {
                        cshTotal += prnKin;
                    }
                }
                else
                {
                    prntPaymnt += prnKin;
                    drcr = -1;
                }
                if (prnKin * drcr >= 0)
                {
                    num = string.Format("\\{0:#,##0}", (prnKin * drcr));
                }
                else
                {
                    num = string.Format("△\\{0:#,##0}", -(prnKin * drcr));
                }
                string kan = dView[pos]["kamoku"].ToString().PadRight(20, '　');
                e.Graphics.DrawString(kan, fnt, Brushes.Black, x0, y0 + height * j);
                RectangleF rec = new RectangleF(x0 + ss, y0 + height * j, 200, height);
                e.Graphics.DrawString(num, fnt, Brushes.Black, rec, sf);

                if (pos == CshCnt - 1)
                {
                    j++;
                    e.Graphics.DrawString("現預金合計", fntM, Brushes.Black, x0 + 100, y0 + height * j);
                    if (cshTotal >= 0)
                    {
                        num = String.Format("\\{0:#,##0}", cshTotal);
                    }
                    else
                    {
                        num = String.Format("△\\{0:#,##0}", -cshTotal);
                    }
                    rec = new RectangleF(x0 + ss, y0 + height * j, 200, height);
                    e.Graphics.DrawString(num, fntM, Brushes.Black, rec, sf);
                    j++;
                }

                if (pos == IncomCnt - 1)
                {
                    j++;
                    e.Graphics.DrawString("資産合計", fntM, Brushes.Black, x0 + 100, y0 + height * j);
                    if (prntIncome >= 0)
                    {
                        num = String.Format("\\{0:#,##0}", prntIncome);
                    }
                    else
                    {
                        num = String.Format("△\\{0:#,##0}", -prntIncome);
                    }
                    rec = new RectangleF(x0 + ss, y0 + height * j, 200, height);
                    e.Graphics.DrawString(num, fntM, Brushes.Black, rec, sf);
                    j++;
                }

                if (pos == dTblHst2.Rows.Count - 1)
                {
                    j++;
                    e.Graphics.DrawString("負債合計", fntM, Brushes.Black, x0 + 100, y0 + height * j);
                    if (prntPaymnt >= 0)
                    {
                        num = String.Format("△\\{0:#,##0}", prntPaymnt);
                    }
                    else
                    {
                        num = String.Format("\\{0:#,##0}", -prntPaymnt);
                    }
                    rec = new RectangleF(x0 + ss, y0 + height * j, 200, height);
                    e.Graphics.DrawString(num, fntM, Brushes.Black, rec, sf);
                    j++;
                    j++;

                    e.Graphics.DrawString("差引合計", fntM, Brushes.Black, x0 + 100, y0 + height * j);
                    long totalFS = prntIncome - prntPaymnt;
                    if (totalFS >= 0)
                    {
                        num = String.Format("\\{0:#,##0}", totalFS);
                    }
                    else
                    {
                        num = String.Format("△\\{0:#,##0}", -totalFS);
                    }
                    rec = new RectangleF(x0 + ss, y0 + height * j, 200, height);
                    e.Graphics.DrawString(num, fntM, Brushes.Black, rec, sf);
                }
                pos++;
                j++;
                if (j >= maxi - 1)
                {
                    e.HasMorePages = true;
                    return;
                }
            }

        }

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            pos = 0;
            prntIncome = 0;	//科目ごと
            prntPaymnt = 0;
            cshTotal = 0;		//表示金額合計
            IncomCnt = dVprof.Count;			//プリント対象科目数
            DataView Yodv = new DataView(dTblHst2, "trnsType=0", "ID ASC", DataViewRowState.CurrentRows);
            CshCnt = Yodv.Count;
            dView = new DataView(dTblHst2, "", "trnsType ASC,kinG ASC,pID ASC,kin ASC", DataViewRowState.CurrentRows);
        }


        //メモリを開放する
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion
    }
}
