/*
 * Summarizes cash flow for a chosen period in a fixed dialog. On load it reads period-start
 * settings from frmM.tblPswd, picks the year and month whose period holds today, and calls
 * dspList. dspList works out the date range and nets frmM.tblTr transactions per account in two
 * passes: a level-0 pass that fixes each group's direction, and a pass at the chosen level. It
 * then fills the income and payment lists and three total labels. Double-clicking a row opens a
 * Mototyo dialog for that account and refreshes afterwards; XML export and printing read dTblHst2
 * through a view sorted income first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
namespace PELVORIO
{
	/// <summary>
	/// Callers must assign frmM and Ft before showing the form, because detail_Load reads icon,
	/// colour, column width, settings and account masters through frmM and applies Ft to both
	/// lists.
	/// </summary>
	public class Cf : Form
	{

		private System.ComponentModel.IContainer components;
		private ListView listView1;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private Label labelTotal;
		private ListView listView2;
		private ColumnHeader columnHeader5;
		private ColumnHeader columnHeader6;
		private Label label1;
		private Label label2;
		private ComboBox comboBoxMth;
		private Label label3;
		private NumericUpDown numericUpDown1;
		private Button button1;
		internal Main frmM;
		internal Font Ft;

		/// <summary>
		/// Views over dTblHst2 for income (trnsType 0) and payment (trnsType 1) rows, in the same
		/// order as the items of listView1 and listView2; the double-click handlers map a list
		/// index straight into these views, so both must be rebuilt together.
		/// </summary>
		private DataView dVprof;
		private DataView dVloss;
		/// <summary>
		/// Inclusive start and end of the period computed by dspList, also handed to Mototyo as its
		/// range.
		/// </summary>
		private DateTime df;
		private DateTime dt;
		private List<int> listSyu;
		private List<int> listHi;
		/// <summary>
		/// Print pagination state: pos is the next dView row to print and persists across PrintPage
		/// calls, prntIncome and prntPaymnt sum the amounts already drawn, and IncomCnt is the
		/// number of income rows, which come first in the print view. BeginPrint resets them all.
		/// </summary>
		private int pos;
		private long prntIncome;
		private long prntPaymnt;
		private int IncomCnt;
		private long denno;
		private long totalkin;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem ファイルToolStripMenuItem;
		private ToolStripMenuItem xML出力ToolStripMenuItem;
		private ToolStripMenuItem 印刷ToolStripMenuItem;
		private ToolStripMenuItem 印刷プレビューToolStripMenuItem;
		private SaveFileDialog saveFileDialog1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private PrintPreviewDialog printPreviewDialog1;
		private PrintDialog printDialog1;
		/// <summary>
		/// Settings from the first row of frmM.tblPswd: getu and nichi give the start month and
		/// day; nenFlg 0 makes the selected year the start year, otherwise the start is a year
		/// earlier; getuFlg 1 makes a month's period start on nichi of the previous month.
		/// </summary>
		private int getu;
		private int nichi;
		private int nenFlg;
		private int getuFlg;
		/// <summary>
		/// dTblHst holds one row per level-0 account with its net made non-negative and its
		/// direction in trnsType; dTblHst2 holds rows at the chosen level, each with its level-0
		/// parent ID in pID and the parent's amount in kinG for sorting.
		/// </summary>
		private DataSet hstDataSet;
		private DataTable dTblHst;
		private DataTable dTblHst2;

		/// <summary>
		/// Shared scratch view: dspList reuses it for each account's transaction filter, and the
		/// XML export and BeginPrint reassign it to the sorted print view, so PrintPage relies on
		/// BeginPrint having run first.
		/// </summary>
		private DataView dView;
		private Label label5;
		private ComboBox comboBoxLevel;
		private Label label4;
		
		internal long denNo
		{
			get
			{
				return denno;
			}
			set
			{
				denno = value;
			}
		}
		
		internal long totalKin
		{
			get { return totalkin; }
			set { totalkin = value; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// Both lists share the header painter, and both print dialogs are bound to printDocument1,
		/// so preview and printing run the same BeginPrint and PrintPage handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cf));
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.labelTotal = new System.Windows.Forms.Label();
			this.listView2 = new System.Windows.Forms.ListView();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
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
			this.label5 = new System.Windows.Forms.Label();
			this.comboBoxLevel = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.listView1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(12, 74);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.OwnerDraw = true;
			this.listView1.Size = new System.Drawing.Size(396, 150);
			this.listView1.TabIndex = 3;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView1_DrawColumnHeader);
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			this.listView1.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView1_DrawSubItem);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "メモ";
			this.columnHeader1.Width = 269;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "金額";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader2.Width = 105;
			// 
			// labelTotal
			// 
			this.labelTotal.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelTotal.ForeColor = System.Drawing.Color.Teal;
			this.labelTotal.Location = new System.Drawing.Point(160, 410);
			this.labelTotal.Name = "labelTotal";
			this.labelTotal.Size = new System.Drawing.Size(230, 15);
			this.labelTotal.TabIndex = 6;
			this.labelTotal.Text = "合計：\\0";
			this.labelTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// listView2
			// 
			this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6});
			this.listView2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.listView2.FullRowSelect = true;
			this.listView2.GridLines = true;
			this.listView2.Location = new System.Drawing.Point(12, 254);
			this.listView2.MultiSelect = false;
			this.listView2.Name = "listView2";
			this.listView2.OwnerDraw = true;
			this.listView2.Size = new System.Drawing.Size(396, 150);
			this.listView2.TabIndex = 9;
			this.listView2.UseCompatibleStateImageBehavior = false;
			this.listView2.View = System.Windows.Forms.View.Details;
			this.listView2.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView1_DrawColumnHeader);
			this.listView2.SelectedIndexChanged += new System.EventHandler(this.listView2_SelectedIndexChanged);
			this.listView2.DoubleClick += new System.EventHandler(this.listView2_DoubleClick);
			this.listView2.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView2_DrawSubItem);
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "メモ";
			this.columnHeader5.Width = 269;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "金額";
			this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader6.Width = 105;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.ForeColor = System.Drawing.Color.OrangeRed;
			this.label1.Location = new System.Drawing.Point(132, 230);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(258, 15);
			this.label1.TabIndex = 10;
			this.label1.Text = "合計：\\0";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label2.Location = new System.Drawing.Point(163, 442);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(227, 15);
			this.label2.TabIndex = 11;
			this.label2.Text = "合計：\\0";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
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
			this.comboBoxMth.Location = new System.Drawing.Point(120, 39);
			this.comboBoxMth.Name = "comboBoxMth";
			this.comboBoxMth.Size = new System.Drawing.Size(60, 23);
			this.comboBoxMth.TabIndex = 13;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(85, 45);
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
			this.button1.Location = new System.Drawing.Point(353, 40);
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
			this.menuStrip1.Size = new System.Drawing.Size(420, 26);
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
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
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
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(217, 45);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(58, 12);
			this.label5.TabIndex = 20;
			this.label5.Text = "科目レベル";
			// 
			// comboBoxLevel
			// 
			this.comboBoxLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLevel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxLevel.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.comboBoxLevel.FormattingEnabled = true;
			this.comboBoxLevel.Items.AddRange(new object[] {
            "0",
            "1",
            "2"});
			this.comboBoxLevel.Location = new System.Drawing.Point(278, 39);
			this.comboBoxLevel.Name = "comboBoxLevel";
			this.comboBoxLevel.Size = new System.Drawing.Size(55, 23);
			this.comboBoxLevel.TabIndex = 19;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(183, 45);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(17, 12);
			this.label4.TabIndex = 21;
			this.label4.Text = "月";
			// 
			// Cf
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Cornsilk;
			this.ClientSize = new System.Drawing.Size(420, 499);
			this.Controls.Add(this.comboBoxMth);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboBoxLevel);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listView2);
			this.Controls.Add(this.labelTotal);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.menuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Cf";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "キャッシュフロー集計";
			this.Load += new System.EventHandler(this.detail_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		#region デザイナによって自動的にまとめられた既定のコンストラクタを使用してください。
		public Cf()
		{
			InitializeComponent();
		}

		#endregion

		private void detail_Load(object sender, System.EventArgs e)
		{
			Icon = frmM.PELVORIOIcon;
			BackColor = frmM.bscCol;
			listView1.Font = listView2.Font = Ft;
			comboBoxLevel.SelectedIndex = 0;
			columnHeader2.Width = columnHeader6.Width = frmM.cKinwdth;
			// The name column takes the list width minus the amount column and 25 pixels; a
			// 396-wide list with cKinwdth 105 leaves 266.
			columnHeader1.Width = columnHeader5.Width = listView1.Width - frmM.cKinwdth - 25;
			getu = Convert.ToInt32(frmM.tblPswd.Rows[0]["getu"]);
			nichi = Convert.ToInt32(frmM.tblPswd.Rows[0]["nichi"]);
			nenFlg = Convert.ToInt32(frmM.tblPswd.Rows[0]["nenFlg"]);
			getuFlg = Convert.ToInt32(frmM.tblPswd.Rows[0]["getuFlg"]);

			// Both tables are keyed on ID so the second pass of dspList can find a group row by
			// account ID with Rows.Find.
			hstDataSet = new DataSet("HstDataset");
			dTblHst = hstDataSet.Tables.Add("Hst");
			dTblHst.Columns.Add("ID", Type.GetType("System.Int64"));
			dTblHst.Columns.Add("trnsType", Type.GetType("System.Int32"));
			dTblHst.Columns.Add("kamoku", Type.GetType("System.String"));
			dTblHst.Columns.Add("kin", Type.GetType("System.Int64"));
			dTblHst.Columns.Add("kinG", Type.GetType("System.Int64"));
			dTblHst.PrimaryKey = new DataColumn[] { dTblHst.Columns["ID"] };

			dTblHst2 = hstDataSet.Tables.Add("Hst2");
			dTblHst2.Columns.Add("ID", Type.GetType("System.Int64"));
			dTblHst2.Columns.Add("trnsType", Type.GetType("System.Int32"));
			dTblHst2.Columns.Add("kamoku", Type.GetType("System.String"));
			dTblHst2.Columns.Add("kin", Type.GetType("System.Int64"));
			dTblHst2.Columns.Add("kinG", Type.GetType("System.Int64"));
			dTblHst2.Columns.Add("pID", Type.GetType("System.Int64"));
			dTblHst2.Columns.Add("asFlg", Type.GetType("System.Int32"));
			dTblHst2.PrimaryKey = new DataColumn[] { dTblHst2.Columns["ID"] };

			DateTime wDt = DateTime.Today;
			DateTime wGetu = wDt.Date;
			DateTime wDtFrom;

			listHi = new List<int>();
			listSyu = new List<int>();

			// This calendar year's period start, used below to decide whether today falls before
			// it.
			wDtFrom = new DateTime(wGetu.Year, getu, nichi);
			// Picks the month whose period contains today. With getuFlg 0 the period for month M
			// starts on nichi of M, so earlier days belong to the previous month; with getuFlg 1
			// it starts on nichi of M-1, so days from nichi on belong to the next month. E.g.
			// nichi 25, getuFlg 1, 28 March selects 4. Item 0 is the whole-year entry, so indices
			// equal month numbers, and AddMonths wraps January back to 12.
			if (getuFlg == 0)//当月比較
			{
				if (wDt.Day < nichi)
				{
					comboBoxMth.SelectedIndex = wDt.AddMonths(-1).Month;
				}
				else
				{
					comboBoxMth.SelectedIndex = wDt.Month;
				}
			}
			else//翌月比較
			{
				if (wDt.Day < nichi)
				{
					comboBoxMth.SelectedIndex = wDt.Month;
				}
				else
				{
					comboBoxMth.SelectedIndex = wDt.AddMonths(1).Month;
				}
			}

			// Same rule for the year: with getu 4, nichi 1 and today 10 February 2024, nenFlg 0
			// selects 2023 and the other setting selects 2024.
			if (nenFlg == 0)//起日と同年
			{
				if (wDt.CompareTo(wDtFrom) < 0)
				{
					numericUpDown1.Value = Convert.ToDecimal(wDt.AddYears(-1).Year);
				}
				else
				{
					numericUpDown1.Value = Convert.ToDecimal(wDt.Year);
				}
			}
			else//翌年
			{
				if (wDt.CompareTo(wDtFrom) < 0)
				{
					numericUpDown1.Value = Convert.ToDecimal(wDt.Year);
				}
				else
				{
					numericUpDown1.Value = Convert.ToDecimal(wDt.AddYears(1).Year);
				}
			}

			dspList();
		}

		/// <summary>
		/// Owner-draw for listView1 cells: even rows get a LemonChiffon band, the selected row is
		/// filled with the highlight colour and white text, and text is inset 6 pixels each side
		/// and aligned like its column header.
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

			//背景を着色
			Rectangle r = new Rectangle(
				e.Bounds.X + 6,
				e.Bounds.Y + 1,
				e.Bounds.Width - 12,
				listView1.Font.Height);

			Rectangle rBack = new Rectangle(e.Bounds.X, e.Bounds.Y,
				e.Bounds.Width,
				e.Bounds.Height - 1);

			if (!e.Item.Selected)
			{
				//１行おきに色かえ
				Int32 num = e.Item.Index % 2;
				if (num == 0)
				{
					e.Graphics.FillRectangle(Brushes.LemonChiffon, rBack);
				}
				e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.Black, r, sf);
			}
			else
			{
				//選択位置表示
				e.Graphics.FillRectangle(SystemBrushes.Highlight, rBack);
				e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.White, r, sf);
			}
			sf.Dispose();
		}

		/// <summary>
		/// Paints headers for both lists: Honeydew background, Gainsboro separator lines and a bold
		/// Teal caption aligned like the column.
		/// </summary>
		private void listView1_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			//並びの設定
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

				//背景を着色
				e.Graphics.FillRectangle(Brushes.Honeydew, e.Bounds);

				//枠線を表示
				e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, 0, e.Bounds.X, e.Bounds.Height);
				e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, e.Bounds.Height - 1,
					e.Bounds.X + e.Bounds.Width, e.Bounds.Height - 1);

				//文字列を表示
				Rectangle r = new Rectangle(
					e.Bounds.X + 6,
					e.Bounds.Y + 3,
					e.Bounds.Width - 12,
					17);

				using (Font f = new Font("Helvetica", 10, FontStyle.Bold))
				{
					e.Graphics.DrawString(e.Header.Text, f, Brushes.Teal, r, sf);
				}
			}
		}

		/// <summary>
		/// Rebuilds everything from scratch; runs on load, from the recalculate button and after
		/// each Mototyo dialog closes.
		/// </summary>
		private void dspList()
		{
			listView1.Items.Clear();
			listView2.Items.Clear();
			dTblHst.Clear();
			dTblHst2.Clear();
			listSyu.Clear();
			listHi.Clear();
			long sryouTotal = 0;
			long ohuroTotal = 0;

			columnHeader1.Text = "科目名";
			columnHeader5.Text = "科目名";

			// Month mode: yearSA moves the selected year to the calendar year of the month. With
			// getu 4, nichi 1, nenFlg 0 and year 2023, month 2 gives yearSA 1 and 1–29 February
			// 2024; with nenFlg 1 and year 2024, month 5 gives yearSA -1 and May 2023.
			if (comboBoxMth.SelectedIndex > 0)
			{
				//期間指定
				int yearSA;
				if (nenFlg == 0)
				{
					yearSA = 0;
				}
				else
				{
					yearSA = -1;
				}
				if (comboBoxMth.SelectedIndex < getu)
				{
					yearSA++;
				}
				df = new DateTime(Convert.ToInt32(numericUpDown1.Value) + yearSA, comboBoxMth.SelectedIndex, nichi);
				// The period labelled M starts a month earlier here; nichi 25 and month 4 give 25
				// March to 24 April.
				if (getuFlg == 1)
				{
					df = df.AddMonths(-1);
				}
				dt = df.AddMonths(1).AddDays(-1);
			}
			else
			{
				//年指定
				if (nenFlg == 0)
				{
					df = new DateTime(Convert.ToInt32(numericUpDown1.Value), getu, nichi);
				}
				else
				{
					df = new DateTime(Convert.ToInt32(numericUpDown1.Value) - 1, getu, nichi);
				}
				// Whole year ends the day before the next start, e.g. 1 April 2023 to 31 March
				// 2024 for getu 4, nichi 1.
				dt = df.AddYears(1).AddDays(-1);

			}

			// First pass, always at level 0 whatever the level combo says, so every top-level
			// account gets a dTblHst row that the second pass can find. Accounts with asFlg 2 are
			// left out.
			DataView dViewK = new DataView(frmM.mstK, "asFlg<>2", "ID ASC", DataViewRowState.CurrentRows);
			for (int i = 0; i < dViewK.Count; i++)
			{
				string s = "";
				s = "((kppID=" + dViewK[i]["ID"].ToString() + ") OR (sppID="
					+ dViewK[i]["ID"].ToString() + ")) ";
				// Transactions with the account on either side (kppID or sppID) and pdate from df
				// to dt, both ends inclusive.
				dView = new DataView(frmM.tblTr, s
					+ " AND pdate>=#" + df
					+ "# AND pdate<=#" + dt + "#",
					"ID ASC", DataViewRowState.CurrentRows);

				long anzen = 0;
				for (int j = 0; j < dView.Count; j++)
				{
					DataRowView dr;
					dr = dView[j];
					// keiri classifies a row: 0 when only kpppID equals 2, 1 when only spppID
					// does, 2 when both do; 2 and -1 (neither) add nothing. The amount's sign
					// flips with the side, so anzen is the account's net for the period.
					int keiri = -1;
					int okwt = 0;
					if (2 == Convert.ToInt64(dr["kpppID"]))
					{
						okwt = 1;
						keiri = 0;
					}
					if (2 == Convert.ToInt64(dr["spppID"]))
					{
						okwt++;
						keiri = 1;
					}
					if (okwt == 2)
					{
						keiri = 2;
					}
					if (keiri == 0)
					{
						long KinDb = Convert.ToInt64(dr["kinDb"]);
						long KinCr = Convert.ToInt64(dr["kinCr"]);
						anzen += KinCr - KinDb;
					}
					else if (keiri == 1)
					{
						long KinDb = Convert.ToInt64(dr["kinDb"]);
						long KinCr = Convert.ToInt64(dr["kinCr"]);
						anzen += KinDb - KinCr;
					}
				}

				string kamoku = "";
				kamoku = dViewK[i]["mname"].ToString();
				// Nets of zero or more are stored as trnsType 0 unchanged; negative nets become
				// trnsType 1 with kin negated, so kin in dTblHst is never negative.
				if (anzen >= 0)
				{
					DataRow dr = dTblHst.NewRow();
					dr["ID"] = dViewK[i]["ID"];
					dr["kamoku"] = kamoku;
					dr["trnsType"] = 0;
					dr["kin"] = anzen;
					dTblHst.Rows.Add(dr);
					sryouTotal += anzen;
				}
				else if (anzen < 0)
				{
					DataRow dr = dTblHst.NewRow();
					dr["ID"] = dViewK[i]["ID"];
					dr["kamoku"] = kamoku;
					dr["trnsType"] = 1;
					dr["kin"] = -anzen;
					dTblHst.Rows.Add(dr);
					ohuroTotal += -anzen;
				}

			}

			// Totals restart so only the chosen-level sums reach the labels.
			sryouTotal = 0;
			ohuroTotal = 0;
			// Levels 0, 1 and 2 use mstK, mstK2 or mstK3 and match on the kpp/spp, kp/sp or k/s ID
			// columns.
			int level = comboBoxLevel.SelectedIndex;
			if (level == 0)
			{
				dViewK = new DataView(frmM.mstK, "asFlg<>2", "ID ASC", DataViewRowState.CurrentRows);
			}
			else if (level == 1)
			{
				dViewK = new DataView(frmM.mstK2, "asFlg<>2", "ID ASC", DataViewRowState.CurrentRows);
			}
			else
			{
				dViewK = new DataView(frmM.mstK3, "asFlg<>2", "ID ASC", DataViewRowState.CurrentRows);
			}
			for (int i = 0; i < dViewK.Count; i++)
			{
				string s = "";
				if (level == 0)
				{
					s = "((kppID=" + dViewK[i]["ID"].ToString() + ") OR (sppID="
						+ dViewK[i]["ID"].ToString() + ")) ";
				}
				else if (level == 1)
				{
					s = "((kpID=" + dViewK[i]["ID"].ToString() + ") OR (spID="
						+ dViewK[i]["ID"].ToString() + ")) ";
				}
				else
				{
					s = "((kID=" + dViewK[i]["ID"].ToString() + ") OR (sID="
						+ dViewK[i]["ID"].ToString() + ")) ";
				}
				dView = new DataView(frmM.tblTr, s
					+ " AND pdate>=#" + df
					+ "# AND pdate<=#" + dt + "#",
					"ID ASC", DataViewRowState.CurrentRows);

				long anzen = 0;
				for (int j = 0; j < dView.Count; j++)
				{
					DataRowView dr;
					dr = dView[j];
					int keiri = -1;
					int okwt = 0;
					if (2 == Convert.ToInt64(dr["kpppID"]))
					{
						okwt = 1;
						keiri = 0;
					}
					if (2 == Convert.ToInt64(dr["spppID"]))
					{
						okwt++;
						keiri = 1;
					}
					if (okwt == 2)
					{
						keiri = 2;
					}
					if (keiri == 0)
					{
						long KinDb = Convert.ToInt64(dr["kinDb"]);
						long KinCr = Convert.ToInt64(dr["kinCr"]);
						anzen += KinCr - KinDb;
					}
					else if (keiri == 1)
					{
						long KinDb = Convert.ToInt64(dr["kinDb"]);
						long KinCr = Convert.ToInt64(dr["kinCr"]);
						anzen += KinDb - KinCr;
					}
				}

				// Accounts with no net movement are not listed.
				if (anzen != 0)
				{
					string kamoku = "";
					kamoku = dViewK[i]["mname"].ToString();
					DataRow dr = dTblHst2.NewRow();
					dr["ID"] = dViewK[i]["ID"];
					dr["kamoku"] = kamoku;

					// Each row is tied to its level-0 group via pID or ppID and takes the group's
					// trnsType, so it is listed by its group's sign, not its own; kin is negated
					// for payment groups. A payment group of 500 with children netting -600 and
					// +100 shows 600 and △100.
					DataRow drG;
					//断面集計
					if (level == 0)
					{
						drG = dTblHst.Rows.Find(dViewK[i]["ID"]);
						dr["pID"] = dViewK[i]["ID"];
					}
					else if (level == 1)
					{
						drG = dTblHst.Rows.Find(dViewK[i]["pID"]);
						dr["pID"] = dViewK[i]["pID"];
					}
					else
					{
						drG = dTblHst.Rows.Find(dViewK[i]["ppID"]);
						dr["pID"] = dViewK[i]["ppID"];
					}
					dr["kinG"] = drG["kin"];
					int ttype = Convert.ToInt32(drG["trnsType"]);
					dr["trnsType"] = ttype;
					if (ttype == 0)
					{
						sryouTotal += anzen;
						dr["kin"] = anzen;
					}
					else
					{
						ohuroTotal += -anzen;
						dr["kin"] = -anzen;
					}
					dr["asFlg"] = dViewK[i]["asFlg"];
					dTblHst2.Rows.Add(dr);
				}
			}

			// Sorting by kinG then pID keeps each group together, largest groups first, with rows
			// inside a group by amount descending.
			dVprof = new DataView(dTblHst2, "trnsType=0", "kinG DESC,pID ASC,kin DESC",
				DataViewRowState.CurrentRows);
			dVloss = new DataView(dTblHst2, "trnsType=1", "kinG DESC,pID ASC,kin DESC",
				DataViewRowState.CurrentRows);
			for (int i = 0; i < dVprof.Count; i++)
			{
				string[] str = new string[2];
				string dKamoku, dKin;
				dKamoku = dKin = "";
				dKamoku = dVprof[i]["kamoku"].ToString();
				// Negative kin only arises for rows whose sign runs against their group; it is
				// shown as △ with the magnitude.
				if (Convert.ToInt64(dVprof[i]["kin"]) >= 0)
				{
					dKin = string.Format("{0:#,##0}", dVprof[i]["kin"]);
				}
				else
				{
					dKin = string.Format("△{0:#,##0}", -Convert.ToInt64(dVprof[i]["kin"]));
				}
				str[0] = dKamoku;
				str[1] = dKin;
				ListViewItem lv2 = new ListViewItem(str);
				listView1.Items.Add(lv2);
			}
			for (int i = 0; i < dVloss.Count; i++)
			{
				string[] str = new string[2];
				string dKamoku, dKin;
				dKamoku = dKin = "";
				dKamoku = dVloss[i]["kamoku"].ToString();
				if (Convert.ToInt64(dVloss[i]["kin"]) >= 0)
				{
					dKin = string.Format("{0:#,##0}", Convert.ToInt64(dVloss[i]["kin"]));
				}
				else
				{
					dKin = string.Format("△{0:#,##0}", -Convert.ToInt64(dVloss[i]["kin"]));
				}
				str[0] = dKamoku;
				str[1] = dKin;
				ListViewItem lv2 = new ListViewItem(str);
				listView2.Items.Add(lv2);
			}
			//合計行
			if (sryouTotal >= 0)
			{
				// Totals use the same △ convention; the difference is income minus payments.
				label1.Text = string.Format("収入合計：\\{0:#,##0}", sryouTotal);
			}
			else
			{
				label1.Text = string.Format("収入合計：△\\{0:#,##0}", -sryouTotal);
			}
			if (ohuroTotal >= 0)
			{
				labelTotal.Text = string.Format("支出合計：\\{0:#,##0}", ohuroTotal);
			}
			else
			{
				labelTotal.Text = string.Format("支出合計：△\\{0:#,##0}", -ohuroTotal);
			}
			long ougai = sryouTotal - ohuroTotal;
			if (ougai >= 0)
			{
				label2.Text = string.Format("差引合計：\\{0:#,##0}", ougai);
			}
			else
			{
				label2.Text = string.Format("差引合計：△\\{0:#,##0}", -ougai);
			}

		}

		/// <summary>
		/// Same as listView1's painter but with Lavender bands; text uses listView1.Font, which
		/// detail_Load sets to the same Ft.
		/// </summary>
		private void listView2_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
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

			//背景を着色
			Rectangle r = new Rectangle(
				e.Bounds.X + 6,
				e.Bounds.Y + 1,
				e.Bounds.Width - 12,
				listView2.Font.Height);

			Rectangle rBack = new Rectangle(e.Bounds.X, e.Bounds.Y,
				e.Bounds.Width,
				e.Bounds.Height - 1);

			if (!e.Item.Selected)
			{
				//１行おきに色かえ
				Int32 num = e.Item.Index % 2;
				if (num == 0)
				{
					e.Graphics.FillRectangle(Brushes.Lavender, rBack);
				}
				e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.Black, r, sf);
			}
			else
			{
				//選択位置表示
				e.Graphics.FillRectangle(SystemBrushes.Highlight, rBack);
				e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.White, r, sf);
			}
			sf.Dispose();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			dspList();
		}

		/// <summary>
		/// The list index is used directly in dVloss because the list was filled from that view in
		/// order. Mototyo gets the account at level combo index plus one over df..dt, with plFlg
		/// true when asFlg is at most 1; dspList reruns after the modal dialog closes.
		/// </summary>
		private void listView2_DoubleClick(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection lvIndexCol = listView2.SelectedIndices;
			if (lvIndexCol.Count == 0) return;

			long selKid = 0;
			selKid = Convert.ToInt32(dVloss[lvIndexCol[0]]["ID"]);

			Mototyo frm = new Mototyo();
			frm.frmM = frmM;
			frm.Ft = Ft;
			frm.selLevel = comboBoxLevel.SelectedIndex + 1;
			frm.selKid = selKid;
			frm.dtFrom = df;
			frm.dtTo = dt;
			frm.labelSK.Text = dVloss[lvIndexCol[0]]["kamoku"].ToString();
			frm.asFlg = Convert.ToInt32(dVloss[lvIndexCol[0]]["asFlg"]);
			if (Convert.ToInt32(dVloss[lvIndexCol[0]]["asFlg"]) <= 1)
			{
				frm.plFlg = true;
			}
			else
			{
				frm.plFlg = false;
			}
			frm.ShowDialog();
			dspList();
		}

		/// <summary>
		/// Income-side twin of listView2_DoubleClick, reading dVprof.
		/// </summary>
		private void listView1_DoubleClick(object sender, EventArgs e)
		{
			ListView.SelectedIndexCollection lvIndexCol = listView1.SelectedIndices;
			if (lvIndexCol.Count == 0) return;

			long selKid = 0;
			selKid = Convert.ToInt32(dVprof[lvIndexCol[0]]["ID"]);

			Mototyo frm = new Mototyo();
			frm.frmM = frmM;
			frm.Ft = Ft;
			frm.selLevel = comboBoxLevel.SelectedIndex + 1;
			frm.selKid = selKid;
			frm.dtFrom = df;
			frm.dtTo = dt;
			frm.labelSK.Text = dVprof[lvIndexCol[0]]["kamoku"].ToString();
			frm.asFlg = Convert.ToInt32(dVprof[lvIndexCol[0]]["asFlg"]);
			if (Convert.ToInt32(dVprof[lvIndexCol[0]]["asFlg"]) <= 1)
			{
				frm.plFlg = true;
			}
			else
			{
				frm.plFlg = false;
			}
			frm.ShowDialog();
			dspList();
		}

		/// <summary>
		/// Writes income rows first, then payments, each as a trans element with 科目 and 金額;
		/// payments are written negated and without separators. Any exception closes the writer and
		/// shows a failure message instead of propagating.
		/// </summary>
		private void xML出力ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			saveFileDialog1.Filter = "XMLﾌｧｲﾙ(*.xml)|*.xml";
			saveFileDialog1.FileName = "";
			saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				dView = new DataView(dTblHst2, "", "trnsType ASC, kinG DESC,pID ASC,kin DESC",
					DataViewRowState.CurrentRows);
				System.Xml.XmlTextWriter xmlw = null;
				try
				{
					//ファイル名を設定
					string fileName = saveFileDialog1.FileName;

					//Xmlファイルの出力
					xmlw =
						new System.Xml.XmlTextWriter(fileName, System.Text.Encoding.UTF8);

					//改行とインデントを設定
					xmlw.Formatting = System.Xml.Formatting.Indented;

					xmlw.WriteStartDocument(true);
					xmlw.WriteStartElement("Output");

					string key;
					key = "科目";
					for (int i = 0; i < dView.Count; i++)
					{
						xmlw.WriteStartElement("trans");
						xmlw.WriteElementString(key, dView[i]["kamoku"].ToString());
						long tKin = 0;
						tKin = Convert.ToInt64(dView[i]["Kin"]);
						if (Convert.ToInt32(dView[i]["trnsType"]) > 0) tKin = -tKin;//支出はマイナス金額をセット
						xmlw.WriteElementString("金額", string.Format("{0:0}", tKin));
						xmlw.WriteEndElement();
					}
					xmlw.WriteEndElement();
					xmlw.Close();

					MessageBox.Show("出力完了", "通知");
				}
				catch
				{
					if (xmlw != null) xmlw.Close();
					MessageBox.Show("出力失敗", "通知");
				}
			}

		}

		private void 印刷ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (printDialog1.ShowDialog() == DialogResult.OK)
			{
				// StandardPrintController prints without the default progress dialog.
				printDocument1.PrintController = new System.Drawing.Printing.StandardPrintController();
				printDocument1.Print();
			}
		}

		private void 印刷プレビューToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Shows the preview at 100% zoom; it drives printDocument1, so BeginPrint and
			// PrintPage run as for printing.
			printPreviewDialog1.PrintPreviewControl.Zoom = 1;
			printPreviewDialog1.ShowDialog();
		}

		/// <summary>
		/// Called once per page while HasMorePages is set. maxLines counts lpitch-high lines in the
		/// margin area, e.g. 900 / 23 = 39.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Font ft = new Font(Ft.Name, 11.0F);
			Font bft = new Font(ft.Name, ft.Size, FontStyle.Bold);
			int lpitch = ft.Height + 5;

			int xx = e.MarginBounds.Left;
			int yy = e.MarginBounds.Top;
			int xKin = 150;

			StringFormat sFormatKin = new StringFormat();
			sFormatKin.Alignment = StringAlignment.Far;

			int maxLines = e.MarginBounds.Height / lpitch;
			int tLine = 0;
			// pos is 0 only before any row is drawn, so the title and a blank line head the first
			// page.
			if (pos == 0) //1枚目?
			{
				string wStr = "";
				wStr = numericUpDown1.Value.ToString() + "年度 ";
				if (comboBoxMth.SelectedIndex != 0)
				{
					wStr = wStr + comboBoxMth.SelectedIndex.ToString() + "月  ";
				}
				wStr = wStr + "キャッシュフロー";
				e.Graphics.DrawString(wStr, bft, Brushes.Black, xx, yy + lpitch * tLine);
				pos = 0;
				tLine = 2;
			}

			while (pos < dView.Count)
			{
				// Breaks early when the next row is the last income row without room for it plus
				// the income total, or the last row without room for the closing totals. These
				// checks come before the sums are updated, so a row moved to the next page is
				// counted once.
				if (pos == IncomCnt - 1 && tLine + 1 >= maxLines - 1)
				{
					e.HasMorePages = true;
					return;
				}
				if (pos == dView.Count - 1 && tLine + 3 >= maxLines - 1)
				{
					e.HasMorePages = true;
					return;
				}

				string mKamoku = "";
				string mKin = "";
				long KinDb;

				KinDb = Convert.ToInt64(dView[pos]["Kin"]);
				if (Convert.ToInt32(dView[pos]["trnsType"]) == 0)
				{
					prntIncome += KinDb;
				}
				else
				{
					prntPaymnt += KinDb;
				}
				if (KinDb >= 0)
				{
					mKin = string.Format("\\{0:#,##0}", KinDb);
				}
				else
				{
					mKin = string.Format("△\\{0:#,##0}", -KinDb);
				}

				// The name is padded to 20 with full-width spaces; the amount is right-aligned in
				// a 200-wide box starting 150 right of the margin.
				mKamoku = dView[pos]["kamoku"].ToString().PadRight(20, '　');
				e.Graphics.DrawString(mKamoku, ft, Brushes.Black, xx, yy + lpitch * tLine);
				RectangleF r11 = new RectangleF(xx + xKin, yy + lpitch * tLine, 200, lpitch);
				e.Graphics.DrawString(mKin, ft, Brushes.Black, r11, sFormatKin);
				// Because dView sorts trnsType ascending, rows 0 to IncomCnt-1 are exactly the
				// income rows, so the income total follows row IncomCnt-1.
				if (pos == IncomCnt - 1)
				{
					tLine++;
					e.Graphics.DrawString("収入合計", bft, Brushes.Black, xx + 100, yy + lpitch * tLine);
					if (prntIncome >= 0)
					{
						mKin = string.Format("\\{0:#,##0}", prntIncome);
					}
					else
					{
						mKin = string.Format("△\\{0:#,##0}", -prntIncome);
					}
					r11 = new RectangleF(xx + xKin, yy + lpitch * tLine, 200, lpitch);
					e.Graphics.DrawString(mKin, bft, Brushes.Black, r11, sFormatKin);
					tLine++;
				}
				// After the final row come the payment total and, a blank line lower, the
				// difference of the running sums.
				if (pos == dView.Count - 1)
				{
					tLine++;
					e.Graphics.DrawString("支出合計", bft, Brushes.Black, xx + 100, yy + lpitch * tLine);
					if (prntPaymnt >= 0)
					{
						mKin = string.Format("\\{0:#,##0}", prntPaymnt);
					}
					else
					{
						mKin = string.Format("△\\{0:#,##0}", -prntPaymnt);
					}
					r11 = new RectangleF(xx + xKin, yy + lpitch * tLine, 200, lpitch);
					e.Graphics.DrawString(mKin, bft, Brushes.Black, r11, sFormatKin);
					tLine += 2;
					//差引合計
					e.Graphics.DrawString("差引合計", bft, Brushes.Black, xx + 100, yy + lpitch * tLine);
					long zatugai = prntIncome - prntPaymnt;
					if (zatugai >= 0)
					{
						mKin = string.Format("\\{0:#,##0}", zatugai);
					}
					else
					{
						mKin = string.Format("△\\{0:#,##0}", -zatugai);
					}
					r11 = new RectangleF(xx + xKin, yy + lpitch * tLine, 200, lpitch);
					e.Graphics.DrawString(mKin, bft, Brushes.Black, r11, sFormatKin);
				}

				pos += 1;
				tLine++;
				// Keeps the last line of the margin area free; the next call resumes at pos.
				if (tLine >= maxLines - 1)
				{
					e.HasMorePages = true;
					return;
				}
			}

		}

		/// <summary>
		/// Runs before the first page of every print or preview, so pagination and sums restart and
		/// dView is rebuilt income-first; IncomCnt matches its trnsType 0 rows because dVprof
		/// filters the same table.
		/// </summary>
		private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			pos = 0;
			prntIncome = 0;
			prntPaymnt = 0;
			IncomCnt = dVprof.Count;
			dView = new DataView(dTblHst2, "", "trnsType ASC, kinG DESC,pID ASC,kin DESC",
				DataViewRowState.CurrentRows);

		}

		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListView.SelectedIndexCollection lvIndexCol = listView2.SelectedIndices;
			if (lvIndexCol.Count == 0) return;

		}

		private void listView2_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListView.SelectedIndexCollection lvIndexCol = listView2.SelectedIndices;
			if (lvIndexCol.Count == 0) return;

		}

	}
}
