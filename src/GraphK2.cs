/*
 * Draws a twelve-month chart into an off-screen bitmap shown in a picture box, with a colour-keyed
 * legend list beside it, and draws the same chart again onto a printed page. The caller sets
 * sType, frmGT, frmMain, Ft and MaxW before showing the form. Load then builds the 40-colour
 * palette and the legend icons and records the picture size. Shown picks the chart: for sType 0
 * the combo box sets kirikae and calls graph30 or graph30net, for sType 1 graphLine runs, and for
 * any other value graph30Bar runs. Every drawing routine follows one recipe: find the data's
 * extreme, pick a power-of-ten grid unit, draw gridlines and labels, then place the twelve month
 * columns from right to left. The print handler repeats that recipe for each sType and kirikae, so
 * a change to a screen chart must be made again in its print branch.
 */
namespace PELVORIO
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Drawing.Text;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// The form holds no data of its own. Every plotted value is read from frmGT at the moment a
    /// draw or print routine runs, so the chart shows frmGT's contents as they were at that call.
    /// </summary>
    public class GraphK2 : Form
    {
        private IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// When true, the x-axis date labels step back from MaxW in months. When false they step
        /// back in years, but the label text keeps the yy/MM form. Defaults to true.
        /// </summary>
        internal bool getuFlg = true;
        /// <summary>
        /// Series palette. A series at position idx uses br[idx % 40], so a 41st series reuses the
        /// first colour, and some entries repeat anyway (index 0 and index 30 are both
        /// CornflowerBlue). It is filled in Graph_Load, so no draw routine may run before Load.
        /// </summary>
        private Color[] br;
        /// <summary>
        /// Set by the caller. The legend list uses this font directly, and printing takes its face
        /// name at 13 points for the title and 11 points for legend text, so it must be set before
        /// the form loads or prints.
        /// </summary>
        internal Font Ft;
        /// <summary>
        /// Picture box height cached at the end of Load. Every screen chart and every print branch
        /// takes plot height and the baseline from this value, not from the live control or the
        /// page.
        /// </summary>
        private int picbH;
        /// <summary>
        /// Picture box width cached at the end of Load. All x positions of bars, points, date
        /// labels and gridline ends are measured back from this value, on screen and in print
        /// alike.
        /// </summary>
        private int picbW;
        private ComboBox comboBox1;
        private PictureBox pictureBox1;
        private PrintDialog printDialog1;
        private PrintDocument printDocument1;
        private PrintPreviewDialog printPreviewDialog1;
        private ToolStripMenuItem 印刷ToolStripMenuItem;
        private ToolStripMenuItem 印刷プレビューToolStripMenuItem;
        /// <summary>
        /// Read only in Graph_Load, to take the window icon and background colour.
        /// </summary>
        internal Main frmMain;
        /// <summary>
        /// Source of every plotted value: hiyo and syu as twelve monthly totals indexed 0 to 11,
        /// dVloss and dVprof as row views for stacking, selkamoku as the chosen account ids, and
        /// dTblHst2 as the table those ids are found in. Must be set before Shown.
        /// </summary>
        internal Getuji frmGT;
        /// <summary>
        /// Chart family. 0 enables the combo box, which switches between the cost, revenue and net
        /// charts. 1 draws one line per selected account. Any other value draws stacked bars of the
        /// selected accounts. Shown disables the combo box for the last two, and printing branches
        /// on the same value.
        /// </summary>
        internal int sType;
        /// <summary>
        /// Date shown under the rightmost column. Date label n reads MaxW minus n times labelStep
        /// months, or years when getuFlg is false.
        /// </summary>
        internal DateTime MaxW;
        /// <summary>
        /// Holds the 40 legend circles. A legend row's image index uses the same index % 40 as its
        /// series brush, and that shared index is what ties a legend row to its bar or line colour.
        /// </summary>
        private ImageList imageList;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        /// <summary>
        /// Set to 1 as the last step of Load. comboBox2_SelectedIndexChanged draws only after that,
        /// once the palette and the cached picture size exist.
        /// </summary>
        private int loadFlg;
        /// <summary>
        /// Mode of the sType 0 chart. 0 is cost (hiyo negated, rows from dVloss), 1 is revenue
        /// (syu, rows from dVprof) and 2 is net (syu + hiyo). comboBox1 sets it before drawing, and
        /// printing reads it again, so the printout follows the last mode shown.
        /// </summary>
        private int kirikae;

        /// <summary>
        /// The constructor only builds the controls. The internal data fields are read later, in
        /// Load and Shown, so the caller has to assign them before showing the form.
        /// </summary>
        public GraphK2()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Load runs before Shown, so the palette, the legend icons and the cached picture size
        /// prepared here are ready when Shown triggers the first drawing.
        /// </summary>
        private void Graph_Load(object sender, EventArgs e)
        {
            base.Icon = this.frmMain.PELVORIOIcon;
            base.BackColor = this.frmMain.bscCol;
            this.listView1.Font = this.Ft;
            // Makes the single column span the list's width less 25 pixels, so a legend row uses
            // nearly the whole list.
            this.columnHeader1.Width = this.listView1.Width - 25;
            // Exactly 40 colours. The draw routines and the icon loop below both rely on this
            // length through % 40 and the bound 40, so resizing the palette means changing all of
            // them together.
            this.br = new Color[40];
            this.br[0] = Color.CornflowerBlue;
            this.br[1] = Color.GreenYellow;
            this.br[2] = Color.Violet;
            this.br[3] = Color.Peru;
            this.br[4] = Color.Aqua;
            this.br[5] = Color.Gold;
            this.br[6] = Color.RoyalBlue;
            this.br[7] = Color.Fuchsia;
            this.br[8] = Color.SeaGreen;
            this.br[9] = Color.Purple;
            this.br[10] = Color.DarkGoldenrod;
            this.br[11] = Color.Thistle;
            this.br[12] = Color.Lime;
            this.br[13] = Color.Aqua;
            this.br[14] = Color.Red;
            this.br[15] = Color.DimGray;
            this.br[16] = Color.ForestGreen;
            this.br[17] = Color.Indigo;
            this.br[18] = Color.Magenta;
            this.br[19] = Color.SteelBlue;
            this.br[20] = Color.DarkKhaki;
            this.br[21] = Color.Olive;
            this.br[22] = Color.DarkOrange;
            this.br[23] = Color.LimeGreen;
            this.br[24] = Color.DodgerBlue;
            this.br[25] = Color.DarkOrchid;
            this.br[26] = Color.SpringGreen;
            this.br[27] = Color.DarkBlue;
            this.br[28] = Color.DeepPink;
            this.br[29] = Color.Coral;
            this.br[30] = Color.CornflowerBlue;
            this.br[31] = Color.GreenYellow;
            this.br[32] = Color.Violet;
            this.br[33] = Color.Peru;
            this.br[34] = Color.Sienna;
            this.br[35] = Color.Gold;
            this.br[36] = Color.RoyalBlue;
            this.br[37] = Color.Fuchsia;
            this.br[38] = Color.SeaGreen;
            this.br[39] = Color.Purple;
            // Each legend icon is a 9 by 9 filled circle in the matching palette colour, so image
            // index i always shows br[i].
            int width = 9;
            this.imageList = new ImageList();
            this.imageList.ImageSize = new Size(width, width);
            this.imageList.ColorDepth = ColorDepth.Depth24Bit;
            this.listView1.SmallImageList = this.imageList;
            for (int i = 0; i < 40; i++)
            {
                // Each circle gets its own bitmap. The Graphics is released before the bitmap is
                // added to the image list, and the list's order follows the loop, so image i is
                // colour i.
                Image image = new Bitmap(width, width);
                Graphics graphics = Graphics.FromImage(image);
                graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.Half;
                SolidBrush brush = new SolidBrush(this.br[i]);
                graphics.FillEllipse(brush, 0, 0, width, width);
                graphics.Dispose();
                this.imageList.Images.Add(image);
                brush.Dispose();
            }
            // Drawing and printing use these cached numbers for layout. Only the new bitmap in
            // each draw routine is sized from the control's current Width and Height.
            this.picbW = this.pictureBox1.Width;
            this.picbH = this.pictureBox1.Height;
            // Set last, so anything that checks loadFlg can rely on every step above having
            // completed.
            this.loadFlg = 1;
        }

        /// <summary>
        /// Draws one bar per month of syu + hiyo on an axis that can go below zero. The scale spans
        /// the true minimum and maximum of the twelve values, widened to whole multiples of a
        /// power-of-ten unit. Positive bars rise from the axis floor, or from zero when the axis
        /// dips below zero. Negative bars hang down from the zero line. There is no legend: the
        /// list is emptied and nothing is added.
        /// </summary>
        private void graph30net()
        {
            // The old image and legend are cleared first. If a later step throws, the box is left
            // empty instead of showing the previous chart.
            if (this.pictureBox1.Image != null) this.pictureBox1.Image.Dispose();
            this.pictureBox1.Image = null;
            this.listView1.Items.Clear();
            // maxV starts at zero, so the top of the axis is never below zero. minV starts at a
            // large value that the first value below it replaces.
            double maxV = 0.0;
            double minV = 1000000000.0;
            for (int j = 0; j < 12; j++)
            {
                double value = 0.0;
                if (this.kirikae == 0)
                {
                    // Cost mode plots hiyo negated, while the net mode below adds hiyo to syu
                    // unchanged. The 0 and 1 branches give the same series that graph30 scales by.
                    value = -this.frmGT.hiyo[j];
                }
                else if (this.kirikae == 1)
                {
                    value = this.frmGT.syu[j];
                }
                else if (this.kirikae == 2)
                {
                    value = this.frmGT.syu[j] + this.frmGT.hiyo[j];
                }
                if (value > maxV)
                {
                    maxV = value;
                }
                if (value < minV)
                {
                    minV = value;
                }
            }
            int months = 12;
            double range = maxV - minV;
            // Equal values would give a zero range, so the axis is widened by 50 each way to a
            // range of 100. Example: all twelve nets are 0, so maxV becomes 50 and minV becomes
            // -50; then unit is 10 and steps is 10. Example: all are 2,000, giving an axis from
            // 1,950 to 2,050.
            if (range == 0.0)
            {
                range = 100.0;
                maxV += 50.0;
                minV -= 50.0;
            }
            // Multiplies unit by ten until range / 10 is no more than unit, which keeps the grid
            // to about ten intervals. Example: range 800,000 gives range / 10 = 80,000. Unit
            // passes 1, 10 and so on up to 10,000 (ratio 8), then stops at 100,000 (ratio 0.8).
            long unit = 1L;
            while (true)
            {
                double ratio = range / 10.0 / unit;
                if (ratio <= 1.0)
                {
                    break;
                }
                unit *= 10L;
            }
            // Rounds the bottom outward to a multiple of unit: down for a non-negative minimum,
            // and further from zero for a negative one. Example with unit 100,000: -250,000
            // becomes -300,000. Example with unit 1,000: 1,234 becomes 1,000.
            if (minV >= 0.0)
            {
                minV = ((int)(minV / unit)) * unit;
            }
            else
            {
                minV = -1.0 * (Math.Ceiling(Math.Abs(minV / unit)) * unit);
            }
            // Rounds the top up to a multiple of unit. Example: 480,000 with unit 100,000 becomes
            // 500,000.
            if (maxV >= 0.0)
            {
                maxV = Math.Ceiling(maxV / unit) * unit;
            }
            else
            {
                maxV = 0.0;
            }
            // Number of gridline intervals. Example: -300,000 to 500,000 with unit 100,000 gives
            // 8, and each interval is plotHeight / 8 pixels tall. Both ends are whole multiples of
            // unit, so the division is exact before the cast.
            int steps = (int)((maxV - minV) / unit);
            // Plot frame in pixels: a 100-pixel band on the left for value labels, 30 pixels below
            // for date labels and 15 pixels above. The baseline picbH - bottomMargin equals
            // plotHeight + topMargin, so bars and gridlines share one zero pixel.
            int axisLeft = 100;
            int bottomMargin = 30;
            int topMargin = 15;
            int plotHeight = (this.picbH - bottomMargin) - topMargin;
            // Each call draws on a new bitmap that becomes the picture box image. Refresh at the
            // end repaints the box with it.
            Bitmap image = new Bitmap(this.pictureBox1.Width, this.pictureBox1.Height);
            this.pictureBox1.Image = image;
            Graphics g = Graphics.FromImage(this.pictureBox1.Image);
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            // Right alignment makes every value label end at the right edge of its 80-pixel box, a
            // little left of where gridlines begin at axisLeft - 10.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            int rightMargin = 20;
            // One gridline per multiple of unit, with k = 0 on the baseline and k = steps at the
            // top. Line k sits (int)(plotHeight / steps * k) pixels above the baseline. Its label
            // box starts 10 pixels higher, so the text straddles the line.
            for (int k = 0; k <= steps; k++)
            {
                RectangleF tF = new RectangleF(0f, ((plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * k))) - 10, 80f, 30f);
                // unit is a whole power of ten of at least 1. From 10 upward, labels are whole
                // numbers with thousands separators; when unit is 1 they get one decimal place.
                if (unit >= 10L)
                {
                    g.DrawString(string.Format("{0:#,##0}", minV + (k * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                }
                else if (unit >= 1L)
                {
                    g.DrawString(string.Format("{0:0.0}", minV + (k * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                }
                else
                {
                    g.DrawString(string.Format("{0:0.000}", minV + (k * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                }
                Pen pen = Pens.Orange;
                // The line whose value is exactly zero is drawn green; in this chart that marks
                // the zero line. minV and k * unit are whole numbers here, so the equality test is
                // exact.
                if ((minV + (k * unit)) == 0.0)
                {
                    pen = Pens.Green;
                }
                g.DrawLine(pen, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * k)), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * k)));
                // With three or fewer intervals the grid is refined: nine tenth lines in white, a
                // half line in yellow-green, and an extra label at the half value. The top line (k
                // = steps) gets none of these. Example: minV 0, unit 1,000 and steps 3 add the
                // labels 500, 1,500 and 2,500.
                if ((steps <= 3) && (k < steps))
                {
                    for (int m = 1; m < 10; m++)
                    {
                        g.DrawLine(Pens.White, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + (0.1 * m)))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + (0.1 * m)))));
                    }
                    g.DrawLine(Pens.GreenYellow, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))));
                    RectangleF tF2 = new RectangleF(0f, ((plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5)))) - 10, 80f, 30f);
                    if (unit >= 10L)
                    {
                        g.DrawString(string.Format("{0:#,##0}", minV + ((k + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF2, format);
                    }
                    else if (unit >= 1L)
                    {
                        g.DrawString(string.Format("{0:0.0}", minV + ((k + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF2, format);
                    }
                    else
                    {
                        g.DrawString(string.Format("{0:0.000}", minV + ((k + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF2, format);
                    }
                }
                else if ((steps <= 5) && (k < steps))
                {
                    // Four or five intervals get only the unlabelled half line. Six or more
                    // intervals get no extra lines.
                    g.DrawLine(Pens.GreenYellow, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))));
                }
            }
            // labelStep = ceil(12 / 10) = 2 and labelCount = 6. That gives seven date labels, n =
            // 0 to 6, each 2 months (or 2 years) apart, counted back from MaxW at the right.
            int labelStep = (int)Math.Ceiling(months / 10.0);
            int labelCount = months / labelStep;
            // Horizontal span for the month slots. Slot m sits (int)(m / 12 * plotWidth) pixels
            // left of picbW - rightMargin.
            int plotWidth = (this.picbW - axisLeft) - rightMargin;
            for (int n = 0; n <= labelCount; n++)
            {
                if (this.getuFlg)
                {
                    string s = string.Format("{0:yy/MM}", this.MaxW.AddMonths(-n * labelStep));
                    // Label n starts 15 pixels left of the centre of month slot 2n, so it lands
                    // roughly under that bar. Example with a 592-pixel box: plotWidth is 472 and
                    // label 1 starts at 557 - 78 = 479, while slot 2 is centred at 572 - 78 = 494.
                    g.DrawString(s, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)plotWidth * labelStep) / months) * n)), this.picbH - bottomMargin);
                }
                else
                {
                    // With getuFlg false each label steps back labelStep years from MaxW, still
                    // printed as yy/MM.
                    string s = string.Format("{0:yy/MM}", this.MaxW.AddYears(-n * labelStep));
                    g.DrawString(s, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)plotWidth * labelStep) / months) * n)), this.picbH - bottomMargin);
                }
            }
            // Months run right to left. Slot 0 at the right edge reads index 11 of syu and hiyo,
            // and slot 11 at the left reads index 0, so index 11 is the slot under the MaxW label.
            for (int month = 0; month < 12; month++)
            {
                int x = (this.picbW - rightMargin) - ((int)(((double)month / months) * plotWidth));
                // Every net bar uses palette colour 0: a fill at alpha 150 and an opaque outline
                // in the same colour.
                SolidBrush brush = new SolidBrush(Color.FromArgb(150, this.br[0]));
                Pen barPen = new Pen(this.br[0]);
                double value = Convert.ToDouble(this.frmGT.syu[11 - month] + this.frmGT.hiyo[11 - month]);
                double baseValue = 0.0;
                int y;
                if (value >= 0.0)
                {
                    // For a non-negative value the bar top sits (value - minV) above the baseline.
                    // The bar's bottom is minV when the axis starts at or above zero, otherwise
                    // zero. Example: minV -300,000, unit 100,000, steps 8 and value 200,000 give a
                    // top at 5/8 of plotHeight and a height of 2/8, ending on the zero line at
                    // 3/8.
                    y = (this.picbH - bottomMargin) - ((int)((((value - minV) * plotHeight) / steps) / unit));
                    if (minV >= 0.0)
                    {
                        baseValue = minV;
                    }
                    else
                    {
                        baseValue = 0.0;
                    }
                }
                else
                {
                    // A negative bar starts at the zero line, which sits -minV above the baseline.
                    // baseValue takes the value and value becomes 0, so the height below is
                    // positive and the bar extends downward. Example: value -200,000 with minV
                    // -300,000 runs from 3/8 down to 1/8 of plotHeight above the baseline.
                    y = (this.picbH - bottomMargin) - ((int)(((-minV * plotHeight) / steps) / unit));
                    baseValue = value;
                    value = 0.0;
                }
                // Rectangles are 20 pixels wide and centred on x. The top and the height are
                // truncated to int separately, so a bar's bottom edge can differ by a pixel from
                // the line it starts on.
                g.FillRectangle(brush, x - 10, y, 20, (int)((((value - baseValue) * plotHeight) / steps) / unit));
                g.DrawRectangle(barPen, x - 10, y, 20, (int)((((value - baseValue) * plotHeight) / steps) / unit));
                brush.Dispose();
                barPen.Dispose();
            }
            g.Dispose();
            this.pictureBox1.Refresh();
        }

        /// <summary>
        /// Stacked bars of cost (kirikae 0, rows of dVloss) or revenue (kirikae 1, rows of dVprof).
        /// The axis runs from zero to the largest monthly total in hiyo (negated) or syu, rounded
        /// up to a multiple of unit. Each bar stacks the absolute value of every view row's cell
        /// for that month, in view order.
        /// </summary>
        private void graph30()
        {
            double hiyou;
            if (this.pictureBox1.Image != null) this.pictureBox1.Image.Dispose();
            this.pictureBox1.Image = null;
            this.listView1.Items.Clear();
            // Only maxV shapes this axis. minV is set to zero below, so months whose total is
            // negative do not push the axis downward.
            double maxV = 0.0;
            double minV = 1000000000.0;
            for (int j = 0; j < 12; j++)
            {
                hiyou = 0.0;
                if (this.kirikae == 0)
                {
                    hiyou = -this.frmGT.hiyo[j];
                }
                else if (this.kirikae == 1)
                {
                    hiyou = this.frmGT.syu[j];
                }
                if (hiyou > maxV)
                {
                    maxV = hiyou;
                }
                if (hiyou < minV)
                {
                    minV = hiyou;
                }
            }
            int months = 12;
            // The range is measured from zero. When no month total is above zero, maxV is 0 and
            // the axis falls back to 0 to 100, with unit 10 and ten intervals.
            double range = maxV;
            if (range == 0.0)
            {
                range = 100.0;
                maxV = 100.0;
            }
            long unit = 1L;
            while (true)
            {
                double ratio = range / 10.0 / unit;
                if (ratio <= 1.0)
                {
                    break;
                }
                unit *= 10L;
            }
            // The bottom is pinned at zero, so only the ceiling of maxV sets the interval count.
            // Example: maxV 3,456,000 gives unit 1,000,000, top 4,000,000 and steps 4.
            minV = 0.0;
            if (maxV >= 0.0)
            {
                maxV = Math.Ceiling(maxV / unit) * unit;
            }
            else
            {
                maxV = 0.0;
            }
            int steps = (int)((maxV - minV) / unit);
            int axisLeft = 100;
            int bottomMargin = 30;
            int topMargin = 15;
            int plotHeight = (this.picbH - bottomMargin) - topMargin;
            Bitmap image = new Bitmap(this.pictureBox1.Width, this.pictureBox1.Height);
            this.pictureBox1.Image = image;
            Graphics g = Graphics.FromImage(this.pictureBox1.Image);
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            int rightMargin = 20;
            for (int k = 0; k <= steps; k++)
            {
                RectangleF tF = new RectangleF(0f, ((plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * k))) - 10, 80f, 30f);
                if (unit >= 10L)
                {
                    g.DrawString(string.Format("{0:#,##0}", minV + (k * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                }
                else if (unit >= 1L)
                {
                    g.DrawString(string.Format("{0:0.0}", minV + (k * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                }
                else
                {
                    g.DrawString(string.Format("{0:0.000}", minV + (k * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                }
                Pen pen = Pens.Orange;
                if ((minV + (k * unit)) == 0.0)
                {
                    pen = Pens.Green;
                }
                g.DrawLine(pen, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * k)), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * k)));
                if ((steps <= 3) && (k < steps))
                {
                    for (int m = 1; m < 10; m++)
                    {
                        g.DrawLine(Pens.White, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + (0.1 * m)))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + (0.1 * m)))));
                    }
                    g.DrawLine(Pens.GreenYellow, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))));
                    RectangleF tF2 = new RectangleF(0f, ((plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5)))) - 10, 80f, 30f);
                    if (unit >= 10L)
                    {
                        g.DrawString(string.Format("{0:#,##0}", minV + ((k + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF2, format);
                    }
                    else if (unit >= 1L)
                    {
                        g.DrawString(string.Format("{0:0.0}", minV + ((k + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF2, format);
                    }
                    else
                    {
                        g.DrawString(string.Format("{0:0.000}", minV + ((k + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF2, format);
                    }
                }
                else if ((steps <= 5) && (k < steps))
                {
                    g.DrawLine(Pens.GreenYellow, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))));
                }
            }
            int labelStep = (int)Math.Ceiling(months / 10.0);
            int labelCount = months / labelStep;
            int plotWidth = (this.picbW - axisLeft) - rightMargin;
            for (int n = 0; n <= labelCount; n++)
            {
                if (this.getuFlg)
                {
                    string s = string.Format("{0:yy/MM}", this.MaxW.AddMonths(-n * labelStep));
                    g.DrawString(s, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)plotWidth * labelStep) / months) * n)), this.picbH - bottomMargin);
                }
                else
                {
                    string s = string.Format("{0:yy/MM}", this.MaxW.AddYears(-n * labelStep));
                    g.DrawString(s, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)plotWidth * labelStep) / months) * n)), this.picbH - bottomMargin);
                }
            }
            double total = 0.0;
            DataView view = null;
            // The view's current sort and filter decide which rows are stacked and in what order.
            // The first row is drawn at the bottom of every bar.
            if (this.kirikae == 0)
            {
                view = this.frmGT.dVloss;
            }
            else
            {
                view = this.frmGT.dVprof;
            }
            // Legend rows are added last view row first, with image index (Count - idx - 1) % 40.
            // The top legend row is therefore the highest segment of each stack, and its circle
            // matches that segment's colour. Example: 3 rows are listed as rows 2, 1, 0 with
            // images 2, 1, 0.
            for (int idx = 0; idx < view.Count; idx++)
            {
                string s = view[view.Count - idx - 1]["kamoku"].ToString();
                string[] items = new string[] { s };
                ListViewItem item = new ListViewItem(items, (view.Count - idx - 1) % 40);
                this.listView1.Items.Add(item);
            }
            for (int month = 0; month < 12; month++)
            {
                // For each month the running total restarts, and prevHeight is the pixel height
                // already covered by the rows below.
                total = 0.0;
                int prevHeight = 0;
                int x = (this.picbW - rightMargin) - ((int)(((double)month / months) * plotWidth));
                for (int idx = 0; idx < view.Count; idx++)
                {
                    total = Math.Abs(Convert.ToDouble(view[idx][15 - month])) + total;
                    int y = (this.picbH - bottomMargin) - ((int)(((total * plotHeight) / steps) / unit));
                    SolidBrush brush = new SolidBrush(Color.FromArgb(150, this.br[idx % 40]));
                    Pen barPen = new Pen(this.br[idx % 40]);
                    // Each segment is the new cumulative pixel height minus the previous one, so
                    // rounding never leaves gaps between segments. Example: cells 300 and 500 with
                    // unit 100, steps 8 and plotHeight 439 give cumulative heights 164 and 439, so
                    // the segments are 164 and 275 pixels.
                    g.FillRectangle(brush, x - 10, y, 20, ((int)(((total * plotHeight) / steps) / unit)) - prevHeight);
                    g.DrawRectangle(barPen, x - 10, y, 20, ((int)(((total * plotHeight) / steps) / unit)) - prevHeight);
                    prevHeight = (int)(((total * plotHeight) / steps) / unit);
                    brush.Dispose();
                    barPen.Dispose();
                }
            }
            g.Dispose();
            this.pictureBox1.Refresh();
        }

        /// <summary>
        /// Stacked bars of the accounts in selkamoku, each row found in dTblHst2 by its key. The
        /// axis top is the largest monthly sum of absolute cell values across those accounts, so
        /// the tallest stack reaches it. Grid, labels and stacking follow graph30, with selection
        /// order in place of view order.
        /// </summary>
        private void graph30Bar()
        {
            DataRow row;
            if (this.pictureBox1.Image != null) this.pictureBox1.Image.Dispose();
            this.pictureBox1.Image = null;
            this.listView1.Items.Clear();
            double maxV = 0.0;
            double minV = 1000000000.0;
            for (int i = 0; i < 12; i++)
            {
                double sum = 0.0;
                // Rows.Find needs a primary key on dTblHst2. Every id in selkamoku must be
                // present, because a missing id returns null and the next line then throws.
                foreach (long kamokuId in this.frmGT.selkamoku)
                {
                    row = this.frmGT.dTblHst2.Rows.Find(kamokuId);
                    // Columns 4 + i, for i from 0 to 11, are the same twelve cells the bars read
                    // as 15 - month, so the scale and the bars cover identical data.
                    sum += Math.Abs(Convert.ToDouble(row[4 + i]));
                }
                if (sum > maxV)
                {
                    maxV = sum;
                }
                if (sum < minV)
                {
                    minV = sum;
                }
            }
            // This step is the month count of 12. The grid interval count is held in steps.
            int step = 12;
            double range = maxV;
            // With nothing selected, or only zero cells, maxV stays 0 and the axis falls back to 0
            // to 100.
            if (range == 0.0)
            {
                range = 100.0;
                maxV = 100.0;
            }
            long unit = 1L;
            while (true)
            {
                double ratio = range / 10.0 / unit;
                if (ratio <= 1.0)
                {
                    break;
                }
                unit *= 10L;
            }
            // The bottom is pinned at zero, which is safe because every stacked value is an
            // absolute value.
            minV = 0.0;
            if (maxV >= 0.0)
            {
                maxV = Math.Ceiling(maxV / unit) * unit;
            }
            else
            {
                maxV = 0.0;
            }
            int steps = (int)((maxV - minV) / unit);
            int axisLeft = 100;
            int bottomMargin = 30;
            int topMargin = 15;
            int plotHeight = (this.picbH - bottomMargin) - topMargin;
            Bitmap image = new Bitmap(this.pictureBox1.Width, this.pictureBox1.Height);
            this.pictureBox1.Image = image;
            Graphics g = Graphics.FromImage(this.pictureBox1.Image);
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            int rightMargin = 20;
            for (int j = 0; j <= steps; j++)
            {
                RectangleF tF = new RectangleF(0f, ((plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * j))) - 10, 80f, 30f);
                if (unit >= 10L)
                {
                    g.DrawString(string.Format("{0:#,##0}", minV + (j * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                }
                else if (unit >= 1L)
                {
                    g.DrawString(string.Format("{0:0.0}", minV + (j * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                }
                else
                {
                    g.DrawString(string.Format("{0:0.000}", minV + (j * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                }
                Pen pen = Pens.Orange;
                if ((minV + (j * unit)) == 0.0)
                {
                    pen = Pens.Green;
                }
                g.DrawLine(pen, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * j)), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * j)));
                if ((steps <= 3) && (j < steps))
                {
                    for (int m = 1; m < 10; m++)
                    {
                        g.DrawLine(Pens.White, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (j + (0.1 * m)))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (j + (0.1 * m)))));
                    }
                    g.DrawLine(Pens.GreenYellow, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (j + 0.5))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (j + 0.5))));
                    RectangleF tF2 = new RectangleF(0f, ((plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (j + 0.5)))) - 10, 80f, 30f);
                    if (unit >= 10L)
                    {
                        g.DrawString(string.Format("{0:#,##0}", minV + ((j + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF2, format);
                    }
                    else if (unit >= 1L)
                    {
                        g.DrawString(string.Format("{0:0.0}", minV + ((j + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF2, format);
                    }
                    else
                    {
                        g.DrawString(string.Format("{0:0.000}", minV + ((j + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF2, format);
                    }
                }
                else if ((steps <= 5) && (j < steps))
                {
                    g.DrawLine(Pens.GreenYellow, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (j + 0.5))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (j + 0.5))));
                }
            }
            int labelStep = (int)Math.Ceiling(step / 10.0);
            int labelCount = step / labelStep;
            int plotWidth = (this.picbW - axisLeft) - rightMargin;
            for (int k = 0; k <= labelCount; k++)
            {
                if (this.getuFlg)
                {
                    string s = string.Format("{0:yy/MM}", this.MaxW.AddMonths(-k * labelStep));
                    g.DrawString(s, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)plotWidth * labelStep) / step) * k)), this.picbH - bottomMargin);
                }
                else
                {
                    string s = string.Format("{0:yy/MM}", this.MaxW.AddYears(-k * labelStep));
                    g.DrawString(s, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)plotWidth * labelStep) / step) * k)), this.picbH - bottomMargin);
                }
            }
            double total = 0.0;
            // Legend rows run from the last selected account to the first, with image index (Count
            // - 1 - idx) % 40. This mirrors the stacks, where the last selected account is drawn
            // on top.
            for (int idx = 0; idx < this.frmGT.selkamoku.Count; idx++)
            {
                row = this.frmGT.dTblHst2.Rows.Find(this.frmGT.selkamoku[(this.frmGT.selkamoku.Count - 1) - idx]);
                string s = row["kamoku"].ToString();
                string[] items = new string[] { s };
                ListViewItem item = new ListViewItem(items, ((this.frmGT.selkamoku.Count - 1) - idx) % 40);
                this.listView1.Items.Add(item);
            }
            for (int month = 0; month < 12; month++)
            {
                total = 0.0;
                int prevHeight = 0;
                int x = (this.picbW - rightMargin) - ((int)(((double)month / step) * plotWidth));
                // Stacks follow selection order, so the first selected account sits at the bottom
                // of each bar and uses br[0].
                for (int idx = 0; idx < this.frmGT.selkamoku.Count; idx++)
                {
                    row = this.frmGT.dTblHst2.Rows.Find(this.frmGT.selkamoku[idx]);
                    // Reads the same month cell as graph30 does for slot m: column 15 - m, as an
                    // absolute value.
                    total = Math.Abs(Convert.ToDouble(row[15 - month])) + total;
                    int y = (this.picbH - bottomMargin) - ((int)(((total * plotHeight) / steps) / unit));
                    SolidBrush brush = new SolidBrush(Color.FromArgb(150, this.br[idx % 40]));
                    Pen barPen = new Pen(this.br[idx % 40]);
                    g.FillRectangle(brush, x - 10, y, 20, ((int)(((total * plotHeight) / steps) / unit)) - prevHeight);
                    g.DrawRectangle(barPen, x - 10, y, 20, ((int)(((total * plotHeight) / steps) / unit)) - prevHeight);
                    prevHeight = (int)(((total * plotHeight) / steps) / unit);
                    brush.Dispose();
                    barPen.Dispose();
                }
            }
            g.Dispose();
            this.pictureBox1.Refresh();
        }

        /// <summary>
        /// One polyline per selected account, with a 10-pixel dot on each month. The axis top is
        /// the largest absolute single cell across all selected accounts and months, so every point
        /// fits under it. Points are plotted right to left and each segment joins a point to the
        /// one on its right.
        /// </summary>
        private void graphLine()
        {
            DataRow row;
            if (this.pictureBox1.Image != null) this.pictureBox1.Image.Dispose();
            this.pictureBox1.Image = null;
            this.listView1.Items.Clear();
            double maxV = 0.0;
            double minV = 1000000000.0;
            // Scans single cells, not sums, because lines do not stack. Example: two accounts
            // peaking at 800 and 1,200 give an axis top of 2,000 with unit 1,000 and steps 2.
            foreach (long kamokuId in this.frmGT.selkamoku)
            {
                row = this.frmGT.dTblHst2.Rows.Find(kamokuId);
                for (int i = 0; i < 12; i++)
                {
                    // Absolute values, as in the bars, so each line shows magnitude regardless of
                    // the stored sign.
                    double value = Math.Abs(Convert.ToDouble(row[4 + i]));
                    if (value > maxV)
                    {
                        maxV = value;
                    }
                    if (value < minV)
                    {
                        minV = value;
                    }
                }
            }
            int step = 12;
            // With no selected account, or only zero cells, the axis falls back to 0 to 100.
            double range = maxV;
            if (range == 0.0)
            {
                range = 100.0;
                maxV = 100.0;
            }
            long unit = 1L;
            while (true)
            {
                double ratio = range / 10.0 / unit;
                if (ratio <= 1.0)
                {
                    break;
                }
                unit *= 10L;
            }
            minV = 0.0;
            if (maxV >= 0.0)
            {
                maxV = Math.Ceiling(maxV / unit) * unit;
            }
            else
            {
                maxV = 0.0;
            }
            int steps = (int)((maxV - minV) / unit);
            int axisLeft = 100;
            int bottomMargin = 30;
            int topMargin = 15;
            int plotHeight = (this.picbH - bottomMargin) - topMargin;
            Bitmap image = new Bitmap(this.pictureBox1.Width, this.pictureBox1.Height);
            this.pictureBox1.Image = image;
            Graphics g = Graphics.FromImage(this.pictureBox1.Image);
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            int rightMargin = 20;
            for (int j = 0; j <= steps; j++)
            {
                RectangleF tF = new RectangleF(0f, ((plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * j))) - 10, 80f, 30f);
                if (unit >= 10L)
                {
                    g.DrawString(string.Format("{0:#,##0}", minV + (j * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                }
                else if (unit >= 1L)
                {
                    g.DrawString(string.Format("{0:0.0}", minV + (j * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                }
                else
                {
                    g.DrawString(string.Format("{0:0.000}", minV + (j * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                }
                Pen pen = Pens.Orange;
                if ((minV + (j * unit)) == 0.0)
                {
                    pen = Pens.Green;
                }
                g.DrawLine(pen, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * j)), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * j)));
                if ((steps <= 3) && (j < steps))
                {
                    for (int m = 1; m < 10; m++)
                    {
                        g.DrawLine(Pens.White, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (j + (0.1 * m)))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (j + (0.1 * m)))));
                    }
                    g.DrawLine(Pens.GreenYellow, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (j + 0.5))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (j + 0.5))));
                    RectangleF tF2 = new RectangleF(0f, ((plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (j + 0.5)))) - 10, 80f, 30f);
                    if (unit >= 10L)
                    {
                        g.DrawString(string.Format("{0:#,##0}", minV + ((j + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF2, format);
                    }
                    else if (unit >= 1L)
                    {
                        g.DrawString(string.Format("{0:0.0}", minV + ((j + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF2, format);
                    }
                    else
                    {
                        g.DrawString(string.Format("{0:0.000}", minV + ((j + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF2, format);
                    }
                }
                else if ((steps <= 5) && (j < steps))
                {
                    g.DrawLine(Pens.GreenYellow, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (j + 0.5))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (j + 0.5))));
                }
            }
            int labelStep = (int)Math.Ceiling(step / 10.0);
            int labelCount = step / labelStep;
            int plotWidth = (this.picbW - axisLeft) - rightMargin;
            for (int k = 0; k <= labelCount; k++)
            {
                if (this.getuFlg)
                {
                    string s = string.Format("{0:yy/MM}", this.MaxW.AddMonths(-k * labelStep));
                    g.DrawString(s, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)plotWidth * labelStep) / step) * k)), this.picbH - bottomMargin);
                }
                else
                {
                    string s = string.Format("{0:yy/MM}", this.MaxW.AddYears(-k * labelStep));
                    g.DrawString(s, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)plotWidth * labelStep) / step) * k)), this.picbH - bottomMargin);
                }
            }
            // Lines do not overlap in a stack, so legend rows follow selection order directly, and
            // image index idx % 40 matches the line colour.
            for (int idx = 0; idx < this.frmGT.selkamoku.Count; idx++)
            {
                row = this.frmGT.dTblHst2.Rows.Find(this.frmGT.selkamoku[idx]);
                string s = row["kamoku"].ToString();
                string[] items = new string[] { s };
                ListViewItem item = new ListViewItem(items, idx % 40);
                this.listView1.Items.Add(item);
            }
            // prevX and prevY hold the previous point. They restart for each account, so separate
            // lines are never joined.
            for (int idx = 0; idx < this.frmGT.selkamoku.Count; idx++)
            {
                DataRow sumRow = this.frmGT.dTblHst2.Rows.Find(this.frmGT.selkamoku[idx]);
                int prevX = 0;
                double value = 0.0;
                int prevY = 0;
                for (int month = 0; month < 12; month++)
                {
                    // Same slot position as the bars: slot 0 at picbW - rightMargin, moving left
                    // by twelfths of plotWidth.
                    int x = (this.picbW - rightMargin) - ((int)(((double)month / step) * plotWidth));
                    value = Math.Abs(Convert.ToDouble(sumRow[15 - month]));
                    int y = (this.picbH - bottomMargin) - ((int)(((value * plotHeight) / steps) / unit));
                    SolidBrush brush = new SolidBrush(this.br[idx % 40]);
                    Pen linePen = new Pen(this.br[idx % 40]);
                    // The dot is centred on the point: a 10-pixel circle drawn from 5 pixels up
                    // and to the left.
                    g.FillEllipse(brush, x - 5, y - 5, 10, 10);
                    // Slot 0 has no previous point, so a segment is drawn only from the second
                    // month on, back to the point on its right.
                    if (month != 0)
                    {
                        g.DrawLine(linePen, x, y, prevX, prevY);
                    }
                    prevY = y;
                    prevX = x;
                    brush.Dispose();
                    linePen.Dispose();
                }
            }
            g.Dispose();
            this.pictureBox1.Refresh();
        }

        /// <summary>
        /// Drawing starts in Shown rather than Load, so the palette and the cached sizes from Load
        /// already exist.
        /// </summary>
        private void GraphK2_Shown(object sender, EventArgs e)
        {
            if (this.sType == 0)
            {
                // Changing SelectedIndex from none to 0 raises SelectedIndexChanged, which sets
                // kirikae to 0 and draws the cost chart. This is how the sType 0 chart gets its
                // first drawing.
                this.comboBox1.SelectedIndex = 0;
            }
            else if (this.sType == 1)
            {
                // The combo box is disabled here so the chart family cannot change. kirikae stays
                // at its default, and printing branches on sType for this chart.
                this.comboBox1.Enabled = false;
                this.graphLine();
            }
            else
            {
                this.comboBox1.Enabled = false;
                this.graph30Bar();
            }
        }

        /// <summary>
        /// The three combo items map in order to kirikae 0, 1 and 2. kirikae is set before each
        /// draw call because graph30 and the print handler both read it.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.comboBox1.SelectedIndex)
            {
                case 0:
                    this.kirikae = 0;
                    this.graph30();
                    return;

                case 1:
                    this.kirikae = 1;
                    this.graph30();
                    return;

                case 2:
                    this.kirikae = 2;
                    this.graph30net();
                    return;

                // Any other index, such as -1 for no selection, leaves the current chart as it is.
                default:
                    return;
            }
        }

        /// <summary>
        /// Redraws the sType 0 chart for the current kirikae: graph30 for 0 and 1, graph30net for
        /// 2. The loadFlg check keeps it from drawing before Load has built the palette and cached
        /// the picture size.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.loadFlg == 1)
            {
                if (this.kirikae < 2)
                {
                    this.graph30();
                }
                else
                {
                    this.graph30net();
                }
            }
        }

        /// <summary>
        /// Landscape is set on the shared document each time. Print is called only when the dialog
        /// returns OK, and it raises printDocument1_PrintPage to render the current chart.
        /// </summary>
        private void 印刷ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.printDocument1.DefaultPageSettings.Landscape = true;
            if (this.printDialog1.ShowDialog() == DialogResult.OK)
            {
                this.printDocument1.PrintController = new StandardPrintController();
                this.printDocument1.Print();
            }
        }

        /// <summary>
        /// The preview shows the same printDocument1, so it renders through
        /// printDocument1_PrintPage as well.
        /// </summary>
        private void 印刷プレビューToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.printDocument1.DefaultPageSettings.Landscape = true;
            // A zoom of 1.0 shows the page at full size instead of fitted to the window.
            this.printPreviewDialog1.PrintPreviewControl.Zoom = 1.0;
            this.printPreviewDialog1.ShowDialog();
        }

        /// <summary>
        /// Draws the current chart onto one page, with a title and a text legend. Each branch
        /// repeats the matching screen routine's scale and grid, shifted by the page margin's left
        /// and top for the title, value labels and legend. Plot height and every x position still
        /// come from picbW and picbH. HasMorePages is never set, so the output is one page.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            int legendWidth;
            int legendHeight;
            // The title uses the caller's font face at 13 points and legend text at 11 points.
            // titleHeight and lineHeight add 5 and 3 pixels of spacing to the font heights.
            Font titleFont = new Font(this.Ft.Name, 13f);
            int titleHeight = titleFont.Height + 5;
            Font legendFont = new Font(this.Ft.Name, 11f);
            int lineHeight = legendFont.Height + 3;
            // Page drawing is anchored at the top-left corner of the margin bounds; the title is
            // drawn exactly there.
            int left = e.MarginBounds.Left;
            int top = e.MarginBounds.Top;
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            // The branches follow the screen charts: sType 0 by kirikae, sType 1 as lines, and
            // anything else as stacked bars of the selected accounts.
            if (this.sType == 0)
            {
                StringFormat format = new StringFormat();
                RectangleF layoutRectangle = new RectangleF();
                format.Alignment = StringAlignment.Near;
                string s = "";
                // The title text follows kirikae. A kirikae outside 0 to 2 leaves the title empty.
                switch (this.kirikae)
                {
                    case 0:
                        s = "費用グラフ";
                        break;

                    case 1:
                        s = "収益グラフ";
                        break;

                    case 2:
                        s = "ネットグラフ";
                        break;
                }
                layoutRectangle = new RectangleF(left, top, 800f, titleHeight);
                e.Graphics.DrawString(s, titleFont, Brushes.Black, layoutRectangle, format);
                // Cost and revenue print stacked bars and return inside this block. kirikae 2
                // skips the block and reaches the net chart below it.
                if (this.kirikae <= 1)
                {
                    double maxV = 0.0;
                    double minV = 1000000000.0;
                    for (int j = 0; j < 12; j++)
                    {
                        double hiyou = 0.0;
                        if (this.kirikae == 0)
                        {
                            hiyou = -this.frmGT.hiyo[j];
                        }
                        else if (this.kirikae == 1)
                        {
                            hiyou = this.frmGT.syu[j];
                        }
                        if (hiyou > maxV)
                        {
                            maxV = hiyou;
                        }
                        if (hiyou < minV)
                        {
                            minV = hiyou;
                        }
                    }
                    int step = 12;
                    // Same zero-based scale as graph30, so the printed axis matches the one last
                    // shown for the same data.
                    double range = maxV;
                    if (range == 0.0)
                    {
                        range = 100.0;
                        maxV = 100.0;
                    }
                    long unit = 1L;
                    while (true)
                    {
                        double ratio = range / 10.0 / unit;
                        if (ratio <= 1.0)
                        {
                            break;
                        }
                        unit *= 10L;
                    }
                    minV = 0.0;
                    if (maxV >= 0.0)
                    {
                        maxV = Math.Ceiling(maxV / unit) * unit;
                    }
                    else
                    {
                        maxV = 0.0;
                    }
                    int steps = (int)((maxV - minV) / unit);
                    // On the page the axis and the top are shifted by the margins. topMargin
                    // becomes top + 50 to leave room for the title, and plotHeight shrinks by that
                    // amount because it is still measured from picbH. Example: top 100 with picbH
                    // 484 gives topMargin 150 and plotHeight 304.
                    int axisLeft = left + 100;
                    int bottomMargin = 30;
                    int topMargin = top + 50;
                    int plotHeight = (this.picbH - bottomMargin) - topMargin;
                    format = new StringFormat();
                    format.Alignment = StringAlignment.Far;
                    int rightMargin = 20;
                    for (int k = 0; k <= steps; k++)
                    {
                        layoutRectangle = new RectangleF(left, ((plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * k))) - 10, 80f, 30f);
                        if (unit >= 10L)
                        {
                            e.Graphics.DrawString(string.Format("{0:#,##0}", minV + (k * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, layoutRectangle, format);
                        }
                        else if (unit >= 1L)
                        {
                            e.Graphics.DrawString(string.Format("{0:0.0}", minV + (k * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, layoutRectangle, format);
                        }
                        else
                        {
                            e.Graphics.DrawString(string.Format("{0:0.000}", minV + (k * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, layoutRectangle, format);
                        }
                        Pen pen = Pens.Orange;
                        if ((minV + (k * unit)) == 0.0)
                        {
                            pen = Pens.Green;
                        }
                        e.Graphics.DrawLine(pen, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * k)), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * k)));
                        if ((steps <= 3) && (k < steps))
                        {
                            for (int m = 1; m < 10; m++)
                            {
                                e.Graphics.DrawLine(Pens.White, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + (0.1 * m)))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + (0.1 * m)))));
                            }
                            e.Graphics.DrawLine(Pens.GreenYellow, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))));
                            RectangleF tF2 = new RectangleF(left, ((plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5)))) - 10, 80f, 30f);
                            if (unit >= 10L)
                            {
                                e.Graphics.DrawString(string.Format("{0:#,##0}", minV + ((k + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF2, format);
                            }
                            else if (unit >= 1L)
                            {
                                e.Graphics.DrawString(string.Format("{0:0.0}", minV + ((k + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF2, format);
                            }
                            else
                            {
                                e.Graphics.DrawString(string.Format("{0:0.000}", minV + ((k + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF2, format);
                            }
                        }
                        else if ((steps <= 5) && (k < steps))
                        {
                            e.Graphics.DrawLine(Pens.GreenYellow, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))));
                        }
                    }
                    int labelStep = (int)Math.Ceiling(step / 10.0);
                    int labelCount = step / labelStep;
                    int plotWidth = (this.picbW - axisLeft) - rightMargin;
                    for (int n = 0; n <= labelCount; n++)
                    {
                        if (this.getuFlg)
                        {
                            string label = string.Format("{0:yy/MM}", this.MaxW.AddMonths(-n * labelStep));
                            e.Graphics.DrawString(label, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)plotWidth * labelStep) / step) * n)), this.picbH - bottomMargin);
                        }
                        else
                        {
                            string label = string.Format("{0:yy/MM}", this.MaxW.AddYears(-n * labelStep));
                            e.Graphics.DrawString(label, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)plotWidth * labelStep) / step) * n)), this.picbH - bottomMargin);
                        }
                    }
                    // Stacking uses the same view per kirikae as graph30, so the print stacks
                    // match the screen stacks.
                    double total = 0.0;
                    int prevHeight = 0;
                    DataView hiyoWk = null;
                    if (this.kirikae == 0)
                    {
                        hiyoWk = this.frmGT.dVloss;
                    }
                    else
                    {
                        hiyoWk = this.frmGT.dVprof;
                    }
                    format = new StringFormat();
                    format.Alignment = StringAlignment.Near;
                    // Legend text starts 600 units right of and 50 below the margin corner, one
                    // lineHeight per row. As on screen, the last view row comes first.
                    int legendLeft = 600;
                    int legendTop = 50;
                    for (int idx = 0; idx < hiyoWk.Count; idx++)
                    {
                        string label = hiyoWk[(hiyoWk.Count - idx) - 1]["kamoku"].ToString();
                        legendWidth = 150;
                        legendHeight = lineHeight;
                        layoutRectangle = new RectangleF(left + legendLeft, (top + legendTop) + (idx * lineHeight), legendWidth, legendHeight);
                        e.Graphics.DrawString(label, legendFont, Brushes.Black, layoutRectangle, format);
                    }
                    for (int month = 0; month < 12; month++)
                    {
                        total = 0.0;
                        // The running total and prevHeight restart per month, exactly as in the
                        // screen stacking loop.
                        prevHeight = 0;
                        int x = (this.picbW - rightMargin) - ((int)(((double)month / step) * plotWidth));
                        for (int idx = 0; idx < hiyoWk.Count; idx++)
                        {
                            total = Math.Abs(Convert.ToDouble(hiyoWk[idx][15 - month])) + total;
                            int y = (this.picbH - bottomMargin) - ((int)(((total * plotHeight) / steps) / unit));
                            SolidBrush brush = new SolidBrush(Color.FromArgb(150, this.br[idx % 40]));
                            Pen barPen = new Pen(this.br[idx % 40]);
                            // The colour dot for row idx is drawn on legend row Count - idx - 1,
                            // which matches the reversed text order, 20 units left of the text.
                            // Because it sits inside the month loop, each dot is painted twelve
                            // times on the same spot.
                            e.Graphics.FillEllipse(brush, (left + legendLeft) - 20, ((top + legendTop) + (((hiyoWk.Count - idx) - 1) * lineHeight)) + 5, 9, 9);
                            e.Graphics.FillRectangle(brush, x - 10, y, 20, ((int)(((total * plotHeight) / steps) / unit)) - prevHeight);
                            e.Graphics.DrawRectangle(barPen, x - 10, y, 20, ((int)(((total * plotHeight) / steps) / unit)) - prevHeight);
                            prevHeight = (int)(((total * plotHeight) / steps) / unit);
                            brush.Dispose();
                            barPen.Dispose();
                        }
                    }
                    return;
                }
                // Net chart on paper, using graph30net's scale: the true minimum and maximum are
                // rounded outward to unit, and a zero range is widened by 50 each way.
                double netMax = 0.0;
                double netMin = 1000000000.0;
                for (int j = 0; j < 12; j++)
                {
                    double netValue = 0.0;
                    if (this.kirikae == 0)
                    {
                        netValue = -this.frmGT.hiyo[j];
                    }
                    else if (this.kirikae == 1)
                    {
                        netValue = this.frmGT.syu[j];
                    }
                    else if (this.kirikae == 2)
                    {
                        netValue = this.frmGT.syu[j] + this.frmGT.hiyo[j];
                    }
                    if (netValue > netMax)
                    {
                        netMax = netValue;
                    }
                    if (netValue < netMin)
                    {
                        netMin = netValue;
                    }
                }
                // Month count for the date labels and slot spacing, kept apart from the grid
                // interval count netSteps.
                int netMonths = 12;
                double netRange = netMax - netMin;
                if (netRange == 0.0)
                {
                    netRange = 100.0;
                    netMax += 50.0;
                    netMin -= 50.0;
                }
                long netUnit = 1L;
                while (true)
                {
                    double ratio = netRange / 10.0 / netUnit;
                    if (ratio <= 1.0)
                    {
                        break;
                    }
                    netUnit *= 10L;
                }
                // Same outward rounding as on screen. Example: a minimum of -250,000 with unit
                // 100,000 becomes -300,000.
                if (netMin >= 0.0)
                {
                    netMin = ((int)(netMin / netUnit)) * netUnit;
                }
                else
                {
                    netMin = -1.0 * (Math.Ceiling(Math.Abs(netMin / netUnit)) * netUnit);
                }
                if (netMax >= 0.0)
                {
                    netMax = Math.Ceiling(netMax / netUnit) * netUnit;
                }
                else
                {
                    netMax = 0.0;
                }
                int netSteps = (int)((netMax - netMin) / netUnit);
                // Same page offsets as the cost and revenue branch: the left axis at left + 100
                // and the top at top + 50, with height still taken from picbH.
                int netAxisLeft = left + 100;
                int netBottomMargin = 30;
                int netTopMargin = top + 50;
                int netPlotHeight = (this.picbH - netBottomMargin) - netTopMargin;
                format = new StringFormat();
                format.Alignment = StringAlignment.Far;
                int netRightMargin = 20;
                for (int k = 0; k <= netSteps; k++)
                {
                    layoutRectangle = new RectangleF(left, ((netPlotHeight + netTopMargin) - ((int)(((double)netPlotHeight / netSteps) * k))) - 10, 80f, 30f);
                    if (netUnit >= 10L)
                    {
                        e.Graphics.DrawString(string.Format("{0:#,##0}", netMin + (k * netUnit)), new Font("MSP ゴシック", 9f), Brushes.Black, layoutRectangle, format);
                    }
                    else if (netUnit >= 1L)
                    {
                        e.Graphics.DrawString(string.Format("{0:0.0}", netMin + (k * netUnit)), new Font("MSP ゴシック", 9f), Brushes.Black, layoutRectangle, format);
                    }
                    else
                    {
                        e.Graphics.DrawString(string.Format("{0:0.000}", netMin + (k * netUnit)), new Font("MSP ゴシック", 9f), Brushes.Black, layoutRectangle, format);
                    }
                    Pen pen = Pens.Orange;
                    if ((netMin + (k * netUnit)) == 0.0)
                    {
                        pen = Pens.Green;
                    }
                    e.Graphics.DrawLine(pen, netAxisLeft - 10, (netPlotHeight + netTopMargin) - ((int)(((double)netPlotHeight / netSteps) * k)), (this.picbW - netRightMargin) + 10, (netPlotHeight + netTopMargin) - ((int)(((double)netPlotHeight / netSteps) * k)));
                    if ((netSteps <= 3) && (k < netSteps))
                    {
                        for (int m = 1; m < 10; m++)
                        {
                            e.Graphics.DrawLine(Pens.White, netAxisLeft - 10, (netPlotHeight + netTopMargin) - ((int)(((double)netPlotHeight / netSteps) * (k + (0.1 * m)))), (this.picbW - netRightMargin) + 10, (netPlotHeight + netTopMargin) - ((int)(((double)netPlotHeight / netSteps) * (k + (0.1 * m)))));
                        }
                        e.Graphics.DrawLine(Pens.GreenYellow, netAxisLeft - 10, (netPlotHeight + netTopMargin) - ((int)(((double)netPlotHeight / netSteps) * (k + 0.5))), (this.picbW - netRightMargin) + 10, (netPlotHeight + netTopMargin) - ((int)(((double)netPlotHeight / netSteps) * (k + 0.5))));
                        RectangleF tF = new RectangleF(left, ((netPlotHeight + netTopMargin) - ((int)(((double)netPlotHeight / netSteps) * (k + 0.5)))) - 10, 80f, 30f);
                        if (netUnit >= 10L)
                        {
                            e.Graphics.DrawString(string.Format("{0:#,##0}", netMin + ((k + 0.5) * netUnit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                        }
                        else if (netUnit >= 1L)
                        {
                            e.Graphics.DrawString(string.Format("{0:0.0}", netMin + ((k + 0.5) * netUnit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                        }
                        else
                        {
                            e.Graphics.DrawString(string.Format("{0:0.000}", netMin + ((k + 0.5) * netUnit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                        }
                    }
                    else if ((netSteps <= 5) && (k < netSteps))
                    {
                        e.Graphics.DrawLine(Pens.GreenYellow, netAxisLeft - 10, (netPlotHeight + netTopMargin) - ((int)(((double)netPlotHeight / netSteps) * (k + 0.5))), (this.picbW - netRightMargin) + 10, (netPlotHeight + netTopMargin) - ((int)(((double)netPlotHeight / netSteps) * (k + 0.5))));
                    }
                }
                int netLabelStep = (int)Math.Ceiling(netMonths / 10.0);
                int netLabelCount = netMonths / netLabelStep;
                int netPlotWidth = (this.picbW - netAxisLeft) - netRightMargin;
                for (int n = 0; n <= netLabelCount; n++)
                {
                    if (this.getuFlg)
                    {
                        string label = string.Format("{0:yy/MM}", this.MaxW.AddMonths(-n * netLabelStep));
                        e.Graphics.DrawString(label, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)netPlotWidth * netLabelStep) / netMonths) * n)), this.picbH - netBottomMargin);
                    }
                    else
                    {
                        string label = string.Format("{0:yy/MM}", this.MaxW.AddYears(-n * netLabelStep));
                        e.Graphics.DrawString(label, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)netPlotWidth * netLabelStep) / netMonths) * n)), this.picbH - netBottomMargin);
                    }
                }
                // One bar per month in palette colour 0, reading index 11 at the right through
                // index 0 at the left, as in graph30net.
                for (int month = 0; month < 12; month++)
                {
                    int x = (this.picbW - netRightMargin) - ((int)(((double)month / netMonths) * netPlotWidth));
                    SolidBrush brush = new SolidBrush(Color.FromArgb(150, this.br[0]));
                    Pen barPen = new Pen(this.br[0]);
                    double value = Convert.ToDouble(this.frmGT.syu[11 - month] + this.frmGT.hiyo[11 - month]);
                    double baseValue = 0.0;
                    int y;
                    // A positive bar rises from the axis floor, or from zero when the floor is
                    // negative. This is the same rule as on screen.
                    if (value >= 0.0)
                    {
                        y = (this.picbH - netBottomMargin) - ((int)((((value - netMin) * netPlotHeight) / netSteps) / netUnit));
                        if (netMin >= 0.0)
                        {
                            baseValue = netMin;
                        }
                        else
                        {
                            baseValue = 0.0;
                        }
                    }
                    else
                    {
                        // A negative bar hangs down from the zero line by its absolute value,
                        // after value and baseValue are swapped.
                        y = (this.picbH - netBottomMargin) - ((int)(((-netMin * netPlotHeight) / netSteps) / netUnit));
                        baseValue = value;
                        value = 0.0;
                    }
                    e.Graphics.FillRectangle(brush, x - 10, y, 20, (int)((((value - baseValue) * netPlotHeight) / netSteps) / netUnit));
                    e.Graphics.DrawRectangle(barPen, x - 10, y, 20, (int)((((value - baseValue) * netPlotHeight) / netSteps) / netUnit));
                    brush.Dispose();
                    barPen.Dispose();
                }
            }
            else if (this.sType == 1)
            {
                // Line chart on paper with a fixed title, using graphLine's scale and point
                // layout.
                StringFormat format = new StringFormat();
                RectangleF layoutRectangle = new RectangleF();
                format.Alignment = StringAlignment.Near;
                layoutRectangle = new RectangleF(left, top, 800f, titleHeight);
                e.Graphics.DrawString("損益グラフ", titleFont, Brushes.Black, layoutRectangle, format);
                // The axis top is the largest absolute single cell among the selected accounts,
                // matching graphLine.
                double maxV = 0.0;
                double minV = 1000000000.0;
                DataRow row = null;
                foreach (long kamokuId in this.frmGT.selkamoku)
                {
                    row = this.frmGT.dTblHst2.Rows.Find(kamokuId);
                    for (int i = 0; i < 12; i++)
                    {
                        double value = Math.Abs(Convert.ToDouble(row[4 + i]));
                        if (value > maxV)
                        {
                            maxV = value;
                        }
                        if (value < minV)
                        {
                            minV = value;
                        }
                    }
                }
                // Month count of 12 for the label spacing and slot positions, separate from the
                // grid interval count steps.
                int step = 12;
                double range = maxV;
                if (range == 0.0)
                {
                    range = 100.0;
                    maxV = 100.0;
                }
                long unit = 1L;
                while (true)
                {
                    double ratio = range / 10.0 / unit;
                    if (ratio <= 1.0)
                    {
                        break;
                    }
                    unit *= 10L;
                }
                minV = 0.0;
                if (maxV >= 0.0)
                {
                    maxV = Math.Ceiling(maxV / unit) * unit;
                }
                else
                {
                    maxV = 0.0;
                }
                int steps = (int)((maxV - minV) / unit);
                // Page offsets apply only to the left axis and the top. Point x positions still
                // come from picbW.
                int axisLeft = left + 100;
                int bottomMargin = 30;
                int topMargin = top + 50;
                int plotHeight = (this.picbH - bottomMargin) - topMargin;
                format = new StringFormat();
                format.Alignment = StringAlignment.Far;
                int rightMargin = 20;
                for (int k = 0; k <= steps; k++)
                {
                    layoutRectangle = new RectangleF(left, ((plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * k))) - 10, 80f, 30f);
                    if (unit >= 10L)
                    {
                        e.Graphics.DrawString(string.Format("{0:#,##0}", minV + (k * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, layoutRectangle, format);
                    }
                    else if (unit >= 1L)
                    {
                        e.Graphics.DrawString(string.Format("{0:0.0}", minV + (k * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, layoutRectangle, format);
                    }
                    else
                    {
                        e.Graphics.DrawString(string.Format("{0:0.000}", minV + (k * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, layoutRectangle, format);
                    }
                    Pen pen = Pens.Orange;
                    if ((minV + (k * unit)) == 0.0)
                    {
                        pen = Pens.Green;
                    }
                    e.Graphics.DrawLine(pen, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * k)), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * k)));
                    if ((steps <= 3) && (k < steps))
                    {
                        for (int m = 1; m < 10; m++)
                        {
                            e.Graphics.DrawLine(Pens.White, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + (0.1 * m)))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + (0.1 * m)))));
                        }
                        e.Graphics.DrawLine(Pens.GreenYellow, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))));
                        RectangleF tF = new RectangleF(left, ((plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5)))) - 10, 80f, 30f);
                        if (unit >= 10L)
                        {
                            e.Graphics.DrawString(string.Format("{0:#,##0}", minV + ((k + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                        }
                        else if (unit >= 1L)
                        {
                            e.Graphics.DrawString(string.Format("{0:0.0}", minV + ((k + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                        }
                        else
                        {
                            e.Graphics.DrawString(string.Format("{0:0.000}", minV + ((k + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                        }
                    }
                    else if ((steps <= 5) && (k < steps))
                    {
                        e.Graphics.DrawLine(Pens.GreenYellow, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))));
                    }
                }
                int labelStep = (int)Math.Ceiling(step / 10.0);
                int labelCount = step / labelStep;
                int plotWidth = (this.picbW - axisLeft) - rightMargin;
                for (int n = 0; n <= labelCount; n++)
                {
                    if (this.getuFlg)
                    {
                        string s = string.Format("{0:yy/MM}", this.MaxW.AddMonths(-n * labelStep));
                        e.Graphics.DrawString(s, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)plotWidth * labelStep) / step) * n)), this.picbH - bottomMargin);
                    }
                    else
                    {
                        string s = string.Format("{0:yy/MM}", this.MaxW.AddYears(-n * labelStep));
                        e.Graphics.DrawString(s, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)plotWidth * labelStep) / step) * n)), this.picbH - bottomMargin);
                    }
                }
                double lineValue = 0.0;
                int prevY = 0;
                format = new StringFormat();
                format.Alignment = StringAlignment.Near;
                // The legend follows selection order, since lines are not stacked, starting 600
                // units right of and 50 below the margin corner.
                int legendLeft = 600;
                int legendTop = 50;
                for (int idx = 0; idx < this.frmGT.selkamoku.Count; idx++)
                {
                    row = this.frmGT.dTblHst2.Rows.Find(this.frmGT.selkamoku[idx]);
                    string s = row["kamoku"].ToString();
                    legendWidth = 150;
                    legendHeight = lineHeight;
                    layoutRectangle = new RectangleF(left + legendLeft, (top + legendTop) + (idx * lineHeight), legendWidth, legendHeight);
                    e.Graphics.DrawString(s, legendFont, Brushes.Black, layoutRectangle, format);
                }
                for (int idx = 0; idx < this.frmGT.selkamoku.Count; idx++)
                {
                    // Each account's line restarts prevX and prevY, so lines for different
                    // accounts never join.
                    DataRow sumRow = this.frmGT.dTblHst2.Rows.Find(this.frmGT.selkamoku[idx]);
                    int prevX = 0;
                    lineValue = 0.0;
                    prevY = 0;
                    for (int month = 0; month < 12; month++)
                    {
                        int x = (this.picbW - rightMargin) - ((int)(((double)month / step) * plotWidth));
                        lineValue = Math.Abs(Convert.ToDouble(sumRow[15 - month]));
                        int y = (this.picbH - bottomMargin) - ((int)(((lineValue * plotHeight) / steps) / unit));
                        SolidBrush brush = new SolidBrush(this.br[idx % 40]);
                        Pen linePen = new Pen(this.br[idx % 40]);
                        // The legend dot for account idx sits on legend row idx. Because it is
                        // drawn inside the month loop, it is painted twelve times in the same
                        // place.
                        e.Graphics.FillEllipse(brush, (left + legendLeft) - 20, ((top + legendTop) + (idx * lineHeight)) + 5, 9, 9);
                        e.Graphics.FillEllipse(brush, x - 5, y - 5, 10, 10);
                        if (month != 0)
                        {
                            e.Graphics.DrawLine(linePen, x, y, prevX, prevY);
                        }
                        prevY = y;
                        prevX = x;
                        brush.Dispose();
                        linePen.Dispose();
                    }
                }
            }
            else
            {
                // Stacked bars of the selected accounts on paper, matching graph30Bar.
                StringFormat format = new StringFormat();
                RectangleF layoutRectangle = new RectangleF();
                format.Alignment = StringAlignment.Near;
                layoutRectangle = new RectangleF(left, top, 800f, titleHeight);
                e.Graphics.DrawString("損益グラフ", titleFont, Brushes.Black, layoutRectangle, format);
                // The axis top is the largest monthly sum of absolute values over the selected
                // accounts, so the tallest printed stack reaches it.
                double maxV = 0.0;
                double minV = 1000000000.0;
                for (int i = 0; i < 12; i++)
                {
                    double sum = 0.0;
                    foreach (long kamokuId in this.frmGT.selkamoku)
                    {
                        DataRow sumRow = this.frmGT.dTblHst2.Rows.Find(kamokuId);
                        sum += Math.Abs(Convert.ToDouble(sumRow[4 + i]));
                    }
                    if (sum > maxV)
                    {
                        maxV = sum;
                    }
                    if (sum < minV)
                    {
                        minV = sum;
                    }
                }
                // Month count for label spacing and slot positions. The interval count is held in
                // steps.
                int step = 12;
                double range = maxV;
                if (range == 0.0)
                {
                    range = 100.0;
                    maxV = 100.0;
                }
                long unit = 1L;
                while (true)
                {
                    double ratio = range / 10.0 / unit;
                    if (ratio <= 1.0)
                    {
                        break;
                    }
                    unit *= 10L;
                }
                minV = 0.0;
                if (maxV >= 0.0)
                {
                    maxV = Math.Ceiling(maxV / unit) * unit;
                }
                else
                {
                    maxV = 0.0;
                }
                int steps = (int)((maxV - minV) / unit);
                // The left axis and the top are shifted by the page margins, and plotHeight is
                // reduced by the same top offset.
                int axisLeft = left + 100;
                int bottomMargin = 30;
                int topMargin = top + 50;
                int plotHeight = (this.picbH - bottomMargin) - topMargin;
                format = new StringFormat();
                format.Alignment = StringAlignment.Far;
                int rightMargin = 20;
                for (int k = 0; k <= steps; k++)
                {
                    layoutRectangle = new RectangleF(left, ((plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * k))) - 10, 80f, 30f);
                    if (unit >= 10L)
                    {
                        e.Graphics.DrawString(string.Format("{0:#,##0}", minV + (k * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, layoutRectangle, format);
                    }
                    else if (unit >= 1L)
                    {
                        e.Graphics.DrawString(string.Format("{0:0.0}", minV + (k * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, layoutRectangle, format);
                    }
                    else
                    {
                        e.Graphics.DrawString(string.Format("{0:0.000}", minV + (k * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, layoutRectangle, format);
                    }
                    Pen pen = Pens.Orange;
                    if ((minV + (k * unit)) == 0.0)
                    {
                        pen = Pens.Green;
                    }
                    e.Graphics.DrawLine(pen, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * k)), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * k)));
                    if ((steps <= 3) && (k < steps))
                    {
                        for (int m = 1; m < 10; m++)
                        {
                            e.Graphics.DrawLine(Pens.White, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + (0.1 * m)))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + (0.1 * m)))));
                        }
                        e.Graphics.DrawLine(Pens.GreenYellow, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))));
                        RectangleF tF = new RectangleF(left, ((plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5)))) - 10, 80f, 30f);
                        if (unit >= 10L)
                        {
                            e.Graphics.DrawString(string.Format("{0:#,##0}", minV + ((k + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                        }
                        else if (unit >= 1L)
                        {
                            e.Graphics.DrawString(string.Format("{0:0.0}", minV + ((k + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                        }
                        else
                        {
                            e.Graphics.DrawString(string.Format("{0:0.000}", minV + ((k + 0.5) * unit)), new Font("MSP ゴシック", 9f), Brushes.Black, tF, format);
                        }
                    }
                    else if ((steps <= 5) && (k < steps))
                    {
                        e.Graphics.DrawLine(Pens.GreenYellow, axisLeft - 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))), (this.picbW - rightMargin) + 10, (plotHeight + topMargin) - ((int)(((double)plotHeight / steps) * (k + 0.5))));
                    }
                }
                int labelStep = (int)Math.Ceiling(step / 10.0);
                int labelCount = step / labelStep;
                int plotWidth = (this.picbW - axisLeft) - rightMargin;
                for (int n = 0; n <= labelCount; n++)
                {
                    if (this.getuFlg)
                    {
                        string s = string.Format("{0:yy/MM}", this.MaxW.AddMonths(-n * labelStep));
                        e.Graphics.DrawString(s, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)plotWidth * labelStep) / step) * n)), this.picbH - bottomMargin);
                    }
                    else
                    {
                        string s = string.Format("{0:yy/MM}", this.MaxW.AddYears(-n * labelStep));
                        e.Graphics.DrawString(s, new Font("MSP ゴシック", 9f), Brushes.Blue, (this.picbW - 35) - ((int)((((double)plotWidth * labelStep) / step) * n)), this.picbH - bottomMargin);
                    }
                }
                double total = 0.0;
                int prevHeight = 0;
                format = new StringFormat();
                format.Alignment = StringAlignment.Near;
                int legendLeft = 600;
                int legendTop = 50;
                // Legend text is listed from the last selected account to the first, matching the
                // top-to-bottom order of the stacks.
                for (int idx = 0; idx < this.frmGT.selkamoku.Count; idx++)
                {
                    DataRow row = this.frmGT.dTblHst2.Rows.Find(this.frmGT.selkamoku[(this.frmGT.selkamoku.Count - 1) - idx]);
                    string s = row["kamoku"].ToString();
                    legendWidth = 150;
                    legendHeight = lineHeight;
                    layoutRectangle = new RectangleF(left + legendLeft, (top + legendTop) + (idx * lineHeight), legendWidth, legendHeight);
                    e.Graphics.DrawString(s, legendFont, Brushes.Black, layoutRectangle, format);
                }
                for (int month = 0; month < 12; month++)
                {
                    total = 0.0;
                    prevHeight = 0;
                    int x = (this.picbW - rightMargin) - ((int)(((double)month / step) * plotWidth));
                    // Stacks follow selection order, so the first selected account is printed at
                    // the bottom of each bar.
                    for (int idx = 0; idx < this.frmGT.selkamoku.Count; idx++)
                    {
                        DataRow row = this.frmGT.dTblHst2.Rows.Find(this.frmGT.selkamoku[idx]);
                        total = Math.Abs(Convert.ToDouble(row[15 - month])) + total;
                        int y = (this.picbH - bottomMargin) - ((int)(((total * plotHeight) / steps) / unit));
                        SolidBrush brush = new SolidBrush(Color.FromArgb(150, this.br[idx % 40]));
                        Pen barPen = new Pen(this.br[idx % 40]);
                        // The dot for account idx goes on legend row Count - idx - 1, which lines
                        // it up with the reversed text. It is repainted once per month at the same
                        // spot.
                        e.Graphics.FillEllipse(brush, (left + legendLeft) - 20, ((top + legendTop) + (((this.frmGT.selkamoku.Count - idx) - 1) * lineHeight)) + 5, 9, 9);
                        e.Graphics.FillRectangle(brush, x - 10, y, 20, ((int)(((total * plotHeight) / steps) / unit)) - prevHeight);
                        e.Graphics.DrawRectangle(barPen, x - 10, y, 20, ((int)(((total * plotHeight) / steps) / unit)) - prevHeight);
                        prevHeight = (int)(((total * plotHeight) / steps) / unit);
                        brush.Dispose();
                        barPen.Dispose();
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, which holds the context menu, before the base
            // form's own cleanup.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. A white picture box carries a context menu with print and
        /// print-preview entries. A drop-down combo box with three items is wired to
        /// comboBox1_SelectedIndexChanged. A one-column, header-less details list holds the legend.
        /// One PrintDocument is shared by the print dialog and the preview, so both render through
        /// printDocument1_PrintPage. Load and Shown are wired here to Graph_Load and GraphK2_Shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GraphK2));
            this.pictureBox1 = new PictureBox();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.印刷ToolStripMenuItem = new ToolStripMenuItem();
            this.印刷プレビューToolStripMenuItem = new ToolStripMenuItem();
            this.comboBox1 = new ComboBox();
            this.printDocument1 = new PrintDocument();
            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.printDialog1 = new PrintDialog();
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            base.SuspendLayout();
            this.pictureBox1.BackColor = Color.White;
            this.pictureBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.pictureBox1.Location = new Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(592, 484);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.印刷ToolStripMenuItem, this.印刷プレビューToolStripMenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(161, 48);
            this.印刷ToolStripMenuItem.ImageTransparentColor = Color.Magenta;
            this.印刷ToolStripMenuItem.Name = "印刷ToolStripMenuItem";
            this.印刷ToolStripMenuItem.Size = new Size(160, 22);
            this.印刷ToolStripMenuItem.Text = "印刷";
            this.印刷ToolStripMenuItem.Click += new EventHandler(this.印刷ToolStripMenuItem_Click);
            this.印刷プレビューToolStripMenuItem.ImageTransparentColor = Color.Magenta;
            this.印刷プレビューToolStripMenuItem.Name = "印刷プレビューToolStripMenuItem";
            this.印刷プレビューToolStripMenuItem.Size = new Size(160, 22);
            this.印刷プレビューToolStripMenuItem.Text = "印刷プレビュー";
            this.印刷プレビューToolStripMenuItem.Click += new EventHandler(this.印刷プレビューToolStripMenuItem_Click);
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FlatStyle = FlatStyle.Popup;
            this.comboBox1.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] { "費用", "収益", "ネット" });
            this.comboBox1.Location = new Point(88, 503);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(121, 23);
            this.comboBox1.TabIndex = 3;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            this.printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
            this.printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            this.printPreviewDialog1.ClientSize = new Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = (Icon)resources.GetObject("printPreviewDialog1.Icon");
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.ShowIcon = false;
            this.printPreviewDialog1.Visible = false;
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1 });
            this.listView1.HeaderStyle = ColumnHeaderStyle.None;
            this.listView1.Location = new Point(606, 8);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(188, 484);
            this.listView1.TabIndex = 27;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.columnHeader1.Text = "色、科目";
            this.columnHeader1.Width = 139;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(804, 531);
            base.Controls.Add(this.listView1);
            base.Controls.Add(this.comboBox1);
            base.Controls.Add(this.pictureBox1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "GraphK2";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "推移グラフ";
            base.Load += new EventHandler(this.Graph_Load);
            base.Shown += new EventHandler(this.GraphK2_Shown);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
