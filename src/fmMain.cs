/*
 * Runs the main form's startup. The constructor builds the designer controls, reads "Key=value"
 * launch arguments into fields, starts the remote trace server and places the window only in
 * external mode, and then calls Init. Init builds the color table, sets up the controls, tab order
 * and z-order, wires events and charts, writes the start settings to the log and shows the form.
 * The fields filled from the arguments (debug flag, process names, monitor, location, interval)
 * are read later by SetControl and SetLogStartMode, so the arguments must be parsed before Init
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Diagnostics;
using System.Text.RegularExpressions;

using System.IO;
using System.Windows.Forms;

using clsImgAggrPrj;
using RemoteTrace;

namespace PointPickViewer
{
  public partial class fmMain : Form
  {

    #region -- 引数定義　---
    /// <summary>
    /// Placeholder text shown where no value exists yet, such as the debug command box, the process
    /// URI label and the total memory field.
    /// </summary>
    private const string DEF_STR = "---";
    private const int FORM_WIDTH = 820;
    private const int FORM_HEIGHT = 720;
    /// <summary>
    /// Timer.Interval is in milliseconds, so tmDraw and tmMonitor both tick once a second when
    /// enabled.
    /// </summary>
    private const int TIME_DRAW_INTERVAL = 1000;
    /// <summary>
    /// Interval in milliseconds for tmMemory, which SetControl enables at startup.
    /// </summary>
    private const int TIM_TOTALMEMORY_UPDATE = 3000;
    /// <summary>
    /// Starting value of ntbPlotMax; SetControl copies it from there into m_iMainPlotMax.
    /// </summary>
    private const int NUM_CHT_MAIN_MAX = 300;
    private const int NUM_CHT_MAIN_STEP = 10;
    /// <summary>
    /// Interval in milliseconds for tmBtnClick, which starts disabled.
    /// </summary>
    private const int TIM_BTNCLICK_INTERVAL = 300;
    private const int CHART_MAIN_GAPDEPTH = 700;
    private const int CHART_MAIN_DEPTH = 300;
    private const int CHAR_DEF_INCLINATION = 8;
    private const int CHAR_DEF_ROTATION = 9;
    /// <summary>
    /// APPLICATION and VERSION are joined with a space to form the base window title in SetControl.
    /// </summary>
    private const string APPLICATION = "PointPickViewer";
    private const string VERSION = "1.0.8";

    /// <summary>
    /// Stays null unless a MonitorPath=, Extension= or Prefix= argument is given; whichever arrives
    /// first creates it and the others reuse it. SetLogStartMode checks it for null.
    /// </summary>
    private clsMonitorDirectryFunc CLS_MONITOR;                           //モニター（ファイル共有）
    private bool m_bDebug = false;                                        //debugモード
    private bool m_bExternal = false;                                     //外部起動
    private bool m_bLogShow = false;                                      //ログ表示モード
    /// <summary>
    /// Set to true only by a MonitorPath= argument.
    /// </summary>
    private bool m_bOnMonitor = false;                                     //モニター開始

    //--- 表示定義 ---
    private clsColorFunc CLS_COLORTABLE = new clsColorFunc();         //カラーテーブル作成クラス
    private readonly System.Drawing.Color COLOR_SETTING_STRING = Color.MediumBlue;     //表示設定項目文字色
    private readonly System.Drawing.Color COLOR_HOVER_STRING = Color.Tomato;           //表示設定表示中文字色
    private readonly System.Drawing.Color COLOR_DEF_STRING = SystemColors.WindowText;  //表示設定標準文字色
    /// <summary>
    /// -1 means no channel is shown; SetControl resets it to -1 before calling SetMainInfo.
    /// </summary>
    private int m_iShowMainChIndex = -1;                                  //Matrix表示中Index（-1：表示なし）
    /// <summary>
    /// Filled in SetControl from ntbPlotMax after that box is set to NUM_CHT_MAIN_MAX, so it is 300
    /// at startup.
    /// </summary>
    private int m_iMainPlotMax = 0;                                       //Main表示点数（--- 表示設定 ---）
    /// <summary>
    /// Both bounds start as NaN, and lblRangeX_SetText receives the range in this state during
    /// SetControl.
    /// </summary>
    private clsDblRange m_cMainXRange = new clsDblRange(double.NaN, double.NaN); //Main表示範囲（--- 表示設定 ---）
    private clsDblRange m_cMainYRange = new clsDblRange(double.NaN, double.NaN); //Main表示範囲（--- 表示設定 ---）
    private clsDblRange m_cMainColorRange = new clsDblRange(double.NaN, double.NaN); //Mainカラーテーブル表示範囲（--- 表示設定 ---）
    private bool m_bLogX = false;                                         //対数化Ｘ--- 表示設定 ---）
    private bool m_bLogY = false;                                         //対数化Ｙ（--- 表示設定 ---）
    private Point m_posMouseCapture = new Point();                    //mouse left down位置
    private bool m_bMouseOn = false;                                      //mouse left downフラグ
    //+++ 表示定義 -----

    private int m_iOnInclination = 0;                                     //カラー最大最小の開く方向（＋値＝偏位中心増、－値＝偏位中心減）
    private int m_iOnRotation = 0;                                        //カラー最大最小の回転方向（＋値＝シフト増、－値＝シフト減）
    private double m_dPoint = 0.0;                                        //debug点(-1で中央点)
    private double m_dEntryPoint = 0.0;                                   //debug点(-1で中央点)
    /// <summary>
    /// Filled only from a Location= argument and applied to the form only in external mode.
    /// </summary>
    private Point m_pLocation = new Point();                              //form位置設定
    private bool m_bMonitorStop = false;                                  //monitor停止フラグ

    /// <summary>
    /// Built in SetControl as application name plus version; SetTitleStatus appends status and the
    /// debug marker to it.
    /// </summary>
    private string m_sAppTitle = "";                                      //type title

    /// <summary>
    /// Starts as NOTHING and is passed in this state to SetPickInfo and lblH_Q_SetText during
    /// SetControl.
    /// </summary>
    private clsImgAggrPrj.emOutputType m_emOutputType = emOutputType.NOTHING; //レシピ
    private string[] m_arrDoneFile;                                       //確認済みファイル
    private List<string> m_arrOnTraceFile = new List<string>();           //debug transファイル調整用
    private stFileInfo m_stLastOutput = new stFileInfo("", "");           //最終出力ファイル情報
    private double m_dMainPlotColorStdDiv;                                //偏差の表示倍率（colorTable用）
    private string m_sStatusMsg = "";                                     //最後確認メッセージ
    /// <summary>
    /// Filled from Process=; the server starts only when this and m_sProcessMarshal are both
    /// non-empty.
    /// </summary>
    private string m_sProcessName = "";                                   //Process番地(Process)
    /// <summary>
    /// Filled from Marshal=; SetControl also appends it to the process URI label whenever a process
    /// name is present.
    /// </summary>
    private string m_sProcessMarshal = "";                                //Process番地(Marshal)

    //--- 色相指定 ---
    private emGraphSwitch m_emGraphSwitch;                                //表示Graph設定
    private bool m_bTransmittanceEnable = false;                          //透過率表示データ有無
    //+++ 色相指定 -----

    private clsRemoteTraceServer CLS_SERVER;                              //非同期情報受信

    /// <summary>
    /// Defaults to 10 and is overridden by Interval=; a value that does not parse as an integer
    /// leaves -1 here.
    /// </summary>
    private int m_iDrawInterval = 10;    // Plot 間収集回数
    private int m_iDrawCount = 0;         // Plot 間収集回数

    private int m_iSelectIndex = -1;   // 選択中col or raw
    private int m_iSelectBefIndex = -1;   // 選択中col or raw
    private bool m_bSelectPlotOn = false;          // plot mouse hover 中
    private bool m_bRowEnter = false;               // col or raw 判断
    private int m_iStepInclination = 0;      // カラー最大最小の開く方向 ( '+' 増加辺 or '-' 減少辺）
    private int m_iStepRotation = 0;      // カラー最大最小の回転方向 ( 角度増減）
    private int m_iSlopeOnCount = 0;      // チャート傾斜中
    private bool m_bSlopeOn = false;      // チャート傾斜中

    private clsPlotPointData m_cPointData = new clsPlotPointData();    //ﾎﾟｲﾝﾄﾊﾟｯﾄﾃﾞｰﾀ
    private PointF POINTPICK_PLT_AREA_PX_ST = new PointF();               //保存用STﾎﾟｲﾝﾄ
    private PointF POINTPICK_PLT_AREA_PX_LT = new PointF();               //保存用LTﾎﾟｲﾝﾄ

    private List<clsPlotData> m_arrPlotData = new List<clsPlotData>() { }; //表示するﾃﾞｰﾀ

    private bool m_bPrcAction = false;                                 //処理中フラグ
    private bool m_bAction = false;                                    //please wait
    private bool m_bTrace = false;                                     //非同期情報
    private bool m_bMonitor = false;                                   //監視ﾓｰﾄﾞ

    //--- コントロール ---
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Runs at TIME_DRAW_INTERVAL but is left disabled by SetControl.
    /// </summary>
    private System.Windows.Forms.Timer tmDraw;
    private System.Windows.Forms.StatusStrip sttStatus;
    private System.Windows.Forms.ToolStripStatusLabel tsStatus;
    private System.Windows.Forms.ToolStripProgressBar tsProgress;
    private System.Windows.Forms.ToolStripStatusLabel tsMem;
    private System.Windows.Forms.Timer tmMemory;
    /// <summary>
    /// Enabled by SetControl only in debug mode, and again by SetControlDebug.
    /// </summary>
    private System.Windows.Forms.Timer tmMonitor;
    private System.Windows.Forms.Timer tmBtnClick;
    private System.Windows.Forms.MenuStrip menuSt;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem outputToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem outputPointPickDataToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
    private System.Windows.Forms.Panel pnlBack;
    private System.Windows.Forms.Panel pnlMainSetting;
    private System.Windows.Forms.Button btnCloseSetting;
    private System.Windows.Forms.NumericUpDown ntbRangeLast;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.NumericUpDown ntbRangeStart;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Button btnSetSetting;
    private System.Windows.Forms.NumericUpDown ntbPlotMax;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.GroupBox grpDebug;
    private System.Windows.Forms.DataGridView dgvColorTable;
    private System.Windows.Forms.DataGridViewImageColumn clClr;
    private System.Windows.Forms.DataGridViewTextBoxColumn clR;
    private System.Windows.Forms.DataGridViewTextBoxColumn clG;
    private System.Windows.Forms.DataGridViewTextBoxColumn clB;
    private System.Windows.Forms.TextBox txtDebug;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.NumericUpDown ntbDebugPoint;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label lblDebugFileNum;
    private System.Windows.Forms.DataGridView dgvDebugSendData;
    private System.Windows.Forms.DataGridViewTextBoxColumn clDbNo;
    private System.Windows.Forms.DataGridViewTextBoxColumn clDbFile;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button btnDebugSend;
    private System.Windows.Forms.ComboBox cmbDebugCommand;
    private System.Windows.Forms.Panel pnlChart;
    private System.Windows.Forms.SplitContainer splitChart;
    private System.Windows.Forms.CheckBox ckbLogX;
    private System.Windows.Forms.Label lblRangeX;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Button btnOpenSetting;
    private System.Windows.Forms.Label lblPlotMax;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Panel pnlSlope;
    private System.Windows.Forms.Label lblTotalPoint;
    private System.Windows.Forms.Button btnRight;
    private System.Windows.Forms.Button btnLeft;
    private System.Windows.Forms.Button btnDown;
    private System.Windows.Forms.Button btnUp;
    private System.Windows.Forms.Label lblInclination;
    private System.Windows.Forms.Label lblRotation;
    private System.Windows.Forms.Label lblMainNext;
    private System.Windows.Forms.Label lblMainPrev;
    private System.Windows.Forms.Label lblMainTitle;
    private Chart chtMain;
    private System.Windows.Forms.Panel pnlPointSet;
    private System.Windows.Forms.Button btnOutput;
    private System.Windows.Forms.NumericUpDown ntbPoint;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Button btnSetPoint;
    private Chart chtPointPick;
    private System.Windows.Forms.Label lblPoint;
    private System.Windows.Forms.Label lblH_Point;
    private System.Windows.Forms.Button btnLog;
    private System.Windows.Forms.Panel pnlInfo;
    private System.Windows.Forms.Label lblH_Pid;
    private System.Windows.Forms.Label lblPid;
    private System.Windows.Forms.Label lblH_DrawCount;
    private System.Windows.Forms.Label lblDrawCount;
    private System.Windows.Forms.Label lblH_ProcessUri;
    private System.Windows.Forms.Label lblProcessUri;
    private System.Windows.Forms.Label lblOutputType;
    private System.Windows.Forms.Label lblH_OutputType;
    private System.Windows.Forms.Label lblFileNum;
    private System.Windows.Forms.Button btnLogClear;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txtLog;
    private System.Windows.Forms.GroupBox grpDetail;
    private System.Windows.Forms.Label lblFileId;
    private System.Windows.Forms.Label lblFile;
    private System.Windows.Forms.Label lblH_I;
    private System.Windows.Forms.Label lblI;
    private System.Windows.Forms.Label lblH_Q;
    private System.Windows.Forms.Label lblQ;
    private System.Windows.Forms.Panel pnlAction;
    private System.Windows.Forms.Label lblActionMessage;
    private System.Windows.Forms.DataGridView dgvFileList;
    private System.Windows.Forms.DataGridViewTextBoxColumn clNo;
    private System.Windows.Forms.DataGridViewTextBoxColumn clFile;
    private System.Windows.Forms.Button btnResetRange;
    private System.Windows.Forms.Panel pnlAtention;
    private System.Windows.Forms.Button btnAtentionClose;
    private System.Windows.Forms.Label lblAtention;
    private System.Windows.Forms.DataGridView dgvAtentionItem;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgInfoFile;
    private System.Windows.Forms.CheckBox ckbLogY;
    private System.Windows.Forms.Panel pnlGraphSwitch;
    private System.Windows.Forms.CheckBox ckbSwitchTransmittance;
    private System.Windows.Forms.CheckBox ckbSwitchPointPick;
    private System.Windows.Forms.Label lblH_Transmittance;
    private System.Windows.Forms.Label lblTransmittance;
    private System.Windows.Forms.Button btnReset;
    private System.Windows.Forms.ToolStripMenuItem output3dPlotDataToolStripMenuItem;
    private System.Windows.Forms.Button btn3dOutput;
    //+++ コントロール -----
    #endregion

    #region -- 初期化　---

    /// <summary>
    /// このプロセスのウィンドウ構築開始時
    /// </summary>
    /// <param name="args">このプロセスの起動引数</param>
    public fmMain(string[] args)
    {
      // Must run first, since everything after it, and Init in particular, works on the controls
      // it creates.
      InitializeComponent();    //フォームの初期化

      // With no arguments the parse is skipped and the defaults stand: not external, not debug, no
      // monitor, interval 10.
      if (args.Length != 0) { SetStartingMode(args); }    //外部起動処理

      // Only external mode starts the server and uses the given location; otherwise the window is
      // centered.
      if (m_bExternal)
      {
        // Both names are required; for example Process=abc without Marshal= leaves CLS_SERVER null
        // and the process label shows the placeholder.
        if (m_sProcessName.Length > 0 && m_sProcessMarshal.Length > 0)
        {
          // Starting the server before Init lets SetControl read CLS_SERVER.ProcessUri for the
          // process label.
          StartServer(m_sProcessName, m_sProcessMarshal);
        }
        // The Location= value is a screen position and is assigned as it is. Without a
        // Location= argument the point is (0,0).
        this.Location = m_pLocation;
      }
      else
      {
        // A launch without External=true ignores any Location= value.
        this.StartPosition = FormStartPosition.CenterScreen;
      }

      // Runs after parsing because SetControl reads m_bDebug, CLS_SERVER and the process names to
      // decide borders, visibility and labels.
      Init();  //起動時の一般的な初期化
    }

    /// <summary>
    /// Creates the trace server and subscribes clsFileInfo_OnTrance to its FileInfo.OnTrance event.
    /// </summary>
    private void StartServer(string sProcess, string sMarshal)
    {
      // A second call keeps the existing server and ignores the new names.
      if (this.CLS_SERVER != null) 
      {
        return;
      }
      this.CLS_SERVER = new clsRemoteTraceServer(sProcess, sMarshal);
      // Removing the handler before adding it keeps clsFileInfo_OnTrance attached to this event at
      // most once.
      CLS_SERVER.FileInfo.OnTrance -= clsFileInfo_OnTrance;
      CLS_SERVER.FileInfo.OnTrance += clsFileInfo_OnTrance;
    }


    /// <summary>
    /// 起動時の一般的な初期化
    /// </summary>
    private void Init()
    {
      // The three colors and the table are built before SetControl, which calls
      // dgvColorTable_SetAll.
      clsColorInfo cMinColor = new clsColorInfo(255, 255, 255, 0);
      clsColorInfo cMidColor = new clsColorInfo(255, 255, 0, 25);
      clsColorInfo cMaxColor = new clsColorInfo(255, 100, 100, 100);
      CLS_COLORTABLE.createColorTable(20, 15, cMinColor, cMidColor, cMaxColor, null, emColorTableMode.Normal2, false, false);

      // SetControl must follow the argument parse and precede the log and panel calls below, which
      // depend on the state it sets.
      SetControl();         // GUI制御情報初期化
      SetTabIndex();        //ﾀﾌﾞｲﾝﾃﾞｯｸｽ設定
      SetCtrlZOrder();      // コントロールのZオーダー設定

      InitEvent();          // イベントの初期化
      InitChartMain();      // チャート初期化（見出し・マウスイベントほか）
      InitChartPointPick();

      // SetControl empties txtLog, so the start settings are written only after it has run.
      SetLogStartMode();
      lblSlope_SetText();
      // SetControl shows the action panel during setup; it is hidden again here once setup is
      // done.
      pnlAction_SetVisible(false);
      pnlAtention_SetVisible(false);

      // The form is shown in the taskbar and made visible only after all setup is done.
      this.ShowInTaskbar = true;
      Show();       // 実際に表示
      // Activation after Show brings the window forward when a parent process launches it.
      Activate();    // 親ウィンドウから起動時対策(初めてデバッグモード時は表示されない)
    }


    #region -- 起動時准備　---

    /// <summary>
    /// 起動時情報取得
    /// </summary>
    /// <param name="args">起動時引数情報</param>
    private void SetStartingMode(string[] args)
    {
      // Both flags are reset first, so only an explicit "true" value in this call turns either
      // mode on.
      string sParam = "";
      this.m_bDebug = false;     //個別設定なしの場合は原則としてRelease
      this.m_bExternal = false;  //個別設定なしの場合は起動モードではない

      // Each argument is matched by its key at the start of the string, and arguments with no
      // known key are ignored. A repeated key overwrites the earlier value, except that External
      // and Debug stay true once a "true" value has been seen.
      foreach (string temp in args)
      {
        if (Regex.IsMatch(@temp, @"^External="))
        {
          sParam = temp.Replace("External=", "").Trim(); //パラメータ取得
          // The lowercase conversion makes "TRUE" or "True" count, and any other value leaves the
          // flag false.
          sParam = sParam.ToLower();                     //小文字出ない場合強制変換
          if (sParam.Equals("true"))
          {
            this.m_bExternal = true;   //起動モード:外部起動
          }
        }
        else if (Regex.IsMatch(@temp, @"^Process="))
        {
          sParam = temp.Replace("Process=", "").Trim(); //パラメータ取得
          this.m_sProcessName = sParam;
        }
        else if (Regex.IsMatch(@temp, @"^Marshal="))
        {
          sParam = temp.Replace("Marshal=", "").Trim(); //パラメータ取得
          this.m_sProcessMarshal = sParam;
        }
        else if (Regex.IsMatch(@temp, @"^Location="))
        {
          sParam = temp.Replace("Location=", "").Trim(); //パラメータ取得
          // The text after the key is split into "x,y" by GetLocation.
          this.m_pLocation = GetLocation(sParam);
        }
        else if (Regex.IsMatch(@temp, @"^Interval="))
        {
          sParam = temp.Replace("Interval=", "").Trim(); //パラメータ取得
          // TryParse writes 0 when it fails, so the else branch must replace it; for example
          // "Interval=abc" and "Interval=" both end as -1.
          if (Int32.TryParse(sParam, out this.m_iDrawInterval))
          {
          }
          else
          {
            this.m_iDrawInterval = -1;
          }
        }
        else if (Regex.IsMatch(@temp, @"^MonitorPath="))
        {
          // Besides setting the path, this argument alone switches m_bOnMonitor on.
          sParam = temp.Replace("MonitorPath=", "").Trim();  //パラメータ取得
          if (this.CLS_MONITOR == null)
          {
            this.CLS_MONITOR = new clsMonitorDirectryFunc();
          }
          this.CLS_MONITOR.MonitorPath = sParam;
          this.m_bOnMonitor = true;
        }
        else if (Regex.IsMatch(@temp, @"^Extension="))
        {
          sParam = temp.Replace("Extension=", "").Trim();  //パラメータ取得
          // A comma-separated list becomes an array; for example "Extension=csv,txt" gives
          // {"csv","txt"}. The items are not trimmed one by one.
          string[] arrVal = sParam.Split(',');
          if (this.CLS_MONITOR == null)
          {
            this.CLS_MONITOR = new clsMonitorDirectryFunc();
          }
          this.CLS_MONITOR.SetFileExtension(arrVal);
        }
        else if (Regex.IsMatch(@temp, @"^Prefix="))
        {
          sParam = temp.Replace("Prefix=", "").Trim();  //パラメータ取得
          // Prefixes are split on commas in the same way as extensions.
          string[] arrVal = sParam.Split(',');
          if (this.CLS_MONITOR == null)
          {
            this.CLS_MONITOR = new clsMonitorDirectryFunc();
          }
          this.CLS_MONITOR.SetFilePrefix(arrVal);
        }
        else if (Regex.IsMatch(@temp, @"^Debug="))
        {
          sParam = temp.Replace("Debug=", "").Trim();  //パラメータ取得
          sParam = sParam.ToLower();                   //小文字出ない場合強制変換
          if (sParam.Equals("true"))
          {
            this.m_bDebug = true;   //debugモード
          }
        }
      }
    }


    /// <summary>
    /// ログに起動時情報を表示
    /// </summary>
    private void SetLogStartMode()
    {
      // Without a monitor the path, extension and prefix fields all stay empty in the log.
      string sMonitor = "";
      string sPrefix = "";
      string sExtension = "";
      if (this.CLS_MONITOR != null)
      {
        sMonitor = this.CLS_MONITOR.MonitorPath;
        if (this.CLS_MONITOR.Extension.Length != 0)
        {
          // Joins the entries with commas, adding a comma only before the second and later
          // entries; {"csv","txt"} becomes "csv,txt".
          foreach (string temp in this.CLS_MONITOR.Extension)
          {
            if (sExtension.Length > 0)
            {
              sExtension += ",";
            }
            sExtension += temp;
          }
        }
        if (this.CLS_MONITOR.Prefix.Length != 0)
        {
          foreach (string temp in this.CLS_MONITOR.Prefix)
          {
            if (sPrefix.Length > 0)
            {
              sPrefix += ",";
            }
            sPrefix += temp;
          }
        }
      }
      // The lines are joined with CRLF so that each setting group shows on its own line in the log
      // text box.
      string sLog = "Start --> \r\n";
      sLog += " -External=" + this.m_bExternal.ToString() + ", ";
      sLog += "Location=" + this.m_pLocation.ToString() + "\r\n";
      sLog += " -Process=" + this.m_sProcessName + ", ";
      sLog += "Marshal=" + this.m_sProcessMarshal + "\r\n";
      sLog += " -MonitorPath=" + sMonitor + "\r\n";
      sLog += " -Extension=" + sExtension + ", ";
      sLog += "Prefix=" + sPrefix + "\r\n";
      sLog += " -Intarval=" + this.m_iDrawInterval.ToString() + ", ";
      sLog += "Debug=" + this.m_bDebug.ToString() + "\r\n";

      txtLog_SetLog(sLog);
    }
    #endregion

    /// <summary>
    /// ﾃﾞﾊﾞｯｸﾞ時ｺﾝﾄﾛｰﾙの外観変更
    /// </summary>
    private void SetControlDebug()
    {
      // BeginUpdate and EndUpdate bracket the changes so the form is redrawn once at the end.
      clsGuiUtil.BeginUpdate(this);

      // Adds " - DEBUG" to the title only if m_bDebug is already true.
      SetTitleStatus();

      // Turns on the debug controls that SetControl hides or disables when debug is off.
      FormBorderStyle = FormBorderStyle.Sizable;
      this.grpDebug.Enabled = true;
      this.dgvDebugSendData.AllowDrop = true;
      this.dgvDebugSendData.Enabled = true;
      this.lblH_ProcessUri.Visible = true;
      this.lblProcessUri.Visible = true;
      this.tsMem.Visible = true;
      this.tmMonitor.Enabled = true;
      clsGuiUtil.EndUpdate(this);
    }

    /// <summary>
    /// タイトル表示設定
    /// </summary>
    /// <param name="sStatus">状態表示文字列</param>
    private void SetTitleStatus(string sStatus = "")
    {
      // For example, a base title of "PointPickViewer 1.0.8", status "Busy" and debug on gives
      // "PointPickViewer 1.0.8 [Busy] - DEBUG".
      string sTitle = this.m_sAppTitle;
      if (sStatus.Length > 0)
      {
        sTitle += " [" + sStatus + "]";
      }
      if (this.m_bDebug)
      {
        sTitle += " - DEBUG";
      }
      this.Text = sTitle;
      // Refresh repaints the form right away instead of waiting for the next paint cycle.
      this.Refresh();
    }

    /// <summary>
    /// form外観制御
    /// ※デザイナ制御できない付加情報設定
    /// </summary>
    private void SetControl()
    {
      // Sets the base title before anything calls SetTitleStatus, which builds on it.
      this.m_sAppTitle = APPLICATION + " " + VERSION;
      SetTitleStatus();

      InitStringColor();
      this.m_bLogShow = true;
      form_ShowLog();

      // Normal runs get a fixed-size border and debug runs a resizable one.
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      if (this.m_bDebug)
      {
        this.FormBorderStyle = FormBorderStyle.Sizable;
      }
      // Centers the action panel across the form and vertically over the chart split area; for a
      // form width of 820 and a panel width of 300, Left is 260.
      this.pnlAction.Left = (this.Width - this.pnlAction.Width) / 2;
      this.pnlAction.Top = this.splitChart.Top + (this.splitChart.Height - this.pnlAction.Height) / 2;
      this.lblActionMessage.Top = (this.pnlAction.Height - this.lblActionMessage.Height) / 2;

      // 情報圧縮欄
      this.pnlAtention.Left = this.Width - 30 - this.pnlAtention.Width;
      this.pnlAtention.Top = this.Height - 150 - this.pnlAtention.Height;
      this.btnAtentionClose.Left = (this.pnlAtention.Width - this.btnAtentionClose.Width) / 2;
      // Centers the close button in the notice panel, 5 px above its bottom edge.
      this.btnAtentionClose.Top = this.pnlAtention.Height - 5 - this.btnAtentionClose.Height;

      //--- point pick情報 ---
      lblTotalPoint.Text = "";
      lblTotalPoint.Visible = true;
      // Places each value label 2 px to the right of its header label, so the header's width sets
      // the position.
      this.lblOutputType.Left = this.lblH_OutputType.Left + this.lblH_OutputType.Width + 2;
      this.lblPoint.Left = this.lblH_Point.Left + this.lblH_Point.Width + 2;
      SetPickInfo(m_emOutputType, m_dPoint, true);
      this.dgvFileList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      //+++ point pick情報 -----

      //--- chart Main情報 ---
      // pickpoint preview
      // set point 
      this.ntbPoint.DecimalPlaces = 7;
      this.ntbPoint.Maximum = Decimal.MaxValue;
      this.ntbPoint.Minimum = 0;
      this.ntbPoint.Increment = (decimal)0.01;
      this.ntbPoint.Value = (decimal)0;
      this.ntbDebugPoint.DecimalPlaces = 7;
      this.ntbDebugPoint.Maximum = Decimal.MaxValue;
      this.ntbDebugPoint.Minimum = 0;
      this.ntbDebugPoint.Value = (decimal)0;

      // plot setting
      this.ntbPlotMax.DecimalPlaces = 0;
      this.ntbPlotMax.Maximum = Decimal.MaxValue;
      this.ntbPlotMax.Minimum = 0;
      this.ntbPlotMax.Increment = 1;
      this.ntbPlotMax.Value = NUM_CHT_MAIN_MAX;
      // The range start and end boxes both begin at 0 with five decimals and a step of 0.01.
      this.ntbRangeStart.DecimalPlaces = 5;
      this.ntbRangeStart.Maximum = Decimal.MaxValue;
      this.ntbRangeStart.Minimum = 0;
      this.ntbRangeStart.Increment = (decimal)0.01;
      this.ntbRangeStart.Value = (decimal)(0.0);
      this.ntbRangeLast.DecimalPlaces = 5;
      this.ntbRangeLast.Maximum = Decimal.MaxValue;
      this.ntbRangeLast.Minimum = 0;
      this.ntbRangeLast.Increment = (decimal)0.01;
      this.ntbRangeLast.Value = (decimal)(0.0);
      pnlAction_SetVisible(true);
      //+++ chart Main情報 -----

      this.dgvFileList.AllowDrop = true;
      this.dgvFileList.Enabled = true;
      // For example, with no server but Process=abc and Marshal=xyz, the label reads "---/xyz"; a
      // running server with a URI replaces the placeholder part.
      string sProcess = DEF_STR;
      if (this.CLS_SERVER != null && this.CLS_SERVER.ProcessUri.Length > 0)
      {
        sProcess = this.CLS_SERVER.ProcessUri;
      }
      if (this.m_sProcessName.Length > 0)
      {
        sProcess += "/" + this.m_sProcessMarshal;
      }
      this.lblProcessUri.Text = sProcess;
      // The process URI is shown only in debug mode.
      this.lblH_ProcessUri.Visible = this.m_bDebug;
      this.lblProcessUri.Visible = this.m_bDebug;

      this.m_iMainPlotMax = (int)ntbPlotMax.Value;
      lblPlotMax_SetText(this.m_iMainPlotMax);
      lblRangeX_SetText(this.m_cMainXRange, true);
      this.tsMem.Visible = this.m_bDebug;
      this.grpDebug.Enabled = this.m_bDebug;
      clsGuiUtil.dgv_Clear(this.dgvDebugSendData);

      clsGuiUtil.lblFileNum_SetText(this.lblDebugFileNum, 0);

      // The PID is read once for display, and the Process object is then closed and disposed to
      // release its handle.
      Process objProcess = Process.GetCurrentProcess();
      string sPid = objProcess.Id.ToString();
      objProcess.Close();
      objProcess.Dispose();

      lblPid.Text = sPid;
      cmbDebugCommand_SetItem();
      // Clearing the selection first lets the placeholder text show in the combo box.
      cmbDebugCommand.SelectedIndex = -1;
      cmbDebugCommand.Text = DEF_STR;

      lblDrawCount_Set(0);

      SetStatuslbl("");
      SetTotalMem(DEF_STR);
      tsProgress_Visible(false);
      clsGuiUtil.dgv_Clear(this.dgvDebugSendData);

      // Timer state at startup: drawing off, memory polling on, monitoring only in debug mode, and
      // button repeat off.
      this.tmDraw.Interval = TIME_DRAW_INTERVAL;
      this.tmDraw.Enabled = false;
      this.tmMemory.Interval = TIM_TOTALMEMORY_UPDATE;
      this.tmMemory.Enabled = true;
      this.tmMonitor.Interval = TIME_DRAW_INTERVAL;
      this.tmMonitor.Enabled = this.m_bDebug;
      this.tmBtnClick.Interval = TIM_BTNCLICK_INTERVAL;
      this.tmBtnClick.Enabled = false;

      clsGuiUtil.lblFileNum_SetText(this.lblFileNum, this.dgvFileList, 0);

      lblH_Q_SetText(m_emOutputType, true);
      SetDetailInfo(-1);

      this.lblMainPrev.Cursor = Cursors.Hand;
      this.lblMainNext.Cursor = Cursors.Hand;
      // Resetting to no channel before SetMainInfo makes the main header start empty.
      this.m_iShowMainChIndex = -1;
      SetMainInfo();
      pnlSlope_SetVisible(false);
      ckbLogX.Checked = this.m_bLogX;
      ckbLogY.Checked = this.m_bLogY;
      txtLog.Text = "";
      txtDebug.Text = "";
      dgvColorTable_SetAll();
      // Both graph switches start checked, which matches the Both value stored in m_emGraphSwitch.
      ckbSwitchPointPick.Checked = true;
      ckbSwitchTransmittance.Checked = true;
      m_emGraphSwitch = emGraphSwitch.Both;
    }

    /// <summary>
    /// ﾀﾌﾞｲﾝﾃﾞｯｸｽ設定
    /// </summary>
    private void SetTabIndex()
    {
      // TabIndex orders controls among siblings in one parent, so the counter restarts at 0 for
      // each group of controls.
      int idx = 0;
      btn3dOutput.TabIndex = idx++;
      btnLog.TabIndex = idx++;
      splitChart.TabIndex = idx++;
      ckbLogY.TabIndex = idx++;
      btnOpenSetting.TabIndex = idx++;
      pnlSlope.TabIndex = idx++;
      pnlMainSetting.TabIndex = idx++;
      ckbLogX.TabIndex = idx++;
      pnlGraphSwitch.TabIndex = idx++;
      pnlPointSet.TabIndex = idx++;
      dgvFileList.TabIndex = idx++;
      grpDebug.TabIndex = idx++;

      idx = 0;
      // Tab order for the buttons in the slope group.
      btnUp.TabIndex = idx++;
      btnLeft.TabIndex = idx++;
      btnDown.TabIndex = idx++;
      btnRight.TabIndex = idx++;
      btnReset.TabIndex = idx++;

      idx = 0;
      // Tab order for the controls in the main settings group.
      btnCloseSetting.TabIndex = idx++;
      ntbPlotMax.TabIndex = idx++;
      ntbRangeStart.TabIndex = idx++;
      ntbRangeLast.TabIndex = idx++;
      btnResetRange.TabIndex = idx++;
      btnSetSetting.TabIndex = idx++;

      idx = 0;
      ckbSwitchPointPick.TabIndex = idx++;
      ckbSwitchTransmittance.TabIndex = idx++;

      idx = 0;
      // Tab order for the point setting group: value, set, then output.
      ntbPoint.TabIndex = idx++;
      btnSetPoint.TabIndex = idx++;
      btnOutput.TabIndex = idx++;

      idx = 0;
      cmbDebugCommand.TabIndex = idx++;
      btnDebugSend.TabIndex = idx++;
      ntbDebugPoint.TabIndex = idx++;
      dgvDebugSendData.TabIndex = idx++;
    }
    #endregion

    #region -- 引数解析　---

    /// <summary>
    /// SmartDisplay用の座標算出..
    /// </summary>
    /// <param name="sLocation">SmartDisplay画面サイズ</param>
    /// <returns>実際の画面位置</returns>
    private Point GetLocation(string sLocation)
    {
      // For example, "100,200" gives (100,200), "100" gives (100,0) and "abc,5" gives (0,5). An
      // empty string splits into one empty element, which fails to parse and gives (0,0).
      string[] arrTemp = sLocation.Split(',');
      int iX = 0;
      int iY = 0;
      int iTemp = 0;
      if (Int32.TryParse(arrTemp[0], out iTemp)) { iX = iTemp; }
      if (arrTemp.Length > 1 && Int32.TryParse(arrTemp[1], out iTemp)) { iY = iTemp; }

      return new Point(iX, iY);
    }
    #endregion

    #region コントロールのZオーダーの設定

    // コントロールのZオーダーを設定
    private void SetCtrlZOrder()
    {
      // Each BringToFront puts its control on top, so the last call wins: pnlAction is above
      // pnlAtention, which is above pnlMainSetting.
      pnlMainSetting.BringToFront();
      pnlAtention.BringToFront();
      pnlAction.BringToFront();    // ヘルプ画面
    }
    #endregion
  }
}
