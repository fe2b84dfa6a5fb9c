namespace PELVORIO
{
    partial class InputDt
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeaderK = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderKinD = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderKinC = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMem = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip0 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.編集ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新規作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.資産日記リストに登録ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.入庫数入力前払個別管理用ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeaderHD = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderHK = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderHKinD = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderHKinC = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderHmem = new System.Windows.Forms.ColumnHeader();
            this.textBoxKey = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonOr = new System.Windows.Forms.RadioButton();
            this.radioButtonAnd = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.labelDate = new System.Windows.Forms.Label();
            this.labelA = new System.Windows.Forms.Label();
            this.labelK = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxDb = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxCr = new System.Windows.Forms.TextBox();
            this.textBoxMemo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.labelSK = new System.Windows.Forms.Label();
            this.buttonSK = new System.Windows.Forms.Button();
            this.labelGokei = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonImode = new System.Windows.Forms.Button();
            this.buttonPlu = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.複数選択ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonAK = new System.Windows.Forms.Button();
            this.buttonSch = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.contextMenuStrip0.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderK,
            this.columnHeaderKinD,
            this.columnHeaderKinC,
            this.columnHeaderMem});
            this.listView1.ContextMenuStrip = this.contextMenuStrip0;
            this.listView1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(3, 129);
            this.listView1.Name = "listView1";
            this.listView1.OwnerDraw = true;
            this.listView1.Size = new System.Drawing.Size(440, 305);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView1_DrawColumnHeader);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new System.EventHandler(this.編集ToolStripMenuItem_Click);
            this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
            this.listView1.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView1_DrawSubItem);
            // 
            // columnHeaderK
            // 
            this.columnHeaderK.Text = "科目";
            this.columnHeaderK.Width = 80;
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
            // columnHeaderMem
            // 
            this.columnHeaderMem.Text = "メモ";
            this.columnHeaderMem.Width = 108;
            // 
            // contextMenuStrip0
            // 
            this.contextMenuStrip0.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.編集ToolStripMenuItem,
            this.新規作成ToolStripMenuItem,
            this.toolStripSeparator1,
            this.資産日記リストに登録ToolStripMenuItem,
            this.toolStripSeparator2,
            this.入庫数入力前払個別管理用ToolStripMenuItem,
            this.toolStripSeparator3,
            this.削除ToolStripMenuItem});
            this.contextMenuStrip0.Name = "contextMenuStrip0";
            this.contextMenuStrip0.Size = new System.Drawing.Size(233, 154);
            // 
            // 編集ToolStripMenuItem
            // 
            this.編集ToolStripMenuItem.Name = "編集ToolStripMenuItem";
            this.編集ToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.編集ToolStripMenuItem.Text = "編集";
            this.編集ToolStripMenuItem.Click += new System.EventHandler(this.編集ToolStripMenuItem_Click);
            // 
            // 新規作成ToolStripMenuItem
            // 
            this.新規作成ToolStripMenuItem.Name = "新規作成ToolStripMenuItem";
            this.新規作成ToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.新規作成ToolStripMenuItem.Text = "新規作成";
            this.新規作成ToolStripMenuItem.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(229, 6);
            // 
            // 資産日記リストに登録ToolStripMenuItem
            // 
            this.資産日記リストに登録ToolStripMenuItem.Name = "資産日記リストに登録ToolStripMenuItem";
            this.資産日記リストに登録ToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.資産日記リストに登録ToolStripMenuItem.Text = "資産・日記リストへ";
            this.資産日記リストに登録ToolStripMenuItem.Click += new System.EventHandler(this.資産日記リストに登録ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(229, 6);
            // 
            // 入庫数入力前払個別管理用ToolStripMenuItem
            // 
            this.入庫数入力前払個別管理用ToolStripMenuItem.Name = "入庫数入力前払個別管理用ToolStripMenuItem";
            this.入庫数入力前払個別管理用ToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.入庫数入力前払個別管理用ToolStripMenuItem.Text = "入庫数入力（前払個数管理）";
            this.入庫数入力前払個別管理用ToolStripMenuItem.Click += new System.EventHandler(this.入庫数入力前払個別管理用ToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(229, 6);
            // 
            // 削除ToolStripMenuItem
            // 
            this.削除ToolStripMenuItem.Name = "削除ToolStripMenuItem";
            this.削除ToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.削除ToolStripMenuItem.Text = "削除";
            this.削除ToolStripMenuItem.Click += new System.EventHandler(this.削除ToolStripMenuItem_Click);
            // 
            // listView2
            // 
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderHD,
            this.columnHeaderHK,
            this.columnHeaderHKinD,
            this.columnHeaderHKinC,
            this.columnHeaderHmem});
            this.listView2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.HideSelection = false;
            this.listView2.Location = new System.Drawing.Point(449, 129);
            this.listView2.Name = "listView2";
            this.listView2.OwnerDraw = true;
            this.listView2.Size = new System.Drawing.Size(561, 305);
            this.listView2.TabIndex = 2;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView1_DrawColumnHeader);
            this.listView2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listView2_KeyPress);
            this.listView2.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView2_DrawSubItem);
            this.listView2.Click += new System.EventHandler(this.listView2_Click);
            // 
            // columnHeaderHD
            // 
            this.columnHeaderHD.Text = "日付";
            this.columnHeaderHD.Width = 144;
            // 
            // columnHeaderHK
            // 
            this.columnHeaderHK.Text = "科目";
            this.columnHeaderHK.Width = 125;
            // 
            // columnHeaderHKinD
            // 
            this.columnHeaderHKinD.Text = "金額";
            this.columnHeaderHKinD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderHKinD.Width = 88;
            // 
            // columnHeaderHKinC
            // 
            this.columnHeaderHKinC.Text = "金額";
            this.columnHeaderHKinC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderHKinC.Width = 84;
            // 
            // columnHeaderHmem
            // 
            this.columnHeaderHmem.Text = "メモ";
            this.columnHeaderHmem.Width = 108;
            // 
            // textBoxKey
            // 
            this.textBoxKey.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxKey.ImeMode = System.Windows.Forms.ImeMode.On;
            this.textBoxKey.Location = new System.Drawing.Point(369, 456);
            this.textBoxKey.Name = "textBoxKey";
            this.textBoxKey.Size = new System.Drawing.Size(308, 20);
            this.textBoxKey.TabIndex = 1;
            this.textBoxKey.TabStop = false;
            this.textBoxKey.TextChanged += new System.EventHandler(this.buttonSch_Click);
            this.textBoxKey.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxKey_PreviewKeyDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonOr);
            this.groupBox1.Controls.Add(this.radioButtonAnd);
            this.groupBox1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox1.ForeColor = System.Drawing.Color.Teal;
            this.groupBox1.Location = new System.Drawing.Point(635, 500);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(134, 50);
            this.groupBox1.TabIndex = 12;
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
            this.label2.Location = new System.Drawing.Point(460, 524);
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
            this.dateTimePicker2.Location = new System.Drawing.Point(486, 521);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(143, 20);
            this.dateTimePicker2.TabIndex = 13;
            this.dateTimePicker2.TabStop = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "yyyy/MM/dd(ddd)";
            this.dateTimePicker1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(369, 493);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(143, 20);
            this.dateTimePicker1.TabIndex = 14;
            this.dateTimePicker1.TabStop = false;
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelDate.Location = new System.Drawing.Point(123, 27);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(45, 15);
            this.labelDate.TabIndex = 28;
            this.labelDate.Text = "日付：";
            // 
            // labelA
            // 
            this.labelA.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelA.Location = new System.Drawing.Point(126, 56);
            this.labelA.Name = "labelA";
            this.labelA.Size = new System.Drawing.Size(264, 20);
            this.labelA.TabIndex = 29;
            this.labelA.Text = "相手先：";
            // 
            // labelK
            // 
            this.labelK.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelK.Location = new System.Drawing.Point(123, 84);
            this.labelK.Name = "labelK";
            this.labelK.Size = new System.Drawing.Size(267, 20);
            this.labelK.TabIndex = 30;
            this.labelK.Text = "資産負債科目：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Teal;
            this.label1.Location = new System.Drawing.Point(461, 113);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 31;
            this.label1.Text = "履歴";
            // 
            // textBoxDb
            // 
            this.textBoxDb.Enabled = false;
            this.textBoxDb.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxDb.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxDb.Location = new System.Drawing.Point(531, 52);
            this.textBoxDb.MaxLength = 50;
            this.textBoxDb.Name = "textBoxDb";
            this.textBoxDb.Size = new System.Drawing.Size(131, 20);
            this.textBoxDb.TabIndex = 5;
            this.textBoxDb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxDb.Leave += new System.EventHandler(this.textBoxDb_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = System.Drawing.Color.Teal;
            this.label3.Location = new System.Drawing.Point(485, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 15);
            this.label3.TabIndex = 33;
            this.label3.Text = "金額：";
            // 
            // textBoxCr
            // 
            this.textBoxCr.Enabled = false;
            this.textBoxCr.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxCr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxCr.Location = new System.Drawing.Point(667, 52);
            this.textBoxCr.MaxLength = 50;
            this.textBoxCr.Name = "textBoxCr";
            this.textBoxCr.Size = new System.Drawing.Size(131, 20);
            this.textBoxCr.TabIndex = 6;
            this.textBoxCr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxCr.Leave += new System.EventHandler(this.textBoxCr_Leave);
            // 
            // textBoxMemo
            // 
            this.textBoxMemo.Enabled = false;
            this.textBoxMemo.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxMemo.ImeMode = System.Windows.Forms.ImeMode.On;
            this.textBoxMemo.Location = new System.Drawing.Point(531, 81);
            this.textBoxMemo.MaxLength = 50;
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxMemo.Size = new System.Drawing.Size(363, 20);
            this.textBoxMemo.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.ForeColor = System.Drawing.Color.Teal;
            this.label4.Location = new System.Drawing.Point(485, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 15);
            this.label4.TabIndex = 36;
            this.label4.Text = "メモ：";
            // 
            // buttonOK
            // 
            this.buttonOK.Enabled = false;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.Location = new System.Drawing.Point(906, 80);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(55, 23);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "確定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNew.Location = new System.Drawing.Point(906, 51);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(55, 23);
            this.buttonNew.TabIndex = 3;
            this.buttonNew.Text = "新規";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.ForeColor = System.Drawing.Color.Teal;
            this.label5.Location = new System.Drawing.Point(485, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 15);
            this.label5.TabIndex = 39;
            this.label5.Text = "科目：";
            // 
            // labelSK
            // 
            this.labelSK.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelSK.Location = new System.Drawing.Point(536, 26);
            this.labelSK.Name = "labelSK";
            this.labelSK.Size = new System.Drawing.Size(263, 20);
            this.labelSK.TabIndex = 40;
            this.labelSK.Text = "科目：";
            // 
            // buttonSK
            // 
            this.buttonSK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSK.Location = new System.Drawing.Point(804, 22);
            this.buttonSK.Name = "buttonSK";
            this.buttonSK.Size = new System.Drawing.Size(68, 23);
            this.buttonSK.TabIndex = 4;
            this.buttonSK.Text = "科目選択";
            this.buttonSK.UseVisualStyleBackColor = true;
            this.buttonSK.Click += new System.EventHandler(this.buttonSK_Click);
            // 
            // labelGokei
            // 
            this.labelGokei.AutoSize = true;
            this.labelGokei.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelGokei.ForeColor = System.Drawing.Color.Blue;
            this.labelGokei.Location = new System.Drawing.Point(22, 456);
            this.labelGokei.Name = "labelGokei";
            this.labelGokei.Size = new System.Drawing.Size(83, 15);
            this.labelGokei.TabIndex = 42;
            this.labelGokei.Text = "合計金額：0";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.ForeColor = System.Drawing.Color.Teal;
            this.label6.Location = new System.Drawing.Point(22, 84);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 15);
            this.label6.TabIndex = 43;
            this.label6.Text = "資産負債科目：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.ForeColor = System.Drawing.Color.Teal;
            this.label7.Location = new System.Drawing.Point(22, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 15);
            this.label7.TabIndex = 44;
            this.label7.Text = "相手先：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.ForeColor = System.Drawing.Color.Teal;
            this.label8.Location = new System.Drawing.Point(22, 27);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 15);
            this.label8.TabIndex = 45;
            this.label8.Text = "日付：";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 558);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1014, 22);
            this.statusStrip1.TabIndex = 46;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // buttonImode
            // 
            this.buttonImode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonImode.Location = new System.Drawing.Point(896, 22);
            this.buttonImode.Name = "buttonImode";
            this.buttonImode.Size = new System.Drawing.Size(80, 23);
            this.buttonImode.TabIndex = 9;
            this.buttonImode.Text = "履歴モード";
            this.buttonImode.UseVisualStyleBackColor = true;
            this.buttonImode.Click += new System.EventHandler(this.buttonImode_Click);
            // 
            // buttonPlu
            // 
            this.buttonPlu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPlu.Location = new System.Drawing.Point(779, 440);
            this.buttonPlu.Name = "buttonPlu";
            this.buttonPlu.Size = new System.Drawing.Size(108, 23);
            this.buttonPlu.TabIndex = 11;
            this.buttonPlu.Text = "通常選択モード";
            this.buttonPlu.UseVisualStyleBackColor = true;
            this.buttonPlu.Click += new System.EventHandler(this.buttonPlu_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.複数選択ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 26);
            // 
            // 複数選択ToolStripMenuItem
            // 
            this.複数選択ToolStripMenuItem.Name = "複数選択ToolStripMenuItem";
            this.複数選択ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.複数選択ToolStripMenuItem.Text = "複数選択確定";
            this.複数選択ToolStripMenuItem.Click += new System.EventHandler(this.複数選択ToolStripMenuItem_Click);
            // 
            // buttonAK
            // 
            this.buttonAK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAK.Location = new System.Drawing.Point(906, 440);
            this.buttonAK.Name = "buttonAK";
            this.buttonAK.Size = new System.Drawing.Size(96, 23);
            this.buttonAK.TabIndex = 12;
            this.buttonAK.Text = "限定モード";
            this.buttonAK.UseVisualStyleBackColor = true;
            this.buttonAK.Click += new System.EventHandler(this.buttonAK_Click);
            // 
            // buttonSch
            // 
            this.buttonSch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSch.Location = new System.Drawing.Point(691, 455);
            this.buttonSch.Name = "buttonSch";
            this.buttonSch.Size = new System.Drawing.Size(53, 23);
            this.buttonSch.TabIndex = 10;
            this.buttonSch.Text = "検索";
            this.buttonSch.UseVisualStyleBackColor = true;
            this.buttonSch.Visible = false;
            this.buttonSch.Click += new System.EventHandler(this.buttonSch_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.ForeColor = System.Drawing.Color.Teal;
            this.label9.Location = new System.Drawing.Point(360, 438);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(75, 15);
            this.label9.TabIndex = 48;
            this.label9.Text = "検索文字：";
            // 
            // InputDt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Cornsilk;
            this.ClientSize = new System.Drawing.Size(1014, 580);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.buttonSch);
            this.Controls.Add(this.buttonAK);
            this.Controls.Add(this.buttonPlu);
            this.Controls.Add(this.buttonImode);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.labelGokei);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonSK);
            this.Controls.Add(this.labelSK);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxMemo);
            this.Controls.Add(this.textBoxCr);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxDb);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxKey);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.labelK);
            this.Controls.Add(this.labelA);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePicker2);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.listView2);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "InputDt";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "詳細情報";
            this.Load += new System.EventHandler(this.InputDt_Load);
            this.Shown += new System.EventHandler(this.InputDt_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InputDt_FormClosing);
            this.contextMenuStrip0.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeaderK;
        private System.Windows.Forms.ColumnHeader columnHeaderKinD;
        private System.Windows.Forms.ColumnHeader columnHeaderKinC;
        private System.Windows.Forms.ColumnHeader columnHeaderMem;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ColumnHeader columnHeaderHD;
        private System.Windows.Forms.ColumnHeader columnHeaderHK;
        private System.Windows.Forms.ColumnHeader columnHeaderHKinD;
        private System.Windows.Forms.ColumnHeader columnHeaderHKinC;
        private System.Windows.Forms.ColumnHeader columnHeaderHmem;
        private System.Windows.Forms.TextBox textBoxKey;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonOr;
        private System.Windows.Forms.RadioButton radioButtonAnd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Label labelA;
        private System.Windows.Forms.Label labelK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxDb;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxCr;
        private System.Windows.Forms.TextBox textBoxMemo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelSK;
        private System.Windows.Forms.Button buttonSK;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip0;
        private System.Windows.Forms.ToolStripMenuItem 編集ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新規作成ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 削除ToolStripMenuItem;
        private System.Windows.Forms.Label labelGokei;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Button buttonImode;
        private System.Windows.Forms.Button buttonPlu;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 複数選択ToolStripMenuItem;
        private System.Windows.Forms.Button buttonAK;
        private System.Windows.Forms.Button buttonSch;
        private System.Windows.Forms.ToolStripMenuItem 資産日記リストに登録ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 入庫数入力前払個別管理用ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Label label9;
    }
}
