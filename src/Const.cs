/// <summary>
/// Gathers the program's fixed names and numbers as compile-time constants, so every caller shares
/// one spelling of each. Most are lowercase string keys, several in sets of five that differ only
/// by a board size from 3 to 7: current level, hint use, passed levels and cleared level count.
/// Four strings name events such as starting a game or finishing a board, one holds a store
/// address, and eight integers, 1 through 8, index buttons. Because C# copies const values into
/// each assembly that reads them at build time, a changed value reaches other assemblies only after
/// they are rebuilt.
/// </summary>
public class Const
{
    public const string HAVE_INIT_DATA = "have_init_data";
    public const string PLAYING_BOARD_SIZE = "playing_board_size";
    public const string MAX_UNLOCK_BOARD_SIZE = "unlock_board_size";
    public const string CURRENT_LV_SIZE_3 = "current_lv_size_3";
    public const string CURRENT_LV_SIZE_4 = "current_lv_size_4";
    public const string CURRENT_LV_SIZE_5 = "current_lv_size_5";
    public const string CURRENT_LV_SIZE_6 = "current_lv_size_6";
    public const string CURRENT_LV_SIZE_7 = "current_lv_size_7";
    public const string IS_FINISH_TUTORIAL = "is_finish_tutorial";
    public const string PLAYER_TOTAL_POINT = "player_total_point";
    public const string PLAYER_LOGIN_COUNT = "player_login_count";
    public const string USING_HINT_3 = "using_hint_3";
    public const string USING_HINT_4 = "using_hint_4";
    public const string USING_HINT_5 = "using_hint_5";
    public const string USING_HINT_6 = "using_hint_6";
    public const string USING_HINT_7 = "using_hint_7";

    public const string PASSED_LEVEL_BOARD_3_KEY = "passed_level_board_3";
    public const string PASSED_LEVEL_BOARD_4_KEY = "passed_level_board_4";
    public const string PASSED_LEVEL_BOARD_5_KEY = "passed_level_board_5";
    public const string PASSED_LEVEL_BOARD_6_KEY = "passed_level_board_6";
    public const string PASSED_LEVEL_BOARD_7_KEY = "passed_level_board_7_";

    public const string ANDROID_APP_STORE_URL = "https://play.google.com/store/apps/details?id=com.bar.code.puzzle";

    public const string BOARD_3_CLEAR_LV_NUM = "board_3_clear_lv_num";
    public const string BOARD_4_CLEAR_LV_NUM = "board_4_clear_lv_num";
    public const string BOARD_5_CLEAR_LV_NUM = "board_5_clear_lv_num";
    public const string BOARD_6_CLEAR_LV_NUM = "board_6_clear_lv_num";
    public const string BOARD_7_CLEAR_LV_NUM = "board_7_clear_lv_num";

    public const string AEVENT_START_GAME = "start_game";
    public const string AEVENT_START_BOARD = "start_board";
    public const string AEVENT_CLICK_BUTTON = "click_button";
    public const string AEVENT_FINISH_BOARD = "finish_board";

    public const int INDEX_BTN_PLAY = 1;
    public const int INDEX_BTN_HOWTOPLAY = 2;
    public const int INDEX_BTN_LEADERBOARD = 3;
    public const int INDEX_BTN_FB = 4;
    public const int INDEX_BTN_RATE = 5;
    public const int INDEX_BTN_CHANGE_BOARD = 6;
    public const int INDEX_BTN_HINT = 7;
    public const int INDEX_BTN_RELOAD = 8;

}
