/*
 * Event handlers for the main form of a point-pick chart viewer. Buttons, check boxes, menu items,
 * timers and a remote trace callback each change shared form fields such as m_dPoint,
 * m_iMainPlotMax, m_cMainXRange, m_bLogX and m_emGraphSwitch, then call redraw routines like
 * SetPointData, SetData, DrawMain, SetMainInfo and DrawPointPick. Long redraws are wrapped in
 * pnlAction_SetVisible and LockControl, and the file list's RowEnter handler is detached while
 * they run. The flags m_bAction and m_bTrace are shared between the polling timer, the log-scale
 * check boxes and the trace handler, so one of them skips its work while another is busy. The
 * slope buttons turn the 3D chart once on press, and tmBtnClick keeps stepping while the button is
 * held.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;

using clsImgAggrPrj;
using RemoteTrace;

namespace PointPickViewer
{
    /// <summary>
    /// メイン画面クラス
    /// </summary>
    public partial class fmMain : Form
    {
        /// <summary>
        /// 設定適用時の処理です。
        /// </summary>
        private void btnSetPoint_Click(object sender, EventArgs e)
        {
            // Zero is rejected before any field changes, so m_dPoint and m_dEntryPoint keep their
            // previous values.
            double dPt = decimal.ToDouble(ntbPoint.Value);
            if (dPt==0)
            {
                clsCommonUtil.showMsg("Please enter a value greater than 0.");
                return;
            }

            // The busy panel and control lock are raised before drawing and lowered in reverse
            // order once both data calls return.
            pnlAction_SetVisible(true, "Drawing ...");
            LockControl(true);

            // The same value goes to both fields; tmDraw_Tick later passes m_dPoint to ReceiveData
            // when it polls the monitored folder.
            m_dPoint = dPt;

            m_dEntryPoint = dPt;

            // 取得データ切り替わる時ファイル一覧も切り替えないように修正
            dgvFileList.RowEnter -= dgvFileList_RowEnter;
            // The handler is reattached only after both SetPointData and SetData finish, so row
            // changes made while they run never reach dgvFileList_RowEnter.
            SetPointData();
            SetData();
            dgvFileList.RowEnter += dgvFileList_RowEnter;

            LockControl(false);
            pnlAction_SetVisible(false, "");

            // With a point of 2.5 and three plot entries, this builds "SetPoint --> Pt=2.5,
            // File=3" followed by CRLF.
            String sLog = "";
            sLog = "SetPoint --> ";
            sLog = sLog + "Pt=" + m_dPoint.ToString() + ", ";
            sLog = sLog + "File=" + m_arrPlotData.Count.ToString() + "\r\n";
            txtLog_SetLog(sLog);
        }

        private void btn3dOutput_Click(object sender, EventArgs e)
        {
            // Reuses the menu handler with null arguments, so the same m_bMonitor guard and
            // output-mode dialog apply.
            mnOutput3dPlotDataToolStripMenuItem_Click(null, null);
        }

        private void btnOutput_Click(object sender, EventArgs e)
        {
            // Calls the same OutputData as the point-pick menu item, but without that item's
            // m_bMonitor check.
            OutputData();
        }

        /// <summary>
        /// フォーム上のボタンからのログ表示切り替えです。
        /// </summary>
        private void btnLog_Click(object sender, EventArgs e)
        {
            // form_ShowLog opens its own BeginUpdate/EndUpdate pair, so the pairs nest inside this
            // one.
            clsGuiUtil.BeginUpdate(this);

            m_bLogShow = !m_bLogShow;
            form_ShowLog();

            clsGuiUtil.EndUpdate(this);
        }

        private void btnLogClear_Click(object sender, EventArgs e)
        {
            txtLog.Text = "";
        }

        /// <summary>
        /// メイングラフ表示領域設定パネルの表示を行います。
        /// </summary>
        private void btnOpenSetting_Click(object sender, EventArgs e)
        {
            //表示件数等
            pnlMainSetting.Left = splitChart.Left + NUM_CHT_MAIN_STEP;
            pnlMainSetting.Top = splitChart.Top
                                + btnOpenSetting.Top + btnOpenSetting.Width
                                + 15;

            // The panel is filled from the current settings each time it opens, so values typed
            // earlier and not applied are discarded.
            ntbPlotMax.Value = m_iMainPlotMax;
            double dStart = 0;
            double dLast = 0;
            
            // Each bound is copied only when checkDoubleValueEnable accepts it; a rejected bound
            // stays 0.
            if (clsCommonUtil.checkDoubleValueEnable(m_cMainXRange.Min))
            {
                dStart = m_cMainXRange.Min;
            }
            if (clsCommonUtil.checkDoubleValueEnable(m_cMainXRange.Max))
            {
                dLast = m_cMainXRange.Max;
            }
            
            // When both bounds end up 0, meaning no usable range, the boxes are filled from the
            // full data range through ntbRange_Reset.
            if (dStart == 0 && dLast == 0)
            {
                ntbRange_Reset();
            }
            else
            {
                ntbRangeStart.Value = (decimal)dStart;
                ntbRangeLast.Value = (decimal)dLast;
            }

            pnlMainSetting.Visible = true;
            // The open button stays disabled while the panel is shown; both the close and apply
            // handlers enable it again.
            btnOpenSetting.Enabled = false;
        }

        /// <summary>
        /// メイングラフ表示領域設定パネルの非表示を行います。
        /// </summary>
        private void btnCloseSetting_Click(object sender, EventArgs e)
        {
            pnlMainSetting.Visible = false;
            btnOpenSetting.Enabled = true;
        }

        /// <summary>
        /// メイングラフ表示領域設定パネルに入力された内容を適用します。
        /// </summary>
        private void btnSetSetting_Click(object sender, EventArgs e)
        {
            String sWarning = "";
            // When CheckEntrySetting returns false, it fills sWarning; nothing is applied and the
            // panel stays open.
            if(!CheckEntrySetting(ref sWarning))
            {
                clsCommonUtil.showMsg(sWarning);
                return;
            }

            m_iMainPlotMax = (int)ntbPlotMax.Value;

            double dStart = (double)ntbRangeStart.Value;
            double dLast = (double)ntbRangeLast.Value;

            // The range is replaced only when the last value is above 0. For example, start 10 and
            // last 0 keep the old m_cMainXRange, while m_iMainPlotMax is still updated.
            if (dLast>0)
            {
                m_cMainXRange = new clsDblRange(dStart, dLast);
            }

            pnlMainSetting.Visible = false;
            btnOpenSetting.Enabled = true;

            // RowEnter is detached so that the selection clearing and redraw below don't run the
            // row handler.
            dgvFileList.RowEnter -= dgvFileList_RowEnter;

            pnlAction_SetVisible(true, "Setting ...");
            LockControl(true);

            // Both charts are wrapped in BeginUpdate, and EndUpdate is called in reverse order.
            clsGuiUtil.BeginUpdate(chtMain);
            clsGuiUtil.BeginUpdate(chtPointPick);

            // The selection is cleared both before and after the redraw, so no row is selected
            // when RowEnter is reattached.
            clsGuiUtil.dgv_ClearSelection(dgvFileList);

            DrawMain();
            SetMainInfo();

            clsGuiUtil.dgv_ClearSelection(dgvFileList);

            clsGuiUtil.EndUpdate(chtPointPick);
            clsGuiUtil.EndUpdate(chtMain);

            dgvFileList.RowEnter += dgvFileList_RowEnter;

            LockControl(false);
            pnlAction_SetVisible(false, "");
        }

        private void btnResetRange_Click(object sender, EventArgs e)
        {
            ntbRange_Reset();
        }

        private void btnDebugSend_Click(object sender, EventArgs e)
        {
            // The button does nothing when no command is selected.
            if (cmbDebugCommand.SelectedIndex < 0)
            {
                return;
            }

            // "Trace Start" is a plain string rather than a command value, so it is handled here.
            // Empty process or marshal names fall back to "Process" and "marshal" before
            // StartServer is called.
            if (cmbDebugCommand.SelectedItem.ToString().Equals("Trace Start"))
            {
                string sPrsNam;
                sPrsNam = "Process";
                if (m_sProcessName.Length > 0)
                {
                    sPrsNam = m_sProcessName;
                }

                string sMarNam;
                sMarNam = "marshal";
                if (m_sProcessMarshal.Length > 0)
                {
                    sMarNam = m_sProcessMarshal;
                }

                StartServer(sPrsNam, sMarNam);
                return;
            }

            // Every other entry is mapped from its text; text that maps to Unknown is ignored.
            emRemoteTraceCommand emCommand = CLS_SERVER.getCommandToString(cmbDebugCommand.SelectedItem.ToString());
            if(emCommand.Equals(emRemoteTraceCommand.Unknown))
            {
                return;
            }

            // Only DataSet carries a point and a file list; every other command is sent with 0
            // and an empty array.
            double dPt = 0;
            string[] arrFileList = { };

            if (emCommand.Equals(emRemoteTraceCommand.DataSet))
            {
                dPt = (double)ntbDebugPoint.Value;
                arrFileList = GetDebugSendFile();
            }

            // The debug command is sent through clsFileInfo_OnTrance with the same event argument
            // type as a received one, so it follows the same logging and ReceiveCommand path.
            RemoteTranceObject.clsFileInfo.clsFileInfoEventArg e1 = new RemoteTranceObject.clsFileInfo.clsFileInfoEventArg((int)emCommand,arrFileList,dPt);
            clsFileInfo_OnTrance(e1);
        }

        private void btnSlope_Click(object sender, EventArgs e)
        {
            // Only writes a trace line; the slope work happens in the MouseDown and MouseUp
            // handlers.
            Console.WriteLine("-->btnSlope_Click");
        }

        /// <summary>
        /// グラフに表示している傾斜の元に戻す
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            Console.WriteLine("-->btnReset_Click");
            clsGuiUtil.BeginUpdate(chtMain);
            // Inclination and rotation are restored to the CHAR_DEF constants, and the slope label
            // is refreshed to show them.
            chtMain.ChartAreas[0].Area3DStyle.Inclination = CHAR_DEF_INCLINATION;
            chtMain.ChartAreas[0].Area3DStyle.Rotation = CHAR_DEF_ROTATION;

            clsGuiUtil.EndUpdate(chtMain);

            lblSlope_SetText();
        }

        /// <summary>
        /// グラフの傾斜切替(クリック開始)
        /// </summary>
        private void btnSlope_MouseDown(object sender, MouseEventArgs e)
        {
            Console.WriteLine("-->btnSlope_MouseDown");
            // A press is ignored while a draw tick holds m_bAction or while another slope button
            // is already held.
            if (m_bAction)
            {
                return;
            }
            if (m_bSlopeOn)
            {
                return;
            }

            m_bSlopeOn = true;
            // m_bPrcAction is held during the first step, so a timer tick firing meanwhile returns
            // without stepping.
            m_bPrcAction = true;
            // The button name picks the step: Up gives inclination -1, Down +1, Left rotation +1,
            // Right -1. Any other name keeps the current steps, which MouseUp resets to 0.
            switch (((Button)sender).Name)
            {
                case "btnUp":
                    m_iStepInclination = -1;
                    m_iStepRotation = 0;
                    break;
                case "btnDown":
                    m_iStepInclination = 1;
                    m_iStepRotation = 0;
                    break;
                case "btnLeft":
                    m_iStepInclination = 0;
                    m_iStepRotation = 1;
                    break;
                case "btnRight":
                    m_iStepInclination = 0;
                    m_iStepRotation = -1;
                    break;
            }
            Console.WriteLine("m_bSlopeOn = true");
            Console.WriteLine("Step: Inc= " + m_iStepInclination.ToString() + " Rot=" + m_iStepRotation.ToString());
            Console.WriteLine("tmBtnClick Start");
            
            // The first step is applied right away on press, before the repeat timer starts.
            SetChartMainSlope(m_iStepInclination, m_iStepRotation);
            Console.WriteLine("Finish: fSetChtMainSlope");

            m_bPrcAction = false;

            // If MouseUp already cleared m_bSlopeOn during the first step, the repeat timer is not
            // started.
            if (m_bSlopeOn)
            {
                m_iSlopeOnCount = 0;
                tmBtnClick.Enabled = true;
                tmBtnClick.Start();
            }
        }

        /// <summary>
        /// グラフの傾斜切替(クリック終了)
        /// </summary>
        private void btnSlope_MouseUp(object sender, MouseEventArgs e)
        {
            Console.WriteLine("-->btnSlope_MouseUp");
            // Stopping the timer and zeroing the steps and counter means the next press starts
            // again at single-unit steps.
            tmBtnClick.Stop();

            m_bSlopeOn = false;
            m_iStepInclination = 0;
            m_iStepRotation = 0;
            m_iSlopeOnCount = 0;
        }

        private void btnAtentionClose_Click(object sender, EventArgs e)
        {
            Console.WriteLine("-->btnAtentionClose_Click");
            // Hides the attention panel with empty text and no extra argument.
            pnlAtention_SetVisible(false, "", null);
        }

        /// <summary>
        /// データ受信イベントです。
        /// </summary>
        private void clsFileInfo_OnTrance(RemoteTranceObject.clsFileInfo.clsFileInfoEventArg e)
        {
            // m_bTrace stays set while the command runs, so tmDraw_Tick and the log-scale check
            // boxes return early.
            m_bTrace = true;

            string sLog = "";
            // The log line has the form "OnTrace --> Cmd=<command text>, Pt=<point>,
            // File=<count>".
            String sCommand = GetCommandString(e.Command);
            sLog = "OnTrace --> ";
            sLog = sLog + "Cmd=" + sCommand + ", ";
            sLog = sLog + "Pt=" + e.Point.ToString() + ", ";
            sLog = sLog + "File=" + e.FileList.Length.ToString() + "\r\n";
            // A trace event arrives on the IPC thread, so the log is written through Invoke.
            this.Invoke(new Action<string>(txtLog_SetLog), sLog);

            // ReceiveCommand runs on the calling thread; only the log write above is marshalled
            // through Invoke.
            ReceiveCommand(e.Command, e.Point, e.FileList);

            m_bTrace = false;
        }

        /// <summary>
        /// デバッグコマンド一覧の作成を行います。
        /// </summary>
        private void cmbDebugCommand_SetItem()
        {
            clsGuiUtil.BeginUpdate(cmbDebugCommand);

            // The list is cleared before filling, so repeated calls don't add duplicates. "Trace
            // Start" is added last as plain text and is matched by that text in
            // btnDebugSend_Click.
            cmbDebugCommand.Items.Clear();
            cmbDebugCommand.Items.Add(emRemoteTraceCommand.Debug_Attenon.ToString());
            cmbDebugCommand.Items.Add(emRemoteTraceCommand.DataSet.ToString());
            cmbDebugCommand.Items.Add(emRemoteTraceCommand.TraceEnd.ToString());
            cmbDebugCommand.Items.Add(emRemoteTraceCommand.Debug_AddLog.ToString());
            cmbDebugCommand.Items.Add(emRemoteTraceCommand.Debug_Resend.ToString());
            cmbDebugCommand.Items.Add(emRemoteTraceCommand.SystemError.ToString());
            cmbDebugCommand.Items.Add(emRemoteTraceCommand.Debug_NoFile.ToString());
            cmbDebugCommand.Items.Add("Trace Start");

            clsGuiUtil.EndUpdate(cmbDebugCommand);
        }

        private void ckbLogX_CheckedChanged(object sender, EventArgs e)
        {
            // The change is skipped while a trace command or a draw tick is running; the field
            // then keeps its old value.
            if (m_bTrace)
            {
                return;
            }
            if (m_bAction)
            {
                return;
            }

            // A redraw happens only when the box differs from m_bLogX, so setting the same value
            // does no work.
            if (m_bLogX != ckbLogX.Checked)
            {
                m_bLogX = ckbLogX.Checked;

                pnlAction_SetVisible(true, "Setting ...");
                LockControl(true);

                DrawMain();
                SetMainInfo();

                LockControl(false);
                pnlAction_SetVisible(false, "");
            }
        }

        /// <summary>
        /// Handles the Y axis the same way ckbLogX_CheckedChanged handles the X axis, using
        /// m_bLogY.
        /// </summary>
        private void ckbLogY_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bTrace)
            {
                return;
            }
            if (m_bAction)
            {
                return;
            }

            if (m_bLogY != ckbLogY.Checked)
            {
                m_bLogY = ckbLogY.Checked;

                pnlAction_SetVisible(true, "Setting ...");
                LockControl(true);

                DrawMain();
                SetMainInfo();

                LockControl(false);
                pnlAction_SetVisible(false, "");
            }
        }

        private void ckbGraphSwitch_CheckedChanged(object sender, EventArgs e)
        {
            // Builds a bit mask: point pick adds 1 and transmittance adds 2. Both checked gives 3,
            // and neither gives 0, before the cast to emGraphSwitch.
            int iVal = 0;

            if (ckbSwitchPointPick.Checked)
            {
                iVal++;
            }
            if (ckbSwitchTransmittance.Checked)
            {
                iVal = iVal + 2;
            }

            m_emGraphSwitch = (emGraphSwitch)iVal;

            DrawPointPick();
        }

        private void ckbGraphSwitch_Set(emGraphSwitch emSwitch)
        {
            // Both handlers are detached so that setting Checked here does not redraw through
            // DrawPointPick.
            ckbSwitchPointPick.CheckedChanged -= new EventHandler(ckbGraphSwitch_CheckedChanged);
            ckbSwitchTransmittance.CheckedChanged -= new EventHandler(ckbGraphSwitch_CheckedChanged);

            clsGuiUtil.BeginUpdate(pnlGraphSwitch);
            // Both boxes are cleared first, then each is checked only if its bit is set in
            // m_emGraphSwitch.
            ckbSwitchPointPick.Checked = false;
            ckbSwitchTransmittance.Checked = false;

            if ((m_emGraphSwitch & emGraphSwitch.PointPick) > 0)
            {
                ckbSwitchPointPick.Checked = true;
            }
            if ((m_emGraphSwitch & emGraphSwitch.Transmittance) > 0)
            {
                ckbSwitchTransmittance.Checked = true;
            }
            clsGuiUtil.EndUpdate(pnlGraphSwitch);

            ckbSwitchPointPick.CheckedChanged += new EventHandler(ckbGraphSwitch_CheckedChanged);
            ckbSwitchTransmittance.CheckedChanged += new EventHandler(ckbGraphSwitch_CheckedChanged);
        }

        private void lblMainPrevNext_MouseEnter(object sender, EventArgs e)
        {
            ((Label)sender).ForeColor = COLOR_HOVER_STRING;
        }

        private void lblMainPrevNext_MouseLeave(object sender, EventArgs e)
        {
            ((Label)sender).ForeColor = COLOR_DEF_STRING;
        }

        private void lblMainPrevNext_Click(object sender, EventArgs e)
        {
            // Paging moves the first shown index by m_iMainPlotMax and clamps it to 0 through
            // Count-1. For example, with 25 entries, 10 per page and index 20, Next gives 30,
            // which is clamped to 24. With no data, -1 becomes 0.
            int iStartCh = m_iShowMainChIndex;

            int iStep = 0;

            SetStatuslbl("Plot draw ...");

            // Any other label name gives a step of 0 and redraws the same page.
            switch (((Label)sender).Name)
            {
                case "lblMainPrev":
                    iStep = (-1) * m_iMainPlotMax;
                    break;
                case "lblMainNext":
                    iStep = (1) * m_iMainPlotMax;
                    break;
                default:
                    break;
            }
            iStartCh = iStartCh + iStep;

            if (iStartCh >= m_arrPlotData.Count)
            {
                iStartCh = m_arrPlotData.Count - 1;
            }
            if (iStartCh < 0)
            {
                iStartCh = 0;
            }

            m_iShowMainChIndex = iStartCh;

            pnlAction_SetVisible(true, "Loading ...");
            DrawMain();
            SetMainInfo();
            pnlAction_SetVisible(false, "");

            SetStatuslbl("");
        }

        private void ntbRange_Reset()
        {
            // GetAllRangeX fills both bounds by reference; their values are written to the range
            // boxes unchanged.
            double dStart = 0;
            double dLast = 0;
            GetAllRangeX(ref dStart, ref dLast);

            ntbRangeStart.Value = (decimal)dStart;
            ntbRangeLast.Value = (decimal)dLast;
        }

        #region パネル表示制御
        /// <summary>
        /// グラフ位置のカスタム表示
        /// </summary>
        private void lblSlope_SetText()
        {
            clsGuiUtil.BeginUpdate(pnlSlope);
            // Both labels read the chart's current 3D angles, so they stay correct after either a
            // reset or a stepwise change.
            lblInclination.Text = "Inc: " + chtMain.ChartAreas[0].Area3DStyle.Inclination.ToString();
            lblRotation.Text = "Rot: " + chtMain.ChartAreas[0].Area3DStyle.Rotation.ToString();
            clsGuiUtil.EndUpdate(pnlSlope);
        }

        /// <summary>
        /// 取得データ件数ラベル表示
        /// </summary>
        /// <param name="iPoint"></param>
        private void lblTotalPoint_SetText(int iPoint = 0)
        {
            // The format gives 1234567 as "1,234,567", and gives 0 as "0" because of the trailing
            // 0.
            lblTotalPoint.Text = "Total: " + iPoint.ToString("#,###,###,##0");
        }

        /// <summary>
        /// ログ表示欄の表示切替を画面に反映します。
        /// </summary>
        private void form_ShowLog()
        {
            clsGuiUtil.BeginUpdate(this);

            // The form is FORM_WIDTH wide, widened by the log box width plus 20 pixels when the
            // log is shown.
            int iWidth = FORM_WIDTH;
            if (m_bLogShow)
            {
                iWidth = iWidth + txtLog.Width+20;
            }
            this.Width = iWidth;

            // The busy panel is centred horizontally on the form and vertically over the chart
            // splitter.
            pnlAction.Left = (this.Width - pnlAction.Width)/2;
            pnlAction.Top = splitChart.Top + (splitChart.Height - pnlAction.Height) /2;

            btnLogClear.Enabled = m_bLogShow;

            // The attention panel is placed 30 pixels from the right edge and 150 pixels above the
            // bottom of the form.
            pnlAtention.Left = this.Width - 30 - pnlAtention.Width;
            pnlAtention.Top = this.Height - 150 - pnlAtention.Height;

            clsGuiUtil.EndUpdate(this);
        }

        #endregion

        #region メニュー動作

        /// <summary>
        /// ファイル＞開くを選択しました。
        /// </summary>
        private void mnOpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opening files is ignored while m_bMonitor is set.
            if (m_bMonitor)
            {
                return;
            }
            string[] arrFiles = null;

            // 選択ファイルリスト
            string sFileDialogFilter = "dat file(*.dat)|*.dat";
            string sInitDir = "";  // 初期表示ディレクトリ
            string sError = "";

            // On success, an empty selection returns without change. On failure, a message appears
            // only if sError was filled.
            if (clsGuiUtil.selectFileMulti(sFileDialogFilter, sInitDir, ref arrFiles, ref sError))
            {
                if (arrFiles.Length==0)
                {
                    return;
                }
                SetFileList(arrFiles);
            }
            else
            {
                if (sError.Length>0)
                {
                    clsCommonUtil.showMsg(sError);
                }
            }
        }

        /// <summary>
        /// ファイル＞Output3D plotOutputを選択しました。
        /// </summary>
        private void mnOutput3dPlotDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_bMonitor)
            {
                return;
            }
            String sError = "";
            if (m_arrPlotData.Count>0)
            {
                // iMod stays 0 unless the dialog returns OK. In that case nothing is written, and
                // no message appears because sError stays empty.
                int iMod;
                iMod = 0;

                fmOutputSetting f = new fmOutputSetting();
                f.Text = "Output 3D data";
                f.StartPosition = FormStartPosition.CenterParent;
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    iMod = f.OutputMode;
                }
                f.Dispose();
                f = null;

                string sRetError = "";
                bool bPlot = false;
                bool bData = false;

                // Bit 1 selects the plot output and bit 2 the data output; error texts from both
                // are added together.
                if ((iMod & 1)>0) //Plot
                {
                    bPlot = OutputPlot(ref sRetError);
                    if (sRetError.Length>0)
                    {
                        sError = sError + sRetError;
                    }
                }
                sRetError = "";
                if ((iMod & 2)>0) //Data
                {
                    bData = Output3dData(ref sRetError);
                    if (sRetError.Length > 0)
                    {
                        sError = sError + sRetError;
                    }
                }
                // The completion text appears only when both outputs succeed, and it replaces any
                // collected error text. If only the plot is chosen and it succeeds, no message is
                // shown.
                if (bPlot && bData)
                {
                    sError = "The output was completed.";
                }
            }
            else
            {
                sError = "No data.";
            }

            if (sError.Length > 0)
            {
                clsCommonUtil.showMsg(sError);
            }
        }

        /// <summary>
        /// ファイル＞OutputPointPick plotOutputを選択しました。
        /// </summary>
        private void mnOutputPointPickDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_bMonitor)
            {
                return;
            }
            OutputData();
        }

        /// <summary>
        /// ファイル＞閉じるを選択しました。
        /// </summary>
        private void mnCloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion MEN動作

        #region ステータスラベル制御

        /// <summary>
        /// ステータスバーの値を設定します。
        /// </summary>
        public void tsProgress_Set(int iMax, int iMin)
        {
            // The arguments come in maximum, minimum order, which is the reverse of the assignment
            // order below.
            tsProgress.Minimum = iMin;
            tsProgress.Maximum = iMax;
        }
        private void tsProgress_Visible(bool bVisible)
        {
            tsProgress.Visible = bVisible;
        }
        /// <summary>
        /// ステータスバーの現在値を反映します。
        /// </summary>
        private void tsProgress_Update(int iValue)
        {
            tsProgress.Value = iValue;
            // The status strip is refreshed at once, so progress shows during long work running on
            // the UI thread.
            sttStatus.Refresh();
        }

        private void tsStatus_SetText(string sStatus)
        {
            tsStatus.Text = sStatus;
            sttStatus.Refresh();
        }
        #endregion


        private void tmDraw_TimeStart()
        {
            if (tmDraw.Enabled){
                tmDraw.Enabled = true;
            }
            // Start runs the polling timer again after tmDraw_Tick stopped it.
            tmDraw.Start();
        }


        /// <summary>
        /// フォルダ監視タイマーイベントです。
        /// </summary>
        private void tmDraw_Tick(object sender, EventArgs e)
        {
            bool bContinue = true;

            // An early return leaves the timer running, so the next tick tries again.
            if (m_bTrace)
            {
                return;
            }
            if (m_bAction)
            {
                return;
            }
            // The busy flag is set and the timer stopped, so ticks never overlap and other
            // handlers wait until this one ends.
            m_bAction = true;
            tmDraw.Stop();

            this.m_iDrawCount++;
            lblDrawCount_Set(m_iDrawCount, false);

            // Full work happens only on every m_iDrawInterval-th tick. For example, with an
            // interval of 3, ticks 1 and 2 only update the count label, while tick 3 polls, draws
            // and resets the count to 0.
            if (this.m_iDrawCount.Equals(this.m_iDrawInterval))
            {
                this.m_iDrawCount = 0;

                // The monitored folder is read only when monitoring is on and CLS_MONITOR exists;
                // the files are passed with m_dPoint to ReceiveData.
                if (m_bOnMonitor && CLS_MONITOR != null)
                {
                    
                    string[] arrMonitorFileList = GetMonitorDirectry();
                    string sLogOut = " -MonitorFile: " + arrMonitorFileList.Length.ToString();
                    txtLog_SetLog(sLogOut);
                    ReceiveData(this.m_dPoint, arrMonitorFileList);
                    
                }

                // The trace file count is taken before DrawData. If a trace adds files during the
                // draw, the counts differ, and the list is kept for the next round.
                int iOnTraceFileCount = this.m_arrOnTraceFile.Count;

                DrawData();

                // 途中で新規データが入ってきていたら削除を行わない
                if (iOnTraceFileCount == this.m_arrOnTraceFile.Count)
                {
                    this.m_arrOnTraceFile.Clear();
                }

                lblDrawCount_Set(0, true);
                
                // Polling stops only after a full round sees m_bMonitorStop; on the other ticks
                // bContinue stays true.
                bContinue = !m_bMonitorStop;
            }

            m_bAction = false;

            if (bContinue)
            {
                tmDraw_TimeStart();
            }

            // Menus are enabled again after each tick that gets past the busy checks while
            // m_bMonitor is false.
            if (!m_bMonitor)
            {
                //メニューのロック解除
                SetMenuEnable(true);
            }
        }


        /// <summary>
        /// メモリ表示タイマーの更新処理です。
        /// </summary>
        private void tmMemory_Tick(object sender, EventArgs e)
        {
            SetTotalMem("");
        }

        private void tmMonitor_Tick(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// グラフ上の変更をしているボタンのタイマーイベント(押し続けた場合の動作)
        /// </summary>
        private void tmBtnClick_Tick(object sender, EventArgs e)
        {
            // A tick that arrives during a step returns without stopping the timer, so it retries
            // on the next interval.
            if (m_bPrcAction)
            {
                return;
            }
            // The timer is stopped during the step and restarted only while the button is still
            // held.
            tmBtnClick.Stop();
            m_bPrcAction = true;
            Console.WriteLine("tmBtnClick_Tick");
            
            this.m_iSlopeOnCount++;
            // On the fifth repeat, the steps are multiplied by 5 once. For example, Up steps -1
            // for repeats 1 to 4 and -5 from then on, because the count keeps rising past 5.
            if (m_iSlopeOnCount == 5)
            {
                this.m_iStepInclination *= 5;
                this.m_iStepRotation *= 5;
            }

            SetChartMainSlope(m_iStepInclination, m_iStepRotation);

            m_bPrcAction = false;

            if (m_bSlopeOn)
            {
                tmBtnClick.Start();
            }
        }

        /// <summary>
        /// リソース解放処理します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

    }
}
