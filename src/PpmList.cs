/*
 * Shows a running ledger of quantities and amounts for one item, identified by selKid, drawn from
 * the main form's transaction table. The caller sets frmM, Ft and selKid and then shows the form.
 * On Load, a DataView selects the rows whose kID or sID equals selKid, in ID order. dsplist turns
 * those rows into list rows with a running quantity, a running balance and an average unit price,
 * which the two Draw handlers paint. Double-clicking opens a dialog that edits the item's opening
 * quantity and memo, writes them back to the shared tables and rebuilds the list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PELVORIO {
    /// <summary>
    /// 入出庫明細
    /// Public Class PpmList 品目
    /// </summary> 
    public class PpmList : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        internal System.Windows.Forms.Label labelPP;
        internal Font Ft;
        /// <summary>
        /// Main form that owns tblTr, mstK3, the icon and the background colour; it, Ft and selKid
        /// must be set before the form loads, since mstA_Load reads them.
        /// </summary>
        internal Main frmM;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        /// <summary>
        /// Key of the item whose movements are listed; it is matched against both kID and sID of
        /// each transaction.
        /// </summary>
        internal Int64 selKid;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        /// <summary>
        /// Rows of frmM.tblTr that involve selKid, sorted by ID so the running totals in dsplist
        /// accumulate in row order.
        /// </summary>
        private DataView dView;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.labelPP = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader4,
            this.columnHeader6,
            this.columnHeader2,
            this.columnHeader1,
            this.columnHeader3});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listView1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 60);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.OwnerDraw = true;
            this.listView1.Size = new System.Drawing.Size(631, 298);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView1_DrawColumnHeader);
            this.listView1.DoubleClick += new System.EventHandler(this.編集ToolStripMenuItem_Click);
			this.listView1.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView1_DrawSubItem);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "日付";
            this.columnHeader5.Width = 132;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "入出庫数";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader4.Width = 74;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "入出庫金額";
            this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader6.Width = 114;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "残数";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader2.Width = 87;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "残高";
            this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader1.Width = 119;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "単価";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 80;
            // 
            // labelPP
            // 
            this.labelPP.AutoSize = true;
            this.labelPP.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelPP.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelPP.Location = new System.Drawing.Point(11, 24);
            this.labelPP.Name = "labelPP";
            this.labelPP.Size = new System.Drawing.Size(45, 15);
            this.labelPP.TabIndex = 40;
            this.labelPP.Text = "日付：";
            // 
            // PpmList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Cornsilk;
            this.ClientSize = new System.Drawing.Size(631, 358);
            this.Controls.Add(this.labelPP);
            this.Controls.Add(this.listView1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PpmList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "入出庫表";
            this.Load += new System.EventHandler(this.mstA_Load);
            this.Resize += new System.EventHandler(this.PpmList_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        //-------------------------
        // デフォルトコンストラクタ
		public PpmList()
		{
			InitializeComponent();
		}
		//----------------------
		// ヘッダタイトル描画
		private void listView1_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			// Alignment stays at the default near side unless the column is centred or
			// right-aligned, so the numeric columns line up on the right.
			using(StringFormat sf = new StringFormat()) {
				switch(e.Header.TextAlign) {
					case HorizontalAlignment.Center	: sf.Alignment = StringAlignment.Center; break;
					case HorizontalAlignment.Right:	sf.Alignment = StringAlignment.Far;		break;
				}
				//背景
				e.Graphics.FillRectangle(Brushes.Honeydew, e.Bounds);
				//枠線
				e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, 0, e.Bounds.X, e.Bounds.Height);
				// The bottom border is drawn one pixel above the bounds so it falls inside the
				// header cell.
				e.Graphics.DrawLine(Pens.Gainsboro, e.Bounds.X, e.Bounds.Height - 1, e.Bounds.X + e.Bounds.Width, e.Bounds.Height - 1);
				//文字
				Rectangle rct = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 2, e.Bounds.Width - 12, 15);
				// The header text uses a bold 9pt font of the list font's family, created and
				// disposed on every header paint.
				using(Font font = new Font(listView1.Font.Name, 9, FontStyle.Bold)) {
					e.Graphics.DrawString(e.Header.Text, font, Brushes.Teal, rct, sf);
				}
			}
		}
		//------------------
		// 行の項目の描画
		private void listView1_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			StringFormat sf = new StringFormat();
			switch(e.Header.TextAlign) {
				case HorizontalAlignment.Center : sf.Alignment = StringAlignment.Center; break;
				case HorizontalAlignment.Right	: sf.Alignment = StringAlignment.Far;	break;
			}
			//文字
			Rectangle rct1 = new Rectangle(e.Bounds.X + 6, e.Bounds.Y + 1, e.Bounds.Width - 12, listView1.Font.Height);
			//枠
			Rectangle rct2 = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1);
			// Unselected rows get lavender on even indices and the default background on odd ones,
			// giving alternating stripes; a selected row is filled with the system highlight and
			// drawn in white.
			if(!e.Item.Selected) {
				//背景
				int rowNo = e.Item.Index % 2;
				if(rowNo == 0) {
					e.Graphics.FillRectangle(Brushes.Lavender, rct2);
				}
				e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.Black, rct1, sf);
			} else {
				//背景
				e.Graphics.FillRectangle(SystemBrushes.Highlight, rct2);
				e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.White, rct1, sf);
			}
			sf.Dispose();
		}
		//-------------------------------
		// フォームロード時の初期設定
		private void mstA_Load(object sender, System.EventArgs e)
		{
			this.Icon						= frmM.PELVORIOIcon;
			this.BackColor					= frmM.bscCol;
            this.listView1.Font = this.labelPP.Font = Ft;
			//
			dView							= new DataView(frmM.tblTr, "kID=" + selKid.ToString() + " OR sID=" + selKid.ToString(), "ID ASC", DataViewRowState.CurrentRows);
			dsplist();
		}
        //----------
        //リスト表示
        private void dsplist()
        {
            string d, n1, n2, n3, n4, n5;
            // nn1 is the running quantity and nn6 the running amount balance; nn2 and nn3 are the
            // signed quantity and amount of the current row. All of them start at zero on every
            // rebuild.
            long nn1 = 0, nn2 = 0, nn3 = 0, nn4 = 0, nn5 = 0, nn6 = 0, pnn1 = 0;
            listView1.Items.Clear();
            nn1 = 0;
            nn2 = 0;
            for (int i = 0; i < dView.Count; i++)
            {
                DataRowView dr = dView[i];
                // s records which side selKid is on: 0 when only kID matches, 1 when only sID
                // matches, 2 when both match. A row with s of 2 adds nothing to the totals and
                // shows zeros.
                int s = -1, k;
                k = 0;
                if (selKid == Convert.ToInt64(dr["kID"])) {
                    k = 1;
                    s = 0;
                }
                if (selKid == Convert.ToInt64(dr["sID"])) {
                    k++;
                    s = 1;
                }
                if (k == 2) {
                    s = 2;
                }
                nn2 = 0;
                nn3 = 0;

                // On the kID side the row's amount is kinCr minus kinDb, and the unsigned ppmNum
                // takes the sign of that amount. For example, kinDb 0, kinCr 5000, ppmNum 10 adds
                // 10 units and 5000; kinDb 3000, kinCr 0, ppmNum 4 removes 4 units and 3000.
                if (s == 0)
                {
                    nn4 = Convert.ToInt64(dr["kinDb"]);
                    nn5 = Convert.ToInt64(dr["kinCr"]);
                    n2 = String.Format("{0:#,##0}", nn5);         //金額
                    n3 = String.Format("{0:#,##0}", nn4);         //金額
                    nn6 += (nn5 - nn4);
                    nn3 = nn5 - nn4;
                    // A ppmNum that cannot be converted, such as a null cell, counts as zero
                    // units, so the amount still moves but the quantity does not.
                    try
                    {
                        pnn1 = Convert.ToInt64(dr["ppmNum"]);
                    }
                    catch
                    {
                        pnn1 = 0;
                    }
                    if ((nn5 - nn4) >= 0)
                    {
                        nn2 = pnn1;
                    }
                    else
                    {
                        nn2 = -pnn1;
                    }
                    nn1 += nn2;
                }
                else if (s == 1)
                {
                    // On the sID side the sign is reversed: the amount is kinDb minus kinCr, and
                    // the quantity follows that sign.
                    nn4 = Convert.ToInt64(dr["kinDb"]);
                    nn5 = Convert.ToInt64(dr["kinCr"]);
                    n2 = String.Format("{0:#,##0}", nn4);      //額
                    n3 = String.Format("{0:#,##0}", nn5);      //額
                    nn6 += (nn4 - nn5);
                    nn3 = nn4 - nn5;
                    try
                    {
                        pnn1 = Convert.ToInt64(dr["ppmNum"]);
                    }
                    catch
                    {
                        pnn1 = 0;
                    }
                    if ((nn4 - nn5) >= 0)
                    {
                        nn2 = pnn1;
                    }
                    else
                    {
                        nn2 = -pnn1;
                    }
                    nn1 += nn2;
                }
                else
                {
                    //無ｼ表示
                }

                // The first row in ID order is labelled as the opening quantity and balance
                // instead of showing its date; every other row shows yy/MM/dd with the weekday.
                if(i != 0) {
                    d = String.Format("{0:yy/MM/dd(ddd)}", dr["pdate"]);
                } else {
                    d = "初期残数・残高";
                }
                // A negative value is shown as its absolute value prefixed with △; for example,
                // -1200 becomes △1,200.
                if(nn2 >= 0) {
                    n1 = String.Format("{0:#,##0}", nn2);
                } else {
                    n1 = String.Format("△{0:#,##0}", (-nn2));
                }
                if(nn3 >= 0) {
                    n2 = String.Format("{0:#,##0}", nn3);
                } else {
                    n2 = String.Format("△{0:#,##0}", (-nn3));
                }         //金額
                if(nn1 >= 0) {
                    n3 = String.Format("{0:#,##0}", nn1);
                } else {
                    n3 = String.Format("△{0:#,##0}", (-nn1));
                }
                if(nn6 >= 0) {
                    n4 = String.Format("{0:#,##0}", nn6);
                } else {
                    n4 = String.Format("△{0:#,##0}", (-nn6));
                }         //金額
                // The unit price is the running balance divided by the running quantity in integer
                // division; for example, 10000 over 3 shows 3,333. It shows - when the quantity is
                // zero or negative, which also avoids dividing by zero, or when the quotient is
                // negative.
                if (nn1 <= 0)
                {
                    n5 = "-";
                }
                else if ((nn6 / nn1) >= 0)
                {
                    n5 = String.Format("{0:#,##0}", nn6 / nn1);
                }
                else
                {
                    n5 = "-";
                }
                System.Windows.Forms.ListViewItem ltm = new System.Windows.Forms.ListViewItem(new string[] { d, n1, n2, n3, n4, n5 });
                listView1.Items.Add(ltm);
            }
            // Scrolls to the last row so the latest balance is visible.
            if(listView1.Items.Count > 0) {
                listView1.EnsureVisible(listView1.Items.Count - 1);
            }
        }

        //---------------
        // 初期設定の編集
        private void 編集ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Nothing happens without a selected row. The selection only decides which row is
            // reselected after the rebuild, because the edit always targets the item's opening
            // row.
            System.Windows.Forms.ListView.SelectedIndexCollection IDs = listView1.SelectedIndices;
            if(IDs.Count == 0) {return;}
            int idx = IDs[0];
            //
            DataRow dRow = frmM.mstK3.Rows.Find(selKid);
            // The opening row is the first tblTr row with a negative pID on selKid's sID side; if
            // there is none, the dialog is not shown.
            DataView dView2 = new DataView(frmM.tblTr, "pID<0 AND sID=" + selKid.ToString(), "", DataViewRowState.CurrentRows);
            if (dView2.Count == 0) { return; }
            DataRowView dRow2 = dView2[0];
            //
            ppmInput frmP = new ppmInput();
            frmP.Text = "初期設定";frmP.labelPPM.Text = "初期個数：";frmP.labelDate.Text = "";			//ダイアログ
			frmP.textBox1.Text			= dRow["ppmMem"].ToString();
			// If ppmID cannot be converted or looked up in mstK3, the dialog gets -10 as its
			// selection and an empty account label.
			try {
				frmP.selKid				= Convert.ToInt64(dRow["ppmID"]);
				DataRow drw				= frmM.mstK3.Rows.Find((dRow["ppmID"]));
				frmP.labelHKamoku.Text	= drw["mname"].ToString();
            }catch {
				frmP.selKid = -10;
				frmP.labelHKamoku.Text	= "";
			}
			if (!dRow2.Row.IsNull("ppmNum"))
				frmP.numericUpDown2.Value = Convert.ToDecimal(dRow2["ppmNum"]);
			frmP.Ft						= Ft;
			frmP.frmM					= frmM;
            // The using block disposes the dialog once it closes, whatever the result.
            using (frmP)
            if (frmP.ShowDialog() == DialogResult.OK) {
				// Only on OK is the quantity written to the opening row, and the memo and chosen
				// ppmID written to the item's master row. The list is then rebuilt so every
				// running total reflects the new opening quantity.
				dRow2.BeginEdit();
                dRow2["ppmNum"] = Convert.ToInt64(frmP.numericUpDown2.Value);
                dRow2.EndEdit();
                dRow.BeginEdit();
                dRow["ppmMem"] = frmP.textBox1.Text;
 				dRow["ppmID"] = frmP.selKid;
				dRow.EndEdit();
				dsplist();
				listView1.SelectedIndices.Add(idx);
				listView1.EnsureVisible(idx);
			}
        }

        //-----------------
        // サイズ変更対応
        private void PpmList_Resize(object sender, System.EventArgs e)
        {
            // The height is the form height minus a fixed 97 pixels, so the bottom-docked list
            // keeps the space above it for the label as the form is resized.
            listView1.Height = this.Height - 97;
        }

	}
}
