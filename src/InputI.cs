/*
 * A dialog that creates (SEL 1) or edits (SEL 2) one header row in frmM.tblPtr. The row holds a
 * date, an optional counterpart from mstA, a required account from mstK3, a memo and a total
 * amount that comes from the InputDt detail dialog. Input_Load fills both combos from DataViews
 * whose row order matches the combo items, so a combo index maps straight back to a view row. It
 * then preselects values from the caller's sitei fields or from the stored row. buttonOK_Click
 * runs InputDt and then writes the header, either raising usage counters for a new record or
 * pushing the header changes into the matching tblTr rows on an edit. buttonUpdate_Click pushes
 * the same header changes without touching the amount.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PELVORIO {
    /// <summary>
    /// InputI の概要の説明です。
    /// </summary>
    public class InputI : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The owner form that supplies the shared tables and the icon and colour; Input_Load
        /// dereferences it, so it must be assigned before the form is shown.
        /// </summary>
        internal PELVORIO.Main frmM;
        /// <summary>
        /// Rows of mstA in combo order: view row i is comboBoxA item i+1, because item 0 is the
        /// fixed "なし" entry.
        /// </summary>
        private System.Data.DataView dVa;
        /// <summary>
        /// Rows of mstK3 in comboBoxK order, one item per row with no offset, so a combo index is
        /// used directly as a view index.
        /// </summary>
        private System.Data.DataView dVk;
        /// <summary>
        /// -10 means no value was supplied; only values of zero or more are applied, and only when
        /// creating a new record.
        /// </summary>
        internal long siteiAid = -10; // 画集計表からの情報(呼出側が設定)
        internal long siteiSid = -10; // 同上
        internal string siteiMemo = ""; // 同上
        /// <summary>
        /// The ID of the tblPtr row being edited. In new mode it becomes the next free ID when OK
        /// is pressed, and it is set to -10 when the detail total comes back zero or less.
        /// </summary>
        internal long ptrID;
        /// <summary>
        /// Applied to the memo, the total and both combos in Input_Load, replacing the designer
        /// font.
        /// </summary>
        internal Font Ft;
        private DataRow dRow;
        /// <summary>
        /// 1 creates a new record and 2 edits the tblPtr row ptrID; any other value skips both
        /// setup branches in Input_Load.
        /// </summary>
        private int sel;
        private Label label2;
        private TextBox textBoxMemo;
        private Label label4;
        private Button buttonOK;
        private Label label1;
        private ComboBox comboBoxA;
        private DateTimePicker dateTimePicker1;
        private ComboBox comboBoxK;
        private Label label3;
        private TextBox textBoxTotal;
        private Label label5;
        private Button buttonUpdate;
        #region ----- Constructor -----
        /**************************** コンストラクタ ********************************/
        public InputI(int SEL, long KID) {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // Only stored here; the controls are filled in Input_Load, after the caller has had
            // the chance to set frmM, Ft and the sitei fields.
            this.sel = SEL;
            this.ptrID = KID;
        }
        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. Input_Load later replaces the icon, the back colour and
        /// several fonts with values from frmM and Ft, so those settings here are overridden at run
        /// time.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputI));
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxMemo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxA = new System.Windows.Forms.ComboBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.comboBoxK = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxTotal = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Teal;
            this.label2.Location = new System.Drawing.Point(37, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "日付：";
            // 
            // textBoxMemo
            // 
            this.textBoxMemo.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxMemo.ImeMode = System.Windows.Forms.ImeMode.On;
            this.textBoxMemo.Location = new System.Drawing.Point(100, 146);
            this.textBoxMemo.Multiline = true;
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxMemo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMemo.Size = new System.Drawing.Size(261, 136);
            this.textBoxMemo.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.ForeColor = System.Drawing.Color.Teal;
            this.label4.Location = new System.Drawing.Point(37, 150);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "メモ：";
            // 
            // buttonOK
            // 
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.Location = new System.Drawing.Point(274, 335);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(87, 25);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "詳細へ";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Teal;
            this.label1.Location = new System.Drawing.Point(37, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "相手先：";
            // 
            // comboBoxA
            // 
            this.comboBoxA.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxA.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBoxA.FormattingEnabled = true;
            this.comboBoxA.ImeMode = System.Windows.Forms.ImeMode.On;
            this.comboBoxA.IntegralHeight = false;
            this.comboBoxA.Location = new System.Drawing.Point(100, 52);
            this.comboBoxA.MaxDropDownItems = 15;
            this.comboBoxA.MaxLength = 50;
            this.comboBoxA.Name = "comboBoxA";
            this.comboBoxA.Size = new System.Drawing.Size(261, 21);
            this.comboBoxA.TabIndex = 1;
            this.comboBoxA.Leave += new System.EventHandler(this.comboBoxA_Leave);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "yyyy/MM/dd(ddd)";
            this.dateTimePicker1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(100, 13);
            this.dateTimePicker1.MinDate = new System.DateTime(1950, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(166, 20);
            this.dateTimePicker1.TabIndex = 0;
            // 
            // comboBoxK
            // 
            this.comboBoxK.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxK.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBoxK.FormattingEnabled = true;
            this.comboBoxK.ImeMode = System.Windows.Forms.ImeMode.On;
            this.comboBoxK.IntegralHeight = false;
            this.comboBoxK.Location = new System.Drawing.Point(101, 104);
            this.comboBoxK.MaxDropDownItems = 15;
            this.comboBoxK.Name = "comboBoxK";
            this.comboBoxK.Size = new System.Drawing.Size(261, 21);
            this.comboBoxK.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = System.Drawing.Color.Teal;
            this.label3.Location = new System.Drawing.Point(38, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "資産負債科目：";
            // 
            // textBoxTotal
            // 
            this.textBoxTotal.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxTotal.Location = new System.Drawing.Point(230, 298);
            this.textBoxTotal.Name = "textBoxTotal";
            this.textBoxTotal.Size = new System.Drawing.Size(131, 20);
            this.textBoxTotal.TabIndex = 33;
            this.textBoxTotal.TabStop = false;
            this.textBoxTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.ForeColor = System.Drawing.Color.Teal;
            this.label5.Location = new System.Drawing.Point(37, 298);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 13);
            this.label5.TabIndex = 34;
            this.label5.Text = "合計金額：";
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUpdate.Location = new System.Drawing.Point(127, 335);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(100, 25);
            this.buttonUpdate.TabIndex = 5;
            this.buttonUpdate.Text = "基本情報更新";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // InputI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Cornsilk;
            this.ClientSize = new System.Drawing.Size(401, 399);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxTotal);
            this.Controls.Add(this.comboBoxK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.comboBoxA);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxMemo);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "基本情報";
            this.Load += new System.EventHandler(this.Input_Load);
            this.Shown += new System.EventHandler(this.Input_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InputI_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Input_Load(object sender, System.EventArgs e) {
            this.Icon = frmM.PELVORIOIcon;
            this.BackColor = frmM.bscCol;
            this.textBoxMemo.Font = this.textBoxTotal.Font = this.Ft;
            this.comboBoxA.Font = this.comboBoxK.Font = this.Ft;
            // The total is for display only; this form fills it from the stored row or from
            // InputDt's total and never reads it back.
            textBoxTotal.Text = "0";
            textBoxTotal.ReadOnly = true;
            textBoxTotal.BackColor = Color.White;

            // Both combos must be built before any SelectedIndex is set below, because the
            // preselection looks rows up in dVa and dVk.
            makeCombo(); // 相手先
            makeCombo2(); // 勘定科目

            if (sel == 1) {
                // 新規作成
                comboBoxA.SelectedIndex = 0;
                // Index 0 requires dVk to hold at least one account row; with an empty view this
                // assignment throws.
                comboBoxK.SelectedIndex = 0;
                // Updating needs an existing tblPtr row, which a new record only gets after the
                // detail dialog returns OK.
                buttonUpdate.Enabled = false;

                if (siteiSid >= 0) {
                    // 画集計表からの情報を反映する
                    Object[] key;
                    DataRow drow;
                    key = new object[3];
                    drow = frmM.mstK3.Rows.Find(siteiSid);
                    key[0] = drow["asFlg"];
                    key[1] = drow["sNum"];
                    key[2] = drow["ID"];
                    // The key follows the view's sort columns (asFlg, sNum, ID), so Find returns
                    // the view index, which is also the combo index. A miss returns -1 and leaves
                    // nothing selected.
                    comboBoxK.SelectedIndex = dVk.Find(key);
                }
                if (siteiAid >= 0) {
                    // 画集計表からの情報を反映する
                    Object[] key;
                    DataRow drow;
                    drow = frmM.mstA.Rows.Find(siteiAid);
                    key = new object[2];
                    key[0] = drow["sNum"];
                    key[1] = drow["ID"];
                    // The +1 skips the "なし" item; a miss gives -1 + 1 = 0, which falls back to
                    // "なし".
                    comboBoxA.SelectedIndex = dVa.Find(key) + 1;
                }
                if (!String.IsNullOrEmpty(siteiMemo)) {
                    this.textBoxMemo.Text = siteiMemo;
                }
            }

            if (sel == 2) {
                // 詳細部
                dRow = frmM.tblPtr.Rows.Find(ptrID);
                this.dateTimePicker1.Value = Convert.ToDateTime(dRow["pdate"]);
                this.textBoxMemo.Text = dRow["mem"].ToString();
                this.textBoxTotal.Text = String.Format("{0:#,##0}", Convert.ToInt64(dRow["kin"]));

                // 相手先
                Int64 key = Convert.ToInt64(dRow["aID"]);
                DataRow drow;
                object[] key2 = new object[2];
                // A stored aID below zero means no counterpart (buttonOK_Click writes -10), so
                // "なし" is chosen.
                if (key < 0) {
                    comboBoxA.SelectedIndex = 0;
                } else {
                    drow = frmM.mstA.Rows.Find(key);
                    key2[0] = drow["sNum"];
                    key2[1] = drow["ID"];
                    comboBoxA.SelectedIndex = dVa.Find(key2) + 1;
                }

                // 勘定科目
                object[] key3 = new object[3];
                key = Convert.ToInt64(dRow["sID"]);
                drow = frmM.mstK3.Rows.Find(key);
                key3[0] = drow["asFlg"];
                key3[1] = drow["sNum"];
                key3[2] = drow["ID"];
                comboBoxK.SelectedIndex = dVk.Find(key3);
                textBoxMemo.Focus();
                textBoxMemo.SelectionStart = textBoxMemo.TextLength;
                Point cpoint = new Point(buttonOK.Left, buttonOK.Top);
                cpoint = new Point(cpoint.X + buttonOK.Width / 2, cpoint.Y + buttonOK.Height / 2);
                // Centres the mouse on buttonOK. With the designer layout, (274, 335) plus half of
                // 87x25 gives client point (317, 347), which is then converted to screen
                // coordinates.
                Cursor.Position = this.PointToScreen(cpoint);
            }
        }
        private void buttonOK_Click(object sender, System.EventArgs e) {
            Int64 aID;
            // Index 0 is "なし" and -1 means nothing is chosen; both store an aID of -10.
            if (comboBoxA.SelectedIndex <= 0) {
                aID = -10;
            } else {
                aID = Convert.ToInt64(dVa[comboBoxA.SelectedIndex - 1]["ID"]);
            }
            Int64 sID;
            if (comboBoxK.SelectedIndex >= 0) { // sID必須
                sID = Convert.ToInt64(dVk[comboBoxK.SelectedIndex]["ID"]);
            } else {
                MessageBox.Show("資産負債科目が選択されていません");
                return;
            }
            if (sel == 1) {
                // The next ID is the current maximum plus one, read from a view sorted in
                // descending order. With IDs 3 and 7 the new ID is 8, and an empty table gives 1.
                DataView dv = new DataView(frmM.tblPtr, "", "ID DESC", DataViewRowState.CurrentRows);
                Int64 ID;
                if (dv.Count == 0) {
                    ID = 1;
                } else {
                    ID = Convert.ToInt64(dv[0]["ID"]) + 1;
                }
                ptrID = ID;
                // InputDt receives the new ID before the tblPtr row exists; the header row is only
                // added after InputDt returns OK.
                InputDt iD = new InputDt(dateTimePicker1.Value.Date, aID, sID, ID);
                iD.frmM = frmM;
                iD.Ft = Ft;
                if (iD.ShowDialog() == DialogResult.OK) {
                    // A total of zero or less adds no header row: ptrID becomes -10 and the form
                    // closes at once.
                    if (iD.totalkin <= 0) {
                        ptrID = -10;
                        this.Close();
                        return;
                    }
                    DataRow drow = frmM.tblPtr.NewRow();
                    drow["ID"] = ptrID;
                    drow["pdate"] = dateTimePicker1.Value.Date;
                    drow["aID"] = aID;
                    drow["sID"] = sID;
                    drow["kin"] = iD.totalkin;
                    drow["mem"] = textBoxMemo.Text;
                    frmM.tblPtr.Rows.Add(drow);
                    textBoxTotal.Text = String.Format("{0:#,##0}", iD.totalkin);
                    DataRow dRow;
                    // Each new record raises sNum on the account, on its mstK2 parent (found
                    // through pID) and on that parent's mstK row. Because the combos sort by sNum
                    // DESC, the most used entries move to the top.
                    dRow = frmM.mstK3.Rows.Find(sID);
                    dRow.BeginEdit();
                    dRow["sNum"] = Convert.ToInt64(dRow["sNum"]) + 1;
                    dRow.EndEdit();
                    Int64 nextID = Convert.ToInt64(dRow["pID"]);
                    dRow = frmM.mstK2.Rows.Find(nextID);
                    dRow.BeginEdit();
                    dRow["sNum"] = Convert.ToInt64(dRow["sNum"]) + 1;
                    dRow.EndEdit();

                    nextID = Convert.ToInt64(dRow["pID"]);
                    dRow = frmM.mstK.Rows.Find(nextID);
                    dRow.BeginEdit();
                    dRow["sNum"] = Convert.ToInt64(dRow["sNum"]) + 1;
                    dRow.EndEdit();

                    // When there is no counterpart (aID -10), there is no mstA row to count.
                    if (aID >= 0) {
                        dRow = frmM.mstA.Rows.Find(aID);
                        dRow.BeginEdit();
                        dRow["sNum"] = Convert.ToInt64(dRow["sNum"]) + 1;
                        dRow.EndEdit();
                    }
                    this.buttonUpdate.Enabled = true;
                }
            } else {
                InputDt iD = new InputDt(dateTimePicker1.Value.Date, aID, sID, ptrID);
                iD.frmM = frmM;
                iD.Ft = Ft;
                if (iD.ShowDialog() == DialogResult.OK) {
                    dRow = frmM.tblPtr.Rows.Find(ptrID);
                    dRow.BeginEdit();
                    dRow["pdate"] = dateTimePicker1.Value.Date;
                    dRow["aID"] = aID;
                    dRow["sID"] = sID;
                    dRow["kin"] = iD.totalkin;
                    dRow["mem"] = textBoxMemo.Text;
                    dRow.EndEdit();
                    // This view is selected only by pID and ordered only by ID. The loop edits
                    // neither column, so rows keep their positions while they are changed.
                    DataView dv = new DataView(frmM.tblTr, "pID=" + ptrID.ToString(), "ID ASC", DataViewRowState.CurrentRows);
                    DataRow drow = frmM.mstK3.Rows.Find(sID);
                    Int64 spID = Convert.ToInt64(drow["pID"]);
                    drow = frmM.mstK2.Rows.Find(spID);
                    Int64 sppID = Convert.ToInt64(drow["pID"]);
                    // spppID is taken from the mstK2 row's asFlg, not from a further pID lookup.
                    Int64 spppID = Convert.ToInt64(drow["asFlg"]);
                    for (Int32 i = 0; i < dv.Count; i++) {
                        DataRowView row = dv[i];
                        row.BeginEdit();
                        row["pdate"] = dateTimePicker1.Value.Date;
                        row["sID"] = sID;
                        row["aID"] = aID;
                        row["spID"] = spID;
                        row["sppID"] = sppID;
                        row["spppID"] = spppID;
                        row.EndEdit();
                    }
                    textBoxTotal.Text = String.Format("{0:#,##0}", iD.totalkin);
                }
            }
            // Also reached when InputDt is cancelled; FormClosing sets OK again in any case.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Builds tblCre payment rows for the current tblPtr row after a Yes/No prompt. For a
        /// credit-card account the first payment date comes from the card's cutoff and payment
        /// settings; otherwise it comes from the PayInfo dialog.
        /// </summary>
        private void makePayment() {
            DateTime dpay = DateTime.Today;
            Int32 tk = 0;
            Int32 ss = 0;
            Int64 payID = -10;
            Int32 kpay = 0;
            string mem = "";
            if (MessageBox.Show("支払情報も作成しますか？", "確認",
          MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                return;
            }
            PayInfo payI = new PayInfo();
            payI.frmM = frmM;
            int indexK = comboBoxK.SelectedIndex;
            DataRow drowK2 = frmM.mstK2.Rows.Find(dVk[indexK]["pID"]);
            // The account counts as a credit card when its mstK2 parent points to frmM.CReID; only
            // then are the dates derived from the dcut, dpay and yoku columns.
            if (Convert.ToInt64(drowK2["pID"]) == frmM.CReID) {
                // クレジットカードであるならば。
                tk = 1;
                DataRowView row = dVk[indexK];
                Int32 day = Convert.ToInt32(row["dcut"]);
                kpay = Convert.ToInt32(row["dpay"]);
                Int32 yoku = Convert.ToInt32(row["yoku"]);
                payID = Convert.ToInt64(row["payID"]); // 集計表の標準支払口座
                DateTime dd = dateTimePicker1.Value;
                DateTime date = dd.Date;
                // DateTime rejects a day past the end of the month, so the catch falls back to the
                // month's last day: a cutoff of 31 in a 30-day month becomes the 30th.
                try {
                    dpay = new DateTime(date.Year, date.Month, day);
                } catch {
                    dpay = new DateTime(date.Year, date.Month, 1);
                    dpay = dpay.AddMonths(1);
                    dpay = dpay.AddDays(-1);
                }
                // For example, with a cutoff of 15, yoku 1 and payment day 10, a purchase on the
                // 12th is paid on the 10th of the next month, and a purchase on the 20th is paid
                // one month later than that.
                if (date.CompareTo(dpay) <= 0) {
                    // 締日前であるならば。
                    dpay = dpay.AddMonths(yoku);
                    try {
                        dpay = new DateTime(dpay.Year, dpay.Month, kpay);
                    } catch {
                        dpay = new DateTime(dpay.Year, dpay.Month, 1);
                        dpay = dpay.AddMonths(1);
                        dpay = dpay.AddDays(-1);
                    }
                } else {
                    // 締日後であるならば。
                    dpay = dpay.AddMonths(yoku + 1);
                    try {
                        dpay = new DateTime(dpay.Year, dpay.Month, kpay);
                    } catch {
                        dpay = new DateTime(dpay.Year, dpay.Month, 1);
                        dpay = dpay.AddMonths(1);
                        dpay = dpay.AddDays(-1);
                    }
                }
                payI.payID = payID;
            }
            // For other accounts the first payment date, and the day used for later months, come
            // from the PayInfo dialog.
            if (payI.ShowDialog() == DialogResult.OK) {
                if (tk != 1) {
                    DateTime dd = payI.dateTimePicker1.Value;
                    dpay = dd.Date;
                }
                payID = payI.payID;
                mem = payI.textBoxMemo.Text;
                if (tk != 1) kpay = payI.dateTimePicker1.Value.Day;
                dRow = frmM.tblPtr.Rows.Find(ptrID);
                Int64 sumK = Convert.ToInt64(dRow["kin"]);
                Int64 sumK2 = sumK;
                // Every installment but the last gets the truncated share, and the last gets the
                // remainder: 1000 over 3 gives 333, 333 and 334.
                Int64 sumK3 = sumK / ss; // １回の金額
                for (Int32 cl = 0; cl < ss; cl++) {
                    Int64 ID = (Int64)1;
                    // The view is rebuilt on each pass, so rows added in earlier passes count
                    // toward the next ID.
                    DataView dv = new DataView(frmM.tblCre, "", "ID DESC", DataViewRowState.CurrentRows);
                    if (dv.Count > 0) {
                        ID = Convert.ToInt64(dv[0]["ID"]) + 1;
                    }
                    DataRow drowP = frmM.tblCre.NewRow();
                    drowP["ID"] = ID;
                    drowP["motoPtrID"] = ptrID;
                    drowP["mem"] = mem;
                    if (cl < ss - 1) {
                        drowP["kin"] = sumK3;
                    } else {
                        drowP["kin"] = sumK2;
                    }
                    drowP["creID"] = Convert.ToInt64(dVk[indexK]["ID"]);
                    drowP["payID"] = payID;
                    drowP["dpay"] = dpay;
                    drowP["payStr"] = String.Format("{0:yyyyMM}", dpay);
                    drowP["compFlg"] = 0;
                    // The next installment falls one month later on day kpay, clamped to the
                    // month's end in the same way as above.
                    dpay = dpay.AddMonths(1);
                    try {
                        dpay = new DateTime(dpay.Year, dpay.Month, kpay);
                    } catch {
                        dpay = new DateTime(dpay.Year, dpay.Month, 1);
                        dpay = dpay.AddMonths(1);
                        dpay = dpay.AddDays(-1);
                    }
                    frmM.tblCre.Rows.Add(drowP);
                    sumK2 -= sumK3;
                }
            }
        }

        #region ----- 画面表示 
        /******************************* 画面表示 ***********************************/
        private void Input_Shown(object sender, System.EventArgs e) {
            // 詳細部の場合
            if (sel == 2) {
                // Focus called from Load runs before the form is visible, where it may not take
                // effect, so the caret placement is repeated here.
                textBoxMemo.Focus();
                textBoxMemo.SelectionStart = textBoxMemo.TextLength;
            }
        }
        #endregion

        #region ----- 相手先リスト作成 -----
        private void makeCombo() {
            this.comboBoxA.Items.Clear();
            // sNum DESC puts the most used counterparts first, with ties broken by ID.
            dVa = new DataView(frmM.mstA, "", "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
            comboBoxA.Items.Add("なし");
            for (Int32 i = 0; i < dVa.Count; i++) {
                comboBoxA.Items.Add(dVa[i]["mname"].ToString());
            }
        }
        #endregion
        #region ----- 勘定科目リスト作成 -----
        private void makeCombo2() {
            this.comboBoxK.Items.Clear();
            // Only mstK3 rows with asFlg 2, 3 or 4 are offered, grouped by asFlg and then ordered
            // by use.
            dVk = new DataView(frmM.mstK3, "asFlg in (2,3,4)", "asFlg ASC,sNum DESC,ID ASC", DataViewRowState.CurrentRows);
            for (Int32 i = 0; i < dVk.Count; i++) {
                comboBoxK.Items.Add(dVk[i]["mname"].ToString());
            }
        }
        #endregion

        /// <summary>
        /// Requires the tblPtr row ptrID to exist, which is why the button starts disabled in new
        /// mode. It leaves kin and the sNum counters unchanged.
        /// </summary>
        private void buttonUpdate_Click(object sender, EventArgs e) {
            // 基本情報の更新のみ行う。
            Int64 aID;
            if (comboBoxA.SelectedIndex <= 0) {
                aID = -10;
            } else {
                aID = Convert.ToInt64(dVa[comboBoxA.SelectedIndex - 1]["ID"]);
            }
            Int64 sID = Convert.ToInt64(dVk[comboBoxK.SelectedIndex]["ID"]);
            dRow = frmM.tblPtr.Rows.Find(ptrID);
            dRow.BeginEdit();
            dRow["pdate"] = dateTimePicker1.Value.Date;
            dRow["aID"] = aID;
            dRow["sID"] = sID;
            dRow["mem"] = textBoxMemo.Text;
            dRow.EndEdit();

            // The same propagation as the edit branch of buttonOK_Click, so tblTr rows keep the
            // header's date, counterpart and account hierarchy.
            DataView dv = new DataView(frmM.tblTr, "pID=" + ptrID.ToString(), "ID ASC", DataViewRowState.CurrentRows);
            DataRow drow = frmM.mstK3.Rows.Find(sID);
            Int64 spID = Convert.ToInt64(drow["pID"]);
            drow = frmM.mstK2.Rows.Find(spID);
            Int64 sppID = Convert.ToInt64(drow["pID"]);
            Int64 spppID = Convert.ToInt64(drow["asFlg"]);
            for (Int32 i = 0; i < dv.Count; i++) {
                DataRowView row = dv[i];
                row.BeginEdit();
                row["pdate"] = dateTimePicker1.Value.Date;
                row["sID"] = sID;
                row["aID"] = aID;
                row["spID"] = spID;
                row["sppID"] = sppID;
                row["spppID"] = spppID;
                row.EndEdit();
            }
            MessageBox.Show("更新しました");
        }
        private void InputI_FormClosing(object sender, FormClosingEventArgs e) {

            // Every close, including the title-bar button, ends with DialogResult OK, so the
            // result alone does not show whether anything was saved.
            DialogResult = DialogResult.OK;


        }

        private void comboBoxA_Leave(object sender, EventArgs e) {
            string cmb = comboBoxA.Text;
            // Blank text and "なし" both mean no counterpart and need no new row.
            if (String.IsNullOrEmpty(cmb) || cmb.CompareTo("なし") == 0) {
                return;
            }
            for (Int32 i = 0; i < dVa.Count; i++) {
                // string.CompareTo is a culture-aware comparison; a match means the typed text is
                // already an existing counterpart name.
                if (cmb.CompareTo(dVa[i]["mname"].ToString()) == 0) {
                    return;
                }
            }
            // 新規作成する。
            if (MessageBox.Show("新規相手先「" + cmb + "」を作成します。", "確認",
          MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                comboBoxA.SelectedIndex = 0;
                return;
            }
            DataRow row;
            row = frmM.mstA.NewRow();
            DataView dv = new DataView(frmM.mstA, "", "ID DESC", DataViewRowState.CurrentRows);
            // The new counterpart ID is the highest existing ID plus one, or 1 when mstA is empty.
            Int64 ID = 1;
            if (dv.Count > 0) {
                ID = Convert.ToInt64(dv[0]["ID"]) + 1;
            }
            row["ID"] = ID;
            row["mname"] = cmb;
            row["sNum"] = 0;
            frmM.mstA.Rows.Add(row);
            makeCombo();
            // The new row has sNum 0 and the largest ID. Under sNum DESC, ID ASC it sorts after
            // every row with a non-negative sNum, which is why the last item is selected.
            comboBoxA.SelectedIndex = comboBoxA.Items.Count - 1;
        }
    }
}
