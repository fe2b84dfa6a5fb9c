/*
 * Draws twelve-month cash-flow charts into a bitmap shown in pictureBox1, and draws the same chart
 * again on a printed page. Graph_Load builds a 40-colour palette and matching round icons for the
 * legend list, and stores the picture box size. GraphK2_Shown then picks graphLine or graph30net
 * by sType. Every chart goes through the same steps: find the data range, choose a power-of-ten
 * step, round the range to whole steps, draw gridlines with value labels, draw date labels
 * counting back from MaxW, then plot the values with the newest month at the right. All numbers
 * come from frmGT, and frmMain, frmGT, Ft, MaxW and sType must be assigned before the form loads
 * and is shown.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace PELVORIO
{
    public partial class GraphCsh : Form
    {
        /// <summary>
        /// Supplies the window icon and back colour read in Graph_Load, so it must be set before
        /// the form loads.
        /// </summary>
        internal Main frmMain;
        /// <summary>
        /// Source of every plotted number: syu holds twelve values for the net chart, selkamoku
        /// lists the primary keys of the chosen rows, and dTblHst2 holds those rows, with twelve
        /// monthly amounts in columns 4 to 15 and the legend text in column "kamoku".
        /// </summary>
        internal GetujiCsh frmGT;
        /// <summary>
        /// When true, the date labels step back from MaxW by months; when false, they step back by
        /// years, still printed as yy/MM.
        /// </summary>
        internal bool getuFlg = true;

        /// <summary>
        /// A value of 1 selects the line chart, on screen and in print; any other value selects the
        /// net bar chart.
        /// </summary>
        internal int sType;
        /// <summary>
        /// Date of the rightmost (newest) column; every other date label is counted back from it.
        /// </summary>
        internal DateTime MaxW;
        /// <summary>
        /// Font of the legend list; its family name is reused at 11 and 13 points for the printed
        /// legend and title.
        /// </summary>
        internal Font Ft;
        /// <summary>
        /// Chooses what the net chart's range scan reads: 0 scans zeros, while 1 and 2 both read
        /// frmGT.syu. The bars themselves always read syu.
        /// </summary>
        int kirikae = 2;
        /// <summary>
        /// Holds one 9-pixel coloured circle per palette entry, so a legend item with image index k
        /// shows colour br[k].
        /// </summary>
        ImageList imageList;
        /// <summary>
        /// Picture box size captured in Graph_Load; all layout, including the printed page, is
        /// computed from these values rather than from the paper size.
        /// </summary>
        int picbW, picbH;
        /// <summary>
        /// Forty-entry palette; selected row n is drawn in br[n % 40], so a selection of more than
        /// forty rows reuses colours.
        /// </summary>
        Color[] br;

        public GraphCsh()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Runs before any drawing: it sets the form's look, builds the palette and its legend
        /// icons, and stores the box size that every draw method and the print handler depend on.
        /// </summary>
        private void Graph_Load(object sender, EventArgs e)
        {
            Icon = frmMain.PELVORIOIcon;

            this.BackColor = frmMain.bscCol;

            listView1.Font = Ft;
            columnHeader1.Width = listView1.Width - 25;

            // Some colours occur twice: entries 30 to 39 mostly repeat entries 0 to 9, and Aqua
            // sits at both 4 and 13, so two rows can share a colour.
            br = new Color[40];
            br[0] = (Color.CornflowerBlue);
            br[1] = (Color.GreenYellow);
            br[2] = (Color.Violet);
            br[3] = (Color.Peru);
            br[4] = (Color.Aqua);
            br[5] = (Color.Gold);
            br[6] = (Color.RoyalBlue);
            br[7] = (Color.Fuchsia);
            br[8] = (Color.SeaGreen);
            br[9] = (Color.Purple);
            br[10] = (Color.DarkGoldenrod);
            br[11] = (Color.Thistle);
            br[12] = (Color.Lime);
            br[13] = (Color.Aqua);
            br[14] = (Color.Red);
            br[15] = (Color.DimGray);
            br[16] = (Color.ForestGreen);
            br[17] = (Color.Indigo);
            br[18] = (Color.Magenta);
            br[19] = (Color.SteelBlue);
            br[20] = (Color.DarkKhaki);
            br[21] = (Color.Olive);
            br[22] = (Color.DarkOrange);
            br[23] = (Color.LimeGreen);
            br[24] = (Color.DodgerBlue);
            br[25] = (Color.DarkOrchid);
            br[26] = (Color.SpringGreen);
            br[27] = (Color.DarkBlue);
            br[28] = (Color.DeepPink);
            br[29] = (Color.Coral);
            br[30] = (Color.CornflowerBlue);
            br[31] = (Color.GreenYellow);
            br[32] = (Color.Violet);
            br[33] = (Color.Peru);
            br[34] = (Color.Sienna);
            br[35] = (Color.Gold);
            br[36] = (Color.RoyalBlue);
            br[37] = (Color.Fuchsia);
            br[38] = (Color.SeaGreen);
            br[39] = (Color.Purple);

            // Edge length of each icon in pixels; the ImageList size below must match the bitmaps
            // drawn in the loop.
            int w = 9;
            
            imageList = new ImageList();
            imageList.ImageSize = new Size(w, w);
            // ImageList defaults to 8-bit colour; 24-bit keeps the circles in the palette's own
            // colours.
            imageList.ColorDepth = ColorDepth.Depth24Bit;
            listView1.SmallImageList = imageList;

            // Images are added in palette order, so each ImageList index equals its br index; the
            // legend relies on that match.
            for (int i = 0; i < 40; i++)
            {
                Bitmap bmp = new Bitmap(w, w);
                Image img = bmp;
                Graphics g = Graphics.FromImage(img);

                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

                SolidBrush b = new SolidBrush(br[i]);

                // The ellipse fills the whole w-by-w square, giving a round marker as large as the
                // icon.
                g.FillEllipse(b, 0, 0, w, w);
                g.Dispose();

                imageList.Images.Add(img);
                b.Dispose();
            }

            // Graph_Load runs before Shown, so the draw methods always see these sizes set.
            picbW = pictureBox1.Width;
            picbH = pictureBox1.Height;
        }

        /// <summary>
        /// Draws one bar per month from frmGT.syu, oldest at the left. A bar rises from the zero
        /// line, or from the bottom when no value is negative, and a negative value hangs below the
        /// zero line.
        /// </summary>
        private void graph30net()
        {
            if (pictureBox1.Image != null) pictureBox1.Image.Dispose();
            pictureBox1.Image = null;

            // The net chart has no per-row colours, so the legend list is emptied.
            listView1.Items.Clear();

            // maxY starts at 0 and minY at a large number, so the scan finds the true minimum but
            // a maximum of at least 0; all-negative data therefore still gets a scale reaching up
            // to 0.
            double maxY = 0;
            double minY = 1000000000;

            //最大・最小
            for (int i = 0; i < 12; i++)
            {
                double j = 0;
                if (kirikae == 0)
                {
                    j = 0;
                }
                else if (kirikae == 1)
                {
                    j = frmGT.syu[i];
                }
                else if (kirikae == 2)
                {
                    j = frmGT.syu[i];
                }

                if (j > maxY)
                {
                    maxY = j;
                }

                if (j < minY)
                {
                    minY = j;
                }
            }

            int maxX = 12;
            double d = maxY - minY;
            // A flat series, such as twelve zero months, would give a zero range; it is widened to
            // 100 around the value, so all zeros scale from -50 to 50.
            if (d == 0)
            {
                d = 100;
                maxY += 50;
                minY -= 50;
            }

            // Finds the smallest power of ten d1 with d1 >= d / 10, used as the gridline step. For
            // a range of 3500 the quotients 350, 35 and 3.5 are all above 1, and 0.35 stops the
            // loop at d1 = 1000. d1 starts at 1 and only grows, so it is never below 1.
            long d1 = 1;
            double d2;
            while (true)
            {
                d2 = d / 10 / d1;
                if (d2 <= 1)
                {
                    break;
                }
                d1 *= 10;
            }

            // Rounds minY down and maxY up to whole steps so gridlines fall on round values: with
            // a minimum of 1200, a maximum of 4700 and d1 of 1000, the scale runs from 1000 to
            // 5000. A negative minimum is rounded away from zero, so -1200 becomes -2000.
            if (minY >= 0)
            {
                minY = (int)(minY / d1) * d1;
            }
            else
            {
                minY = -1 * (Math.Ceiling(Math.Abs(minY / d1)) * d1);
            }

            if (maxY >= 0)
            {
                maxY = (Math.Ceiling(maxY / d1) * d1);
            }
            else
            {
                maxY = 0;
            }

            // Number of bands between minY and maxY, 4 in the 1000-to-5000 example. Each pixel
            // position divides by d3; with a nonzero range the rounded ends are at least one step
            // apart, so d3 is at least 1 here.
            int d3 = (int)((maxY - minY) / d1);

            // Layout in pixels: pw is the left margin for value labels, mh the bottom margin for
            // date labels, mh2 the top margin and p1h the plot height. With the 484-pixel box p1h
            // is 439, so the bottom gridline sits at y = 454 and the top one at y = 15.
            int pw = 100;
            int mh = 30;
            int mh2 = 15;
            int p1h = picbH - mh - mh2;//p1h：層の高さ、d3：層の数

            // Each call draws on a fresh bitmap the size of the box and shows it; the Graphics is
            // disposed and the box refreshed at the end.
            Bitmap bmp = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            pictureBox1.Image = bmp;
            Graphics g = Graphics.FromImage(pictureBox1.Image);

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

            // Right alignment puts each value label flush against the right side of the 80-pixel
            // column left of the gridlines.
            StringFormat f2 = new StringFormat();
            f2.Alignment = StringAlignment.Far;

            int mw = 20;
            //罫線
            for (int i = 0; i <= d3; i++)
            {
                // Gridline i is p1h / d3 * i pixels above the bottom; its label box is raised 10
                // pixels so the text sits about level with the line.
                RectangleF LabelRect = new RectangleF(0, p1h + mh2 - (int)((double)p1h / d3 * i) - 10, 80, 30);
                // A step of 10 or more prints whole numbers with thousands separators; a step of 1
                // prints one decimal place.
                if (d1 >= 10)
                {
                    g.DrawString(string.Format("{0:#,##0}", minY + i * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect, f2);
                }
                else if (d1 >= 1)
                {
                    g.DrawString(string.Format("{0:0.0}", minY + i * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect, f2);
                }
                else
                {
                    g.DrawString(string.Format("{0:0.000}", minY + i * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect, f2);
                }
                Pen p = Pens.Orange;
                // The gridline at value 0 is green so the zero level stands out; the others are
                // orange.
                if (minY + i * d1 == 0)
                {
                    p = Pens.Green;
                }
                g.DrawLine(p, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * i), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * i));

                // With three or fewer bands, each band gets nine white lines at tenths and a
                // labelled yellow-green half line; with four or five bands, only an unlabelled
                // half line is added. The test i < d3 keeps these lines out of the space above the
                // top gridline.
                if (d3 <= 3 && i < d3)
                {
                    for (int j = 1; j < 10; j++)
                    {
                        g.DrawLine(Pens.White, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.1 * j)), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.1 * j)));
                    }

                    g.DrawLine(Pens.GreenYellow, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)));
                    RectangleF LabelRect2 = new RectangleF(0, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)) - 10, 80, 30);
                    if (d1 >= 10)
                    {
                        g.DrawString(string.Format("{0:#,##0}", minY + (i + 0.5) * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect2, f2);
                    }
                    else if (d1 >= 1)
                    {
                        g.DrawString(string.Format("{0:0.0}", minY + (i + 0.5) * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect2, f2);
                    }
                    else
                    {
                        g.DrawString(string.Format("{0:0.000}", minY + (i + 0.5) * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect2, f2);
                    }
                }
                else if (d3 <= 5 && i < d3)
                {
                    g.DrawLine(Pens.GreenYellow, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)));
                }
            }

            // d6 is the number of months each date label covers: ceil(12 / 10) = 2, giving d7 = 6
            // gaps and seven labels. p1w is the plot width, 472 for the 592-pixel box.
            int d6 = (int)Math.Ceiling(maxX / 10.0);
            int d7 = maxX / d6;
            int p1w = picbW - pw - mw;//p1w：横の長さ、d7：横の数

            //横ラベル
            for (int i = 0; i <= d7; i++)
            {
                string s1;
                // Label i starts p1w * d6 / 12 * i pixels left of x = picbW - 35, which is 557 for
                // the 592-pixel box, so labels are about 79 pixels apart. It reads MaxW moved back
                // i * d6 months, or i * d6 years when getuFlg is false.
                if (getuFlg)
                {
                    s1 = string.Format("{0:yy/MM}", MaxW.AddMonths(-i * d6));
                    g.DrawString(s1, new Font("MSP ゴシック", 9), System.Drawing.Brushes.Blue, (float)(picbW - 35 - (int)((double)p1w * d6 / maxX * i)), (float)(picbH - mh));
                }
                else
                {
                    s1 = string.Format("{0:yy/MM}", MaxW.AddYears(-i * d6));
                    g.DrawString(s1, new Font("MSP ゴシック", 9), System.Drawing.Brushes.Blue, (float)(picbW - 35 - (int)((double)p1w * d6 / maxX * i)), (float)(picbH - mh));
                }
            }

            double d4 = 0;
            // Column l sits l / 12 of p1w left of the right edge and shows syu[11 - l], so syu[11]
            // is the rightmost (newest) bar and syu[0] the leftmost.
            for (int l = 0; l < 12; l++)
            {
                d4 = 0;
                int j = l;
                int px = picbW - mw - (int)((double)j / maxX * p1w);

                // Alpha 150 makes the fill partly transparent so gridlines show through; the
                // outline uses the opaque colour.
                SolidBrush sb = new SolidBrush(Color.FromArgb(150, br[0]));
                Pen p = new Pen(br[0]);

                d4 = Convert.ToDouble(frmGT.syu[11 - l]);

                double d5 = 0;
                int py;
                // A positive bar runs from its top py down to the base d5. The base is the bottom
                // of the plot (minY) when no value is negative, and the zero line otherwise.
                if (d4 >= 0)
                {
                    py = picbH - mh - (int)((d4 - minY) * p1h / d3 / d1);
                    if (minY >= 0)
                    {
                        d5 = minY;
                    }
                    else
                    {
                        d5 = 0;
                    }
                }
                else
                {
                    // A negative value is moved into d5 and d4 is set to 0, so the bar starts at
                    // the zero line and extends down by its size. With minY -2000, d1 1000, d3 5
                    // and p1h 439, the value -1500 gives py = 454 - 175 = 279 and a height of 131
                    // pixels.
                    py = picbH - mh - (int)((-minY) * p1h / d3 / d1);
                    d5 = d4;
                    d4 = 0;
                }

                // Heights are cut to whole pixels before drawing, so a very small value gives a
                // zero-height bar that shows only its outline.
                g.FillRectangle(sb, px - 10, py, 20, (int)((d4 - d5) * p1h / d3 / d1));
                g.DrawRectangle(p, px - 10, py, 20, (int)((d4 - d5) * p1h / d3 / d1));
                sb.Dispose();
                p.Dispose();
            }

            g.Dispose();
            pictureBox1.Refresh();
        }

        /// <summary>
        /// Draws stacked bars: for each month, the absolute amounts of the selected rows are piled
        /// from the bottom, with the first selected row lowest and each row in its own palette
        /// colour.
        /// </summary>
        private void graph30Bar()
        {
            if (pictureBox1.Image != null) pictureBox1.Image.Dispose();
            pictureBox1.Image = null;

            listView1.Items.Clear();

            double maxY = 0;
            double minY = 1000000000;

            //最大・最小
            for (int i = 0; i < 12; i++)
            {
                double j = 0;

                // The scale is set by the tallest stack, the sum of absolute amounts in month
                // column 4 + i over all selected rows. Every key in selkamoku must be a primary
                // key of dTblHst2; Find returns null for a missing key, and indexing that result
                // would throw.
                foreach (long l in frmGT.selkamoku)
                {
                    DataRow dr = frmGT.dTblHst2.Rows.Find(l);
                    j += Math.Abs(Convert.ToDouble(dr[4 + i]));
                }

                if (j > maxY)
                {
                    maxY = j;
                }

                if (j < minY)
                {
                    minY = j;
                }
            }

            int maxX = 12;
            // Only the maximum matters, since stacks start at 0. With nothing to plot, the scale
            // becomes 0 to 100, with d1 = 10 and ten bands.
            double d = maxY;
            if (d == 0)
            {
                d = 100;
                maxY = 100;
            }

            long d1 = 1;
            double d2;
            while (true)
            {
                d2 = d / 10 / d1;
                if (d2 <= 1)
                {
                    break;
                }
                d1 *= 10;
            }

            // minY is forced to 0 after the step is chosen, so bars and labels are measured from
            // the bottom gridline.
            minY = 0;
            if (maxY >= 0)
            {
                maxY = (Math.Ceiling(maxY / d1) * d1);
            }
            else
            {
                maxY = 0;
            }

            int d3 = (int)((maxY - minY) / d1);

            int pw = 100;
            int mh = 30;
            int mh2 = 15;
            int p1h = picbH - mh - mh2;//p1h：層の高さ、d3：層の数

            Bitmap bmp = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            pictureBox1.Image = bmp;
            Graphics g = Graphics.FromImage(pictureBox1.Image);

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

            StringFormat f2 = new StringFormat();
            f2.Alignment = StringAlignment.Far;

            int mw = 20;

            //罫線
            for (int i = 0; i <= d3; i++)
            {
                RectangleF LabelRect = new RectangleF(0, p1h + mh2 - (int)((double)p1h / d3 * i) - 10, 80, 30);
                if (d1 >= 10)
                {
                    g.DrawString(string.Format("{0:#,##0}", minY + i * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect, f2);
                }
                else if (d1 >= 1)
                {
                    g.DrawString(string.Format("{0:0.0}", minY + i * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect, f2);
                }
                else
                {
                    g.DrawString(string.Format("{0:0.000}", minY + i * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect, f2);
                }
                Pen p = Pens.Orange;
                if (minY + i * d1 == 0)
                {
                    p = Pens.Green;
                }
                g.DrawLine(p, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * i), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * i));

                if (d3 <= 3 && i < d3)
                {
                    for (int j = 1; j < 10; j++)
                    {
                        g.DrawLine(Pens.White, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.1 * j)), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.1 * j)));
                    }

                    g.DrawLine(Pens.GreenYellow, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)));
                    RectangleF LabelRect2 = new RectangleF(0, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)) - 10, 80, 30);
                    if (d1 >= 10)
                    {
                        g.DrawString(string.Format("{0:#,##0}", minY + (i + 0.5) * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect2, f2);
                    }
                    else if (d1 >= 1)
                    {
                        g.DrawString(string.Format("{0:0.0}", minY + (i + 0.5) * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect2, f2);
                    }
                    else
                    {
                        g.DrawString(string.Format("{0:0.000}", minY + (i + 0.5) * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect2, f2);
                    }
                }
                else if (d3 <= 5 && i < d3)
                {
                    g.DrawLine(Pens.GreenYellow, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)));
                }
            }

            int d6 = (int)Math.Ceiling((double)maxX / 10);
            int d7 = maxX / d6;
            int p1w = picbW - pw - mw;//p1w：横の長さ、d7：横の数

            //横ラベル
            for (int i = 0; i <= d7; i++)
            {
                string s1;
                if (getuFlg)
                {
                    s1 = string.Format("{0:yy/MM}", MaxW.AddMonths(-i * d6));
                    g.DrawString(s1, new Font("MSP ゴシック", 9), Brushes.Blue, (float)(picbW - 35 - (int)((double)p1w * d6 / maxX * i)), (float)(picbH - mh));
                }
                else
                {
                    s1 = string.Format("{0:yy/MM}", MaxW.AddYears(-i * d6));
                    g.DrawString(s1, new Font("MSP ゴシック", 9), Brushes.Blue, (float)(picbW - 35 - (int)((double)p1w * d6 / maxX * i)), (float)(picbH - mh));
                }
            }

            double d4 = 0;
            int d5 = 0;
            // Legend rows run from the last selected key to the first, each keeping its own index
            // for the icon, so the list reads top-down in the same order as the stacked segments.
            for (int itemCnt = 0; itemCnt < frmGT.selkamoku.Count; itemCnt++)
            {
                DataRow dr = frmGT.dTblHst2.Rows.Find(frmGT.selkamoku[frmGT.selkamoku.Count - 1 - itemCnt]);
                string kamoku = dr["kamoku"].ToString();
                string[] li = { kamoku };
                ListViewItem item1 = new ListViewItem(li, (frmGT.selkamoku.Count - 1 - itemCnt) % 40);
                listView1.Items.Add(item1);
            }

            // Each month sits at the same x as in graph30net, and column 15 - item1 places month
            // column 15 at the right.
            for (int item1 = 0; item1 < 12; item1++)
            {
                d4 = 0;
                d5 = 0;
                int psubX = item1;
                int psubX2 = picbW - mw - (int)((double)psubX / maxX * p1w);

                // d4 is the running total in value units and d5 the pixel height already filled.
                // Each segment spans from d5 up to the new total's height, so rounding leaves no
                // gaps or overlaps. With a top of 800 the scale is 0 to 800 in eight bands of 100,
                // so amounts 300 and 500 give totals of 164 and 439 pixels and a second segment
                // 275 pixels high.
                for (int iItem = 0; iItem < frmGT.selkamoku.Count; iItem++)
                {
                    DataRow dr = frmGT.dTblHst2.Rows.Find(frmGT.selkamoku[iItem]);

                    // Math.Abs makes negative amounts stack upward like positive ones, matching
                    // the scan that set the scale.
                    d4 = Math.Abs(Convert.ToDouble(dr[15 - item1])) + d4;
                    int py = picbH - mh - (int)(d4 * p1h / d3 / d1);

                    SolidBrush sb = new SolidBrush(Color.FromArgb(150, br[iItem % 40]));
                    Pen p = new Pen(br[iItem % 40]);

                    g.FillRectangle(sb, psubX2 - 10, py, 20, (int)(d4 * p1h / d3 / d1) - d5);
                    g.DrawRectangle(p, psubX2 - 10, py, 20, (int)(d4 * p1h / d3 / d1) - d5);

                    d5 = (int)(d4 * p1h / d3 / d1);
                    sb.Dispose();
                    p.Dispose();
                }
            }
            g.Dispose();
            pictureBox1.Refresh();
        }

        /// <summary>
        /// Draws one polyline per selected row across the twelve months, each point a 10-pixel dot
        /// in the row's palette colour, with the legend listing rows in selection order.
        /// </summary>
        private void graphLine()
        {
            if (pictureBox1.Image != null) pictureBox1.Image.Dispose();
            pictureBox1.Image = null;

            listView1.Items.Clear();

            // The range covers every month of every selected row, and as in graph30net the maximum
            // is never below 0. With no rows selected, minY stays at 1000000000, d3 becomes
            // negative, and only the date labels are drawn.
            double maxY = 0;
            double minY = 1000000000;

            //最大・最小
            foreach (long l in frmGT.selkamoku)
            {
                DataRow dr = frmGT.dTblHst2.Rows.Find(l);

                for (int i = 0; i < 12; i++)
                {
                    double j = 0;

                    j = Convert.ToDouble(dr[4 + i]);

                    if (j > maxY)
                    {
                        maxY = j;
                    }

                    if (j < minY)
                    {
                        minY = j;
                    }
                }
            }

            int maxX = 12;
            double d = maxY - minY;
            if (d == 0)
            {
                d = 100;
                maxY += 50;
                minY -= 50;
            }

            long d1 = 1;
            double d2;
            while (true)
            {
                d2 = d / 10 / d1;
                if (d2 <= 1)
                {
                    break;
                }
                d1 *= 10;
            }

            if (minY >= 0)
            {
                minY = (int)(minY / d1) * d1;
            }
            else
            {
                minY = -1 * (Math.Ceiling(Math.Abs(minY / d1)) * d1);
            }

            if (maxY >= 0)
            {
                maxY = (Math.Ceiling(maxY / d1) * d1);
            }
            else
            {
                maxY = 0;
            }

            int d3 = (int)((maxY - minY) / d1);

            int pw = 100;
            int mh = 30;
            int mh2 = 15;
            int p1h = picbH - mh - mh2;//p1h：層の高さ、d3：層の数

            Bitmap bmp = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            pictureBox1.Image = bmp;
            Graphics g = Graphics.FromImage(pictureBox1.Image);

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

            StringFormat f2 = new StringFormat();
            f2.Alignment = StringAlignment.Far;

            int mw = 20;

            //罫線
            for (int i = 0; i <= d3; i++)
            {
                RectangleF LabelRect = new RectangleF(0, p1h + mh2 - (int)((double)p1h / d3 * i) - 10, 80, 30);
                if (d1 >= 10)
                {
                    g.DrawString(string.Format("{0:#,##0}", minY + i * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect, f2);
                }
                else if (d1 >= 1)
                {
                    g.DrawString(string.Format("{0:0.0}", minY + i * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect, f2);
                }
                else
                {
                    g.DrawString(string.Format("{0:0.000}", minY + i * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect, f2);
                }
                Pen p = Pens.Orange;
                if (minY + i * d1 == 0)
                {
                    p = Pens.Green;
                }
                g.DrawLine(p, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * i), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * i));

                if (d3 <= 3 && i < d3)
                {
                    for (int j = 1; j < 10; j++)
                    {
                        g.DrawLine(Pens.White, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.1 * j)), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.1 * j)));
                    }

                    g.DrawLine(Pens.GreenYellow, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)));
                    RectangleF LabelRect2 = new RectangleF(0, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)) - 10, 80, 30);
                    if (d1 >= 10)
                    {
                        g.DrawString(string.Format("{0:#,##0}", minY + (i + 0.5) * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect2, f2);
                    }
                    else if (d1 >= 1)
                    {
                        g.DrawString(string.Format("{0:0.0}", minY + (i + 0.5) * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect2, f2);
                    }
                    else
                    {
                        g.DrawString(string.Format("{0:0.000}", minY + (i + 0.5) * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect2, f2);
                    }
                }
                else if (d3 <= 5 && i < d3)
                {
                    g.DrawLine(Pens.GreenYellow, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)));
                }
            }

            int d6 = (int)Math.Ceiling((double)maxX / 10);
            int d7 = maxX / d6;
            int p1w = picbW - pw - mw;//p1w：横の長さ、d7：横の数

            //横ラベル
            for (int i = 0; i <= d7; i++)
            {
                string s1;
                if (getuFlg)
                {
                    s1 = string.Format("{0:yy/MM}", MaxW.AddMonths(-i * d6));
                    g.DrawString(s1, new Font("MSP ゴシック", 9), Brushes.Blue, (float)(picbW - 35 - (int)((double)p1w * d6 / maxX * i)), (float)(picbH - mh));
                }
                else
                {
                    s1 = string.Format("{0:yy/MM}", MaxW.AddYears(-i * d6));
                    g.DrawString(s1, new Font("MSP ゴシック", 9), Brushes.Blue, (float)(picbW - 35 - (int)((double)p1w * d6 / maxX * i)), (float)(picbH - mh));
                }
            }

            double d4 = 0;
            for (int itemCnt = 0; itemCnt < frmGT.selkamoku.Count; itemCnt++)
            {
                DataRow dr = frmGT.dTblHst2.Rows.Find(frmGT.selkamoku[itemCnt]);
                string kamoku = dr["kamoku"].ToString();
                string[] li = { kamoku };
                // Icon index itemCnt % 40 matches the colour br[iItem % 40] used for the same row
                // below.
                ListViewItem item1 = new ListViewItem(li, itemCnt % 40);
                listView1.Items.Add(item1);
            }

            int d5 = 0;
            // px0 and d5 hold the previous point; they are reset for each row so one row's line
            // never joins the next row's.
            for (int iItem = 0; iItem < frmGT.selkamoku.Count; iItem++)
            {
                DataRow dr = frmGT.dTblHst2.Rows.Find(frmGT.selkamoku[iItem]);
                int px0 = 0;
                d4 = 0;
                d5 = 0;
                for (int item1 = 0; item1 < 12; item1++)
                {
                    int psubX = item1;
                    int px = picbW - mw - (int)((double)psubX / maxX * p1w);

                    d4 = Convert.ToDouble(dr[15 - item1]);
                    // Points are measured from minY: y = picbH - mh - (value - minY) * p1h / d3 /
                    // d1, so a value equal to minY lands on the bottom gridline.
                    int py = picbH - mh - (int)((d4 - minY) * p1h / d3 / d1);

                    SolidBrush sb = new SolidBrush(br[iItem % 40]);
                    Pen p = new Pen(br[iItem % 40]);
                    g.FillEllipse(sb, px - 5, py - 5, 10, 10);

                    // The first point, the newest month at the right, has no predecessor; from the
                    // second point on, each point is joined to the one to its right.
                    if (item1 != 0)
                    {
                        g.DrawLine(p, px, py, px0, d5);
                    }

                    d5 = py;
                    px0 = px;
                    sb.Dispose();
                    p.Dispose();
                }
            }
            g.Dispose();
            pictureBox1.Refresh();
        }

        /// <summary>
        /// Runs after Graph_Load once the form is visible, so picbW, picbH and the palette are
        /// ready; it draws the chart chosen by sType.
        /// </summary>
        private void GraphK2_Shown(object sender, EventArgs e)
        {
            if (sType == 1)
            {
                graphLine();
            }
            else
            {
                graph30net();
            }
        }

        /// <summary>
        /// Landscape is set on the shared printDocument1 before the dialog opens, so both the
        /// printer dialog and the page passed to PrintPage use it.
        /// </summary>
        private void 印刷ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            printDocument1.DefaultPageSettings.Landscape = true;
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                printDocument1.PrintController = new System.Drawing.Printing.StandardPrintController();
                printDocument1.Print();
            }
        }

        /// <summary>
        /// Zoom 1 opens the preview at full size; the preview renders through
        /// printDocument1_PrintPage just as printing does.
        /// </summary>
        private void 印刷プレビューToolStripMenuItem_Click(object sender, EventArgs e)
        {
            printDocument1.DefaultPageSettings.Landscape = true;
            printPreviewDialog1.PrintPreviewControl.Zoom = 1;
            printPreviewDialog1.ShowDialog();
        }

        /// <summary>
        /// Redraws the current chart on one page: a title at the top-left margin, then the same
        /// scale, gridlines, date labels and plot as on screen, shifted by the page margins. Sizes
        /// still come from picbW and picbH, taken as page units. HasMorePages is never set, so
        /// printing stops after this page.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // f and its row height H space the printed legend; f3 and H3 size the title.
            Font f = new Font(Ft.Name, 11);
            int H = f.Height + 3;

            int x = e.MarginBounds.Left;
            int y = e.MarginBounds.Top;

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

            StringFormat f2 = new StringFormat();
            f2.Alignment = StringAlignment.Near;

            Font f3 = new Font(Ft.Name, 13);
            int H3 = f3.Height + 5;

            RectangleF NrTtl;
            string s1 = "";
            s1 = "キャッシュフローグラフ";
            NrTtl = new RectangleF(x, y, 800, H3);
            e.Graphics.DrawString(s1, f3, Brushes.Black, NrTtl, f2);

            // sType 1 prints the line chart with its legend; any other value prints the net bars,
            // as GraphK2_Shown does on screen.
            if (sType == 1)
            {
                // Uses the same range scan, step choice and rounding as graphLine; an empty
                // selection again leaves d3 negative, so only the title and date labels print.
                double maxY = 0;
                double minY = 1000000000;

                //最大・最小
                foreach (long l in frmGT.selkamoku)
                {
                    DataRow dr = frmGT.dTblHst2.Rows.Find(l);

                    for (int i = 0; i < 12; i++)
                    {
                        double j = 0;

                        j = Convert.ToDouble(dr[4 + i]);

                        if (j > maxY)
                        {
                            maxY = j;
                        }

                        if (j < minY)
                        {
                            minY = j;
                        }
                    }
                }

                int maxX = 12;
                double d = maxY - minY;
                if (d == 0)
                {
                    d = 100;
                    maxY += 50;
                    minY -= 50;
                }

                long d1 = 1;
                double d2;
                while (true)
                {
                    d2 = d / 10 / d1;
                    if (d2 <= 1)
                    {
                        break;
                    }
                    d1 *= 10;
                }

                if (minY >= 0)
                {
                    minY = (int)(minY / d1) * d1;
                }
                else
                {
                    minY = -1 * (Math.Ceiling(Math.Abs(minY / d1)) * d1);
                }

                if (maxY >= 0)
                {
                    maxY = (Math.Ceiling(maxY / d1) * d1);
                }
                else
                {
                    maxY = 0;
                }

                int d3 = (int)((maxY - minY) / d1);

                // The left and top plot edges are pushed in by the page margins, and the top also
                // clears the title, so p1h is y + 35 smaller than on screen and p1w is x smaller.
                int pw = x + 100;
                int mh = 30;
                int mh2 = y + 50;
                int p1h = picbH - mh - mh2;//p1h：層の高さ、d3：層の数

                StringFormat f2b = new StringFormat();
                f2b.Alignment = StringAlignment.Far;

                int mw = 20;
                //罫線
                for (int i = 0; i <= d3; i++)
                {
                    // Value labels are right-aligned in an 80-unit box that starts at the left
                    // page margin.
                    RectangleF LabelRect = new RectangleF(x, p1h + mh2 - (int)((double)p1h / d3 * i) - 10, 80, 30);
                    if (d1 >= 10)
                    {
                        e.Graphics.DrawString(string.Format("{0:#,##0}", minY + i * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect, f2b);
                    }
                    else if (d1 >= 1)
                    {
                        e.Graphics.DrawString(string.Format("{0:0.0}", minY + i * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect, f2b);
                    }
                    else
                    {
                        e.Graphics.DrawString(string.Format("{0:0.000}", minY + i * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect, f2b);
                    }
                    Pen p = Pens.Orange;
                    if (minY + i * d1 == 0)
                    {
                        p = Pens.Green;
                    }
                    e.Graphics.DrawLine(p, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * i), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * i));

                    if (d3 <= 3 && i < d3)
                    {
                        for (int j = 1; j < 10; j++)
                        {
                            e.Graphics.DrawLine(Pens.White, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.1 * j)), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.1 * j)));
                        }

                        e.Graphics.DrawLine(Pens.GreenYellow, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)));
                        RectangleF LabelRect2 = new RectangleF(x, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)) - 10, 80, 30);
                        if (d1 >= 10)
                        {
                            e.Graphics.DrawString(string.Format("{0:#,##0}", minY + (i + 0.5) * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect2, f2b);
                        }
                        else if (d1 >= 1)
                        {
                            e.Graphics.DrawString(string.Format("{0:0.0}", minY + (i + 0.5) * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect2, f2b);
                        }
                        else
                        {
                            e.Graphics.DrawString(string.Format("{0:0.000}", minY + (i + 0.5) * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect2, f2b);
                        }
                    }
                    else if (d3 <= 5 && i < d3)
                    {
                        e.Graphics.DrawLine(Pens.GreenYellow, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)));
                    }
                }

                int d6 = (int)Math.Ceiling((double)maxX / 10);
                int d7 = maxX / d6;
                int p1w = picbW - pw - mw;//p1w：横の長さ、d7：横の数

                //横ラベル
                for (int i = 0; i <= d7; i++)
                {
                    string s1b;
                    if (getuFlg)
                    {
                        s1b = string.Format("{0:yy/MM}", MaxW.AddMonths(-i * d6));
                        e.Graphics.DrawString(s1b, new Font("MSP ゴシック", 9), System.Drawing.Brushes.Blue, (float)(picbW - 35 - (int)((double)p1w * d6 / maxX * i)), (float)(picbH - mh));
                    }
                    else
                    {
                        s1b = string.Format("{0:yy/MM}", MaxW.AddYears(-i * d6));
                        e.Graphics.DrawString(s1b, new Font("MSP ゴシック", 9), System.Drawing.Brushes.Blue, (float)(picbW - 35 - (int)((double)p1w * d6 / maxX * i)), (float)(picbH - mh));
                    }
                }

                double d4 = 0;
                int px0 = 0;

                StringFormat f2c = new StringFormat();
                f2c.Alignment = StringAlignment.Near;

                // The legend prints as a column of names 600 units right of and 50 below the
                // margin corner, one row of height H per selected row in selection order.
                int pnameX = 600;
                int pnameY = 50;
                for (int itemCnt = 0; itemCnt < frmGT.selkamoku.Count; itemCnt++)
                {
                    DataRow dr = frmGT.dTblHst2.Rows.Find(frmGT.selkamoku[itemCnt]);
                    string kamoku = dr["kamoku"].ToString();
                    int RectW = 150;

                    RectangleF NrName;
                    NrName = new RectangleF(x + pnameX, y + pnameY + itemCnt * H, RectW, H);
                    e.Graphics.DrawString(kamoku, f, Brushes.Black, NrName, f2c);
                }

                for (int iItem = 0; iItem < frmGT.selkamoku.Count; iItem++)
                {
                    DataRow dr = frmGT.dTblHst2.Rows.Find(frmGT.selkamoku[iItem]);
                    int d5 = 0;
                    d4 = 0;
                    px0 = 0;
                    for (int item1 = 0; item1 < 12; item1++)
                    {
                        int psubX = item1;
                        int px = picbW - mw - (int)((double)psubX / maxX * p1w);

                        d4 = Convert.ToDouble(dr[15 - item1]);
                        int py = picbH - mh - (int)((d4 - minY) * p1h / d3 / d1);

                        SolidBrush sb = new SolidBrush(br[iItem % 40]);
                        Pen p = new Pen(br[iItem % 40]);

                        // Legend dot for this row, 20 units left of its name and 5 below the top
                        // of its row, in the same colour as the row's line.
                        e.Graphics.FillEllipse(sb, x + pnameX - 20, y + pnameY + iItem * H + 5, 9, 9);

                        e.Graphics.FillEllipse(sb, px - 5, py - 5, 10, 10);

                        // As on screen, each point after the first is joined to the one to its
                        // right.
                        if (item1 != 0)
                        {
                            e.Graphics.DrawLine(p, px, py, px0, d5);
                        }

                        d5 = py;
                        px0 = px;
                        sb.Dispose();
                        p.Dispose();
                    }
                }
            }
            else
            {
                // Net-bar branch: the same scan, scale and bar layout as graph30net, drawn on the
                // page with margin offsets; no legend is printed, since every bar uses br[0].
                double maxY = 0;
                double minY = 1000000000;

                //最大・最小
                for (int i = 0; i < 12; i++)
                {
                    double j = 0;
                    if (kirikae == 0)
                    {
                        j = 0;
                    }
                    else if (kirikae == 1)
                    {
                        j = frmGT.syu[i];
                    }
                    else if (kirikae == 2)
                    {
                        j = frmGT.syu[i];
                    }

                    if (j > maxY)
                    {
                        maxY = j;
                    }

                    if (j < minY)
                    {
                        minY = j;
                    }
                }

                int maxX = 12;
                double d = maxY - minY;
                if (d == 0)
                {
                    d = 100;
                    maxY += 50;
                    minY -= 50;
                }

                long d1 = 1;
                double d2;
                while (true)
                {
                    d2 = d / 10 / d1;
                    if (d2 <= 1)
                    {
                        break;
                    }
                    d1 *= 10;
                }

                if (minY >= 0)
                {
                    minY = (int)(minY / d1) * d1;
                }
                else
                {
                    minY = -1 * (Math.Ceiling(Math.Abs(minY / d1)) * d1);
                }

                if (maxY >= 0)
                {
                    maxY = (Math.Ceiling(maxY / d1) * d1);
                }
                else
                {
                    maxY = 0;
                }

                int d3 = (int)((maxY - minY) / d1);

                int pw = x + 100;
                int mh = 30;
                int mh2 = y + 50;
                int p1h = picbH - mh - mh2;//p1h：層の高さ、d3：層の数

                StringFormat f2b = new StringFormat();
                f2b.Alignment = StringAlignment.Far;

                int mw = 20;

                //罫線
                for (int i = 0; i <= d3; i++)
                {
                    RectangleF LabelRect = new RectangleF(x, p1h + mh2 - (int)((double)p1h / d3 * i) - 10, 80, 30);
                    if (d1 >= 10)
                    {
                        e.Graphics.DrawString(string.Format("{0:#,##0}", minY + i * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect, f2b);
                    }
                    else if (d1 >= 1)
                    {
                        e.Graphics.DrawString(string.Format("{0:0.0}", minY + i * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect, f2b);
                    }
                    else
                    {
                        e.Graphics.DrawString(string.Format("{0:0.000}", minY + i * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect, f2b);
                    }
                    Pen p = Pens.Orange;
                    if (minY + i * d1 == 0)
                    {
                        p = Pens.Green;
                    }
                    e.Graphics.DrawLine(p, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * i), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * i));

                    if (d3 <= 3 && i < d3)
                    {
                        for (int j = 1; j < 10; j++)
                        {
                            e.Graphics.DrawLine(Pens.White, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.1 * j)), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.1 * j)));
                        }

                        e.Graphics.DrawLine(Pens.GreenYellow, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)));
                        RectangleF LabelRect2 = new RectangleF(x, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)) - 10, 80, 30);
                        if (d1 >= 10)
                        {
                            e.Graphics.DrawString(string.Format("{0:#,##0}", minY + (i + 0.5) * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect2, f2b);
                        }
                        else if (d1 >= 1)
                        {
                            e.Graphics.DrawString(string.Format("{0:0.0}", minY + (i + 0.5) * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect2, f2b);
                        }
                        else
                        {
                            e.Graphics.DrawString(string.Format("{0:0.000}", minY + (i + 0.5) * d1), new Font("MSP ゴシック", 9), Brushes.Black, LabelRect2, f2b);
                        }
                    }
                    else if (d3 <= 5 && i < d3)
                    {
                        e.Graphics.DrawLine(Pens.GreenYellow, pw - 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)), picbW - mw + 10, p1h + mh2 - (int)((double)p1h / d3 * (i + 0.5)));
                    }
                }

                int d6 = (int)Math.Ceiling((double)maxX / 10);
                int d7 = maxX / d6;
                int p1w = picbW - pw - mw;//p1w：横の長さ、d7：横の数

                //横ラベル
                for (int i = 0; i <= d7; i++)
                {
                    string s1b;
                    if (getuFlg)
                    {
                        s1b = string.Format("{0:yy/MM}", MaxW.AddMonths(-i * d6));
                        e.Graphics.DrawString(s1b, new Font("MSP ゴシック", 9), System.Drawing.Brushes.Blue, (float)(picbW - 35 - (int)((double)p1w * d6 / maxX * i)), (float)(picbH - mh));
                    }
                    else
                    {
                        s1b = string.Format("{0:yy/MM}", MaxW.AddYears(-i * d6));
                        e.Graphics.DrawString(s1b, new Font("MSP ゴシック", 9), System.Drawing.Brushes.Blue, (float)(picbW - 35 - (int)((double)p1w * d6 / maxX * i)), (float)(picbH - mh));
                    }
                }

                double d4 = 0;
                // Bars follow graph30net's base rules, so on paper too a negative month hangs
                // below the zero gridline and a positive one rises from it or from the bottom.
                for (int l = 0; l < 12; l++)
                {
                    d4 = 0;
                    int j = l;
                    int px = picbW - mw - (int)((double)j / maxX * p1w);

                    SolidBrush sb = new SolidBrush(Color.FromArgb(150, br[0]));
                    Pen p = new Pen(br[0]);

                    d4 = Convert.ToDouble(frmGT.syu[11 - l]);

                    double d5 = 0;
                    int py;
                    if (d4 >= 0)
                    {
                        py = picbH - mh - (int)((d4 - minY) * p1h / d3 / d1);
                        if (minY >= 0)
                        {
                            d5 = minY;
                        }
                        else
                        {
                            d5 = 0;
                        }
                    }
                    else
                    {
                        py = picbH - mh - (int)((-minY) * p1h / d3 / d1);
                        d5 = d4;
                        d4 = 0;
                    }

                    e.Graphics.FillRectangle(sb, px - 10, py, 20, (int)((d4 - d5) * p1h / d3 / d1));
                    e.Graphics.DrawRectangle(p, px - 10, py, 20, (int)((d4 - d5) * p1h / d3 / d1));
                    sb.Dispose();
                    p.Dispose();
                }

            }
        }
    }
}
