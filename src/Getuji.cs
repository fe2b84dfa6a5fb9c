/*
 * Builds a twelve-month table with one row per account. dspList chooses a master table by level,
 * puts every tblTr row with pID>=0 into the month window ending at MaxW, and keeps each account
 * whose months are not all zero. It then splits those rows into dVprof and dVloss to fill syu and
 * hiyo, and lists them through dView. A graph form opened by showGraph reads these fields through
 * the form reference it is given. Subclasses change the result through kFilter, lossFilter, amount
 * and showGraph.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PELVORIO
{
	// 月次推移：選んだ月までの12か月、収益・費用科目ごとの月額
	public class Getuji : Form {
		internal Main frmM;
		internal Font Ft;

		internal long[] syu = new long[12];		// 月ごとの収益（0 が最も古い月）
		internal long[] hiyo = new long[12];	// 月ごとの費用（負）
		internal DataTable dTblHst2;			// ID, asFlg, kamoku, total, 12か月（列 4～15、古い順）
		internal DataView dVprof;
		internal DataView dVloss;
		internal List<long> selkamoku = new List<long>();	// 選択行の ID
		internal DateTime MaxW;					// 最も新しい月

		protected string kFilter = "asFlg<=1";	// 集計する科目
		protected string lossFilter = "asFlg=1";	// dVloss に入る行
		private DataView dView;

		private Label label1;
		private Label label2;
		private Label label5;
		private NumericUpDown numericUpDown1;
		private ComboBox comboBoxMth;
		private ComboBox comboBoxLevel;
		private Button button1;
		private Button buttonG;
		private Button buttonL;
		protected Button buttonB;
		private ListView listView1;

		public Getuji()
		{
			InitializeComponent();
		}

		void Getuji_Load(object sender, EventArgs e)
		{
			Icon = frmM.PELVORIOIcon;
			this.BackColor = frmM.bscCol;
			listView1.Font = Ft;
			// Column order matters: ID, asFlg, kamoku and total take indexes 0 to 3, so the month
			// columns added below land at 4 to 15, which dspList reads and writes by position.
			dTblHst2 = new DataTable("Hst2");
			dTblHst2.Columns.Add("ID", typeof(long));
			dTblHst2.Columns.Add("asFlg", typeof(int));
			dTblHst2.Columns.Add("kamoku", typeof(string));
			dTblHst2.Columns.Add("total", typeof(long));
			listView1.Columns.Add("科目名", 120);
			for (int i = 0; i < 12; i++) {
				dTblHst2.Columns.Add("m" + i.ToString(), typeof(long));
				listView1.Columns.Add("", frmM.cKinwdth - 10, HorizontalAlignment.Right);
			}
			dTblHst2.PrimaryKey = new DataColumn[] { dTblHst2.Columns["ID"] };
			// Setting these controls raises no handler, so the list is built only by the explicit
			// dspList call below.
			numericUpDown1.Value = frmM.dateTimePicker1.Value.Year;
			comboBoxMth.SelectedIndex = frmM.dateTimePicker1.Value.Month - 1;
			comboBoxLevel.SelectedIndex = 0;
			dspList();
		}

		// 一行の金額：科目側から見た増減
		protected virtual long amount(DataRow r, bool kSide, bool sSide)
		{
			long db = Convert.ToInt64(r["kinDb"]), cr = Convert.ToInt64(r["kinCr"]);
			// When the account is on both sides the two terms cancel and the row adds 0; with
			// kinDb 500 and kinCr 200, the kSide account gets 300 and the sSide account -300.
			return (kSide ? db - cr : 0) + (sSide ? cr - db : 0);
		}

		internal void dspList()
		{
			int nichi = Convert.ToInt32(frmM.tblPswd.Rows[0]["nichi"]);
			MaxW = new DateTime((int)numericUpDown1.Value, comboBoxMth.SelectedIndex + 1, nichi);
			// With getuFlg 1 the whole window moves back one month, so choosing month M ends the
			// table at M-1.
			if (Convert.ToInt32(frmM.tblPswd.Rows[0]["getuFlg"]) == 1) {
				MaxW = MaxW.AddMonths(-1);
			}
			// st[i] is the start of column i, oldest first, and last is the exclusive end; with
			// MaxW on the 1st of month M, the window runs from the 1st of M-11 up to, but not
			// including, the 1st of M+1.
			DateTime[] st = new DateTime[12];
			for (int i = 0; i < 12; i++) {
				st[i] = MaxW.AddMonths(i - 11);
				listView1.Columns[i + 1].Text = String.Format("{0:yy/MM}", st[i]);
			}
			DateTime last = MaxW.AddMonths(1);

			int lv = comboBoxLevel.SelectedIndex;
			// The level picks both the master table and the pair of tblTr columns compared with
			// its ID: 0 uses mstK with kppID/sppID, 1 uses mstK2 with kpID/spID, and anything else
			// uses mstK3 with kID/sID.
			DataTable mst = lv == 0 ? frmM.mstK : lv == 1 ? frmM.mstK2 : frmM.mstK3;
			string kf = new string[] { "kppID", "kpID", "kID" }[lv];
			string sf = new string[] { "sppID", "spID", "sID" }[lv];
			DataRow[] trs = frmM.tblTr.Select("pID>=0");

			dTblHst2.Clear();
			selkamoku.Clear();
			foreach (DataRow a in mst.Select(kFilter, "asFlg ASC,ID ASC")) {
				long id = Convert.ToInt64(a["ID"]);
				long[] v = new long[12];
				foreach (DataRow r in trs) {
					DateTime d = Convert.ToDateTime(r["pdate"]);
					bool kSide = Convert.ToInt64(r[kf]) == id, sSide = Convert.ToInt64(r[sf]) == id;
					if (d < st[0] || d >= last || !(kSide || sSide)) {
						continue;
					}
					// Scans down from the newest month to the first start not later than d; the
					// window check above guarantees the scan stops by st[0].
					int m = 11;
					while (d < st[m]) {
						m--;
					}
					v[m] += amount(r, kSide, sSide);
				}
				long total = 0;
				DataRow dr = dTblHst2.NewRow();
				dr["ID"] = id;
				dr["asFlg"] = a["asFlg"];
				dr["kamoku"] = a["mname"];
				for (int i = 0; i < 12; i++) {
					dr[4 + i] = v[i];
					// total adds absolute values, so a row whose months cancel, such as 100 and
					// -100, is still kept; only an all-zero row is dropped.
					total += Math.Abs(v[i]);
				}
				dr["total"] = total;
				if (total != 0) {
					dTblHst2.Rows.Add(dr);
				}
			}

			// A row matching lossFilter counts toward hiyo; the rest count toward syu.
			dVloss = new DataView(dTblHst2, lossFilter, "ID ASC", DataViewRowState.CurrentRows);
			dVprof = new DataView(dTblHst2, "NOT (" + lossFilter + ")", "asFlg ASC,ID ASC", DataViewRowState.CurrentRows);
			for (int i = 0; i < 12; i++) {
				syu[i] = hiyo[i] = 0;
				foreach (DataRowView r in dVprof) {
					syu[i] += Convert.ToInt64(r[4 + i]);
				}
				foreach (DataRowView r in dVloss) {
					hiyo[i] += Convert.ToInt64(r[4 + i]);
				}
			}

			listView1.Items.Clear();
			// Kept in a field because list view index i is row i of this view; the selection
			// handler uses it to map selected items back to IDs.
			dView = new DataView(dTblHst2, "", "asFlg ASC,ID ASC", DataViewRowState.CurrentRows);
			foreach (DataRowView r in dView) {
				string[] row = new string[13];
				row[0] = r["kamoku"].ToString();
				for (int i = 0; i < 12; i++) {
					long k = Convert.ToInt64(r[4 + i]);
					// A negative amount shows as △ followed by its absolute value, so -1500
					// becomes △1,500.
					row[i + 1] = k >= 0 ? String.Format("{0:#,##0}", k) : String.Format("△{0:#,##0}", -k);
				}
				listView1.Items.Add(new ListViewItem(row));
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			dspList();
		}

		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			selkamoku.Clear();
			foreach (int i in listView1.SelectedIndices) {
				selkamoku.Add(Convert.ToInt64(dView[i]["ID"]));
			}
		}

		private void buttonG_Click(object sender, EventArgs e)
		{
			// The buttons' Tag values are 0, 1 and 2; only 0 proceeds with no row selected.
			int sType = Convert.ToInt32(((Button)sender).Tag);
			if (sType > 0 && selkamoku.Count == 0) {	// 折れ線・積み上げは選択した行
				MessageBox.Show("科目を選択してください");
				return;
			}
			showGraph(sType);
		}

		protected virtual void showGraph(int sType)
		{
			GraphK2 frm = new GraphK2();
			frm.frmMain = frmM;
			frm.frmGT = this;
			frm.Ft = Ft;
			frm.MaxW = MaxW;
			frm.sType = sType;
			frm.ShowDialog();
		}

		private void listView1_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.Graphics.FillRectangle(Brushes.Honeydew, e.Bounds);
			e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, e.Bounds.Height - 1, e.Bounds.X + e.Bounds.Width, e.Bounds.Height - 1);
			using (Font f = new Font(listView1.Font.Name, 9, FontStyle.Bold)) {
				e.Graphics.DrawString(e.Header.Text, f, Brushes.Teal, e.Bounds.X + 4, e.Bounds.Y + 4);
			}
		}

		private void listView1_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			StringFormat sf = new StringFormat();
			if (e.Header.TextAlign == HorizontalAlignment.Right) {
				sf.Alignment = StringAlignment.Far;
			}
			Rectangle r = new Rectangle(e.Bounds.X + 4, e.Bounds.Y + 1, e.Bounds.Width - 8, listView1.Font.Height);
			if (e.Item.Selected) {
				e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
				e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.White, r, sf);
				return;
			}
			if (e.Item.Index % 2 == 0) {
				e.Graphics.FillRectangle(Brushes.LightCyan, e.Bounds);
			}
			e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.Black, r, sf);
		}

		private void InitializeComponent()
		{
			numericUpDown1 = new NumericUpDown();
			label1 = new Label();
			comboBoxMth = new ComboBox();
			label2 = new Label();
			label5 = new Label();
			comboBoxLevel = new ComboBox();
			button1 = new Button();
			buttonG = new Button();
			buttonL = new Button();
			buttonB = new Button();
			listView1 = new ListView();
			((System.ComponentModel.ISupportInitialize)(numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// numericUpDown1
			// 
			numericUpDown1.Location = new Point(12, 12);
			numericUpDown1.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
			numericUpDown1.Minimum = new decimal(new int[] { 1950, 0, 0, 0 });
			numericUpDown1.Name = "numericUpDown1";
			numericUpDown1.Size = new Size(60, 19);
			numericUpDown1.TabIndex = 0;
			numericUpDown1.Value = new decimal(new int[] { 2000, 0, 0, 0 });
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(76, 16);
			label1.Name = "label1";
			label1.Text = "年";
			// 
			// comboBoxMth
			// 
			comboBoxMth.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxMth.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
			comboBoxMth.Location = new Point(100, 12);
			comboBoxMth.Name = "comboBoxMth";
			comboBoxMth.Size = new Size(45, 20);
			comboBoxMth.TabIndex = 1;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(150, 16);
			label2.Name = "label2";
			label2.Text = "月までの12か月";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new Point(250, 16);
			label5.Name = "label5";
			label5.Text = "科目レベル";
			// 
			// comboBoxLevel
			// 
			comboBoxLevel.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxLevel.Items.AddRange(new object[] { "0", "1", "2" });
			comboBoxLevel.Location = new Point(315, 12);
			comboBoxLevel.Name = "comboBoxLevel";
			comboBoxLevel.Size = new Size(45, 20);
			comboBoxLevel.TabIndex = 2;
			// 
			// button1
			// 
			button1.FlatStyle = FlatStyle.Flat;
			button1.Location = new Point(370, 10);
			button1.Name = "button1";
			button1.Size = new Size(60, 23);
			button1.TabIndex = 3;
			button1.Text = "再集計";
			button1.Click += new EventHandler(button1_Click);
			// 
			// buttonG
			// 
			buttonG.FlatStyle = FlatStyle.Flat;
			buttonG.Location = new Point(500, 10);
			buttonG.Name = "buttonG";
			buttonG.Size = new Size(60, 23);
			buttonG.TabIndex = 4;
			buttonG.Tag = 0;
			buttonG.Text = "グラフ";
			buttonG.Click += new EventHandler(buttonG_Click);
			// 
			// buttonL
			// 
			buttonL.FlatStyle = FlatStyle.Flat;
			buttonL.Location = new Point(565, 10);
			buttonL.Name = "buttonL";
			buttonL.Size = new Size(60, 23);
			buttonL.TabIndex = 5;
			buttonL.Tag = 1;
			buttonL.Text = "折れ線";
			buttonL.Click += new EventHandler(buttonG_Click);
			// 
			// buttonB
			// 
			buttonB.FlatStyle = FlatStyle.Flat;
			buttonB.Location = new Point(630, 10);
			buttonB.Name = "buttonB";
			buttonB.Size = new Size(60, 23);
			buttonB.TabIndex = 6;
			buttonB.Tag = 2;
			buttonB.Text = "積み上げ";
			buttonB.Click += new EventHandler(buttonG_Click);
			// 
			// listView1
			// 
			listView1.FullRowSelect = true;
			listView1.GridLines = true;
			listView1.HideSelection = false;
			listView1.Location = new Point(12, 42);
			listView1.Name = "listView1";
			listView1.OwnerDraw = true;
			listView1.Size = new Size(1000, 400);
			listView1.TabIndex = 7;
			listView1.UseCompatibleStateImageBehavior = false;
			listView1.View = View.Details;
			listView1.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(listView1_DrawColumnHeader);
			listView1.DrawSubItem += new DrawListViewSubItemEventHandler(listView1_DrawSubItem);
			listView1.SelectedIndexChanged += new EventHandler(listView1_SelectedIndexChanged);
			// 
			// Getuji
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1024, 454);
			this.Controls.Add(listView1);
			this.Controls.Add(buttonB);
			this.Controls.Add(buttonL);
			this.Controls.Add(buttonG);
			this.Controls.Add(button1);
			this.Controls.Add(comboBoxLevel);
			this.Controls.Add(label5);
			this.Controls.Add(label2);
			this.Controls.Add(comboBoxMth);
			this.Controls.Add(label1);
			this.Controls.Add(numericUpDown1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Getuji";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "月次推移";
			this.Load += new EventHandler(Getuji_Load);
			((System.ComponentModel.ISupportInitialize)(numericUpDown1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
