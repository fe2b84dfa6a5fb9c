/*
 * Checks the printed output of the reports: page count, that all ink stays inside a margin,
 * landscape layout for the graphs, and that a real print job reaches the PDF folder. Pages renders
 * a form's document through PreviewPrintController to get page images. Ink finds the box around
 * the non-white pixels of one image, and OnePortraitPage combines the two.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PELVORIO.Tests
{
    public class PrintTests
    {
        static T F<T>(object f, string name) { return Ui.Field<T>(f, name); }

        // 印刷プレビューを開いて閉じ、同じ文書をプレビュー用コントローラで印刷したページを返す
        static PreviewPageInfo[] Pages(Form f)
        {
            // Opening the preview first runs the form's own preview path. The document is then
            // printed again to a controller whose pages can be read back.
            Ui.Answer(() => Ui.Click(f, "印刷プレビューToolStripMenuItem_Click"), p => { Application.DoEvents(); p.Close(); });
            PrintDocument d = F<PrintDocument>(f, "printDocument1");
            PreviewPrintController c = new PreviewPrintController();
            d.PrintController = c;
            d.Print();
            return c.GetPreviewPageInfo();
        }

        // 白以外の画素を囲む矩形
        static Rectangle Ink(Image page)
        {
            // Drawing onto a white 32-bit canvas turns transparent page pixels white, so only
            // drawn pixels count as ink.
            Bitmap b = new Bitmap(page.Width, page.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                g.DrawImage(page, 0, 0, b.Width, b.Height);
            }
            // l and t start past the far edges and r and btm before the near edges, so the first
            // ink pixel sets all four.
            int l = b.Width, t = b.Height, r = -1, btm = -1;
            BitmapData bd = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            int[] px = new int[b.Width * b.Height];
            // Copies the locked pixels into an int array, one ARGB value per pixel, for comparison
            // with white's ARGB value.
            System.Runtime.InteropServices.Marshal.Copy(bd.Scan0, px, 0, px.Length);
            b.UnlockBits(bd);
            for (int y = 0; y < b.Height; y++)
                for (int x = 0; x < b.Width; x++)
                    if (px[y * b.Width + x] != Color.White.ToArgb())
                    {
                        l = Math.Min(l, x); r = Math.Max(r, x);
                        t = Math.Min(t, y); btm = Math.Max(btm, y);
                    }
            // r and btm are inclusive pixel indexes, hence the + 1 for FromLTRB.
            return Rectangle.FromLTRB(l, t, r + 1, btm + 1);
        }

        // 縦置きの帳票：1ページで、すべて余白の内側に収まる
        static void OnePortraitPage(Form f)
        {
            PreviewPageInfo[] p = Pages(f);
            Assert.Single(p);
            Rectangle ink = Ink(p[0].Image);
            Assert.False(ink.IsEmpty);
            // The allowed area leaves 50 pixels on every side of the page image, and the failure
            // message shows the ink box.
            Assert.True(new Rectangle(50, 50, p[0].Image.Width - 100, p[0].Image.Height - 100).Contains(ink), ink.ToString());
        }

        // 印刷プレビューの後の印刷：既定のプリンタ（cups-pdf）が ~/PDF に 1 つ書く
        static void PrintsToPdf(Form f)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
            // Counts the existing PDFs first, so that one new file can be detected.
            int before = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf").Length : 0;
            Ui.Answer(() => Ui.Click(f, "印刷ToolStripMenuItem_Click"), Ui.Button("OK"));
            // Polls up to 100 times at 200 ms, about 20 seconds, until the folder exists and holds
            // more PDFs than before.
            for (int i = 0; i < 100 && (!Directory.Exists(dir) || Directory.GetFiles(dir, "*.pdf").Length == before); i++)
                System.Threading.Thread.Sleep(200);
            Assert.Equal(before + 1, Directory.GetFiles(dir, "*.pdf").Length);
        }

        [Fact]
        public void BalanceSheetPrintsToPdf()
        {
            Main m = Ui.SmallBook();
            Ui.Report(m, "資産負債残高", f => {
                OnePortraitPage(f);
                PrintsToPdf(f);
            });
        }

        [Fact]
        public void CircleGraphPrintsToPdf()
        {
            Main m = Ui.SmallBook();
            Ui.Report(m, "円グラフ", f => {
                Assert.Single(Pages(f));
                PrintsToPdf(f);
            });
        }

        [Fact]
        public void ProfitLossPageStaysInside()
        {
            Main m = Ui.SmallBook();
            Ui.Report(m, "損益計算", f => {
                // June 2026 is chosen so the page holds SmallBook's June figures.
                F<DateTimePicker>(f, "dateTimePicker2").Value = new DateTime(2026, 6, 1);
                F<DateTimePicker>(f, "dateTimePicker3").Value = new DateTime(2026, 6, 30);
                Ui.Click(f, "button1_Click");
                OnePortraitPage(f);
            });
        }

        [Fact]
        public void CashFlowAndComparisonPages()
        {
            Main m = Ui.SmallBook();
            Ui.Report(m, "キャッシュフロー", f => OnePortraitPage(f));
            Ui.Report(m, "比較分析", f => OnePortraitPage(f));
        }

        [Fact]
        public void GraphPages()
        {
            Main m = Ui.SmallBook();
            Ui.Report(m, "円グラフ", f => {
                F<NumericUpDown>(f, "numericUpDown1").Value = 2026;
                F<ComboBox>(f, "comboBoxMth").SelectedIndex = 6;
                Ui.Click(f, "button1_Click");
                Assert.Single(Pages(f));
            });
            foreach (string item in new[] { "月次推移", "月次キャッシュフロー" })
                Ui.Answer(() => Ui.Click(m, item + "ToolStripMenuItem_Click"), f => {
                    F<Button>(f, "buttonG").PerformClick();
                    f.Close();
                }, g => {
                    // Lets the graph draw before it is printed.
                    Application.DoEvents();
                    PreviewPageInfo[] p = Pages(g);
                    Assert.Single(p);
                    Assert.True(F<PrintDocument>(g, "printDocument1").DefaultPageSettings.Landscape);
                    Assert.False(Ink(p[0].Image).IsEmpty);
                    g.Close();
                });
        }
    }
}
