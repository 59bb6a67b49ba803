/*
 * Unit checks on the rules the job tests depend on: ExThermoImage parsing and area statistics,
 * ExColorTable clamping, and how PlayForm keeps each maximum spin box above its minimum. Each test
 * instance owns a temporary folder, which Dispose removes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static TP_L_Movie.Tests.Helpers;

namespace TP_L_Movie.Tests
{
    /// <summary>
    /// ジョブが拠って立つ規則
    /// </summary>
    public class RuleTests : IDisposable
    {
        readonly string _dir = NewFolder();

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Fails the test unless the file loads; each call gets its own colour table.
        /// </summary>
        ExThermoImage Read(string path)
        {
            ExColorTable table = new ExColorTable();
            ExThermoImage img = new ExThermoImage(ref table);
            Assert.True(img.Initialize(path));
            return img;
        }

        [Fact]
        public void ThermoImage_ReadsGoodFrameAndRefusesBrokenOnes()
        {
            ExThermoImage img = Read(Frame(_dir, "good_1.csv", 5, 0));
            Assert.Equal(new DateTime(2011, 3, 24, 12, 0, 5), img.Date);
            Assert.Equal("SENSOR", img.SensorName);
            // 20.5 is 20.0 + (3 + 2) / 10 with n = 0.
            Assert.Equal(20.5, img.GetValue(3, 2));

            // 読み込み済みの画像に壊れたファイルを読み直しても失敗する
            foreach (string bad in new[]
            {
                Frame(_dir, "short_1.csv", 0, 0, width: 47),
                Frame(_dir, "date_1.csv", 0, 0, date: "2011_03_24_12_00"),
                Frame(_dir, "name_1.csv", 0, 0, sensorName: " "),
                Path.Combine(_dir, "missing_1.csv"),
            })
                Assert.False(img.Initialize(bad), bad);
        }

        [Fact]
        public void ThermoImage_StatisticsCoverTheArea()
        {
            ExThermoImage img = Read(Frame(_dir, "f_1.csv", 0, 0));
            img.AreaRect = new Rectangle(2, 1, 2, 2);   // 20.3 20.4 / 20.4 20.5
            // Statistics are integers in tenths of a degree; the average of 203, 204, 204 and 205
            // is 204.
            Assert.Equal(205, img.MaxValue);
            Assert.Equal(203, img.MinValue);
            Assert.Equal(204, img.AveValue);

            // A zero-width area leaves nothing to measure, so all three are null.
            img.AreaRect = new Rectangle(5, 5, 0, 3);
            Assert.Null(img.MaxValue);
            Assert.Null(img.AveValue);
            Assert.Null(img.MinValue);
        }

        [Fact]
        public void ColorTable_ClampsToItsEnds()
        {
            ExColorTable table = new ExColorTable { MinValue = 100, MaxValue = 300, ColorType = ExColorTable.COLOR_TYPE.BLACK };
            // Values at or beyond either bound take the end colour; 200 sits halfway and blends to
            // a grey strictly between black and white.
            Assert.Equal(Color.Black.ToArgb(), table.GetColor(100).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), table.GetColor(-50).ToArgb());
            Assert.Equal(Color.White.ToArgb(), table.GetColor(300).ToArgb());
            Assert.Equal(Color.White.ToArgb(), table.GetColor(900).ToArgb());
            Color mid = table.GetColor(200);
            Assert.True(mid.R == mid.G && mid.G == mid.B && 0 < mid.R && mid.R < 255);
        }

        [Fact]
        public void SpinBoxes_KeepMaxAtLeastOneAboveMin()
        {
            using (PlayForm form = Open())
            {
                foreach (string pair in new[] { "ctlSpin", "ctlSpinGraph" })
                {
                    NumericUpDown max = Find<NumericUpDown>(form, pair + "Max");
                    NumericUpDown min = Find<NumericUpDown>(form, pair + "Min");
                    // Setting max below min pushes max to min + 1 (5 becomes 11), and raising min
                    // past max pulls min down to max - 1 (20 becomes 10).
                    min.Value = 10;
                    max.Value = 5;
                    Assert.Equal(11m, max.Value);
                    min.Value = 20;
                    Assert.Equal(10m, min.Value);
                }
            }
        }
    }
}
