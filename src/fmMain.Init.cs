/*
 * Sets up the main form and holds the code that draws picked data and writes it to files. It wires
 * the form's events, colours the setting labels and builds the two charts: chtPointPick as a flat
 * chart and chtMain as a 3D chart. DrawData is the draw path. It copies the list of files waiting
 * to be drawn, collects them with EntryPlotFileList, fills the point and chart data, restores a
 * carried-over grid selection, and saves the used files in m_arrDoneFile so that DeleteOnTraceFile
 * can later remove them from m_arrOnTraceFile. m_iShowMainChIndex and m_iMainPlotMax set the
 * window of plots shown on the main chart, which SetMainTitle and SetMainPrevNext read. GetMsMove
 * turns mouse offsets into angle steps for SetChartMainSlope.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Text;
using System.IO;

using RemoteTrace.Component.Client;

using clsImgAggrPrj;

namespace PointPickViewer
{
    public partial class fmMain : Form
    {
        // ==============================
        // initial code
        // ==============================
        #region InitMain

        private void InitEvent()
        {
            // ----- Form
            this.FormClosed += new FormClosedEventHandler(fmMain_FormClosed);
            // Each += adds one more subscription, so calling InitEvent a second time would make
            // every handler here run twice per event.
            this.FormClosing += new FormClosingEventHandler(fmMain_FormClosing);
            this.Shown += new EventHandler(fmMain_Shown);

            // ----- Panel_left
            // ntb
            this.ntbPoint.Enter += new EventHandler(clsGuiUtil.control_Enter);
            // All five numeric text boxes share clsGuiUtil.control_Enter and clsGuiUtil.ntb_Leave.
            // The debug command combo box below uses control_Leave instead of ntb_Leave.
            this.ntbPoint.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            this.ntbDebugPoint.Enter += new EventHandler(clsGuiUtil.control_Enter);
            this.ntbDebugPoint.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            this.ntbPlotMax.Enter += new EventHandler(clsGuiUtil.control_Enter);
            this.ntbPlotMax.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            this.ntbRangeStart.Enter += new EventHandler(clsGuiUtil.control_Enter);
            this.ntbRangeStart.Leave += new EventHandler(clsGuiUtil.ntb_Leave);
            this.ntbRangeLast.Enter += new EventHandler(clsGuiUtil.control_Enter);
            this.ntbRangeLast.Leave += new EventHandler(clsGuiUtil.ntb_Leave);

            // 出力
            this.btnOutput.Click += new EventHandler(btnOutput_Click);
            this.btn3dOutput.Click += new EventHandler(btn3dOutput_Click);

            // 設定
            this.btnSetPoint.Click += new EventHandler(btnSetPoint_Click);

            // ログ
            this.btnLogClear.Click += new EventHandler(btnLogClear_Click);

            // DbgSnd
            this.btnDebugSend.Click += new EventHandler(btnDebugSend_Click);

            // Log/DbgSnd
            this.btnLog.Click += new EventHandler(btnLog_Click);

            // ----- Setting
            this.btnOpenSetting.Click += new EventHandler(btnOpenSetting_Click);
            this.btnCloseSetting.Click += new EventHandler(btnCloseSetting_Click);
            this.btnSetSetting.Click += new EventHandler(btnSetSetting_Click);
            this.btnResetRange.Click += new EventHandler(btnResetRange_Click);

            // ----- Panel_up
            this.btnUp.Click += new EventHandler(btnSlope_Click);
            // The four direction buttons share btnSlope_Click and the same MouseDown/MouseUp pair,
            // so those handlers must tell the buttons apart by sender.
            this.btnDown.Click += new EventHandler(btnSlope_Click);
            this.btnLeft.Click += new EventHandler(btnSlope_Click);
            this.btnRight.Click += new EventHandler(btnSlope_Click);

            this.btnReset.Click += new EventHandler(btnReset_Click);

            this.btnUp.MouseDown += new MouseEventHandler(btnSlope_MouseDown);
            this.btnUp.MouseUp += new MouseEventHandler(btnSlope_MouseUp);
            this.btnDown.MouseDown += new MouseEventHandler(btnSlope_MouseDown);
            this.btnDown.MouseUp += new MouseEventHandler(btnSlope_MouseUp);
            this.btnLeft.MouseDown += new MouseEventHandler(btnSlope_MouseDown);
            this.btnLeft.MouseUp += new MouseEventHandler(btnSlope_MouseUp);
            this.btnRight.MouseDown += new MouseEventHandler(btnSlope_MouseDown);
            this.btnRight.MouseUp += new MouseEventHandler(btnSlope_MouseUp);

            // 警告表示パネル
            this.btnAtentionClose.Click += new EventHandler(btnAtentionClose_Click);

            // ----- Panel_main
            // chart
            this.chtMain.MouseCaptureChanged += new EventHandler(chtMain_MouseCaptureChanged);
            // chtMain gets capture-changed, down, move and up events, the full set a mouse drag on
            // the chart passes through.
            this.chtMain.MouseDown += new MouseEventHandler(chtMain_MouseDown);
            this.chtMain.MouseMove += new MouseEventHandler(chtMain_MouseMove);
            this.chtMain.MouseUp += new MouseEventHandler(chtMain_MouseUp);

            // ----- Menu
            this.openToolStripMenuItem.Click += new EventHandler(mnOpenToolStripMenuItem_Click);
            this.outputPointPickDataToolStripMenuItem.Click += new EventHandler(mnOutputPointPickDataToolStripMenuItem_Click);
            this.output3dPlotDataToolStripMenuItem.Click += new EventHandler(mnOutput3dPlotDataToolStripMenuItem_Click);
            this.closeToolStripMenuItem.Click += new EventHandler(mnCloseToolStripMenuItem_Click);

            // ----- Panel_down
            // chart
            this.chtPointPick.MouseClick += new MouseEventHandler(chtPointPick_MouseClick);

            // checkbox
            this.ckbLogX.CheckedChanged += new EventHandler(ckbLogX_CheckedChanged);
            this.ckbLogY.CheckedChanged += new EventHandler(ckbLogY_CheckedChanged);
            // Both graph switch check boxes feed one handler, which has to read the sender or both
            // Checked states to know which changed.
            this.ckbSwitchPointPick.CheckedChanged += new EventHandler(this.ckbGraphSwitch_CheckedChanged);
            this.ckbSwitchTransmittance.CheckedChanged += new EventHandler(this.ckbGraphSwitch_CheckedChanged);

            // datagridview
            this.dgvFileList.DragDrop += new DragEventHandler(dgvFileList_DragDrop);
            // dgvFileList and dgvDebugSendData share dgv_DragEnter but have their own DragDrop
            // handlers.
            this.dgvFileList.DragEnter += new DragEventHandler(this.dgv_DragEnter);
            this.dgvFileList.RowEnter += new DataGridViewCellEventHandler(dgvFileList_RowEnter);
            this.dgvFileList.PreviewKeyDown += new PreviewKeyDownEventHandler(this.dgvFileList_PreviewKeyDown);
            // RowEnter is wired here, and DrawData removes it and adds it back around each draw.
            this.dgvFileList.CellContentClick += new DataGridViewCellEventHandler(this.dgvFileList_CellContentClick);

            // ----- Panel_right
            // datagridview
            this.dgvDebugSendData.DragDrop += new DragEventHandler(dgvDebugSendData_DragDrop);
            this.dgvDebugSendData.DragEnter += new DragEventHandler(this.dgv_DragEnter);

            // combobox
            this.cmbDebugCommand.Enter += new EventHandler(clsGuiUtil.control_Enter);
            this.cmbDebugCommand.Leave += new EventHandler(clsGuiUtil.control_Leave);

            // ----- etc
            // timer
            this.tmDraw.Tick += new EventHandler(tmDraw_Tick);
            this.tmMemory.Tick += new EventHandler(tmMemory_Tick);
            this.tmMonitor.Tick += new EventHandler(tmMonitor_Tick);
            this.tmBtnClick.Tick += new EventHandler(tmBtnClick_Tick);

            // panel,splitter
            this.lblMainNext.Click += new EventHandler(lblMainPrevNext_Click);
            // The next and previous labels share one Click, MouseEnter and MouseLeave handler, so
            // the handler decides the direction from the sender.
            this.lblMainNext.MouseEnter += new EventHandler(lblMainPrevNext_MouseEnter);
            this.lblMainNext.MouseLeave += new EventHandler(lblMainPrevNext_MouseLeave);
            this.lblMainPrev.Click += new EventHandler(lblMainPrevNext_Click);
            this.lblMainPrev.MouseEnter += new EventHandler(lblMainPrevNext_MouseEnter);
            this.lblMainPrev.MouseLeave += new EventHandler(lblMainPrevNext_MouseLeave);
        }

        /// <summary>
        /// Gives the eight setting labels the same COLOR_SETTING_STRING colour, so changing that
        /// constant recolours all of them together.
        /// </summary>
        private void InitStringColor()
        {
            // 帯域設定
            this.lblOutputType.ForeColor = COLOR_SETTING_STRING;
            this.lblPoint.ForeColor = COLOR_SETTING_STRING;
            this.lblProcessUri.ForeColor = COLOR_SETTING_STRING;
            this.lblPid.ForeColor = COLOR_SETTING_STRING;

            // 出力最大
            this.lblQ.ForeColor = COLOR_SETTING_STRING;
            this.lblI.ForeColor = COLOR_SETTING_STRING;
            this.lblPlotMax.ForeColor = COLOR_SETTING_STRING;
            this.lblRangeX.ForeColor = COLOR_SETTING_STRING;
        }

        /// <summary>
        /// 全チャートを初期化
        /// </summary>
        /// <param name="cht"></param>
        private void InitChartCommon(Chart cht)
        {
            // ----- setting

            // Draw style.
            ChartArea Plot = new ChartArea();

            // Remove all series
            if (cht.Series.Count > 0) cht.Series.Clear();

            // Remove all legends
            if (cht.Legends.Count > 0) cht.Legends.Clear();

            // Remove all chart areas
            if (cht.ChartAreas.Count > 0) cht.ChartAreas.Clear();

            // Init ChartArea
            cht.ChartAreas.Add(Plot);

            // Axis init.
            Action<Axis> actAxisInit = delegate (Axis axisInfo)
            {
                // 座標表示
                axisInfo.IsLabelAutoFit = true;
                // This delegate is applied to AxisY and then AxisX of the one new chart area.
                // AxisY2 is not reset here and keeps only what the chart-specific setup gives it.
                axisInfo.IsLogarithmic = false;
                axisInfo.LabelAutoFitMaxFontSize = 7;
                axisInfo.LabelAutoFitMinFontSize = 7;
                axisInfo.LabelStyle.ForeColor = this.ForeColor;
                axisInfo.TitleForeColor = this.ForeColor;

                // Gridline色
                axisInfo.MajorGrid.Enabled = true;
                axisInfo.MinorGrid.Enabled = false;

                // 罫線の間隔
                axisInfo.Interval = double.NaN;//(double.NaN)=自動  

                // Scrollbar
                axisInfo.ScrollBar.Size = 13;
                axisInfo.ScrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll;
                axisInfo.ScrollBar.IsPositionedInside = true;
                axisInfo.ScrollBar.BackColor = Color.White;
                axisInfo.ScrollBar.ButtonColor = Color.FromArgb(70, Color.Silver);
                axisInfo.ScrollBar.LineColor = Color.Black;

                // Zoom,scroll
                axisInfo.ScaleView.Zoomable = false;
                // ZoomReset clears any zoom left in the scale view before the view's position and
                // size are set back to NaN below.
                axisInfo.ScaleView.ZoomReset();

                // NaN for Maximum, Minimum, Interval and the scale view values tells the chart to
                // compute them automatically, so each axis follows its data again after a
                // reinitialisation.
                axisInfo.Maximum = double.NaN;
                axisInfo.Minimum = double.NaN;
                axisInfo.ScaleView.SmallScrollSize = double.NaN;
                axisInfo.ScaleView.Position = double.NaN;
                axisInfo.ScaleView.Size = double.NaN;
            };
            // After the clears above the chart holds exactly one area, so index 0 is always the
            // area created in this method. The later setup code depends on that.
            actAxisInit(cht.ChartAreas[0].AxisY);
            actAxisInit(cht.ChartAreas[0].AxisX);
        }

        private void InitChartPointPick()
        {
            // Must run first: it removes every series, legend and area and adds a single area,
            // which the lines below address as ChartAreas[0].
            InitChartCommon(this.chtPointPick);

            // 目盛りラベルの自動調整を設定
            chtPointPick.ChartAreas[0].AxisX.LabelAutoFitStyle = LabelAutoFitStyles.StaggeredLabels;
            // The X labels stagger when they crowd, while the Y labels shrink their font instead.
            chtPointPick.ChartAreas[0].AxisY.LabelAutoFitStyle = LabelAutoFitStyles.DecreaseFont;

            // カーソル
            chtPointPick.ChartAreas[0].CursorX.AutoScroll = true;
            chtPointPick.ChartAreas[0].CursorY.AutoScroll = true;

            chtPointPick.ChartAreas[0].CursorX.IsUserSelectionEnabled = false;
            chtPointPick.ChartAreas[0].CursorY.IsUserSelectionEnabled = false;

            // With Auto off, the plot sits at fixed percentages of the chart area: it starts 10
            // percent from the left and 3 percent from the top, and its right and bottom edges
            // fall at 93 and 86 percent.
            chtPointPick.ChartAreas[0].InnerPlotPosition.Auto = false;
            chtPointPick.ChartAreas[0].InnerPlotPosition.Width = 83f;
            chtPointPick.ChartAreas[0].InnerPlotPosition.Height = 83f;
            chtPointPick.ChartAreas[0].InnerPlotPosition.X = 10f;
            chtPointPick.ChartAreas[0].InnerPlotPosition.Y = 3f;

            // X
            chtPointPick.ChartAreas[0].AxisX.Interval = double.NaN;//(double.NaN)=自動 
            chtPointPick.ChartAreas[0].AxisX.MajorGrid.Enabled = true;
            chtPointPick.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.Gray;
            chtPointPick.ChartAreas[0].AxisX.MinorGrid.Enabled = false;
            chtPointPick.ChartAreas[0].AxisX.MinorGrid.LineColor = Color.Gainsboro;

            // Y
            chtPointPick.ChartAreas[0].AxisY.MajorGrid.Enabled = true;
            chtPointPick.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.Gray;
            chtPointPick.ChartAreas[0].AxisY.MinorGrid.Enabled = false;
            chtPointPick.ChartAreas[0].AxisY.MinorGrid.LineColor = Color.Gainsboro;

            // Y2
            chtPointPick.ChartAreas[0].AxisY2.MajorGrid.Enabled = true;
            chtPointPick.ChartAreas[0].AxisY2.MajorGrid.LineColor = Color.Gray;
            // AxisY2 grid lines are dashed so they stand apart from the solid AxisY grid drawn in
            // the same colour.
            chtPointPick.ChartAreas[0].AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chtPointPick.ChartAreas[0].AxisY2.MinorGrid.Enabled = false;
            chtPointPick.ChartAreas[0].AxisY2.MinorGrid.LineColor = Color.Gainsboro;
            chtPointPick.ChartAreas[0].AxisY2.MinorGrid.LineDashStyle = ChartDashStyle.Dash;

            // Set.
            chtPointPick.AntiAliasing = AntiAliasingStyles.None;

            // Series settings.
            chtPointPick.Series.Clear();

            // Legend settings.
            chtPointPick.Legends.Clear();
        }

        private void InitChartMain()
        {
            // Same reset as the point-pick chart, so ChartAreas[0] is the freshly created area.
            InitChartCommon(this.chtMain);

            // 目盛りラベルの自動調整を設定
            chtMain.ChartAreas[0].AxisX.LabelAutoFitStyle = LabelAutoFitStyles.StaggeredLabels;
            chtMain.ChartAreas[0].AxisY.LabelAutoFitStyle = LabelAutoFitStyles.DecreaseFont;

            // カーソル
            chtMain.ChartAreas[0].CursorX.AutoScroll = true;
            chtMain.ChartAreas[0].CursorY.AutoScroll = true;

            chtMain.ChartAreas[0].CursorX.IsUserSelectionEnabled = false;
            chtMain.ChartAreas[0].CursorY.IsUserSelectionEnabled = false;

            chtMain.ChartAreas[0].InnerPlotPosition.Auto = false;
            chtMain.ChartAreas[0].InnerPlotPosition.Width = 95f;
            chtMain.ChartAreas[0].InnerPlotPosition.Height = 88f;
            chtMain.ChartAreas[0].InnerPlotPosition.X = 8;
            chtMain.ChartAreas[0].InnerPlotPosition.Y = 0;

            // X
            chtMain.ChartAreas[0].AxisX.Interval = double.NaN;//(double.NaN)=自動 
            chtMain.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.Black;

            // 3D化
            chtMain.ChartAreas[0].Area3DStyle.Enable3D = true;
            chtMain.ChartAreas[0].Area3DStyle.WallWidth = 1;
            chtMain.ChartAreas[0].Area3DStyle.LightStyle = LightStyle.None;
            // The start angles come from constants. SetChartMainSlope later adds mouse and button
            // steps to whatever values are set here.
            chtMain.ChartAreas[0].Area3DStyle.Inclination = CHAR_DEF_INCLINATION;
            chtMain.ChartAreas[0].Area3DStyle.Rotation = CHAR_DEF_ROTATION;
            chtMain.ChartAreas[0].Area3DStyle.PointGapDepth = CHART_MAIN_GAPDEPTH;
            chtMain.ChartAreas[0].Area3DStyle.PointDepth = CHART_MAIN_DEPTH;

            // 影をつけない
            chtMain.ChartAreas[0].ShadowColor = Color.Empty;
            chtMain.ChartAreas[0].ShadowOffset = 0;

            // Set.
            chtMain.AntiAliasing = AntiAliasingStyles.None;

            // Series settings.
            chtMain.Series.Clear();

            // Legend settings.
            chtMain.Legends.Clear();
        }

        #endregion
        // ==============================
        // utility code
        // ==============================
        #region private define

        // ファイル処理用情報テーブル出力用ファイルヘッダー作成
        private string[] GetOutputHeaderLine(clsPlotPointData cData,
                                        string sDate)
        {
            // Builds the header of the point-pick output file. It writes date, program, type and
            // output-type lines, then the picking point, then one "# File:" line per data item in
            // arrData order, and ends with "##".
            List<string> liHeader = new List<string>();
            liHeader.Clear();
            string sBuf = "";

            sBuf = "# Date: " + sDate;
            liHeader.Add(sBuf);
            sBuf = "# PointPickViewer Version: 1.0.8";
            liHeader.Add(sBuf);
            sBuf = "# Type: Point pick DATA";
            liHeader.Add(sBuf);
            sBuf = "# Output type: " + GetOutputTypeString(m_emOutputType);
            liHeader.Add(sBuf);

            // 設定点
            sBuf = "# Picking point: " + m_dPoint.ToString(clsCommonUtil.getFormatToString(7));
            // Reads arrData[0], so cData must hold at least one item or this line throws. The
            // value in brackets is Col1 of the first item, shown next to m_dPoint formatted by
            // getFormatToString(7).
            sBuf += " (" + cData.arrData[0].Data.Col1.ToString() + ")";
            liHeader.Add(sBuf);

            // 描画ファイル情報
            for (int iIndex = 0; iIndex < cData.arrData.Length; iIndex++)
            {
                // Each file line pairs the id text from GetDataId with the file name, for example
                // "# File: [<id>] name".
                sBuf = "# File: [" + GetDataId(cData.arrData[iIndex].Id) + "] " + cData.arrData[iIndex].FileName;
                liHeader.Add(sBuf);
            }
            liHeader.Add("##");

            return liHeader.ToArray();
        }

        // ファイル処理用情報テーブル出力用ファイルヘッダー作成
        private string[] GetOutput3dHeaderLine(clsPlotPointData cData,
                                        string sDate)
        {
            // Builds the header for the 3D output. Unlike the point-pick header it has no
            // picking-point line and instead describes the columns: the first holds the output
            // type, and each later column holds one file.
            List<string> liHeader = new List<string>();
            liHeader.Clear();
            string sBuf = "";

            sBuf = "# Date: " + sDate;
            liHeader.Add(sBuf);
            sBuf = "# PointPickViewer Version: 1.0.8";
            liHeader.Add(sBuf);
            sBuf = "# Type: Point pick 3d data";
            liHeader.Add(sBuf);

            // 列の説明
            sBuf = "# 1st column: " + GetOutputTypeString(m_emOutputType);
            liHeader.Add(sBuf);
            sBuf = "# In the second and subsequent columns, each file information.";
            liHeader.Add(sBuf);

            // 描画ファイル情報
            for (int iIndex = 0; iIndex < cData.arrData.Length; iIndex++)
            {
                sBuf = "# File: [" + GetDataId(cData.arrData[iIndex].Id) + "] " + cData.arrData[iIndex].FileName;
                liHeader.Add(sBuf);
            }
            liHeader.Add("##");

            return liHeader.ToArray();
        }

        // 表示用のID作成
        private string GetDataId(int iId)
        {
            // Passes the id text, the pad text "0" and the width 4 to
            // clsCommonUtil.getDisitNumPadding. Headers, data rows, titles and grid ids all share
            // this format.
            return clsCommonUtil.getDisitNumPadding(iId.ToString(), "0", 4);
        }

        // 描画済みファイルをonTrace配列から削除する
        private void DeleteOnTraceFile()
        {
            // Does nothing until DrawData has stored m_arrDoneFile, and does nothing again after a
            // run has set it back to null.
            if (m_arrDoneFile != null)
            {
                int iIndex = -1;
                for (int iFile = 0; iFile < m_arrDoneFile.Length; iFile++)
                {
                    iIndex = -1;
                    // IndexOf finds only the first match. A name listed twice in m_arrOnTraceFile
                    // loses one copy for each time it appears in m_arrDoneFile, and files added
                    // after the draw's copy stay queued.
                    iIndex = m_arrOnTraceFile.IndexOf(m_arrDoneFile[iFile]);
                    if (iIndex >= 0)
                    {
                        m_arrOnTraceFile.RemoveAt(iIndex);
                    }
                }
                // Clearing the copy makes a second call a no-op, so the same files are not removed
                // twice.
                m_arrDoneFile = null;
            }
        }


        // メインチャートのラベル情報を設定
        private void SetMainInfo()
        {
            // Title and prev/next labels are updated between clsGuiUtil.BeginUpdate and EndUpdate
            // on the panel that holds them.
            clsGuiUtil.BeginUpdate(splitChart.Panel1);
            SetMainTitle();
            SetMainPrevNext();
            clsGuiUtil.EndUpdate(splitChart.Panel1);
        }

        // 前へ、次へラベルの表示設定
        private void SetMainPrevNext()
        {
            // With no window shown (m_iShowMainChIndex below 0), both labels stay hidden.
            bool bPrev = false;
            bool bNext = false;

            if (m_iShowMainChIndex >= 0)
            {
                if (m_iShowMainChIndex > 0) bPrev = true;
                // Example: with m_iMainPlotMax 10 and 25 plots, start 0 gives prev off and next on
                // (0+10<25), while start 20 gives prev on and next off (20+10 is not below 25).
                if (m_iShowMainChIndex + m_iMainPlotMax < m_arrPlotData.Count) bNext = true;
            }

            this.lblMainPrev.Visible = bPrev;
            this.lblMainPrev.Enabled = bPrev;

            this.lblMainNext.Visible = bNext;
            this.lblMainNext.Enabled = bNext;
        }


        // チャートのタイトルを設定
        private void SetMainTitle()
        {
            string sBuf = "";
            int iLast = 0;

            // The title stays empty when no window is shown, so the index into m_arrPlotData below
            // only runs for a valid start.
            if (m_iShowMainChIndex >= 0)
            {
                string sChStart = GetDataId(m_arrPlotData[m_iShowMainChIndex].Id);

                string sChLast = "";
                // A range is shown only when at least two plots remain from the start. With only
                // one left, the title is just the start id.
                if (m_arrPlotData.Count - m_iShowMainChIndex > 1)
                {
                    // 最終ch番号算出
                    if (m_arrPlotData.Count >= (m_iShowMainChIndex + m_iMainPlotMax))
                    {
                        iLast = m_iShowMainChIndex + m_iMainPlotMax - 1;
                    }
                    else
                    {
                        iLast = m_arrPlotData.Count - 1;
                    }
                    sChLast = GetDataId(m_arrPlotData[iLast].Id);
                }

                sBuf = sChStart;
                if (sChLast.Length > 0) sBuf = sBuf + " - " + sChLast;
            }

            this.lblMainTitle.Text = sBuf;
        }

        // マウスの移動量からグラフ表示角度を計算する
        private void GetMsMove(Point pMove)
        {
            // Guard against re-entry. The DoEvents calls below can dispatch another mouse event
            // into this method while it is still running.
            if (m_bPrcAction == true) return;

            m_bPrcAction = true;

            // 保存位置との移動差分
            int iX = m_posMouseCapture.X - pMove.X;
            // X is taken as capture minus new and Y as new minus capture, so the signs set which
            // way a drag turns the chart.
            int iY = pMove.Y - m_posMouseCapture.Y;

            Application.DoEvents();

            // 傾きの計算
            int iYSlope = 0;
            int iXSlope = 0;
            // Below 50 plots the pixel offsets are used as they are.
            if (0 <= m_arrPlotData.Count && m_arrPlotData.Count < 50)
            {
                iXSlope = iX;
                iYSlope = iY;
            }
            else if (50 <= m_arrPlotData.Count)
            {
                // From 50 plots on, integer division truncates toward zero to a multiple of 5: 13
                // becomes 10, -7 becomes -5 and 4 becomes 0. The capture point is still moved
                // afterwards, so a move under 5 pixels in one event is dropped, not accumulated.
                if (iX != 0) iXSlope = iX / 5 * 5;
                if (iY != 0) iYSlope = iY / 5 * 5;
            }

            // 傾きを変化させる
            SetChartMainSlope(iYSlope, iXSlope);

            // マウスキャプチャー位置保存
            m_posMouseCapture = new Point(pMove.X, pMove.Y);

            m_bPrcAction = false;
        }

        // 傾きの設定
        private void SetChartMainSlope(int iAddInclination, int iAddRotation)
        {
            // The vertical mouse step changes Inclination and the horizontal step changes
            // Rotation.
            int iAngleX = chtMain.ChartAreas[0].Area3DStyle.Inclination + iAddInclination;
            int iAngleY = chtMain.ChartAreas[0].Area3DStyle.Rotation + iAddRotation;

            // Inclination is clamped to -90..90 and rotation to -180..180. For example, 85 plus a
            // step of 10 stops at 90.
            if (iAngleX < -90)
                iAngleX = -90;
            if (iAngleX > 90)
                iAngleX = 90;

            if (iAngleY < -180)
                iAngleY = -180;
            if (iAngleY > 180)
                iAngleY = 180;

            chtMain.ChartAreas[0].Area3DStyle.Inclination = iAngleX;
            chtMain.ChartAreas[0].Area3DStyle.Rotation = iAngleY;

            // Lets the chart repaint with the new angles before lblSlope_SetText updates the angle
            // text.
            Application.DoEvents();

            lblSlope_SetText();
        }

        // ファイル出力有無
        private bool SaveOutputData(string sSaveFile,
                                     string[] arrHeader,
                                     clsPlotPointData cData,
                                     ref string retErrMsg)
        {
            // Returns true only if every line was written. On any exception it returns false and
            // retErrMsg holds the message.
            bool bRet = false;
            retErrMsg = "";

            StreamWriter stMyFile = null;
            try
            {
                string sLine = "";

                // 出力先 + 出力ファイル名
                stMyFile = new StreamWriter(sSaveFile, false, Encoding.GetEncoding("shift_jis"));

                // header
                for (int iIndex = 0; iIndex < arrHeader.Length; iIndex++)
                {
                    stMyFile.WriteLine(arrHeader[iIndex]);
                }

                // 説明行
                sLine = "# Number of DATA: " + cData.arrData.Length.ToString();
                // The count is arrData.Length, which equals the number of data rows written below.
                stMyFile.WriteLine(sLine);

                // タイトル
                sLine = "# FileID" + "\t" + "I";
                // The Transmittance column appears in both the title and each row only when
                // m_bTransmittanceEnable is set, so the columns stay aligned.
                if (m_bTransmittanceEnable == true) sLine += "\t" + "Transmittance";
                stMyFile.WriteLine(sLine);

                // データ行
                for (int iIndex = 0; iIndex < cData.arrData.Length; iIndex++)
                {
                    // Each row holds the padded id, Col2 as plain text and, if enabled,
                    // Transmittance formatted with getFormatToString(5), all separated by tabs.
                    sLine = GetDataId(cData.arrData[iIndex].Id) + "\t" + cData.arrData[iIndex].Data.Col2.ToString();
                    if (m_bTransmittanceEnable == true) sLine += "\t" + cData.arrData[iIndex].Transmittance.ToString(clsCommonUtil.getFormatToString(5));
                    stMyFile.WriteLine(sLine);
                }

                bRet = true;
            }
            catch (Exception ex)
            {
                retErrMsg = ex.Message;
            }
            finally
            {
                if (stMyFile != null)
                {
                    // The finally block closes the writer whether the write succeeded or threw,
                    // which releases the file handle.
                    stMyFile.Close();
                    stMyFile.Dispose();
                    stMyFile = null;
                }
            }

            return bRet;
        }

        // ファイル出力有無
        private bool SaveOutput3dData(string sSaveFile,
                                        string[] arrHeader,
                                        clsPlotData[] cDatas,
                                        ref string retErrMsg)
        {
            // Writes one table with a row per data index and a column per channel. The result and
            // error message follow the same rules as SaveOutputData.
            bool bRet = false;
            retErrMsg = "";

            StreamWriter stMyFile = null;
            try
            {
                string sLine = "";

                // 出力先 + 出力ファイル名
                stMyFile = new StreamWriter(sSaveFile, false, Encoding.GetEncoding("shift_jis"));

                // header
                for (int iIndex = 0; iIndex < arrHeader.Length; iIndex++)
                {
                    stMyFile.WriteLine(arrHeader[iIndex]);
                }
               

                // 説明行
                int iNumOfData = cDatas[0].arrData.Length;
                // Row count and X values come from cDatas[0]. An empty cDatas array throws here,
                // and the catch turns that into a false return with the message.
                sLine = "# Number of DATA: " + iNumOfData.ToString();
                stMyFile.WriteLine(sLine);

                // チャンネル名
                sLine = "# " + GetOutputTypeString(m_emOutputType);
                // The column title line lists the output type and then each channel's padded id,
                // in the order of cDatas.
                for (int iCh = 0; iCh < cDatas.Length; iCh++)
                {
                    sLine += "\t" + GetDataId(cDatas[iCh].Id);
                }
                stMyFile.WriteLine(sLine);

                // データ行
                for (int iIndex = 0; iIndex < cDatas[0].arrData.Length; iIndex++)
                {
                    // X軸
                    sLine = cDatas[0].arrData[iIndex].Col1.ToString();
                    // 結果
                    for (int iCh = 0; iCh < cDatas.Length; iCh++)
                    {
                        // Reads the same index from every channel, so each channel's arrData must
                        // be at least as long as the first. A shorter one throws and ends the
                        // write with false.
                        sLine += "\t" + cDatas[iCh].arrData[iIndex].Col2.ToString();
                    }

                    // 出力
                    stMyFile.WriteLine(sLine);
                }

                bRet = true;
            }
            catch (Exception ex)
            {
                retErrMsg = ex.Message;
            }
            finally
            {
                if (stMyFile != null)
                {
                    stMyFile.Close();
                    stMyFile.Dispose();
                    stMyFile = null;
                }
            }

            return bRet;
        }




        #endregion
        // ==============================
        // main
        // ==============================
        #region main

        // 描画ルーチン
        private void DrawData()
        {
            string sLog = "";

            // An empty m_arrOnTraceFile skips the whole routine, so no indicator, lock or log
            // entry appears.
            if (m_arrOnTraceFile.Count > 0)
            {
                try
                {
                    // A negative start index becomes 0, so the first draw shows the window from
                    // the first plot.
                    if (m_iShowMainChIndex < 0) m_iShowMainChIndex = 0;

                    // 描画インジゲータ表示
                    pnlAction_SetVisible(true, "Drawing ...");

                    // コントロールロック
                    LockControl(true);

                    // グリッドをイベントから切り離し
                    dgvFileList.RowEnter -= new DataGridViewCellEventHandler(dgvFileList_RowEnter);

                    // ロックされてるので念の為別で配列を持って処理
                    string[] arrOnTraceFile = m_arrOnTraceFile.ToArray();

                    // 描画ファイルの収集
                    if (EntryPlotFileList(arrOnTraceFile) == true)
                    {
                        // If the new plot list is shorter than the old window start, the window
                        // goes back to the first plot.
                        if (m_iShowMainChIndex >= m_arrPlotData.Count) m_iShowMainChIndex = 0;

                        // 強度情報を設定
                        SetPointData();

                        // データを設定
                        SetData();

                        // グリッドを選択されていない状態にする
                        clsGuiUtil.dgv_ClearSelection(dgvFileList);

                        // 持ち越し選択を立てる
                        if (m_iSelectIndex >= 0)
                        {
                            // グリッドを選択する
                            if (m_cPointData.arrData.Length > m_iSelectIndex)
                            {
                                // RowEnter was removed before the draw, so selecting the row here
                                // does not run dgvFileList_RowEnter. m_bSelectPlotOn and
                                // SelectIndexControl apply the selection directly.
                                dgvFileList.Rows[m_iSelectIndex].Selected = true;

                                // ON設定
                                m_bSelectPlotOn = true;
                                SelectIndexControl(m_iSelectIndex);
                            }
                            else
                            {
                                // The carried-over index points past the new data, so the
                                // selection is dropped.
                                m_iSelectIndex = -1;
                            }
                        }

                        // ログ
                        sLog = "Draw --> ";
                        sLog += "Pt=" + m_dPoint.ToString() + ", ";
                        sLog += "File=" + arrOnTraceFile.Length.ToString() + ", ";
                        // The log line records the point, the number of files drawn and the
                        // resulting selection index. It stays empty when EntryPlotFileList returns
                        // false.
                        sLog += "SelectIdx=" + m_iSelectIndex.ToString() + "\r\n";

                        // 描画ファイル収集に使用したファイルの控えを保存
                        m_arrDoneFile = m_arrOnTraceFile.ToArray();
                    }

                }
                catch (Exception ex)
                {
                    // On failure only the error is logged and m_arrDoneFile is not updated, so the
                    // queued files stay in m_arrOnTraceFile for the next draw.
                    sLog = "fDrawData Err: " + ex.Message;
                }

                // グリッドをイベントに登録
                // This runs after a failed draw too.
                dgvFileList.RowEnter += new DataGridViewCellEventHandler(dgvFileList_RowEnter);

                // コントロールロック
                LockControl(false);

                // 描画インジゲータ非表示
                pnlAction_SetVisible(false, "");

                // ログ
                txtLog_SetLog(sLog);
            }
        }

        #endregion
    }
}
