/*
 * Constants for the thermal movie viewer: the folder dialog prompt, the 48 by 47 temperature grid
 * size, the limit on files read, the .csv extension of frame files, the colors and pen widths for
 * the area border, cursor and graph lines, and the play and stop labels. ExThermoImage takes its
 * array and bitmap sizes from the grid constants.
 */
namespace TP_L_Movie
{
    /// <summary>
    /// 各種設定数値クラス
    /// </summary>
    public class Define
    {
        // バージョン情報
        public const string VERSION_DATE = "2011/03/24";

        // ダイアログ表示文字列
        public const string OPEN_FOLDER_DESCRIPTION = "動画解析を行うフォルダを選択してください。";


        // 温度データ
        public const int THERMOIMAGE_HEIGHT = 47;                // 温度データの高さ(pixel)
        /// <summary>
        /// ExThermoImage indexes its array as [row, column], so this width is the second dimension,
        /// and each grid row in a frame file needs this many values after its first field.
        /// </summary>
        public const int THERMOIMAGE_WIDTH = 48;                 // 温度データの幅(pixel)

        // 最大取得可能ファイル数
        public const int MAXIMUM_FILE_COUNT = 5000;

        // 温度データ取得ファイルの拡張子
        public const string THERMOIMAGE_EXTENSION = ".csv";

        // エリア表示色パラメータ
        public const string AREA_BORDER_COLOR = "Red";
        public const float AREA_BORDER_WIDTH = 2;

        // ポインタカーソル表示色パラメータ
        public const string POINT_CURSOR_COLOR = "White";
        public const float POINT_CURSOR_WIDTH = 1;

        // グラフ表示色パラメータ
        public const string MAXIMUM_GRAPH_COLOR = "Red";
        public const float MAXIMUM_GRAPH_WIDTH = 1;
        public const string AVERAGE_GRAPH_COLOR = "Green";
        public const float AVERAGE_GRAPH_WIDTH = 1;
        public const string MINIMUM_GRAPH_COLOR = "Blue";
        public const float MINIMUM_GRAPH_WIDTH = 1;
        public const string NOW_GRAPH_COLOR = "Black";
        public const float NOW_GRAPH_WIDTH = 1;
        public const string SCALE_LINE_COLOR = "Gray";
        public const float SCALE_LINE_WIDTH = 1;
        public const string BACKGROUND_GRAPH_COLOR = "White"; // グラフの背景

        // Main画面の項目 
        public const string MAIN_PLAY_TEXT = "再生";
        public const string MAIN_STOP_TEXT = "停止";

    }
}
