/*
 * Shows a ledger for one selected account at one of four levels: level 0 is a category numbered
 * 0–4, and levels 1–3 are rows of frmM.mstK, mstK2 and mstK3. For that account it lists the
 * frmM.tblTr rows in a date range, optionally narrowed by memo keywords, with the period total,
 * left/right subtotals and, for balance accounts, opening and ending balances. The account comes
 * from the caller's preset fields, the Ktree dialog, or the most-used entries kept in
 * frmM.tblKacc; it is stored in selKid, selLevel, asFlg and plFlg, and every display goes through
 * dsphistory. dsphistory rebuilds dVhist, and handlers map list indices back to rows through that
 * view, so item order and view order must stay equal. Handlers that create entries add rows to
 * tblPtr and tblTr with the next ID (max+1), raise sNum up the account chain, then redisplay.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using System.Security.Cryptography;
using System.Xml;
using System.Management;
using System.Drawing.Drawing2D;
using System.Linq;
using System.ComponentModel;

using System.Data.OleDb;
using System.Drawing.Printing;
using System.Drawing.Text;

namespace PELVORIO
{
	/// <summary>
	/// Ledger window. The caller must set frmM and Ft before it is shown, and may preset the
	/// account and the date range.
	/// </summary>
	public class Mototyo : System.Windows.Forms.Form
	{


		System.ComponentModel.IContainer components;
		//引継ぎ情報

		internal long selKid = -10;
		/// <summary>
		/// Account level 0–3. It decides which pair of tblTr columns the filter uses and which
		/// column decides the side of each row.
		/// </summary>
		internal int selLevel = -10;
		/// <summary>
		/// When true the total is worded as revenue/expense growth, a per-day average is shown and
		/// the balances are hidden. buttonSK_Click sets it false when frmt.Nd is above 1.
		/// </summary>
		internal bool plFlg = true;
		/// <summary>
		/// Category 0–4 of the selected account. Only 4 enables the bulk-payment item, and the
		/// wording of a negative total is inverted for 4 compared with 0–3.
		/// </summary>
		internal int asFlg = -10;

		/// <summary>
		/// Font set by the caller. It must be assigned before Load runs, because Load reads
		/// Ft.Name; it is also handed to every child dialog opened here.
		/// </summary>
		internal Font Ft;
		/// <summary>
		/// Owner of every table used here. It must be assigned before Load.
		/// </summary>
		internal Main frmM;

		//リセット無し

		Color MotoCol;
		/// <summary>
		/// ARGB value of the stripe color, read from tblConfg row 0 column motoCol. MotoCol is
		/// rebuilt from it and is always updated together with it.
		/// </summary>
		int MotoColnum;
		/// <summary>
		/// tblKacc sorted by knum descending. Row N feeds menu item aN+1, so both are refilled
		/// together in Load and dsphistory.
		/// </summary>
		DataView dVkaccess;
		/// <summary>
		/// Set only when Load shows the most-used entry, so that this first display does not raise
		/// that entry's knum; dsphistory clears it afterwards.
		/// </summary>
		bool fstcnt = false;

		private System.Windows.Forms.ListView listView2;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip0;
		private System.Windows.Forms.ColumnHeader columnHeaderD;
		private System.Windows.Forms.ColumnHeader columnHeaderKm;
		private System.Windows.Forms.ColumnHeader columnHeaderKinD;
		private System.Windows.Forms.ColumnHeader columnHeaderKinC;
		private System.Windows.Forms.ColumnHeader columnHeaderMem;
		private System.Windows.Forms.TextBox textBoxKey;
		private System.Windows.Forms.ToolStripMenuItem 編集ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 新規作成ToolStripMenuItem;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButtonOr;
		private System.Windows.Forms.RadioButton radioButtonAnd;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label labelStzan2;
		private System.Windows.Forms.Label label5;
		internal System.Windows.Forms.Label labelSK;
		private System.Windows.Forms.Button buttonSK;
		private System.Windows.Forms.Label labelGokei;
		private System.Windows.Forms.Label labelStzan;
		private System.Windows.Forms.Button buttonSch;
		private System.Windows.Forms.ColumnHeader columnHeaderA;
		private System.Windows.Forms.Label labelEdzan;
		private System.Windows.Forms.Label labelEdzan2;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripMenuItem 引継新規作成ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem まるごとコピーToolStripMenuItem;
		private System.Windows.Forms.Label labelSubT;
		private System.Windows.Forms.ToolStripMenuItem 一括支払データ作成ToolStripMenuItem;
		private System.Windows.Forms.Label labelInfo;
		/// <summary>
		/// Preset date range. Load applies it only when selKid was preset to 0 or more.
		/// </summary>
		internal DateTime dtFrom, dtTo;
		private System.Windows.Forms.ToolStripMenuItem 前払金費用計上ToolStripMenuItem;
		private System.Windows.Forms.Button buttonCrPay;
		private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem リストカラーToolStripMenuItem;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.ColumnHeader columnHeaderS;
		private System.Windows.Forms.ToolStripMenuItem xML出力ToolStripMenuItem;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ToolStripMenuItem よく見る勘定ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem a1ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem a2ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem a3ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem a4ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem a5ToolStripMenuItem;
		//データビュー
		DataView dVhist;
		/// <summary>
		/// Signed period net from the last dsphistory, stored before the sign is flipped for
		/// display. CalcZan subtracts it from the ending balance to get the opening balance.
		/// </summary>
		internal long totalkin;
		/// <summary>
		/// Negated net of the currently selected rows, set on selection change. Bulk payment
		/// creation needs it above zero; for example, a selected net of -3,000 gives 3,000.
		/// </summary>
		long ttlsiha;

		/// <summary>
		/// クリーンアップ処理
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// フォームデザイナ処理
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenuStrip0 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.編集ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.新規作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.引継新規作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.まるごとコピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.一括支払データ作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.前払金費用計上ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listView2 = new System.Windows.Forms.ListView();
			this.columnHeaderD = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderKm = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderA = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderKinD = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderKinC = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderS = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderMem = new System.Windows.Forms.ColumnHeader();
			this.textBoxKey = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonOr = new System.Windows.Forms.RadioButton();
			this.radioButtonAnd = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.labelStzan2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.labelSK = new System.Windows.Forms.Label();
			this.buttonSK = new System.Windows.Forms.Button();
			this.labelGokei = new System.Windows.Forms.Label();
			this.labelStzan = new System.Windows.Forms.Label();
			this.buttonSch = new System.Windows.Forms.Button();
			this.labelEdzan = new System.Windows.Forms.Label();
			this.labelEdzan2 = new System.Windows.Forms.Label();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.xML出力ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.リストカラーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.labelSubT = new System.Windows.Forms.Label();
			this.labelInfo = new System.Windows.Forms.Label();
			this.buttonCrPay = new System.Windows.Forms.Button();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.よく見る勘定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.a1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.a2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.a3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.a4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.a5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip0.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip0
			// 
			this.contextMenuStrip0.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.編集ToolStripMenuItem,
            this.新規作成ToolStripMenuItem,
            this.引継新規作成ToolStripMenuItem,
            this.まるごとコピーToolStripMenuItem,
            this.一括支払データ作成ToolStripMenuItem,
            this.前払金費用計上ToolStripMenuItem});
			this.contextMenuStrip0.Name = "contextMenuStrip0";
			this.contextMenuStrip0.Size = new System.Drawing.Size(185, 136);
			// 
			// 編集ToolStripMenuItem
			// 
			this.編集ToolStripMenuItem.Name = "編集ToolStripMenuItem";
			this.編集ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
			this.編集ToolStripMenuItem.Text = "編集";
			this.編集ToolStripMenuItem.Click += new System.EventHandler(this.編集ToolStripMenuItem_Click);
			// 
			// 新規作成ToolStripMenuItem
			// 
			this.新規作成ToolStripMenuItem.Name = "新規作成ToolStripMenuItem";
			this.新規作成ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
			this.新規作成ToolStripMenuItem.Text = "新規作成";
			this.新規作成ToolStripMenuItem.Click += new System.EventHandler(this.新規作成ToolStripMenuItem_Click);
			// 
			// 引継新規作成ToolStripMenuItem
			// 
			this.引継新規作成ToolStripMenuItem.Name = "引継新規作成ToolStripMenuItem";
			this.引継新規作成ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
			this.引継新規作成ToolStripMenuItem.Text = "基本情報コピー";
			this.引継新規作成ToolStripMenuItem.Click += new System.EventHandler(this.引継新規作成ToolStripMenuItem_Click);
			// 
			// まるごとコピーToolStripMenuItem
			// 
			this.まるごとコピーToolStripMenuItem.Name = "まるごとコピーToolStripMenuItem";
			this.まるごとコピーToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
			this.まるごとコピーToolStripMenuItem.Text = "まるごとコピー";
			this.まるごとコピーToolStripMenuItem.Click += new System.EventHandler(this.まるごとコピーToolStripMenuItem_Click);
			// 
			// 一括支払データ作成ToolStripMenuItem
			// 
			this.一括支払データ作成ToolStripMenuItem.Name = "一括支払データ作成ToolStripMenuItem";
			this.一括支払データ作成ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
			this.一括支払データ作成ToolStripMenuItem.Text = "一括支払データ作成";
			this.一括支払データ作成ToolStripMenuItem.Click += new System.EventHandler(this.一括支払データ作成ToolStripMenuItem_Click);
			// 
			// 前払金費用計上ToolStripMenuItem
			// 
			this.前払金費用計上ToolStripMenuItem.Name = "前払金費用計上ToolStripMenuItem";
			this.前払金費用計上ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
			this.前払金費用計上ToolStripMenuItem.Text = "前払金費用計上";
			this.前払金費用計上ToolStripMenuItem.Click += new System.EventHandler(this.前払金費用計上ToolStripMenuItem_Click);
			// 
			// listView2
			// 
			this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderD,
            this.columnHeaderKm,
            this.columnHeaderA,
            this.columnHeaderKinD,
            this.columnHeaderKinC,
            this.columnHeaderS,
            this.columnHeaderMem});
			this.listView2.ContextMenuStrip = this.contextMenuStrip0;
			this.listView2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.listView2.FullRowSelect = true;
			this.listView2.GridLines = true;
			this.listView2.HideSelection = false;
			this.listView2.Location = new System.Drawing.Point(12, 104);
			this.listView2.Name = "listView2";
			this.listView2.OwnerDraw = true;
			this.listView2.Size = new System.Drawing.Size(910, 321);
			this.listView2.TabIndex = 1;
			this.listView2.UseCompatibleStateImageBehavior = false;
			this.listView2.View = System.Windows.Forms.View.Details;
			this.listView2.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView1_DrawColumnHeader);
			this.listView2.SelectedIndexChanged += new System.EventHandler(this.listView2_SelectedIndexChanged);
			this.listView2.DoubleClick += new System.EventHandler(this.編集ToolStripMenuItem_Click);
			this.listView2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView2_MouseUp);
			this.listView2.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView2_DrawSubItem);
			// 
			// columnHeaderD
			// 
			this.columnHeaderD.Text = "日付";
			this.columnHeaderD.Width = 144;
			// 
			// columnHeaderKm
			// 
			this.columnHeaderKm.Text = "科目";
			this.columnHeaderKm.Width = 114;
			// 
			// columnHeaderA
			// 
			this.columnHeaderA.Text = "相手先";
			this.columnHeaderA.Width = 120;
			// 
			// columnHeaderKinD
			// 
			this.columnHeaderKinD.Text = "金額";
			this.columnHeaderKinD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderKinD.Width = 88;
			// 
			// columnHeaderKinC
			// 
			this.columnHeaderKinC.Text = "金額";
			this.columnHeaderKinC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderKinC.Width = 84;
			// 
			// columnHeaderS
			// 
			this.columnHeaderS.Text = "資産負債科目";
			// 
			// columnHeaderMem
			// 
			this.columnHeaderMem.Text = "メモ";
			this.columnHeaderMem.Width = 334;
			// 
			// textBoxKey
			// 
			this.textBoxKey.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBoxKey.ImeMode = System.Windows.Forms.ImeMode.On;
			this.textBoxKey.Location = new System.Drawing.Point(435, 456);
			this.textBoxKey.Name = "textBoxKey";
			this.textBoxKey.Size = new System.Drawing.Size(400, 20);
			this.textBoxKey.TabIndex = 2;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioButtonOr);
			this.groupBox1.Controls.Add(this.radioButtonAnd);
			this.groupBox1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.groupBox1.ForeColor = System.Drawing.Color.Teal;
			this.groupBox1.Location = new System.Drawing.Point(701, 500);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(134, 50);
			this.groupBox1.TabIndex = 25;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "AND OR 選択";
			// 
			// radioButtonOr
			// 
			this.radioButtonOr.AutoSize = true;
			this.radioButtonOr.ForeColor = System.Drawing.Color.Black;
			this.radioButtonOr.Location = new System.Drawing.Point(77, 27);
			this.radioButtonOr.Name = "radioButtonOr";
			this.radioButtonOr.Size = new System.Drawing.Size(42, 17);
			this.radioButtonOr.TabIndex = 1;
			this.radioButtonOr.Text = "OR";
			this.radioButtonOr.UseVisualStyleBackColor = true;
			// 
			// radioButtonAnd
			// 
			this.radioButtonAnd.AutoSize = true;
			this.radioButtonAnd.Checked = true;
			this.radioButtonAnd.ForeColor = System.Drawing.Color.Black;
			this.radioButtonAnd.Location = new System.Drawing.Point(9, 27);
			this.radioButtonAnd.Name = "radioButtonAnd";
			this.radioButtonAnd.Size = new System.Drawing.Size(49, 17);
			this.radioButtonAnd.TabIndex = 0;
			this.radioButtonAnd.TabStop = true;
			this.radioButtonAnd.Text = "AND";
			this.radioButtonAnd.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label2.Location = new System.Drawing.Point(526, 524);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(20, 13);
			this.label2.TabIndex = 24;
			this.label2.Text = "～";
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.CustomFormat = "yyyy/MM/dd(ddd)";
			this.dateTimePicker2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker2.Location = new System.Drawing.Point(552, 521);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.Size = new System.Drawing.Size(143, 20);
			this.dateTimePicker2.TabIndex = 9;
			this.dateTimePicker2.TabStop = false;
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.CustomFormat = "yyyy/MM/dd(ddd)";
			this.dateTimePicker1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker1.Location = new System.Drawing.Point(435, 493);
			this.dateTimePicker1.MinDate = new System.DateTime(1950, 1, 1, 0, 0, 0, 0);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(143, 20);
			this.dateTimePicker1.TabIndex = 8;
			this.dateTimePicker1.TabStop = false;
			// 
			// labelStzan2
			// 
			this.labelStzan2.AutoSize = true;
			this.labelStzan2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelStzan2.Location = new System.Drawing.Point(108, 79);
			this.labelStzan2.Name = "labelStzan2";
			this.labelStzan2.Size = new System.Drawing.Size(105, 15);
			this.labelStzan2.TabIndex = 30;
			this.labelStzan2.Text = "資産負債科目：";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label5.ForeColor = System.Drawing.Color.Teal;
			this.label5.Location = new System.Drawing.Point(22, 52);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(45, 15);
			this.label5.TabIndex = 39;
			this.label5.Text = "科目：";
			// 
			// labelSK
			// 
			this.labelSK.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelSK.Location = new System.Drawing.Point(72, 51);
			this.labelSK.Name = "labelSK";
			this.labelSK.Size = new System.Drawing.Size(263, 20);
			this.labelSK.TabIndex = 40;
			this.labelSK.Text = "科目：";
			// 
			// buttonSK
			// 
			this.buttonSK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSK.Location = new System.Drawing.Point(341, 47);
			this.buttonSK.Name = "buttonSK";
			this.buttonSK.Size = new System.Drawing.Size(68, 23);
			this.buttonSK.TabIndex = 0;
			this.buttonSK.Text = "科目選択";
			this.buttonSK.UseVisualStyleBackColor = true;
			this.buttonSK.Click += new System.EventHandler(this.buttonSK_Click);
			// 
			// labelGokei
			// 
			this.labelGokei.AutoSize = true;
			this.labelGokei.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelGokei.ForeColor = System.Drawing.Color.Blue;
			this.labelGokei.Location = new System.Drawing.Point(35, 470);
			this.labelGokei.Name = "labelGokei";
			this.labelGokei.Size = new System.Drawing.Size(83, 15);
			this.labelGokei.TabIndex = 42;
			this.labelGokei.Text = "合計金額：0";
			// 
			// labelStzan
			// 
			this.labelStzan.AutoSize = true;
			this.labelStzan.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelStzan.ForeColor = System.Drawing.Color.Teal;
			this.labelStzan.Location = new System.Drawing.Point(22, 79);
			this.labelStzan.Name = "labelStzan";
			this.labelStzan.Size = new System.Drawing.Size(90, 15);
			this.labelStzan.TabIndex = 43;
			this.labelStzan.Text = "開始日残高：";
			// 
			// buttonSch
			// 
			this.buttonSch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSch.Location = new System.Drawing.Point(860, 456);
			this.buttonSch.Name = "buttonSch";
			this.buttonSch.Size = new System.Drawing.Size(55, 23);
			this.buttonSch.TabIndex = 3;
			this.buttonSch.Text = "再集計";
			this.buttonSch.UseVisualStyleBackColor = true;
			this.buttonSch.Click += new System.EventHandler(this.textBoxKey_TextChanged);
			// 
			// labelEdzan
			// 
			this.labelEdzan.AutoSize = true;
			this.labelEdzan.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEdzan.ForeColor = System.Drawing.Color.Teal;
			this.labelEdzan.Location = new System.Drawing.Point(53, 515);
			this.labelEdzan.Name = "labelEdzan";
			this.labelEdzan.Size = new System.Drawing.Size(90, 15);
			this.labelEdzan.TabIndex = 48;
			this.labelEdzan.Text = "終了日残高：";
			// 
			// labelEdzan2
			// 
			this.labelEdzan2.AutoSize = true;
			this.labelEdzan2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEdzan2.Location = new System.Drawing.Point(139, 515);
			this.labelEdzan2.Name = "labelEdzan2";
			this.labelEdzan2.Size = new System.Drawing.Size(105, 15);
			this.labelEdzan2.TabIndex = 47;
			this.labelEdzan2.Text = "資産負債科目：";
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.設定ToolStripMenuItem,
            this.よく見る勘定ToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(934, 26);
			this.menuStrip1.TabIndex = 49;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// ファイルToolStripMenuItem
			// 
			this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xML出力ToolStripMenuItem});
			this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
			this.ファイルToolStripMenuItem.Size = new System.Drawing.Size(68, 22);
			this.ファイルToolStripMenuItem.Text = "ファイル";
			// 
			// xML出力ToolStripMenuItem
			// 
			this.xML出力ToolStripMenuItem.Name = "xML出力ToolStripMenuItem";
			this.xML出力ToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
			this.xML出力ToolStripMenuItem.Text = "XML出力";
			this.xML出力ToolStripMenuItem.Click += new System.EventHandler(this.xML出力ToolStripMenuItem_Click);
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
			// statusStrip1
			// 
			this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 563);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(934, 22);
			this.statusStrip1.TabIndex = 50;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
			// 
			// labelSubT
			// 
			this.labelSubT.AutoSize = true;
			this.labelSubT.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelSubT.ForeColor = System.Drawing.Color.SaddleBrown;
			this.labelSubT.Location = new System.Drawing.Point(35, 436);
			this.labelSubT.Name = "labelSubT";
			this.labelSubT.Size = new System.Drawing.Size(83, 15);
			this.labelSubT.TabIndex = 51;
			this.labelSubT.Text = "合計金額：0";
			// 
			// labelInfo
			// 
			this.labelInfo.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelInfo.ForeColor = System.Drawing.Color.SaddleBrown;
			this.labelInfo.Location = new System.Drawing.Point(483, 77);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(352, 20);
			this.labelInfo.TabIndex = 52;
			this.labelInfo.Text = "合計金額：0";
			// 
			// buttonCrPay
			// 
			this.buttonCrPay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCrPay.Location = new System.Drawing.Point(854, 74);
			this.buttonCrPay.Name = "buttonCrPay";
			this.buttonCrPay.Size = new System.Drawing.Size(68, 23);
			this.buttonCrPay.TabIndex = 53;
			this.buttonCrPay.Text = "支払抽出";
			this.buttonCrPay.UseVisualStyleBackColor = true;
			this.buttonCrPay.Visible = false;
			this.buttonCrPay.Click += new System.EventHandler(this.buttonCrPay_Click);
			// 
			// よく見る勘定ToolStripMenuItem
			// 
			this.よく見る勘定ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.a1ToolStripMenuItem,
            this.a2ToolStripMenuItem,
            this.a3ToolStripMenuItem,
            this.a4ToolStripMenuItem,
            this.a5ToolStripMenuItem});
			this.よく見る勘定ToolStripMenuItem.Name = "よく見る勘定ToolStripMenuItem";
			this.よく見る勘定ToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
			this.よく見る勘定ToolStripMenuItem.Text = "よく見る科目";
			// 
			// a1ToolStripMenuItem
			// 
			this.a1ToolStripMenuItem.Name = "a1ToolStripMenuItem";
			this.a1ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.a1ToolStripMenuItem.Text = "a1";
			this.a1ToolStripMenuItem.Click += new System.EventHandler(this.a1ToolStripMenuItem_Click);
			// 
			// a2ToolStripMenuItem
			// 
			this.a2ToolStripMenuItem.Name = "a2ToolStripMenuItem";
			this.a2ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.a2ToolStripMenuItem.Text = "a2";
			this.a2ToolStripMenuItem.Click += new System.EventHandler(this.a2ToolStripMenuItem_Click);
			// 
			// a3ToolStripMenuItem
			// 
			this.a3ToolStripMenuItem.Name = "a3ToolStripMenuItem";
			this.a3ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.a3ToolStripMenuItem.Text = "a3";
			this.a3ToolStripMenuItem.Click += new System.EventHandler(this.a3ToolStripMenuItem_Click);
			// 
			// a4ToolStripMenuItem
			// 
			this.a4ToolStripMenuItem.Name = "a4ToolStripMenuItem";
			this.a4ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.a4ToolStripMenuItem.Text = "a4";
			this.a4ToolStripMenuItem.Click += new System.EventHandler(this.a4ToolStripMenuItem_Click);
			// 
			// a5ToolStripMenuItem
			// 
			this.a5ToolStripMenuItem.Name = "a5ToolStripMenuItem";
			this.a5ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.a5ToolStripMenuItem.Text = "a5";
			this.a5ToolStripMenuItem.Click += new System.EventHandler(this.a5ToolStripMenuItem_Click);
			// 
			// Mototyo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Cornsilk;
			this.ClientSize = new System.Drawing.Size(934, 585);
			this.Controls.Add(this.buttonCrPay);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.labelSubT);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.labelEdzan);
			this.Controls.Add(this.labelEdzan2);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.buttonSch);
			this.Controls.Add(this.labelGokei);
			this.Controls.Add(this.labelStzan);
			this.Controls.Add(this.buttonSK);
			this.Controls.Add(this.labelSK);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBoxKey);
			this.Controls.Add(this.labelStzan2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dateTimePicker2);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.listView2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.Name = "Mototyo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "科目別元帳";
			this.Load += new System.EventHandler(this.InputDt_Load);
			this.Shown += new System.EventHandler(this.Mototyo_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InputDt_FormClosing);
			this.contextMenuStrip0.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// mstK3 ID whose dcut, yoku and dpay values feed labelInfo and the extraction button; -10
		/// until an account under frmM.CReID is found. It is not cleared when another account is
		/// chosen, but the button is hidden then.
		/// </summary>
		long creinfoID = -10;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Mototyo()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		/// <summary>
		/// Applies the current selKid and selLevel without a dialog: sets labelSK, looks for a
		/// single mstK3 row under frmM.CReID, shows its schedule, and redisplays. Rows.Find gives
		/// null for an unknown ID, so the a1–a5 handlers call checkKA before coming here.
		/// </summary>
		private void siteiProc()
		{
			bool cflg = false;

			if( selLevel == 3 ){
				DataRow dRK3 = frmM.mstK3.Rows.Find(selKid);
				labelSK.Text = dRK3[ "mname" ].ToString();
				//CR補助科目か？
				if( Convert.ToInt64( dRK3[ "ppID" ] ) == frmM.CReID ){
					cflg = true;
					creinfoID = selKid;
				}
			}
			else if( selLevel == 2 ){
				DataRow dRK2 = frmM.mstK2.Rows.Find(selKid);
				labelSK.Text = dRK2[ "mname" ].ToString();
				if( Convert.ToInt64( dRK2[ "pID" ] ) == frmM.CReID ){
					// A level-2 account qualifies only when it has exactly one mstK3 child, so
					// that creinfoID points at one row without ambiguity.
					DataView dV2 = new DataView( frmM.mstK3, "pID=" + selKid.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
					if( dV2.Count == 1 ){
						cflg = true;
						creinfoID = Convert.ToInt64( dV2[ 0 ][ "ID" ] );
					}
				}
			}
			else if( selLevel == 1 ){
				DataRow dRK1 = frmM.mstK.Rows.Find(selKid);
				labelSK.Text = dRK1[ "mname" ].ToString();
				if( Convert.ToInt64( dRK1[ "ID" ] ) == frmM.CReID ){
					// At level 1, the path must go through exactly one mstK2 child and then
					// exactly one mstK3 grandchild.
					DataView dV2 = new DataView( frmM.mstK2, "pID=" + selKid.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
					if( dV2.Count == 1 ){
						DataView dV3 = new DataView( frmM.mstK3, "pID=" + dV2[ 0 ][ "ID" ].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
						if( dV3.Count == 1 ){
							cflg = true;
							creinfoID = Convert.ToInt64( dV3[ 0 ][ "ID" ] );
						}
					}
				}
			}
			else if( selLevel == 0 ){
				// Category names for the values 0–4; any other value leaves labelSK unchanged.
				switch( asFlg ){
					case 0:
						labelSK.Text = "収益";
						break;
					case 1:
						labelSK.Text = "費用";
						break;
					case 2:
						labelSK.Text = "現預金";
						break;
					case 3:
						labelSK.Text = "その他資産";
						break;
					case 4:
						labelSK.Text = "負債";
						break;
				}
			}
			textBoxKey.Focus();
			if( cflg ){
				string dcut = "", yoku = "", dpay = "";
				DataRow dRK3 = frmM.mstK3.Rows.Find(creinfoID);
				// With dcut null, the label keeps only its prefix and the button stays hidden.
				// Example: dcut 31, yoku 1, dpay 10 gives "毎月 月末締め 翌月 10日支払"; 31 is shown as month
				// end for both days.
				if( dRK3[ "dcut" ] != DBNull.Value ){
					if( Convert.ToInt32( dRK3[ "dcut" ] ) == 31 ){
						dcut = "毎月 月末締め ";
					}
					else{
						dcut = "毎月 " + dRK3[ "dcut" ].ToString() + "日締め ";
					}
					if( Convert.ToInt32( dRK3[ "yoku" ] ) == 1 ){
						yoku = "翌月 ";
					}
					else{
						yoku = dRK3[ "yoku" ].ToString() + "ヵ月後 ";
					}
					if( Convert.ToInt32( dRK3[ "dpay" ] ) == 31 ){
						dpay = "月末支払";
					}
					else{
						dpay = dRK3[ "dpay" ].ToString() + "日支払";
					}
					buttonCrPay.Visible = true;
				}
				labelInfo.Text = "クレジットインフォ： " + dcut + yoku + dpay;
			}
			dsphistory();
		}
		/// <summary>
		/// Opens Ktree at the current selection and, on OK, turns its result into a new selection.
		/// It repeats siteiProc's checks, but it works from tree positions rather than IDs, and
		/// then redisplays.
		/// </summary>
		private void buttonSK_Click(object sender, System.EventArgs e)
		{
			//科目選択

			Ktree frmt = new Ktree();
			frmt.frmM = frmM;
			frmt.allselflg = true;
			frmt.stLv = selLevel;
			frmt.stID = selKid;
			if (frmt.ShowDialog() == DialogResult.OK)
			{
				//科目決定
				labelInfo.Text = "";
				// Clears the previous schedule text and button before the new account is checked.
				buttonCrPay.Visible = false;
				if( frmt.Nd > 1 ){
					plFlg = false;
				}
				else{
					plFlg = true;
				}
				// The first negative position fixes the depth. For example, lv1 2 with lv2 -1
				// gives level 1, and no negative position gives level 3.
				if (frmt.lv1 < 0 )
				{
					selLevel = 0;
				}
				else if (frmt.lv2 < 0 )
				{
					selLevel = 1;
				}
				else if (frmt.lv3 < 0 )
				{
					selLevel = 2;
				}
				else
				{
					selLevel = 3;
				}

				bool cflg = false;
				if( selLevel == 3 ){
					// frmt.lv1–lv3 are used as positions in views filtered by parent and sorted
					// "sNum DESC,ID ASC". These views must be built the same way to reach the
					// intended row, since the sNum counts change as entries are added.
					DataView dVk1 = new DataView( frmM.mstK, "asFlg=" + frmt.Nd.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
					DataView dVk2 = new DataView( frmM.mstK2, "pID=" + dVk1[ frmt.lv1 ][ "ID" ].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
					DataView dVk3 = new DataView( frmM.mstK3, "pID=" + dVk2[ frmt.lv2 ][ "ID" ].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
					labelSK.Text = dVk3[ frmt.lv3 ][ "mname" ].ToString();
					selKid = Convert.ToInt64(dVk3[ frmt.lv3 ][ "ID" ]);
					// frmt.Nd is stored as asFlg here and used above as the asFlg filter for mstK.
					asFlg = frmt.Nd;

					//CR補助科目か？
					if( Convert.ToInt64( dVk1[ frmt.lv1 ][ "ID" ] ) == frmM.CReID ){
						cflg = true;
						creinfoID = selKid;
					}

				}
				else if( selLevel == 2 ){
					DataView dVk1 = new DataView( frmM.mstK, "asFlg=" + frmt.Nd.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
					DataView dVk2 = new DataView( frmM.mstK2, "pID=" + dVk1[ frmt.lv1 ][ "ID" ].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
					labelSK.Text = dVk2[ frmt.lv2 ][ "mname" ].ToString();
					selKid = Convert.ToInt64(dVk2[ frmt.lv2 ][ "ID" ]);
					asFlg = frmt.Nd;
					//CR補助科目か？
					if( Convert.ToInt64( dVk1[ frmt.lv1 ][ "ID" ] ) == frmM.CReID ){
						DataView dV2 = new DataView( frmM.mstK3, "pID=" + selKid.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
						if( dV2.Count == 1 ){
							cflg = true;
							creinfoID = Convert.ToInt64( dV2[ 0 ][ "ID" ] );
						}
					}
				}
				else if (selLevel == 1 )
				{
					DataView dVk1 = new DataView( frmM.mstK, "asFlg=" + frmt.Nd.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
					labelSK.Text = dVk1[ frmt.lv1 ][ "mname" ].ToString();
					selKid = Convert.ToInt64(dVk1[ frmt.lv1 ][ "ID" ]);
					asFlg = frmt.Nd;
					//CR補助科目か？
					if( Convert.ToInt64( dVk1[ frmt.lv1 ][ "ID" ] ) == frmM.CReID ){
						DataView dV2 = new DataView( frmM.mstK2, "pID=" + selKid.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
						if( dV2.Count == 1 ){
							DataView dV3 = new DataView( frmM.mstK3, "pID=" + dV2[ 0 ][ "ID" ].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
							if( dV3.Count == 1 ){
								cflg = true;
								creinfoID = Convert.ToInt64( dV3[ 0 ][ "ID" ] );
							}
						}
					}
				}
				else if (selLevel == 0 )
				{
					asFlg = frmt.Nd;
					switch( frmt.Nd ){
						case 0:
							labelSK.Text = "収益";
							// At level 0 selKid becomes the category number, because tblTr stores
							// category values in kpppID and spppID, as the copy code below fills
							// them from asFlg.
							selKid = 0;
							break;
						case 1:
							labelSK.Text = "費用";
							selKid = 1;
							break;
						case 2:
							labelSK.Text = "現預金";
							selKid = 2;
							break;
						case 3:
							labelSK.Text = "その他資産";
							selKid = 3;
							break;
						case 4:
							labelSK.Text = "負債";
							selKid = 4;
							break;
					}
				}
				textBoxKey.Focus();
				if( cflg ){
					string dcut = "", yoku = "", dpay = "";
					DataRow dRK3 = frmM.mstK3.Rows.Find(creinfoID);
					if( dRK3[ "dcut" ] != DBNull.Value ){
						if( Convert.ToInt32( dRK3[ "dcut" ] ) == 31 ){
							dcut = "毎月 月末締め ";
						}
						else{
							dcut = "毎月 " + dRK3[ "dcut" ].ToString() + "日締め ";
						}
						if( Convert.ToInt32( dRK3[ "yoku" ] ) == 1 ){
							yoku = "翌月 ";
						}
						else{
							yoku = dRK3[ "yoku" ].ToString() + "ヵ月後 ";
						}
						if( Convert.ToInt32( dRK3[ "dpay" ] ) == 31 ){
							dpay = "月末支払";
						}
						else{
							dpay = dRK3[ "dpay" ].ToString() + "日支払";
						}
						buttonCrPay.Visible = true;
					}
					labelInfo.Text = "クレジットインフォ： " + dcut + yoku + dpay;
				}


				// This redisplay also counts as a use of the new account in tblKacc.
				dsphistory();
			}

		}
		/// <summary>
		/// Applies colors, fonts and column widths, picks a default date range from the day stored
		/// in tblPswd, then shows either the preset account, the most-used one or a fallback, and
		/// fills the five shortcut items.
		/// </summary>
		private void InputDt_Load(object sender, System.EventArgs e)
		{
			//フォーム表示時
			this.Icon = frmM.PELVORIOIcon;
			this.BackColor = frmM.bscCol;

			labelSK.Font = new Font(Ft.Name,labelSK.Font.Size,labelSK.Font.Style);
			textBoxKey.Font = Ft;
			labelStzan2.Font = labelGokei.Font = labelEdzan2.Font = labelSubT.Font = labelSK.Font;
			labelInfo.Font = Ft;
			labelInfo.Text = "";

			listView2.Font = Ft;
			MotoColnum = Convert.ToInt32(frmM.tblConfg.Rows[0]["motoCol"]);
			MotoCol = Color.FromArgb(MotoColnum);

			columnHeaderD.Width = frmM.cDwdth;
			columnHeaderKm.Width = columnHeaderA.Width =columnHeaderS.Width  = frmM.cAwdth;
			columnHeaderKinC.Width = columnHeaderKinD.Width = frmM.cKinwdth;
			// Example: cDwdth 144, cAwdth 114, cKinwdth 88 gives h = 144+342+176 = 662, so the
			// memo column gets 910-662-25 = 223. cAwdth counts three times, for the account,
			// partner and balance-account columns.
			int h = frmM.cDwdth + 3*frmM.cAwdth + 2*frmM.cKinwdth;
			columnHeaderMem.Width = listView2.Width - h - 25;

			DataRow dRPw = frmM.tblPswd.Rows[0];
			int sime;
			sime = Convert.ToInt32( dRPw[ "nichi" ] );
			System.DateTime td = System.DateTime.Today;
			System.DateTime tmpd = new DateTime(td.Year, td.Month, sime);
			// The range starts at the most recent occurrence of that day. For example, with day 25
			// and today the 10th, it starts on the 25th of the previous month; with today the
			// 28th, it starts on the 25th of this month. The range ends today.
			if( tmpd.CompareTo( td ) <= 0 ){
				dateTimePicker1.Value = tmpd;
				dateTimePicker2.Value = td;
			}
			else{
				dateTimePicker1.Value = tmpd.AddMonths( -1 );
				dateTimePicker2.Value = td;
			}

			labelEdzan.Visible = labelEdzan2.Visible = labelStzan.Visible = labelStzan2.Visible = false;
			labelStzan2.Text = "KKK";
			//データテーブルセット
			if( selKid >= 0 ){
				dateTimePicker1.Value = dtFrom;
				dateTimePicker2.Value = dtTo;
				textBoxKey.Focus();
				siteiProc();
			}
			else{
				labelSK.Text = "";
				//最も使用した科目を使用
				DataView dUtop = new DataView( frmM.tblKacc, "", "knum DESC,ID ASC", DataViewRowState.CurrentRows );
				if( dUtop.Count > 0 ){
					DataRowView dr = dUtop[ 0 ];
					selLevel = Convert.ToInt32( dr[ "kLevel" ] );
					selKid = Convert.ToInt64( dr[ "kID" ] );
					asFlg = Convert.ToInt32( dr[ "asFlg" ] );
					plFlg = Convert.ToBoolean( dr[ "plFlg" ] );
					fstcnt = true;
					siteiProc();
				}
				else{
					//最も使用回数の多い収益・費用科目に
					dUtop = new DataView( frmM.mstK, "asFlg<=1", "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
					if( dUtop.Count > 0 ){
						DataRowView dr = dUtop[ 0 ];
						selLevel = 1;	//訂正ソース、他の科目が零のとき
						selKid = Convert.ToInt64( dr[ "ID" ] );
						asFlg = Convert.ToInt32( dr[ "asFlg" ] );
						plFlg = true;

						siteiProc();	//訂正ソース　よく使用する科目の表示
					}
				}
			}

			a1ToolStripMenuItem.Text = a2ToolStripMenuItem.Text = a3ToolStripMenuItem.Text = a4ToolStripMenuItem.Text = a5ToolStripMenuItem.Text = "(なし)";
			a1ToolStripMenuItem.Enabled = false;
			a2ToolStripMenuItem.Enabled = false;
			a3ToolStripMenuItem.Enabled = false;
			a4ToolStripMenuItem.Enabled = false;
			a5ToolStripMenuItem.Enabled = false;

			dVkaccess = new DataView( frmM.tblKacc, "", "knum DESC,ID ASC", DataViewRowState.CurrentRows );
			// Fills at most five items, in knum order; items without an entry stay disabled and
			// read "(なし)".
			for( int h1 = 0; h1 < 5; h1++ ){
				if( h1 >= dVkaccess.Count ){
					break;
				}
				switch( h1 ){
					case 0:
						a1ToolStripMenuItem.Enabled = true;
						a1ToolStripMenuItem.Text = dVkaccess[ h1 ][ "mname" ].ToString();
						break;
					case 1:
						a2ToolStripMenuItem.Enabled = true;
						a2ToolStripMenuItem.Text = dVkaccess[ h1 ][ "mname" ].ToString();
						break;
					case 2:
						a3ToolStripMenuItem.Enabled = true;
						a3ToolStripMenuItem.Text = dVkaccess[ h1 ][ "mname" ].ToString();
						break;
					case 3:
						a4ToolStripMenuItem.Enabled = true;
						a4ToolStripMenuItem.Text = dVkaccess[ h1 ][ "mname" ].ToString();
						break;
					case 4:
						a5ToolStripMenuItem.Enabled = true;
						a5ToolStripMenuItem.Text = dVkaccess[ h1 ][ "mname" ].ToString();
						break;
				}
			}

		}
		/// <summary>
		/// Checks that an account still exists at its level: 0–4 for level 0, or a key match in
		/// mstK, mstK2 or mstK3 for levels 1–3. Any other level returns false.
		/// </summary>
		private bool checkKA( long kID, int kLevel ){
			bool ret = false;
			DataRow dR;
			if( kLevel == 0 ){
				ret = kID >= 0 && kID <= 4;
			}
			else if( kLevel == 1 ){
				dR = frmM.mstK.Rows.Find( kID );
				if( dR != null ){
					ret = true;
				}
			}
			else if( kLevel == 2 ){
				dR = frmM.mstK2.Rows.Find( kID );
				if( dR != null ){
					ret = true;
				}
			}
			else if( kLevel == 3 ){
				dR = frmM.mstK3.Rows.Find( kID );
				if( dR != null ){
					ret = true;
				}
			}
			return ret;

		}

		/// <summary>
		/// Owner-draws the column headers: Honeydew fill, light left and bottom lines, and bold
		/// Teal text in the list's font family. Text follows the column's alignment, and stays
		/// left-aligned when the alignment is Left, because StringFormat defaults to Near.
		/// </summary>
		private void listView1_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			//listViewのヘッダを描画するとき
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
				e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, 0,e.Bounds.X, e.Bounds.Height);
				e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, e.Bounds.Height - 1, e.Bounds.X + e.Bounds.Width, e.Bounds.Height - 1);
				Rectangle rect = new Rectangle(e.Bounds.X+6,
					e.Bounds.Y + 4, e.Bounds.Width-12, 15);
				using (Font ft = new Font(listView2.Font.Name, 9, FontStyle.Bold))
				{
					e.Graphics.DrawString(e.Header.Text,
						ft,
						Brushes.Teal, rect, sf);
				}
			}
		}
		/// <summary>
		/// Owner-draws each cell. Selected rows get the highlight fill with white text; other rows
		/// alternate between a MotoCol fill and no fill, with black text.
		/// </summary>
		private void listView2_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			// 描画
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
			Rectangle rectS = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 1,
				e.Bounds.Width - 12, listView2.Font.Height);
			Rectangle rect = new Rectangle(e.Bounds.X, e.Bounds.Y,
				e.Bounds.Width, e.Bounds.Height - 1);
			SolidBrush br = new SolidBrush(MotoCol);

			if (!e.Item.Selected)
			{
				// Indices 0, 2, 4 and so on get the MotoCol stripe, and odd indices keep the list
				// background.
				int ofset = e.Item.Index % 2;
				if (ofset == 0)
				{
					e.Graphics.FillRectangle(br, rect);
				}
				e.Graphics.DrawString(e.SubItem.Text,
						listView2.Font,
						Brushes.Black, rectS, sf);
				sf.Dispose();
				br.Dispose();
				return;
			}
			e.Graphics.FillRectangle(SystemBrushes.Highlight, rect);
			e.Graphics.DrawString(e.SubItem.Text,
						listView2.Font,
						Brushes.White, rectS,sf);
			sf.Dispose();
			br.Dispose();



		}

		/// <summary>
		/// Escapes text for a DataView LIKE expression. The wildcards * and % and the brackets are
		/// wrapped in brackets, so they match literally, and a quote is doubled so it cannot end
		/// the string literal. For example, "50%" becomes "50[%]" and "a'b" becomes "a''b".
		/// </summary>
		private static string EscapeLike( string s )
		{
			//LIKE 検索用の文字列エスケープ
			StringBuilder sb = new StringBuilder();
			foreach( char c in s ){
				if( c == '*' || c == '%' || c == '[' || c == ']' ){
					sb.Append( '[' ).Append( c ).Append( ']' );
				}
				else if( c == '\'' ){
					sb.Append( "''" );
				}
				else{
					sb.Append( c );
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Rebuilds dVhist and the list for the current account, range and keywords, updates
		/// totals, labels and balances, then records the access in tblKacc and refreshes the
		/// shortcuts. Every other handler calls it after changing data or the selection.
		/// </summary>
		private void dsphistory()
		{
			//履歴表示　等
			if( selKid < 0 ){
				return;
			}
			listView2.Items.Clear();

			string fltr = "";

			//談話室指摘により修正
			//文字列のSplitで全角スペースも含む
			if( !string.IsNullOrEmpty( textBoxKey.Text.Trim() ) ){
				// Splitting on both the ASCII and the full-width space lets either separate
				// keywords; RemoveEmptyEntries drops runs of spaces.
				char[] cs = new char[] {' ','　'};
				string[] astr = textBoxKey.Text.Split(cs, StringSplitOptions.RemoveEmptyEntries);

				int astrlen = astr.GetLength(0);

				string cnd;
				if( radioButtonAnd.Checked ){
					cnd = "AND";
				}
				else{
					cnd = "OR";
				}
				// Up to three keywords are combined with the chosen AND/OR; terms after the third
				// are not used. Example: "abc def" with AND gives ((mem like '*abc*') AND (mem
				// like '*def*')).
				if( astrlen == 1 ){
					fltr = "(mem like '*" + EscapeLike( astr[ 0 ] ) + "*')";
				}
				else if( astrlen == 2 ){
					fltr = "((mem like '*" + EscapeLike( astr[ 0 ] ) + "*') " + cnd + " (mem like '*" + EscapeLike( astr[ 1 ] ) + "*'))";
				}
				else{
					fltr = "((mem like '*" + EscapeLike( astr[ 0 ] ) + "*') " + cnd + " (mem like '*" + EscapeLike( astr[ 1 ] ) + "*') " + cnd + " (mem like '*" + EscapeLike( astr[ 2 ] ) + "*'))";
				}
				if( !string.IsNullOrEmpty( fltr ) ){
					fltr += " AND ";
				}
			}

			// Both ends use Date only, so a row dated on either end date is included.
			fltr += "(pdate>=#" + dateTimePicker1.Value.Date.ToString() + "#) AND (pdate<=#" + dateTimePicker2.Value.Date.ToString() + "#) AND ";

			// A row matches when the account appears on either side: kID/sID at level 3, kpID/spID
			// at level 2, kppID/sppID at level 1, and kpppID/spppID at level 0.
			switch( selLevel ){
				case 1:
					fltr += "((sppID=" + selKid.ToString() + ") OR (kppID=" + selKid.ToString() + "))";
					break;
				case 2:
					fltr += "((spID=" + selKid.ToString() + ") OR (kpID=" + selKid.ToString() + "))";
					break;
				case 3:
					fltr += "((sID=" + selKid.ToString() + ") OR (kID=" + selKid.ToString() + "))";
					break;
				case 0:
					fltr += "((spppID=" + selKid.ToString() + ") OR (kpppID=" + selKid.ToString() + "))";
					break;
			}
			// The sort on pdate then ID is also the key that later dVhist.Find calls pass as
			// {pdate, ID}.
			dVhist = new DataView( frmM.tblTr, fltr, "pdate ASC,ID ASC", DataViewRowState.CurrentRows );

			//残高集計用
			long ttlkin = 0;
			long subttl1 = 0, subttl2 = 0;

			for( int i = 0 ;i < dVhist.Count ; i++ ){
				string [] row;
				string left, right, timestr, kmkstr, mstr, aite, sik;
				left = right = "";

				DataRowView dR = dVhist[ i ];
				timestr = string.Format( "{0:yy/MM/dd(ddd)}",dR[ "pdate" ] );
				// When the account matches both the k-side and the s-side columns, lri becomes 2
				// and the row is treated as moving both ways.
				int lri = -1;
				//lri=-1 不明、0借方、1貸方
				if( selLevel == 3 ){
					int k = 0;
					if( selKid == Convert.ToInt64( dR[ "kID" ] ) ){
						k = 1;
						lri = 0;
					}
					if( selKid == Convert.ToInt64( dR[ "sID" ] ) ){
						k++;
						lri = 1;
					}
					if( k == 2 ){
						lri = 2;
					}
				}
				else if( selLevel == 2 ){
					int k = 0;
					if( selKid == Convert.ToInt64( dR[ "kpID" ] ) ){
						k = 1;
						lri = 0;
					}
					if( selKid == Convert.ToInt64( dR[ "spID" ] ) ){
						k++;
						lri = 1;
					}
					if( k == 2 ){
						lri = 2;
					}
				}
				else if( selLevel == 1 ){
					int k = 0;
					if( selKid == Convert.ToInt64( dR[ "kppID" ] ) ){
						k = 1;
						lri = 0;
					}
					if( selKid == Convert.ToInt64( dR[ "sppID" ] ) ){
						k++;
						lri = 1;
					}
					if( k == 2 ){
						lri = 2;
					}
				}
				else if( selLevel == 0 ){
					int k = 0;
					if( selKid == Convert.ToInt64( dR[ "kpppID" ] ) ){
						k = 1;
						lri = 0;
					}
					if( selKid == Convert.ToInt64( dR[ "spppID" ] ) ){
						k++;
						lri = 1;
					}
					if( k == 2 ){
						lri = 2;
					}
				}
				// The account column always shows the kID account and the last column always shows
				// the sID account, whichever side matched; "Error" marks an ID missing from mstK3.
				DataRow dRK3 = frmM.mstK3.Rows.Find(dR[ "kID" ]);
				if( dRK3 != null ){
					kmkstr = dRK3["mname"].ToString();
				}
				else{
					kmkstr = "Error";
				}
				// k-side match: kinCr goes to the first amount column and kinDb to the second, and
				// the net grows by kinCr-kinDb. Example: kinDb 0, kinCr 1,000 adds 1,000 to ttlkin
				// and to subttl1.
				if( lri == 0 ){
					long kin1 = Convert.ToInt64(dR[ "kinDb" ]);
					long kin2 = Convert.ToInt64(dR[ "kinCr" ]);
					right = string.Format( "{0:#,##0}", kin2 );
					left = string.Format( "{0:#,##0}", kin1 );
					ttlkin += kin2 - kin1;
					subttl1 += kin2;
					subttl2 += kin1;
				}else if( lri == 1 ){
					long kin1 = Convert.ToInt64(dR[ "kinDb" ]);
					long kin2 = Convert.ToInt64(dR[ "kinCr" ]);
					right = string.Format( "{0:#,##0}", kin1 );
					left = string.Format( "{0:#,##0}", kin2 );
					ttlkin += kin1 - kin2;
					subttl1 += kin1;
					subttl2 += kin2;
				}
				else if( lri == 2 ){
					long kin1 = Convert.ToInt64(dR[ "kinDb" ]);
					long kin2 = Convert.ToInt64(dR[ "kinCr" ]);
					right = string.Format( "{0:#,##0}", kin1 +kin2 );
					left = string.Format( "{0:#,##0}", kin2 + kin1 );
					subttl1 += kin1 + kin2;
					subttl2 += kin1 + kin2;
				}

				mstr = dR[ "mem" ].ToString();

				aite = "";
				long a = Convert.ToInt64(dR[ "aID" ]);
				//代用相手先表示
				if( a < 0 ){
					aite = "なし";
				}
				else{
					DataRow dRA = frmM.mstA.Rows.Find(dR["aID"]);
					if( dRA != null ){
						aite = dRA["mname"].ToString();
					}
					else{
						aite = "Error";
					}
				}

				DataRow dRs3 = frmM.mstK3.Rows.Find(dR["sID"]);
				if( dRs3 != null ){
					sik = dRs3["mname"].ToString();
				}
				else{
					sik = "Error";
				}

				// The value in right fills the first amount column and left fills the second, in
				// the order of the columns set in InitializeComponent.
				row = new string[] { timestr, kmkstr, aite, right, left, sik, mstr };

				ListViewItem lvk = new ListViewItem( row );
				listView2.Items.Add( lvk );
			}

			string str = "";
			// Saved before the sign flip below, because CalcZan needs the signed period net.
			totalkin = ttlkin;

			// The displayed amount is always the magnitude, and the word carries the sign. With
			// plFlg, a negative net reads as revenue growth; for asFlg 0–3 it reads as a decrease;
			// for asFlg 4 it reads as an increase. Example: net -5,000 with asFlg 4 shows 5,000
			// with "増加".
			if( plFlg ){
				if( ttlkin < 0 ){
					str = " 収益増加";
					ttlkin = -ttlkin;
				}
				else{
					str = " 費用増加";
				}

			}
			else if( asFlg <= 3 ){
				if( ttlkin < 0 ){
					str = " 減少";
					ttlkin = -ttlkin;
				}
				else{
					str = " 増加";
				}
			}
			else{
				if( ttlkin < 0 ){
					str = " 増加";
					ttlkin = -ttlkin;
				}
				else{
					str = " 減少";
				}
			}
			labelGokei.Text = labelSK.Text + string.Format( " \\{0:#,##0}", ttlkin ) + str;
			labelSubT.Text = string.Format( "小計：(左） \\{0:#,##0}", subttl1 ) + string.Format( "  (右） \\{0:#,##0}", subttl2 );

			// Must run after totalkin is updated, since the opening balance is derived from it.
			CalcZan();
			if( plFlg ){
				// The day count includes both ends and is at least 1. Example: a 30-day range with
				// a total of 15,000 shows 500 per day; integer division drops the remainder.
				TimeSpan ts = dateTimePicker2.Value.Date.Subtract( dateTimePicker1.Value.Date );
				int h = Math.Max( ts.Days + 1, 1 );
				if( ttlkin >= 0 ){
					toolStripStatusLabel1.Text = string.Format( "1日当たり： \\{0:#,##0}",ttlkin/h );
				}
				else{
					toolStripStatusLabel1.Text = string.Format( "1日当たり： △\\{0:#,##0}",(-ttlkin)/h );
				}
			}


			// Counts this display as one use of the account: the newest tblKacc row with the same
			// kID and kLevel gets knum+1 and refreshed fields. Otherwise a new row is added with
			// ID max+1, or 0 on an empty table, and knum 1.
			if( !fstcnt ){
				DataView dV = new DataView( frmM.tblKacc, "kID=" + selKid.ToString() + " AND kLevel=" + selLevel.ToString(), "ID DESC", DataViewRowState.CurrentRows );
				if( dV.Count > 0 ){
					DataRowView dr2 = dV[ 0 ];
					dr2.BeginEdit();
					dr2[ "kLevel" ] = selLevel;
					dr2[ "knum" ] = Convert.ToInt32( dr2[ "knum" ] ) + 1;
					dr2[ "asFlg" ] = asFlg;
					dr2[ "plFlg" ] = plFlg;
					dr2[ "mname" ] = labelSK.Text;
					dr2.EndEdit();
				}
				else{
					DataRow dr2 = frmM.tblKacc.NewRow();
					int tmpid = 0;
					DataView dvID = new DataView( frmM.tblKacc, "", "ID DESC", DataViewRowState.CurrentRows );
					if( dvID.Count > 0 ){
						tmpid = Convert.ToInt32( dvID[ 0 ][ "ID" ] ) + 1;
					}

					dr2[ "ID" ] = tmpid;
					dr2[ "kID" ] = selKid;
					dr2[ "kLevel" ] = selLevel;
					dr2[ "knum" ] = 1;
					dr2[ "asFlg" ] = asFlg;
					dr2[ "plFlg" ] = plFlg;
					dr2[ "mname" ] = labelSK.Text;
					frmM.tblKacc.Rows.Add( dr2 );
				}
				// The shortcuts are refilled because the knum change can reorder dVkaccess.
				a1ToolStripMenuItem.Text = a2ToolStripMenuItem.Text = a3ToolStripMenuItem.Text = a4ToolStripMenuItem.Text = a5ToolStripMenuItem.Text = "(なし)";
				a1ToolStripMenuItem.Enabled = false;
				a2ToolStripMenuItem.Enabled = false;
				a3ToolStripMenuItem.Enabled = false;
				a4ToolStripMenuItem.Enabled = false;
				a5ToolStripMenuItem.Enabled = false;
				dVkaccess = new DataView( frmM.tblKacc, "", "knum DESC,ID ASC", DataViewRowState.CurrentRows );
				for( int h2 = 0; h2 < 5; h2++ ){
					if( h2 >= dVkaccess.Count ){
						break;
					}
					switch( h2 ){
						case 0:
							a1ToolStripMenuItem.Enabled = true;
							a1ToolStripMenuItem.Text = dVkaccess[ h2 ][ "mname" ].ToString();
							break;
						case 1:
							a2ToolStripMenuItem.Enabled = true;
							a2ToolStripMenuItem.Text = dVkaccess[ h2 ][ "mname" ].ToString();
							break;
						case 2:
							a3ToolStripMenuItem.Enabled = true;
							a3ToolStripMenuItem.Text = dVkaccess[ h2 ][ "mname" ].ToString();
							break;
						case 3:
							a4ToolStripMenuItem.Enabled = true;
							a4ToolStripMenuItem.Text = dVkaccess[ h2 ][ "mname" ].ToString();
							break;
						case 4:
							a5ToolStripMenuItem.Enabled = true;
							a5ToolStripMenuItem.Text = dVkaccess[ h2 ][ "mname" ].ToString();
							break;
					}
				}


			}
			else if( fstcnt ){
				// Only the single display started from Load's most-used entry is skipped, and
				// later displays count again.
				fstcnt = false;
			}
		}



		/// <summary>
		/// Opens InputI in mode 2 for the parent entry of the selected row. Double-clicking the
		/// list does the same. After OK it redisplays and tries to reselect the same tblTr row.
		/// </summary>
		private void 編集ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection ic = listView2.SelectedIndices;
			if( ic.Count == 0 ){
				return;
			}

			int i = ic[0];
			// The list index can be used on dVhist directly, because dsphistory adds exactly one
			// item per view row, in view order.
			long tID = Convert.ToInt64((dVhist[i])["pID"]);
			long mID = Convert.ToInt64((dVhist[i])["ID"]);

			InputI frmi = new InputI( 2,tID );
			frmi.frmM = frmM;
			frmi.Ft = Ft;
			using (frmi)
			if (frmi.ShowDialog() == DialogResult.OK)
			{
				dsphistory();
				// Any exception while reselecting, such as the row no longer existing, is
				// swallowed, and the list stays unselected.
				try	//訂正ソース
				{
					DataRow dr1 = frmM.tblTr.Rows.Find( mID );
					int pos = dVhist.Find( new object[] { dr1[ "pdate" ], dr1[ "ID" ] } );
					listView2.SelectedIndices.Add( pos );
					listView2.EnsureVisible( pos );
				}
				catch
				{
				}
			}


		}

		private void InputDt_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Any close returns OK to a ShowDialog caller.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Wired to the recalculation button's Click, not to text changes, so the keywords and the
		/// range apply only when that button is pressed.
		/// </summary>
		private void textBoxKey_TextChanged(object sender, System.EventArgs e)
		{
			if( selKid < 0 ){
				MessageBox.Show( "科目が選択されていません。");
				return;
			}
			dsphistory();
		}

		private void 削除ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection ic = listView2.SelectedIndices;
			if( ic.Count == 0 ){
				return;
			}
			// The prompt shows how many rows are selected; answering No leaves everything
			// unchanged.
			if( MessageBox.Show( ic.Count.ToString()+" 件削除します。よろしいですか？","確認",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No ){
				return;
			}
			int c = ic.Count;
			for( int i = 0; i < c ; i++ ){
				int n = ic[ c - 1 - i ];
			}

			dsphistory();

		}
		/// <summary>
		/// Shows balances only for accounts with plFlg false and an empty keyword box; any text in
		/// the box, even only spaces, hides them. The ending balance sums every matching row up to
		/// the end date; the opening balance is that sum minus totalkin.
		/// </summary>
		private void CalcZan(){
			if( plFlg || !string.IsNullOrEmpty( textBoxKey.Text ) ){
				labelEdzan.Visible = labelEdzan2.Visible = labelStzan.Visible = labelStzan2.Visible = false;
				return;
			}
			labelEdzan.Visible = labelEdzan2.Visible = labelStzan.Visible = labelStzan2.Visible = true;


			string fltr = "";
			string orderby = "pdate ASC,ID ASC";
			DateTime dtfrom = new DateTime( 1900, 1, 1 );
			//データビュー
			DataView dVhs;

			// The fixed early start date makes the sum cover all history up to the end date.
			fltr += "(pdate>=#" + dtfrom.ToString() + "#) AND (pdate<=#" + dateTimePicker2.Value.Date.ToString() + "#) AND ";
			switch( selLevel ){
				case 1:
					fltr += "((sppID=" + selKid.ToString() + ") OR (kppID=" + selKid.ToString() + "))";
					break;
				case 2:
					fltr += "((spID=" + selKid.ToString() + ") OR (kpID=" + selKid.ToString() + "))";
					break;
				case 3:
					fltr += "((sID=" + selKid.ToString() + ") OR (kID=" + selKid.ToString() + "))";
					break;
				case 0:
					fltr += "((spppID=" + selKid.ToString() + ") OR (kpppID=" + selKid.ToString() + "))";
					break;
			}
			dVhs = new DataView( frmM.tblTr, fltr, orderby, DataViewRowState.CurrentRows );

			//残高集計用
			long ttlkin = 0;
			long subttl1 = 0, subttl2 = 0;

			for( int i = 0 ;i < dVhs.Count ; i++ ){
				DataRowView dR = dVhs[ i ];
				int lri = -1;
				//lri=-1 不明、0借方、1貸方
				if( selLevel == 3 ){
					int k = 0;
					if( selKid == Convert.ToInt64( dR[ "kID" ] ) ){
						k = 1;
						lri = 0;
					}
					if( selKid == Convert.ToInt64( dR[ "sID" ] ) ){
						k++;
						lri = 1;
					}
					if( k == 2 ){
						lri = 2;
					}
				}
				else if( selLevel == 2 ){
					int k = 0;
					if( selKid == Convert.ToInt64( dR[ "kpID" ] ) ){
						k = 1;
						lri = 0;
					}
					if( selKid == Convert.ToInt64( dR[ "spID" ] ) ){
						k++;
						lri = 1;
					}
					if( k == 2 ){
						lri = 2;
					}
				}
				else if( selLevel == 1 ){
					int k = 0;
					if( selKid == Convert.ToInt64( dR[ "kppID" ] ) ){
						k = 1;
						lri = 0;
					}
					if( selKid == Convert.ToInt64( dR[ "sppID" ] ) ){
						k++;
						lri = 1;
					}
					if( k == 2 ){
						lri = 2;
					}
				}
				else if( selLevel == 0 ){
					int k = 0;
					if( selKid == Convert.ToInt64( dR[ "kpppID" ] ) ){
						k = 1;
						lri = 0;
					}
					if( selKid == Convert.ToInt64( dR[ "spppID" ] ) ){
						k++;
						lri = 1;
					}
					if( k == 2 ){
						lri = 2;
					}
				}
				// Same side rules as dsphistory; both-sides rows are left out, because they add
				// nothing to the net.
				if( lri == 0 ){
					long kin1 = Convert.ToInt64(dR[ "kinDb" ]);
					long kin2 = Convert.ToInt64(dR[ "kinCr" ]);
					ttlkin += kin2 - kin1;
					subttl1 += kin2;
					subttl2 += kin1;
				}else if( lri == 1 ){
					long kin1 = Convert.ToInt64(dR[ "kinDb" ]);
					long kin2 = Convert.ToInt64(dR[ "kinCr" ]);
					ttlkin += kin1 - kin2;
					subttl1 += kin1;
					subttl2 += kin2;
				}
			}

			if( ttlkin >= 0 ){
				labelEdzan2.Text = string.Format( " \\{0:#,##0}", ttlkin );
			}
			else{
				labelEdzan2.Text = string.Format( " △\\{0:#,##0}", (-ttlkin) );
			}
			// Example: an ending balance of 80,000 and a period net of 20,000 give an opening
			// balance of 60,000; negative results get the △ mark.
			ttlkin = ttlkin - totalkin;
			if( ttlkin >= 0 ){
				labelStzan2.Text = string.Format( " \\{0:#,##0}", ttlkin );
			}
			else{
				labelStzan2.Text = string.Format( " △\\{0:#,##0}", (-ttlkin) );
			}
		}

		/// <summary>
		/// Totals the selected rows with the same side rules, shows the net and both subtotals in
		/// the status bar, and keeps the negated net in ttlsiha for bulk payment.
		/// </summary>
		private void listView2_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListView.SelectedIndexCollection ic = listView2.SelectedIndices;
			if( ic.Count == 0 ){
				return;
			}
			int i = ic.Count;


			//残高集計用
			long ttlkin = 0;
			long subttl1 = 0, subttl2 = 0;

			for( int j = 0 ;j < i ; j++ ){
				DataRowView dR = dVhist[ic[j]];
				int lri = -1;
				//lri=-1 不明、0左、1右
				if( selLevel == 3 ){
					int k = 0;
					if( selKid == Convert.ToInt64( dR[ "kID" ] ) ){
						k = 1;
						lri = 0;
					}
					if( selKid == Convert.ToInt64( dR[ "sID" ] ) ){
						k++;
						lri = 1;
					}
					if( k == 2 ){
						lri = 2;
					}
				}
				else if( selLevel == 2 ){
					int k = 0;
					if( selKid == Convert.ToInt64( dR[ "kpID" ] ) ){
						k = 1;
						lri = 0;
					}
					if( selKid == Convert.ToInt64( dR[ "spID" ] ) ){
						k++;
						lri = 1;
					}
					if( k == 2 ){
						lri = 2;
					}
				}
				else if( selLevel == 1 ){
					int k = 0;
					if( selKid == Convert.ToInt64( dR[ "kppID" ] ) ){
						k = 1;
						lri = 0;
					}
					if( selKid == Convert.ToInt64( dR[ "sppID" ] ) ){
						k++;
						lri = 1;
					}
					if( k == 2 ){
						lri = 2;
					}
				}
				else if( selLevel == 0 ){
					int k = 0;
					if( selKid == Convert.ToInt64( dR[ "kpppID" ] ) ){
						k = 1;
						lri = 0;
					}
					if( selKid == Convert.ToInt64( dR[ "spppID" ] ) ){
						k++;
						lri = 1;
					}
					if( k == 2 ){
						lri = 2;
					}
				}
				if( lri == 0 ){
					long kin1 = Convert.ToInt64(dR[ "kinDb" ]);
					long kin2 = Convert.ToInt64(dR[ "kinCr" ]);
					ttlkin += kin2 - kin1;
					subttl1 += kin2;
					subttl2 += kin1;
				}else if( lri == 1 ){
					long kin1 = Convert.ToInt64(dR[ "kinDb" ]);
					long kin2 = Convert.ToInt64(dR[ "kinCr" ]);
					ttlkin += kin1 - kin2;
					subttl1 += kin1;
					subttl2 += kin2;
				}
				else if( lri == 2 ){
					long kin1 = Convert.ToInt64(dR[ "kinDb" ]);
					long kin2 = Convert.ToInt64(dR[ "kinCr" ]);
					subttl1 += kin1 + kin2;
					subttl2 += kin1 + kin2;
				}
			}
			// Example: one selected row with the account on the s-side, kinDb 0 and kinCr 3,000,
			// gives ttlkin -3,000, which shows as △3,000 and sets ttlsiha to 3,000.
			ttlsiha = -ttlkin;
			if( ttlkin >= 0 ){
				toolStripStatusLabel1.Text = string.Format( "選択合計：\\{0:#,##0}",ttlkin );
				toolStripStatusLabel1.Text += string.Format( "    左：\\{0:#,##0}", subttl1 ) + string.Format( "   右：\\{0:#,##0}", subttl2 );

			}
			else{
				toolStripStatusLabel1.Text = string.Format( "選択合計：△\\{0:#,##0}",-ttlkin );
				toolStripStatusLabel1.Text += string.Format( "    左：\\{0:#,##0}", subttl1 ) + string.Format( "   右：\\{0:#,##0}", subttl2 );

			}
			// The memo is appended only when exactly one row is selected.
			if( i == 1 ){
				toolStripStatusLabel1.Text += "      " + dVhist[ ic[ 0 ] ][ "mem" ].ToString();
			}
		}

		/// <summary>
		/// Opens InputI in mode 1 for a new entry. For a balance account it presets siteiSid to an
		/// mstK3 ID: the account itself at level 3, or the first child or grandchild by sNum at
		/// levels 2 and 1. Level 0 leaves -10.
		/// </summary>
		private void 新規作成ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			InputI frmi = new InputI( 1,-10 );
			frmi.frmM = frmM;
			frmi.Ft = Ft;

			if( !plFlg ){
				long targetID = -10;
				if( selLevel == 3 ){
					targetID = selKid;
				}
				else if( selLevel == 2 ){
					DataView dV2 = new DataView( frmM.mstK3, "pID=" + selKid.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
					targetID = Convert.ToInt64( dV2[ 0 ][ "ID" ] );
				}
				else if( selLevel == 1 ){
					DataView dV2 = new DataView( frmM.mstK2, "pID=" + selKid.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
					DataView dV3 = new DataView( frmM.mstK3, "pID=" + dV2[ 0 ][ "ID" ].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
					targetID = Convert.ToInt64( dV3[ 0 ][ "ID" ] );
				}
				frmi.siteiSid = targetID;
			}

			if (frmi.ShowDialog() == DialogResult.OK)
			{
				dsphistory();
			}

		}

		/// <summary>
		/// Gives focus to the account button and moves the mouse pointer to its center. Example: a
		/// button at (341,47) of size 68x23 gives client point (375,58), which PointToScreen
		/// converts to screen coordinates.
		/// </summary>
		private void Mototyo_Shown(object sender, EventArgs e)
		{
			buttonSK.Focus();
			Point pos = new Point( buttonSK.Left, buttonSK.Top );
			pos = new Point( pos.X + ( buttonSK.Width / 2 ), pos.Y + ( buttonSK.Height / 2 ) );
			Cursor.Position = PointToScreen( pos );
		}

		/// <summary>
		/// Starts a new entry with the sID, aID and memo of the selected row's tblPtr parent.
		/// </summary>
		private void 引継新規作成ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ListView.SelectedIndexCollection ic = listView2.SelectedIndices;
			if( ic.Count == 0 ){
				return;
			}

			int i = ic[ 0 ];
			InputI frmi = new InputI(1,-10);
			frmi.frmM = frmM;
			frmi.Ft = Ft;

			DataRow dRp = frmM.tblPtr.Rows.Find(dVhist[i]["pID"]);
			frmi.siteiSid = Convert.ToInt64(dRp[ "sID" ]);
			frmi.siteiAid = Convert.ToInt64(dRp[ "aID" ]);
			frmi.siteiMemo = dRp["mem"].ToString();

			if (frmi.ShowDialog() == DialogResult.OK)
			{
				dsphistory();
			}

		}

		/// <summary>
		/// Copies the selected row's whole tblPtr entry and all of its tblTr rows, dated today with
		/// new IDs. It raises sNum for each account and partner used, then opens the copy in InputI
		/// mode 2.
		/// </summary>
		private void まるごとコピーToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ListView.SelectedIndexCollection ic = listView2.SelectedIndices;
			if( ic.Count == 0 ){
				return;
			}
			//何行あっても最初の1行目
			int i = ic[0];

			//まずは親をコピー
			//基本情報取得
			DataRow dRp = frmM.tblPtr.Rows.Find(dVhist[i]["pID"]);
			//IDを取得
			DataView dV2 = new DataView( frmM.tblPtr, "", "ID DESC", DataViewRowState.CurrentRows );
			long tmpptrID;
			if( dV2.Count == 0 ){
				tmpptrID = 1;
			}
			else{
				// New IDs are max+1 over current rows, or 1 when the table is empty.
				tmpptrID = Convert.ToInt64(dV2[0]["ID"])+1;
			}
			DataRow dRpN = frmM.tblPtr.NewRow();
			dRpN[ "ID" ] = tmpptrID;
			dRpN[ "pdate" ] = System.DateTime.Today;
			dRpN[ "aID" ] = dRp[ "aID" ];
			dRpN[ "sID" ] = dRp[ "sID" ];
			dRpN[ "kin" ] = dRp[ "kin" ];
			dRpN[ "mem" ] = dRp[ "mem" ];
			frmM.tblPtr.Rows.Add( dRpN );

			//カウント情報更新
			DataRow dR = frmM.mstK3.Rows.Find(dRp["sID"]);
			dR.BeginEdit();
			dR[ "sNum" ] = Convert.ToInt64( dR[ "sNum" ]) + 1;
			dR.EndEdit();

			long upid = Convert.ToInt64(dR[ "pID" ]);
			dR = frmM.mstK2.Rows.Find(upid);
			dR.BeginEdit();
			dR[ "sNum" ] = Convert.ToInt64(dR[ "sNum" ]) + 1;
			dR.EndEdit();

			upid = Convert.ToInt64(dR[ "pID" ]);
			dR = frmM.mstK.Rows.Find(upid);
			dR.BeginEdit();
			dR[ "sNum" ] = Convert.ToInt64(dR[ "sNum" ]) + 1;
			dR.EndEdit();

			//相手先
			if( Convert.ToInt64(dRp[ "aID" ]) >= 0 ){
				dR = frmM.mstA.Rows.Find(dRp[ "aID" ]);
				dR.BeginEdit();
				dR[ "sNum" ] = Convert.ToInt64(dR[ "sNum" ]) + 1;
				dR.EndEdit();
			}

			//データビュー
			DataView dVtr = new DataView( frmM.tblTr, "pID=" + dRp["ID"].ToString(), "ID ASC", DataViewRowState.CurrentRows );
			for( int j=0; j < dVtr.Count; j++ ){
				//transaction明細をコピー
				//基本情報の取得
				DataRow dRm = frmM.tblTr.Rows.Find(dVtr[ j ][ "ID" ]);
				long mukID = Convert.ToInt64( dRm[ "kID" ] );
				long mukinDb = Convert.ToInt64( dRm[ "kinDb" ] );
				long mukinCr = Convert.ToInt64( dRm[ "kinCr" ] );

				//科目の親を取得
				dR = frmM.mstK3.Rows.Find( mukID );
				// The parent chain is derived again from mstK3 and mstK2, so the copied
				// kpID/kppID/kpppID and spID/sppID/spppID follow the current tree; the ppp columns
				// get the mstK2 row's asFlg.
				long mukpID = Convert.ToInt64( dR[ "pID" ] );
				dR = frmM.mstK2.Rows.Find( mukpID );
				long mukppID = Convert.ToInt64( dR[ "pID" ] );
				long mukpppflg = Convert.ToInt64( dR[ "asFlg" ] );
				DataRow dRsk3 = frmM.mstK3.Rows.Find( Convert.ToInt64( dRm[ "sID" ] ) );
				long msID = Convert.ToInt64( dRsk3[ "pID" ] );
				DataRow dRsk2 = frmM.mstK2.Rows.Find( msID );
				long mspID = Convert.ToInt64( dRsk2[ "pID" ] );
				long mspppflg = Convert.ToInt64( dRsk2[ "asFlg" ] );
				//IDを取得
				dV2 = new DataView( frmM.tblTr, "", "ID DESC", DataViewRowState.CurrentRows );
				long tmpmtrID;
				if( dV2.Count == 0 ){
					tmpmtrID = 1;
				}
				else{
					tmpmtrID = Convert.ToInt64(dV2[0]["ID"])+1;
				}

				DataRow dRmN  = frmM.tblTr.NewRow();
				dRmN[ "ID" ] = tmpmtrID;
				dRmN[ "kinDb" ] = mukinDb;
				dRmN[ "kinCr" ] = mukinCr;
				dRmN[ "mem" ] = dRm[ "mem" ];
				dRmN[ "pID" ] = tmpptrID;
				dRmN[ "kID" ] = mukID;
				dRmN[ "pdate" ] = System.DateTime.Today;
				// sID and aID of every copied row come from the parent entry, not from the source
				// tblTr row.
				dRmN[ "sID" ] = dRp[ "sID" ];
				dRmN[ "aID" ] = dRp[ "aID" ];
				dRmN[ "kpID" ] = mukpID;
				dRmN[ "kppID" ] = mukppID;
				dRmN[ "kpppID" ] = mukpppflg;
				dRmN[ "spID" ] = msID;
				dRmN[ "sppID" ] = mspID;
				dRmN[ "spppID" ] = mspppflg;
				dRmN["ppmNum"] = dRm[ "ppmNum" ];
				frmM.tblTr.Rows.Add( dRmN );

				//カウント情報更新
				//transaction明細
				dR = frmM.mstK3.Rows.Find(mukID);
				dR.BeginEdit();
				dR[ "sNum" ] = Convert.ToInt64( dR[ "sNum" ]) + 1;
				dR.EndEdit();

				upid = Convert.ToInt64(dR[ "pID" ]);
				dR = frmM.mstK2.Rows.Find(upid);
				dR.BeginEdit();
				dR[ "sNum" ] = Convert.ToInt64(dR[ "sNum" ]) + 1;
				dR.EndEdit();

				upid = Convert.ToInt64(dR[ "pID" ]);
				dR = frmM.mstK.Rows.Find(upid);
				dR.BeginEdit();
				dR[ "sNum" ] = Convert.ToInt64(dR[ "sNum" ]) + 1;
				dR.EndEdit();
			}
			//編集画面

			InputI frmi = new InputI( 2,tmpptrID );
			frmi.frmM = frmM;
			frmi.Ft = Ft;
			if (frmi.ShowDialog() == DialogResult.OK)
			{
				dsphistory();
			}


		}

		/// <summary>
		/// Creates one payment entry that settles the selected rows of a liability account. The
		/// conditions are a selection, ttlsiha above zero, asFlg 4 and level 1–3. For an account
		/// under frmM.CReID with a schedule, the payment date and paying account are prefilled from
		/// dcut, yoku, dpay and payID.
		/// </summary>
		private void 一括支払データ作成ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ListView.SelectedIndexCollection ic = listView2.SelectedIndices;
			if( ic.Count == 0 ){
				return;
			}

			if( ttlsiha <= 0 ){
				return;
			}
			//負債以外は取り扱わない。
			if( asFlg != 4 ){
				return;
			}
			int creprocflg = 0;
			long seldptID = -10;

			//初期値としてクレジットの支払日セット
			//科目自動判定(安直な方法)
			if( selLevel == 3 ){
				DataRow dR1 = frmM.mstK3.Rows.Find(selKid);
				DataRow dR2 = frmM.mstK2.Rows.Find(dR1["pID"]);
				if( Convert.ToInt64( dR2[ "pID" ] ) == frmM.CReID ){
					creprocflg = 1;
				}
				seldptID = selKid;
			}
			else if( selLevel == 2 ){
				DataRow dRK2 = frmM.mstK2.Rows.Find(selKid);
				if( Convert.ToInt64( dRK2[ "pID" ] ) == frmM.CReID ){
					creprocflg = 1;
				}
				DataView dV2 = new DataView( frmM.mstK3, "pID=" + selKid.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
				seldptID = Convert.ToInt64( dV2[ 0 ][ "ID" ] );
			}
			else if( selLevel == 1 ){
				if( selKid == frmM.CReID ){
					creprocflg = 1;
				}
				DataView dV2 = new DataView( frmM.mstK2, "pID=" + selKid.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
				DataView dV3 = new DataView( frmM.mstK3, "pID=" + dV2[ 0 ][ "ID" ].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows );
				seldptID = Convert.ToInt64( dV3[ 0 ][ "ID" ] );
			}
			else{
				return;	//クレジット整理にならん
			}

			DateTime tmpdate = DateTime.Today;
			long tmppID = -10;
			int pdt = 0;	//支払日
			PayInfo pay = new PayInfo();
			pay.frmM = frmM;
			pay.Ft = Ft;

			if( creprocflg == 1 ){
				DataRow dr3 = frmM.mstK3.Rows.Find(seldptID);
				if( dr3[ "dcut" ] != DBNull.Value ){
					int cdt = Convert.ToInt32( dr3[ "dcut" ] );
					pdt = Convert.ToInt32( dr3[ "dpay" ] );
					int yokt = Convert.ToInt32( dr3[ "yoku" ] );
					tmppID = Convert.ToInt64( dr3[ "payID" ] );
					DateTime jdate;
					// The closing month is taken from the date of the last entry in the
					// selected-index collection.
					DataRowView dr = dVhist[ ic[ ic.Count - 1 ] ];
					jdate = Convert.ToDateTime( dr[ "pdate" ] );

					try{
						// A cut day past the month's end falls back to the last day of that month;
						// the payment day is handled the same way below.
						tmpdate = new DateTime( jdate.Year,jdate.Month, cdt );
					}
					catch{
						tmpdate = new DateTime( jdate.Year, jdate.Month, 1 );
						DateTime td = tmpdate.AddMonths( 1 );
						tmpdate = td.AddDays( -1 );
					}
					// On or before the cut, payment falls yoku months later; after the cut, one
					// month more. Example: dcut 15, yoku 1, dpay 10 gives the 10th of next month
					// for a row on the 12th, and the 10th two months on for a row on the 20th.
					if( jdate.CompareTo( tmpdate ) <= 0 ){
						tmpdate = tmpdate.AddMonths( yokt );
						try{
							tmpdate = new DateTime( tmpdate.Year, tmpdate.Month, pdt );
						}
						catch{
							tmpdate = new DateTime( tmpdate.Year, tmpdate.Month, 1 );
							DateTime td = tmpdate.AddMonths( 1 );
							tmpdate = td.AddDays( -1 );
						}

					}
					else{
						tmpdate = tmpdate.AddMonths( yokt + 1 );
						try{
							tmpdate = new DateTime( tmpdate.Year, tmpdate.Month, pdt );
						}
						catch{
							tmpdate = new DateTime( tmpdate.Year, tmpdate.Month, 1 );
							DateTime td = tmpdate.AddMonths( 1 );
							tmpdate = td.AddDays( -1 );
						}

					}
					pay.dateTimePicker1.Value = tmpdate;
					pay.payID = tmppID;
				}
			}

			pay.total = ttlsiha;
			if( pay.ShowDialog() == DialogResult.OK ){

				// Date, paying account and partner are read back from the dialog, since the user
				// may change the prefilled values.
				tmpdate = pay.dateTimePicker1.Value.Date;
				tmppID = pay.payID;
				long tmpaID = pay.aID;

				//親作成
				DataView dV2 = new DataView( frmM.tblPtr, "", "ID DESC", DataViewRowState.CurrentRows );
				long tmpID;
				if( dV2.Count == 0 ){
					tmpID = 1;
				}
				else{
					tmpID = Convert.ToInt64(dV2[0]["ID"])+1;
				}

				DataRow dr2 = frmM.tblPtr.NewRow();

				dr2[ "ID" ] = tmpID;
				dr2[ "pdate" ] = tmpdate;
				dr2[ "aID" ] = tmpaID;	//相手先ID
				dr2[ "sID" ] = tmppID;	//支払科目ID
				// The parent stores the dialog's total, while the tblTr row below stores ttlsiha
				// as kinCr.
				dr2[ "kin" ] = pay.total;
				dr2[ "mem" ] = pay.textBoxMemo.Text;
				frmM.tblPtr.Rows.Add( dr2 );

				DataRow drm = frmM.mstK3.Rows.Find(tmppID);	//支払科目
				drm.BeginEdit();
				drm[ "sNum" ] = Convert.ToInt64(drm[ "sNum" ]) + 1;
				drm.EndEdit();
				long tmpck = Convert.ToInt64(drm[ "pID" ]);
				drm = frmM.mstK2.Rows.Find(tmpck);
				drm.BeginEdit();
				drm[ "sNum" ] = Convert.ToInt64(drm[ "sNum" ]) + 1;
				drm.EndEdit();
				tmpck = Convert.ToInt64(drm[ "pID" ]);
				drm = frmM.mstK.Rows.Find(tmpck);
				drm.BeginEdit();
				drm[ "sNum" ] = Convert.ToInt64(drm[ "sNum" ]) + 1;
				drm.EndEdit();

				if( tmpaID >= 0 ){
					drm = frmM.mstA.Rows.Find(tmpaID);
					drm.BeginEdit();
					drm[ "sNum" ] = Convert.ToInt64(drm[ "sNum" ]) + 1;
					drm.EndEdit();
				}

				DataRow dr1 = frmM.mstK3.Rows.Find(seldptID);
				//クレジットカード
				long tkID = Convert.ToInt64(dr1[ "pID" ]);
				dr1 = frmM.mstK2.Rows.Find(tkID);
				long tppID = Convert.ToInt64(dr1[ "pID" ]);
				long tasFlg = Convert.ToInt64(dr1[ "asFlg" ]);
				dr1 = frmM.mstK3.Rows.Find(tmppID);
				long ptID = Convert.ToInt64(dr1[ "pID" ]);
				dr1 = frmM.mstK2.Rows.Find(ptID);
				long bppID = Convert.ToInt64(dr1[ "pID" ]);
				long basFlg = Convert.ToInt64(dr1[ "asFlg" ]);

				dV2 = new DataView( frmM.tblTr, "", "ID DESC", DataViewRowState.CurrentRows );
				long tmpID2;
				if( dV2.Count == 0 ){
					tmpID2 = 1;
				}
				else{
					tmpID2 = Convert.ToInt64(dV2[0]["ID"])+1;
				}
				long tmpIDa = tmpID2;
				DataRow dr = frmM.tblTr.NewRow();

				// The tblTr row puts seldptID on the k-side and the paying account on the s-side,
				// each with its parent chain filled from mstK2.
				dr[ "ID" ] = tmpIDa;
				dr[ "kinDb" ] = 0;
				dr[ "kinCr" ] = ttlsiha;
				dr[ "mem" ] = pay.textBoxMemo.Text;
				dr[ "pID" ] = tmpID;
				dr[ "kID" ] = seldptID;	//科目
				dr[ "pdate" ] = tmpdate;
				dr[ "sID" ] = tmppID;	//支払科目
				dr[ "aID" ] = tmpaID;			//代用相手先
				dr[ "kpID" ] = tkID;
				dr[ "kppID" ] = tppID;
				dr[ "kpppID" ] = tasFlg;
				dr[ "spID" ] = ptID;
				dr[ "sppID" ] = bppID;
				dr[ "spppID" ] = basFlg;


				frmM.tblTr.Rows.Add( dr );

				drm = frmM.mstK3.Rows.Find(seldptID);	//支払科目
				drm.BeginEdit();
				drm[ "sNum" ] = Convert.ToInt64(drm[ "sNum" ]) + 1;
				drm.EndEdit();
				tmpck = Convert.ToInt64(drm[ "pID" ]);
				drm = frmM.mstK2.Rows.Find(tmpck);
				drm.BeginEdit();
				drm[ "sNum" ] = Convert.ToInt64(drm[ "sNum" ]) + 1;
				drm.EndEdit();
				tmpck = Convert.ToInt64(drm[ "pID" ]);
				drm = frmM.mstK.Rows.Find(tmpck);
				drm.BeginEdit();
				drm[ "sNum" ] = Convert.ToInt64(drm[ "sNum" ]) + 1;
				drm.EndEdit();

				// Extends the end date when the payment falls after it, so the new row appears in
				// the redisplay and can be found.
				if( tmpdate.CompareTo( dateTimePicker2.Value ) > 0 ){
					dateTimePicker2.Value = tmpdate;
				}
				//再表示
				dsphistory();
				//選択状態にして下位置まで見る
				object[] key = { tmpdate, tmpIDa };
				// The key follows dVhist's sort; Find gives -1 when the row is not shown, for
				// example when the keywords exclude its memo, and nothing is selected then.
				int pos = dVhist.Find( key );
				if( pos >= 0 ){
					listView2.SelectedIndices.Add( pos );
					listView2.EnsureVisible( pos );
				}
			}


		}

		/// <summary>
		/// Enables context items on mouse-up. Bulk payment needs asFlg 4 and a positive ttlsiha
		/// from the last selection change; the other item needs exactly one selected row matching
		/// one of the MAeID conditions below.
		/// </summary>
		private void listView2_MouseUp(object sender, MouseEventArgs e)
		{
			if( asFlg == 4 && ttlsiha > 0 ){
				一括支払データ作成ToolStripMenuItem.Enabled = true;
			}
			else{
				一括支払データ作成ToolStripMenuItem.Enabled = false;
			}

			ListView.SelectedIndexCollection si = listView2.SelectedIndices;
			if( si.Count != 1 ){
				前払金費用計上ToolStripMenuItem.Enabled = false;
				return;
			}
			int i = si[ 0 ];
			DataRowView dr = dVhist[ i ];
			// kinCr-kinDb must be positive when MAeID is on the kppID side, and negative when it
			// is on the sppID side.
			long tmpkaihi = Convert.ToInt64( dr[ "kinCr" ] ) - Convert.ToInt64( dr[ "kinDb" ] );
			if( Convert.ToInt64( dr[ "kppID" ] ) == frmM.MAeID && tmpkaihi > 0 ){
				前払金費用計上ToolStripMenuItem.Enabled = true;
				return;
			}
			else if( Convert.ToInt64( dr[ "sppID" ] ) == frmM.MAeID && tmpkaihi < 0 ){
				前払金費用計上ToolStripMenuItem.Enabled = true;
				return;
			}
			前払金費用計上ToolStripMenuItem.Enabled = false;



		}

		/// <summary>
		/// Splits the selected row's amount into nkai equal entries. Each is a tblPtr plus tblTr
		/// pair, with the MAeID-side mstK3 account on the s-side and the dialog's account on the
		/// k-side, dated on successive closing days.
		/// </summary>
		private void 前払金費用計上ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ListView.SelectedIndexCollection si = listView2.SelectedIndices;
			int i = si[ 0 ];
			DataRowView dr = dVhist[ i ];
			long tmpsk = -10;
			if( Convert.ToInt64( dr[ "kppID" ] ) == frmM.MAeID ){
				tmpsk = Convert.ToInt64( dr[ "kID" ] );		//kID 中身の科目
			}
			else if( Convert.ToInt64( dr[ "sppID" ] ) == frmM.MAeID ){
				tmpsk = Convert.ToInt64( dr[ "sID" ] );		//sID	反対科目
			}
			long tmpkaihi = Math.Abs( Convert.ToInt64( dr[ "kinCr" ] ) - Convert.ToInt64( dr[ "kinDb" ] ) );
			long kin = tmpkaihi;
			MaeInfo maei = new MaeInfo();
			maei.frmM = frmM;
			maei.Ft = Ft;

			if( maei.ShowDialog() == DialogResult.OK ){
				int hp = maei.comboBoxPK.SelectedIndex;
				int nkai = Convert.ToInt32( maei.numericUpDown2.Value );
				string mem = maei.textBoxMemo.Text;
				long tmpkid = maei.selKid;

				int st = Convert.ToInt32( frmM.tblPswd.Rows[ 0 ][ "getu" ] );
				int kd = Convert.ToInt32( frmM.tblPswd.Rows[ 0 ][ "nichi" ] );
				DateTime tmpd = Convert.ToDateTime( dr[ "pdate" ] );
				// Start date: hp 0 keeps the row's date, hp 1 moves to the next closing day kd
				// (this month if the day is before kd, otherwise next month), and hp 2 moves one
				// month later than hp 1.
				if( hp == 1 ){
					if( tmpd.Day < kd ){
						tmpd = new DateTime( tmpd.Year, tmpd.Month, kd );
					}
					else{
						DateTime td5 = tmpd.AddMonths( 1 );
						// The year comes from the shifted date, so the month wraps correctly.
						// Example: the 20th of December with kd 10 becomes the 10th of January of
						// the next year.
						tmpd = new DateTime( td5.Year, tmpd.AddMonths( 1 ).Month, kd );
					}
				}
				else if( hp == 2 ){
					if( tmpd.Day < kd ){
						DateTime td5 = tmpd.AddMonths( 1 );
						tmpd = new DateTime( td5.Year, tmpd.AddMonths( 1 ).Month, kd );
					}
					else{
						DateTime td5 = tmpd.AddMonths( 2 );
						tmpd = new DateTime( td5.Year, tmpd.AddMonths( 2 ).Month, kd );
					}
				}
				// Every entry but the last gets kin/nkai, and the last takes whatever is left.
				// Example: 10,000 over 3 gives 3,333, 3,333 and 3,334.
				long ss = kin / nkai;
				//share
				for( int j = 0; j < nkai; j++ ){
					//親作成
					DataView dV4 = new DataView( frmM.tblPtr, "", "ID DESC", DataViewRowState.CurrentRows );
					long pid;
					if( dV4.Count == 0 ){
						pid = 1;
					}
					else{
						pid = Convert.ToInt64( dV4[ 0 ][ "ID" ] ) + 1;
					}

					DataRow drp = frmM.tblPtr.NewRow();

					drp[ "ID" ] = pid;
					drp[ "pdate" ] = tmpd;
					drp[ "aID" ] = -10;
					if( j < nkai - 1 ){
						drp[ "kin" ] = ss;
					}
					else{
						ss = kin;
						drp[ "kin" ] = ss;
					}
					kin -= ss;
					drp[ "sID" ] = tmpsk;
					// Each memo gets a part suffix; for example, the second of three gets "(2/3)".
					string str = mem + string.Format( "({0:0}/{1:0})", j + 1, nkai );
					drp[ "mem" ] = str;
					frmM.tblPtr.Rows.Add( drp );

					DataRow drm = frmM.mstK3.Rows.Find( tmpsk );	//支払科目
					drm.BeginEdit();
					drm[ "sNum" ] = Convert.ToInt64( drm[ "sNum" ] ) + 1;
					drm.EndEdit();
					long tmpck = Convert.ToInt64( drm[ "pID" ] );
					drm = frmM.mstK2.Rows.Find( tmpck );
					drm.BeginEdit();
					drm[ "sNum" ] = Convert.ToInt64( drm[ "sNum" ] ) + 1;
					drm.EndEdit();
					tmpck = Convert.ToInt64( drm[ "pID" ] );
					drm = frmM.mstK.Rows.Find( tmpck );
					drm.BeginEdit();
					drm[ "sNum" ] = Convert.ToInt64( drm[ "sNum" ] ) + 1;
					drm.EndEdit();

					DataRow dr1 = frmM.mstK3.Rows.Find( tmpkid );
					long tkID = Convert.ToInt64( dr1[ "pID" ] );
					dr1 = frmM.mstK2.Rows.Find( tkID );
					long tppID = Convert.ToInt64( dr1[ "pID" ] );
					long tasFlg = Convert.ToInt64( dr1[ "asFlg" ] );
					dr1 = frmM.mstK3.Rows.Find( tmpsk );
					long ptID = Convert.ToInt64( dr1[ "pID" ] );
					dr1 = frmM.mstK2.Rows.Find( ptID );
					long bppID = Convert.ToInt64( dr1[ "pID" ] );
					long basFlg = Convert.ToInt64( dr1[ "asFlg" ] );

					DataView dV1 = new DataView( frmM.tblTr, "", "ID DESC", DataViewRowState.CurrentRows );
					long tmpID2;
					if( dV1.Count == 0 ){
						tmpID2 = 1;
					}
					else{
						tmpID2 = Convert.ToInt64( dV1[ 0 ][ "ID" ] ) + 1;
					}
					long tmpIDa = tmpID2;
					DataRow drTr = frmM.tblTr.NewRow();

					drTr[ "ID" ] = tmpIDa;
					drTr[ "kinDb" ] = 0;
					drTr[ "kinCr" ] = ss;
					drTr[ "mem" ] = str;
					drTr[ "pID" ] = pid;
					drTr[ "kID" ] = tmpkid;	//科目
					drTr[ "pdate" ] = tmpd;
					drTr[ "sID" ] = tmpsk;	//支払科目
					drTr[ "aID" ] = -10;
					drTr[ "kpID" ] = tkID;
					drTr[ "kppID" ] = tppID;
					drTr[ "kpppID" ] = tasFlg;
					drTr[ "spID" ] = ptID;
					drTr[ "sppID" ] = bppID;
					drTr[ "spppID" ] = basFlg;


					frmM.tblTr.Rows.Add( drTr );

					drm = frmM.mstK3.Rows.Find( tmpkid );
					drm.BeginEdit();
					drm[ "sNum" ] = Convert.ToInt64( drm[ "sNum" ] ) + 1;
					drm.EndEdit();
					tmpck = Convert.ToInt64( drm[ "pID" ] );
					drm = frmM.mstK2.Rows.Find( tmpck );
					drm.BeginEdit();
					drm[ "sNum" ] = Convert.ToInt64( drm[ "sNum" ] ) + 1;
					drm.EndEdit();
					tmpck = Convert.ToInt64( drm[ "pID" ] );
					drm = frmM.mstK.Rows.Find( tmpck );
					drm.BeginEdit();
					drm[ "sNum" ] = Convert.ToInt64( drm[ "sNum" ] ) + 1;
					drm.EndEdit();

					// Moves to the next closing day; after the first entry the day equals kd, so
					// each later entry falls one month later.
					if( tmpd.Day < kd ){
						tmpd = new DateTime( tmpd.Year, tmpd.Month, kd );
					}
					else{
						DateTime td5 = tmpd.AddMonths( 1 );
						tmpd = new DateTime( td5.Year, tmpd.AddMonths( 1 ).Month, kd );
					}
				}
				// Extends the end date to the date after the last entry so the redisplay reaches
				// it; that date is one step past the last entry.
				if( tmpd.CompareTo( dateTimePicker2.Value ) > 0 ){
					dateTimePicker2.Value = tmpd;
				}
				dsphistory();

			}
		}

		/// <summary>
		/// Asks for a year and month, derives the closing period whose payment falls in that month,
		/// widens the range by a month on each side, redisplays, and selects the rows that the
		/// creinfoID account charged in that period. The button is made visible only when dcut is
		/// set, so dcut is read without a null check.
		/// </summary>
		private void buttonCrPay_Click(object sender, EventArgs e)
		{
			//クレジット支払一括抽出
			SelMnth smnth = new SelMnth();
			smnth.frmM = frmM;
			if( smnth.ShowDialog() == DialogResult.OK ){
				int mn = Convert.ToInt32( smnth.numericUpDownM.Value );
				int yy = Convert.ToInt32( smnth.numericUpDownY.Value );
				//CR補助の締め日、翌日を取得
				DataRow dr = frmM.mstK3.Rows.Find( creinfoID );
				if( dr == null ){
					return;
				}
				DateTime dtctto, dtctfrom;
				int cuttoday = Convert.ToInt32( dr[ "dcut" ] );
				int yokutsuki = Convert.ToInt32( dr[ "yoku" ] );
				DateTime tmpd = new DateTime( yy, mn, 1 );
				// Example: month M with yoku 1 and dcut 15 gives dtctto as the 15th of M-1 and
				// dtctfrom as the 15th of M-2; a cut day past the month's end becomes that month's
				// last day.
				tmpd = tmpd.AddMonths( -yokutsuki );
				DateTime ttekt;
				try{
					ttekt = new DateTime( tmpd.Year, tmpd.Month, cuttoday );
				}
				catch{
					ttekt = new DateTime( tmpd.Year, tmpd.Month, 1 );
					DateTime td = ttekt.AddMonths( 1 );
					ttekt = td.AddDays( -1 );
				}
				dtctto = ttekt;

				tmpd = tmpd.AddMonths( -1 );
				try{
					ttekt = new DateTime( tmpd.Year, tmpd.Month, cuttoday );
				}
				catch{
					ttekt = new DateTime( tmpd.Year, tmpd.Month, 1 );
					ttekt = ttekt.AddMonths( 1 ).AddDays( -1 );
				}
				dtctfrom = ttekt;
				dateTimePicker1.Value = dtctfrom.AddMonths( -1 );
				dateTimePicker2.Value = dtctto.AddMonths( +1 );
				dsphistory();

				//下の方全部
				for( int i = 0; i < dVhist.Count; i++ ){
					DataRowView drv = dVhist[ i ];
					int lri = -1;
					int k = 0;
					if( creinfoID == Convert.ToInt64( drv[ "kID" ] ) ){
						k = 1;
						lri = 0;
					}
					if( creinfoID == Convert.ToInt64( drv[ "sID" ] ) ){
						k++;
						lri = 1;
					}
					if( k == 2 ){
						lri = 2;
					}
					long tmpkin = 0;
					if( lri == 0 ){
						long kin1 = Convert.ToInt64( drv[ "kinDb" ] );
						long kin2 = Convert.ToInt64( drv[ "kinCr" ] );
						tmpkin = kin2 - kin1;
					}
					else if( lri == 1 ){
						long kin1 = Convert.ToInt64( drv[ "kinDb" ] );
						long kin2 = Convert.ToInt64( drv[ "kinCr" ] );
						tmpkin = kin1 - kin2;
					}
					DateTime te = Convert.ToDateTime( drv[ "pdate" ] );
					if( te.CompareTo( dtctto ) <= 0 && te.CompareTo( dtctfrom ) > 0 &&  tmpkin < 0 ){
						listView2.SelectedIndices.Add( i );
					}

				}
				if( listView2.SelectedIndices.Count > 0 ){
					ListView.SelectedIndexCollection sic = listView2.SelectedIndices;
					listView2.EnsureVisible( sic[ sic.Count - 1] );
				}

			}



		}

		/// <summary>
		/// Lets the user change the stripe color with either the standard dialog or DspCol,
		/// depending on frmM.selcolFlg. It saves the ARGB value to tblConfg row 0. The redisplay
		/// repaints the rows and also counts as one access in tblKacc.
		/// </summary>
		private void リストカラーToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//listViewのカラー
			if( frmM.selcolFlg ){
				colorDialog1.FullOpen = true;
				colorDialog1.AllowFullOpen = true;
				colorDialog1.SolidColorOnly = false;
				colorDialog1.Color = Color.FromArgb( MotoColnum );
				if( colorDialog1.ShowDialog() == DialogResult.OK ){
					MotoCol = colorDialog1.Color;
					MotoColnum = MotoCol.ToArgb();
					dsphistory();
					DataRow dr = frmM.tblConfg.Rows[ 0 ];
					dr.BeginEdit();
					dr[ "motoCol" ] = MotoColnum;
					dr.EndEdit();
				}
			}
			else{
				DspCol dspcol = new DspCol();
				dspcol.frmM=frmM;
				dspcol.selcol = MotoCol.Name;
				dspcol.selrgb = MotoCol;
				if( dspcol.ShowDialog() == DialogResult.OK ){
					MotoCol = dspcol.selrgb;
					MotoColnum = MotoCol.ToArgb();
					dsphistory();
					DataRow dr = frmM.tblConfg.Rows[ 0 ];
					dr.BeginEdit();
					dr[ "motoCol" ] = MotoColnum;
					dr.EndEdit();
				}
			}
		}

		/// <summary>
		/// Writes the rows of dVhist, in view order, to an XML file: one trans element per row,
		/// with the same columns as the list. Amounts are plain digits and the date has no weekday;
		/// any exception closes the writer and reports failure.
		/// </summary>
		private void xML出力ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//XML出力
			saveFileDialog1.Filter = "XMLﾌｧｲﾙ(*.xml)|*.xml";
			saveFileDialog1.FileName = "";
			saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				XmlTextWriter writer = null;
				try
				{
					string fstr = saveFileDialog1.FileName;

					writer = new XmlTextWriter( fstr, System.Text.Encoding.UTF8 );
					writer.Formatting = Formatting.Indented;
					writer.WriteStartDocument( true );
					writer.WriteStartElement( "Output" );
					// The export uses dVhist as last built, so the keywords and range shown decide
					// the content.
					for( int i = 0 ;i < dVhist.Count ; i++ ){
						writer.WriteStartElement( "trans" );
						string timestr, kmkstr, mstr, aite, sik;
						string left, right;
						left = right = "";
						DataRowView dR1 = dVhist[ i ];
						timestr = string.Format( "{0:yy/MM/dd}",dR1[ "pdate" ] );
						int lri = -1;
						//lri=-1 不明、0借方、1貸方
						if( selLevel == 3 ){
							int k = 0;
							if( selKid == Convert.ToInt64( dR1[ "kID" ] ) ){
								k = 1;
								lri = 0;
							}
							if( selKid == Convert.ToInt64( dR1[ "sID" ] ) ){
								k++;
								lri = 1;
							}
							if( k == 2 ){
								lri = 2;
							}
						}
						else if( selLevel == 2 ){
							int k = 0;
							if( selKid == Convert.ToInt64( dR1[ "kpID" ] ) ){
								k = 1;
								lri = 0;
							}
							if( selKid == Convert.ToInt64( dR1[ "spID" ] ) ){
								k++;
								lri = 1;
							}
							if( k == 2 ){
								lri = 2;
							}
						}
						else if( selLevel == 1 ){
							int k = 0;
							if( selKid == Convert.ToInt64( dR1[ "kppID" ] ) ){
								k = 1;
								lri = 0;
							}
							if( selKid == Convert.ToInt64( dR1[ "sppID" ] ) ){
								k++;
								lri = 1;
							}
							if( k == 2 ){
								lri = 2;
							}
						}
						else if( selLevel == 0 ){
							int k = 0;
							if( selKid == Convert.ToInt64( dR1[ "kpppID" ] ) ){
								k = 1;
								lri = 0;
							}
							if( selKid == Convert.ToInt64( dR1[ "spppID" ] ) ){
								k++;
								lri = 1;
							}
							if( k == 2 ){
								lri = 2;
							}
						}
						DataRow dRK3 = frmM.mstK3.Rows.Find(dR1[ "kID" ]);
						if( dRK3 != null ){
							kmkstr = dRK3["mname"].ToString();
						}
						else{
							kmkstr = "Error";
						}
						if( lri == 0 ){
							long kin1 = Convert.ToInt64(dR1[ "kinDb" ]);
							long kin2 = Convert.ToInt64(dR1[ "kinCr" ]);
							right = string.Format( "{0:0}", kin2 );
							left = string.Format( "{0:0}", kin1 );
						}else if( lri == 1 ){
							long kin1 = Convert.ToInt64(dR1[ "kinDb" ]);
							long kin2 = Convert.ToInt64(dR1[ "kinCr" ]);
							right = string.Format( "{0:0}", kin1 );
							left = string.Format( "{0:0}", kin2 );
						}
						else if( lri == 2 ){
							long kin1 = Convert.ToInt64(dR1[ "kinDb" ]);
							long kin2 = Convert.ToInt64(dR1[ "kinCr" ]);
							right = string.Format( "{0:0}", kin1 +kin2 );
							left = string.Format( "{0:0}", kin2 + kin1 );
						}
						mstr = dR1[ "mem" ].ToString();
						aite = "";
						long a = Convert.ToInt64(dR1[ "aID" ]);
						//代用相手先表示
						if( a < 0 ){
							aite = "なし";
						}
						else{
							DataRow dRA = frmM.mstA.Rows.Find(dR1["aID"]);
							if( dRA != null ){
								aite = dRA["mname"].ToString();
							}
							else{
								aite = "Error";
							}
						}

						DataRow dRs3 = frmM.mstK3.Rows.Find(dR1["sID"]);
						if( dRs3 != null ){
							sik = dRs3["mname"].ToString();
						}
						else{
							sik = "Error";
						}

						writer.WriteElementString( "日付", timestr );
						writer.WriteElementString( "科目", kmkstr );
						writer.WriteElementString( "相手先", aite );
						writer.WriteElementString( "金額1", right );
						writer.WriteElementString( "金額2", left );
						writer.WriteElementString( "資産負債科目", sik );
						writer.WriteElementString( "メモ", mstr );
						writer.WriteEndElement();
					}

					writer.WriteEndElement();

					writer.Close();
					MessageBox.Show( "出力完了", "通知" );

				}
				catch
				{
					if( writer != null ) writer.Close();
					MessageBox.Show( "出力失敗", "通知" );
				}

			}
		}

		/// <summary>
		/// Loads shortcut entry 0 into the selection fields and displays it only when checkKA finds
		/// the account. The fields are set before the check, and siteiProc runs only on success.
		/// </summary>
		private void a1ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//使用した科目が消されているかチェック後
			labelInfo.Text = "";
			buttonCrPay.Visible = false;

			DataRowView dRa = dVkaccess[ 0 ];
			selKid = Convert.ToInt64( dRa[ "kID" ] );
			selLevel = Convert.ToInt32( dRa[ "kLevel" ] );
			asFlg = Convert.ToInt32( dRa[ "asFlg" ] );
			plFlg = Convert.ToBoolean( dRa[ "plFlg" ] );
			if( checkKA( selKid, selLevel ) ){
				siteiProc();
			}
		}

		/// <summary>
		/// Same as the first shortcut, using dVkaccess row 1, which matches the item text because
		/// both were filled together.
		/// </summary>
		private void a2ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			labelInfo.Text = "";
			buttonCrPay.Visible = false;

			DataRowView dRa = dVkaccess[ 1 ];
			selKid = Convert.ToInt64( dRa[ "kID" ] );
			selLevel = Convert.ToInt32( dRa[ "kLevel" ] );
			asFlg = Convert.ToInt32( dRa[ "asFlg" ] );
			plFlg = Convert.ToBoolean( dRa[ "plFlg" ] );
			if( checkKA( selKid, selLevel ) ){
				siteiProc();
			}
		}

		/// <summary>
		/// Same as the first shortcut, using dVkaccess row 2.
		/// </summary>
		private void a3ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			labelInfo.Text = "";
			buttonCrPay.Visible = false;

			DataRowView dRa = dVkaccess[ 2 ];
			selKid = Convert.ToInt64( dRa[ "kID" ] );
			selLevel = Convert.ToInt32( dRa[ "kLevel" ] );
			asFlg = Convert.ToInt32( dRa[ "asFlg" ] );
			plFlg = Convert.ToBoolean( dRa[ "plFlg" ] );
			if( checkKA( selKid, selLevel ) ){
				siteiProc();
			}
		}

		/// <summary>
		/// Same as the first shortcut, using dVkaccess row 3.
		/// </summary>
		private void a4ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			labelInfo.Text = "";
			buttonCrPay.Visible = false;

			DataRowView dRa = dVkaccess[ 3 ];
			selKid = Convert.ToInt64( dRa[ "kID" ] );
			selLevel = Convert.ToInt32( dRa[ "kLevel" ] );
			asFlg = Convert.ToInt32( dRa[ "asFlg" ] );
			plFlg = Convert.ToBoolean( dRa[ "plFlg" ] );
			if( checkKA( selKid, selLevel ) ){
				siteiProc();
			}
		}

		/// <summary>
		/// Same as the first shortcut, using dVkaccess row 4.
		/// </summary>
		private void a5ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			labelInfo.Text = "";
			buttonCrPay.Visible = false;

			DataRowView dRa = dVkaccess[ 4 ];
			selKid = Convert.ToInt64( dRa[ "kID" ] );
			selLevel = Convert.ToInt32( dRa[ "kLevel" ] );
			asFlg = Convert.ToInt32( dRa[ "asFlg" ] );
			plFlg = Convert.ToBoolean( dRa[ "plFlg" ] );
			if( checkKA( selKid, selLevel ) ){
				siteiProc();
			}
		}
	}
}
