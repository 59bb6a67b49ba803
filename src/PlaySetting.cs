/*
 * A settings dialog where the user chooses a folder and a sensor number. It shows the
 * earliest-created matching thermal image as a thumbnail, and the user can drag a rectangle on it
 * to read that area's max, average and min values. The caller sets the public properties and calls
 * SetColorTable before Initialize, which copies them into the controls and loads the thumbnail.
 * Mouse handlers turn pixel positions into image cells, store them in _areaRect, hand them to the
 * ExThermoImage and refresh the value labels. OK copies the area, sensor number and folder back
 * into the properties.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.IO;
using System.Text.RegularExpressions;
using TP_L_Movie.Properties;

namespace TP_L_Movie {
public partial class PlaySetting : Form {
  /// <summary>
  /// Passed by reference to each new ExThermoImage; it is assigned only through SetColorTable, so
  /// that call must come before Initialize loads a thumbnail.
  /// </summary>
  private ExColorTable _colorTable;
  /// <summary>
  /// The bitmap shown as the picture box background; it is released when the next thumbnail loads
  /// and when the form closes.
  /// </summary>
  private Bitmap _thumbnail;
  /// <summary>
  /// Selected area in image cells, not screen pixels; an all-zero rectangle means no area is
  /// chosen.
  /// </summary>
  private Rectangle _areaRect;
  /// <summary>
  /// Drag anchor in image cells, set on MouseDown and reset to the origin on MouseUp.
  /// </summary>
  private Point _startPos;
  private ExThermoImage _thumbnailImage;
  /// <summary>
  /// True between MouseDown and MouseUp, so move and up events outside a drag are ignored.
  /// </summary>
  private bool _bOnMouse;

  /// <summary>
  /// Read by Initialize and written back on OK only when an area exists, so an earlier value
  /// survives if none is chosen.
  /// </summary>
  public Rectangle AreaRectangle { get; set; }
  public bool HasMaxValue { get; set; }
  public bool HasAveValue { get; set; }
  public bool HasMinValue { get; set; }
  public bool HasAutoScale { get; set; }
  public bool HasSynchro { get; set; }
  public int SensorNo { get; set; }
  public string DirPath { get; set; }

  // Constructor
  public PlaySetting() {
    InitializeComponent();
    this.ctlMaxValue.Text = string.Empty;
    this._areaRect = new Rectangle();
    this._thumbnail = null;
    this._colorTable = null;
    this._thumbnailImage = null;
    this._bOnMouse = false;
    this._startPos = new Point();
    this.Icon = Resources.IRIcon;
  }

  // プログラムフォルダ参照ボタンのイベントハンドラ
  private void ctlDirSelect_Click(object sender, EventArgs e) {
    using (FolderBrowserDialog dlg = new FolderBrowserDialog()) {
      dlg.ShowNewFolderButton = false;
      dlg.Description = Define.OPEN_FOLDER_DESCRIPTION;
      if (dlg.ShowDialog() == DialogResult.OK) {
        this.ctlMovieDir.Text = dlg.SelectedPath;
        this.ctlMovieDir.SelectionStart = this.ctlMovieDir.Text.Length;
        // getThumbnail clears the labels and replaces _thumbnailImage, so GetHeadValue must run
        // after it to refill them.
        this.getThumbnail(this.ctlMovieDir.Text);
        this.GetHeadValue();
      }
    }
  }

  // sensorNoの変更イベントハンドラ
  private void ctlSpinNo_ValueChanged(object sender, EventArgs e) {
    // Changing the number selects a different file in the same folder; with an empty or missing
    // folder the thumbnail simply clears.
    this.getThumbnail(this.ctlMovieDir.Text);
    this.GetHeadValue();
  }

  // フォームの破棄のイベントハンドラ
  private void PlaySetting_FormClosed(object sender, FormClosedEventArgs e) {
    if (this._thumbnail != null) {
      this._thumbnail.Dispose();
    }
  }

  // 最高値表示チェックボックスのチェック状態変更イベントハンドラ
  private void ctlMaxCB_CheckedChanged(object sender, EventArgs e) {
    // With no image loaded the label is left as is, but the flag below still follows the box so
    // the choice is kept.
    if (this._thumbnailImage != null) {
      int? maxValue = this._thumbnailImage.MaxValue;
      if (this.ctlMaxCB.Checked && maxValue != null) {
        // Raw values are in tenths, so 253 is shown as 25.3.
        this.ctlMaxValue.Text = (maxValue.Value / 10.0).ToString();
      } else {
        this.ctlMaxValue.Text = string.Empty;
      }
    }
    this.HasMaxValue = this.ctlMaxCB.Checked;
  }

  // 平均値表示チェックボックスのチェック状態変更イベントハンドラ
  private void ctlAveCB_CheckedChanged(object sender, EventArgs e) {
    if (this._thumbnailImage != null) {
      int? aveValue = this._thumbnailImage.AveValue;
      if (this.ctlAveCB.Checked && aveValue != null) {
        this.ctlAveValue.Text = (aveValue.Value / 10.0).ToString();
      } else {
        this.ctlAveValue.Text = string.Empty;
      }
    }
    this.HasAveValue = this.ctlAveCB.Checked;
  }

  // 最低値表示チェックボックスのチェック状態変更イベントハンドラ
  private void ctlMinCB_CheckedChanged(object sender, EventArgs e) {
    if (this._thumbnailImage != null) {
      int? minValue = this._thumbnailImage.MinValue;
      if (this.ctlMinCB.Checked && minValue != null) {
        this.ctlMinValue.Text = (minValue.Value / 10.0).ToString();
      } else {
        this.ctlMinValue.Text = string.Empty;
      }
    }
    this.HasMinValue = this.ctlMinCB.Checked;
  }

  // オートスケールチェックボックスのチェック状態変更イベントハンドラ
  private void ctlAutoScaleCB_CheckedChanged(object sender, EventArgs e) {
    // The designer hides this box, so the flag normally changes only when Initialize checks it.
    this.HasAutoScale = this.ctlAutoScaleCB.Checked;
  }

  // シンクロチェックボックスのチェック状態変更イベントハンドラ
  private void ctlSynchroCB_CheckedChanged(object sender, EventArgs e) {
    this.HasSynchro = this.ctlSynchroCB.Checked;
  }

  // サムネール画像 マウスダウンのイベントハンドラ
  private void ctlThumbnail_MouseDown(object sender, MouseEventArgs e) {
    if (!this._bOnMouse) {
      this._bOnMouse = true;
      // The press lies inside the client area, so the truncated cell index is already in range
      // and, unlike in GetAreaRect, is not clamped.
      this._startPos.X = e.X * Define.THERMOIMAGE_WIDTH / this.ctlThumbnail.ClientSize.Width;
      this._startPos.Y = e.Y * Define.THERMOIMAGE_HEIGHT / this.ctlThumbnail.ClientSize.Height;
      // Clearing the area stops Paint from drawing the old outline until the first move.
      this._areaRect.X = 0;
      this._areaRect.Y = 0;
      this._areaRect.Width = 0;
      this._areaRect.Height = 0;
    }
  }

  // サムネール画像 マウスアップのイベントハンドラ
  private void ctlThumbnail_MouseUp(object sender, MouseEventArgs e) {
    if (this._bOnMouse) {
      this.GetAreaRect(e.X, e.Y);
      // Size.IsEmpty needs both spans to be zero, so a plain click falls back to the whole image,
      // while a one-row drag keeps its zero height.
      if (this._areaRect.Size.IsEmpty) {
        this._areaRect.Location = Point.Empty;
        this._areaRect.Width = Define.THERMOIMAGE_WIDTH;
        this._areaRect.Height = Define.THERMOIMAGE_HEIGHT;
      }
      this._startPos.X = 0;
      this._startPos.Y = 0;
      // Without an image the rectangle is still kept and drawn; only the values are skipped.
      if (this._thumbnailImage != null) {
        this._thumbnailImage.AreaRect = this._areaRect;
        this.GetHeadValue();
      }
      // Invalidate triggers Paint, which draws the new outline.
      this.ctlThumbnail.Invalidate();
      this._bOnMouse = false;
    }
  }

  // サムネール画像 マウスムーブのイベントハンドラ
  private void ctlThumbnail_MouseMove(object sender, MouseEventArgs e) {
    if (this._bOnMouse) {
      // Values are recomputed on every move, so the labels follow the drag live.
      this.GetAreaRect(e.X, e.Y);
      if (this._thumbnailImage != null) {
        this._thumbnailImage.AreaRect = this._areaRect;
        this.GetHeadValue();
      }
      this.ctlThumbnail.Invalidate();
    }
  }

  // サムネール画像 ペイントのイベントハンドラ
  private void ctlThumbnail_Paint(object sender, PaintEventArgs e) {
    if (!this._areaRect.IsEmpty) {
      using (Pen myPen = new Pen(Color.FromName(Define.AREA_BORDER_COLOR), Define.AREA_BORDER_WIDTH)) {
        // Cells scale by the client size, 3 pixels a cell at the designed size; the right and bottom
        // edges are one cell further so the outline covers the last cell too; a 2x2-cell area
        // (Width 1) is drawn as 6x6 pixels at the designed size.
        Size size = this.ctlThumbnail.ClientSize;
        Rectangle myRect = Rectangle.FromLTRB(this._areaRect.X * size.Width / Define.THERMOIMAGE_WIDTH, this._areaRect.Y * size.Height / Define.THERMOIMAGE_HEIGHT, (this._areaRect.Right + 1) * size.Width / Define.THERMOIMAGE_WIDTH, (this._areaRect.Bottom + 1) * size.Height / Define.THERMOIMAGE_HEIGHT);
        e.Graphics.DrawRectangle(myPen, myRect);
      }
    }
  }

  // OKボタンのイベントハンドラ
  private void ctlAccept_Click(object sender, EventArgs e) {
    // Rectangle.IsEmpty is true only when all four fields are zero.
    if (!this._areaRect.IsEmpty) {
      this.AreaRectangle = this._areaRect;
    }
    this.SensorNo = (int)this.ctlSpinNo.Value;
    this.DirPath = this.ctlMovieDir.Text;

    // Setting DialogResult tells ShowDialog that OK was chosen; Cancel is handled by the
    // designer's CancelButton.
    this.DialogResult = DialogResult.OK;
    this.Close();
  }

  // サムネール画像の取得
  private void getThumbnail(string dirPath) {
    Cursor.Current = Cursors.WaitCursor;
    // Old bitmaps are released and _thumbnailImage is cleared first, so the handlers show nothing
    // if no file matches.
    if (this.ctlThumbnail.BackgroundImage != null) {
      this.ctlThumbnail.BackgroundImage.Dispose();
      this.ctlThumbnail.BackgroundImage = null;
    }
    if (this._thumbnail != null) {
      this._thumbnail.Dispose();
      this._thumbnail = null;
    }
    this._thumbnailImage = null;

    this.ctlMaxValue.Text = string.Empty;
    this.ctlAveValue.Text = string.Empty;
    this.ctlMinValue.Text = string.Empty;

    if (Directory.Exists(dirPath)) {
      string firstPath = string.Empty;
      DateTime? firstTime = null;
      // Only files directly in the folder are searched, not subfolders.
      string[] fileArray = System.IO.Directory.GetFiles(dirPath);
      foreach (string fileName in fileArray) {
        string fname = Path.GetFileNameWithoutExtension(fileName);
        // The extension must match the defined value exactly, including case.
        if (Path.GetExtension(fileName) == Define.THERMOIMAGE_EXTENSION) {
          // The whole number at the end of the file name is compared with the sensor number.
          if (Regex.Match(fname, @"\d*$").Value == this.ctlSpinNo.Value.ToString()) {
            // Keeps the file with the earliest UTC creation time; on a tie the first one listed
            // wins.
            if (firstTime != null) {
              if (File.GetCreationTimeUtc(fileName) < firstTime) {
                firstTime = File.GetCreationTimeUtc(fileName);
                firstPath = fileName;
              }
            } else {
              firstTime = File.GetCreationTimeUtc(fileName);
              firstPath = fileName;
            }
          }
        }
      }
      // サムネイルファイルの作成
      if (firstPath != string.Empty) {
        // サムネール画像
        this._thumbnailImage = new ExThermoImage(ref this._colorTable);
        // If loading fails, the image is dropped so no values are shown.
        if(this._thumbnailImage.Initialize(firstPath)) {
          // The selected area is reapplied so the values match it after switching files.
          if (!this._areaRect.IsEmpty) {
            this._thumbnailImage.AreaRect = this._areaRect;
          }
          this._thumbnail = this._thumbnailImage.Image;
          this.ctlThumbnail.BackgroundImage = this._thumbnail;
        } else {
          this._thumbnailImage = null;
        }
      }
    }
    Cursor.Current = Cursors.Default;
  }

  // 変化値の取得
  private void GetHeadValue() {
    // Applies the same tenths formatting and checkbox rules as the three checkbox handlers, all at
    // once.
    if (this._thumbnailImage != null) {
      int? maxValue = this._thumbnailImage.MaxValue;
      if (this.ctlMaxCB.Checked && maxValue != null) {
        this.ctlMaxValue.Text = (maxValue.Value / 10.0).ToString();
      } else {
        this.ctlMaxValue.Text = string.Empty;
      }
      int? minValue = this._thumbnailImage.MinValue;
      if (this.ctlMinCB.Checked && minValue != null) {
        this.ctlMinValue.Text = (minValue.Value / 10.0).ToString();
      } else {
        this.ctlMinValue.Text = string.Empty;
      }
      int? aveValue = this._thumbnailImage.AveValue;
      if (this.ctlAveCB.Checked && aveValue != null) {
        this.ctlAveValue.Text = (aveValue.Value / 10.0).ToString();
      } else {
        this.ctlAveValue.Text = string.Empty;
      }
    }
  }

  /// <summary>
  /// Maps a mouse position in thumbnail pixels to a cell rectangle relative to _startPos. Pixels
  /// turn into cells by the client size, 3 pixels a cell at the designed 144x141, e.g. x=100 gives
  /// cell 33; cells are clamped to 0..47 and 0..46.
  /// </summary>
  private void GetAreaRect(int x, int y) {
    // Integer division truncates, so each cell spans several pixels.
    Point upPos = new Point(x * Define.THERMOIMAGE_WIDTH / this.ctlThumbnail.ClientSize.Width, y * Define.THERMOIMAGE_HEIGHT / this.ctlThumbnail.ClientSize.Height);

    if (upPos.X < 0) {
      upPos.X = 0;
    } else if (Define.THERMOIMAGE_WIDTH - 1 < upPos.X) {
      upPos.X = Define.THERMOIMAGE_WIDTH - 1;
    }
    if (upPos.Y < 0) {
      upPos.Y = 0;
    } else if (Define.THERMOIMAGE_HEIGHT - 1 < upPos.Y) {
      upPos.Y = Define.THERMOIMAGE_HEIGHT - 1;
    }
    // Width and Height are cell spans between the two corners, not counts; a single-cell drag
    // yields a size of 0, which MouseUp treats as no area.
    if (upPos.X < this._startPos.X) {
      this._areaRect.X = upPos.X;
      this._areaRect.Width = this._startPos.X - upPos.X;
    } else if (this._startPos.X <= upPos.X) {
      this._areaRect.X = this._startPos.X;
      this._areaRect.Width = upPos.X - this._startPos.X;
    }
    if (upPos.Y < this._startPos.Y) {
      this._areaRect.Y = upPos.Y;
      this._areaRect.Height = this._startPos.Y - upPos.Y;
    } else if (this._startPos.Y <= upPos.Y) {
      this._areaRect.Y = this._startPos.Y;
      this._areaRect.Height = upPos.Y - this._startPos.Y;
    }
  }

  /// Initialize
  public void Initialize() {
    // Max, Ave, Minのチェックを保存しておく
    if (this.HasMaxValue) {
      // Flags only ever switch boxes on here. The CheckedChanged handlers run before any image is
      // loaded, so the labels are filled by the GetHeadValue call at the end.
      this.ctlMaxCB.Checked = true;
    }
    if (this.HasAveValue) {
      this.ctlAveCB.Checked = true;
    }
    if (this.HasMinValue) {
      this.ctlMinCB.Checked = true;
    }
    if (this.HasAutoScale) {
      this.ctlAutoScaleCB.Checked = true;
    }
    if (this.HasSynchro) {
      this.ctlSynchroCB.Checked = true;
    }
    // The area is restored before getThumbnail so it is applied to the newly loaded image.
    if (!this.AreaRectangle.IsEmpty) {
      this._areaRect = this.AreaRectangle;
    }
    // SensorNo must lie within the spinner's 1..32 range or the assignment throws. A change fires
    // ValueChanged, which loads using the folder text as it stands before the next line.
    this.ctlSpinNo.Value = this.SensorNo;
    this.ctlMovieDir.Text = this.DirPath;
    this.ctlMovieDir.SelectionStart = this.ctlMovieDir.Text.Length;
    this.getThumbnail(this.ctlMovieDir.Text);
    this.GetHeadValue();
  }

  /// カラーテーブル設定
  public void SetColorTable(ref ExColorTable colorTbl) {
    // A null table is ignored and the previous one is kept.
    if (colorTbl != null) {
      this._colorTable = colorTbl;
    }
  }
}
}
