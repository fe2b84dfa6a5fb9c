/*
 * Edit dialog for a name and a memo: the caller fills textBox1 and textBoxMemo, may set Ft, shows
 * the dialog and reads both boxes after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PELVORIO
{
	// 名称とメモの編集ダイアログ（科目・相手先）
	public class mstAdt : Form {
		internal Main frmM;
		internal System.Drawing.Font Ft;

		internal Label label1;
		internal TextBox textBox1;
		internal TextBox textBoxMemo;
		private Label label2;
		private Button buttonOK;
		private Button buttonCancel;

		public mstAdt()
		{
			InitializeComponent();
		}

		void mstAdt_Load(object sender, EventArgs e)
		{
			Icon = frmM.PELVORIOIcon;
			this.BackColor = frmM.bscCol;
			// Without Ft, both boxes keep the form's own font.
			if (Ft != null) {
				textBox1.Font = textBoxMemo.Font = Ft;
			}
		}

		private void InitializeComponent()
		{
			label1 = new Label();
			label2 = new Label();
			textBox1 = new TextBox();
			textBoxMemo = new TextBox();
			buttonOK = new Button();
			buttonCancel = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(12, 15);
			label1.Name = "label1";
			label1.Text = "名称";
			// 
			// textBox1
			// 
			textBox1.Location = new Point(70, 12);
			textBox1.Name = "textBox1";
			textBox1.Size = new Size(200, 19);
			textBox1.TabIndex = 0;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(12, 45);
			label2.Name = "label2";
			label2.Text = "メモ";
			// 
			// textBoxMemo
			// 
			textBoxMemo.Location = new Point(70, 42);
			textBoxMemo.Name = "textBoxMemo";
			textBoxMemo.Size = new Size(200, 19);
			textBoxMemo.TabIndex = 1;
			// 
			// buttonOK
			// 
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.FlatStyle = FlatStyle.Flat;
			buttonOK.Location = new Point(108, 76);
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new Size(75, 22);
			buttonOK.TabIndex = 2;
			buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.FlatStyle = FlatStyle.Flat;
			buttonCancel.Location = new Point(195, 76);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(75, 22);
			buttonCancel.TabIndex = 3;
			buttonCancel.Text = "キャンセル";
			// 
			// mstAdt
			// 
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(284, 110);
			this.Controls.Add(buttonCancel);
			this.Controls.Add(buttonOK);
			this.Controls.Add(textBoxMemo);
			this.Controls.Add(label2);
			this.Controls.Add(textBox1);
			this.Controls.Add(label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "mstAdt";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "編集";
			this.Load += new EventHandler(mstAdt_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
