using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace PELVORIO
{
    public partial class ProfitLoss : Form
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

        public ProfitLoss()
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
            comboBoxLevel.SelectedIndex = 1;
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
                    e.Graphics.FillRectangle(Brushes.Azure, rect2);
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
            long totalProfit = 0;
            long totalLoss = 0;
            long totalGenkin = 0;

            //ヘッダの文字設定
            columnHeader1.Text = "科目名";
            columnHeader5.Text = "科目名";

            Tdt = dateTimePicker2.Value;

            df = Tdt.Date;
            dt = dateTimePicker3.Value.Date;

            DataView mstView = new DataView(frmM.mstK, "asFlg<=1", "ID ASC", DataViewRowState.CurrentRows);

            int sMode = comboBoxLevel.SelectedIndex;

            for (int i = 0; i < mstView.Count; i++)
            {
                string kamt = "";
                kamt = "((kppID=" + mstView[i]["ID"].ToString() + ") OR (sppID=" + mstView[i]["ID"].ToString() + "))";
                dView = new DataView(frmM.tblTr, kamt + " AND pdate>=#" + df.ToString() + "# AND pdate<=#" + dt.ToString() + "#", "ID ASC", DataViewRowState.CurrentRows);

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
                        kss += xDb - xCr;
                    }
                    else if (drcr == 1)
                    {
                        long xDb = Convert.ToInt64(drv["kinDb"]);
                        long xCr = Convert.ToInt64(drv["kinCr"]);
                        kss += xCr - xDb;
                    }
                }
                string kmx = "";
                kmx = mstView[i]["mname"].ToString();
                if (Convert.ToInt32(mstView[i]["asFlg"]) == 0)
                {
                    var rRow = dTblHst.NewRow();
                    rRow["ID"] = mstView[i]["ID"];
                    rRow["kamoku"] = kmx;
                    rRow["trnsType"] = 0;
                    rRow["asFlg"] = 0;
                    rRow["kin"] = kss;
                    dTblHst.Rows.Add(rRow);
                    totalProfit += kss;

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
                    totalProfit += kss;
                }
                else if (Convert.ToInt32(mstView[i]["asFlg"]) == 1)
                {
                    var rRow = dTblHst.NewRow();
                    rRow["ID"] = mstView[i]["ID"];
                    rRow["kamoku"] = kmx;
                    rRow["trnsType"] = 2;
                    rRow["asFlg"] = 1;
                    rRow["kin"] = -kss;
                    dTblHst.Rows.Add(rRow);
                    totalLoss += -kss;

                }


            }

            totalProfit = 0;
            totalLoss = 0;
            totalGenkin = 0;
            if (sMode == 0)
            {
                mstView = new DataView(frmM.mstK, "asFlg <=1", "ID ASC", DataViewRowState.CurrentRows);
            }
            else if (sMode == 1)
            {
                mstView = new DataView(frmM.mstK2, "asFlg <=1", "ID ASC", DataViewRowState.CurrentRows);
            }
            else
            {
                mstView = new DataView(frmM.mstK3, "asFlg <=1", "ID ASC", DataViewRowState.CurrentRows);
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
                dView = new DataView(frmM.tblTr, kamt + " AND pdate>=#" + df.ToString() + "# AND pdate<=#" + dt.ToString() + "#", "ID ASC", DataViewRowState.CurrentRows);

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
                        kss += xDb - xCr;
                    }
                    else if (drcr == 1)
                    {
                        long xDb = Convert.ToInt64(drv["kinDb"]);
                        long xCr = Convert.ToInt64(drv["kinCr"]);
                        kss += xCr - xDb;
                    }
                }
                string kmx = "";
                kmx = mstView[i]["mname"].ToString();
                if (Convert.ToInt32(mstView[i]["asFlg"]) == 0)
                {
                    var rRow = dTblHst2.NewRow();
                    rRow["ID"] = mstView[i]["ID"];
                    rRow["kamoku"] = kmx;
                    rRow["trnsType"] = 0;
                    rRow["asFlg"] = 0;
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
                    totalProfit += kss;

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
                    totalProfit += kss;
                }
                else if (Convert.ToInt32(mstView[i]["asFlg"]) == 1 && kss != 0)
                {
                    var rRow = dTblHst2.NewRow();
                    rRow["ID"] = mstView[i]["ID"];
                    rRow["kamoku"] = kmx;
                    rRow["trnsType"] = 2;
                    rRow["asFlg"] = 1;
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
                    totalLoss += -kss;

                }


            }


            dVprof = new DataView(dTblHst2, "trnsType in (0,1)", "trnsType ASC,kinG ASC,pID ASC,kin ASC", DataViewRowState.CurrentRows);
            dVloss = new DataView(dTblHst2, "trnsType=2", " kinG ASC,pID ASC,kin ASC", DataViewRowState.CurrentRows);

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
                    kss = string.Format("{0:#,##0}", (dVloss[i]["kin"]));
                }
                else
                {
                    kss = string.Format("△{0:#,##0}", -(Convert.ToInt64(dVloss[i]["kin"])));
                }
                row = new string[] { kmk, kss };

                ListViewItem item = new ListViewItem(row);
                listView2.Items.Add(item);
            }



            if (totalProfit >= 0)
            {
                labelTotal1.Text = String.Format("売上高合計：\\{0:#,##0}", (totalProfit));
            }
            else
            {
                labelTotal1.Text = String.Format("売上高合計：△\\{0:#,##0}", -(totalProfit));
            }
            if (totalLoss >= 0)
            {
                labelTotal3.Text = String.Format("経費合計：\\{0:#,##0}", (totalLoss));
            }
            else
            {
                labelTotal3.Text = String.Format("経費合計：△\\{0:#,##0}", -(totalLoss));
            }
            long tala = totalProfit - totalLoss;
            if (tala >= 0)
            {
                labelAll.Text = String.Format("利益合計：\\{0:#,##0}", tala);
            }
            else
            {
                labelAll.Text = String.Format("利益合計：△\\{0:#,##0}", -tala);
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
                    e.Graphics.FillRectangle(Brushes.Azure, rect2);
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
            MK.plFlg = true;
            MK.ShowDialog();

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
            MK.plFlg = true;
            MK.ShowDialog();

            dspList();
        }

        //XML出力
        private void XML出力ToolStripMenuItem_Click(object sender, EventArgs e)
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
            int height = fnt.Height + 5 + 1;          // フォント高さ

            int x0 = e.MarginBounds.Left + 1;
            int y0 = e.MarginBounds.Top + 1;
            int ss = 200;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;


            int maxi = e.MarginBounds.Height / height;  // フォント何行分で余白の高さになるか
            int j = 0;
            int y2 = 15;
            Rectangle re = new Rectangle((x0 + ss) - 3, y2 + y0 + 2 * (height) + 5, 270+10, height * 4 - 5);
            


            // ------------PrintPage イベントで指定された印刷領域の情報の初期設定----------
            StringBuilder sbPrint = new StringBuilder();    // StringBuilder オブジェクト生成

            if (pos == 0)
            {
                sbPrint.Append("　" + String.Format("{0:yyyy年 M月}" , dateTimePicker2.Value) + " ～ " + String.Format("{0: M月}分 損益計算書", dateTimePicker3.Value));
                sbPrint.Append("\n\n");
                e.Graphics.DrawString(sbPrint.ToString(), fnt, Brushes.Black, x0, y0 + y2 + j * height);
                j++; j++;

                sbPrint.Length = 0;
                sbPrint.Append("＜ 収益 ＞");
                sbPrint.Append("\n\n");
                e.Graphics.DrawString(sbPrint.ToString(), fntM, Brushes.Black, x0, y0 + y2 + j * height);
                e.Graphics.DrawRectangle(Pens.Black, re);
                j++; j++;
                pos = 0;
            }

            while (pos < dView.Count)
            {
                System.Diagnostics.Debug.Print(string.Format("j={0:#,##0},pos={1:#,##0}", j, pos));

                string kan;
                if (pos == dTblHst2.Rows.Count - 1 && j + 3 >= maxi - 1)
                {
                    e.HasMorePages = true;
                    return;
                }

                sbPrint.Length = 0;
                string num = "";
                kan = dView[pos]["kamoku"].ToString().PadRight(20, '　');
                long prnKin = Convert.ToInt64(dView[pos]["Kin"]);
                int drcr = 1;
                if (Convert.ToInt32(dView[pos]["trnsType"]) <= 1)
                {
                    prntIncome += prnKin;
                }
                else
                {
                    prntPaymnt += prnKin;
                }
                if (prnKin * drcr >= 0)
                {
                    num = string.Format("¥{0:#,##0}", (prnKin * drcr));
                }
                else
                {
                    num = string.Format("△¥{0:#,##0}", -(prnKin * drcr));
                }

                e.Graphics.DrawString(kan.PadRight(20, '　'), fnt, Brushes.Black, x0 + 10, y0 + y2 + j * height);
                RectangleF rec = new RectangleF(x0 + ss, y0 + y2 + j * height, 270, height);
                e.Graphics.DrawString(num, fnt, Brushes.Black, rec, sf);

                if (pos == IncomCnt - 1)
                {

                    j++;
                    e.Graphics.DrawString("収益合計", fntM, Brushes.Black, x0 + ss - 100, y0 + y2 + j * height);
                    if (prntIncome >= 0)
                    {
                        num = String.Format("¥{0:#,##0}", prntIncome);
                    }
                    else
                    {
                        num = String.Format("△¥{0:#,##0}", -prntIncome);
                    }
                    rec = new RectangleF(x0 + ss, y0 + y2 + j * height, 270, height);
                    e.Graphics.DrawString(num, fntM, Brushes.Black, rec, sf);
                    j++;
                    e.Graphics.DrawLine(Pens.Black, x0, y0 + y2 + j * height, x0 + x0 + ss + 270, y0 + y2 + j * height);
                    sbPrint.Length = 0;
                    sbPrint.Append("＜ 経費 ＞");
                    sbPrint.Append("\n\n");
                    e.Graphics.DrawString(sbPrint.ToString(), fntM, Brushes.Black, x0, y0 + y2 + j * height);
                    e.Graphics.DrawRectangle(Pens.Black, (x0 + ss) - 3, y0 + y2 + j * height + 5, 270 + 10, height * 4 - 5);

                    j++; j++;

                }

                if (pos == dView.Count - 1)
                {
                    j++;
                    e.Graphics.DrawString("経費合計", fntM, Brushes.Black, x0 + ss - 100, y0 + y2 + j * height);
                    if (prntPaymnt >= 0)
                    {
                        num = String.Format("¥{0:#,##0}", prntPaymnt);
                    }
                    else
                    {
                        num = String.Format("△¥{0:#,##0}", -prntPaymnt);
                    }
                    rec = new RectangleF(x0 + ss, y0 + y2 + j * height, 270, height);
                    e.Graphics.DrawString(num, fntM, Brushes.Black, rec, sf);

                    long totalFS = prntIncome - prntPaymnt;
                    j++;
                    e.Graphics.DrawString("利益合計", fntM, Brushes.Black, x0 + ss - 100, y0 + y2 + j * height);
                    if (totalFS >= 0)
                    {
                        num = String.Format("¥{0:#,##0}", totalFS);
                    }
                    else
                    {
                        num = String.Format("△¥{0:#,##0}", -totalFS);
                    }
                    rec = new RectangleF(x0 + ss, y0 + y2 + j * height, 270, height);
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

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
