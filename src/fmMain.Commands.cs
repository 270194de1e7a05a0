/*
 * Takes integer commands from the remote trace side and runs the matching action on the form.
 * Actions that touch controls go through Invoke, so they run on the form's own thread. The stored
 * file list and point feed a monitor mode that locks file input and menus. Point data is rebuilt
 * from the plot data, the chart can be saved as an image, and the data can be written to .dat
 * files. The file-list grid, the chart clicks and the 3D drag handlers share one selection index
 * and several mouse and row flags.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Generic;
using clsImgAggrPrj;
using System.Linq;
using RemoteTrace;


namespace PointPickViewer
{
    public partial class fmMain : Form
    {
        //Receive common command
        private void ReceiveCommand(int iCommand, double dPoint, string[] arrFile) {
            // The integer is cast straight to the enum, so a value that matches no case falls
            // through the switch and does nothing. Cases that act on the form call Invoke,
            // directly or through the Remote* wrappers.
            switch((emRemoteTraceCommand)iCommand){
                case emRemoteTraceCommand.ViewerOpen:
                    // Show must run on the thread that owns the form, so it is passed as a
                    // delegate to Invoke.
                    this.Invoke(new RemoteTraceDelegate(Show));
                    break;
                case emRemoteTraceCommand.ViewerClose:
                    RemoteFormClose();
                    break;
                case emRemoteTraceCommand.DataSet: //calc start.
                    // The file list and point are stored first, so MonitorStart sees them when it
                    // starts. MonitorStart runs only while tmDraw is disabled. When tmDraw is
                    // already enabled, a repeated DataSet just replaces the stored list and point.
                    ReceiveData(dPoint,arrFile);
                    if (!tmDraw.Enabled) {
                        RemoteTimerStart();
                    }
                    break;
                case emRemoteTraceCommand.ViewerOutput: //viewer output
                    RemoteDataOutput();
                    break;
                case emRemoteTraceCommand.RemoteStart: //Start Monitor
                    RemoteTimerStart();
                    break;
                case emRemoteTraceCommand.RemoteEnd: //Stop Monitor
                    RemoteTimerStop();
                    break;
                case emRemoteTraceCommand.DrawImg:
                    RemoteDrawData();
                    break;
            }
        }

        //直近でキャプチャしたデータmonitorフォルダのファイルリスト
        private string[] GetMonitorDirectry() {
            // Stays null when CLS_MONITOR is null, so callers must handle a null array as well as
            // an empty one.
            string[] arrRetFileist = null;

            if (CLS_MONITOR != null) {
                arrRetFileist = CLS_MONITOR.GetFileList();
            }

            return arrRetFileist; 
        }

        //Reeceive Form data
        private void ReceiveData(double dPoint,string[] arrFile){
            // The incoming array is copied into a new list that replaces the previous one rather
            // than adding to it. A null array makes the List constructor throw
            // ArgumentNullException.
            m_arrOnTraceFile = new List<string>(arrFile);
            m_dPoint = dPoint;
        }

        //Main plot draw
        private void SetPointData() {
            // With no received point and no entry point, the method returns before any status,
            // progress or data is touched.
            if (m_dPoint == 0 && m_dEntryPoint == 0) {
                return;
            }

            // A non-zero entry point overrides the received point. For example, received 3.5 and
            // entry 2 gives m_dPoint 2, and ntbPoint then shows 2.
            if (m_dEntryPoint != 0) {
                m_dPoint = m_dEntryPoint;
            }
            // With no plot data nothing is rebuilt and ntbPoint keeps its old value, although
            // m_dPoint may already have been replaced.
            if (m_arrPlotData.Count > 0) {
                string sMsg = "Data analysing ...";
                SetStatuslbl(sMsg);
                tsProgress_Set(m_arrPlotData.Count, 0);
                tsProgress_Visible(true);
                // The point data is cleared before the loop so that entries from an earlier run
                // don't pile up.
                m_cPointData.ClearData();

                for (int i = 0; i < m_arrPlotData.Count; i++)
                {
                    // A null parameter is skipped, so m_cPointData can end up with fewer entries
                    // than m_arrPlotData. The progress bar still advances once per plot item.
                    clsPlotPointParam pParam = GetPointParam(m_arrPlotData[i]);
                    if (pParam != null) {
                        m_cPointData.AddData(pParam);
                    }
                    tsProgress_Update(i);
                }
                // Sets the bar to the full count after the loop, so it ends full even though the
                // loop's last update was Count - 1.
                tsProgress_Update(m_arrPlotData.Count);

                //Transmittanceの出力可否設定
                m_bTransmittanceEnable = CheckTransmittanceEnable();
                lblTransmittance_SetVisible(m_bTransmittanceEnable);
                ckbSwitchTransmittance.Enabled = m_bTransmittanceEnable;
                // Unchecking the box when transmittance is unavailable keeps a disabled checkbox
                // from staying checked.
                if (!m_bTransmittanceEnable) {
                    ckbSwitchTransmittance.Checked = false;
                }

                SetStatuslbl("");
                tsProgress_Visible(false);
                ntbPoint.Value = (decimal)m_dPoint;
            }
        }

        //Set StatusLabel
        public void SetStatusInterrupt() {
            // Appends to the last text stored by SetStatuslbl. For example, "Plot outputting ..."
            // becomes "Plot outputting ... interrupted.".
            string sMsg = m_sStatusMsg + " interrupted.";
            tsStatus_SetText(sMsg);
        }

        public void SetStatusDone() {
            string sMsg = m_sStatusMsg + " Done.";
            tsStatus_SetText(sMsg);
        }

        /// <summary>
        /// The message is kept in m_sStatusMsg so that SetStatusDone and SetStatusInterrupt can add
        /// their suffix to it later.
        /// </summary>
        public void SetStatuslbl(string sMsg) {
            m_sStatusMsg = sMsg;
            tsStatus_SetText(m_sStatusMsg);
        }

        //Set application uses memory
        private void SetTotalMem(string def = "")
        {
            tsMem.Text = "TotalMemory: ";
            // An empty argument reads the current memory figure, and any other argument is shown
            // as it is. Outside debug mode the label is emptied at the end whichever text was
            // built.
            if (def.Length == 0)
            {
                tsMem.Text += clsCommonUtil.getMemoryInfo() + " byte.";
            }
            else {
                tsMem.Text += def;
            }
            if (!m_bDebug) {
                tsMem.Text = "";
            }
        }
        
        //Get RemoteTraceCommand
        private string GetCommandString(int iCommand) {
            string ret = "Unknown";
            emRemoteTraceCommand emCommand;
            try
            {
                // Casting an int to an enum succeeds for any value. ToString gives the member name
                // when the value matches a member, or the decimal digits otherwise, for example
                // "99".
                emCommand = (emRemoteTraceCommand)iCommand;
                ret = emCommand.ToString();
            }
            catch (Exception ex) {
                Console.WriteLine("Err: fGetCommandString " + ex.Message);
            }
            return ret;
        }

        //Output Plotary data
        private bool OutputPlot(ref string retErr) {
            bool bRet = false;
            retErr = "";
            SetStatuslbl("Plot outputting ...");

            //形式選択Form呼び出し
            pnlAction_SetVisible(true, "Plot loading...");
            fmCaptureSetting formCapture = new fmCaptureSetting(new Point(chtMain.Size.Width,chtMain.Size.Height), chtMain);
            pnlAction_SetVisible(false);
            DialogResult dRetForm = formCapture.ShowDialog();

            Point pSize = new Point();
            string sFile = "";
            int iFontSize = 0;
            bool bOutput = false;
            bRet = false;

            //Outputチェック
            if (dRetForm.Equals(DialogResult.OK)) {
                pSize = new Point(formCapture.CaptureSize.X, formCapture.CaptureSize.Y);
                sFile = formCapture.SaveFile;
                iFontSize = formCapture.FontSize;
                bOutput = true;
            } else {
                retErr += "[image] The output was Interrupted." + "\r\n";   
            }
            // Disposed only after the needed values have been copied out of the dialog.
            formCapture.Dispose();
            formCapture = null;

            //Plot Out
            if (bOutput) {
                string sCaptureErr = "";
                bRet = CapturePlot(sFile, pSize,iFontSize,ref sCaptureErr);
                if (!bRet) {
                    // On a capture failure retErr is replaced, not appended, so it holds only the
                    // "[image] " line with the capture message.
                    retErr = "[image] " + sCaptureErr + "\r\n";
                }
            }

            //Done?
            if (bRet)
            {
                SetStatusDone();
            }
            else {
                SetStatusInterrupt();
            }
            return bRet;
        }

        //Save Control Image
        private void SaveControlImage(Control c,string file)
        {
            int iWidth = c.Size.Width;
            int iHeight = c.Size.Height;
            int iBmpWidth = 0;
            int iBmpHeight = 0;
            // JPEG is the default. The extension is compared exactly with lowercase ".jpg", ".png"
            // and ".bmp", so any other text keeps the JPEG format whatever the file name says.
            System.Drawing.Imaging.ImageFormat imgFormat = System.Drawing.Imaging.ImageFormat.Jpeg;

            //保存画像形式
            string sExt = clsCommonUtil.getFileExtension(file);
            if (sExt.Equals(".jpg"))
            {
                imgFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
            }
            else if (sExt.Equals(".png"))
            {
                imgFormat = System.Drawing.Imaging.ImageFormat.Png;
            }
            else if (sExt.Equals(".bmp"))
            {
                imgFormat = System.Drawing.Imaging.ImageFormat.Bmp;
            }

            //Make bmp
            Bitmap bmp = new Bitmap(iWidth,iHeight);
            // DrawToBitmap renders the control at its current size. CapturePlot resizes the chart
            // before calling this method, so the bitmap has the requested capture size.
            c.DrawToBitmap(bmp, new Rectangle(0, 0, iWidth, iHeight));  
            iBmpWidth = bmp.Width;
            iBmpHeight = bmp.Height;

            //White paint
            Bitmap Map = new Bitmap(iBmpWidth, iBmpHeight);
            int iTop = 0;

            using (Graphics g = Graphics.FromImage(Map)){
                // The image is drawn at its own size at offset (0, iTop) with iTop 0, so
                // nearest-neighbour mode doesn't rescale it.
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                g.FillRectangle(Brushes.White,0,0,iBmpWidth,iBmpHeight);
                g.DrawImage(bmp, 0, iTop, iWidth, iHeight);
            }

            // The file is written before either bitmap is disposed. Both are disposed when the
            // save fails too.
            try
            {
                Map.Save(file, imgFormat);
            }
            finally
            {
                bmp.Dispose();
                Map.Dispose();
            }
            bmp = null;
            Map = null;
        }

        //Save plot data to .png or .jpg or .bmp
        private bool CapturePlot(string sFile,Point pSize,int iFontSize,ref string retErr ) {
            bool bRet = false;
            retErr = "";

            try
            {
                // BeginUpdate is balanced by EndUpdate in the inner finally. The changes below are
                // therefore drawn once, not step by step.
                clsGuiUtil.BeginUpdate(chtMain);
                chtMain.AntiAliasing = AntiAliasingStyles.All;

                //Plot サイズ調整
                chtMain.Dock = DockStyle.None;
                int iWidth = chtMain.Size.Width;
                int iHeight = chtMain.Size.Height;
                chtMain.Width = pSize.X;
                chtMain.Height = pSize.Y;

                //Font
                Font orgFont = chtMain.ChartAreas[0].AxisX.LabelStyle.Font;
                chtMain.ChartAreas[0].AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", iFontSize, FontStyle.Regular);
                chtMain.ChartAreas[0].AxisY.LabelStyle.Font = chtMain.ChartAreas[0].AxisX.LabelStyle.Font;
                chtMain.ChartAreas[0].AxisX.TitleFont = chtMain.ChartAreas[0].AxisX.LabelStyle.Font;
                chtMain.ChartAreas[0].AxisY.TitleFont = chtMain.ChartAreas[0].AxisX.LabelStyle.Font;
                // The chart is restored even when the image can't be saved.
                try
                {
                    // An exception from the save passes through the finally block, which restores
                    // size and fonts, and is then caught below. The caller gets false and the
                    // exception message.
                    SaveControlImage(chtMain, sFile);
                }
                finally
                {
                    //Plot サイズ復旧
                    chtMain.Width = iWidth;
                    chtMain.Height = iHeight;
                    chtMain.ChartAreas[0].AxisX.LabelStyle.Font.Dispose();
                    chtMain.ChartAreas[0].AxisX.LabelStyle.Font = orgFont;
                    chtMain.ChartAreas[0].AxisY.LabelStyle.Font = orgFont;
                    chtMain.ChartAreas[0].AxisX.TitleFont = orgFont;
                    chtMain.ChartAreas[0].AxisY.TitleFont = orgFont;

                    chtMain.AntiAliasing = AntiAliasingStyles.None;
                    clsGuiUtil.EndUpdate(chtMain);
                }
                // Reached only when the save and the restore both finished without throwing.
                bRet = true;

            }
            catch (Exception ex)
            {
                bRet = false;
                retErr = ex.Message;
            }
            return bRet;
        }

        //Output data
        private void OutputData() {
            bool bCheck = true;
            // bCheck stays true when m_cPointData is null or holds no entries. Either case shows
            // "No data." and returns before any status change.
            if (m_cPointData != null) {
                if (m_cPointData.arrData.Length != 0) {
                    bCheck = false;
                }
            }

            if (bCheck) {
                clsCommonUtil.showMsg("No data.", 0);
                return;
            }
            SetStatuslbl("Data outputting ...");

            bool bOutputAvg = true; 
            string sDate = "";
            string[] fileListAvg = null;
            string sOutMsg = ""; //return message
            string sMsg = "";

            //保存dialog
            string sDatExt = "dat";
            // An empty path means the save dialog was cancelled. That path takes the interrupted
            // branch below.
            string sSaveFile = clsGuiUtil.getSaveFile("dat file(*.dat)|*.dat", sDatExt, "Save average point pick data");

            //保存チェック
            if (sSaveFile.Length > 0)
            {
                //Transmittanceの出力可否設定
                m_bTransmittanceEnable = CheckTransmittanceEnable();

                // The same timestamp goes into the file header and into m_stLastOutput. The later
                // confirm prompt therefore shows the time written in the file.
                sDate = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");
                fileListAvg = GetOutputHeaderLine(m_cPointData, sDate);
                sOutMsg = "";
                sMsg = "";
                if (SaveOutputData(sSaveFile, fileListAvg, m_cPointData, ref sMsg))
                {
                    // The last-output record changes only when the save succeeds.
                    // ComfirmOutputData reads it to show the previous save.
                    m_stLastOutput = new stFileInfo(sSaveFile, sDate);
                    sOutMsg = "The output was completed.";
                }
                else
                {
                    sOutMsg += sMsg + "\r\n";
                    bOutputAvg = false;
                }
            }
            else
            {
                bOutputAvg = false;
                sOutMsg = "The output was Interrupted.";
            }
            // A message is shown in all three cases: success, write failure or cancelled dialog.
            clsCommonUtil.showMsg(sOutMsg, 0);

            //Done?
            if (bOutputAvg)
            {
                SetStatusDone();
            }
            else
            {
                SetStatusInterrupt();
            }
        }

        //Output 3d data
        private bool Output3dData(ref string retErr) {
            bool bRet = false;
            retErr = "";
            SetStatuslbl("Data outputting ...");

            //切出し .dat保存処理
            bRet = true;
            string sDatExt = "dat";
            string sSaveFileAll = clsGuiUtil.getSaveFile("dat file(*.dat)|*.dat", sDatExt, "Save 3d plot data");
            if (sSaveFileAll.Length > 0) {
                string sLampDate = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss");
                string[] cOutHeaderLines = GetOutput3dHeaderLine(m_cPointData, sLampDate);
                string sOutMsg = "";
                // The header comes from m_cPointData, but the rows written are every entry of
                // m_arrPlotData.
                bool bDatOutput = SaveOutput3dData(sSaveFileAll, cOutHeaderLines , m_arrPlotData.ToArray(), ref sOutMsg);
                if (!bDatOutput)
                {
                    retErr += "[data] " + sOutMsg + "\r\n";
                    bRet = false;
                }
            }
            else
            {
                bRet = false;
                retErr += "[data] The output was Interrupted." + "\r\n";
            }

            //Done?
            if (bRet)
            {
                SetStatusDone();
            }
            else
            {
                SetStatusInterrupt();
            }
            return bRet;
        }

        //Remote Pocess
        //Output data
        private void RemoteDataOutput() {
            // Invoke blocks the remote caller until the prompt, and any save it leads to, has
            // finished on the form's thread.
            this.Invoke(new RemoteTraceDelegate(ComfirmOutputData));
        }

        //出力データ確認
        private void ComfirmOutputData() {
            //Data is zero.
            if (m_cPointData == null || m_cPointData.arrData.Length == 0)
            {
                return;
            }

            //前の出力時間
            string sLastTime = DEF_STR;
            string sLastFile = DEF_STR;

            // An empty date means nothing has been saved yet. The prompt then shows "none" and
            // leaves out the file-name line.
            if (m_stLastOutput.sDate.Length > 0)
            {
                sLastTime = m_stLastOutput.sDate;
                if (m_stLastOutput.sFileName.Length > 0)
                {
                    sLastFile = m_stLastOutput.sFileName;
                }
            }
            else
            {
                sLastTime = "none";
                sLastFile = "";
            }

            string sMsg = "Do you want to save it?" + "\r\n" + "\r\n";
            sMsg += "- Last output: " + sLastTime + "\r\n";
            if (sLastFile.Length > 0) {
                sMsg += "- FileName: " + sLastFile + "\r\n";
            }
            DialogResult dRet = clsCommonUtil.showMsg(sMsg,3);

            // Only a Yes answer runs OutputData, which opens its own save dialog and can still be
            // cancelled there.
            if (dRet == DialogResult.Yes)
            {
                OutputData();
            }
        }

        //Remote Fromclose
        private void CloseForm()
        {
            Close();
        }

        //Remote Start
        private void MonitorStart() {
            // Turning off output, drag-and-drop and the Open/Output menu items keeps the file set
            // from being replaced or exported while monitoring. After that the draw timer is
            // started.
            m_bMonitorStop = false;

            //Gui
            btnOutput.Enabled = false;
            btn3dOutput.Enabled = false;
            dgvFileList.AllowDrop = false;

            //file
            m_bMonitor = true;
            SetMenuEnable(false);
            SetTitleStatus("Monitor");
            tmDraw_TimeStart();
        }

        //Remote End
        private void MonitorStop() {
            // Turns the output buttons and drag-and-drop back on and clears the monitor flags.
            m_bMonitorStop = true;

            //Gui
            btnOutput.Enabled = true;
            btn3dOutput.Enabled = true;
            dgvFileList.AllowDrop = true;

            //file
            m_bMonitor = false;
            // Resetting the entry point makes SetPointData go back to the received point. If that
            // point is also zero, SetPointData returns early.
            m_dEntryPoint = 0;
            SetTitleStatus("");
        }

        private void SetMenuEnable(bool bEnable) {
            // IndexOf returns -1 when the item isn't in the File drop-down, and the check skips it
            // in that case.
            int iOpen = fileToolStripMenuItem.DropDownItems.IndexOf(openToolStripMenuItem);
            if (iOpen >= 0) {
                fileToolStripMenuItem.DropDownItems[iOpen].Enabled = bEnable;
            }
            int iOutput = fileToolStripMenuItem.DropDownItems.IndexOf(outputToolStripMenuItem);
            if (iOutput >= 0)
            {
                fileToolStripMenuItem.DropDownItems[iOutput].Enabled = bEnable;
            }
        }

        private void RemoteFormClose() {
            // Each Remote* wrapper runs its target through Invoke, so the caller waits until the
            // form's thread has run it.
            this.Invoke(new RemoteTraceDelegate(CloseForm));
        }
        
        private void RemoteTimerStart() {
            this.Invoke(new RemoteTraceDelegate(MonitorStart));
        }

        private void RemoteTimerStop() {
            this.Invoke(new RemoteTraceDelegate(MonitorStop));
        }

        private void RemoteDrawData() {
            this.Invoke(new RemoteTraceDelegate(DrawData));
        }

        private void fmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timers are stopped first so no tick runs while the save prompt is open. The
            // close goes ahead whatever the answer, because e.Cancel isn't set.
            tmDraw.Stop();
            tmMemory.Stop();
            ComfirmOutputData();
            SetStatuslbl("Form Closing ...");
        }

        private void fmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            string sFn = "";
            sFn = "-->fmMain_FormClosed";
            Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.ffffff") + " " + sFn);

            // References are dropped and the grids disposed after the form has closed. Each grid
            // field is set to null so that a repeated dispose is skipped by its check.
            m_cPointData = null;
            if (CLS_SERVER != null)
            {
                CLS_SERVER = null;
            }
            tmDraw.Enabled = false;
            tmMemory.Enabled = false;
            tmMonitor.Enabled = false;

            if (dgvDebugSendData != null)
            {
                dgvDebugSendData.Dispose();
                dgvDebugSendData = null;
            }
            if (dgvColorTable != null)
            {
                dgvColorTable.Dispose();
                dgvColorTable = null;
            }
            if (dgvFileList != null)
            {
                dgvFileList.Dispose();
                dgvFileList = null;
            }
            if (CLS_MONITOR != null)
            {
                CLS_MONITOR = null;
            }
        }

        private void fmMain_Shown(object sender, EventArgs e)
        {
            pnlAction_SetVisible(false);
            pnlAtention_SetVisible(false);
        }
        
        private void pnlSlope_SetVisible(bool bVisible)
        {
            // The slope panel is forced hidden and disabled while there is no plot data, whatever
            // the caller asks.
            if (m_arrPlotData.Count == 0) {
                bVisible = false;
            }
            pnlSlope.Visible = bVisible;
            pnlSlope.Enabled = bVisible;
        }

        private void pnlAction_SetVisible(bool bVisible, string sMessage = "")
        {
            string sMsg = "Drawing ...";
            if (sMessage.Length > 0)
            {
                sMsg = sMessage;
            }
            lblActionMessage.Text = sMsg;
            // Centres the label in the panel. For example, a panel 300 wide and a label 120 wide
            // give Left = 90.
            lblActionMessage.Left = (pnlAction.Width - lblActionMessage.Width) / 2;
            pnlAction.Visible = bVisible;
            // DoEvents lets the panel paint at once, before the work that follows holds the UI
            // thread.
            Application.DoEvents();
        }

        private void pnlAtention_SetVisible(bool bVisible, string sTitleMsg = "",string[] arrList = null)
        {
            string sMsg = "AtentionMessage";
            if (!String.IsNullOrEmpty(sTitleMsg))
            {
                sMsg = sTitleMsg;
            }
            lblAtention.Text = sMsg;

            // The list is cleared on every call, hiding included. Rows are then filled by index i,
            // which assumes the grid starts out empty.
            clsGuiUtil.dgv_Clear(dgvAtentionItem);
            if (arrList != null)
            {
                clsGuiUtil.BeginUpdate(dgvAtentionItem);
                for (int i = 0; i < arrList.Length; i++)
                {
                    dgvAtentionItem.Rows.Add();
                    dgvAtentionItem.Rows[i].Cells[0].Value = arrList[i];
                }
                clsGuiUtil.EndUpdate(dgvAtentionItem);
            }
                
            btnAtentionClose.Enabled = bVisible;
            pnlAtention.Visible = bVisible;
            Application.DoEvents();
        }

        //マウスドラッグ
        private void chtMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) {
                // The flag ignores a second press while a drag is active. On a new press, the
                // start point and the current 3D inclination and rotation are saved before
                // GetMsMove gets the same point.
                if (m_bMouseOn)
                {
                    return;
                }
                else {
                    m_bMouseOn = true;
                    m_posMouseCapture = new Point(e.Location.X,e.Location.Y);
                    m_iOnInclination = chtMain.ChartAreas[0].Area3DStyle.Inclination;
                    m_iOnRotation = chtMain.ChartAreas[0].Area3DStyle.Rotation;
                    GetMsMove(e.Location);
                }
            }
        }
        private void chtMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) {
                if (m_bMouseOn) {
                    // GetMsMove isn't called while the pointer is still at the saved press point.
                    // The saved point isn't updated here, so every later move is compared with the
                    // press point.
                    if (!m_posMouseCapture.Equals(e.Location))
                    {
                        GetMsMove(e.Location);
                    }
                }
            }
        }

        private void chtMain_MouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left){
                if (m_bMouseOn) {
                    m_bMouseOn = false;
                }
            }
        }

        private void chtMain_MouseCaptureChanged(object sender, EventArgs e)
        {
            // Losing mouse capture clears the drag flag, so a button release that the chart never
            // sees can't leave a drag active.
            if (m_bMouseOn)
            {
                Console.WriteLine("--> chtMain_MouseCaptureChanged");
                m_bMouseOn = false;
            }
        }

        //chart click event
        private void chtPointPick_MouseClick(object sender, MouseEventArgs e)
        {
            // With no point data the click is ignored before focus or hit testing.
            if (m_cPointData.arrData.Length == 0)
            {
                return;
            }
            chtPointPick.Focus();
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    // The hit point's index is used directly as a row of dgvFileList, so chart
                    // points and grid rows are expected in the same order. An index outside the
                    // grid throws, and the catch reports it.
                    HitTestResult result = chtPointPick.HitTest(e.X, e.Y);
                    if (result.ChartElementType == ChartElementType.DataPoint)
                    {
                        m_iSelectIndex = result.PointIndex;
                        clsGuiUtil.dgv_ClearSelection(dgvFileList);
                        dgvFileList.Rows[m_iSelectIndex].Selected = true;
                        m_bSelectPlotOn = true;
                        SelectIndexControl(m_iSelectIndex);
                    }
                }
                catch (Exception ex)
                {
                    clsCommonUtil.showMsg("Err chtExcerpt_MouseClick: " + ex.Message, 0);
                }
            }
        }

        //Debug mode
        private void dgvFileList_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            //DEBUGモード表示
            //Altキー Ctrlキー Dキーを押している時
            if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt && (Control.ModifierKeys & Keys.Control) == Keys.Control && e.KeyCode == Keys.D)
            {
                if (!(m_bDebug)) {
                    m_bDebug = true;
                    SetControlDebug();
                    txtLog_SetLog("DebugMode --> True");
                }
            }
        }

        //Set Data
        private void dgvDebugSendData_SetAll(string[] arrFile){
            clsGuiUtil.BeginUpdate(dgvDebugSendData);
            clsGuiUtil.dgv_Clear(dgvDebugSendData);

            for (int i = 0; i < arrFile.Length; i++) {
                dgvDebugSendData.Rows.Add();
                // GetDataId gets the row count right after the Add, so each file's ID follows the
                // running count of rows in the grid.
                dgvDebugSendData.Rows[i].Cells[0].Value = GetDataId(dgvDebugSendData.Rows.Count);
                dgvDebugSendData.Rows[i].Cells[1].Value = arrFile[i];
            }
            clsGuiUtil.dgv_ClearSelection(dgvDebugSendData);
            clsGuiUtil.EndUpdate(dgvDebugSendData);
        }

        //Set color data
        private void dgvColorTable_SetAll() {
            clsGuiUtil.BeginUpdate(dgvColorTable);
            clsGuiUtil.dgv_Clear(dgvColorTable);

            // Each row holds a sample image in column 0 and the R, G and B values of the same
            // palette index in columns 1 to 3.
            if (CLS_COLORTABLE.ColorCount > 0) {
                for (int i = 0; i < CLS_COLORTABLE.ColorCount; i++) {
                    dgvColorTable.Rows.Add();

                    clsColorInfo pColor = CLS_COLORTABLE.getColorInfo(i);
                    dgvColorTable.Rows[i].Cells[0].Value = GetSampleBmp(i);
                    dgvColorTable.Rows[i].Cells[1].Value = pColor.R.ToString();
                    dgvColorTable.Rows[i].Cells[2].Value = pColor.G.ToString();
                    dgvColorTable.Rows[i].Cells[3].Value = pColor.B.ToString();
                }
                clsGuiUtil.dgv_ClearSelection(dgvColorTable);
            }
            clsGuiUtil.EndUpdate(dgvColorTable);
        }

        //Set FileList
        private void dgvFileList_SetAll() {
            clsGuiUtil.BeginUpdate(dgvFileList);
            clsGuiUtil.dgv_Clear(dgvFileList);

            if (m_arrPlotData.Count > 0)
            {
                for (int i = 0; i < m_arrPlotData.Count; i++)
                {
                    dgvFileList.Rows.Add();
                    // Unlike the debug grid, the ID here comes from each plot entry's own Id, not
                    // from the row position.
                    dgvFileList.Rows[i].Cells[0].Value = GetDataId( m_arrPlotData[i].Id);
                    dgvFileList.Rows[i].Cells[1].Value = m_arrPlotData[i].FileName;
                }
                clsGuiUtil.lblFileNum_SetText(lblFileNum, dgvFileList, dgvFileList.Rows.Count, false);
            }
            clsGuiUtil.EndUpdate(dgvFileList);
            clsGuiUtil.dgv_ClearSelection(dgvFileList);
        }

        //Set File/Folder in DataGridView
        private void dgv_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag is accepted at this stage. The DragDrop handlers act only when the data
            // is a FileDrop.
            e.Effect = DragDropEffects.All;
        }

        //Add data to DataGridView
        private void dgvFileList_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] arrFile = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                SetFileList(arrFile);
            }
        }

        //Set file/folder DiatGridView (Debug Mode)
        private void dgvDebugSendData_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] arrFileSend = (string[])e.Data.GetData(DataFormats.FileDrop, false);

                //Dat all
                List<string> arrDat = new List<string>();
                // Only paths whose extension equals ".dat" are kept. If sorting then fails, the
                // error is shown and the grid is left unchanged.
                for (int i = 0; i < arrFileSend.Length; i++) {
                    if (clsCommonUtil.getFileExtension(arrFileSend[i]).Equals(".dat")) {
                        arrDat.Add(arrFileSend[i]);
                    }
                }

                //Sort data
                List<string> arrSorted = new List<string>();
                string sRetErr = "";
                if (!clsCommonUtil.sortList(arrDat.ToArray(),ref arrSorted,ref sRetErr)) {
                    clsCommonUtil.showMsg(sRetErr, 0);
                    return;
                }

                dgvDebugSendData_SetAll(arrSorted.ToArray());
                clsGuiUtil.lblFileNum_SetText(lblDebugFileNum, arrSorted.Count, false);
            }
        }


        //DataGridView Function
        //DataGridView content click event
        private void dgvFileList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            Console.WriteLine("--> dgvFileList_CellContentClick Index: " + e.RowIndex.ToString() + " RowEnter: " + m_bRowEnter);
            // RowEnter sets m_bRowEnter and has already updated the selection. A click that
            // follows it only clears the flag, so one user click isn't handled twice. Clicking a
            // row that is already current doesn't raise RowEnter, so it toggles the highlight here
            // instead.
            if (!m_bRowEnter) { 
                if (m_iSelectIndex == e.RowIndex)
                {
                    m_bSelectPlotOn = !m_bSelectPlotOn;

                }
                else
                {
                    m_iSelectIndex = e.RowIndex;
                    m_bSelectPlotOn = true;
                }

                if (m_cPointData.arrData.Length != 0)
                {
                    SelectIndexControl(m_iSelectIndex);
                }
            }
            m_bRowEnter = false;
        }

        private void dgvFileList_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            Console.WriteLine("--> dgvFileList_RowEnter Index: " + e.RowIndex.ToString());
            if (m_arrPlotData.Count > 0)
            {
                clsGuiUtil.BeginUpdate(dgvFileList);
                m_iSelectIndex = e.RowIndex;
                // Compared with m_iSelectBefIndex, which nothing in this class sets. Entering a
                // row equal to it toggles the highlight, and any other row switches it on.
                if (m_iSelectIndex == m_iSelectBefIndex)
                {
                    m_bSelectPlotOn = !m_bSelectPlotOn;
                }
                else
                {
                    m_bSelectPlotOn = true;
                }
                if (m_cPointData.arrData.Length != 0)
                {
                    SelectIndexControl(m_iSelectIndex);
                }
                m_bRowEnter = true;

                clsGuiUtil.EndUpdate(dgvFileList);
            }
        }

        //Set Label Text
        //一つ先のデータ予告
        private void lblDrawCount_Set(int iCount, bool bDef = false) {
            string sVal = DEF_STR;
            if (!bDef)
            {
                // Shows how many counts remain before the next draw. For example, an interval of
                // 10 and a count of 3 give 7.
                sVal = (m_iDrawInterval - iCount).ToString(clsCommonUtil.getFormatToString(0));
            }
            lblDrawCount.Text = sVal;
            // Refreshing the panel repaints the count at once instead of waiting for the next
            // paint.
            splitChart.Panel2.Refresh();
        }


        //チャート解析
        private void lblH_Q_SetText(emOutputType emType, bool bDef= false) {
            string sVal = DEF_STR;
            if (!bDef)
            {
                // The header is filled only when the type isn't emOutputType.xxx. Otherwise it
                // keeps DEF_STR.
                if (!emType.Equals(emOutputType.xxx))
                {
                    sVal = GetOutputTypeString(emType) + ":";
                }
            }
            lblH_Q.Text = sVal;
        }
        private void lblQI_SetText(double dValue, bool bQ, bool bDef = false) {
            string sVal = DEF_STR;
            Label lblTarget = null;
            Label lblPreLbl = null;

            if (bQ)
            {
                lblTarget = lblQ;
                lblPreLbl = lblH_Q;
            }
            else
            {
                lblTarget = lblI;
                lblPreLbl = lblH_I;
            }

            
            if (!bDef)
            {
                sVal = dValue.ToString(clsCommonUtil.getFormatToString(17));    //17 digits
            }
            lblTarget.Text = sVal;
            // The value label is placed just right of its header label, with a NUM_CHT_MAIN_STEP
            // gap. It therefore moves whenever the header's width changes.
            lblTarget.Left = lblPreLbl.Left + lblPreLbl.Width + NUM_CHT_MAIN_STEP;

            lblTarget = null;
            lblPreLbl = null;
        }
        
        //TrabsmittanceのVisible/Invisible設定
        private void lblTransmittance_SetVisible(bool bVisible) {
            lblH_Transmittance.Visible = bVisible;
            lblTransmittance.Visible = bVisible;
        }

        //算出Transmittance設定
        private void lblTransmittance_SetText(double dTransmittance,bool bDef = false) {
            string sVal = DEF_STR;
            if (!bDef)
            {
                sVal = dTransmittance.ToString(clsCommonUtil.getFormatToString(5));
            }
            lblTransmittance.Text = sVal;
            lblTransmittance.Left = lblH_Transmittance.Left + lblH_Transmittance.Width + NUM_CHT_MAIN_STEP;
        }

        //最大データ表示
        private void lblPlotMax_SetText(int iNum) {
            lblPlotMax.Text = iNum.ToString();
        }

        //カーブ線レンジ表示
        private void lblRangeX_SetText(clsDblRange cRange , bool bDef) { 
            string sLblSetString = DEF_STR;
            if (!bDef) {
                // Both bounds must pass checkDoubleValueEnable. If either fails, the label shows
                // DEF_STR instead of a partial range.
                if (clsCommonUtil.checkDoubleValueEnable(cRange.Min) && clsCommonUtil.checkDoubleValueEnable(cRange.Max)) {
                    sLblSetString = cRange.Min.ToString(clsCommonUtil.getFormatToString(5)) + " - " + cRange.Max.ToString(clsCommonUtil.getFormatToString(5));
                }
            }
            lblRangeX.Text = sLblSetString; 
        }

        private void txtLog_SetLog(string sLog) {
            string sLogWithDate = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.fff");

            // A line break is added only when the text contains none. New entries go on top, so
            // the log reads newest first.
            if (sLog.IndexOf("\r\n") < 0) {
                sLog += "\r\n";
            }
            txtLog.Text = sLogWithDate + " " + sLog + txtLog.Text;
        }
        private void txtDebug_SetLog(string sLog) {
            string sLogWithDate = "";

            sLogWithDate = clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.fff");

            // Same rule as the main log: add a line break when none is present, then put the entry
            // above the older text.
            if (sLog.IndexOf("\r\n") < 0)
            {
                sLog += "\r\n";
            }
            txtDebug.Text = sLogWithDate + " " + sLog + txtDebug.Text;
        }
    }
}
