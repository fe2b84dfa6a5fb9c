/*
 * Shows the account rows in frmM's tables mstK, mstK2 and mstK3 as one tree under five fixed
 * roots, numbered by asFlg 0 to 4. Lets the user pick a node, and in edit mode lets them rename,
 * add or delete entries. Ktree_Load builds every view with the same filter and sort, so a node's
 * Index equals its row position in the matching DataView. The edit, new, delete and leaf methods
 * turn node positions back into rows by rebuilding those views. Each change writes to the shared
 * tables in frmM, including tblTr and tblKacc, then calls Ktree_Load again to rebuild the tree,
 * and a confirmed choice is handed back through Nd, lv1, lv2 and lv3.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using System.Management;
using System.ComponentModel;
using System.Collections.Generic;

namespace PELVORIO
{
	/// <summary>
	/// A confirmed selection is left in Nd, lv1, lv2 and lv3, and leaf() maps that path to a mstK3
	/// row.
	/// </summary>
	public class Ktree : Form {
		/// <summary>
		/// The five views hold mstK rows for asFlg 0 to 4, one per tree root in the same order, and
		/// are recreated on every Ktree_Load.
		/// </summary>
		private DataView	dVpl0; // 収益科目
		private DataView	dVpl1; // 費用科目
		private DataView	dVc; // 現預金科目
		private DataView	dVs0; // 資産その他科目
		private DataView	dVs1; // 負債科目

        /// <summary>
        /// When set, Ktree_Load disables button1 and treeView1_MouseDown turns off selection while
        /// leaving edit, new and delete available.
        /// </summary>
        internal bool editmodeflg;
		/// <summary>
		/// Checked by treeView1_MouseDown and button1_Click; when false, only childless nodes below
		/// a root can be chosen.
		/// </summary>
		internal bool allselflg;    // 全階層選択可能フラグ

		/// <summary>
		/// The edit, new and delete handlers also overwrite these positions, so they hold a
		/// confirmed choice only after button1_Click closes the form with OK.
		/// </summary>
		internal int lv1; // 選択科目レベル1：インデックス番号
		internal int lv2;	// 選択科目レベル2：インデックス番号
		internal int lv3;	// 選択科目レベル3：インデックス番号
		/// <summary>
		/// Root index of the chosen node, which equals its asFlg value; it is read and written
		/// through Nd.
		/// </summary>
		private int	nd;

		// リターン値は
		// 選択科目が所属している分類区分 0-4
		// lv1,lv2,lv3は選択科目のインデックス

		internal int	Nd{
			get { return nd; }
			set { nd = value; }
		}

		public Ktree()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Supplies the tables, icon and back colour; it must be set before the form loads, because
		/// Ktree_Load reads it at once.
		/// </summary>
		internal Main frmM;
		/// <summary>
		/// Only passed on to the mstAdt dialogs.
		/// </summary>
		internal System.Drawing.Font Ft;

		/// <summary>
		/// Node to select on load. stLv 0 takes stID as a root index, and stLv 1 to 3 take it as an
		/// ID in mstK, mstK2 or mstK3.
		/// </summary>
		internal int	stLv = -10;
		internal long	stID = -10;

		private IContainer components;
		private TreeView treeView1;
		private ContextMenuStrip contextMenuStrip0;
		private ToolStripMenuItem 編集ToolStripMenuItem;
		private ToolStripMenuItem 新規作成ToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem 削除ToolStripMenuItem;
		private Button button1;
		private ToolStripMenuItem 選択ToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;

		void Ktree_Load(object sender, EventArgs e)
		{
			// Icon and background come from frmM, replacing the Cornsilk colour set in
			// InitializeComponent.
			Icon=frmM.PELVORIOIcon;
			this.BackColor = frmM.bscCol;

            if (editmodeflg)
            {
                button1.Enabled = false;
            }

            // Removes the nodes added in InitializeComponent and, on a rebuild after an edit, the
            // whole previous tree.
            treeView1.Nodes.Clear();
			// The sort sNum DESC, ID ASC is repeated in every view in this class. A row's position
			// under that sort is its node Index, so changing the sort in one place breaks the
			// lookups elsewhere.
			dVpl0 = new DataView(frmM.mstK, "asFlg = 0", "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
			dVpl1 = new DataView(frmM.mstK, "asFlg = 1", "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
			dVc   = new DataView(frmM.mstK, "asFlg = 2", "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
			dVs0  = new DataView(frmM.mstK, "asFlg = 3", "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
			dVs1  = new DataView(frmM.mstK, "asFlg = 4", "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

			treeView1.Nodes.Add(new TreeNode("収益科目"));
			treeView1.Nodes.Add(new TreeNode("費用科目"));
			treeView1.Nodes.Add(new TreeNode("現預金科目"));
			treeView1.Nodes.Add(new TreeNode("その他資産科目"));
			treeView1.Nodes.Add(new TreeNode("負債科目"));

			// Income group: each mstK row becomes a level-1 node, its mstK2 children (pID = the
			// row's ID) become level-2 nodes, and their mstK3 children become level-3 nodes.
			for (int i=0; i<dVpl0.Count; i++)
			{
				treeView1.Nodes[0].Nodes.Add(new TreeNode(dVpl0[i]["mname"].ToString()));

				DataView dv3 = new DataView(frmM.mstK2, "pID = " +dVpl0[i]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

				// When a row has a single child with the same mname, that child level is not shown
				// and the parent appears as a leaf. Example: mstK row 'A' with one mstK2 child 'A'
				// gives a level-1 node 'A' with no children; with a second child 'B', both 'A' and
				// 'B' appear.
				if (dv3.Count<2) {
					string ss0 = dVpl0[i]["mname"].ToString();
					if (ss0.CompareTo(dv3[0]["mname"].ToString())==0) {
						// continue skips only the inner loop; the level-1 node is already added,
						// so index i stays aligned with dVpl0.
						continue;
					}
				}

				for (int j=0; j<dv3.Count; j++)
				{
					treeView1.Nodes[0].Nodes[i].Nodes.Add(new TreeNode(dv3[j]["mname"].ToString()));

					DataView dv2 = new DataView(frmM.mstK3, "pID = " +dv3[j]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

					// Same collapse rule one level down: a mstK2 row whose only mstK3 child shares
					// its name shows as a level-2 leaf.
					if (dv2.Count<2) {
						string ss0 = dv3[j]["mname"].ToString();
						if (ss0.CompareTo(dv2[0]["mname"].ToString())==0) {
							continue;
						}
					}

					for (int k=0; k<dv2.Count; k++)
					{
						treeView1.Nodes[0].Nodes[i].Nodes[j].Nodes.Add(new TreeNode(dv2[k]["mname"].ToString()));
					}
				}
			}

			// Same build as the income loop, for root 1 and the asFlg = 1 view.
			for (int i=0; i<dVpl1.Count; i++)
			{
				treeView1.Nodes[1].Nodes.Add(new TreeNode(dVpl1[i]["mname"].ToString()));

				DataView dv3 = new DataView(frmM.mstK2, "pID = "+dVpl1[i]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

				if (dv3.Count<2) {
					string ss0 = dVpl1[i]["mname"].ToString();
					if (ss0.CompareTo(dv3[0]["mname"].ToString())==0) {
						continue;
					}
				}

				for (int j=0; j<dv3.Count; j++)
				{
					treeView1.Nodes[1].Nodes[i].Nodes.Add(new TreeNode(dv3[j]["mname"].ToString()));

					DataView dv2 = new DataView(frmM.mstK3, "pID = "+dv3[j]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

					if (dv2.Count<2) {
						string ss0 = dv3[j]["mname"].ToString();
						if (ss0.CompareTo(dv2[0]["mname"].ToString())==0) {
							continue;
						}
					}

					for (int k=0; k<dv2.Count; k++)
					{
						treeView1.Nodes[1].Nodes[i].Nodes[j].Nodes.Add(new TreeNode(dv2[k]["mname"].ToString()));
					}
				}
			}

			// Same build for root 2 and the asFlg = 2 view.
			for (int i=0; i<dVc.Count; i++)
			{
				treeView1.Nodes[2].Nodes.Add(new TreeNode(dVc[i]["mname"].ToString()));

				DataView dv3 = new DataView(frmM.mstK2, "pID = "+dVc[i]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

				if (dv3.Count<2) {
					string ss0 = dVc[i]["mname"].ToString();
					if (ss0.CompareTo(dv3[0]["mname"].ToString())==0) {
						continue;
					}
				}

				for (int j=0; j<dv3.Count; j++)
				{
					treeView1.Nodes[2].Nodes[i].Nodes.Add(new TreeNode(dv3[j]["mname"].ToString()));
					
					DataView dv2 = new DataView(frmM.mstK3, "pID = "+dv3[j]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
					
						if (dv2.Count<2) {
						string ss0 = dv3[j]["mname"].ToString();
						if (ss0.CompareTo(dv2[0]["mname"].ToString())==0) {
							continue;
						}
					}

					for (int k=0; k<dv2.Count; k++)
					{
						treeView1.Nodes[2].Nodes[i].Nodes[j].Nodes.Add(new TreeNode(dv2[k]["mname"].ToString()));
					}
				}
			}

			// Same build for root 3 and the asFlg = 3 view.
			for (int i=0; i<dVs0.Count; i++)
			{
				treeView1.Nodes[3].Nodes.Add(new TreeNode(dVs0[i]["mname"].ToString()));

				DataView dv3 = new DataView(frmM.mstK2, "pID = "+dVs0[i]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

				if (dv3.Count<2) {
					string ss0 = dVs0[i]["mname"].ToString();
					if (ss0.CompareTo(dv3[0]["mname"].ToString())==0) {
						continue;
					}
				}

				for (int j=0; j<dv3.Count; j++)
				{
					treeView1.Nodes[3].Nodes[i].Nodes.Add(new TreeNode(dv3[j]["mname"].ToString()));

					DataView dv2 = new DataView(frmM.mstK3, "pID = "+dv3[j]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

					if (dv2.Count<2) {
						string ss0 = dv3[j]["mname"].ToString();
						if (ss0.CompareTo(dv2[0]["mname"].ToString())==0) {
							continue;
						}
					}

					for (int k=0; k<dv2.Count; k++)
					{
						treeView1.Nodes[3].Nodes[i].Nodes[j].Nodes.Add(new TreeNode(dv2[k]["mname"].ToString()));
					}
				}
			}

			// Same build for root 4 and the asFlg = 4 view.
			for (int i=0; i<dVs1.Count; i++)
			{
				treeView1.Nodes[4].Nodes.Add(new TreeNode(dVs1[i]["mname"].ToString()));

				DataView dv3 = new DataView(frmM.mstK2, "pID = "+dVs1[i]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

				if (dv3.Count<2) {
					string ss0 = dVs1[i]["mname"].ToString();
					if (ss0.CompareTo(dv3[0]["mname"].ToString())==0) {
						continue;
					}
				}

				for (int j=0; j<dv3.Count; j++)
				{
					treeView1.Nodes[4].Nodes[i].Nodes.Add(new TreeNode(dv3[j]["mname"].ToString()));

					DataView dv2 = new DataView(frmM.mstK3, "pID = "+dv3[j]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

					if (dv2.Count<2) {
						string ss0 = dv3[j]["mname"].ToString();
						if (ss0.CompareTo(dv2[0]["mname"].ToString())==0) {
							continue;
						}
					}

					for (int k=0; k<dv2.Count; k++)
					{
						treeView1.Nodes[4].Nodes[i].Nodes[j].Nodes.Add(new TreeNode(dv2[k]["mname"].ToString()));
					}
				}
			}

			// Restores the node given by stLv and stID. The default stLv of -10 matches no branch,
			// so nothing is selected.
			if (stLv == 0) {
				treeView1.SelectedNode= treeView1.Nodes[(int)stID];
			}else if (stLv == 1) {
				int				asF,l1;
				// Rows.Find looks up by primary key, so mstK must be keyed on ID. DataView.Find
				// with both sort values returns the row's position in the asFlg view, which equals
				// the level-1 node index.
				DataRow	dr = frmM.mstK.Rows.Find(stID);
				asF = Convert.ToInt32(dr["asFlg"]);
				DataView dv = new DataView(frmM.mstK, "asFlg = "+asF.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
				l1 = dv.Find(new object[]{dr["sNum"], dr["ID"]});
				treeView1.SelectedNode= treeView1.Nodes[asF].Nodes[l1];
			}else if (stLv == 2) {
				// For a mstK2 ID, the row's position among its siblings (l2) and its parent's
				// position in the asFlg view (l1) are found the same way.
				int				asF,l1,l2;
				DataRow	dr = frmM.mstK2.Rows.Find(stID);
				asF = Convert.ToInt32(dr["asFlg"]);

				DataView dv2 = new DataView(frmM.mstK2, "pID = "+dr["pID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
				l2 = dv2.Find(new object[]{dr["sNum"], dr["ID"]});
				DataView dv = new DataView(frmM.mstK, "asFlg = "+asF.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
				DataRow	dr2 = frmM.mstK.Rows.Find(dr["pID"]);
				l1 = dv.Find(new object[]{dr2["sNum"], dr2["ID"]});

				// If the level-1 node was collapsed, the mstK2 row has no node of its own, so the
				// parent node is selected instead.
				if (treeView1.Nodes[asF].Nodes[l1].FirstNode == null) {
					treeView1.SelectedNode= treeView1.Nodes[asF].Nodes[l1];
				}else{
					treeView1.SelectedNode= treeView1.Nodes[asF].Nodes[l1].Nodes[l2];
				}
			}else if (stLv == 3) {

				// Only this branch checks for a negative stID before the lookup.
				if (stID < 0) {
					return;
				}
				int				asF,l1,l2,l3;
				DataRow	dr = frmM.mstK3.Rows.Find(stID);
				asF = Convert.ToInt32(dr["asFlg"]);
				// Walks up from the mstK3 row: its own position l3, its mstK2 parent's position l2
				// through dr2, then the mstK grandparent's position l1 through dr3.
				DataView dv3 = new DataView(frmM.mstK3, "pID = "+dr["pID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
				l3 = dv3.Find(new object[]{dr["sNum"], dr["ID"]});

				DataRow	dr2 = frmM.mstK2.Rows.Find(dr["pID"]);
				DataView dv2 = new DataView(frmM.mstK2, "pID = "+dr2["pID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
				l2 = dv2.Find(new object[]{dr2["sNum"], dr2["ID"]});

				DataView dv = new DataView(frmM.mstK, "asFlg = "+asF.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
				DataRow	dr3 = frmM.mstK.Rows.Find(dr2["pID"]);
				l1 = dv.Find(new object[]{dr3["sNum"], dr3["ID"]});

				// Selects the deepest node that exists; the first level without a FirstNode stops
				// the descent. Example: a leaf under a collapsed level-2 node selects
				// Nodes[asF].Nodes[l1].Nodes[l2].
				if (treeView1.Nodes[asF].FirstNode == null) { 
					treeView1.SelectedNode=
						treeView1.Nodes[asF];
				}else if (treeView1.Nodes[asF].Nodes[l1].FirstNode == null) { 
					treeView1.SelectedNode=
						treeView1.Nodes[asF].Nodes[l1];
				}else if (treeView1.Nodes[asF].Nodes[l1].Nodes[l2].FirstNode == null) { 
					treeView1.SelectedNode=
						treeView1.Nodes[asF].Nodes[l1].Nodes[l2];
				}else{
					treeView1.SelectedNode=
						treeView1.Nodes[asF].Nodes[l1].Nodes[l2].Nodes[l3];
				}
			}
		}

		/// <summary>
		/// Sets which context menu items are enabled, based on treeView1.SelectedNode when the
		/// mouse is pressed on the tree.
		/// </summary>
		private void treeView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeNode	nd;

			nd = treeView1.SelectedNode; // 現在のノード

			if (nd != null)
			{
				// Root nodes allow only new. Level-3 nodes allow edit and delete but not new,
				// since the tree has no fourth level. Levels 1 and 2 allow all three.
				if (nd.Level == 0){
					編集ToolStripMenuItem.Enabled = false;
					新規作成ToolStripMenuItem.Enabled = true;
					削除ToolStripMenuItem.Enabled = false;
				}else if (nd.Level == 3){ 
					編集ToolStripMenuItem.Enabled = true;
					新規作成ToolStripMenuItem.Enabled = false;
					削除ToolStripMenuItem.Enabled = true;
				}else{
					編集ToolStripMenuItem.Enabled = true;
					新規作成ToolStripMenuItem.Enabled = true;
					削除ToolStripMenuItem.Enabled = true;
				}
                // In edit mode, the selection item is off and the settings above stay; this return
                // is the only path that leaves edit, new and delete enabled.
                if (editmodeflg)
                {
                    選択ToolStripMenuItem.Enabled = false;
                    return;
                }


				// Level is never negative, so with allselflg every node can be chosen. Without it,
				// only childless nodes below the roots can be chosen, which includes collapsed
				// level-1 and level-2 nodes.
				if (allselflg){
					if (nd.Level >=0 ){
						選択ToolStripMenuItem.Enabled = true;
					}else{
						選択ToolStripMenuItem.Enabled = false;
					}
				}else if (nd.FirstNode == null && nd.Level > 0) {
					選択ToolStripMenuItem.Enabled = true;
				}else{
					選択ToolStripMenuItem.Enabled = false;
				}
				// Outside edit mode, editing is turned off at every level.
				編集ToolStripMenuItem.Enabled = false;
				新規作成ToolStripMenuItem.Enabled = false;
				削除ToolStripMenuItem.Enabled = false;
				return;
			}

			// With no selection, the three editing items are disabled and the selection item keeps
			// its previous state.
			編集ToolStripMenuItem.Enabled = false;
			新規作成ToolStripMenuItem.Enabled = false;
			削除ToolStripMenuItem.Enabled = false;
		}

		/// <summary>
		/// Opens the mstAdt dialog on the selected row, prefilled with mname and bmemo. On OK it
		/// writes both back and renames the node, finding the row by rebuilding the views in the
		/// same order as Ktree_Load.
		/// </summary>
		private void 編集ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			TreeNode	nd;

			nd = treeView1.SelectedNode; // 現在のノード

			if (nd != null )
			{
                mstAdt	frm0 = new mstAdt();
                frm0.Text = "科目編集";
                frm0.label1.Text = "科目名";
				frm0.frmM = frmM;
				frm0.Ft = Ft;

				int		i;
				DataRow	dr;

				i = nd.Level;
				// For a level-3 node, the chain is the asFlg view, then mstK2 by pID, then mstK3
				// by pID; position lv3 in the last view gives the ID.
				if (i == 3){
					lv3 = nd.Index ;
					lv2 = nd.Parent.Index ;
					lv1 = nd.Parent.Parent.Index ;
					Nd = nd.Parent.Parent.Parent.Index;

					DataView dv0 = new DataView(frmM.mstK, "asFlg = "+Nd.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

					DataView dv1 = new DataView(frmM.mstK2, "pID = " +dv0[lv1]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

					DataView dv = new DataView(frmM.mstK3, "pID = " +dv1[lv2]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

					long	Id;
					Id = Convert.ToInt64(dv[lv3]["ID"]);
					// The row is fetched from the table by ID, so the edit goes to the table row
					// rather than through the view.
					dr = frmM.mstK3.Rows.Find(Id);

					frm0.textBox1.Text = dr["mname"].ToString();
					frm0.textBoxMemo.Text = dr["bmemo"].ToString();
					if (frm0.ShowDialog() == DialogResult.OK) {
						dr.BeginEdit();
						dr["mname"] = frm0.textBox1.Text;
						dr["bmemo"] = frm0.textBoxMemo.Text;
						dr.EndEdit();
						nd.Text = frm0.textBox1.Text;
					}
				}else if (i == 2){
					lv2 = nd.Index ;
					lv1 = nd.Parent.Index ;
					Nd = nd.Parent.Parent.Index ;

					DataView dv0 = new DataView(frmM.mstK, "asFlg = "+Nd.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

					DataView dv = new DataView(frmM.mstK2, "pID = " +dv0[lv1]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

					// The edited row is the mstK2 row; dv2 lists its mstK3 children for the
					// collapse check below.
					DataView dv2 = new DataView(frmM.mstK3, "pID = " +dv[lv2]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

					long	Id;
					Id = Convert.ToInt64(dv[lv2]["ID"]);
					dr = frmM.mstK2.Rows.Find(Id);

					frm0.textBox1.Text = dr["mname"].ToString();
					frm0.textBoxMemo.Text = dr["bmemo"].ToString();
					if (frm0.ShowDialog() == DialogResult.OK) {
						dr.BeginEdit();
						dr["mname"] = frm0.textBox1.Text;
						dr["bmemo"] = frm0.textBoxMemo.Text;
						dr.EndEdit();
						nd.Text = frm0.textBox1.Text;

						// When this node was collapsed, the hidden mstK3 child is renamed too. The
						// names then stay equal, so the node stays collapsed after the next
						// rebuild.
						if (dv2.Count < 2 && nd.FirstNode == null) {
							DataRowView dr3 = dv2[0];
							dr3.BeginEdit();
							dr3["mname"] = dr["mname"];
							dr3["bmemo"] = dr["bmemo"];
							dr3.EndEdit();
						}
					}
				}else if (i == 1){
					lv1 = nd.Index ;
					Nd = nd.Parent.Index ;
					DataView dv2 = new DataView(frmM.mstK, "asFlg = "+Nd.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
					DataView dv = new DataView(frmM.mstK2, "pID = " +dv2[lv1]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
					long	Id;
					Id = Convert.ToInt64(dv2[lv1]["ID"]);
					dr = frmM.mstK.Rows.Find(Id);

					frm0.textBox1.Text = dr["mname"].ToString();
					frm0.textBoxMemo.Text = dr["bmemo"].ToString();
					if (frm0.ShowDialog() == DialogResult.OK) {
						dr.BeginEdit();
						dr["mname"] = frm0.textBox1.Text;
						dr["bmemo"] = frm0.textBoxMemo.Text;
						dr.EndEdit();
						nd.Text = frm0.textBox1.Text;

						// A collapsed level-1 node hides one mstK2 row and that row's first mstK3
						// child; both get the new name and memo so the chain keeps matching names.
						if (dv.Count < 2 && nd.FirstNode == null) {
							DataRowView dr2 = dv[0];
							dr2.BeginEdit();
							dr2["mname"] = dr["mname"];
							dr2["bmemo"] = dr["bmemo"];
							dr2.EndEdit();

							DataView dv3 = new DataView(frmM.mstK3, "pID = " +dv[0]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
							dr2 = dv3[0];
							dr2.BeginEdit();
							dr2["mname"] = dr["mname"];
							dr2["bmemo"] = dr["bmemo"];
							dr2.EndEdit();
						}
					}
	            }
			}
		}

		/// <summary>
		/// After a Yes answer and OK in the dialog, adds a child row under the selected node and
		/// rebuilds the tree. Adding above level 2 also creates lower rows with the same name, so
		/// the new entry shows as one collapsed leaf.
		/// </summary>
		private void 新規作成ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			TreeNode	nd;

			nd = treeView1.SelectedNode; // 現在のノード

			if (nd != null )
			{
				// The confirmation names the selected node; answering No stops before the dialog
				// opens.
				if (MessageBox.Show("「"+nd.Text+"」の下に新しい科目を作ります。", "確認", MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.No) {
					return ;
				}

                mstAdt	frm0 = new mstAdt();
				frm0.frmM = frmM;
                frm0.Text = "科目編集";
                frm0.label1.Text = "科目名";
				frm0.Ft = Ft;

				int			i;
				DataRow		dr;

				i = nd.Level;
				// Level 2 adds one mstK3 row under the selected mstK2 row. If that node was
				// collapsed, it now has two children, and both appear after the rebuild.
				if (i == 2){
					lv2 = nd.Index ;
					lv1 = nd.Parent.Index ;
					Nd = nd.Parent.Parent.Index ;

					DataView dv0 = new DataView(frmM.mstK, "asFlg = "+Nd.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

					DataView dv1 = new DataView(frmM.mstK2, "pID = " +dv0[lv1]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
		
					long	Id;
					Id = Convert.ToInt64(dv1[lv2]["ID"]);

					if (frm0.ShowDialog() == DialogResult.OK) {

						// The new ID is the largest current ID plus one, or 1 for an empty table.
						// Example: IDs 3, 7 and 5 give 8. Deleted rows are left out because the
						// view uses CurrentRows.
						DataView dv = new DataView(frmM.mstK3, "", "ID DESC", DataViewRowState.CurrentRows);
						long Id2 = 1;
						if (dv.Count > 0) {
							Id2 = Convert.ToInt64(dv[0]["ID"])+1;
						}

						dr = frmM.mstK3.NewRow() ;
						dr["ID"] = Id2;
						dr["mname"] = frm0.textBox1.Text ;
						dr["bmemo"] = frm0.textBoxMemo.Text ;
						// Under sNum DESC, ID ASC, a new row with sNum 0 and the highest ID comes
						// after every sibling whose sNum is 0 or more.
						dr["sNum"] = 0;
						dr["pID"] = Id ;
						// ppID holds the mstK ID two levels up.
						dr["ppID"] = dv0[lv1]["ID"];
						dr["asFlg"] = Nd ;
						dr["ppmFlg"] = false;
						frmM.mstK3.Rows.Add(dr) ;

						// Only roots 2 to 4 get a matching tblTr row. Its pID of -10 is what the
						// delete handlers later find with pID<0, and sID, spID, sppID and spppID
						// point to the new leaf and its ancestors.
						if (Nd > 1) {
							dr = frmM.tblTr.NewRow();
							dv = new DataView(frmM.tblTr, "", "ID DESC", DataViewRowState.CurrentRows);
							long Id0 = 1;
							if (dv.Count > 0) {
								Id0 = Convert.ToInt64(dv[0]["ID"])+1;
							}
							dr["ID"] = Id0;
							dr["pID"] = -10;
							dr["sID"] = Id2;
							dr["spID"] = Id;
							dr["sppID"] = dv0[lv1]["ID"];
							dr["spppID"] = Nd;
							dr["kID"] = -10;
							dr["kpID"] = -10;
							dr["kppID"] = -10;
							dr["kpppID"] = -10;
							dr["aID"] = -10;
							dr["kinDb"] = 0;
							dr["kinCr"] = 0;
							dr["pdate"] = new DateTime(1900, 1, 1);
							frmM.tblTr.Rows.Add(dr);
						}


						// The rebuild resets the whole tree, so the selection is restored from the
						// saved indexes; the parent keeps its position because only a child was
						// added.
						Ktree_Load(sender, e);
						treeView1.SelectedNode=
							treeView1.Nodes[Nd].Nodes[lv1].Nodes[lv2];
					}
				}else if (i == 1){
					lv1 = nd.Index ;
					Nd = nd.Parent.Index ;
					DataView dv0 = new DataView(frmM.mstK, "asFlg = "+Nd.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
					long	Id;
					Id = Convert.ToInt64(dv0[lv1]["ID"]);

					if (frm0.ShowDialog() == DialogResult.OK) {

						DataView dv = new DataView(frmM.mstK2, "", "ID DESC", DataViewRowState.CurrentRows);
						long Id2 = 1;
						if (dv.Count > 0) {
							Id2 = Convert.ToInt64(dv[0]["ID"])+1;
						}

						dr = frmM.mstK2.NewRow() ;
						dr["ID"] = Id2;
						dr["mname"] = frm0.textBox1.Text ;
						dr["bmemo"] = frm0.textBoxMemo.Text ;
						dr["sNum"] = 0;
						dr["pID"] = Id ;
						dr["asFlg"] = Nd ;
						frmM.mstK2.Rows.Add(dr) ;

						DataView dv2 = new DataView(frmM.mstK3, "", "ID DESC", DataViewRowState.CurrentRows);	
						long Id3 = 1;
						if (dv2.Count > 0) {
							Id3 = Convert.ToInt64(dv2[0]["ID"])+1;
						}

						dr = frmM.mstK3.NewRow() ;
						dr["ID"] = Id3;
						dr["mname"] = frm0.textBox1.Text ;
						dr["bmemo"] = frm0.textBoxMemo.Text ;
						dr["sNum"] = 0;
						dr["pID"] = Id2;
						dr["ppID"] = Id ;
						dr["asFlg"] = Nd ;
						dr["ppmFlg"] = false;
						frmM.mstK3.Rows.Add(dr) ;

						if (Nd > 1) {
							dr = frmM.tblTr.NewRow();
							dv = new DataView(frmM.tblTr, "", "ID DESC", DataViewRowState.CurrentRows);
							long Id0 = 1;
							if (dv.Count > 0) {
								Id0 = Convert.ToInt64(dv[0]["ID"])+1;
							}
							dr["ID"] = Id0;
							dr["pID"] = -10;
							dr["sID"] = Id3;
							dr["spID"] = Id2;
							dr["sppID"] = Id;
							dr["spppID"] = Nd;
							dr["kID"] = -10;
							dr["kpID"] = -10;
							dr["kppID"] = -10;
							dr["kpppID"] = -10;
							dr["aID"] = -10;
							dr["kinDb"] = 0;
							dr["kinCr"] = 0;
							dr["pdate"] = new DateTime(1900, 1, 1);
							frmM.tblTr.Rows.Add(dr);
						}

						// Reselects the level-1 node, which now has the new level-2 child.
						Ktree_Load(sender, e);
						treeView1.SelectedNode=
							treeView1.Nodes[Nd].Nodes[lv1];
					}
				}else if (i == 0){
					Nd = nd.Index ;

					if (frm0.ShowDialog() == DialogResult.OK) {
						DataView dv = new DataView(frmM.mstK, "", "ID DESC", DataViewRowState.CurrentRows);
						long Id1 = 1;
						if (dv.Count > 0) {
							Id1 = Convert.ToInt64(dv[0]["ID"])+1;
						}

						dr = frmM.mstK.NewRow() ;
						dr["ID"] = Id1;
						dr["mname"] = frm0.textBox1.Text ;
						dr["bmemo"] = frm0.textBoxMemo.Text ;
						dr["sNum"] = 0;
						dr["asFlg"] = Nd ;
						frmM.mstK.Rows.Add(dr) ;

						DataView dv2 = new DataView(frmM.mstK2, "", "ID DESC", DataViewRowState.CurrentRows);
						long Id2 = 1;
						if (dv2.Count > 0) {
							Id2 = Convert.ToInt64(dv2[0]["ID"])+1;
						}

						dr = frmM.mstK2.NewRow() ;
						dr["ID"] = Id2;
						dr["mname"] = frm0.textBox1.Text ;
						dr["bmemo"] = frm0.textBoxMemo.Text ;
						dr["sNum"] = 0;
						dr["pID"] = Id1;
						dr["asFlg"] = Nd ;
						frmM.mstK2.Rows.Add(dr) ;

						DataView dv3 = new DataView(frmM.mstK3, "", "ID DESC", DataViewRowState.CurrentRows);
						long Id3 = 1;
						if (dv3.Count > 0) {
							Id3 = Convert.ToInt64(dv3[0]["ID"])+1;
						}

						dr = frmM.mstK3.NewRow() ;
						dr["ID"] = Id3;
						dr["mname"] = frm0.textBox1.Text ;
						dr["bmemo"] = frm0.textBoxMemo.Text ;
						dr["sNum"] = 0;
						dr["pID"] = Id2;
						dr["ppID"] = Id1 ;
						dr["asFlg"] = Nd ;
						dr["ppmFlg"] = false;
						frmM.mstK3.Rows.Add(dr) ;

						if (Nd > 1) {
							dr = frmM.tblTr.NewRow();
							dv = new DataView(frmM.tblTr, "", "ID DESC", DataViewRowState.CurrentRows);
							long Id0 = 1;
							if (dv.Count > 0) {
								Id0 = Convert.ToInt64(dv[0]["ID"])+1;
							}
							dr["ID"] = Id0;
							dr["pID"] = -10;
							dr["sID"] = Id3;
							dr["spID"] = Id2;
							dr["sppID"] = Id1;
							dr["spppID"] = Nd;
							dr["kID"] = -10;
							dr["kpID"] = -10;
							dr["kppID"] = -10;
							dr["kpppID"] = -10;
							dr["aID"] = -10;
							dr["kinDb"] = 0;
							dr["kinCr"] = 0;
							dr["pdate"] = new DateTime(1900, 1, 1);
							frmM.tblTr.Rows.Add(dr);
						}
							
						Ktree_Load(sender, e);
						treeView1.SelectedNode=
							treeView1.Nodes[Nd];
					}
				}
			}
		}

		/// <summary>
		/// Deletes the selected row after checking tblTr for use and asking for confirmation, then
		/// removes matching tblTr and tblKacc rows and rebuilds. The last child of a parent is
		/// renamed to the parent's name instead of deleted, which collapses the parent.
		/// </summary>
		private void 削除ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			TreeNode	nd;

			nd = treeView1.SelectedNode; // 現在のノード

			if (nd != null)
			{
				int i = nd.Level;
				if (i == 3) {
					lv3 = nd.Index;
					lv2 = nd.Parent.Index;
					lv1 = nd.Parent.Parent.Index;
					Nd = nd.Parent.Parent.Parent.Index;
					DataView dv = new DataView(frmM.mstK, "asFlg = "+Nd.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
					DataView dv2 = new DataView(frmM.mstK2, "pID = " +dv[lv1]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
					DataView dv3 = new DataView(frmM.mstK3, "pID = " +dv2[lv2]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
					long	Id;
					Id = Convert.ToInt64(dv3[lv3]["ID"]);
					DataRow	dr = frmM.mstK3.Rows.Find(Id);

					//削除しようとする科目が、振替伝票で使用されているかのチェック
					DataView	dwk = new DataView(frmM.tblTr, "(kID="+Id.ToString()+" OR sID="+Id.ToString()+") AND (pID>=0)", "ID ASC", DataViewRowState.CurrentRows);
					// tblTr rows with pID >= 0 that reference this ID in kID or sID block
					// deletion; the pID<0 rows made by the new handler do not.
					if (dwk.Count>0){
						MessageBox.Show("使用しているデータがあるため削除できません。");
						return;
					}

					if (MessageBox.Show("「"+dr["mname"].ToString()+"」 を削除します。", "確認", MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) == DialogResult.No) {
						return ;
					}

					// For roots 2 to 4, the row's pID<0 tblTr entry is zeroed when this is the
					// only child, since the row itself is kept; otherwise the entry is deleted.
					if (Nd > 1) {
						DataView dv0 = new DataView(frmM.tblTr, "pID<0 AND sID="+dr["ID"].ToString(), "ID ASC", DataViewRowState.CurrentRows);
						if (dv0.Count > 0) {
							DataRowView	dr0 = dv0[0];
							if (dv3.Count == 1) {
								dr0.BeginEdit();
								dr0["kinDb"] = 0;
								dr0["kinCr"] = 0;
								dr0.EndEdit();
							}else{
								dr0.BeginEdit();
								dr0.Delete();
								dr0.EndEdit();
							}
						}
					}


					// Example: a mstK2 row has mstK3 children 'X' and 'Y'. Deleting 'Y' removes
					// it; deleting 'X' afterwards only renames it to the mstK2 name, so the
					// level-2 node collapses and shows as a leaf.
					if (dv3.Count == 1) {
						DataRow dr2 = frmM.mstK2.Rows.Find(dr["pID"]) ;
						dr.BeginEdit();
						dr["mname"] = dr2["mname"] ;
						dr.EndEdit();
					}else{
						dr.BeginEdit();
						dr.Delete();
						dr.EndEdit();
					}

					// Only the first tblKacc row for this level and ID is deleted.
					DataView dv1 = new DataView(frmM.tblKacc, "kLevel=3 AND kID="+Id.ToString(), "", DataViewRowState.CurrentRows);
					if (dv1.Count > 0){
						DataRowView dr0 = dv1[0];
						dr0.BeginEdit();
						dr0.Delete();
						dr0.EndEdit();
					}

					// Reselects the parent by position; its index is unchanged because only a
					// child went away.
					Ktree_Load(sender, e);
					treeView1.SelectedNode = 
						treeView1.Nodes[Nd].Nodes[lv1].Nodes[lv2];
				}else if (i == 2){
					lv2 = nd.Index;
					lv1 = nd.Parent.Index;
					Nd = nd.Parent.Parent.Index;
					DataView dv = new DataView(frmM.mstK, "asFlg = "+Nd.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
					DataView dv2 = new DataView(frmM.mstK2, "pID = " +dv[lv1]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
					DataView dv3 = new DataView(frmM.mstK3, "pID = " +dv2[lv2]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

					long	Id;
					Id = Convert.ToInt64(dv2[lv2]["ID"]);
					DataRow	dr = frmM.mstK2.Rows.Find(Id);

					//削除しようとする科目が、振替伝票で使用されているかのチェック
					DataView dv4 = new DataView(frmM.mstK3, "pID = " +dr["ID"].ToString(), "ID ASC", DataViewRowState.CurrentRows);

					DataView dwk = new DataView(frmM.tblTr, "(kpID="+Id.ToString()+" OR spID="+Id.ToString()+") AND (pID>=0)", "ID ASC", DataViewRowState.CurrentRows);
					if (dwk.Count>0){
						MessageBox.Show("使用しているデータがあるため削除できません。");
						return;
					}

					if (MessageBox.Show("「"+dr["mname"].ToString()+"」 を削除します。", "確認", MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) == DialogResult.No) {
						return ;
					}

					// k is fixed before the loop and each pass takes dv4[0], because a deleted row
					// leaves the CurrentRows view and the next child moves to position 0. When the
					// row is renamed instead, dv4 holds one row and the loop runs once.
					for (int k=dv4.Count, j=0; j<k; j++){			//取引伝票テーブルの更新
						DataRowView dr2 = dv4[0];

						if (Nd > 1) {
							DataView dv0 = new DataView(frmM.tblTr, "pID<0 AND spID="+Id.ToString() , "ID ASC", DataViewRowState.CurrentRows);
							if (dv0.Count > 0) {
								DataRowView dr0 = dv0[0];
								// Both counts equal 1 means this mstK2 row is the only child of
								// its mstK row and has a single mstK3 child. The chain is then
								// kept and renamed to the mstK name, which collapses the level-1
								// node.
								if (dv2.Count == 1 && dv3.Count == 1) {
									dr0.BeginEdit();
									dr0["kinDb"] = 0;
									dr0["kinCr"] = 0;
									dr0.EndEdit();
								}else{
									dr0.BeginEdit();
									dr0.Delete();
									dr0.EndEdit();
								}
							}
						}


						if (dv2.Count == 1 && dv3.Count == 1) {
							DataRow dr3 = frmM.mstK.Rows.Find(dr["pID"]);
							dr2.BeginEdit();
							dr2["mname"] = dr3["mname"] ;
							dr2.EndEdit();
						}else{
							dr2.BeginEdit();
							dr2.Delete();
							dr2.EndEdit();
						}
					}

					// The mstK2 row itself is kept and renamed only when it is its parent's only
					// child.
					if (dv2.Count == 1) {
						DataRow dr2 = frmM.mstK.Rows.Find(dr["pID"]) ;
						dr.BeginEdit();
						dr["mname"] = dr2["mname"] ;
						dr.EndEdit();
					}else{
						dr.BeginEdit();
						dr.Delete();
						dr.EndEdit();
					}

					DataView dv1 = new DataView(frmM.tblKacc, "kLevel=2 AND kID="+Id.ToString(), "", DataViewRowState.CurrentRows);
					if (dv1.Count > 0){
						DataRowView dr0 = dv1[0];
						dr0.BeginEdit();
						dr0.Delete();
						dr0.EndEdit();
					}

					Ktree_Load(sender, e);
					treeView1.SelectedNode = treeView1.Nodes[Nd].Nodes[lv1];
				}else if (i == 1){
					lv1 = nd.Index;
					Nd = nd.Parent.Index;
					DataView dv = new DataView(frmM.mstK, "asFlg = "+Nd.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
					DataView dv2 = new DataView(frmM.mstK2, "pID = " +dv[lv1]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);

					long	Id;
					Id = Convert.ToInt64(dv[lv1]["ID"]);
			
					// IDs equal to frmM.MAeID or frmM.CReID are refused outright.
					if (Id == frmM.MAeID || Id == frmM.CReID){
						MessageBox.Show("この科目は削除できません");
						return;
					}

					DataRow	dr = frmM.mstK.Rows.Find(Id);

					//削除しようとする科目が、振替伝票で使用されているかのチェック
					DataView dv4 = new DataView(frmM.mstK2, "pID = " +dr["ID"].ToString(), "ID ASC", DataViewRowState.CurrentRows);

					DataView dwk = new DataView(frmM.tblTr, "(kppID="+Id.ToString()+" OR sppID="+Id.ToString()+") AND (pID>=0)", "ID ASC", DataViewRowState.CurrentRows);
					if (dwk.Count>0){
						MessageBox.Show("使用しているデータがあるため削除できません。");
						return;
					}

					if (MessageBox.Show("「"+dr["mname"].ToString()+"」 を削除します。", "確認", MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) == DialogResult.No) {
						return ;
					}

					// Same fixed-count loop, nested. For each mstK2 child, every mstK3 child is
					// deleted, along with one pID<0 tblTr row matched on sppID for roots 2 to 4;
					// then the mstK2 row is deleted.
					for (int k=dv4.Count, j=0; j<k; j++){			//取引伝票テーブルの更新
						DataRowView dr2 = dv4[0];

						DataView dv3 = new DataView(frmM.mstK3, "pID = " +dr2["ID"].ToString(), "ID ASC", DataViewRowState.CurrentRows);
						for (int m=dv3.Count, n=0; n<m; n++){
							DataRowView dr3 = dv3[0];

							if (Nd > 1) {
								DataView dv0 = new DataView(frmM.tblTr, "pID<0 AND sppID="+Id.ToString() , "ID ASC", DataViewRowState.CurrentRows);
								DataRowView dr0 = dv0[0];
								dr0.BeginEdit();
								dr0.Delete();
								dr0.EndEdit();
							}
							dr3.BeginEdit();
							dr3.Delete();
							dr3.EndEdit();
						}
						dr2.BeginEdit();
						dr2.Delete();
						dr2.EndEdit();
					}


					dr.BeginEdit();
					dr.Delete();
					dr.EndEdit();

					DataView dv1 = new DataView(frmM.tblKacc, "kLevel=1 AND kID="+Id.ToString(), "", DataViewRowState.CurrentRows);
					if (dv1.Count > 0){
						DataRowView dr0 = dv1[0];
						dr0.BeginEdit();
						dr0.Delete();
						dr0.EndEdit();
					}

					Ktree_Load(sender, e);
					treeView1.SelectedNode = treeView1.Nodes[Nd];

				}
			}
		}

		/// <summary>
		/// Shared by button1 and the selection menu item. Stores the chosen node's path in Nd and
		/// lv1 to lv3, sets DialogResult to OK and closes; a node that does not qualify leaves the
		/// form open.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			TreeNode	nd;

			nd = treeView1.SelectedNode; // 現在のノード

			if (nd != null){

				int	i;

				// With allselflg, any node is accepted and the levels below the chosen one are set
				// to -10.
				if (allselflg){
					if (nd.Level >=0 ){
						i = nd.Level;
						switch (i){
							case 3:
								lv3 = nd.Index ;
								lv2 = nd.Parent.Index ;
								lv1 = nd.Parent.Parent.Index ;
								Nd = nd.Parent.Parent.Parent.Index ;
								break;
							case 2:
								lv3 = -10;
								lv2 = nd.Index ;
								lv1 = nd.Parent.Index ;
								Nd = nd.Parent.Parent.Index ;
								break;
							case 1:
								lv3 = -10;
								lv2 = -10;
								lv1 = nd.Index ;
								Nd = nd.Parent.Index ;
								break;
							case 0:
								lv3 = -10;
								lv2 = -10;
								lv1 = -10;
								Nd = nd.Index ;
								break;
						}

						this.DialogResult = DialogResult.OK;
						Close();
					}
				}else if (nd.FirstNode == null && nd.Level > 0) {
					i = nd.Level;
					switch (i){
						case 3:
							lv3 = nd.Index ;
							lv2 = nd.Parent.Index ;
							lv1 = nd.Parent.Parent.Index ;
							Nd = nd.Parent.Parent.Parent.Index ;
							break;
						case 2:
							lv3 = 0;
							lv2 = nd.Index ;
							lv1 = nd.Parent.Index ;
							Nd = nd.Parent.Parent.Index ;
							break;
						case 1:
							lv3 = 0;
							lv2 = 0;
							lv1 = nd.Index ;
							Nd = nd.Parent.Index ;
							break;
					}

					this.DialogResult = DialogResult.OK;
					Close();
				}
			}
		}

		// 選択確定した最下位の科目（mstK3）の行
		internal DataRow leaf()
		{
			// Walks the same filtered and sorted views as Ktree_Load using Nd and lv1 to lv3. It
			// expects real row positions, as button1_Click sets them without allselflg or for a
			// level-3 node.
			DataView dVk = new DataView(frmM.mstK, "asFlg=" + Nd.ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
			DataView dVk2 = new DataView(frmM.mstK2, "pID=" + dVk[lv1]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
			DataView dVk3 = new DataView(frmM.mstK3, "pID=" + dVk2[lv2]["ID"].ToString(), "sNum DESC,ID ASC", DataViewRowState.CurrentRows);
			return dVk3[lv3].Row;
		}

		/// <summary>
		/// After a double-click on a node, moves the mouse pointer to the centre of button1.
		/// Example: with the layout from InitializeComponent at (179, 229) and size 81 by 22, the
		/// client point is (219, 240), which is then converted to screen coordinates.
		/// </summary>
		private void treeView1_NodeMouseDoubleClick_1(object sender, TreeNodeMouseClickEventArgs e)
		{
			Point p2 = new Point(button1.Left, button1.Top);
			p2 = new Point(p2.X + button1.Width / 2, p2.Y + button1.Height / 2);
			Cursor.Position = this.PointToScreen(p2);
		}

		/// <summary>
		/// Disposes the components container, which owns contextMenuStrip0, before the base form
		/// cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the tree, context menu and button and wires their events. Both the 選択確定 menu
		/// item and button1 call button1_Click, and Load calls Ktree_Load, which clears the three
		/// nodes added here.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			TreeNode treeNode1 = new TreeNode("費用収益科目");
			TreeNode treeNode2 = new TreeNode("現預金科目");
			TreeNode treeNode3 = new TreeNode("その他資産負債科目");
			treeView1 = new TreeView();
			contextMenuStrip0 = new ContextMenuStrip(components);
			選択ToolStripMenuItem = new ToolStripMenuItem();
			toolStripSeparator2 = new ToolStripSeparator();
			編集ToolStripMenuItem = new ToolStripMenuItem();
			新規作成ToolStripMenuItem = new ToolStripMenuItem();
			toolStripSeparator1 = new ToolStripSeparator();
			削除ToolStripMenuItem = new ToolStripMenuItem();
			button1 = new Button();
			contextMenuStrip0.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			treeView1.ContextMenuStrip = contextMenuStrip0;
			treeView1.Dock = DockStyle.Top;
			treeView1.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			treeView1.Location = new Point(0, 0);
			treeView1.Name = "treeView1";
			treeNode1.Name = "ノード0";
			treeNode1.Text = "費用収益科目";
			treeNode2.Name = "ノード1";
			treeNode2.Text = "現預金科目";
			treeNode3.Name = "ノード2";
			treeNode3.Text = "その他資産負債科目";
			treeView1.Nodes.AddRange(new TreeNode[] {
				treeNode1,
				treeNode2,
				treeNode3});
			treeView1.Size = new Size(284, 216);
			treeView1.TabIndex = 0;
			treeView1.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(treeView1_NodeMouseDoubleClick_1);
			treeView1.MouseDown += new MouseEventHandler(treeView1_MouseDown);
			// 
			// contextMenuStrip0
			// 
			contextMenuStrip0.AllowDrop = true;
			contextMenuStrip0.Items.AddRange(new ToolStripItem[] {
				選択ToolStripMenuItem,
				toolStripSeparator2,
				編集ToolStripMenuItem,
				新規作成ToolStripMenuItem,
				toolStripSeparator1,
				削除ToolStripMenuItem});
			contextMenuStrip0.Name = "contextMenuStrip0";
			contextMenuStrip0.Size = new Size(153, 126);
			// 
			// 選択ToolStripMenuItem
			// 
			選択ToolStripMenuItem.Name = "選択ToolStripMenuItem";
			選択ToolStripMenuItem.Size = new Size(152, 22);
			選択ToolStripMenuItem.Text = "選択確定";
			選択ToolStripMenuItem.Click += new EventHandler(button1_Click);
			// 
			// toolStripSeparator2
			// 
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new Size(149, 6);
			// 
			// 編集ToolStripMenuItem
			// 
			編集ToolStripMenuItem.Name = "編集ToolStripMenuItem";
			編集ToolStripMenuItem.Size = new Size(152, 22);
			編集ToolStripMenuItem.Text = "編集";
			編集ToolStripMenuItem.Click += new EventHandler(編集ToolStripMenuItem_Click);
			// 
			// 新規作成ToolStripMenuItem
			// 
			新規作成ToolStripMenuItem.Name = "新規作成ToolStripMenuItem";
			新規作成ToolStripMenuItem.Size = new Size(152, 22);
			新規作成ToolStripMenuItem.Text = "新規作成";
			新規作成ToolStripMenuItem.Click += new EventHandler(新規作成ToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new Size(149, 6);
			// 
			// 削除ToolStripMenuItem
			// 
			削除ToolStripMenuItem.Name = "削除ToolStripMenuItem";
			削除ToolStripMenuItem.Size = new Size(152, 22);
			削除ToolStripMenuItem.Text = "削除";
			削除ToolStripMenuItem.Click += new EventHandler(削除ToolStripMenuItem_Click);
			// 
			// button1
			// 
			button1.FlatStyle = FlatStyle.Flat;
			button1.Location = new Point(179, 229);
			button1.Name = "button1";
			button1.Size = new Size(81, 22);
			button1.TabIndex = 1;
			button1.Text = "選択確定";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new EventHandler(button1_Click);
			// 
			// Ktree
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Cornsilk;
			this.ClientSize = new Size(284, 263);
			this.Controls.Add(button1);
			this.Controls.Add(treeView1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Ktree";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "科目選択";
			this.Load += new EventHandler(Ktree_Load);
			contextMenuStrip0.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
