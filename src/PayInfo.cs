/*
 * Modal dialog that collects payment details for an amount the caller puts in total before showing
 * it. On load it lists accounts from mstK3 with asFlg 2, 3 or 4 and counterparties from mstA; OK
 * copies the chosen IDs into payID and aID, and the caller reads the date and memo from the
 * internal controls.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PELVORIO
{
	// 支払情報ダイアログ：支払日、支払科目、相手先、メモ
	public class PayInfo : Form {
		internal Main frmM;
		internal System.Drawing.Font Ft;
		internal long payID = -10;	// 支払科目（mstK3）
		internal long aID = -10;	// 相手先（負ならなし）
		internal long total;		// 支払金額

		private DataView dVk;
		private DataView dVa;

		internal DateTimePicker dateTimePicker1;
		internal TextBox textBoxMemo;
		private ComboBox comboBoxK;
		private ComboBox comboBoxA;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label labelTotal;
		private Button buttonOK;
		private Button buttonCancel;

		public PayInfo()
		{
			InitializeComponent();
		}

		void PayInfo_Load(object sender, EventArgs e)
		{
			Icon = frmM.PELVORIOIcon;
			this.BackColor = frmM.bscCol;
			if (Ft != null) {
				comboBoxK.Font = comboBoxA.Font = textBoxMemo.Font = Ft;
			}
			labelTotal.Text = String.Format("\\{0:#,##0}", total);

			dVk = new DataView(frmM.mstK3, "asFlg in (2,3,4)", "asFlg ASC,sNum DESC,ID ASC", DataViewRowState.CurrentRows);
			for (int i = 0; i < dVk.Count; i++) {
				comboBoxK.Items.Add(dVk[i]["mname"].ToString());
				// Preselects the account whose ID equals the caller's payID; if none matches,
				// nothing is selected and OK refuses until one is picked.
				if (Convert.ToInt64(dVk[i]["ID"]) == payID) {
					comboBoxK.SelectedIndex = i;
				}
			}
			dVa = new DataView(frmM.mstA, "", "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
			// なし sits at index 0, so counterparty index i maps to dVa row i-1, and choosing なし
			// leaves aID at -10.
			comboBoxA.Items.Add("なし");
			for (int i = 0; i < dVa.Count; i++) {
				comboBoxA.Items.Add(dVa[i]["mname"].ToString());
			}
			comboBoxA.SelectedIndex = 0;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (comboBoxK.SelectedIndex < 0) {
				MessageBox.Show("支払科目が選択されていません");
				return;
			}
			payID = Convert.ToInt64(dVk[comboBoxK.SelectedIndex]["ID"]);
			if (comboBoxA.SelectedIndex <= 0) {
				aID = -10;
			} else {
				aID = Convert.ToInt64(dVa[comboBoxA.SelectedIndex - 1]["ID"]);
			}
			this.DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			label1 = new Label();
			label2 = new Label();
			label3 = new Label();
			label4 = new Label();
			labelTotal = new Label();
			dateTimePicker1 = new DateTimePicker();
			comboBoxK = new ComboBox();
			comboBoxA = new ComboBox();
			textBoxMemo = new TextBox();
			buttonOK = new Button();
			buttonCancel = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.ForeColor = Color.Teal;
			label1.Location = new Point(12, 15);
			label1.Name = "label1";
			label1.Text = "支払日：";
			// 
			// dateTimePicker1
			// 
			dateTimePicker1.CustomFormat = "yyyy/MM/dd(ddd)";
			dateTimePicker1.Format = DateTimePickerFormat.Custom;
			dateTimePicker1.Location = new Point(90, 12);
			dateTimePicker1.Name = "dateTimePicker1";
			dateTimePicker1.Size = new Size(150, 19);
			dateTimePicker1.TabIndex = 0;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.ForeColor = Color.Teal;
			label2.Location = new Point(12, 45);
			label2.Name = "label2";
			label2.Text = "支払科目：";
			// 
			// comboBoxK
			// 
			comboBoxK.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxK.Location = new Point(90, 42);
			comboBoxK.MaxDropDownItems = 15;
			comboBoxK.Name = "comboBoxK";
			comboBoxK.Size = new Size(200, 20);
			comboBoxK.TabIndex = 1;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.ForeColor = Color.Teal;
			label3.Location = new Point(12, 75);
			label3.Name = "label3";
			label3.Text = "相手先：";
			// 
			// comboBoxA
			// 
			comboBoxA.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxA.Location = new Point(90, 72);
			comboBoxA.MaxDropDownItems = 15;
			comboBoxA.Name = "comboBoxA";
			comboBoxA.Size = new Size(200, 20);
			comboBoxA.TabIndex = 2;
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
			textBoxMemo.Location = new Point(90, 102);
			textBoxMemo.Name = "textBoxMemo";
			textBoxMemo.Size = new Size(200, 19);
			textBoxMemo.TabIndex = 3;
			// 
			// labelTotal
			// 
			labelTotal.Location = new Point(90, 132);
			labelTotal.Name = "labelTotal";
			labelTotal.Size = new Size(200, 15);
			labelTotal.TextAlign = ContentAlignment.MiddleRight;
			// 
			// buttonOK
			// 
			buttonOK.FlatStyle = FlatStyle.Flat;
			buttonOK.Location = new Point(128, 160);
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
			buttonCancel.Location = new Point(215, 160);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(75, 22);
			buttonCancel.TabIndex = 5;
			buttonCancel.Text = "キャンセル";
			// 
			// PayInfo
			// 
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(304, 194);
			this.Controls.Add(buttonCancel);
			this.Controls.Add(buttonOK);
			this.Controls.Add(labelTotal);
			this.Controls.Add(textBoxMemo);
			this.Controls.Add(label4);
			this.Controls.Add(comboBoxA);
			this.Controls.Add(label3);
			this.Controls.Add(comboBoxK);
			this.Controls.Add(label2);
			this.Controls.Add(dateTimePicker1);
			this.Controls.Add(label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PayInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "支払情報";
			this.Load += new EventHandler(PayInfo_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
