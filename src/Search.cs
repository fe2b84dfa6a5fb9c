/*
 * Modal search dialog: after it closes with OK, the caller reads textBox1, the name-or-memo radio
 * choice and schFlg.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PELVORIO
{
	// 資産・日記リストの名称検索（名称またはメモ）
	public class Search : Form {
		internal Main frmM;
		internal bool schFlg;		// true:検索 false:検索解除

		internal TextBox textBox1;
		internal RadioButton radioButton1;
		internal RadioButton radioButton2;
		private Button buttonSch;
		private Button buttonClr;

		public Search()
		{
			InitializeComponent();
		}

		void Search_Load(object sender, EventArgs e)
		{
			Icon = frmM.PELVORIOIcon;
			this.BackColor = frmM.bscCol;
		}

		private void buttonSch_Click(object sender, EventArgs e)
		{
			// Both buttons share this handler, so schFlg tells search from clear; either way the
			// dialog closes with OK.
			schFlg = sender == buttonSch;
			this.DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			textBox1 = new TextBox();
			radioButton1 = new RadioButton();
			radioButton2 = new RadioButton();
			buttonSch = new Button();
			buttonClr = new Button();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			textBox1.Location = new Point(12, 12);
			textBox1.Name = "textBox1";
			textBox1.Size = new Size(240, 19);
			textBox1.TabIndex = 0;
			// 
			// radioButton1
			// 
			radioButton1.AutoSize = true;
			radioButton1.Checked = true;
			radioButton1.Location = new Point(14, 40);
			radioButton1.Name = "radioButton1";
			radioButton1.TabIndex = 1;
			radioButton1.TabStop = true;
			radioButton1.Text = "名称";
			// 
			// radioButton2
			// 
			radioButton2.AutoSize = true;
			radioButton2.Location = new Point(80, 40);
			radioButton2.Name = "radioButton2";
			radioButton2.TabIndex = 2;
			radioButton2.Text = "メモ";
			// 
			// buttonSch
			// 
			buttonSch.FlatStyle = FlatStyle.Flat;
			buttonSch.Location = new Point(96, 68);
			buttonSch.Name = "buttonSch";
			buttonSch.Size = new Size(75, 22);
			buttonSch.TabIndex = 3;
			buttonSch.Text = "検索";
			buttonSch.Click += new EventHandler(buttonSch_Click);
			// 
			// buttonClr
			// 
			buttonClr.FlatStyle = FlatStyle.Flat;
			buttonClr.Location = new Point(177, 68);
			buttonClr.Name = "buttonClr";
			buttonClr.Size = new Size(75, 22);
			buttonClr.TabIndex = 4;
			buttonClr.Text = "検索解除";
			buttonClr.Click += new EventHandler(buttonSch_Click);
			// 
			// Search
			// 
			this.AcceptButton = buttonSch;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(264, 102);
			this.Controls.Add(buttonClr);
			this.Controls.Add(buttonSch);
			this.Controls.Add(radioButton2);
			this.Controls.Add(radioButton1);
			this.Controls.Add(textBox1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Search";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "名称検索";
			this.Load += new EventHandler(Search_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
