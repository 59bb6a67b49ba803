/*
 * Maps temperatures held as tenths of a degree to display colours, and draws a vertical colour bar
 * from the same mapping. GetColor clamps a value to MinValue..MaxValue and turns it into a rate
 * from 0 to 1, while GetColorBar makes one rate per pixel row. Both hand the rate to GetRateColor,
 * which picks the anchors for the current ColorType and blends the two neighbouring anchors.
 * Bounds and palette are read on every call, so changing them takes effect on the next colour or
 * bar.
 */
using System;
using System.Drawing;

namespace TP_L_Movie
{
    /// <summary>
    /// 温度値を表示色に変換する色テーブルクラス
    /// </summary>
    public class ExColorTable
    {
        /// <summary>
        /// 色の種類
        /// </summary>
        public enum COLOR_TYPE { BLACK, IRON, RAINBOW, REDBLUE }

        /// <summary>
        /// カラーバーの向き
        /// </summary>
        public enum COLOR_DIRECTION { VERTICAL }

        // カラーバー画像の大きさ(高さが階調数)
        const int COLORBAR_WIDTH = 20;
        const int COLORBAR_HEIGHT = 256;

        // 色の種類ごとの基準色(低温→高温)
        static readonly Color[] BLACK_COLORS = { Color.Black, Color.White };
        /// <summary>
        /// Anchors run from cold to hot and split the rate into equal segments: six anchors give
        /// five segments of 0.2 each.
        /// </summary>
        static readonly Color[] IRON_COLORS = { Color.Black, Color.Purple, Color.Red, Color.Orange, Color.Yellow, Color.White };
        static readonly Color[] RAINBOW_COLORS = { Color.Blue, Color.Cyan, Color.Lime, Color.Yellow, Color.Red };
        static readonly Color[] REDBLUE_COLORS = { Color.Blue, Color.Red };

        // プロパティ
        /// <summary>
        /// 色範囲の上限(温度x10)
        /// </summary>
        public int MaxValue { get; set; }
        /// <summary>
        /// 色範囲の下限(温度x10)
        /// </summary>
        public int MinValue { get; set; }
        /// <summary>
        /// 色の種類
        /// </summary>
        public COLOR_TYPE ColorType { get; set; }


        /// <summary>
        /// 初期化
        /// </summary>
        public ExColorTable()
        {
            MaxValue = 400;
            MinValue = 0;
            ColorType = COLOR_TYPE.RAINBOW;
        }


        /// <summary>
        /// 温度値に対応する色を返す
        /// </summary>
        /// <param name="val">温度値(温度x10)</param>
        /// <returns>色</returns>
        public Color GetColor(int val)
        {
            // 範囲外は端の色
            if (val <= MinValue)
                return GetRateColor(0.0);
            // Both tests run before the division, so it is reached only when MinValue < val <
            // MaxValue; equal or reversed bounds never divide by zero.
            if (MaxValue <= val)
                return GetRateColor(1.0);

            // Example: with the defaults 0 and 400, val 100 gives 0.25, which in RAINBOW lands
            // exactly on Cyan.
            return GetRateColor((double)(val - MinValue) / (MaxValue - MinValue));
        }

        /// <summary>
        /// 現在の色の種類のカラーバー画像を作成(上が高温、下が低温)
        /// </summary>
        /// <param name="dir">向き</param>
        /// <returns>カラーバー画像</returns>
        public Bitmap GetColorBar(COLOR_DIRECTION dir)
        {
            Bitmap bar = new Bitmap(COLORBAR_WIDTH, COLORBAR_HEIGHT);

            for (int y = 0; y < COLORBAR_HEIGHT; y++)
            {
                // Row 0 gets rate 1.0 and the last row gets 0.0; dividing by HEIGHT - 1 makes the
                // top and bottom rows hit the hottest and coldest anchors exactly.
                Color clr = GetRateColor(1.0 - (double)y / (COLORBAR_HEIGHT - 1));
                for (int x = 0; x < COLORBAR_WIDTH; x++)
                    bar.SetPixel(x, y, clr);
            }

            return bar;
        }

        /// <summary>
        /// 範囲内の割合(0.0～1.0)に対応する色を基準色の間で補間して返す
        /// </summary>
        /// <param name="rate">割合</param>
        /// <returns>色</returns>
        Color GetRateColor(double rate)
        {
            Color[] colors;
            // Any ColorType without its own case, RAINBOW included, uses the rainbow anchors.
            switch (ColorType)
            {
                case COLOR_TYPE.BLACK:
                    colors = BLACK_COLORS;
                    break;
                case COLOR_TYPE.IRON:
                    colors = IRON_COLORS;
                    break;
                case COLOR_TYPE.REDBLUE:
                    colors = REDBLUE_COLORS;
                    break;
                default:
                    colors = RAINBOW_COLORS;
                    break;
            }

            double pos = rate * (colors.Length - 1);
            // At rate 1.0 pos equals the last index, so the cap keeps i + 1 in range and gives f =
            // 1, which returns the last anchor itself.
            int i = Math.Min((int)pos, colors.Length - 2);
            double f = pos - i;
            Color c0 = colors[i];
            Color c1 = colors[i + 1];

            // Adding 0.5 rounds to the nearest level: BLACK at rate 0.5 gives 255 * 0.5 + 0.5 =
            // 128 for each channel, and alpha is opaque.
            return Color.FromArgb((int)(c0.R + (c1.R - c0.R) * f + 0.5),
                                  (int)(c0.G + (c1.G - c0.G) * f + 0.5),
                                  (int)(c0.B + (c1.B - c0.B) * f + 0.5));
        }
    }
}
