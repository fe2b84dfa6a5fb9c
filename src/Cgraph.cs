/*
 * A Windows Forms dialog that totals ledger transactions for one fiscal year or month, grouped by
 * the account categories one level below the current selection, and shows the totals as a pie
 * chart beside a colour-keyed list, with print and preview. On load, the caller-supplied main form
 * and font are used to build the colour palette and its matching dot images. Load also reads the
 * fiscal start month and day and picks a default period, then calls dspG. dspG rebuilds the shared
 * state: the period bounds df/dt, the per-category table, the sorted view dVloss and the grand
 * total totalO. The ledger menu and the print handler read that state back, so they show whatever
 * dspG last computed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace PELVORIO
{
	/// <summary>
	/// Cgraph の概要の説明です。
	/// </summary>
	public class Cgraph : System.Windows.Forms.Form
	{
        private const double DEG = System.Math.PI / 180;
        internal Main frmM;
		/// <summary>
		/// Top-left corner of the pie's bounding square; recomputed before each drawing, and moved
		/// by the page margins when printing.
		/// </summary>
		private System.Drawing.Point WatchPos;
        internal Font Ft;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.PictureBox pictureBox1;

        private int selLevel = 0; //0:大項目 1:中項目 2:小項目
		private long selKid = 1;	//選択された部門
		private int asFlg = 1;//1:貸借対照表 0:損益計算書

		/// <summary>
		/// Sum of every amount kept by dspG; it is positive whenever dVloss has rows, because each
		/// kept amount is positive, so the share divisions never divide by zero.
		/// </summary>
		private long totalO = 0;
		/// <summary>
		/// Palette indexed by i % 40 for both the slices and the list icons, so slice i and list
		/// row i always share a colour; some colours repeat within the 40.
		/// </summary>
		private Color[] br = new Color[40];
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxMth;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Label labelTtl;
		private System.Windows.Forms.Button buttonSK;
		/// <summary>
		/// Category name shown in the printed header; buttonSK_Click replaces it along with the
		/// window title.
		/// </summary>
		private string strKamoku = "費用";
        private System.Data.DataSet hstDataSet;
		private System.Data.DataTable dTblHst;
		/// <summary>
		/// Category totals sorted by amount descending, then by ID; list rows, pie slices, printed
		/// rows and the ledger menu all index into it in the same order.
		/// </summary>
		private System.Data.DataView dVloss;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 科目別元帳を開くToolStripMenuItem;
        /// <summary>
        /// Inclusive start and end dates of the period last totalled, built by dspG and passed on
        /// to the ledger window.
        /// </summary>
        private DateTime df;
        private DateTime dt;
        /// <summary>
        /// Fiscal-year start month and day; the defaults are replaced on load by the first row of
        /// frmM.tblPswd.
        /// </summary>
        private int getu = 4;
        private int nichi = 1;
        private int getuFlg = 0;
        private int nenFlg = 0;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 印刷ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 印刷プレビューToolStripMenuItem;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.PrintDialog printDialog1;
        /// <summary>
        /// Holds the transactions of the category currently being summed inside dspG.
        /// </summary>
        private System.Data.DataView dView;        /// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// frmM and Ft must be assigned before the form is shown, because the Load handler reads
		/// both.
		/// </summary>
		public Cgraph()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
            InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes only the designer container; the bitmap in pictureBox1 goes with the
			// control itself.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cgraph));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxMth = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.科目別元帳を開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelTtl = new System.Windows.Forms.Label();
            this.buttonSK = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.印刷ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.印刷プレビューToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(12, 37);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(332, 332);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(180, 388);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 25;
            this.label4.Text = "月";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown1.Location = new System.Drawing.Point(12, 382);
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
            this.numericUpDown1.TabIndex = 0;
            this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown1.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(80, 388);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 23;
            this.label3.Text = "年度";
            // 
            // comboBoxMth
            // 
            this.comboBoxMth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMth.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxMth.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBoxMth.FormattingEnabled = true;
            this.comboBoxMth.Items.AddRange(new object[] {
            "全",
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
            this.comboBoxMth.Location = new System.Drawing.Point(114, 382);
            this.comboBoxMth.Name = "comboBoxMth";
            this.comboBoxMth.Size = new System.Drawing.Size(60, 23);
            this.comboBoxMth.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(323, 383);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(55, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "再集計";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader2});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.Location = new System.Drawing.Point(350, 37);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(313, 332);
            this.listView1.TabIndex = 26;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "色、科目";
            this.columnHeader1.Width = 139;
        // 
        // columnHeader3
        // 
        this.columnHeader3.Text = "金額";
        this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.columnHeader3.Width = 95;
        // 
        // columnHeader2
        // 
        this.columnHeader2.Text = "割合";
        this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // contextMenuStrip1
        this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.科目別元帳を開くToolStripMenuItem});
        this.contextMenuStrip1.Name = "contextMenuStrip1";
        this.contextMenuStrip1.Size = new System.Drawing.Size(173, 26);
        // 
        // 科目別元帳を開くToolStripMenuItem
        // 
        this.科目別元帳を開くToolStripMenuItem.Name = "科目別元帳を開くToolStripMenuItem";
        this.科目別元帳を開くToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
        this.科目別元帳を開くToolStripMenuItem.Text = "科目別元帳を開く";
        this.科目別元帳を開くToolStripMenuItem.Click += new System.EventHandler(this.科目別元帳を開くToolStripMenuItem_Click);
            // 
            // labelTtl
            // 
            this.labelTtl.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelTtl.ForeColor = System.Drawing.Color.SaddleBrown;
            this.labelTtl.Location = new System.Drawing.Point(423, 376);
            this.labelTtl.Name = "labelTtl";
            this.labelTtl.Size = new System.Drawing.Size(173, 24);
            this.labelTtl.TabIndex = 27;
            this.labelTtl.Text = "月";
            this.labelTtl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonSK
            // 
            this.buttonSK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSK.Location = new System.Drawing.Point(236, 383);
            this.buttonSK.Name = "buttonSK";
            this.buttonSK.Size = new System.Drawing.Size(68, 23);
            this.buttonSK.TabIndex = 42;
            this.buttonSK.Text = "科目選択";
            this.buttonSK.UseVisualStyleBackColor = true;
            this.buttonSK.Click += new System.EventHandler(this.buttonSK_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(675, 26);
            this.menuStrip1.TabIndex = 43;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.印刷ToolStripMenuItem,
            this.印刷プレビューToolStripMenuItem});
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            this.ファイルToolStripMenuItem.Size = new System.Drawing.Size(68, 22);
            this.ファイルToolStripMenuItem.Text = "ファイル";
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
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // Cgraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Cornsilk;
            this.ClientSize = new System.Drawing.Size(675, 427);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.buttonSK);
            this.Controls.Add(this.labelTtl);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxMth);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Cgraph";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "円グラフ（費用）";
            this.Load += new System.EventHandler(this.Cgraph_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		private void Cgraph_Load(object sender, System.EventArgs e)
		{
			// Runs once. It builds the palette and icons before dspG, because dspG adds list items
			// that refer to image indexes.
			this.Icon = frmM.PELVORIOIcon;
			//色設定
			this.BackColor = frmM.bscCol;
            listView1.Font = Ft;
            columnHeader1.Width = 139;
            columnHeader3.Width = 95;
			// The third column takes the remaining width, with 25 pixels left over, presumably for
			// the scroll bar.
			columnHeader2.Width = listView1.Width-columnHeader1.Width
									-columnHeader3.Width - 25;
			//color array
			br = new Color[40];
			br[0] = Color .CornflowerBlue;
			br[1] = Color .GreenYellow;
			br[2] = Color .Violet;
			br[3] = Color .Peru;
			br[4] = Color .Aqua;
			br[5] = Color .Gold;
			br[6] = Color .RoyalBlue;
			br[7] = Color .Fuchsia;
			br[8] = Color .SeaGreen;
			br[9] = Color .Purple;
			br[10] = Color .DarkGoldenrod;
			br[11] = Color .Thistle;
			br[12] = Color .Lime;
			br[13] = Color .Aqua;
			br[14] = Color .Red;
			br[15] = Color .DimGray;
			br[16] = Color .ForestGreen;
			br[17] = Color .Indigo;
			br[18] = Color .Magenta;
			br[19] = Color .SteelBlue;
			br[20] = Color .DarkKhaki;
			br[21] = Color .Olive;
			br[22] = Color .DarkOrange;
			br[23] = Color .LimeGreen;
			br[24] = Color .DodgerBlue;
			br[25] = Color .DarkOrchid;
			br[26] = Color .SpringGreen;
			br[27] = Color .DarkBlue;
			br[28] = Color .DeepPink;
			br[29] = Color .Coral;
			br[30] = Color .CornflowerBlue;
			br[31] = Color .GreenYellow;
			br[32] = Color .Violet;
			br[33] = Color .Peru;
			br[34] = Color .Sienna;
			br[35] = Color .Gold;
			br[36] = Color .RoyalBlue;
			br[37] = Color .Fuchsia;
			br[38] = Color .SeaGreen;
			br[39] = Color .Purple;

			//imageList作成
			int wh=9;
			// Image i is filled with br[i], so an image index of i % 40 in dspG matches the slice
			// colour.
			imageList = new ImageList ();
			imageList.ImageSize = new Size(wh,wh);
			imageList.ColorDepth = ColorDepth.Depth24Bit;
			listView1.SmallImageList =imageList;

			//各色で塗りつぶされた円を描く
			for(int i = 0; i < 40; i++)
			{
				//	Bitmapクラスのオブジェクトを作成
				Bitmap bmp = new Bitmap(wh,wh);
					Image imag =(Image)bmp;
				// Graphicsオブジェクトの取得
				Graphics g = Graphics.FromImage(imag);
				g.TextRenderingHint =
					System.Drawing.Text.TextRenderingHint.AntiAliasGridFit ;
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality  ;
				g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
				// 円を描く
					SolidBrush sb = new SolidBrush(br[i]);
				g.FillEllipse(sb, 0, 0, wh, wh);
				// Graphicsオブジェクトを破棄する
				g.Dispose();

				imageList.Images.Add(imag);
			}

			// The settings row gives the fiscal start month and day, plus two flags that shift the
			// year and the month by one in the period calculations.
			getu = Convert.ToInt32(frmM.tblPswd.Rows[0]["getu"]);
			nichi = Convert.ToInt32(frmM.tblPswd.Rows[0]["nichi"]);
			nenFlg = Convert.ToInt32(frmM.tblPswd.Rows[0]["nenFlg"]);
			getuFlg = Convert.ToInt32(frmM.tblPswd.Rows[0]["getuFlg"]);

			//取引リストビューのテーブルスタイル作成
			hstDataSet = new System.Data.DataSet("HstDataset");

			// Add five DataColumn objects to the DataTable .
			dTblHst = hstDataSet.Tables.Add("Hst");
			dTblHst.Columns.Add("ID", System.Type.GetType("System.Int64"));
			dTblHst.Columns.Add("trnsType", System.Type.GetType("System.Int32"));
			dTblHst.Columns.Add("kamoku", System.Type.GetType("System.String"));
			dTblHst.Columns.Add("kin", System.Type.GetType("System.Int64"));
			dTblHst.Columns.Add("kinG", System.Type.GetType("System.Int64"));
			// Make the ID column the primary key column.
			dTblHst.PrimaryKey = new DataColumn[] {dTblHst.Columns["ID"]};

			DateTime now = DateTime.Today;
			DateTime today = now.Date;
			// Start of the fiscal year in the current calendar year, used to decide which fiscal
			// year today falls in.
			DateTime nen = new DateTime (today .Year ,getu ,nichi);
			// Combo index equals month number, because index 0 is "全". For example, with getuFlg
			// 0, nichi 15 and today 10 January, the day is before nichi, so index 12 is chosen.
			if (getuFlg == 0){
				if (today .Day <  nichi ) {//締日前→前月
					this .comboBoxMth.SelectedIndex = today.AddMonths (-1).Month ;
				}else{//今月
					this .comboBoxMth .SelectedIndex = today.Month ;
				}
			}else{//締日前→今月
				if (today .Day <  nichi ) {
					this .comboBoxMth.SelectedIndex = today.Month ;
				}else{
					this .comboBoxMth .SelectedIndex = today.AddMonths (1).Month ;
				}
			}
			// With nenFlg 0, a date before the fiscal start counts as the previous year. For
			// example, with getu 4 and nichi 1, 10 February 2024 gives 2023.
			if (nenFlg == 0){
                if (today.CompareTo(nen) < 0) {
                    this.numericUpDown1.Value = Convert.ToDecimal(today.AddYears(-1).Year);
                }
                else {//今年
                    this .numericUpDown1.Value = Convert .ToDecimal ( today.Year ) ;
                }
			}else{
				if (today.CompareTo (nen) < 0) {
					this .numericUpDown1.Value = Convert .ToDecimal ( today.Year ) ;
				}else{
					this.numericUpDown1.Value = Convert.ToDecimal(today.AddYears(+1).Year);
				}
			}

			dspG();
		}

		private void dspG()
		{
			// Every call starts from empty totals, an empty table and an empty list, so repeated
			// calls don't accumulate.
			totalO = 0;
			dTblHst.Clear();
			listView1.Items.Clear();
			//集計期間の設定
			int nenDiv,nenDiv2;
			// Month mode. With getu 4, nichi 1, both flags 0, year 2023 and month 2: 2 < 4 so the
			// year becomes 2024, giving df 2024-02-01 and dt 2024-02-29. With getuFlg 1, nichi 21
			// and month 5, df is 2023-04-21 and dt is 2023-05-20.
			if (comboBoxMth.SelectedIndex > 0 ) {//月指定の場合 from to
				if (nenFlg == 0){	nenDiv = 0;	}else{	nenDiv = -1;	}
				if (comboBoxMth .SelectedIndex < getu ) {nenDiv++;}

				df = new DateTime (Convert.ToInt32(this .numericUpDown1.Value ) + nenDiv ,
					comboBoxMth .SelectedIndex , nichi);

				if (getuFlg == 1){
					df = df .AddMonths (-1);
				}
				dt = df .AddMonths (1 ) .AddDays (-1);
			}else{//全期指定の場合 from to
				if (nenFlg == 0){	nenDiv2 = 0;	}else{	nenDiv2 = -1;	}
				df = new DateTime (Convert.ToInt32(this .numericUpDown1.Value)  + nenDiv2,
					getu, nichi );
				dt = df .AddYears (1).AddDays (-1);
			}
			//
 			DataView dView;
			// The categories to chart are chosen by level: at level 0, top-level rows of the asFlg
			// side; at level 1 or 2, the children of selKid in the next table down.
			if (selLevel == 0){//大項目 中項目 小項目 から絞込み
				dView = new DataView (frmM .mstK,
					"asFlg="+asFlg.ToString(),
					"ID ASC",
					DataViewRowState .CurrentRows );
			}else
				if (selLevel == 1){//中項目 小項目 から絞込み
				dView = new DataView (frmM .mstK2,
					"pID="+  selKid.ToString() ,
					"ID ASC",
					DataViewRowState .CurrentRows );
			}else{//小項目 から絞込み
				dView = new DataView (frmM .mstK3,
					"pID="+  selKid.ToString() ,
					"ID ASC",
					DataViewRowState .CurrentRows );
			}

			for (int i=0 ; i<dView .Count ;i++){
				string selDpt = "";
				// The transaction column that names a category rises with the level: kppID for
				// top-level categories, kpID for middle ones, kID for lowest ones.
				if (selLevel == 0 ){
					selDpt = "kppID=";
				}else if (selLevel == 1 ){
					selDpt = "kpID=";
				}else{
					selDpt = "kID=";
				}
				this.dView =  new DataView (frmM .tblTr ,
					selDpt + dView[i]["ID"].ToString()+
					" AND pdate>=#" +df.ToString() + "# AND pdate<=#" + dt.ToString() + "#",
					"ID ASC",
					DataViewRowState .CurrentRows );

				long tempB ;
				Int64 drsD, drsC;
				tempB = 0;
				for (int k=0; k<this.dView.Count; k++){
					drsD = Convert.ToInt64(this.dView[k]["kinDb"]);//借方
					drsC = Convert.ToInt64(this.dView[k]["kinCr"]);//貸方
					// Balance is debit minus credit over the period for this category.
					tempB = tempB +  drsD - drsC;
				}

				string kamoku="";
				kamoku = dView[i]["mname"].ToString ();

				// Only two cases are kept: asFlg 1 with a negative balance, or asFlg 0 with a
				// positive balance. Both are stored as positive amounts, and other categories are
				// left out of the chart and the total.
				if (Convert.ToInt32(dView[i]["asFlg"]) == 1 &&  tempB < 0) {//経費
					DataRow hst = dTblHst.NewRow();
					hst["ID"] = dView[i]["ID"];
					hst["kamoku"] = kamoku;
					hst["trnsType"] = 1;
					hst["kin"] = -tempB;
					dTblHst.Rows .Add (hst);
					totalO = totalO + (-tempB);
				}else if (Convert.ToInt32(dView[i]["asFlg"]) == 0 && tempB > 0 ) {//収益
					DataRow hst = dTblHst.NewRow();
					hst["ID"] = dView[i]["ID"];
					hst["kamoku"] = ""+kamoku;
					hst["trnsType"] = 0;
					hst["kin"] = tempB;
					dTblHst.Rows .Add (hst);
					totalO = totalO + tempB;
				}
			}

			int wh = 300;//円の直径
			// Centres the 300-pixel pie in the 332-pixel box, giving a 16-pixel margin on each
			// side.
			int shiftWH=(pictureBox1.Width - wh)/2;
			WatchPos = new Point(shiftWH , shiftWH);
			dVloss = new DataView(dTblHst,
				"",
				"kin DESC,ID ASC",
				DataViewRowState .CurrentRows );

			//円グラフ描画
			Bitmap bmp = new Bitmap(pictureBox1.Width, pictureBox1.Height);
			// Frees the previous chart bitmap before replacing it, since each call creates a new
			// one.
			if (pictureBox1.Image != null) pictureBox1.Image.Dispose();
			pictureBox1.Image = bmp;
			// Graphicsオブジェクトを取得する
			Graphics g = Graphics.FromImage(pictureBox1.Image);
			g.TextRenderingHint =
				System.Drawing.Text.TextRenderingHint.AntiAliasGridFit ;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality  ;
			g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			int s=0;
			double average=0;
			labelTtl.Text = "合計： \\" + string.Format("{0:#,##0}", totalO);
 			for (int i=0 ; i<dVloss .Count ;i++){
				string kamoku="", mainChar="", slvChar="";
				kamoku = dVloss[i]["kamoku"].ToString ();
				long drs_kin = Convert.ToInt64(dVloss[i]["kin"]);
				average = (double)drs_kin/ (double)totalO  	;//平均
				// Slice angle is the rounded share of 360 degrees; -90 starts the first slice at
				// twelve o'clock, and later slices follow clockwise.
				int dig= (int)Math.Round(average * 360);//角度 丸め
				slvChar = string.Format("{0:0.0}%", average * 100);
				mainChar = "\\" + string.Format("{0:#,##0}", drs_kin);
				string[] ary = {kamoku, mainChar, slvChar};
				ListViewItem lvA = new ListViewItem(ary, i % 40);
				listView1.Items.Add(lvA);
				SolidBrush mySb = new SolidBrush(Color.FromArgb(150, br[i%40]));
                Pen mP = new Pen(br[i % 40]);
				// The last slice takes 360 - s rather than its own rounded angle, so rounding
				// errors close the circle. For example, seven equal amounts round to 51 degrees
				// each; after six slices s is 306, and the last slice gets 54.
				if (i < dVloss .Count -1){
					g.FillPie(mySb,WatchPos.X,WatchPos.Y,wh,wh,-90+s,dig);
					g.DrawPie(mP,WatchPos.X,WatchPos.Y,wh,wh,-90+s,dig);
				}else{
					g.FillPie(mySb,WatchPos.X,WatchPos.Y,wh,wh,-90+s,360-s);
					g.DrawPie(mP,WatchPos.X,WatchPos.Y,wh,wh,-90+s,360-s);
				}
				s=s+dig;
				mySb.Dispose();
				mP.Dispose();
			 }
			g.Dispose();
			button1.Focus();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			dspG() ;
		}

		private void buttonSK_Click(object sender, System.EventArgs e)
		{
			// Opens the category tree starting at the current level and ID, and reads back the
			// side (Nd) and the chosen path (lv1, lv2, lv3).
			Ktree kfrm = new Ktree();
			kfrm.frmM= this.frmM ;
			kfrm.allselflg = true;
			kfrm.stLv = selLevel;
			kfrm.stID = this.selKid ;
			using (kfrm)
			if (kfrm.ShowDialog() == DialogResult.OK ){
				// Nd above 1 is rejected, because only values 0 and 1 map to asFlg.
				if (kfrm.Nd <= 1 ){
					this .asFlg = kfrm.Nd ;
				}else{
					MessageBox .Show  ("費用収益科目選択してください");
					return;
				}
				// The first negative index decides the level. If nothing below the side is picked,
				// the side's top categories are charted. If a top category is picked, its children
				// are charted, and so on. A node with no negative index is refused.
				if(kfrm.lv1 <0 ){
					this.selLevel = 0;
				}else if (kfrm.lv2 <0 ){
					this.selLevel = 1;
				}else if (kfrm.lv3 <0 ){
					this.selLevel = 2;
				}else{
					MessageBox .Show  ("最下位レベルの科目は選択できません");
					return;
				}

				if (selLevel != 3 ) {
					if (selLevel == 2){//小項目を選択
						// Rebuilds views in sNum DESC, ID ASC order so that lv1 and lv2 can be
						// used as row positions to find the chosen category's name and ID.
						DataView v0 = new DataView (frmM .mstK ,//大項目
							"asFlg="+kfrm.Nd.ToString() ,
							"sNum DESC,ID ASC",DataViewRowState .CurrentRows );

						DataView v1 = new DataView (frmM .mstK2 ,//中項目
							"pID="+  v0[kfrm.lv1]["ID"].ToString()  ,
							"sNum DESC,ID ASC",DataViewRowState .CurrentRows );
						this .Text = "円グラフ（" + v1[kfrm.lv2]["mname"].ToString() + "）";
						this.strKamoku = v1[kfrm.lv2]["mname"].ToString();
						this.selKid = Convert.ToInt64(v1[kfrm.lv2]["ID"]);
						asFlg = kfrm.Nd;
					}else if (selLevel == 1){//中項目を選択
						DataView v0 = new DataView (frmM .mstK,//大項目
							"asFlg="+kfrm.Nd.ToString() ,
							"sNum DESC,ID ASC",DataViewRowState .CurrentRows );
						this .Text = "円グラフ（" + v0[kfrm.lv1]["mname"].ToString() + "）";
						this.strKamoku = v0[kfrm.lv1]["mname"].ToString();
						this.selKid = Convert.ToInt64(v0[kfrm.lv1]["ID"]);
						asFlg = kfrm.Nd;
					}else if (selLevel == 0){//大項目を選択
						// At level 0, dspG filters by asFlg rather than by selKid; selKid is set
						// to 0 or 1 here so that it can be passed back to the tree as its start
						// ID.
						this .asFlg = kfrm.Nd;
						switch (kfrm .Nd){
							case 0:
								this .Text = "円グラフ（収益）";
								this.strKamoku = "収益";
								this.selKid = 0;
								break;
							case 1:
								this .Text = "円グラフ（費用）";
								this.strKamoku = "費用";
								this.selKid = 1;
								break;
						}
					}
				}
				dspG() ;
			}
		}

		private void 科目別元帳を開くToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection cl = listView1.SelectedIndices;;
			if (cl.Count ==0 ){return;}

			long ID=0;
			// List rows were added in dVloss order, so the selected list index is also a dVloss
			// row.
			int i = cl [0];
			string kmk="";
			ID = Convert.ToInt64(dVloss[i]["ID"]);
			kmk = dVloss[i]["kamoku"].ToString();
			//科目別元帳ウィンドウを開く
			{
                Mototyo mfrm = new Mototyo();
				mfrm.frmM = frmM;
				mfrm.Ft = Ft;
				// Rows charted at level n are categories of level n + 1, which is what the ledger
				// window expects to receive.
				mfrm.selLevel = this .selLevel +1;
				mfrm.selKid = ID;
                mfrm.dtFrom = this.df;
                mfrm.dtTo = this.dt;
                mfrm .labelSK .Text=kmk;//部門種別
				mfrm.ShowDialog ();
				mfrm.Dispose();
			}
			// Recalculates after the ledger closes so the chart reflects the current state of
			// frmM.tblTr.
			dspG();
		}

		private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			printDocument1.DefaultPageSettings.Landscape = true;
		}

		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Draws a single page from the dVloss and totalO of the last dspG; only the header
			// reads the year and month controls afresh.
			Font fH = new Font(Ft.Name ,11 );
			int hH= fH .Height + 3;
			int x=e.MarginBounds.Left ;
			int y=e.MarginBounds.Top ;

            int lft = 0;
            int upr = 30;

			int wh = 300;//円の直径
			int shiftWH=(pictureBox1.Width - wh)/2;
			WatchPos = new Point(shiftWH , shiftWH);
			// Places the pie at the same offset as on screen, shifted to the margin origin and 30
			// units down to clear the header.
			WatchPos.X = WatchPos.X + x + lft;
            WatchPos.Y = WatchPos.Y + y + upr;

			e.Graphics.TextRenderingHint =
				System.Drawing.Text.TextRenderingHint.AntiAliasGridFit ;
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality  ;
			e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

            int s = 0;

			StringFormat sF=new StringFormat();
			sF.Alignment =StringAlignment.Near;

			Font f=new Font(Ft.Name ,13 );
			int h=f .Height + 5;

            string a = "   ";
            if(comboBoxMth.SelectedIndex > 0){
                a = comboBoxMth.SelectedIndex + " 月   ";
            }
            string strPL =  numericUpDown1.Value.ToString() + " 年度  "
			 +a+ strKamoku + string.Format("     合計： \\{0:#,##0}",totalO);
            RectangleF rf = new RectangleF(x, y, 800, h);
            e.Graphics.DrawString(strPL, f, Brushes.Black, rf, sF);//ヘッダ

            for (int i = 0; i < dVloss.Count; i++) {
                //円グラフの描画（DrawPie）
                long drs_kin = Convert.ToInt64(dVloss[i]["kin"]);
                double average = (double)drs_kin / (double)totalO;//平均
                int dig = (int)Math.Round(average * 360);//角度 丸め

                {//文字列 科目
                    StringFormat sL = new StringFormat();
                    sL.Alignment = StringAlignment.Near;
                    string strL;
                    strL = dVloss[i]["kamoku"].ToString();
                    int X = 500;
                    int Y = 50;
                    int W = 150;
                   // Legend rows start 50 units below the top margin at x + 500, one row per hH:
                   // name 150 wide, percentage right-aligned from +160, amount right-aligned from
                   // +270.
                   rf = new RectangleF(x + X, y + Y + (i * hH), W, hH);
                    e.Graphics.DrawString(strL, fH, Brushes.Black, rf, sL);
                    sL.Dispose();
                }
                {//文字列 割合
                    StringFormat sR = new StringFormat();
                    sR.Alignment = StringAlignment.Far;
                    string strR;
                    strR = string.Format("{0:0.0}%", average * 100);
                    int X = 500;
                    int Y = 50;
                    int W = 100;
                   rf = new RectangleF(x + X + 150 + 10, y + Y + (i * hH), W, hH);
                    e.Graphics.DrawString(strR, fH, Brushes.Black, rf, sR);
                    sR.Dispose();
                }
                {//文字列 金額
                    StringFormat sR = new StringFormat();
                    sR.Alignment = StringAlignment.Far;
                    string strR;
                    strR = "\\" + string.Format("{0:#,##0}", drs_kin);
                    int X = 500;
                    int Y = 50;
                    int W = 100;
                   rf = new RectangleF(x + X + 160 + 100 + 10, y + Y + (i * hH), W, hH);
                    e.Graphics.DrawString(strR, fH, Brushes.Black, rf, sR);
                    sR.Dispose();
                }

                
                SolidBrush mySB = new SolidBrush(Color.FromArgb(150, br[i % 40]));
                Pen mP = new Pen(br[i % 40]);

                int x3, y3;
                x3 = x + 500;
                y3 = y + 50;
                // Colour dot drawn 20 units left of the legend, matching the slice colour.
                e.Graphics.FillEllipse(mySB, x3 - 20, y3 + (i * hH) + 5, 9, 9);

				// Same closing rule as on screen: the last slice takes 360 - s.
				if (i < dVloss .Count -1){
					e.Graphics.FillPie(mySB,WatchPos.X,WatchPos.Y,wh,wh,-90+s,dig);
					e.Graphics.DrawPie(mP,WatchPos.X,WatchPos.Y,wh,wh,-90+s,dig);
				}else{
					e.Graphics.FillPie(mySB,WatchPos.X,WatchPos.Y,wh,wh,-90+s,360-s);
					e.Graphics.DrawPie(mP,WatchPos.X,WatchPos.Y,wh,wh,-90+s,360-s);
				}
				s=s+dig;
				mySB.Dispose();
				mP.Dispose();
			 }

			fH.Dispose();
			f.Dispose();
			sF.Dispose();
		}

		private void 印刷プレビューToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Zoom 1 shows the preview at 100 percent.
			printPreviewDialog1.PrintPreviewControl.Zoom = 1;
			printPreviewDialog1.ShowDialog();
		}

		private void 印刷ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (printDialog1.ShowDialog() == DialogResult.OK){
				// StandardPrintController prints without the progress dialog that Windows Forms
				// shows by default.
				printDocument1.PrintController = new StandardPrintController();
				printDocument1.Print();
			}
		}

	}
}
