/*
 * Add/edit dialog for one tblTrAL row. In mode 2 it fills the controls from the row with ID trID.
 * OK writes the values back; in mode 1 they go into a new row with the next free ID, which is
 * added to the table only after EndEdit. A chosen picture is copied beside the data file, and only
 * its file name is stored.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PELVORIO
{
	// 資産・日記リストの入力（mode 1:新規 2:編集）
	public class InputAL : Form {
		internal Main frmMain;
		internal System.Drawing.Font Ft;
		internal long trID;		// tblTrAL の ID
		private int mode;
		private string picPath = "";	// 新しく選んだ写真

		internal long Kin {
			get {
				long k;
				// Commas are stripped before parsing, and a failed parse leaves 0, so "1,234"
				// reads as 1234 and "abc" as 0.
				long.TryParse(textBoxKin.Text.Replace(",", ""), out k);
				return k;
			}
			set { textBoxKin.Text = String.Format("{0:#,##0}", value); }
		}

		internal RadioButton radioButton1;
		internal RadioButton radioButton2;
		internal TextBox textBoxName;
		internal DateTimePicker dateTimePicker1;
		internal TextBox textBoxKin;
		internal NumericUpDown numericUpDownNen;
		internal CheckBox checkBoxZero;
		internal TextBox textBoxMemo;
		internal Label labelPic;
		private Button buttonPic;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Button buttonOK;
		private Button buttonCancel;
		internal OpenFileDialog openFileDialog1;

		public InputAL(int mode, long id)
		{
			InitializeComponent();
			this.mode = mode;
			this.trID = id;
		}

		void InputAL_Load(object sender, EventArgs e)
		{
			Icon = frmMain.PELVORIOIcon;
			this.BackColor = frmMain.bscCol;
			if (Ft != null) {
				textBoxName.Font = textBoxKin.Font = textBoxMemo.Font = Ft;
			}
			if (mode == 2) {
				DataRow r = frmMain.tblTrAL.Rows.Find(trID);
				textBoxName.Text = r["aname"].ToString();
				Kin = Convert.ToInt64(r["kin"]);
				dateTimePicker1.Value = Convert.ToDateTime(r["kdate"]);
				numericUpDownNen.Value = Convert.ToDecimal(r["nen"]);
				checkBoxZero.Checked = Convert.ToBoolean(r["zeroFlg"]);
				radioButton2.Checked = Convert.ToBoolean(r["inoFlg"]);
				radioButton1.Checked = !radioButton2.Checked;
				textBoxMemo.Text = r["mem"].ToString();
				// Only the stored name is shown and picPath stays empty, so OK keeps the existing
				// picfname unless a new picture is chosen.
				labelPic.Text = r["picfname"].ToString();
			}
		}

		private void buttonPic_Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				picPath = openFileDialog1.FileName;
				labelPic.Text = Path.GetFileName(picPath);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			DataRow r;
			if (mode == 1) {
				// The new ID is the current maximum plus one, or 1 when the table is empty.
				DataView dv = new DataView(frmMain.tblTrAL, "", "ID DESC", DataViewRowState.CurrentRows);
				trID = 1;
				if (dv.Count > 0) {
					trID = Convert.ToInt64(dv[0]["ID"]) + 1;
				}
				r = frmMain.tblTrAL.NewRow();
				r["ID"] = trID;
				r["picfname"] = "";
			} else {
				r = frmMain.tblTrAL.Rows.Find(trID);
			}
			r.BeginEdit();
			r["aname"] = textBoxName.Text;
			r["kin"] = Kin;
			r["kdate"] = dateTimePicker1.Value.Date;
			r["nen"] = Convert.ToInt32(numericUpDownNen.Value);
			r["zeroFlg"] = checkBoxZero.Checked;
			r["inoFlg"] = radioButton2.Checked;
			r["mem"] = textBoxMemo.Text;
			if (picPath != "") {
				//写真は資産・日記リストの写真フォルダにコピーする
				string dir = Path.Combine(Path.GetDirectoryName(frmMain.filepath), Path.GetFileNameWithoutExtension(frmMain.filepath));
				Directory.CreateDirectory(dir);
				// The copy is named by trID plus the picture's extension and overwrites any file
				// with that name.
				string fname = trID.ToString() + Path.GetExtension(picPath);
				File.Copy(picPath, Path.Combine(dir, fname), true);
				r["picfname"] = fname;
			}
			r.EndEdit();
			if (mode == 1) {
				frmMain.tblTrAL.Rows.Add(r);
			}
			// buttonOK has no DialogResult of its own, so the dialog closes only here, after the
			// row is saved.
			this.DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			radioButton1 = new RadioButton();
			radioButton2 = new RadioButton();
			label1 = new Label();
			textBoxName = new TextBox();
			label2 = new Label();
			dateTimePicker1 = new DateTimePicker();
			label3 = new Label();
			textBoxKin = new TextBox();
			label4 = new Label();
			numericUpDownNen = new NumericUpDown();
			checkBoxZero = new CheckBox();
			label5 = new Label();
			textBoxMemo = new TextBox();
			buttonPic = new Button();
			labelPic = new Label();
			buttonOK = new Button();
			buttonCancel = new Button();
			openFileDialog1 = new OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(numericUpDownNen)).BeginInit();
			this.SuspendLayout();
			// 
			// radioButton1
			// 
			radioButton1.AutoSize = true;
			radioButton1.Checked = true;
			radioButton1.Location = new Point(90, 10);
			radioButton1.Name = "radioButton1";
			radioButton1.TabIndex = 0;
			radioButton1.TabStop = true;
			radioButton1.Text = "資産";
			// 
			// radioButton2
			// 
			radioButton2.AutoSize = true;
			radioButton2.Location = new Point(160, 10);
			radioButton2.Name = "radioButton2";
			radioButton2.TabIndex = 1;
			radioButton2.Text = "日記";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.ForeColor = Color.Teal;
			label1.Location = new Point(12, 40);
			label1.Name = "label1";
			label1.Text = "名称：";
			// 
			// textBoxName
			// 
			textBoxName.Location = new Point(90, 37);
			textBoxName.Name = "textBoxName";
			textBoxName.Size = new Size(220, 19);
			textBoxName.TabIndex = 2;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.ForeColor = Color.Teal;
			label2.Location = new Point(12, 68);
			label2.Name = "label2";
			label2.Text = "日付：";
			// 
			// dateTimePicker1
			// 
			dateTimePicker1.CustomFormat = "yyyy/MM/dd(ddd)";
			dateTimePicker1.Format = DateTimePickerFormat.Custom;
			dateTimePicker1.Location = new Point(90, 65);
			dateTimePicker1.Name = "dateTimePicker1";
			dateTimePicker1.Size = new Size(150, 19);
			dateTimePicker1.TabIndex = 3;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.ForeColor = Color.Teal;
			label3.Location = new Point(12, 96);
			label3.Name = "label3";
			label3.Text = "金額：";
			// 
			// textBoxKin
			// 
			textBoxKin.Location = new Point(90, 93);
			textBoxKin.Name = "textBoxKin";
			textBoxKin.Size = new Size(120, 19);
			textBoxKin.TabIndex = 4;
			textBoxKin.Text = "0";
			textBoxKin.TextAlign = HorizontalAlignment.Right;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.ForeColor = Color.Teal;
			label4.Location = new Point(12, 124);
			label4.Name = "label4";
			label4.Text = "耐用年数：";
			// 
			// numericUpDownNen
			// 
			numericUpDownNen.Location = new Point(90, 121);
			numericUpDownNen.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			numericUpDownNen.Name = "numericUpDownNen";
			numericUpDownNen.Size = new Size(60, 19);
			numericUpDownNen.TabIndex = 5;
			// 
			// checkBoxZero
			// 
			checkBoxZero.AutoSize = true;
			checkBoxZero.Location = new Point(170, 122);
			checkBoxZero.Name = "checkBoxZero";
			checkBoxZero.TabIndex = 6;
			checkBoxZero.Text = "現在価額ゼロ";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.ForeColor = Color.Teal;
			label5.Location = new Point(12, 152);
			label5.Name = "label5";
			label5.Text = "メモ：";
			// 
			// textBoxMemo
			// 
			textBoxMemo.Location = new Point(90, 149);
			textBoxMemo.Multiline = true;
			textBoxMemo.Name = "textBoxMemo";
			textBoxMemo.ScrollBars = ScrollBars.Vertical;
			textBoxMemo.Size = new Size(220, 80);
			textBoxMemo.TabIndex = 7;
			// 
			// buttonPic
			// 
			buttonPic.FlatStyle = FlatStyle.Flat;
			buttonPic.Location = new Point(12, 240);
			buttonPic.Name = "buttonPic";
			buttonPic.Size = new Size(70, 22);
			buttonPic.TabIndex = 8;
			buttonPic.Text = "写真";
			buttonPic.Click += new EventHandler(buttonPic_Click);
			// 
			// labelPic
			// 
			labelPic.AutoSize = true;
			labelPic.Location = new Point(90, 245);
			labelPic.Name = "labelPic";
			// 
			// buttonOK
			// 
			buttonOK.FlatStyle = FlatStyle.Flat;
			buttonOK.Location = new Point(148, 276);
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new Size(75, 22);
			buttonOK.TabIndex = 9;
			buttonOK.Text = "OK";
			buttonOK.Click += new EventHandler(buttonOK_Click);
			// 
			// buttonCancel
			// 
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.FlatStyle = FlatStyle.Flat;
			buttonCancel.Location = new Point(235, 276);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(75, 22);
			buttonCancel.TabIndex = 10;
			buttonCancel.Text = "キャンセル";
			// 
			// openFileDialog1
			// 
			openFileDialog1.Filter = "画像 (*.jpg;*.png;*.bmp;*.gif)|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
			// 
			// InputAL
			// 
			this.CancelButton = buttonCancel;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(324, 310);
			this.Controls.Add(buttonCancel);
			this.Controls.Add(buttonOK);
			this.Controls.Add(labelPic);
			this.Controls.Add(buttonPic);
			this.Controls.Add(textBoxMemo);
			this.Controls.Add(label5);
			this.Controls.Add(checkBoxZero);
			this.Controls.Add(numericUpDownNen);
			this.Controls.Add(label4);
			this.Controls.Add(textBoxKin);
			this.Controls.Add(label3);
			this.Controls.Add(dateTimePicker1);
			this.Controls.Add(label2);
			this.Controls.Add(textBoxName);
			this.Controls.Add(label1);
			this.Controls.Add(radioButton2);
			this.Controls.Add(radioButton1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputAL";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "資産・日記";
			this.Load += new EventHandler(InputAL_Load);
			((System.ComponentModel.ISupportInitialize)(numericUpDownNen)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
