/*
 * Dialog for quantity tracking of a prepaid item: an item name, a count and the account used when
 * the cost is expensed. The caller presets the controls and selKid, shows the dialog and reads
 * them back after OK. The account is picked through a level-3 Ktree dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PELVORIO
{
	// 前払費用の個数管理：品名、個数、費用化時科目
	public class ppmInput : Form {
		internal Main frmM;
		internal System.Drawing.Font Ft;
		/// <summary>
		/// Stays -10 until an account is picked; it is also handed to Ktree as the starting node.
		/// </summary>
		internal long selKid = -10;	// 費用化時科目（mstK3）

		internal Label labelPPM;
		internal Label labelDate;
		internal Label labelHKamoku;
		internal TextBox textBox1;
		internal CheckBox checkBox1;
		internal Button buttonSK;
		internal NumericUpDown numericUpDown2;
		private Label label1;
		private Label label2;
		private Button buttonOK;
		private Button buttonCancel;

		public ppmInput()
		{
			InitializeComponent();
		}

		void ppmInput_Load(object sender, EventArgs e)
		{
			Icon = frmM.PELVORIOIcon;
			this.BackColor = frmM.bscCol;
			if (Ft != null) {
				textBox1.Font = Ft;
			}
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			// While the form is hidden, the caller's own Checked assignment must not overwrite the
			// Enabled states it has already set.
			if (!Visible) return;	// 呼び出し側の設定はそのまま
			buttonSK.Enabled = textBox1.Enabled = numericUpDown2.Enabled = checkBox1.Checked;
		}

		private void buttonSK_Click(object sender, EventArgs e)
		{
			Ktree frmt = new Ktree();
			frmt.frmM = frmM;
			frmt.stID = selKid;
			frmt.stLv = 3;
			if (frmt.ShowDialog() == DialogResult.OK)
			{
				DataRow dr = frmt.leaf();
				labelHKamoku.Text = dr["mname"].ToString();
				selKid = Convert.ToInt64(dr["ID"]);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// OK carries no DialogResult of its own, so the form closes only after the user
			// answers Yes.
			if (MessageBox.Show("設定します。よろしいですか？", "確認", MessageBoxButtons.YesNo,
				MessageBoxIcon.Question) == DialogResult.Yes) {
				this.DialogResult = DialogResult.OK;
			}
		}

		private void InitializeComponent()
		{
			labelDate = new Label();
			checkBox1 = new CheckBox();
			label1 = new Label();
			textBox1 = new TextBox();
			labelPPM = new Label();
			numericUpDown2 = new NumericUpDown();
			label2 = new Label();
			labelHKamoku = new Label();
			buttonSK = new Button();
			buttonOK = new Button();
			buttonCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(numericUpDown2)).BeginInit();
			this.SuspendLayout();
			// 
			// labelDate
			// 
			labelDate.AutoSize = true;
			labelDate.ForeColor = Color.Teal;
			labelDate.Location = new Point(12, 12);
			labelDate.Name = "labelDate";
			// 
			// checkBox1
			// 
			checkBox1.AutoSize = true;
			checkBox1.Location = new Point(14, 36);
			checkBox1.Name = "checkBox1";
			checkBox1.TabIndex = 0;
			checkBox1.Text = "個数で管理する";
			checkBox1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.ForeColor = Color.Teal;
			label1.Location = new Point(12, 66);
			label1.Name = "label1";
			label1.Text = "品名：";
			// 
			// textBox1
			// 
			textBox1.Location = new Point(100, 63);
			textBox1.Name = "textBox1";
			textBox1.Size = new Size(180, 19);
			textBox1.TabIndex = 1;
			// 
			// labelPPM
			// 
			labelPPM.AutoSize = true;
			labelPPM.ForeColor = Color.Teal;
			labelPPM.Location = new Point(12, 96);
			labelPPM.Name = "labelPPM";
			labelPPM.Text = "個数：";
			// 
			// numericUpDown2
			// 
			numericUpDown2.Location = new Point(100, 93);
			numericUpDown2.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
			numericUpDown2.Name = "numericUpDown2";
			numericUpDown2.Size = new Size(100, 19);
			numericUpDown2.TabIndex = 2;
			numericUpDown2.TextAlign = HorizontalAlignment.Right;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.ForeColor = Color.Teal;
			label2.Location = new Point(12, 126);
			label2.Name = "label2";
			label2.Text = "費用化時科目：";
			// 
			// labelHKamoku
			// 
			labelHKamoku.AutoSize = true;
			labelHKamoku.Location = new Point(100, 126);
			labelHKamoku.Name = "labelHKamoku";
			// 
			// buttonSK
			// 
			buttonSK.FlatStyle = FlatStyle.Flat;
			buttonSK.Location = new Point(205, 121);
			buttonSK.Name = "buttonSK";
			buttonSK.Size = new Size(75, 22);
			buttonSK.TabIndex = 3;
			buttonSK.Text = "科目選択";
			buttonSK.Click += new EventHandler(buttonSK_Click);
			// 
			// buttonOK
			// 
			buttonOK.FlatStyle = FlatStyle.Flat;
			buttonOK.Location = new Point(118, 158);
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
			buttonCancel.Location = new Point(205, 158);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(75, 22);
			buttonCancel.TabIndex = 5;
			buttonCancel.Text = "キャンセル";
			// 
			// ppmInput
			// 
			this.CancelButton = buttonCancel;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(294, 192);
			this.Controls.Add(buttonCancel);
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonSK);
			this.Controls.Add(labelHKamoku);
			this.Controls.Add(label2);
			this.Controls.Add(numericUpDown2);
			this.Controls.Add(labelPPM);
			this.Controls.Add(textBox1);
			this.Controls.Add(label1);
			this.Controls.Add(checkBox1);
			this.Controls.Add(labelDate);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ppmInput";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "前払個数管理";
			this.Load += new EventHandler(ppmInput_Load);
			((System.ComponentModel.ISupportInitialize)(numericUpDown2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
