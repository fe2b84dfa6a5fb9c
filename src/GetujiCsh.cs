/*
 * Reuses the Getuji table with a different set of master rows, a different per-row value and
 * GraphCsh. The constructor overwrites the base filters after the base constructor runs and before
 * Load calls dspList.
 */
using System;
using System.Data;

namespace PELVORIO
{
	// 月次キャッシュフロー：現預金以外の科目ごとに、現預金との出入りを12か月並べる
	public class GetujiCsh : Getuji {
		public GetujiCsh()
		{
			kFilter = "asFlg<>2";
			lossFilter = "asFlg<0";		// syu は全行の合計（正味の出入り）
			buttonB.Visible = false;
			this.Name = "GetujiCsh";
			this.Text = "月次キャッシュフロー";
		}

		// 現預金が借方側なら 貸方-借方、相手側なら 借方-貸方（Cf と同じ）
		protected override long amount(DataRow r, bool kSide, bool sSide)
		{
			bool kCash = Convert.ToInt64(r["kpppID"]) == 2, sCash = Convert.ToInt64(r["spppID"]) == 2;
			long db = Convert.ToInt64(r["kinDb"]), cr = Convert.ToInt64(r["kinCr"]);
			// A row adds nothing unless exactly one side has 2 in kpppID or spppID.
			if (kCash == sCash) {
				return 0;
			}
			return kCash ? cr - db : db - cr;
		}

		protected override void showGraph(int sType)
		{
			GraphCsh frm = new GraphCsh();
			frm.frmMain = frmM;
			frm.frmGT = this;
			frm.Ft = Ft;
			frm.MaxW = MaxW;
			frm.sType = sType;
			frm.ShowDialog();
		}
	}
}
