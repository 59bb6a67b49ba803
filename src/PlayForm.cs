/*
 * A Windows Forms player for thermal frame files. The settings dialog supplies a directory, a
 * sensor number, flags for the three series and an area, and CreatePlayList loads the matching
 * frames into _imgList sorted by date. A 40 ms timer, the slider or the Play/Stop button then
 * moves _Position through the list. Each step calls SetImage and SetValues and invalidates the
 * graph, so the image, the max/average/min boxes and the position line all show the same frame.
 * ctlSpinMax/ctlSpinMin set the color table limits in tenths of a degree,
 * ctlSpinGraphMax/ctlSpinGraphMin set the plot range, and synchro mode chains their ValueChanged
 * events so either pair drives the other. Every frame is built on the one _colorTable, and
 * SetImage is called after each change to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TP_L_Movie.Properties;
using System.IO;
using System.Text.RegularExpressions;

namespace TP_L_Movie {
  /// <summary>
  /// 再生画面です。
  /// </summary>
  public class PlayForm : Form {
    /// <summary>
    /// 色テーブルのインスタンス
    /// </summary>
    private ExColorTable _colorTable;
    /// <summary>
    /// フレームデータの格納されているディレクトリ名のパス
    /// </summary>
    private string _dirPath;
    /// <summary>
    /// 赤外線センサNo
    /// </summary>
    private int _sensorNo;
    /// <summary>
    /// エリア算出範囲
    /// </summary>
    private Rectangle _areaRect;
    /// <summary>
    /// 再生中フラグ
    /// </summary>
    public bool IsPlay { get; private set; }
    /// <summary>
    /// 最大温度対応フラグ
    /// </summary>
    private bool _hasMaxValue;
    /// <summary>
    /// 平均温度対応フラグ
    /// </summary>
    private bool _hasAveValue;
    /// <summary>
    /// 最小温度対応フラグ
    /// </summary>
    private bool _hasMinValue;
    /// <summary>
    /// 現在の再生位置
    /// </summary>
    private int _Position;
    /// <summary>
    /// 赤外線ファイルリスト
    /// </summary>
    private List<ExThermoImage> _imgList;
    /// <summary>
    /// クリックした位置座標
    /// </summary>
    private Point _clickPoint;
    /// <summary>
    /// 自動スケーリングフラグ
    /// </summary>
    private bool _bAutoScale;
    /// <summary>
    /// 同期フラグ
    /// </summary>
    private bool _bSynchro;

    /// <summary>
    /// Owns the play timer, so Dispose releases it together with this container.
    /// </summary>
    private IContainer components;
    /// <summary>
    /// Shows the current frame as a stretched background image; Paint draws the area box and the
    /// click cross over it.
    /// </summary>
    private PictureBox ctlThermalImage;
    private PictureBox ctlColorBar;
    private TrackBar ctlSlider;
    private Button ctlPlayStop;
    private StatusStrip ctlStatus;
    private MenuStrip ctlMenu;
    private ToolStripMenuItem mnuMainMenu;
    private ToolStripMenuItem mnuHelp;
    /// <summary>
    /// Holds the plotted series as its Image, rebuilt by CreateGraphImage. The position line is
    /// painted on top in ctlGraph_Paint on each invalidate.
    /// </summary>
    private PictureBox ctlGraph;
    /// <summary>
    /// Upper and lower limits of the image color range in degrees with one decimal; the color table
    /// receives them times ten.
    /// </summary>
    private NumericUpDown ctlSpinMax;
    private NumericUpDown ctlSpinMin;
    private Label ctlScaleAve;
    private Label ctlScaleAveMin;
    private Label ctlScaleAveMax;
    private ToolStripStatusLabel ctlStatusStart;
    private ToolStripStatusLabel ctlStatusFinish;
    private ToolStripProgressBar ctlProgress;
    private Label label1;
    private Label ctlXPos;
    private Label label3;
    private Label ctlYPos;
    private TextBox ctlValue;
    private TextBox ctlMinValue;
    private Label label2;
    private ToolStripMenuItem mnuPlaySetting;
    private ToolStripMenuItem mnuQuit;
    private ToolStripMenuItem mnuVersion;
    /// <summary>
    /// Drives playback; Play sets its interval to 40 ms, which replaces the designer value.
    /// </summary>
    private Timer ctlPlayTimer;
    private ToolStripStatusLabel ctlStartLabel;
    private ToolStripStatusLabel ctlFinishLabel;
    private Label label4;
    private TextBox ctlPlayDateTime;
    private Label label5;
    private TextBox ctlMaxValue;
    private Label label6;
    private TextBox ctlAveValue;
    private Label ctlGraphScaleAveMax;
    private Label ctlGraphScaleAveMin;
    private Label ctlGraphScaleAve;
    /// <summary>
    /// Plot range for the graph, independent of the image range unless synchro mode links the two
    /// pairs.
    /// </summary>
    private NumericUpDown ctlSpinGraphMin;
    private NumericUpDown ctlSpinGraphMax;
    
    /// <summary>
    /// ムービー再生状態で初期化します。
    /// </summary>
    public PlayForm() {
      // フォーム設定
      InitializeComponent();
      // 色テーブル
      _colorTable = new ExColorTable();
      // The color table works in tenths of a degree, so the designer default of 40.0 becomes 400
      // and the minimum spinner's default of 0 stays 0.
      _colorTable.MaxValue = (int)(ctlSpinMax.Value * 10);
      _colorTable.MinValue = (int)(ctlSpinMin.Value * 10);
      // 再生中フラグ
      IsPlay = false;
      // フレームデータディレクトリ
      _dirPath = string.Empty;
      // 最大温度対応フラグ
      _hasMaxValue = true;
      // 平均温度対応フラグ
      _hasAveValue = true;
      // 最小温度対応フラグ
      _hasMinValue = true;
      // センサーはデフォルト１
      _sensorNo = 1;
      // エリア算出範囲
      _areaRect = new Rectangle();
      // 再生ボタン
      ctlPlayStop.Text = Define.MAIN_PLAY_TEXT;
      // 赤外線ファイルリスト
      _imgList = new List<ExThermoImage>();
      // 再生位置
      _Position = 0;
      // クリックした位置座標
      _clickPoint = new Point();
      // 自動スケーリングフラグ
      _bAutoScale = true;
      // 同期フラグ
      _bSynchro = false;
      // アイコン
      Icon = Resources.IRIcon;
    }

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">
    /// マネージ リソースが破棄される場合 true
    /// </param>
    protected override void Dispose(bool disposing) {
      // components holds the play timer, so it is released before base.Dispose releases the form
      // and its controls.
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// 再生ボタンを押した時の動作です。
    /// </summary>
    /// <param name="sender">
    /// 再生ボタン
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void ctlPlayStop_Click(object sender, EventArgs e) {
      // Toggles on IsPlay, which only Play and Stop change.
      if (IsPlay) { // 再生中だったら止める
        Stop();
      } else {
        Play();
      }
    }

    /// <summary>
    /// 再生の設定ボタンを押した時の動作です。
    /// </summary>
    /// <param name="sender">
    /// 再生の設定ボタン
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void mnuPlaySetting_Click(object sender, EventArgs e) {
      // Playback stops first so no timer tick reads _imgList while the dialog leads to it being
      // rebuilt.
      if (IsPlay) {
        Stop();
      }
      // The dialog receives the current settings and the shared color table; Initialize is called
      // only after all setters have run.
      using (PlaySetting Dialog = new PlaySetting()) {
        Dialog.SetColorTable(ref _colorTable);
        Dialog.DirPath = _dirPath;
        Dialog.HasMaxValue = _hasMaxValue;
        Dialog.HasAveValue = _hasAveValue;
        Dialog.HasMinValue = _hasMinValue;
        Dialog.AreaRectangle = _areaRect;
        Dialog.SensorNo = _sensorNo;
        Dialog.HasAutoScale = _bAutoScale;
        Dialog.HasSynchro = _bSynchro;
        Dialog.Initialize();
        if (Dialog.ShowDialog() == DialogResult.OK) {
          // The position returns to the first frame before the list is rebuilt, so _Position is a
          // valid index into the new list.
          _Position = 0;
          ctlSlider.Value = _Position;
          _dirPath = Dialog.DirPath;
          _hasMaxValue = Dialog.HasMaxValue;
          _hasAveValue = Dialog.HasAveValue;
          _hasMinValue = Dialog.HasMinValue;
          _areaRect = Dialog.AreaRectangle;
          _sensorNo = Dialog.SensorNo;
          _bAutoScale = Dialog.HasAutoScale;
          _bSynchro = Dialog.HasSynchro;
          Cursor.Current = Cursors.WaitCursor;
          // When the directory does not exist, CreatePlayList leaves the old list in place, so the
          // count checked next may belong to the previous list.
          CreatePlayList(); // ファイルリストの作成
          if (0 < _imgList.Count) {
            // 自動スケーリング
            if (_bAutoScale) {
              // Auto scale sets only the graph spinners; each assignment fires the graph handlers,
              // and SetGraphScale then refreshes the labels.
              SetAutoScale();
              SetGraphScale();
            }
            // 同期
            if (_bSynchro) {
              // The image range is copied from the graph range, so after auto scale both pairs
              // show the same limits.
              ctlSpinMax.Value = ctlSpinGraphMax.Value;
              ctlSpinMin.Value = ctlSpinGraphMin.Value;
              // Each spinner gets the other pair's handler, which copies the sender's value into
              // its own spinner. The chain stops once both spinners hold the same value, because
              // NumericUpDown raises ValueChanged only when the value changes.
              ctlSpinGraphMax.ValueChanged += new EventHandler(ctlSpinMax_ValueChanged);
              ctlSpinGraphMin.ValueChanged += new EventHandler(ctlSpinMin_ValueChanged);
              ctlSpinMax.ValueChanged += new EventHandler(ctlSpinGraphMax_ValueChanged);
              ctlSpinMin.ValueChanged += new EventHandler(ctlSpinGraphMin_ValueChanged);
              // Written again here because the copy above may leave the value unchanged and so
              // fire no handler.
              _colorTable.MaxValue = (int)(ctlSpinMax.Value * 10);
              _colorTable.MinValue = (int)(ctlSpinMin.Value * 10);
              SetImage();
              SetImageScale();
            } else {
              // Removing a handler that was never added does nothing, so this runs whether or not
              // synchro was on before.
              ctlSpinGraphMax.ValueChanged -= new EventHandler(ctlSpinMax_ValueChanged);
              ctlSpinGraphMin.ValueChanged -= new EventHandler(ctlSpinMin_ValueChanged);
              ctlSpinMax.ValueChanged -= new EventHandler(ctlSpinGraphMax_ValueChanged);
              ctlSpinMin.ValueChanged -= new EventHandler(ctlSpinGraphMin_ValueChanged);
            }
            // Built only once the graph range is final, since CreateGraphPoint reads the graph
            // spinners.
            CreateGraphImage(); // グラフの作成
            // One slider step per frame: with 25 frames, Maximum is 24 and TickFrequency is 24 /
            // 10 = 2 by integer division.
            ctlSlider.Maximum = _imgList.Count - 1;
            ctlSlider.TickFrequency = (_imgList.Count - 1) / 10;
            ctlSlider.Enabled = true;
            ctlPlayStop.Enabled = true;
            SetImage();
            // After the sort in CreatePlayList, the first and last entries are the earliest and
            // latest frames, and those dates go into the status bar.
            ctlPlayDateTime.Text = _imgList[_Position].Date.ToString();
            ctlStatusStart.Text = _imgList[0].Date.ToString();
            ctlStatusStart.Visible = true;
            ctlStartLabel.Visible = true;
            ctlStatusFinish.Text = _imgList[_imgList.Count - 1].Date.ToString();
            ctlStatusFinish.Visible = true;
            ctlFinishLabel.Visible = true;
          } else {
            // No frames: the controls are disabled and the image, graph and texts are cleared, so
            // nothing from the earlier list stays on screen.
            ctlSlider.Enabled = false;
            ctlPlayStop.Enabled = false;
            if(ctlThermalImage.BackgroundImage != null) {
              ctlThermalImage.BackgroundImage.Dispose();
              ctlThermalImage.BackgroundImage = null;
            }
            if (ctlGraph.Image != null) {
              ctlGraph.Image.Dispose();
              ctlGraph.Image = null;
            }
            ctlXPos.Text = string.Empty;
            ctlYPos.Text = string.Empty;
            ctlValue.Text = string.Empty;
            ctlPlayDateTime.Text = string.Empty;
            ctlStatusStart.Text = string.Empty;
            ctlStatusStart.Visible = false;
            ctlStartLabel.Visible = false;
            ctlStatusFinish.Text = string.Empty;
            ctlStatusFinish.Visible = false;
            ctlFinishLabel.Visible = false;
          }
          // Runs in both branches; with an empty list it blanks the three value boxes.
          SetValues();
          Cursor.Current = Cursors.Default;
        }
      }
    }

    /// <summary>
    /// バージョン情報ボタンを押した時の動作です。
    /// </summary>
    /// <param name="sender">
    /// バージョン情報ボタン
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void mnuVersion_Click(object sender, EventArgs e) {
      if (IsPlay) {
        Stop();
      }
      // Builds the text from the assembly's product version and the date constant in Define.
      string str = "Version : " + Application.ProductVersion;
      str += " ( " + Define.VERSION_DATE + " )";
      MessageBox.Show(str, this.Text);
    }

    /// <summary>
    /// 終了ボタンを押した時の動作です。
    /// </summary>
    /// <param name="sender">
    /// 終了ボタン
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void mnuQuit_Click(object sender, EventArgs e) {
      // Close raises FormClosing, which still asks for confirmation.
      if (IsPlay) {
        Stop();
      }
      Close();
    }

    /// <summary>
    /// ロードの時の動作です。
    /// </summary>
    /// <param name="sender">
    /// 呼び出し元
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void PlayForm_Load(object sender, EventArgs e) {
      // Runs once the controls exist. The color bar is rebuilt from the table's current palette,
      // and the scale labels have their designer text of 0.0 replaced by the quarter marks of the
      // default ranges.
      if (ctlColorBar.Image != null) {
        ctlColorBar.Image.Dispose();
        ctlColorBar.Image = null;
      }
      ctlColorBar.Image = _colorTable.GetColorBar(ExColorTable.COLOR_DIRECTION.VERTICAL);
      SetImageScale();
      SetGraphScale();
    }

    /// <summary>
    /// 終了の時の動作です。
    /// </summary>
    /// <param name="sender">
    /// 再生保存画面
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void PlayForm_FormClosing(object sender, FormClosingEventArgs e) {
      // Stops first so timer ticks do not keep changing the screen while the confirmation box is
      // open. Any answer but Yes sets Cancel, and the form stays open.
      if (IsPlay) {
        Stop();
      }
      if(MessageBox.Show("終了しますか？", "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information)!=DialogResult.Yes){
        e.Cancel=true;
      }
    }

    /// <summary>
    /// カラーバーをクリックした時のイベント
    /// </summary>
    /// <param name="sender">
    /// カラーバー
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void ctlColorBar_Click(object sender, EventArgs e) {
      // Each click moves to the next palette in the cycle BLACK, IRON, RAINBOW, REDBLUE and back
      // to BLACK; any other type restarts at RAINBOW.
      switch (_colorTable.ColorType) {
        case ExColorTable.COLOR_TYPE.BLACK:
          _colorTable.ColorType = ExColorTable.COLOR_TYPE.IRON;
          break;
        case ExColorTable.COLOR_TYPE.IRON:
          _colorTable.ColorType = ExColorTable.COLOR_TYPE.RAINBOW;
          break;
        case ExColorTable.COLOR_TYPE.RAINBOW:
          _colorTable.ColorType = ExColorTable.COLOR_TYPE.REDBLUE;
          break;
        case ExColorTable.COLOR_TYPE.REDBLUE:
          _colorTable.ColorType = ExColorTable.COLOR_TYPE.BLACK;
          break;
        default:
          _colorTable.ColorType = ExColorTable.COLOR_TYPE.RAINBOW;
          break;
      }
      // The old bar bitmap is disposed before GetColorBar makes a new one for the new palette.
      if (ctlColorBar.Image != null) {
        ctlColorBar.Image.Dispose();
        ctlColorBar.Image = null;
      }
      ctlColorBar.Image = _colorTable.GetColorBar(ExColorTable.COLOR_DIRECTION.VERTICAL);
      // Reassigns the current frame's image after the palette change; with an empty list it only
      // clears the picture.
      SetImage();
      if (0 < _imgList.Count) {
        ctlPlayDateTime.Text = _imgList[_Position].Date.ToString();
      }
    }
    /// <summary>
    /// 最大値が変更になったときのイベントです。
    /// </summary>
    /// <param name="sender">
    /// 最大値コントロール
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void ctlSpinMax_ValueChanged(object sender, EventArgs e) {
      // The sender is ctlSpinMax for its own change, or ctlSpinGraphMax in synchro mode; in the
      // first case the copy changes nothing.
      NumericUpDown nud = sender as NumericUpDown;
      if (nud != null) {
        ctlSpinMax.Value = nud.Value;
      }
      // Keeps max strictly above min: with min at 20.0, entering 15.0 gives 21.0. That assignment
      // runs this handler once more with a value that passes.
      if (ctlSpinMax.Value <= ctlSpinMin.Value) {
        ctlSpinMax.Value = ctlSpinMin.Value+1;
      }
      // Tenths again: 36.5 becomes 365.
      _colorTable.MaxValue = (int)(ctlSpinMax.Value * 10);
      if (0 < _imgList.Count) {
        SetImage();
      }
      // The labels are refreshed even when no frames are loaded.
      SetImageScale();
    }
    /// <summary>
    /// 最小値が変更になったときのイベントです。
    /// </summary>
    /// <param name="sender">
    /// 最小値コントロール
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void ctlSpinMin_ValueChanged(object sender, EventArgs e) {
      // Mirror of the maximum handler, except that here the minimum gives way: with max at 30.0, a
      // minimum of 35.0 becomes 29.0.
      NumericUpDown nud = sender as NumericUpDown;
      if (nud != null) {
        ctlSpinMin.Value = nud.Value;
      }
      if (ctlSpinMax.Value <= ctlSpinMin.Value) {
        ctlSpinMin.Value = ctlSpinMax.Value-1;
      }
      _colorTable.MinValue = (int)(ctlSpinMin.Value * 10);
      if (0 < _imgList.Count) {
        SetImage();
      }
      SetImageScale();
    }

    /// <summary>
    /// グラフの最大値が変更になったときのイベントです。
    /// </summary>
    /// <param name="sender">
    /// 最大値コントロール
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void ctlSpinGraphMax_ValueChanged(object sender, EventArgs e) {
      // In synchro mode the sender may be ctlSpinMax, whose value is copied into the graph spinner
      // here.
      NumericUpDown nud = sender as NumericUpDown;
      if (nud != null) {
        ctlSpinGraphMax.Value = nud.Value;
      }
      // The graph range keeps the same rule as the image range, so upper - lower in
      // CreateGraphPoint is never zero.
      if (ctlSpinGraphMax.Value <= ctlSpinGraphMin.Value) {
        ctlSpinGraphMax.Value = ctlSpinGraphMin.Value+1;
      }
      // Each range change rebuilds the graph bitmap from all frames; the labels follow even when
      // nothing is loaded.
      if (0 < _imgList.Count) {
        CreateGraphImage();
      }
      SetGraphScale();
    }
    /// <summary>
    /// グラフの最小値が変更になったときのイベントです。
    /// </summary>
    /// <param name="sender">
    /// 最小値コントロール
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void ctlSpinGraphMin_ValueChanged(object sender, EventArgs e) {
      // Same as the graph maximum handler, with the minimum yielding: max 40.0 and min 40.0 give
      // min 39.0.
      NumericUpDown nud = sender as NumericUpDown;
      if (nud != null) {
        ctlSpinGraphMin.Value = nud.Value;
      }
      if (ctlSpinGraphMax.Value <= ctlSpinGraphMin.Value) {
        ctlSpinGraphMin.Value = ctlSpinGraphMax.Value-1;
      }
      if (0 < _imgList.Count) {
        CreateGraphImage();
      }
      SetGraphScale();
    }
    /// <summary>
    /// 赤外線画像を描画するときのイベントです。
    /// </summary>
    /// <param name="sender">
    /// 赤外線画像表示コントロール
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void ctlThermalImage_Paint(object sender, PaintEventArgs e) {
      // Overlays are drawn over the stretched background image, so they follow the client size at
      // paint time.
      if (0 < _imgList.Count) {
        // The area is drawn only with a positive width and height; an empty Rectangle has all four
        // values zero.
        if (!_areaRect.IsEmpty && 0<_areaRect.Height && 0<_areaRect.Width) {
          using (Pen pen = new Pen(Color.FromName(Define.AREA_BORDER_COLOR), Define.AREA_BORDER_WIDTH)) {
            // The overlay scales cells by the client size, 5 pixels a cell at the designed size; the
            // right and bottom edges are one cell further so the box encloses the last cell, e.g. an
            // area of X=2, Width=3 draws from 10 to 30 pixels at the designed size.
            Size size = ctlThermalImage.ClientSize;
            Rectangle rect = Rectangle.FromLTRB(_areaRect.X * size.Width / Define.THERMOIMAGE_WIDTH, _areaRect.Y * size.Height / Define.THERMOIMAGE_HEIGHT, (_areaRect.Right+1) * size.Width / Define.THERMOIMAGE_WIDTH, (_areaRect.Bottom+1) * size.Height / Define.THERMOIMAGE_HEIGHT);
            e.Graphics.DrawRectangle(pen, rect);
          }
        }
        // A Point of (0, 0) counts as empty, so a click on the top-left pixel draws no cross and
        // shows no value.
        if (!_clickPoint.IsEmpty) {
          // Two 6-pixel strokes, centred on the clicked pixel in client coordinates, form the
          // cross.
          using (Pen pen = new Pen(Color.FromName(Define.POINT_CURSOR_COLOR), Define.POINT_CURSOR_WIDTH)) {
            Point pt1 = new Point(_clickPoint.X-3, _clickPoint.Y);
            Point pt2 = new Point(_clickPoint.X+3, _clickPoint.Y);
            Point pt3 = new Point(_clickPoint.X, _clickPoint.Y-3);
            Point pt4 = new Point(_clickPoint.X, _clickPoint.Y+3);
            e.Graphics.DrawLine(pen, pt1, pt2);
            e.Graphics.DrawLine(pen, pt3, pt4);
          }
          // SetImage changes the background image, which repaints the control, so the reading at
          // the same spot is refreshed for each new frame.
          if (0 < _imgList.Count) {
            // The click position turns into a sensor cell by the client size, as for the area box and
            // the X and Y labels.
            ctlValue.Text = _imgList[_Position].GetValue(_clickPoint.X * Define.THERMOIMAGE_WIDTH / ctlThermalImage.ClientSize.Width, _clickPoint.Y * Define.THERMOIMAGE_HEIGHT / ctlThermalImage.ClientSize.Height).ToString();
          }
        }
      }
    }
    /// <summary>
    /// 再生処理のタイマーが発動した時のイベントです。
    /// </summary>
    /// <param name="sender">
    /// タイマー
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void ctlPlayTimer_Tick(object sender, EventArgs e) {
      // Advances one frame per tick; for a null entry the position still advances but the screen
      // is not updated.
      if (0 < _imgList.Count) {
        if (_Position < _imgList.Count - 1) { // 最終フレームに到達する前だったら
          _Position++; // 再生位置を１つ進める
          if (_imgList[_Position] != null) {
            SetImage();
            ctlPlayDateTime.Text = _imgList[_Position].Date.ToString();
            SetValues();
            // Setting the slider from code does not raise Scroll, so ctlSlider_Scroll does not
            // stop playback here.
            ctlSlider.Value = _Position;
            ctlGraph.Invalidate();
          }
        } else if (_imgList.Count - 1 <= _Position) {
          Stop();
        }
      }
    }
    /// <summary>
    /// スライダーのスクロールイベントです。
    /// </summary>
    /// <param name="sender">
    /// スライダー
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void ctlSlider_Scroll(object sender, EventArgs e) {
      // Dragging the slider stops playback so the timer does not move the position away from the
      // chosen frame.
      if (IsPlay) {
        Stop();
      }
      // Keeps the index inside the list, since the slider's Maximum is set only when frames load
      // and stays at the designer's 100 before that.
      if (ctlSlider.Value < _imgList.Count) {
        _Position = ctlSlider.Value;
        SetImage();
        ctlPlayDateTime.Text = _imgList[_Position].Date.ToString();
        SetValues();
        // Only the position line moves, so invalidating the graph is enough and the series bitmap
        // is kept.
        ctlGraph.Invalidate();
      }
    }
    /// <summary>
    /// グラフの表示イベントです。
    /// </summary>
    /// <param name="sender">
    /// グラフ表示コントロール
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void ctlGraph_Paint(object sender, PaintEventArgs e) {
      // Draws only the vertical line for _Position over the series bitmap.
      if (0 < _imgList.Count) {
        int gw = ctlGraph.ClientRectangle.Width;
        // With one frame the divisor is forced to 1, so the line sits at x = 0.
        int ff = _imgList.Count-1;
        if (ff == 0) {
          ff = 1;
        }
        // Uses the same spacing as CreateGraphPoint so the line falls on the plotted points: a
        // width of 360 and 5 frames give 90 per frame, and frame 4 gives 360, which is then
        // clamped to 359.
        double cellw = (double)gw / ff;
        // 再生位置のライン
        int lx = (int)Math.Round(cellw * _Position, MidpointRounding.AwayFromZero);
        // The last frame falls on the client width, one pixel past the last column, so the line is
        // clamped to that column.
        if (gw <= lx) {
          lx = gw - 1;
        }
        Point pt1 = new Point(lx, 0);
        Point pt2 = new Point(lx, ctlGraph.Height);
        using(Pen pen = new Pen(Color.FromName(Define.NOW_GRAPH_COLOR), Define.NOW_GRAPH_WIDTH)) {
          e.Graphics.DrawLine(pen, pt1, pt2);
        }
      }
    }
    /// <summary>
    /// 赤外線画像上でカーソルを押した時の動作です。
    /// </summary>
    /// <param name="sender">
    /// 赤外線画像表示コントロール
    /// </param>
    /// <param name="e">
    /// イベント引数
    /// </param>
    private void ctlThermalImage_Click(object sender, EventArgs e) {
      // Non-mouse clicks carry plain EventArgs and are ignored.
      if (e is MouseEventArgs) { // マウスイベントだったら
        if (0 < _imgList.Count) {
          MouseEventArgs me = e as MouseEventArgs; // meをMouseEventArgsにキャストする

          // Stored in client pixels, not cells, so Paint draws the cross exactly where the user
          // clicked.
          _clickPoint.X = me.X;
          _clickPoint.Y = me.Y;

          // The frame is stretched over the client area, so pixels turn into cells by its real size:
          // 48 columns and 47 rows, 5 pixels a cell at the designed 240 x 235.
          ctlXPos.Text = (me.X * Define.THERMOIMAGE_WIDTH / ctlThermalImage.ClientSize.Width).ToString();
          ctlYPos.Text = (me.Y * Define.THERMOIMAGE_HEIGHT / ctlThermalImage.ClientSize.Height).ToString();

          // The repaint draws the cross and fills the value box for the clicked cell.
          ctlThermalImage.Invalidate();
        }
      }
    }
    /// <summary>
    /// 再生を止める時の動作です。
    /// </summary>
    private void Stop() {
      // Stops the timer and resets the button text; the position is kept, so Play continues from
      // here.
      ctlPlayStop.Text = Define.MAIN_PLAY_TEXT;
      IsPlay = false;
      ctlPlayTimer.Enabled = false;
    }
    /// <summary>
    /// 再生を始める時の動作です。
    /// </summary>
    private void Play() {
      if (0 < _imgList.Count) {
        ctlPlayStop.Text = Define.MAIN_STOP_TEXT;
        IsPlay = true;
        // 40 ms gives 25 ticks a second, one frame per tick.
        ctlPlayTimer.Interval = 40;
        ctlPlayTimer.Enabled = true;
        // Starting at the last frame wraps back to the first.
        if (_imgList.Count - 1 <= _Position) { // 再生位置が最後だったら最初から再生したい
          _Position = 0;
        }
      }
    }
    /// <summary>
    /// リストを作る処理です。
    /// </summary>
    private void CreatePlayList() {
      // If the directory is missing, the list is neither cleared nor reloaded.
      if (Directory.Exists(_dirPath)) {
        _imgList.Clear();
        // Files are taken in the order GetFiles returns them, so the cap below applies before
        // sorting and decides which matches are kept.
        string[] files = Directory.GetFiles(_dirPath);
        foreach (string file in files) { // 取得したファイル一覧から１ずつ取り出して処理する
          string sensorFile = Path.GetFileNameWithoutExtension(file);
          // Only CSV files whose name ends in the sensor number are loaded; the whole number at the
          // end of the name is compared, so "20110324120005_12" belongs to sensor 12, not 2.
          if (Path.GetExtension(file) == Define.THERMOIMAGE_EXTENSION && Regex.Match(sensorFile, @"\d*$").Value == _sensorNo.ToString()) {
            // Each frame gets a reference to the form's single color table.
            ExThermoImage tmpImg = new ExThermoImage(ref _colorTable);
            // A file whose Initialize returns false is left out and does not count toward the cap.
            if (tmpImg.Initialize(file)) {
              // Only a non-empty area is assigned; otherwise AreaRect is not set here.
              if (_areaRect.IsEmpty == false) {
                tmpImg.AreaRect = _areaRect;
              }
              _imgList.Add(tmpImg); // リストの末尾に追加する
            }
            // The cap counts loaded frames, so loading stops once MAXIMUM_FILE_COUNT frames are in
            // the list.
            if (Define.MAXIMUM_FILE_COUNT <= _imgList.Count) {
              break;
            }
          }
        }
        // Sorts by the frame dates, earliest first, so playback and the graph run in time order
        // regardless of file names.
        _imgList.Sort((src, dest) => src.Date.Value.CompareTo(dest.Date.Value));
      }
    }
    /// <summary>
    /// グラフを描画して表示する時の動作です。
    /// </summary>
    private void CreateGraphImage() {
      // With an empty list nothing is drawn and the old graph image stays.
      if (0 < _imgList.Count) {
        if (ctlGraph.Image != null) {
          ctlGraph.Image.Dispose();
          ctlGraph.Image = null;
        }
        List<Point> maxPos, avePos, minPos;
        CreateGraphPoint(out maxPos, out avePos, out minPos);
        // The bitmap has the control's outer size. A new bitmap's first pixel is its transparent
        // fill, so MakeTransparent keeps unpainted areas see-through and the BackColor set below
        // shows behind the lines.
        Bitmap bmp = new Bitmap(ctlGraph.Width, ctlGraph.Height);
        bmp.MakeTransparent(bmp.GetPixel(0, 0));
        using (Graphics g = Graphics.FromImage(bmp)) {

          // Dashed guides sit at one quarter, one half and three quarters of the height, the same
          // fractions SetGraphScale writes into the graph labels.
          using (Pen pen = new Pen(Color.FromName(Define.SCALE_LINE_COLOR), Define.SCALE_LINE_WIDTH)) {
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            g.DrawLine(pen, 0, ctlGraph.Height / 2, ctlGraph.Width, ctlGraph.Height / 2);
            g.DrawLine(pen, 0, (ctlGraph.Height / 4) * 3, ctlGraph.Width, (ctlGraph.Height / 4) * 3);
            g.DrawLine(pen, 0, ctlGraph.Height / 4, ctlGraph.Width, ctlGraph.Height / 4);
          }
          // DrawLines needs at least two points, so a series with zero or one point is not drawn.
          if (1 < maxPos.Count) {
            using (Pen pen = new Pen(Color.FromName(Define.MAXIMUM_GRAPH_COLOR), Define.MAXIMUM_GRAPH_WIDTH)) {
              g.DrawLines(pen, maxPos.ToArray());
            }
          }
          if (1 < avePos.Count) {
            using (Pen pen = new Pen(Color.FromName(Define.AVERAGE_GRAPH_COLOR), Define.AVERAGE_GRAPH_WIDTH)) {
              g.DrawLines(pen, avePos.ToArray());
            }
          }
          if (1 < minPos.Count) {
            using (Pen pen = new Pen(Color.FromName(Define.MINIMUM_GRAPH_COLOR), Define.MINIMUM_GRAPH_WIDTH)) {
              g.DrawLines(pen, minPos.ToArray());
            }
          }
        }
        ctlGraph.BackColor = Color.FromName(Define.BACKGROUND_GRAPH_COLOR);
        // The control now holds the image, which is disposed on the next rebuild or when the list
        // becomes empty.
        ctlGraph.Image = bmp;
      }
    }
    /// <summary>
    /// グラフの座標を作る時の動作です。
    /// </summary>
    /// <param name="MaxPos">
    /// 最高温度の座標リスト
    /// </param>
    /// <param name="AvePos">
    /// 平均温度時の座標リスト
    /// </param>
    /// <param name="MinPos">
    /// 最低温度時の座標リスト
    /// </param>
    private void CreateGraphPoint(out List<Point> MaxPos, out List<Point> AvePos, out List<Point> MinPos) {
      // The lists start empty, so callers get valid lists even with no frames.
      MaxPos = new List<Point>();
      AvePos = new List<Point>();
      MinPos = new List<Point>();
      if (_imgList.Count <= 0) {
        return;
      }
      Size size = ctlGraph.ClientSize;
      // The range is in degrees and the frame values are in tenths, hence the division by 10.0
      // below.
      double upper = (double)ctlSpinGraphMax.Value; // 上限温度の取得
      double lower = (double)ctlSpinGraphMin.Value; // 下限温度の取得
      // With a single frame ff is forced to 1, so that frame sits at x = 0.
      int ff = _imgList.Count - 1;
      if (ff <= 0) {
        ff = 1;
      }
      double cellw = (double)size.Width / ff;
      int c = 0, lx = 0;
      // All three series share the x of frame c; a frame missing a value adds no point to that
      // series, so its line joins the neighbouring points.
      while (c < _imgList.Count) {
        if (_hasMaxValue) {
          int? val = _imgList[c].MaxValue; // 最大温度の取得
            if (val.HasValue) {
              // gy is Height - Height * (v - lower) / (upper - lower). With Height 237, a range of
              // 0.0 to 40.0 and a value of 300 tenths, s1 is 40 / 30 and gy is 237 - 177 = 60. A
              // value equal to lower keeps gy at Height, the bottom, and values above upper give a
              // y above the top.
              int gy = ctlGraph.Height;
              double dif1 = val.Value / 10.0 - lower;
              if (0.0 != dif1) {
                double s1 = (upper - lower) / dif1;
                if (0.0 != s1) {
                  // 最大値のY座標
                  gy = ctlGraph.Height - (int)(ctlGraph.Height / s1);
                }
              }
              Point p = new Point(lx, gy);
              MaxPos.Add(p);
            }
          }
        if (_hasAveValue) {
          int? val = _imgList[c].AveValue; // 平均温度の取得
            if (val.HasValue) {
              int gy = ctlGraph.Height;
              double dif1 = val.Value / 10.0 - lower;
              if (0.0 != dif1) {
                double s1 = (upper - lower) / dif1;
                if (0.0 != s1) {
                  // 平均値のY座標
                  gy = ctlGraph.Height - (int)(ctlGraph.Height / s1);
                }
              }
              Point p = new Point(lx, gy);
              AvePos.Add(p);
            }
          }
        if (_hasMinValue) {
          int? val = _imgList[c].MinValue; // 最小温度の取得
            if (val.HasValue) {
              int gy = ctlGraph.Height;
              double dif1 = val.Value / 10.0 - lower;
              if (0.0 != dif1) {
                double s1 = (upper - lower) / dif1;
                if (0.0 != s1) {
                  // 最小値のY座標
                  gy = ctlGraph.Height - (int)(ctlGraph.Height / s1);
                }
              }
              Point p = new Point(lx, gy);
              MinPos.Add(p);
            }
          }
        c++;
        // x for the next frame, rounded half away from zero: 360 pixels and 5 frames give 0, 90,
        // 180, 270 and 360.
        lx = (int)Math.Round(cellw * c, MidpointRounding.AwayFromZero);
      }
    }
    /// <summary>
    /// 画像のスケールをセットします。
    /// </summary>
    private void SetImageScale() {
      // The three labels mark the quarter points of the range. A range of 0.0 to 40.0 gives 10.0,
      // 20.0 and 30.0, and decimal division keeps 0.0 to 30.0 exact at 7.5, 15.0 and 22.5.
      decimal ave = ((ctlSpinMax.Value - ctlSpinMin.Value) / 4 * 2) + ctlSpinMin.Value;
      decimal max = ((ctlSpinMax.Value - ctlSpinMin.Value) / 4 * 3) + ctlSpinMin.Value;
      decimal min = ((ctlSpinMax.Value - ctlSpinMin.Value) / 4 * 1) + ctlSpinMin.Value;
      ctlScaleAve.Text = ave.ToString("F1");
      ctlScaleAveMax.Text = max.ToString("F1");
      ctlScaleAveMin.Text = min.ToString("F1");
    }
    /// <summary>
    /// グラフのスケールをセットします。
    /// </summary>
    private void SetGraphScale() {
      // The same quarter marks for the graph range, matching the dashed lines drawn at those
      // fractions.
      decimal ave = ((ctlSpinGraphMax.Value - ctlSpinGraphMin.Value) / 4 * 2) + ctlSpinGraphMin.Value;
      decimal max = ((ctlSpinGraphMax.Value - ctlSpinGraphMin.Value) / 4 * 3) + ctlSpinGraphMin.Value;
      decimal min = ((ctlSpinGraphMax.Value - ctlSpinGraphMin.Value) / 4 * 1) + ctlSpinGraphMin.Value;
      ctlGraphScaleAve.Text = ave.ToString("F1");
      ctlGraphScaleAveMax.Text = max.ToString("F1");
      ctlGraphScaleAveMin.Text = min.ToString("F1");
    }
    /// <summary>
    /// 数値を表示する時の動作です。
    /// </summary>
    private void SetValues() {
      // With an empty list all three boxes are cleared and the list is never indexed.
      if (_imgList.Count <= 0) {
        ctlMaxValue.Text = String.Empty; 
        ctlAveValue.Text = String.Empty; 
        ctlMinValue.Text = String.Empty; 
        return;
      }
      // Each box shows the current frame's value divided by 10, so 253 tenths shows as 25.3. The
      // box is blank when its series is off or the frame has no value.
      if (_hasMaxValue) {
        int? val = _imgList[_Position].MaxValue; // 最大温度の取得
        if (val.HasValue) {
          ctlMaxValue.Text = (val.Value / 10.0).ToString();
        } else {
          ctlMaxValue.Text = String.Empty;
        }
      } else {
        ctlMaxValue.Text = String.Empty;  
      }
      if (_hasAveValue) {
        int? val = _imgList[_Position].AveValue; // 平均温度の取得
        if (val.HasValue) {
          ctlAveValue.Text = (val.Value / 10.0).ToString();
        } else {
          ctlAveValue.Text = String.Empty;
        }
      } else {
        ctlAveValue.Text = String.Empty;  
      }
      if (_hasMinValue) {
        int? val = _imgList[_Position].MinValue; // 最小温度の取得
        if (val.HasValue) {
          ctlMinValue.Text = (val.Value / 10.0).ToString();
        } else {
          ctlMinValue.Text = String.Empty;
        }
      } else {
        ctlMinValue.Text = String.Empty;  
      }
    }

    /// <summary>
    /// 画像を描画して表示する時の動作です。
    /// </summary>
    private void SetImage() {
      // The previous background image is disposed before the next one is assigned.
      if (ctlThermalImage.BackgroundImage != null) {
        ctlThermalImage.BackgroundImage.Dispose();
        ctlThermalImage.BackgroundImage = null;
      }
      // With an empty list Count - 1 is -1, so nothing is assigned and the picture stays blank.
      if(_Position <= _imgList.Count - 1) {
        ctlThermalImage.BackgroundImage = _imgList[_Position].Image;
      }
    }

    /// <summary>
    /// オートスケーリングの処理です。
    /// </summary>
    private void SetAutoScale() {
      // Finds the highest max and the lowest min over all frames that GetScale accepts, then pads
      // the graph range by 10 degrees on each side.
      if (0 < _imgList.Count) {
        int? maxGlobal = null;
        int? minGlobal = null;
        foreach (ExThermoImage tmpImage in _imgList) {
          int max, min;
          if (GetScale(tmpImage,out max,out min)) {
            // The first accepted frame sets both bounds; later frames can only widen them.
            if (!maxGlobal.HasValue) {
              maxGlobal = max;
            }
            if (!minGlobal.HasValue) {
              minGlobal = min;
            }
            if (maxGlobal.Value < max) {
              maxGlobal = max;
            }
            if (min < minGlobal.Value) {
              minGlobal = min;
            }
          }
        }
        // If no frame was accepted, the graph range is left as it was.
        if (maxGlobal.HasValue && minGlobal.HasValue) {
          // Tenths to degrees plus padding: a top of 365 and a bottom of 201 give 46.5 and 10.1.
          // Max is set before min, and each assignment runs its handler against the other
          // spinner's current value.
          ctlSpinGraphMax.Value = (decimal)maxGlobal.Value / 10 + 10;
          ctlSpinGraphMin.Value = (decimal)minGlobal.Value / 10 - 10;
        }
      }
    }
    /// <summary>
    /// スケールを取得します
    /// </summary>
    /// <param name="img">
    /// イメージ
    /// </param>
    /// <param name="max">
    /// 最大温度
    /// </param>
    /// <param name="min">
    /// 最小温度
    /// </param>
    /// <returns>
    /// 自動スケール可能フラグ
    /// </returns>
    private bool GetScale(ExThermoImage img, out int max, out int min) {
      // Chooses the bounds from the enabled flags: the highest enabled series gives max and the
      // lowest gives min, so with max and average enabled the range spans max to average.
      bool res = false;
      max = 0;
      min = 0;
      if (img != null) {
        // With all three series on, max and min are taken and the average is not read.
        if (_hasMaxValue && _hasAveValue && _hasMinValue) {
        int? maxValue = img.MaxValue;
        if (maxValue.HasValue) {
          int? minValue = img.MinValue;
          if (minValue.HasValue) {
            max = img.MaxValue.Value;
            min = img.MinValue.Value;
            res = true;
          }
        }
      } else if (_hasMaxValue || _hasAveValue || _hasMinValue) {
        if (_hasMaxValue && _hasAveValue && _hasMinValue == false) {
          int? maxValue = img.MaxValue;
          if (maxValue.HasValue) {
            int? aveValue = img.AveValue;
            if (aveValue.HasValue) {
              max = img.MaxValue.Value;
              min = img.AveValue.Value;
              res = true;
            }
          }
        } else if (_hasMaxValue && _hasAveValue == false && _hasMinValue) {
          int? maxValue = img.MaxValue;
          if (maxValue.HasValue) {
            int? minValue = img.MinValue;
            if (minValue.HasValue) {
              max = img.MaxValue.Value;
              min = img.MinValue.Value;
              res = true;
            }
          }
        } else if (_hasMaxValue == false && _hasAveValue && _hasMinValue) {
          int? aveValue = img.AveValue;
          if (aveValue.HasValue) {
            int? minValue = img.MinValue;
            if (minValue.HasValue) {
              max = img.AveValue.Value;
              min = img.MinValue.Value;
              res = true;
            }
          }
        } else if (_hasMaxValue && _hasAveValue == false && _hasMinValue == false) {
          // With one series only, max and min hold the same value, so the width of the range comes
          // from the padding in SetAutoScale alone.
          int? maxValue = img.MaxValue;
          if (maxValue.HasValue) {
            max = img.MaxValue.Value;
            min = img.MaxValue.Value;
            res = true;
          }
        } else if (_hasMaxValue == false && _hasAveValue && _hasMinValue == false) {
          int? aveValue = img.AveValue;
          if (aveValue.HasValue) {
            max = img.AveValue.Value;
            min = img.AveValue.Value;
            res = true;
          }
        } else if (_hasMaxValue == false && _hasAveValue == false && _hasMinValue) {
          int? minValue = img.MinValue;
          if (minValue.HasValue) {
            max = img.MinValue.Value;
            min = img.MinValue.Value;
            res = true;
          }
        }
      }
      }
      // False when img is null, when all flags are off or when a needed value is missing;
      // SetAutoScale then skips the frame.
      return res;
    }

    /// <summary>
    /// 画面のコントロールを配置します。
    /// </summary>
    private void InitializeComponent() {
      components = new Container();
      ctlThermalImage = new PictureBox();
      ctlColorBar = new PictureBox();
      ctlSlider = new TrackBar();
      ctlPlayStop = new Button();
      ctlStatus = new StatusStrip();
      ctlStartLabel = new ToolStripStatusLabel();
      ctlStatusStart = new ToolStripStatusLabel();
      ctlFinishLabel = new ToolStripStatusLabel();
      ctlStatusFinish = new ToolStripStatusLabel();
      ctlProgress = new ToolStripProgressBar();
      ctlMenu = new MenuStrip();
      mnuMainMenu = new ToolStripMenuItem();
      mnuPlaySetting = new ToolStripMenuItem();
      mnuQuit = new ToolStripMenuItem();
      mnuHelp = new ToolStripMenuItem();
      mnuVersion = new ToolStripMenuItem();
      ctlGraph = new PictureBox();
      ctlSpinMax = new NumericUpDown();
      ctlSpinMin = new NumericUpDown();
      ctlScaleAve = new Label();
      ctlScaleAveMin = new Label();
      ctlScaleAveMax = new Label();
      label1 = new Label();
      ctlXPos = new Label();
      label3 = new Label();
      ctlYPos = new Label();
      ctlValue = new TextBox();
      ctlMinValue = new TextBox();
      label2 = new Label();
      ctlPlayTimer = new Timer(components);
      label4 = new Label();
      ctlPlayDateTime = new TextBox();
      label5 = new Label();
      ctlMaxValue = new TextBox();
      label6 = new Label();
      ctlAveValue = new TextBox();
      ctlGraphScaleAveMax = new Label();
      ctlGraphScaleAveMin = new Label();
      ctlGraphScaleAve = new Label();
      ctlSpinGraphMin = new NumericUpDown();
      ctlSpinGraphMax = new NumericUpDown();
      ((ISupportInitialize)ctlThermalImage).BeginInit();
      ((ISupportInitialize)ctlColorBar).BeginInit();
      ((ISupportInitialize)ctlSlider).BeginInit();
      ctlStatus.SuspendLayout();
      ctlMenu.SuspendLayout();
      ((ISupportInitialize)ctlGraph).BeginInit();
      ((ISupportInitialize)ctlSpinMax).BeginInit();
      ((ISupportInitialize)ctlSpinMin).BeginInit();
      ((ISupportInitialize)ctlSpinGraphMin).BeginInit();
      ((ISupportInitialize)ctlSpinGraphMax).BeginInit();
      SuspendLayout();
      // 赤外線画像
      ctlThermalImage.BackColor = Color.Transparent;
      ctlThermalImage.BackgroundImageLayout = ImageLayout.Stretch;
      ctlThermalImage.BorderStyle = BorderStyle.FixedSingle;
      ctlThermalImage.Location = new Point(30, 31);
      ctlThermalImage.Margin = new Padding(0);
      ctlThermalImage.Name = "ctlThermalImage";
      ctlThermalImage.Size = new Size(242, 237);
      ctlThermalImage.SizeMode = PictureBoxSizeMode.StretchImage;
      ctlThermalImage.TabIndex = 0;
      ctlThermalImage.TabStop = false;
      ctlThermalImage.Click += new EventHandler(ctlThermalImage_Click);
      ctlThermalImage.Paint += new PaintEventHandler(ctlThermalImage_Paint);
      // カラーバー
      ctlColorBar.BackColor = Color.Transparent;
      ctlColorBar.BackgroundImageLayout = ImageLayout.Stretch;
      ctlColorBar.BorderStyle = BorderStyle.FixedSingle;
      ctlColorBar.Location = new Point(276, 31);
      ctlColorBar.Margin = new Padding(0);
      ctlColorBar.Name = "ctlColorBar";
      ctlColorBar.Size = new Size(20, 237);
      ctlColorBar.SizeMode = PictureBoxSizeMode.StretchImage;
      ctlColorBar.TabIndex = 1;
      ctlColorBar.TabStop = false;
      ctlColorBar.Click += new EventHandler(ctlColorBar_Click);
      // スライダー
      ctlSlider.Enabled = false;
      ctlSlider.LargeChange = 10;
      ctlSlider.Location = new Point(17, 268);
      ctlSlider.Maximum = 100;
      ctlSlider.Name = "ctlSlider";
      ctlSlider.Size = new Size(268, 45);
      ctlSlider.TabIndex = 4;
      ctlSlider.TickFrequency = 10;
      ctlSlider.TickStyle = TickStyle.TopLeft;
      ctlSlider.Scroll += new EventHandler(ctlSlider_Scroll);
      // 再生ボタン
      ctlPlayStop.Enabled = false;
      ctlPlayStop.Location = new Point(103, 299);
      ctlPlayStop.Name = "ctlPlayStop";
      ctlPlayStop.Size = new Size(94, 37);
      ctlPlayStop.TabIndex = 5;
      ctlPlayStop.Text = "再生";
      ctlPlayStop.UseVisualStyleBackColor = true;
      ctlPlayStop.Click += new EventHandler(ctlPlayStop_Click);
      // ステータスバー
      ctlStatus.Items.AddRange(new ToolStripItem[] { ctlStartLabel, ctlStatusStart, ctlFinishLabel, ctlStatusFinish, ctlProgress });
      ctlStatus.Location = new Point(0, 350);
      ctlStatus.Name = "ctlStatus";
      ctlStatus.Size = new Size(790, 22);
      ctlStatus.SizingGrip = false;
      ctlStatus.TabIndex = 4;
      ctlStatus.Text = "statusStrip1";
      ctlStartLabel.Name = "ctlStartLabel";
      ctlStartLabel.Size = new Size(68, 17);
      ctlStartLabel.Text = "開始日時：";
      ctlStartLabel.Visible = false;
      ctlStatusStart.Name = "ctlStatusStart";
      ctlStatusStart.Size = new Size(0, 17);
      ctlFinishLabel.Name = "ctlFinishLabel";
      ctlFinishLabel.Size = new Size(68, 18);
      ctlFinishLabel.Text = "終了日時：";
      ctlFinishLabel.Visible = false;
      ctlStatusFinish.Name = "ctlStatusFinish";
      ctlStatusFinish.Size = new Size(0, 17);
      ctlProgress.Name = "ctlProgress";
      ctlProgress.Size = new Size(100, 17);
      ctlProgress.Visible = false;
      // メニュー
      ctlMenu.Items.AddRange(new ToolStripItem[] { mnuMainMenu, mnuHelp });
      ctlMenu.Location = new Point(0, 0);
      ctlMenu.Name = "ctlMenu";
      ctlMenu.Size = new Size(790, 26);
      ctlMenu.TabIndex = 5;
      ctlMenu.Text = "menuStrip1";
      mnuMainMenu.DropDownItems.AddRange(new ToolStripItem[] { mnuPlaySetting, mnuQuit });
      mnuMainMenu.Name = "mnuMainMenu";
      mnuMainMenu.Size = new Size(85, 22);
      mnuMainMenu.Text = "ファイル(&F)";
      mnuPlaySetting.Name = "mnuPlaySetting";
      mnuPlaySetting.Size = new Size(119, 22);
      mnuPlaySetting.Text = "設定(&S)";
      mnuPlaySetting.Click += new EventHandler(mnuPlaySetting_Click);
      mnuQuit.Name = "mnuQuit";
      mnuQuit.Size = new Size(119, 22);
      mnuQuit.Text = "終了(&Q)";
      mnuQuit.Click += new EventHandler(mnuQuit_Click);
      mnuHelp.DropDownItems.AddRange(new ToolStripItem[] { mnuVersion });
      mnuHelp.Name = "mnuHelp";
      mnuHelp.Size = new Size(75, 22);
      mnuHelp.Text = "ヘルプ(&H)";
      mnuVersion.Name = "mnuVersion";
      mnuVersion.Size = new Size(178, 22);
      mnuVersion.Text = "バージョン情報(&A)";
      mnuVersion.Click += new EventHandler(mnuVersion_Click);
      // グラフ
      ctlGraph.BackColor = Color.White;
      ctlGraph.BorderStyle = BorderStyle.FixedSingle;
      ctlGraph.Location = new Point(353, 31);
      ctlGraph.Margin = new Padding(0);
      ctlGraph.Name = "ctlGraph";
      ctlGraph.Size = new Size(371, 237);
      ctlGraph.TabIndex = 6;
      ctlGraph.TabStop = false;
      ctlGraph.Paint += new PaintEventHandler(ctlGraph_Paint);
      // 画像の最大値
      ctlSpinMax.DecimalPlaces = 1;
      ctlSpinMax.Location = new Point(302, 31);
      ctlSpinMax.Maximum = new decimal(new int[] { 900, 0, 0, 0 });
      ctlSpinMax.Minimum = new decimal(new int[] { 30, 0, 0, int.MinValue });
      ctlSpinMax.Name = "ctlSpinMax";
      ctlSpinMax.Size = new Size(45, 19);
      ctlSpinMax.TabIndex = 0;
      ctlSpinMax.TextAlign = HorizontalAlignment.Right;
      ctlSpinMax.Value = new decimal(new int[] { 40, 0, 0, 0 });
      ctlSpinMax.ValueChanged += new EventHandler(ctlSpinMax_ValueChanged);
      // 画像の最小値
      ctlSpinMin.DecimalPlaces = 1;
      ctlSpinMin.Location = new Point(302, 249);
      ctlSpinMin.Maximum = new decimal(new int[] { 900, 0, 0, 0 });
      ctlSpinMin.Minimum = new decimal(new int[] { 30, 0, 0, int.MinValue });
      ctlSpinMin.Name = "ctlSpinMin";
      ctlSpinMin.Size = new Size(45, 19);
      ctlSpinMin.TabIndex = 2;
      ctlSpinMin.TextAlign = HorizontalAlignment.Right;
      ctlSpinMin.ValueChanged += new EventHandler(ctlSpinMin_ValueChanged);
      // 画像のスケール
      ctlScaleAve.Anchor = AnchorStyles.Right;
      ctlScaleAve.Location = new Point(307, 145);
      ctlScaleAve.Name = "ctlScaleAve";
      ctlScaleAve.Size = new Size(35, 12);
      ctlScaleAve.TabIndex = 9;
      ctlScaleAve.Text = "0.0";
      ctlScaleAve.TextAlign = ContentAlignment.MiddleRight;
      ctlScaleAveMin.Anchor = AnchorStyles.Right;
      ctlScaleAveMin.Location = new Point(307, 204);
      ctlScaleAveMin.Name = "ctlScaleAveMin";
      ctlScaleAveMin.Size = new Size(35, 12);
      ctlScaleAveMin.TabIndex = 10;
      ctlScaleAveMin.Text = "0.0";
      ctlScaleAveMin.TextAlign = ContentAlignment.MiddleRight;
      ctlScaleAveMax.Anchor = AnchorStyles.Right;
      ctlScaleAveMax.Location = new Point(307, 86);
      ctlScaleAveMax.Name = "ctlScaleAveMax";
      ctlScaleAveMax.Size = new Size(35, 12);
      ctlScaleAveMax.TabIndex = 11;
      ctlScaleAveMax.Text = "0.0";
      ctlScaleAveMax.TextAlign = ContentAlignment.MiddleRight;
      // 座標
      label1.AutoSize = true;
      label1.Location = new Point(225, 299);
      label1.Name = "label1";
      label1.Size = new Size(14, 12);
      label1.TabIndex = 12;
      label1.Text = "X:";
      ctlXPos.AutoSize = true;
      ctlXPos.Location = new Point(239, 299);
      ctlXPos.Name = "ctlXPos";
      ctlXPos.Size = new Size(11, 12);
      ctlXPos.TabIndex = 13;
      ctlXPos.Text = "0";
      ctlXPos.TextAlign = ContentAlignment.MiddleRight;
      label3.AutoSize = true;
      label3.Location = new Point(264, 299);
      label3.Name = "label3";
      label3.Size = new Size(14, 12);
      label3.TabIndex = 14;
      label3.Text = "Y:";
      ctlYPos.AutoSize = true;
      ctlYPos.Location = new Point(279, 299);
      ctlYPos.Name = "ctlYPos";
      ctlYPos.Size = new Size(11, 12);
      ctlYPos.TabIndex = 15;
      ctlYPos.Text = "0";
      ctlYPos.TextAlign = ContentAlignment.MiddleRight;
      // クリック位置の温度
      ctlValue.Location = new Point(220, 317);
      ctlValue.Name = "ctlValue";
      ctlValue.ReadOnly = true;
      ctlValue.Size = new Size(75, 19);
      ctlValue.TabIndex = 16;
      ctlValue.TabStop = false;
      ctlValue.TextAlign = HorizontalAlignment.Right;
      // 最低値
      ctlMinValue.Location = new Point(714, 317);
      ctlMinValue.Name = "ctlMinValue";
      ctlMinValue.ReadOnly = true;
      ctlMinValue.Size = new Size(56, 19);
      ctlMinValue.TabIndex = 17;
      ctlMinValue.TabStop = false;
      ctlMinValue.TextAlign = HorizontalAlignment.Right;
      label2.AutoSize = true;
      label2.Location = new Point(635, 324);
      label2.Name = "label2";
      label2.Size = new Size(73, 12);
      label2.TabIndex = 18;
      label2.Text = "最低値(Min) :";
      // 再生タイマー
      ctlPlayTimer.Interval = 50;
      ctlPlayTimer.Tick += new EventHandler(ctlPlayTimer_Tick);
      // 現在時刻
      label4.AutoSize = true;
      label4.Location = new Point(578, 288);
      label4.Name = "label4";
      label4.Size = new Size(59, 12);
      label4.TabIndex = 20;
      label4.Text = "現在時刻 :";
      ctlPlayDateTime.Location = new Point(643, 281);
      ctlPlayDateTime.Name = "ctlPlayDateTime";
      ctlPlayDateTime.ReadOnly = true;
      ctlPlayDateTime.Size = new Size(127, 19);
      ctlPlayDateTime.TabIndex = 19;
      ctlPlayDateTime.TabStop = false;
      ctlPlayDateTime.TextAlign = HorizontalAlignment.Right;
      // 最高値
      label5.AutoSize = true;
      label5.Location = new Point(330, 324);
      label5.Name = "label5";
      label5.Size = new Size(76, 12);
      label5.TabIndex = 22;
      label5.Text = "最高値(Max) :";
      ctlMaxValue.Location = new Point(409, 317);
      ctlMaxValue.Name = "ctlMaxValue";
      ctlMaxValue.ReadOnly = true;
      ctlMaxValue.Size = new Size(56, 19);
      ctlMaxValue.TabIndex = 21;
      ctlMaxValue.TabStop = false;
      ctlMaxValue.TextAlign = HorizontalAlignment.Right;
      // 平均値
      label6.AutoSize = true;
      label6.Location = new Point(473, 324);
      label6.Name = "label6";
      label6.Size = new Size(97, 12);
      label6.TabIndex = 24;
      label6.Text = "平均値(Average) :";
      ctlAveValue.Location = new Point(572, 317);
      ctlAveValue.Name = "ctlAveValue";
      ctlAveValue.ReadOnly = true;
      ctlAveValue.Size = new Size(56, 19);
      ctlAveValue.TabIndex = 23;
      ctlAveValue.TabStop = false;
      ctlAveValue.TextAlign = HorizontalAlignment.Right;
      // グラフのスケール
      ctlGraphScaleAveMax.Anchor = AnchorStyles.Right;
      ctlGraphScaleAveMax.Location = new Point(735, 86);
      ctlGraphScaleAveMax.Name = "ctlGraphScaleAveMax";
      ctlGraphScaleAveMax.Size = new Size(35, 12);
      ctlGraphScaleAveMax.TabIndex = 29;
      ctlGraphScaleAveMax.Text = "0.0";
      ctlGraphScaleAveMax.TextAlign = ContentAlignment.MiddleRight;
      ctlGraphScaleAveMin.Anchor = AnchorStyles.Right;
      ctlGraphScaleAveMin.Location = new Point(735, 204);
      ctlGraphScaleAveMin.Name = "ctlGraphScaleAveMin";
      ctlGraphScaleAveMin.Size = new Size(35, 12);
      ctlGraphScaleAveMin.TabIndex = 28;
      ctlGraphScaleAveMin.Text = "0.0";
      ctlGraphScaleAveMin.TextAlign = ContentAlignment.MiddleRight;
      ctlGraphScaleAve.Anchor = AnchorStyles.Right;
      ctlGraphScaleAve.Location = new Point(735, 145);
      ctlGraphScaleAve.Name = "ctlGraphScaleAve";
      ctlGraphScaleAve.Size = new Size(35, 12);
      ctlGraphScaleAve.TabIndex = 27;
      ctlGraphScaleAve.Text = "0.0";
      ctlGraphScaleAve.TextAlign = ContentAlignment.MiddleRight;
      // グラフの最小値
      ctlSpinGraphMin.DecimalPlaces = 1;
      ctlSpinGraphMin.Location = new Point(730, 249);
      ctlSpinGraphMin.Maximum = new decimal(new int[] { 900, 0, 0, 0 });
      ctlSpinGraphMin.Minimum = new decimal(new int[] { 30, 0, 0, int.MinValue });
      ctlSpinGraphMin.Name = "ctlSpinGraphMin";
      ctlSpinGraphMin.Size = new Size(45, 19);
      ctlSpinGraphMin.TabIndex = 3;
      ctlSpinGraphMin.TextAlign = HorizontalAlignment.Right;
      ctlSpinGraphMin.ValueChanged += new EventHandler(ctlSpinGraphMin_ValueChanged);
      // グラフの最大値
      ctlSpinGraphMax.DecimalPlaces = 1;
      ctlSpinGraphMax.Location = new Point(730, 31);
      ctlSpinGraphMax.Maximum = new decimal(new int[] { 900, 0, 0, 0 });
      ctlSpinGraphMax.Minimum = new decimal(new int[] { 30, 0, 0, int.MinValue });
      ctlSpinGraphMax.Name = "ctlSpinGraphMax";
      ctlSpinGraphMax.Size = new Size(45, 19);
      ctlSpinGraphMax.TabIndex = 1;
      ctlSpinGraphMax.TextAlign = HorizontalAlignment.Right;
      ctlSpinGraphMax.Value = new decimal(new int[] { 40, 0, 0, 0 });
      ctlSpinGraphMax.ValueChanged += new EventHandler(ctlSpinGraphMax_ValueChanged);
      // フォーム
      AutoScaleDimensions = new SizeF(6F, 12F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(790, 372);
      Controls.Add(ctlGraphScaleAveMax);
      Controls.Add(ctlGraphScaleAveMin);
      Controls.Add(ctlGraphScaleAve);
      Controls.Add(ctlSpinGraphMin);
      Controls.Add(ctlSpinGraphMax);
      Controls.Add(label6);
      Controls.Add(ctlAveValue);
      Controls.Add(label5);
      Controls.Add(ctlMaxValue);
      Controls.Add(label4);
      Controls.Add(ctlPlayDateTime);
      Controls.Add(label2);
      Controls.Add(ctlMinValue);
      Controls.Add(ctlValue);
      Controls.Add(ctlYPos);
      Controls.Add(label3);
      Controls.Add(ctlXPos);
      Controls.Add(label1);
      Controls.Add(ctlScaleAveMax);
      Controls.Add(ctlScaleAveMin);
      Controls.Add(ctlScaleAve);
      Controls.Add(ctlSpinMin);
      Controls.Add(ctlSpinMax);
      Controls.Add(ctlGraph);
      Controls.Add(ctlStatus);
      Controls.Add(ctlMenu);
      Controls.Add(ctlPlayStop);
      Controls.Add(ctlSlider);
      Controls.Add(ctlColorBar);
      Controls.Add(ctlThermalImage);
      FormBorderStyle = FormBorderStyle.Fixed3D;
      MainMenuStrip = ctlMenu;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "PlayForm";
      Text = "TP-L 動画解析ソフト";
      FormClosing += new FormClosingEventHandler(PlayForm_FormClosing);
      Load += new EventHandler(PlayForm_Load);
      ((ISupportInitialize)ctlThermalImage).EndInit();
      ((ISupportInitialize)ctlColorBar).EndInit();
      ((ISupportInitialize)ctlSlider).EndInit();
      ctlStatus.ResumeLayout(false);
      ctlStatus.PerformLayout();
      ctlMenu.ResumeLayout(false);
      ctlMenu.PerformLayout();
      ((ISupportInitialize)ctlGraph).EndInit();
      ((ISupportInitialize)ctlSpinMax).EndInit();
      ((ISupportInitialize)ctlSpinMin).EndInit();
      ((ISupportInitialize)ctlSpinGraphMin).EndInit();
      ((ISupportInitialize)ctlSpinGraphMax).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
