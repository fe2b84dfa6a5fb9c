namespace PELVORIO
{
    partial class Main
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// メニューバー
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 開くToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 入力ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 科目編集ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 伝票入力ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 元帳ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 科目別元帳ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 相手先別元帳ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 集計ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 資産負債残高ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 損益計算ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem キャッシュフローToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 円グラフToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 比較分析ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 月次推移ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 月次キャッシュフローToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem リストToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 資産日記リストToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 前払個数管理ToolStripMenuItem;

        /// <summary>
        /// 処理期間
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.DateTimePicker dateTimePicker1;
        internal System.Windows.Forms.DateTimePicker dateTimePicker2;

        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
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
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.入力ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.科目編集ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.伝票入力ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.元帳ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.科目別元帳ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.相手先別元帳ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.集計ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.資産負債残高ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.損益計算ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.キャッシュフローToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.円グラフToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.比較分析ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.月次推移ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.月次キャッシュフローToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.リストToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.資産日記リストToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.前払個数管理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.入力ToolStripMenuItem,
            this.元帳ToolStripMenuItem,
            this.集計ToolStripMenuItem,
            this.リストToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(380, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.開くToolStripMenuItem,
            this.保存ToolStripMenuItem,
            this.toolStripSeparator1,
            this.終了ToolStripMenuItem});
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            this.ファイルToolStripMenuItem.Text = "ファイル";
            // 
            // 開くToolStripMenuItem
            // 
            this.開くToolStripMenuItem.Name = "開くToolStripMenuItem";
            this.開くToolStripMenuItem.Text = "開く";
            this.開くToolStripMenuItem.Click += new System.EventHandler(this.開くToolStripMenuItem_Click);
            // 
            // 保存ToolStripMenuItem
            // 
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.保存ToolStripMenuItem.Text = "保存";
            this.保存ToolStripMenuItem.Click += new System.EventHandler(this.保存ToolStripMenuItem_Click);
            // 
            // 終了ToolStripMenuItem
            // 
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.Text = "終了";
            this.終了ToolStripMenuItem.Click += new System.EventHandler(this.終了ToolStripMenuItem_Click);
            // 
            // 入力ToolStripMenuItem
            // 
            this.入力ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.科目編集ToolStripMenuItem,
            this.伝票入力ToolStripMenuItem});
            this.入力ToolStripMenuItem.Name = "入力ToolStripMenuItem";
            this.入力ToolStripMenuItem.Text = "入力";
            // 
            // 科目編集ToolStripMenuItem
            // 
            this.科目編集ToolStripMenuItem.Name = "科目編集ToolStripMenuItem";
            this.科目編集ToolStripMenuItem.Text = "科目編集";
            this.科目編集ToolStripMenuItem.Click += new System.EventHandler(this.科目編集ToolStripMenuItem_Click);
            // 
            // 伝票入力ToolStripMenuItem
            // 
            this.伝票入力ToolStripMenuItem.Name = "伝票入力ToolStripMenuItem";
            this.伝票入力ToolStripMenuItem.Text = "伝票入力";
            this.伝票入力ToolStripMenuItem.Click += new System.EventHandler(this.伝票入力ToolStripMenuItem_Click);
            // 
            // 元帳ToolStripMenuItem
            // 
            this.元帳ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.科目別元帳ToolStripMenuItem,
            this.相手先別元帳ToolStripMenuItem});
            this.元帳ToolStripMenuItem.Name = "元帳ToolStripMenuItem";
            this.元帳ToolStripMenuItem.Text = "元帳";
            // 
            // 科目別元帳ToolStripMenuItem
            // 
            this.科目別元帳ToolStripMenuItem.Name = "科目別元帳ToolStripMenuItem";
            this.科目別元帳ToolStripMenuItem.Text = "科目別元帳";
            this.科目別元帳ToolStripMenuItem.Click += new System.EventHandler(this.科目別元帳ToolStripMenuItem_Click);
            // 
            // 相手先別元帳ToolStripMenuItem
            // 
            this.相手先別元帳ToolStripMenuItem.Name = "相手先別元帳ToolStripMenuItem";
            this.相手先別元帳ToolStripMenuItem.Text = "相手先別元帳";
            this.相手先別元帳ToolStripMenuItem.Click += new System.EventHandler(this.相手先別元帳ToolStripMenuItem_Click);
            // 
            // 集計ToolStripMenuItem
            // 
            this.集計ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.資産負債残高ToolStripMenuItem,
            this.損益計算ToolStripMenuItem,
            this.キャッシュフローToolStripMenuItem,
            this.円グラフToolStripMenuItem,
            this.比較分析ToolStripMenuItem,
            this.月次推移ToolStripMenuItem,
            this.月次キャッシュフローToolStripMenuItem});
            this.集計ToolStripMenuItem.Name = "集計ToolStripMenuItem";
            this.集計ToolStripMenuItem.Text = "集計";
            // 
            // 資産負債残高ToolStripMenuItem
            // 
            this.資産負債残高ToolStripMenuItem.Name = "資産負債残高ToolStripMenuItem";
            this.資産負債残高ToolStripMenuItem.Text = "資産負債残高";
            this.資産負債残高ToolStripMenuItem.Click += new System.EventHandler(this.資産負債残高ToolStripMenuItem_Click);
            // 
            // 損益計算ToolStripMenuItem
            // 
            this.損益計算ToolStripMenuItem.Name = "損益計算ToolStripMenuItem";
            this.損益計算ToolStripMenuItem.Text = "損益計算";
            this.損益計算ToolStripMenuItem.Click += new System.EventHandler(this.損益計算ToolStripMenuItem_Click);
            // 
            // キャッシュフローToolStripMenuItem
            // 
            this.キャッシュフローToolStripMenuItem.Name = "キャッシュフローToolStripMenuItem";
            this.キャッシュフローToolStripMenuItem.Text = "キャッシュフロー";
            this.キャッシュフローToolStripMenuItem.Click += new System.EventHandler(this.キャッシュフローToolStripMenuItem_Click);
            // 
            // 円グラフToolStripMenuItem
            // 
            this.円グラフToolStripMenuItem.Name = "円グラフToolStripMenuItem";
            this.円グラフToolStripMenuItem.Text = "円グラフ";
            this.円グラフToolStripMenuItem.Click += new System.EventHandler(this.円グラフToolStripMenuItem_Click);
            // 
            // 比較分析ToolStripMenuItem
            // 
            this.比較分析ToolStripMenuItem.Name = "比較分析ToolStripMenuItem";
            this.比較分析ToolStripMenuItem.Text = "比較分析";
            this.比較分析ToolStripMenuItem.Click += new System.EventHandler(this.比較分析ToolStripMenuItem_Click);
            // 
            // 月次推移ToolStripMenuItem
            // 
            this.月次推移ToolStripMenuItem.Name = "月次推移ToolStripMenuItem";
            this.月次推移ToolStripMenuItem.Text = "月次推移";
            this.月次推移ToolStripMenuItem.Click += new System.EventHandler(this.月次推移ToolStripMenuItem_Click);
            // 
            // 月次キャッシュフローToolStripMenuItem
            // 
            this.月次キャッシュフローToolStripMenuItem.Name = "月次キャッシュフローToolStripMenuItem";
            this.月次キャッシュフローToolStripMenuItem.Text = "月次キャッシュフロー";
            this.月次キャッシュフローToolStripMenuItem.Click += new System.EventHandler(this.月次キャッシュフローToolStripMenuItem_Click);
            // 
            // リストToolStripMenuItem
            // 
            this.リストToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.資産日記リストToolStripMenuItem,
            this.前払個数管理ToolStripMenuItem});
            this.リストToolStripMenuItem.Name = "リストToolStripMenuItem";
            this.リストToolStripMenuItem.Text = "リスト";
            // 
            // 資産日記リストToolStripMenuItem
            // 
            this.資産日記リストToolStripMenuItem.Name = "資産日記リストToolStripMenuItem";
            this.資産日記リストToolStripMenuItem.Text = "資産・日記リスト";
            this.資産日記リストToolStripMenuItem.Click += new System.EventHandler(this.資産日記リストToolStripMenuItem_Click);
            // 
            // 前払個数管理ToolStripMenuItem
            // 
            this.前払個数管理ToolStripMenuItem.Name = "前払個数管理ToolStripMenuItem";
            this.前払個数管理ToolStripMenuItem.Text = "前払個数管理";
            this.前払個数管理ToolStripMenuItem.Click += new System.EventHandler(this.前払個数管理ToolStripMenuItem_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 40);
            this.label1.Name = "label1";
            this.label1.Text = "処理期間";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(80, 36);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Size = new System.Drawing.Size(120, 19);
            this.dateTimePicker1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(206, 40);
            this.label2.Name = "label2";
            this.label2.Text = "～";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(230, 36);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker2.Size = new System.Drawing.Size(120, 19);
            this.dateTimePicker2.TabIndex = 2;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "データファイル (*.xml)|*.xml";
            this.openFileDialog1.CheckFileExists = false;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Cornsilk;
            this.ClientSize = new System.Drawing.Size(380, 80);
            this.Controls.Add(this.dateTimePicker2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PELVORIO";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
