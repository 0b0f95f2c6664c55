/*
 * Holds four durations (D1, D3, D5, D7) and draws them as a stacked, bottom-aligned vertical bar
 * whose height is their sum times Epoch. Callers fill the values with ClearData, then Plus, and
 * optionally Divide to average them. InitialLayout then sizes and places the box from those values
 * and paints the bar onto a parent Graphics. PrintSleepInfo writes each value as hours, minutes
 * and percentage onto another box's image.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SleepScan
{
    /// <summary>
    /// グラフを描画するピクチャーボックス
    /// </summary>
    public class PicBox : PictureBox
    {
        /// <summary>
        /// 描画したイメージを返す
        /// </summary>
        public Image PicImage { get; private set; }

        /// <summary>
        /// 大脳休眠領域のデータ
        /// </summary>
        public double D1 { get; set; }
        /// <summary>
        /// レム睡眠領域のデータ
        /// </summary>
        public double D3 { get; set; }
        /// <summary>
        /// 浅睡眠領域のデータ
        /// </summary>
        public double D5 { get; set; }
        /// <summary>
        /// 深睡眠領域のデータ
        /// </summary>
        public double D7 { get; set; }
        /// <summary>
        /// 縦軸のデータ揃えるために使用するデータ
        /// </summary>
        public double Epoch { get; set; }

        public int Point { get; set; }

        public string DateTimeCaption { get; set; }

        public Brush DateTimeCaptionBrush { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PicBox() : base()
        { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="width">ピクチャーボックスの幅</param>
        public PicBox(int width):this(width, 0)
        { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="width">ピクチャーボックスの幅</param>
        /// <param name="epoch">縦軸を揃えるためのデータ</param>
        public PicBox(int width, double epoch)
        {
            Epoch = epoch;
            base.Width = width;
        }

        /// <summary>
        /// Draws into this box's own Image, so Image must be non-null before the call, with a
        /// column spacing of 45 and an offset of 10.
        /// </summary>
        public void InitialLayout(int col)
        {
            using (Graphics g = Graphics.FromImage(this.Image))
            {
                InitialLayout(col, 45, 10, g);       //10分
            }
        }


        /// <summary>
        /// 表示場所を計算して図を描く
        /// </summary>
        /// <param name="parentG">描画先のグラフィックス</param>
        public void InitialLayout(int col, int kankaku, int pos, Graphics parentG)
        {
            // Convert.ToInt32 rounds to the nearest integer; for example, a sum of 300 with Epoch
            // 0.5 gives a height of 150.
            this.Height = Convert.ToInt32((D1 + D3 + D5 + D7) * Epoch);
            // Subtracting the height keeps every bar's bottom edge at y=490, so 150 gives y=340; x
            // advances by kankaku for each column.
            this.Location = new Point(45 + (col * kankaku)+ pos, 490 - this.Height);

            // Drawing is skipped when either size is zero, since no bitmap is made then.
            if (Width != 0 && Height != 0)
            {
                Image img = new Bitmap(Width, Height);
                using (Graphics g = Graphics.FromImage(img))
                {
                    // No band is filled for D7, so the cleared background shows below the other
                    // three bands as the D7 segment.
                    g.Clear(Common.deepSleep_Color);
                    using (Brush brush = new SolidBrush(Common.wakingUp_Color)) g.FillRectangle(brush, 0, 0, Width, (float)D1 * (float)Epoch);
                    // Each band starts where the bands above it end, giving cumulative offsets of
                    // D1 and then D1+D3, each scaled by Epoch.
                    using (Brush brush = new SolidBrush(Common.REM_Color)) g.FillRectangle(brush, 0, (float)D1 * (float)Epoch, Width, (float)D3 * (float)Epoch);
                    using (Brush brush = new SolidBrush(Common.lightSleep_Color)) g.FillRectangle(brush, 0, (float)(D1 + D3) * (float)Epoch, Width, (float)D5 * (float)Epoch);
                }

                Image = img;
                // The bar is drawn onto the parent surface, not kept as this control's image,
                // which is reset right after.
                parentG.DrawImage(Image, Location.X, Location.Y, Width, Height);
                Image = null;
                img.Dispose();
            }
            Image = null;
            Refresh();
        }

        /// <summary>
        /// 時間と割合をPicBoxに表示する
        /// </summary>
        public void PrintSleepInfo(PicBox box, Font font, Color color)
        {
            int width = 105;
            int height = 20;

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;

            // The values are shown as minutes: hours come from dividing by 60 and minutes from the
            // remainder.
            double sum = this.D1 + this.D3 + this.D5 + this.D7;

            using (Graphics g = Graphics.FromImage(box.Image))
            using (Brush brush = new SolidBrush(color))
            {

                float left = 7;

                g.DrawString("覚　醒", font, brush, left, 17);
                g.DrawString("R E M", font, brush, left, 36);
                g.DrawString("浅睡眠", font, brush, left, 55);
                g.DrawString("深睡眠", font, brush, left, 74);

                float lefSub = 50;

                // When the sum is zero, every percentage is 0 and no division happens.
                double r1 = sum == 0 ? 0 : Math.Round(this.D1 * 100 / sum);
                double r3 = sum == 0 ? 0 : Math.Round(this.D3 * 100 / sum);
                double r5 = sum == 0 ? 0 : Math.Round(this.D5 * 100 / sum);
                // D7's share is the remainder, so the four shares add to 100; D1=30, D3=60, D5=90,
                // D7=120 gives 10, 20, 30, 40.
                double r7 = sum == 0 ? 0 : 100 - r1 - r3 - r5;

                g.DrawString(string.Format("{0:0} 時間 {1:00} 分({2:00}%)", Math.Floor(this.D1 / 60), this.D1 % 60, r1),
                    font, brush, new RectangleF(lefSub, 17, width, height), sf);
                g.DrawString(string.Format("{0:0} 時間 {1:00} 分({2:00}%)", Math.Floor(this.D3 / 60), this.D3 % 60, r3),
                    font, brush, new RectangleF(lefSub, 36, width, height), sf);
                g.DrawString(string.Format("{0:0} 時間 {1:00} 分({2:00}%)", Math.Floor(this.D5 / 60), this.D5 % 60, r5),
                    font, brush, new RectangleF(lefSub, 55, width, height), sf);
                g.DrawString(string.Format("{0:0} 時間 {1:00} 分({2:00}%)", Math.Floor(this.D7 / 60), this.D7 % 60, r7),
                    font, brush, new RectangleF(lefSub, 74, width, height), sf);
            }
            sf.Dispose();
        }

        public void ClearData()
        {
            // Epoch is left unchanged, so the vertical scale survives a reset.
            D1 = D3 = D5 = D7 = 0;
            Point = 0;
        }

        public void Plus(double d1, double d3, double d5, double d7)
        {
            D1 += d1;
            D3 += d3;
            D5 += d5;
            D7 += d7;
        }

        /// <summary>
        /// Dividing doubles by a cnt of 0 raises no exception; it yields infinity, or NaN when a
        /// value is 0.
        /// </summary>
        public void Divide(int cnt)
        {
            D1 /= cnt;
            D3 /= cnt;
            D5 /= cnt;
            D7 /= cnt;
        }

        public double Sum()
        {
            return D1 + D3 + D5 + D7;
        }
    }
}
