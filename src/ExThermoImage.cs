/*
 * Loads one sensor frame from a CSV file into a 47 by 48 grid of temperatures stored as tenths of
 * a degree, and exposes it as area statistics, single readings and a colored bitmap. Initialize
 * reads the date line, the sensor name line and the grid rows, and sets the flag that MaxValue,
 * MinValue and AveValue check before scanning the cells inside AreaRect. Image and GetValue read
 * the array without checking that flag. The color table given to the constructor turns each stored
 * value into a pixel color.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace TP_L_Movie
{
    /// <summary>
    /// 1フレームの温度分布画像情報を含むクラス
    /// </summary>
    public class ExThermoImage
    {        
        // 温度分布画像ファイル固定パラメータ
        const char DATE_SPLIT_CHAR = '_';
        const char IMG_SPLIT_CHAR = ',';
        /// <summary>
        /// These three are 1-based line numbers in the file, while Initialize counts lines from 0,
        /// so it compares its counter against each value minus one.
        /// </summary>
        const int THERMOIMAGE_DATETIME = 2;
        const int THERMOIMAGE_SENSORNAME = 3;
        const int THERMOIMAGE_IMAGESTART = 5;
        const int THERMOIMAGE_IMAGEFINISH = THERMOIMAGE_IMAGESTART + Define.THERMOIMAGE_HEIGHT - 1;

        // メンバ変数
        int[,] _imgArray  = null; // 温度分布画像データ
        /// <summary>
        /// Set only when a load reaches the last grid row with Date and SensorName holding values;
        /// the statistic properties return null while it is false.
        /// </summary>
        bool _bInitialize = false;
        
        ExColorTable _colorTable;

        // プロパティ
        public String FilePath { get; private set; }
        public DateTime? Date { get; private set; }
        public String SensorName { get; private set; }
        public Rectangle AreaRect { get; set; }
        public int? MaxValue
        {
            get
            {
                int? max = null;

                if (_bInitialize)
                {
                    // AreaRect is not checked against the grid, so it must lie within 48 by 47 or
                    // indexing throws; an empty rectangle yields null.
                    for (int y = AreaRect.Top; y < AreaRect.Bottom; y++)
                        for (int x = AreaRect.Left; x < AreaRect.Right; x++)
                            if (max != null)
                                { if (max < _imgArray[y, x]) max = _imgArray[y, x]; }
                            else
                                { max = _imgArray[y, x]; }
                }

                return max;
            }
        }
        public int? MinValue
        {
            get
            {
                int? min = null;

                if (_bInitialize)
                {
                    for (int y = AreaRect.Top; y < AreaRect.Bottom; y++)
                        for (int x = AreaRect.Left; x < AreaRect.Right; x++)
                            if (min != null)
                                { if (min > _imgArray[y, x]) min = _imgArray[y, x]; }
                            else
                                { min = _imgArray[y, x]; }
                }

                return min;
            }
        }
        public int? AveValue
        {
            get
            {
                int? ave = null;
                // The result is the integer sum divided by the cell count, truncated toward zero
                // and still in tenths: cells 253, 254 and 256 sum to 763, and 763 / 3 gives 254,
                // meaning 25.4 degrees.
                int cnt = 0;

                if (_bInitialize)
                {
                    for (int y = AreaRect.Top; y < AreaRect.Bottom; y++)
                    {
                        for (int x = AreaRect.Left; x < AreaRect.Right; x++)
                        {
                            if (ave != null)
                                { ave += _imgArray[y, x]; }
                            else
                                { ave = _imgArray[y, x]; }
                            cnt++;
                        }
                    }
                }

                // 平均値を返す
                return (0 < cnt) ? ave / cnt : ave;
            }
        }

        /// <summary>
        /// 温度画像の取得
        /// </summary>
        public Bitmap Image
        {
            get
            {				    
                // A new bitmap is built on every read, one pixel per cell colored from its stored
                // tenths value; before any load the array is still zero-filled from the
                // constructor.
                Bitmap img = new Bitmap(Define.THERMOIMAGE_WIDTH, Define.THERMOIMAGE_HEIGHT);


                for (int x = 0; x < Define.THERMOIMAGE_WIDTH; x++)
                {
                    for (int y = 0; y < Define.THERMOIMAGE_HEIGHT; y++)
                    {
                        // 色を登録
                        int val = _imgArray[y, x];
                        img.SetPixel(x, y, _colorTable.GetColor(val));
                    }
                }

                return img;
            }
        }


        /// <summary>
        /// 初期化
        /// </summary>
        public ExThermoImage(ref ExColorTable clrTbl)
        {
            FilePath = string.Empty;
            Date = null;
            SensorName = string.Empty;
            // Rows first, matching the [y, x] indexing used throughout.
            _imgArray = new int[Define.THERMOIMAGE_HEIGHT, Define.THERMOIMAGE_WIDTH];
            // The default area covers the whole grid, so statistics span all 2256 cells until a
            // caller narrows it.
            AreaRect = new Rectangle(0, 0, Define.THERMOIMAGE_WIDTH, Define.THERMOIMAGE_HEIGHT);
            _colorTable = clrTbl;
            _bInitialize = false;

        }


        /// <summary>
        /// 温度画像データファイルを読込み、クラスを初期化
        /// </summary>
        /// <param name="path">温度画像データファイル</param>
        /// <returns>結果</returns>
        public bool Initialize(String path)
        {            
            // For a missing path nothing changes and the flag's previous value is returned.
            if (File.Exists(path))
            {
                // パス名を登録
                FilePath = path;
                // Cleared before reading so that any early break or exception leaves the frame
                // marked as not loaded.
                _bInitialize = false;

                try
                {
                    
                    // ファイルを開く
                    using (StreamReader r = File.OpenText(path))
                    {
                        // ファイルの内容を一行ずつ読みこみ
                        String line;
                        int cnt = 0;
                        while ((line = r.ReadLine()) != null)
                        {
                            
                            // The second line holds six underscore-separated integers in year,
                            // month, day, hour, minute, second order; a short line or an invalid
                            // date throws and is caught below.
                            if (cnt == THERMOIMAGE_DATETIME - 1)
                            {
                                // 日付
                                String[] s = line.Split(new char[] { DATE_SPLIT_CHAR });

                                // 型変換
                                int year = int.Parse(s[0]);
                                int month = int.Parse(s[1]);
                                int day = int.Parse(s[2]);
                                int hour = int.Parse(s[3]);
                                int minute = int.Parse(s[4]);
                                int second = int.Parse(s[5]);

                                // 日付オブジェクトを生成
                                Date = new DateTime(year, month, day, hour, minute, second);
                            }

                            else if (cnt == THERMOIMAGE_SENSORNAME - 1)
                            {
                                // センサ名
                                SensorName = line.Trim();
                            }

                            else if (THERMOIMAGE_IMAGESTART - 1 <= cnt && cnt <= THERMOIMAGE_IMAGEFINISH - 1)
                            {

                                // 温度画像の行番号を算出する
                                int y = cnt - (THERMOIMAGE_IMAGESTART - 1);

                                // ファイルから温度画像データを切り取る
                                String[] s = line.Split(new char[] { IMG_SPLIT_CHAR });

                                // 温度画像の列数をチェック
                                if (s.Length < Define.THERMOIMAGE_WIDTH + 1)
                                    break; // 処理終了

                                // 温度画像データを登録
                                int x = 0;
                                // The first field of each row is skipped, so value x comes from
                                // field x + 1 and a row needs at least 49 fields. Each value is
                                // scaled by ten and truncated toward zero by the cast: 25.37
                                // becomes 253 and -1.25 becomes -12.
                                for (; x < Define.THERMOIMAGE_WIDTH; x++)
                                {
                                    // An empty field ends the row early, and the check after the
                                    // loop then stops reading the file with the flag still false.
                                    if (s[x + 1] == String.Empty) break; // 空白列で中断

                                    // 温度x10倍を登録
                                    _imgArray[y, x] = (int)(double.Parse(s[x + 1]) * 10);
                                }
                                
                                //　温度画像データの列数をチェック
                                if (x < Define.THERMOIMAGE_WIDTH)
                                   break; // 処理終了
                            }

                            // 終了処理
                            if (cnt >= THERMOIMAGE_IMAGEFINISH - 1)
                            {
                                // 初期化終了
                                if (Date != null && SensorName != String.Empty)
                                    _bInitialize = true;
                            }

                            // The array is never cleared, so a failed reload can leave rows from an
                            // earlier file mixed in; the flag cleared above makes such a reload fail.
                            cnt++;
                        }
                    }
                }
                catch (Exception)
                {
                    // Number parse errors, invalid dates and read failures all end here and mark
                    // the frame as not loaded.
                    _bInitialize = false;
                }
            }
                        
            return _bInitialize;
        }

        /// <summary>
        /// 指定座標のデータを返す
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <returns>データ</returns>
        public double GetValue(int x,int y)
        {
            // Stored tenths are turned back into degrees, so 253 returns 25.3; arguments are
            // column then row, and no bounds or load check is made.
            return _imgArray[y, x] / 10.0;
        }
    }
}
