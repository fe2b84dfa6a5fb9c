/*
 * Dialog that collects a start-month choice, a count from 1 to 120, an expense account and a memo.
 * After OK the caller reads comboBoxPK, numericUpDown2, selKid and textBoxMemo.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PELVORIO
{
	// 前払金の費用計上：開始月、回数、費用科目、メモ
	public class MaeInfo : Form {
		internal Main frmM;
		internal System.Drawing.Font Ft;
		/// <summary>
		/// A negative value means no account has been chosen yet, and OK will not close the dialog
		/// until one is.
		/// </summary>
		internal long selKid = -10;	// 費用科目（mstK3）

		internal ComboBox comboBoxPK;
		internal NumericUpDown numericUpDown2;
		internal TextBox textBoxMemo;
		private Label labelSK;
		private Button buttonSK;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Button buttonOK;
		private Button buttonCancel;

		public MaeInfo()
		{
			InitializeComponent();
		}

		void MaeInfo_Load(object sender, EventArgs e)
		{
			Icon = frmM.PELVORIOIcon;
			this.BackColor = frmM.bscCol;
			if (Ft != null) {
				textBoxMemo.Font = Ft;
			}
		}

		private void buttonSK_Click(object sender, EventArgs e)
		{
			Ktree frmt = new Ktree();
			frmt.frmM = frmM;
			// The current selKid goes to Ktree as stID; it is replaced only when the tree returns
			// OK.
			frmt.stID = selKid;
			frmt.stLv = 3;
			if (frmt.ShowDialog() == DialogResult.OK)
			{
				DataRow dr = frmt.leaf();
				labelSK.Text = dr["mname"].ToString();
				selKid = Convert.ToInt64(dr["ID"]);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (selKid < 0) {
				MessageBox.Show("科目が選択されていません");
				return;
			}
			this.DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			label1 = new Label();
			comboBoxPK = new ComboBox();
			label2 = new Label();
			numericUpDown2 = new NumericUpDown();
			label3 = new Label();
			labelSK = new Label();
			buttonSK = new Button();
			label4 = new Label();
			textBoxMemo = new TextBox();
			buttonOK = new Button();
			buttonCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(numericUpDown2)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.ForeColor = Color.Teal;
			label1.Location = new Point(12, 15);
			label1.Name = "label1";
			label1.Text = "計上開始：";
			// 
			// comboBoxPK
			// 
			comboBoxPK.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxPK.Items.AddRange(new object[] { "当月", "翌月", "翌々月" });
			comboBoxPK.Location = new Point(100, 12);
			comboBoxPK.Name = "comboBoxPK";
			comboBoxPK.SelectedIndex = 0;
			comboBoxPK.Size = new Size(90, 20);
			comboBoxPK.TabIndex = 0;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.ForeColor = Color.Teal;
			label2.Location = new Point(12, 45);
			label2.Name = "label2";
			label2.Text = "回数：";
			// 
			// numericUpDown2
			// 
			numericUpDown2.Location = new Point(100, 42);
			numericUpDown2.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
			numericUpDown2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			numericUpDown2.Name = "numericUpDown2";
			numericUpDown2.Size = new Size(60, 19);
			numericUpDown2.TabIndex = 1;
			numericUpDown2.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.ForeColor = Color.Teal;
			label3.Location = new Point(12, 75);
			label3.Name = "label3";
			label3.Text = "費用科目：";
			// 
			// labelSK
			// 
			labelSK.AutoSize = true;
			labelSK.Location = new Point(100, 75);
			labelSK.Name = "labelSK";
			// 
			// buttonSK
			// 
			buttonSK.FlatStyle = FlatStyle.Flat;
			buttonSK.Location = new Point(205, 70);
			buttonSK.Name = "buttonSK";
			buttonSK.Size = new Size(75, 22);
			buttonSK.TabIndex = 2;
			buttonSK.Text = "科目選択";
			buttonSK.Click += new EventHandler(buttonSK_Click);
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.ForeColor = Color.Teal;
			label4.Location = new Point(12, 105);
			label4.Name = "label4";
			label4.Text = "メモ：";
			// 
			// textBoxMemo
			// 
			textBoxMemo.Location = new Point(100, 102);
			textBoxMemo.Name = "textBoxMemo";
			textBoxMemo.Size = new Size(180, 19);
			textBoxMemo.TabIndex = 3;
			// 
			// buttonOK
			// 
			buttonOK.FlatStyle = FlatStyle.Flat;
			buttonOK.Location = new Point(118, 138);
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new Size(75, 22);
			buttonOK.TabIndex = 4;
			buttonOK.Text = "OK";
			buttonOK.Click += new EventHandler(buttonOK_Click);
			// 
			// buttonCancel
			// 
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.FlatStyle = FlatStyle.Flat;
			buttonCancel.Location = new Point(205, 138);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(75, 22);
			buttonCancel.TabIndex = 5;
			buttonCancel.Text = "キャンセル";
			// 
			// MaeInfo
			// 
			this.CancelButton = buttonCancel;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(294, 172);
			this.Controls.Add(buttonCancel);
			this.Controls.Add(buttonOK);
			this.Controls.Add(textBoxMemo);
			this.Controls.Add(label4);
			this.Controls.Add(buttonSK);
			this.Controls.Add(labelSK);
			this.Controls.Add(label3);
			this.Controls.Add(numericUpDown2);
			this.Controls.Add(label2);
			this.Controls.Add(comboBoxPK);
			this.Controls.Add(label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MaeInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "前払金費用計上";
			this.Load += new EventHandler(MaeInfo_Load);
			((System.ComponentModel.ISupportInitialize)(numericUpDown2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
