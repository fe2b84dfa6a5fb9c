namespace PELVORIO
{
    partial class AMototyo
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ColumnHeader columnHeaderD;
        private System.Windows.Forms.ColumnHeader columnHeaderKm;
        private System.Windows.Forms.ColumnHeader columnHeaderKinD;
        private System.Windows.Forms.ColumnHeader columnHeaderKinC;
        private System.Windows.Forms.ColumnHeader columnHeaderMem;
        private System.Windows.Forms.TextBox textBoxKey;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonOr;
        private System.Windows.Forms.RadioButton radioButtonAnd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip0;
        private System.Windows.Forms.ToolStripMenuItem 編集ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新規作成ToolStripMenuItem;
        private System.Windows.Forms.Button buttonSch;
        private System.Windows.Forms.ColumnHeader columnHeaderA;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem 引継新規作成ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem まるごとコピーToolStripMenuItem;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.ComboBox comboBoxA;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Label labelSubT;
        private System.Windows.Forms.Label labelGokei;
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem リストカラーToolStripMenuItem;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.ColumnHeader columnHeaderS;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xML出力ToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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

            this.contextMenuStrip0 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.編集ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新規作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.引継新規作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.まるごとコピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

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
            this.label5 = new System.Windows.Forms.Label();
            this.buttonSch = new System.Windows.Forms.Button();

            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xML出力ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.リストカラーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();

            this.labelInfo = new System.Windows.Forms.Label();
            this.comboBoxA = new System.Windows.Forms.ComboBox();
            this.labelSubT = new System.Windows.Forms.Label();

            this.labelGokei = new System.Windows.Forms.Label();

            this.colorDialog1 = new System.Windows.Forms.ColorDialog();

            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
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
            this.まるごとコピーToolStripMenuItem});
            this.contextMenuStrip0.Name = "contextMenuStrip0";
            this.contextMenuStrip0.Size = new System.Drawing.Size(161, 92);
            // 
            // 編集ToolStripMenuItem
            // 
            this.編集ToolStripMenuItem.Name = "編集ToolStripMenuItem";
            this.編集ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.編集ToolStripMenuItem.Text = "編集";
            this.編集ToolStripMenuItem.Click += new System.EventHandler(this.編集ToolStripMenuItem_Click);
            // 
            // 新規作成ToolStripMenuItem
            // 
            this.新規作成ToolStripMenuItem.Name = "新規作成ToolStripMenuItem";
            this.新規作成ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.新規作成ToolStripMenuItem.Text = "新規作成";
            this.新規作成ToolStripMenuItem.Click += new System.EventHandler(this.新規作成ToolStripMenuItem_Click);
            // 
            // 引継新規作成ToolStripMenuItem
            // 
            this.引継新規作成ToolStripMenuItem.Name = "引継新規作成ToolStripMenuItem";
            this.引継新規作成ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.引継新規作成ToolStripMenuItem.Text = "基本情報コピー";
            this.引継新規作成ToolStripMenuItem.Click += new System.EventHandler(this.引継新規作成ToolStripMenuItem_Click);
            // 
            // まるごとコピーToolStripMenuItem
            // 
            this.まるごとコピーToolStripMenuItem.Name = "まるごとコピーToolStripMenuItem";
            this.まるごとコピーToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.まるごとコピーToolStripMenuItem.Text = "まるごとコピー";
            this.まるごとコピーToolStripMenuItem.Click += new System.EventHandler(this.まるごとコピーToolStripMenuItem_Click);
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
            this.listView2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView2_MouseDown);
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
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.ForeColor = System.Drawing.Color.Teal;
            this.label5.Location = new System.Drawing.Point(22, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 39;
            this.label5.Text = "相手先：";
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
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.設定ToolStripMenuItem});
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
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelInfo.ForeColor = System.Drawing.Color.SaddleBrown;
            this.labelInfo.Location = new System.Drawing.Point(483, 77);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(83, 15);
            this.labelInfo.TabIndex = 52;
            this.labelInfo.Text = "合計金額：0";
            // 
            // comboBoxA
            // 
            this.comboBoxA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxA.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxA.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBoxA.FormattingEnabled = true;
            this.comboBoxA.ImeMode = System.Windows.Forms.ImeMode.On;
            this.comboBoxA.IntegralHeight = false;
            this.comboBoxA.Location = new System.Drawing.Point(81, 49);
            this.comboBoxA.MaxDropDownItems = 15;
            this.comboBoxA.MaxLength = 50;
            this.comboBoxA.Name = "comboBoxA";
            this.comboBoxA.Size = new System.Drawing.Size(261, 21);
            this.comboBoxA.TabIndex = 53;
            this.comboBoxA.SelectedIndexChanged += new System.EventHandler(this.comboBoxA_SelectedIndexChanged);
            // 
            // labelSubT
            // 
            this.labelSubT.AutoSize = true;
            this.labelSubT.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelSubT.ForeColor = System.Drawing.Color.SaddleBrown;
            this.labelSubT.Location = new System.Drawing.Point(41, 436);
            this.labelSubT.Name = "labelSubT";
            this.labelSubT.Size = new System.Drawing.Size(83, 15);
            this.labelSubT.TabIndex = 55;
            this.labelSubT.Text = "合計金額：0";
            // 
            // labelGokei
            // 
            this.labelGokei.AutoSize = true;
            this.labelGokei.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelGokei.ForeColor = System.Drawing.Color.Blue;
            this.labelGokei.Location = new System.Drawing.Point(41, 473);
            this.labelGokei.Name = "labelGokei";
            this.labelGokei.Size = new System.Drawing.Size(83, 15);
            this.labelGokei.TabIndex = 54;
            this.labelGokei.Text = "合計金額：0";

            // 
            // AMototyo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Cornsilk;
            this.ClientSize = new System.Drawing.Size(934, 585);
            this.Controls.Add(this.labelSubT);
            this.Controls.Add(this.labelGokei);
            this.Controls.Add(this.comboBoxA);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);

            this.Controls.Add(this.buttonSch);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxKey);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePicker2);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.listView2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "AMototyo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "相手先別元帳";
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
        #endregion
    }
}
