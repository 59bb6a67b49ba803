/*
 * End-to-end checks that write small frame folders, load them through the settings dialog and read
 * back what PlayForm shows: colour bar and scales, area statistics, playback, seeking, point
 * reading, palette cycling, range spin boxes, the version box and the quit prompt. xUnit builds a
 * new instance per test, so the field initializers give each test its own folder and a freshly
 * shown form, both released in Dispose. Expected numbers come from Frame's rule 20.0 + (x + y) /
 * 10 + n and the default rainbow range of 0 to 40 degrees.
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
    /// ../shared/JOBS.md の各ジョブを、ユーザーの操作どおりに画面から動かす
    /// </summary>
    public class JobTests : IDisposable
    {
        readonly string _dir = NewFolder();
        readonly PlayForm _form = Open();

        public void Dispose()
        {
            _form.Dispose();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// 0, 1, 2 秒の 3 フレームを読み込む
        /// </summary>
        void LoadThree()
        {
            // Frames n = 0, 1, 2 carry seconds 0, 1, 2 and all use sensor suffix 1.
            for (int n = 0; n < 3; n++)
                Frame(_dir, "f" + n + "_1.csv", n, n);
            LoadFolder(_form, _dir);
        }

        Bitmap Picture()
        {
            return (Bitmap)Find<PictureBox>(_form, "ctlThermalImage").BackgroundImage;
        }

        [Fact]
        public void Start_OpensWindowWithIconColourBarAndScale()
        {
            Assert.Equal("TP-L 動画解析ソフト", _form.Text);
            Assert.Equal(0, _form.Icon.ToBitmap().GetPixel(16, 16).A);
            Bitmap bar = (Bitmap)Find<PictureBox>(_form, "ctlColorBar").Image;
            // With the default rainbow palette the top row is the hottest anchor and the bottom
            // row the coldest.
            Assert.Equal(Color.Red.ToArgb(), bar.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), bar.GetPixel(0, bar.Height - 1).ToArgb());
            Assert.Equal(new[] { "30.0", "20.0", "10.0" }, Texts(_form, "ctlScaleAveMax", "ctlScaleAve", "ctlScaleAveMin"));
        }

        [Fact]
        public void SettingsDialog_ShowsFirstFrameFollowsAreaAndCancelChangesNothing()
        {
            // Creation order differs from date order, and c_11 carries suffix 11 rather than 1, so
            // only b_1 (second 0) and a_1 (second 1) match sensor 1.
            Frame(_dir, "c_11.csv", 2, 5);
            Frame(_dir, "b_1.csv", 0, 0);
            Frame(_dir, "a_1.csv", 1, 1);
            string[] seen = null, area = null, whole = null, noAve = null;
            Color thumb = Color.Empty, box = Color.Empty;
            Settings(_form, d =>
            {
                Pick(d, _dir, 2);
                Find<NumericUpDown>(d, "ctlSpinNo").Value = 1;
                seen = Texts(d, "ctlMaxValue", "ctlAveValue", "ctlMinValue");
                // Cell (0, 0) holds 20.0, the middle of the 0 to 40 range, so rate 0.5 hits the
                // rainbow's third anchor, Lime.
                thumb = ((Bitmap)Find<PictureBox>(d, "ctlThumbnail").BackgroundImage).GetPixel(0, 0);
                Drag(d, 1, 1, 3, 3);
                area = Texts(d, "ctlMaxValue", "ctlAveValue", "ctlMinValue");
                PictureBox t = Find<PictureBox>(d, "ctlThumbnail");
                box = Draw(t).GetPixel(4 * t.ClientSize.Width / 48, 6); // 右端はセル 3 の外側
                Drag(d, 10, 10, 10, 10);
                whole = Texts(d, "ctlMaxValue", "ctlAveValue", "ctlMinValue");
                Find<CheckBox>(d, "ctlAveCB").Checked = false;
                noAve = Texts(d, "ctlMaxValue", "ctlAveValue", "ctlMinValue");
            }, "ctlCancel");

            // 29.3 and 20 are the extremes of the second-0 frame, 20.0 + (47 + 46) / 10 and 20.0,
            // so the dialog previews the earliest frame rather than a_1.
            Assert.Equal(new[] { "29.3", "24.6", "20" }, seen);
            Assert.Equal(Color.Lime.ToArgb(), thumb.ToArgb());
            // Dragging from cell 1 to cell 3 covers cells 1 and 2 on each axis: 20.2, 20.3, 20.3
            // and 20.4.
            Assert.Equal(new[] { "20.4", "20.3", "20.2" }, area);
            Assert.Equal(Color.Red.ToArgb(), box.ToArgb());
            Assert.Equal(new[] { "29.3", "24.6", "20" }, whole);
            Assert.Equal(new[] { "29.3", "", "20" }, noAve);
            Assert.False(Find<Button>(_form, "ctlPlayStop").Enabled);
            Assert.Equal("", Find<TextBox>(_form, "ctlMaxValue").Text);
        }

        [Fact]
        public void LoadRecording_ReadsSensorFramesByDateWithAreaAndSeries()
        {
            // Name order differs from date order; the 47-column file, the other sensors' files and
            // the .txt file must all be left out, which leaves three frames.
            Frame(_dir, "z_1.csv", 0, 0);
            Frame(_dir, "a_1.csv", 2, 2);
            Frame(_dir, "m_1.csv", 1, 1);
            Frame(_dir, "short_1.csv", 3, 3, width: 47);
            Frame(_dir, "other_2.csv", 4, 4);
            Frame(_dir, "other_11.csv", 4, 4);
            Frame(_dir, "text_1.txt", 5, 5);
            Settings(_form, d =>
            {
                Pick(d, _dir, 1);
                Drag(d, 1, 1, 3, 3);
                Find<CheckBox>(d, "ctlMinCB").Checked = false;
            });

            Assert.Equal(2, Find<TrackBar>(_form, "ctlSlider").Maximum);
            StatusStrip status = Find<StatusStrip>(_form, "ctlStatus");
            Assert.Equal(Date(0), status.Items["ctlStatusStart"].Text);
            Assert.Equal(Date(2), status.Items["ctlStatusFinish"].Text);
            Assert.Equal(Date(0), Find<TextBox>(_form, "ctlPlayDateTime").Text);
            Assert.Equal(new[] { "20.4", "20.3", "" }, Texts(_form, "ctlMaxValue", "ctlAveValue", "ctlMinValue"));
            // 自動スケールは表示する系列(最高値と平均値)の範囲 ±10℃
            Assert.Equal(32.4m, Find<NumericUpDown>(_form, "ctlSpinGraphMax").Value);
            // The area maximum peaks at 20.4 + 2 = 22.4 in the last frame and the average bottoms
            // out at 20.3 in the first, giving 32.4 and 10.3.
            Assert.Equal(10.3m, Find<NumericUpDown>(_form, "ctlSpinGraphMin").Value);
            Bitmap graph = (Bitmap)Find<PictureBox>(_form, "ctlGraph").Image;
            Assert.True(HasColour(graph, Color.Red) && HasColour(graph, Color.Green));
            // Once the minimum check box is cleared, the graph holds no pure blue pixel.
            Assert.False(HasColour(graph, Color.Blue));
            Assert.NotNull(Picture());

            // 幅 0 の範囲では前の値を残さない
            Settings(_form, d =>
            {
                Pick(d, _dir, 1);
                Drag(d, 5, 5, 5, 10);
            });
            Assert.Equal(new[] { "", "", "" }, Texts(_form, "ctlMaxValue", "ctlAveValue", "ctlMinValue"));

            // Sensor 3 has no files, so loading clears the image, graph, readings and play button.
            LoadFolder(_form, _dir, 3);

            Assert.Null(Picture());
            Assert.Null(Find<PictureBox>(_form, "ctlGraph").Image);
            Assert.Equal(new[] { "", "", "", "" }, Texts(_form, "ctlMaxValue", "ctlAveValue", "ctlMinValue", "ctlPlayDateTime"));
            Assert.False(Find<Button>(_form, "ctlPlayStop").Enabled);
        }

        static bool HasColour(Bitmap bmp, Color c)
        {
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (bmp.GetPixel(x, y).ToArgb() == c.ToArgb())
                        return true;
            return false;
        }

        [Fact]
        public void PlayStop_AdvancesStopsAtLastFrameAndRestartsFromFirst()
        {
            LoadThree();
            Button play = Find<Button>(_form, "ctlPlayStop");
            TrackBar slider = Find<TrackBar>(_form, "ctlSlider");

            play.PerformClick();
            Assert.Equal("停止", play.Text);
            // Playback ends by itself at the last frame.
            Pump(() => !_form.IsPlay);

            Assert.Equal("再生", play.Text);
            Assert.Equal(2, slider.Value);
            Assert.Equal(Date(2), Find<TextBox>(_form, "ctlPlayDateTime").Text);
            // 31.3 is the frame maximum 29.3 plus n = 2.
            Assert.Equal("31.3", Find<TextBox>(_form, "ctlMaxValue").Text);

            play.PerformClick();
            // Clicking again at the end starts over; the slider is expected to read 1 as soon as
            // it leaves 2.
            Pump(() => slider.Value != 2);
            Assert.Equal(1, slider.Value);
            play.PerformClick();
            Assert.False(_form.IsPlay);
        }

        [Fact]
        public void Seek_StopsAndShowsChosenFrame()
        {
            LoadThree();
            Find<Button>(_form, "ctlPlayStop").PerformClick();
            TrackBar slider = Find<TrackBar>(_form, "ctlSlider");
            slider.Value = 1;
            // Setting Value alone does not raise Scroll, so OnScroll is invoked to act like a user
            // drag.
            Raise(slider, "OnScroll", EventArgs.Empty);

            Assert.False(_form.IsPlay);
            Assert.Equal(Date(1), Find<TextBox>(_form, "ctlPlayDateTime").Text);
            // 30.3 is 29.3 plus n = 1 for the chosen frame.
            Assert.Equal("30.3", Find<TextBox>(_form, "ctlMaxValue").Text);
        }

        [Fact]
        public void ReadPoint_MarksCellShowsValueAndAreaBox()
        {
            Frame(_dir, "f_1.csv", 0, 0);
            Settings(_form, d =>
            {
                Pick(d, _dir, 1);
                Drag(d, 1, 1, 3, 3);
            });
            PictureBox pic = Find<PictureBox>(_form, "ctlThermalImage");
            pic.ClientSize = new Size(480, 470); // 1 セル = 10 ピクセル
            // Lands at (475, 465), the centre of the bottom-right cell, which holds 20.0 + 9.3 =
            // 29.3.
            MouseEventArgs last = Cell(pic, 47, 46);
            Raise(pic, "OnClick", last);
            Bitmap shown = Draw(pic);

            Assert.Equal(new[] { "47", "46", "29.3" }, Texts(_form, "ctlXPos", "ctlYPos", "ctlValue"));
            Assert.Equal(Color.White.ToArgb(), shown.GetPixel(last.X, last.Y - 2).ToArgb());
            // At 10 pixels per cell the area starting at cell (1, 1) has its left edge at x = 10,
            // and y = 25 lies on that edge.
            Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(10, 25).ToArgb());
        }

        /// <summary>
        /// 20.0℃ (0～40 の中央) の色から色の種類を判別する
        /// </summary>
        static string Palette(Color c)
        {
            // At rate 0.5: BLACK gives grey 128, REDBLUE mixes blue and red with G = 0, IRON falls
            // between Red and Orange at (255, 83, 0), and RAINBOW hits Lime with G = 255; the
            // checks run in this order so each colour matches only its own palette.
            if (c.R == c.G && c.G == c.B) return "BLACK";
            if (c.G == 0) return "REDBLUE";
            if (c.R == 255 && c.B == 0) return "IRON";
            if (c.G == 255) return "RAINBOW";
            return c.ToString();
        }

        [Fact]
        public void ChangePalette_CyclesAndRedrawsBarAndFrame()
        {
            LoadThree();
            PictureBox bar = Find<PictureBox>(_form, "ctlColorBar");
            foreach (string expected in new[] { "REDBLUE", "BLACK", "IRON", "RAINBOW" })
            {
                // Each click on the bar moves on to the next palette, starting from RAINBOW; bar
                // row 128 sits at rate 1 - 128 / 255, close enough to 0.5 for Palette.
                Raise(bar, "OnClick", EventArgs.Empty);
                Assert.Equal(expected, Palette(((Bitmap)bar.Image).GetPixel(10, 128)));
                Assert.Equal(expected, Palette(Picture().GetPixel(0, 0)));
            }
        }

        [Fact]
        public void PictureRange_FollowsSpinBoxesAndLabels()
        {
            LoadThree();
            Find<NumericUpDown>(_form, "ctlSpinMax").Value = 29.5m;
            // With the minimum at 0 the labels sit at three quarters, half and a quarter of the
            // maximum: 29.5 gives 22.1, 14.8 and 7.4.
            Assert.Equal(new[] { "22.1", "14.8", "7.4" }, Texts(_form, "ctlScaleAveMax", "ctlScaleAve", "ctlScaleAveMin"));
            Assert.NotEqual(Color.Lime.ToArgb(), Picture().GetPixel(0, 0).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), Picture().GetPixel(47, 46).ToArgb()); // 29.3℃ は最高値より下

            Find<NumericUpDown>(_form, "ctlSpinMin").Value = 20;
            // 20.0 now equals the lower bound and clamps to the coldest rainbow anchor.
            Assert.Equal(Color.Blue.ToArgb(), Picture().GetPixel(0, 0).ToArgb());
        }

        [Fact]
        public void GraphRange_RedrawsGraphAndLabels()
        {
            LoadThree();
            PictureBox graph = Find<PictureBox>(_form, "ctlGraph");
            Image before = graph.Image;
            Find<NumericUpDown>(_form, "ctlSpinGraphMax").Value = 50;

            Assert.NotSame(before, graph.Image);
            Assert.Equal(new[] { "40.0", "30.0", "20.0" }, Texts(_form, "ctlGraphScaleAveMax", "ctlGraphScaleAve", "ctlGraphScaleAveMin"));
        }

        [Fact]
        public void Version_ShowsPlainVersionAndDate()
        {
            Func<string> shown = AnswerMessage("OK");
            Menu(_form, "mnuVersion").PerformClick();

            // Requires a line with a dotted version number followed by a date in parentheses.
            Assert.Matches(@"(^|\n)Version : \d+(\.\d+)+ \( 2011/03/24 \)(\n|$)", shown());
        }

        [Fact]
        public void Quit_AsksAndClosesOnlyOnYes()
        {
            Func<string> asked = AnswerMessage("No");
            Menu(_form, "mnuQuit").PerformClick();
            Assert.Contains("終了しますか？", asked());
            Assert.False(_form.IsDisposed);

            AnswerMessage("Yes");
            Menu(_form, "mnuQuit").PerformClick();
            Assert.True(_form.IsDisposed);
        }
    }
}
