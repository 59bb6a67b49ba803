/*
 * Builds synthetic frame files in fresh temporary folders and drives PlayForm the way a user
 * would. A modal dialog blocks the click that opens it, so WhenOpen polls open forms on a UI timer
 * and must be armed before that click; Settings, LoadFolder and AnswerMessage all keep that order.
 * Events that only input raises are fired by invoking a control's protected On... method through
 * reflection. Pump keeps messages flowing while playback runs by itself.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TP_L_Movie.Tests
{
    /// <summary>
    /// テスト用のフレームファイルと画面操作
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// 空の一時フォルダを作る
        /// </summary>
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tplm_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// フレームファイルを書く。セル(x, y)は 20.0 + (x + y) / 10 + n ℃、日付は 12:00:second
        /// </summary>
        public static string Frame(string dir, string name, int second, int n, string date = null, string sensorName = "SENSOR", int width = 48)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("TP-L");
            sb.AppendLine(date ?? "2011_03_24_12_00_" + second);
            sb.AppendLine(sensorName);
            sb.AppendLine("header");
            // Layout: a marker line, the date line, the sensor name and a header line, then 47
            // rows of a row index followed by width comma-separated values; with n = 0, cell (3,
            // 2) holds 20.5.
            for (int y = 0; y < 47; y++)
            {
                sb.Append(y);
                for (int x = 0; x < width; x++)
                    sb.Append(',').Append((20.0 + (x + y) / 10.0 + n).ToString("F1", System.Globalization.CultureInfo.InvariantCulture));
                sb.AppendLine();
            }
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, sb.ToString());
            Thread.Sleep(20); // 作成日時を次のファイルと分ける
            return path;
        }

        /// <summary>
        /// Uses the current culture's default pattern, for comparing with dates the form displays.
        /// </summary>
        public static string Date(int second)
        {
            return new DateTime(2011, 3, 24, 12, 0, second).ToString();
        }

        /// <summary>
        /// 再生画面を開く
        /// </summary>
        public static PlayForm Open()
        {
            PlayForm form = new PlayForm();
            form.Show();
            // DoEvents lets the form finish loading and laying out before the test reads its
            // controls.
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested children; Single throws when the name is missing or appears
            // twice.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static ToolStripItem Menu(Form form, string name)
        {
            // Looks only one drop-down level below each top-level menu.
            return form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Name == name);
        }

        public static string[] Texts(Control parent, params string[] names)
        {
            return names.Select(n => Find<Control>(parent, n).Text).ToArray();
        }

        /// <summary>
        /// マウスやスクロールのようにコントロール自身が起こすイベントを起こす
        /// </summary>
        public static void Raise(Control c, string onEvent, EventArgs e)
        {
            // Finds the non-public instance overload whose parameter accepts the runtime type of
            // e, so a MouseEventArgs can also be passed to OnClick.
            c.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        public static MouseEventArgs Mouse(int x, int y)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        /// <summary>
        /// コントロールを描画した画像
        /// </summary>
        public static Bitmap Draw(Control c)
        {
            // Lets tests sample the pixels the control actually paints, not only its assigned
            // image.
            Bitmap bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
            return bmp;
        }

        /// <summary>
        /// 次に開くモーダル画面が見つかったら、ユーザーの代わりに操作する
        /// </summary>
        public static void WhenOpen(Func<Form, bool> match, Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread, also inside a dialog's modal loop, so
            // it can reach the dialog while the opening call is still blocked.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Visible && match(o));
                if (f == null) return;
                // Stopping before act makes the action run once, even if it pumps messages itself.
                t.Stop();
                t.Dispose();
                act(f);
            };
            t.Start();
        }

        /// <summary>
        /// メッセージボックスのボタンを押し、表示された文字列を返す
        /// </summary>
        public static Func<string> AnswerMessage(string button)
        {
            string text = null;
            WhenOpen(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                // Joins every non-public string field of the matched form, so callers look for the
                // message inside this text rather than expect an exact match.
                text = string.Join("\n", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(fi => fi.FieldType == typeof(string)).Select(fi => (string)fi.GetValue(f)));
                f.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
            });
            // Returns null until the box has been answered.
            return () => text;
        }

        /// <summary>
        /// ファイル → 設定 を開き、ダイアログを操作して button (OK か Cancel) を押す
        /// </summary>
        public static void Settings(PlayForm form, Action<PlaySetting> act, string button = "ctlAccept")
        {
            WhenOpen(f => f is PlaySetting, f =>
            {
                act((PlaySetting)f);
                Find<Button>(f, button).PerformClick();
            });
            Menu(form, "mnuPlaySetting").PerformClick();
        }

        /// <summary>
        /// 参照... のフォルダ選択が入れるパスを入れ、センサNo を選ぶ
        /// </summary>
        public static void Pick(PlaySetting dlg, string dir, int sensor)
        {
            Find<TextBox>(dlg, "ctlMovieDir").Text = dir;
            NumericUpDown no = Find<NumericUpDown>(dlg, "ctlSpinNo");
            // Setting a different value first guarantees a change, so ValueChanged fires even when
            // the spin box already shows sensor; sensor 1 goes by way of 2.
            no.Value = sensor == 1 ? 2 : 1;
            no.Value = sensor;
        }

        /// <summary>
        /// 画像の実際の大きさで、セル(x, y)の中央を押すマウスイベント
        /// </summary>
        public static MouseEventArgs Cell(PictureBox pic, int x, int y)
        {
            // The frame is 48 by 47 cells, so (2x + 1) / 96 of the width is the centre of column
            // x; at width 480, x = 47 gives 475.
            return Mouse((2 * x + 1) * pic.ClientSize.Width / 96, (2 * y + 1) * pic.ClientSize.Height / 94);
        }

        /// <summary>
        /// サムネイル上で、セル(x1, y1)からセル(x2, y2)までドラッグする
        /// </summary>
        public static void Drag(PlaySetting dlg, int x1, int y1, int x2, int y2)
        {
            PictureBox thumb = Find<PictureBox>(dlg, "ctlThumbnail");
            Raise(thumb, "OnMouseDown", Cell(thumb, x1, y1));
            Raise(thumb, "OnMouseMove", Cell(thumb, x2, y2));
            Raise(thumb, "OnMouseUp", Cell(thumb, x2, y2));
        }

        /// <summary>
        /// フォルダを設定画面から OK で読み込む
        /// </summary>
        public static void LoadFolder(PlayForm form, string dir, int sensor = 1)
        {
            Settings(form, d => Pick(d, dir, sensor));
        }

        /// <summary>
        /// 条件が満たされるまでメッセージを処理する
        /// </summary>
        public static void Pump(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Gives up after five seconds without failing; the caller's assertions then report the
            // problem.
            while (!done() && sw.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }
    }
}
