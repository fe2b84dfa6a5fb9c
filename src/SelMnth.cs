/*
 * Dialog for choosing a year and month; the caller reads both spinners after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PELVORIO
{
	// 年月の選択（クレジット支払抽出）
	public class SelMnth : Form {
		internal Main frmM;

		internal NumericUpDown numericUpDownY;
		internal NumericUpDown numericUpDownM;
		private Label label1;
		private Label label2;
		private Button buttonOK;
		private Button buttonCancel;

		public SelMnth()
		{
			InitializeComponent();
			// Set after InitializeComponent so that today replaces the designer's defaults of 2000
			// and 1; a year outside 1950–2100 would make this assignment throw.
			numericUpDownY.Value = DateTime.Today.Year;
			numericUpDownM.Value = DateTime.Today.Month;
		}

		void SelMnth_Load(object sender, EventArgs e)
		{
			Icon = frmM.PELVORIOIcon;
			this.BackColor = frmM.bscCol;
		}

		private void InitializeComponent()
		{
			numericUpDownY = new NumericUpDown();
			label1 = new Label();
			numericUpDownM = new NumericUpDown();
			label2 = new Label();
			buttonOK = new Button();
			buttonCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(numericUpDownY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(numericUpDownM)).BeginInit();
			this.SuspendLayout();
			// 
			// numericUpDownY
			// 
			numericUpDownY.Location = new Point(20, 15);
			numericUpDownY.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
			numericUpDownY.Minimum = new decimal(new int[] { 1950, 0, 0, 0 });
			numericUpDownY.Name = "numericUpDownY";
			numericUpDownY.Size = new Size(60, 19);
			numericUpDownY.TabIndex = 0;
			numericUpDownY.Value = new decimal(new int[] { 2000, 0, 0, 0 });
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(84, 18);
			label1.Name = "label1";
			label1.Text = "年";
			// 
			// numericUpDownM
			// 
			numericUpDownM.Location = new Point(110, 15);
			numericUpDownM.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
			numericUpDownM.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			numericUpDownM.Name = "numericUpDownM";
			numericUpDownM.Size = new Size(45, 19);
			numericUpDownM.TabIndex = 1;
			numericUpDownM.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(159, 18);
			label2.Name = "label2";
			label2.Text = "月支払分";
			// 
			// buttonOK
			// 
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.FlatStyle = FlatStyle.Flat;
			buttonOK.Location = new Point(50, 50);
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new Size(75, 22);
			buttonOK.TabIndex = 2;
			buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.FlatStyle = FlatStyle.Flat;
			buttonCancel.Location = new Point(137, 50);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(75, 22);
			buttonCancel.TabIndex = 3;
			buttonCancel.Text = "キャンセル";
			// 
			// SelMnth
			// 
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(230, 84);
			this.Controls.Add(buttonCancel);
			this.Controls.Add(buttonOK);
			this.Controls.Add(label2);
			this.Controls.Add(numericUpDownM);
			this.Controls.Add(label1);
			this.Controls.Add(numericUpDownY);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelMnth";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "支払月の選択";
			this.Load += new EventHandler(SelMnth_Load);
			((System.ComponentModel.ISupportInitialize)(numericUpDownY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(numericUpDownM)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
