/*
 * Named-color picker: the caller sets frmM, selcol and selrgb and shows the dialog. After OK it
 * reads selcol and selrgb back; each selection change updates both and repaints the panel1
 * preview.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PELVORIO
{
	// 一覧の色を名前付きの色から選ぶ
	public class DspCol : Form {
		internal Main frmM;
		internal string selcol;		// 選択中の色の名前
		internal Color selrgb;		// 選択中の色

		private ListBox listBox1;
		private Panel panel1;
		private Button buttonOK;
		private Button buttonCancel;

		public DspCol()
		{
			InitializeComponent();
		}

		void DspCol_Load(object sender, EventArgs e)
		{
			Icon = frmM.PELVORIOIcon;
			this.BackColor = frmM.bscCol;
			// In the KnownColor enum the named web colors sit between Transparent and ButtonFace,
			// so this loop leaves out Transparent and the system colors.
			for (KnownColor k = KnownColor.Transparent + 1; k < KnownColor.ButtonFace; k++) {
				listBox1.Items.Add(k.ToString());
			}
			listBox1.SelectedIndex = listBox1.Items.IndexOf(selcol);
			panel1.BackColor = selrgb;
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listBox1.SelectedIndex >= 0) {
				selcol = listBox1.SelectedItem.ToString();
				selrgb = Color.FromName(selcol);
				panel1.BackColor = selrgb;
			}
		}

		private void InitializeComponent()
		{
			listBox1 = new ListBox();
			panel1 = new Panel();
			buttonOK = new Button();
			buttonCancel = new Button();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			listBox1.Location = new Point(12, 12);
			listBox1.Name = "listBox1";
			listBox1.Size = new Size(160, 220);
			listBox1.TabIndex = 0;
			listBox1.SelectedIndexChanged += new EventHandler(listBox1_SelectedIndexChanged);
			// 
			// panel1
			// 
			panel1.BorderStyle = BorderStyle.FixedSingle;
			panel1.Location = new Point(184, 12);
			panel1.Name = "panel1";
			panel1.Size = new Size(80, 80);
			// 
			// buttonOK
			// 
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.FlatStyle = FlatStyle.Flat;
			buttonOK.Location = new Point(189, 180);
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new Size(75, 22);
			buttonOK.TabIndex = 1;
			buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.FlatStyle = FlatStyle.Flat;
			buttonCancel.Location = new Point(189, 210);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(75, 22);
			buttonCancel.TabIndex = 2;
			buttonCancel.Text = "キャンセル";
			// 
			// DspCol
			// 
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(276, 244);
			this.Controls.Add(buttonCancel);
			this.Controls.Add(buttonOK);
			this.Controls.Add(panel1);
			this.Controls.Add(listBox1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DspCol";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "リストカラー";
			this.Load += new EventHandler(DspCol_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
