/*
 * Loads a sorted list of .dat files into m_arrPlotData and turns them into chart series and detail
 * labels on the form. SetFileList drives a load: EntryPlotFileList reads each file through
 * LoadPlotFile and keeps only files whose output type matches the first file loaded. It then
 * caches a standard deviation and assigns ids, and SetData redraws the charts and info panels.
 * GetSeriesMainData builds a main-chart series for one file, thinning dense data with slope flags
 * and random sampling, and colours each point by GetPointColor's value bands. The point-pick chart
 * plots Col2 and transmittance per entry of m_cPointData, and SelectPoint overlays a highlighted
 * marker for the chosen entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using clsImgAggrPrj;
using RemoteTrace;

namespace PointPickViewer
{
    public partial class fmMain : System.Windows.Forms.Form
    {
        #region --- SetPlotData ---
        /// <summary>
        /// Redraws the highlight for the idx-th plotted entry on the point-pick chart. Any earlier
        /// highlight series and legends are removed first, so at most one marker of each kind
        /// exists. With bSelectOn false or a negative idx the method only clears. Errors while
        /// adding series come back as text in retErr rather than being thrown.
        /// </summary>
        private void SelectPoint(int idx, bool bSelectOn, ref string retErr)
        {
            retErr = "";
            // With no point data there is nothing to highlight, and any old markers are left in
            // place.
            if (m_cPointData.arrData.Length == 0)
            {
                return;
            }

            // 選択値削除
            int iIndex = chtPointPick.Series.IndexOf("ActivePointPick");
            if (iIndex >= 0)
            {
                chtPointPick.Series.RemoveAt(iIndex);
            }
            iIndex = chtPointPick.Legends.IndexOf("ActivePointPick");
            if (iIndex >= 0)
            {
                chtPointPick.Legends.RemoveAt(iIndex);
            }
            iIndex = chtPointPick.Series.IndexOf("ActiveTransmittance");
            if (iIndex >= 0)
            {
                chtPointPick.Series.RemoveAt(iIndex);
            }
            iIndex = chtPointPick.Legends.IndexOf("ActiveTransmittance");
            if (iIndex >= 0)
            {
                chtPointPick.Legends.RemoveAt(iIndex);
            }

            // プロット表示
            int id = -1;
            double col1 = 0d;
            double col2 = 0d;
            double dTransmittance = 0d;
            try
            {
                if (bSelectOn && idx >= 0)
                {
                    // idx counts only entries with PlotFlg set, and GetPlotPointData maps it to
                    // the matching array entry. An idx beyond the plotted count leaves col2 and
                    // dTransmittance at 0.
                    GetPlotPointData(idx, ref id, ref col1, ref col2, ref dTransmittance);
                    // m_emGraphSwitch is tested as a bit set, so both markers can be drawn
                    // together when both bits are on.
                    if ((m_emGraphSwitch & emGraphSwitch.PointPick) > 0)
                    {
                        // Each highlight is a one-point series with a size 8 circle marker, hidden
                        // from the legend.
                        Series cLine = new Series();
                        cLine.YAxisType = AxisType.Primary;
                        cLine.Name = "ActivePointPick";
                        cLine.Legend = "";
                        cLine.IsVisibleInLegend = false;
                        cLine.Color = Color.Lime;
                        // The marker's X is idx + 1, a 1-based position, and its Y is the entry's
                        // Col2 on the primary axis.
                        cLine.Points.AddXY(idx + 1, col2);
                        cLine.ChartType = SeriesChartType.Line;
                        cLine.MarkerStyle = MarkerStyle.Circle;
                        cLine.MarkerSize = 8;
                        chtPointPick.Series.Add(cLine);
                    }
                    // A transmittance of 0 or less draws no transmittance marker, even when that
                    // graph is switched on.
                    if ((m_emGraphSwitch & emGraphSwitch.Transmittance) > 0 && dTransmittance > 0)
                    {
                        Series cLine = new Series();
                        // Drawn on the secondary axis, the same axis as the Transmittance series
                        // built by GetSeriesTransmittance.
                        cLine.YAxisType = AxisType.Secondary;
                        cLine.Name = "ActiveTransmittance";
                        cLine.Legend = "";
                        cLine.IsVisibleInLegend = false;
                        cLine.Color = Color.Magenta;
                        cLine.Points.AddXY(idx + 1, dTransmittance);
                        cLine.ChartType = SeriesChartType.Line;
                        cLine.MarkerStyle = MarkerStyle.Circle;
                        cLine.MarkerSize = 8;
                        chtPointPick.Series.Add(cLine);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Only exceptions from building the markers are caught; the removals above run
                // outside the try.
                retErr = ex.Message;
            }
        }

        /// <summary>
        /// Finds the idx-th entry of m_cPointData.arrData among those with PlotFlg set and returns
        /// its Id, Col1, Col2 and transmittance. Example: with PlotFlg values of true, false, true,
        /// idx 1 skips j = 1 and returns entry j = 2. Outputs are reset first, so when nothing
        /// matches Id stays -1 and the values stay 0.
        /// </summary>
        private void GetPlotPointData(int idx, ref int retId, ref double retCol1, ref double retCol2, ref double retTransmittance)
        {
            retId = -1;
            retCol1 = 0d;
            retCol2 = 0d;
            retTransmittance = 0d;

            int plot = 0;
            for (int j = 0; j < m_cPointData.arrData.Length; j++)
            {
                // plot only advances on plotted entries, which is what makes idx a position among
                // plotted entries rather than an array index.
                if (m_cPointData.arrData[j].PlotFlg)
                {
                    if (idx == plot)
                    {
                        retId = m_cPointData.arrData[j].Id;
                        retCol1 = m_cPointData.arrData[j].Data.Col1;
                        retCol2 = m_cPointData.arrData[j].Data.Col2;
                        retTransmittance = m_cPointData.arrData[j].Transmittance;
                        break;
                    }
                    plot++;
                }
            }
        }
        #endregion

        #region --- SetData ---
        /// <summary>
        /// Loads a new file set and redraws everything while the form is locked and a busy panel is
        /// shown. The list is sorted by clsCommonUtil.sortList before loading, and a sort failure
        /// shows the error and restores the form. When EntryPlotFileList fails, the lock and the
        /// panel are still released at the end.
        /// </summary>
        private void SetFileList(string[] arrFileList)
        {
            pnlAction_SetVisible(true, "Drawing ...");

            LockControl(true);

            // RowEnter is detached during loading and re-attached on the success path, or when the
            // sort fails.
            dgvFileList.RowEnter -= new DataGridViewCellEventHandler(dgvFileList_RowEnter); // データ処理中にイベントに入らないようにする。（処理と同時にイベントが入ることがあるため、これを入れる。

            List<string> list = new List<string>();
            string err = "";
            if (!clsCommonUtil.sortList(arrFileList, ref list, ref err))
            {
                clsCommonUtil.showMsg(err, 0);
                dgvFileList.RowEnter += new DataGridViewCellEventHandler(dgvFileList_RowEnter);
                LockControl(false);
                pnlAction_SetVisible(false, "");
                return;
            }

            // The main chart index is reset before loading, whatever the load outcome.
            m_iShowMainChIndex = 0;
            if (EntryPlotFileList(list.ToArray()))
            {
                // 初期化
                m_bSelectPlotOn = false;
                // Selection state is reset so no highlight or previous index from the earlier file
                // set carries over.
                m_iSelectBefIndex = -1;

                // プロット
                SetPointData();

                // データ一括追加
                SetData();

                // RowEnter is re-attached only after SetData has filled the grid, so filling the
                // grid does not fire the handler.
                dgvFileList.RowEnter += new DataGridViewCellEventHandler(dgvFileList_RowEnter);

                // ログ
                string strLog = "";
                strLog = "FileEntry --> ";
                // The log records the pick point and how many files were accepted. That count can
                // be lower than the number listed, because files of another output type are
                // skipped.
                strLog += "Pt=" + m_dPoint.ToString() + ", File=" + m_arrPlotData.Count.ToString() + "\r\n";
                txtLog_SetLog(strLog);
            }

            LockControl(false);

            pnlAction_SetVisible(false, "");
        }

        /// <summary>
        /// Redraws both charts and refreshes the grid and every info panel from the current
        /// m_arrPlotData and m_cPointData, showing a status message meanwhile. Passing -1 to
        /// SetDetailInfo puts the detail panel back to its default text.
        /// </summary>
        private void SetData()
        {
            // プロット描画
            string strStatusMsg = "Plot draw ...";
            SetStatuslbl(strStatusMsg);
            DrawMain();
            DrawPointPick();

            // 波長一覧
            dgvFileList_SetAll();

            // 選択点
            SetPickInfo(m_emOutputType, m_dPoint);

            // Index情報
            SetDetailInfo(-1);

            // メイン情報
            SetMainInfo();

            // 傾き
            pnlSlope_SetVisible(true);

            SetStatuslbl("");
        }

        /// <summary>
        /// Shows details and the highlight for a selected row; a negative index changes nothing.
        /// The highlight is drawn only while m_bSelectPlotOn is set; otherwise SelectPoint just
        /// clears the old one.
        /// </summary>
        private void SelectIndexControl(int iIndex)
        {
            if (iIndex >= 0)
            {
                // Index情報
                SetDetailInfo(iIndex);

                // 選択点
                string err = "";
                SelectPoint(iIndex, m_bSelectPlotOn, ref err);
            }
        }

        /// <summary>
        /// Fills the detail group from m_cPointData.arrData[iIndex], or with defaults when iIndex
        /// is negative. Here iIndex is a direct array index, not a plotted-only position as in
        /// GetPlotPointData. BeginUpdate and EndUpdate bracket every label change, so any new label
        /// code belongs between them.
        /// </summary>
        private void SetDetailInfo(int iIndex)
        {
            bool bDef = true;
            double col1 = 0d, col2 = 0d, transmittance = 0d;
            string strSelectFileName = DEF_STR;
            string strPlotData = DEF_STR;
            clsGuiUtil.BeginUpdate(grpDetail);
            if (iIndex >= 0)
            {
                // iIndex must be below the array length; only the lower bound is checked.
                col1 = m_cPointData.arrData[iIndex].Data.Col1;
                col2 = m_cPointData.arrData[iIndex].Data.Col2;
                transmittance = m_cPointData.arrData[iIndex].Transmittance;
                strSelectFileName = m_cPointData.arrData[iIndex].FileName;
                // The file id label is the text from GetDataId followed by a colon.
                strPlotData = GetDataId(m_cPointData.arrData[iIndex].Id) + ":";
                bDef = false;
            }
            // bDef tells each setter whether the values are real or just the zero defaults.
            lblQI_SetText(col1, true, bDef);
            lblQI_SetText(col2, false, bDef);
            lblTransmittance_SetText(transmittance, bDef);
            lblFile.Text = strSelectFileName;
            lblFileId.Text = strPlotData;
            clsGuiUtil.EndUpdate(grpDetail);
        }

        /// <summary>
        /// Shows the pick point with the format from getFormatToString(7), the output type name and
        /// the lblH_Q value. The emOutput argument only decides whether a type name is shown; the
        /// name itself and lblH_Q both come from m_emOutputType. The -1 cast is the undefined
        /// output type, which leaves DEF_STR in the label.
        /// </summary>
        private void SetPickInfo(emOutputType emOutput, double dPointPick, bool bDef = false)
        {
            // 選択点
            clsGuiUtil.lbl_SetTextDouble(lblPoint, dPointPick, clsCommonUtil.getFormatToString(7), false);

            // 出力タイプ
            string strOutpuType = DEF_STR;
            if (!emOutput.Equals((emOutputType)(-1)))
            {
                strOutpuType = GetOutputTypeString(m_emOutputType);
            }
            lblOutputType.Text = strOutpuType;

            // ヘキサゴン数
            lblH_Q_SetText(m_emOutputType, false);
        }

        /// <summary>
        /// Builds the PointPick series with one point per entry that has PlotFlg set. Each point
        /// sits at X = array index + 1 and Y = the entry's Data.Col2, labelled by GetDataId. A null
        /// input returns null. Because X comes from the full array index, unplotted entries leave
        /// gaps in X.
        /// </summary>
        private Series GetSeriesPointPickData(clsPlotPointData cPlotData)
        {
            if (cPlotData == null)
            {
                return null;
            }
            Series cLine = new Series();
            cLine.Name = "PointPick";
            cLine.LegendText = cLine.Name;
            cLine.IsVisibleInLegend = true;
            cLine.YAxisType = AxisType.Primary;
            for (int i = 0; i < cPlotData.arrData.Length; i++)
            {
                // プロット表示
                if (cPlotData.arrData[i].PlotFlg)
                {
                    // Data must not be null here; GetPointParam leaves it null for a file with no
                    // points.
                    cLine.Points.AddXY(i + 1, cPlotData.arrData[i].Data.Col2);
                    cLine.Points[cLine.Points.Count - 1].AxisLabel = GetDataId(cPlotData.arrData[i].Id);
                }
            }
            cLine.Color = Color.DarkCyan;
            // The line type depends on the total entry count, not on how many are plotted: 76 or
            // more entries use FastLine, 75 or fewer use Line.
            if (cPlotData.arrData.Length > 75)
            {
                cLine.ChartType = SeriesChartType.FastLine;
            }
            else
            {
                cLine.ChartType = SeriesChartType.Line;
            }
            cLine.BorderWidth = 2;
            cLine.MarkerSize = 6;
            cLine.MarkerStyle = MarkerStyle.Circle;
            return cLine;
        }

        /// <summary>
        /// Same layout as GetSeriesPointPickData, but it plots each plotted entry's Transmittance
        /// on the secondary axis, so its scale is independent of Col2.
        /// </summary>
        private Series GetSeriesTransmittance(clsPlotPointData cPlotData)
        {
            if (cPlotData == null)
            {
                return null;
            }
            Series cLine = new Series();
            cLine.Name = "Transmittance";
            cLine.LegendText = cLine.Name;
            cLine.IsVisibleInLegend = true;
            cLine.YAxisType = AxisType.Secondary;
            for (int i = 0; i < cPlotData.arrData.Length; i++)
            {
                // プロット表示
                if (cPlotData.arrData[i].PlotFlg)
                {
                    cLine.Points.AddXY(i + 1, cPlotData.arrData[i].Transmittance);
                    cLine.Points[cLine.Points.Count - 1].AxisLabel = GetDataId(cPlotData.arrData[i].Id);
                }
            }
            cLine.Color = Color.DarkOrchid;
            if (cPlotData.arrData.Length > 75)
            {
                cLine.ChartType = SeriesChartType.FastLine;
            }
            else
            {
                cLine.ChartType = SeriesChartType.Line;
            }
            cLine.BorderWidth = 2;
            cLine.MarkerSize = 6;
            cLine.MarkerStyle = MarkerStyle.Circle;
            return cLine;
        }

        #region メイン描画用(共通)
        /// <summary>
        /// Returns, for each index i, a step value between point i and i + 1. The step is the
        /// LogCol2 difference when both Col2 values are positive, 1 when Col2 changes sign, and 0
        /// otherwise, which covers zeros and two negative values. The last slot has no successor
        /// and stays 0. Example: LogCol2 of 1.0 then 2.5, with both Col2 positive, gives 1.5.
        /// </summary>
        private double[] GetDifferentialData(clsData[] arrData)
        {
            double[] arryDiff = new double[arrData.Length];
            // The loop stops one short so arrData[i + 1] stays in range; an empty array returns an
            // empty result.
            for (int i = 0; i < arrData.Length - 1; i++)
            {
                double dDiff = 0;
                if (arrData[i + 1].Col2 > 0 && arrData[i].Col2 > 0)
                {
                    dDiff = arrData[i + 1].LogCol2 - arrData[i].LogCol2;
                }
                else if ((arrData[i + 1].Col2 < 0 && arrData[i].Col2 > 0) || (arrData[i + 1].Col2 > 0 && arrData[i].Col2 < 0))
                {
                    dDiff = 1;
                }

                arryDiff[i] = dDiff;
            }
            return arryDiff;
        }

        /// <summary>
        /// 規定値以上の値
        /// </summary>
        private bool[] GetNonThinningOutFlg(double[] arrData)
        {
            // Marks steps that are large enough to keep when thinning. A flag is true when the
            // value is non-zero and log10 of its magnitude exceeds -0.1, that is, a magnitude
            // above about 0.794. Example: 1.5 and -1 are kept and 0.5 is not. A sign-change step
            // of 1 is always kept.
            bool[] arrRet = new bool[arrData.Length];
            for (int i = 0; i < arrData.Length; i++)
            {
                bool bFlg = false;
                double dVal = arrData[i];
                if (dVal != 0)
                {
                    if (Math.Log10(Math.Abs(dVal)) > -0.1)                                     //　-0.1≦A≦0.1でないもの
                    {
                        bFlg = true;
                    }
                }
                arrRet[i] = bFlg;
            }
            return arrRet;
        }

        /// <summary>
        /// Widens each true flag into a window of up to 40 indexes before it and 39 after it. The
        /// flagged index itself is marked, plus every index in the window where arrReference is
        /// non-zero. After one window the loop jumps to its end, so later flags inside that window
        /// do not open windows of their own. Example: with length 100, a flag at 10 gives a window
        /// from 0 to 49, and scanning resumes at 50.
        /// </summary>
        private bool[] GetMarginIndex(bool[] arrData, double[] arrReference)
        {
            bool[] arrRet = new bool[arrData.Length];
            int num = 40;
            for (int i = 0; i < arrData.Length; i++)
            {
                if (arrData[i])
                {
                    arrRet[i] = true;
                    int iS = i - num;
                    int iE = i + num;
                    if (iS < 0)
                    {
                        iS = 0;
                    }
                    if (iE >= arrData.Length)
                    {
                        // iE is an exclusive end, so clamping it to the length keeps j inside the
                        // array.
                        iE = arrData.Length;
                    }
                    for (int j = iS; j < i; j++)
                    {
                        if (arrReference[j] != 0)
                        {
                            arrRet[j] = true;
                        }
                    }
                    for (int j = i; j < iE; j++)
                    {
                        if (arrReference[j] != 0)
                        {
                            arrRet[j] = true;
                        }
                    }
                    // Set to the window's last index so that the loop's increment continues just
                    // past the window.
                    i = iE - 1;
                }
            }
            return arrRet;
        }

        /// <summary>
        /// Counts true flags; GetSeriesMainData divides this by the file length to get the share of
        /// points the thinning flags keep.
        /// </summary>
        private int GetEnableNum(bool[] arrData)
        {
            int iNum = 0;
            for (int i = 0; i < arrData.Length; i++)
            {
                if (arrData[i])
                {
                    iNum++;
                }
            }
            return iNum;
        }

        /// <summary>
        /// Counts entries whose Col1 lies within cRange, both ends included. With an open range of
        /// double.MinValue to double.MaxValue, every finite Col1 counts.
        /// </summary>
        private int GetRangeDataNum(clsDblRange cRange, clsData[] arrData)
        {
            int iNum = 0;
            for (int i = 0; i < arrData.Length; i++)
            {
                if (arrData[i].Col1 >= cRange.Min && arrData[i].Col1 <= cRange.Max)
                {
                    iNum++;
                }
            }
            return iNum;
        }

        /// <summary>
        /// Thinning flags for one file: steps from GetDifferentialData filtered by size, plus any
        /// point whose Y equals m_cMainYRange.Max exactly, so the top of the Y range is never
        /// thinned out. m_bLogY decides whether LogCol2 or Col2 is compared.
        /// </summary>
        private bool[] GetNonThinningOutFlg(clsData[] arrData)
        {
            double[] arrDiff = GetDifferentialData(arrData);
            bool[] arrRet = GetNonThinningOutFlg(arrDiff);
            for (int i = 0; i < arrRet.Length; i++)
            {
                if (m_bLogY)
                {
                    if (arrData[i].LogCol2 == m_cMainYRange.Max)
                    {
                        arrRet[i] = true;
                    }
                }
                else
                {
                    if (arrData[i].Col2 == m_cMainYRange.Max)
                    {
                        arrRet[i] = true;
                    }
                }
            }
            return arrRet;
        }
        #endregion

        /// <summary>
        /// Builds the main-chart series for file idx, named after its file, within m_cMainXRange.
        /// Files with fewer than 100 points in range are drawn whole; larger files keep flagged
        /// points plus a sampled share of the rest. retAtention is set when the points that cannot
        /// be placed reach 80% of the file length, and retPointNum returns how many points were
        /// added.
        /// </summary>
        private Series GetSeriesMainData(int idx
                                        , bool bLogX
                                        , bool bLogY
                                        , int iRemainder
                                        , int iThinningOut
                                        , ref bool retAtention
                                        , ref int retPointNum
                                        )
        {
            retAtention = false;
            Series cLine = new Series(m_arrPlotData[idx].FileName);
            // The series starts with a point at X 0 with a NaN Y, ahead of all data points.
            // Because of it Points.Count is never 0, so retPointNum, not the series count, gives
            // the number of data points.
            cLine.Points.AddXY(0.0, double.NaN);

            double X = 0d, Y = 0d;
            // Unless m_cMainXRange gives valid bounds, the range stays open from double.MinValue
            // to double.MaxValue.
            double dMax = double.MaxValue;
            double dMin = double.MinValue;
            if (clsCommonUtil.checkDoubleValueEnable(m_cMainXRange.Min))
            {
                dMin = m_cMainXRange.Min;
            }
            if (clsCommonUtil.checkDoubleValueEnable(m_cMainXRange.Max))
            {
                dMax = m_cMainXRange.Max;
            }

            // Example: a file of 250 points gives iBreak 200.
            int iBreak = (int)Math.Round(m_arrPlotData[idx].arrData.Length * 0.8, 0);
            int iErrCount = 0;
            int iHitCount = 0;
            int iRemCount = 0;
            bool[] arrEnable = null;
            // 小さすぎたら、すべて出す
            if (GetRangeDataNum(new clsDblRange(dMin, dMax), m_arrPlotData[idx].arrData) < 100)
            {
                // With every flag true the sampling step is never consulted, and iRemCount stays
                // 0.
                arrEnable = new bool[m_arrPlotData[idx].arrData.Length];
                for (int i = 0; i < arrEnable.Length; i++)
                {
                    arrEnable[i] = true;
                }
            }
            else
            {
                // 傾きがあるところはすべて出す
                arrEnable = GetNonThinningOutFlg(m_arrPlotData[idx].arrData);

                // iRemCount is the sampling step used further down; a value of 0 or 1 turns
                // sampling off.
                iRemCount = 100; // 100pt分描画

                // int数少なかったら、差分の±40データ描画
                double d = (double)GetEnableNum(arrEnable) / m_arrPlotData[idx].arrData.Length;
                if (d < 0.1)
                {
                    double[] arrDiff = GetDifferentialData(m_arrPlotData[idx].arrData);
                    arrEnable = GetMarginIndex(arrEnable, arrDiff);

                    // The share is measured again after the margins are added, to choose between
                    // the default step and 25.
                    d = (double)GetEnableNum(arrEnable) / m_arrPlotData[idx].arrData.Length;
                    if (d < 0.1)
                    {
                        iRemCount = 25; // 25ptに間引く
                    }
                }
                // int数多かったら、間引きしない
                else if (d > 0.5)
                {
                    iRemCount = 0;
                }
            }
            // GetIndexApproxQ returns -1 for the open bounds, so those fall back to the first and
            // last index below.
            int iStart = GetIndexApproxQ(dMin, m_arrPlotData[idx].arrData); // dMin以上を描画開始
            int iEnd = GetIndexApproxQ(dMax, m_arrPlotData[idx].arrData); // dMax以下を描画終端
            if (iStart < 0)
            {
                iStart = 0;
            }
            if (iEnd < 0)
            {
                iEnd = m_arrPlotData[idx].arrData.Length - 1;
            }
            // Walking backwards adds points from high to low index, so the series' point order
            // runs opposite to arrData.
            for (int i = iEnd; i >= iStart; i--)  // 逆から描画する
            {
                bool bDraw = false;
                // The NUM_CHT_MAIN_STEP indexes at each end of the range are always drawn, so
                // thinning never cuts the visible ends.
                if (i <= iEnd && i > iEnd - NUM_CHT_MAIN_STEP)            // 最後
                {
                    bDraw = true;
                }
                else if (i < (iStart + NUM_CHT_MAIN_STEP) && i >= iStart)  // 一番最初
                {
                    bDraw = true;
                }
                else if (arrEnable[i])                                         // 非間引き
                {
                    bDraw = true;
                }
                else if (2 <= iRemCount)
                {
                    // A fresh GetRamdomInt(0) value is taken for every point. The point is kept
                    // when its index and that value have the same remainder modulo iRemCount.
                    int ires = GetRamdomInt(0);
                    if (i % iRemCount == ires % iRemCount)
                    {
                        bDraw = true;
                    }
                }


                X = 0d;
                Y = 0d;
                Color cl = Color.Empty;
                // Every point goes through GetMainPoint, drawn or not, so iErrCount counts all
                // unplaceable points in range.
                if (GetMainPoint(m_arrPlotData[idx].arrData[i]
                                , bLogX
                                , bLogY
                                , ref X
                                , ref Y
                                , ref cl
                                ))
                {
                    if (bDraw)
                    {
                        cLine.Points.AddXY(X, Y);
                        // Line, marker and marker border all take the band colour from
                        // GetPointColor, so each segment is coloured by its point's Col2.
                        cLine.Points[cLine.Points.Count - 1].Color = cl;
                        cLine.Points[cLine.Points.Count - 1].MarkerColor = cl;
                        cLine.Points[cLine.Points.Count - 1].MarkerBorderColor = cl;
                        cLine.Points[cLine.Points.Count - 1].MarkerBorderWidth = 1;
                        ++iHitCount;
                    }
                }
                else
                {
                    iErrCount++;
                }
            }
            // iErrCount covers only iStart to iEnd, while iBreak is based on the whole file
            // length.
            if (iErrCount >= iBreak)
            {
                retAtention = true;
            }
            cLine.ChartType = SeriesChartType.Line;
            int wh = 0;
            wh = 1;
            cLine.BorderWidth = wh;
            retPointNum = iHitCount;
            return cLine;
        }

        /// <summary>
        /// Returns the index whose Col1 is nearest to dQ, or -1. dValue keeps the signed
        /// difference, so once a difference of zero or less is stored, no later point can replace
        /// it; for ascending Col1 the result is still the nearest point. For dQ of double.MinValue
        /// or double.MaxValue, the absolute difference evaluates to double.MaxValue for ordinary
        /// Col1 values. That is not less than the start value, so -1 is returned.
        /// </summary>
        private int GetIndexApproxQ(double dQ, clsData[] arrData)
        {
            double dCompare;
            double dValue = double.MaxValue;
            int iRet = -1;
            int idx = -1;
            for (int i = 0; i < arrData.Length; i++)
            {
                dCompare = dQ - arrData[i].Col1;
                if (Math.Abs(dCompare) < dValue)
                {
                    dValue = dCompare;
                    idx = i;
                }
            }
            if (idx >= 0)
            {
                iRet = idx;
            }
            return iRet;
        }

        /// <summary>
        /// Converts one data point to chart coordinates. It returns false when LogCol2 fails
        /// checkDoubleValueEnable, or when the X value for the chosen scale fails it. LogCol2 is
        /// checked even when bLogY is false, so such points are dropped from a linear plot too. X
        /// and Y come from the log or linear fields as bLogX and bLogY choose, but the colour
        /// always uses linear Col2, and retColor is left untouched on rejection.
        /// </summary>
        private bool GetMainPoint(clsData cData
                       , bool bLogX, bool bLogY
                       , ref double retX, ref double retY
                       , ref Color retColor
                       )
        {
            bool bRet = false;
            retX = 0;
            retY = 0;

            // Y件数が0のものは描画しない
            if (clsCommonUtil.checkDoubleValueEnable(cData.LogCol2))
            {
                // 点が有効かチェックする
                bool bRenge = false;
                if (bLogX)
                {
                    if (clsCommonUtil.checkDoubleValueEnable(cData.LogCol1))
                    {
                        bRenge = true;
                    }
                }
                else
                {
                    if (clsCommonUtil.checkDoubleValueEnable(cData.Col1))
                    {
                        bRenge = true;
                    }
                }

                if (bRenge)
                {
                    if (bLogX)
                    {
                        retX = cData.LogCol1;
                    }
                    else
                    {
                        retX = cData.Col1;
                    }

                    if (bLogY)
                    {
                        retY = cData.LogCol2;
                    }
                    else
                    {
                        retY = cData.Col2;
                    }

                    retColor = GetPointColor(cData.Col2);
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Averages Y over m_arrPlotData items from iStart up to but not including iLast. It pools
        /// the totals and counts that each item's GetTotalY reports within cRangeX, and items
        /// reporting a count of zero or less add nothing. With no counted points it returns 0 and
        /// sets retTotalCount to 0. Example: totals of 30 over 3 points and 70 over 7 give 100 / 10
        /// = 10.
        /// </summary>
        private double GetDataAverageY(bool bLog, clsDblRange cRangeX, int iStart, int iLast, ref int retTotalCount)
        {
            int iCount = 0;
            int iRetCount = 0;
            retTotalCount = 0;
            // すべてのデータの平均値を算出
            double dSum = 0;
            double dRetSum = 0;
            double dRetAve = 0;
            for (int i = iStart; i < iLast; i++)
            {
                dRetSum = m_arrPlotData[i].GetTotalY(bLog, cRangeX, ref iRetCount);
                if (iRetCount > 0)
                {
                    dSum += dRetSum;
                    iCount += iRetCount;
                }
            }
            if (iCount > 0)
            {
                dRetAve = dSum / iCount;
                retTotalCount = iCount;
            }
            return dRetAve;

        }

        /// <summary>
        /// Population standard deviation of positive Col2 values across all files, around the
        /// linear average from GetDataAverageY. The X range passed there runs from the first file's
        /// first Col1 to its last. Returns -1 when there are no files or no counted points.
        /// Example: values 2 and 4 with an average of 3 give sqrt(2 / 2) = 1.
        /// </summary>
        private double GetDataStdDivY()
        {
            double dRetStd = -1; // 単位なし
            int iTotal = 0;

            if (m_arrPlotData.Count > 0)
            {
                // The first file's arrData must not be empty, since its first and last entries are
                // read.
                clsDblRange cRange = new clsDblRange(m_arrPlotData[0].arrData[0].Col1
                                                    , m_arrPlotData[0].arrData[m_arrPlotData[0].arrData.Length - 1].Col1
                                                    );
                // 平均を求める
                double dAve = GetDataAverageY(false, cRange, 0, m_arrPlotData.Count, ref iTotal);

                // 標準偏差
                double dPow = 0;
                if (iTotal > 0)
                {
                    for (int i = 0; i < m_arrPlotData.Count; i++)
                    {
                        for (int j = 0; j < m_arrPlotData[i].arrData.Length; j++)
                        {
                            double dVal = 0;
                            // Col1:波長　Col2:強度
                            if (m_arrPlotData[i].arrData[j].Col2 > 0)
                            {
                                dVal = m_arrPlotData[i].arrData[j].Col2;
                                dPow += Math.Pow(dAve - dVal, 2);
                            }
                        }
                    }
                    // 標準偏差
                    dRetStd = Math.Sqrt(dPow / iTotal);
                }
            }
            return dRetStd;
        }

        /// <summary>
        /// Caches the value in m_dMainPlotColorStdDiv, which GetPointColor uses as the width of its
        /// lowest colour band, so it has to run after the files are loaded.
        /// </summary>
        private void SetMainPlotStdDiv()
        {
            m_dMainPlotColorStdDiv = GetDataStdDivY();
        }

        /// <summary>
        /// Picks a table colour by index, wrapping with modulo the table length; -1 gives
        /// Color.Empty. Example: with 10 table entries, idx 13 uses entry 3.
        /// </summary>
        private Color GetPlotColor(int idx)  // idx=0の時はハズレ値なので、色の変化が少ない
        {
            Color colRet = Color.Empty;

            if (idx != -1)
            {
                clsColorInfo cColor = CLS_COLORTABLE.getColorInfo(idx % (CLS_COLORTABLE.m_arrColorIndex.Length));
                colRet = Color.FromArgb(cColor.Alpha, cColor.R, cColor.G, cColor.B);
            }

            return colRet;
        }

        /// <summary>
        /// Maps a Col2 value to one of CLS_COLORTABLE's colours. Values up to Min plus the cached
        /// standard deviation get the last colour. The rest of m_cMainColorRange is cut into
        /// ColorCount equal bands, where higher values get lower colour indexes and values at or
        /// above Max get 0. Example: Min 0, Max 100, deviation 10 and 9 colours give bands 10 wide,
        /// so 55 falls in band 4 and maps to index 9 - 5 = 4, while 5 maps to 8.
        /// </summary>
        private Color GetPointColor(double dData)
        {
            Color colRet = Color.Empty;

            double dRange = m_cMainColorRange.Max - m_cMainColorRange.Min;
            double dStdDiv = m_dMainPlotColorStdDiv;

            double dDiv = (dRange - dStdDiv) / CLS_COLORTABLE.ColorCount;
            int iRet = -1;

            if (dData < m_cMainColorRange.Min + dStdDiv)
            {
                iRet = CLS_COLORTABLE.ColorCount - 1;
            }
            else
            {
                for (int i = 0; i < CLS_COLORTABLE.ColorCount; i++)
                {
                    double dLoRange = m_cMainColorRange.Min + dStdDiv + dDiv * (i);
                    double dHiRange = 0;
                    dHiRange = m_cMainColorRange.Min + dStdDiv + dDiv * (i + 1);
                    // The top band ends at Max itself, so rounding in dDiv cannot leave a gap just
                    // below Max.
                    if (i == CLS_COLORTABLE.ColorCount - 1)
                    {
                        dHiRange = m_cMainColorRange.Max;
                    }
                    if (dLoRange <= dData && dData < dHiRange)
                    {
                        iRet = CLS_COLORTABLE.ColorCount - (i + 1);
                        break;
                    }
                }

                // These overrides apply after the loop. They catch the lower boundary and any
                // value at or above Max, which the half-open band test would miss.
                if (dData <= m_cMainColorRange.Min + dStdDiv)
                {
                    iRet = CLS_COLORTABLE.ColorCount - 1;
                }
                else if (dData >= m_cMainColorRange.Max)
                {
                    iRet = 0;
                }
            }

            // An index still out of range shows an error message and leaves the result as
            // Color.Empty.
            if (iRet < 0 || iRet >= CLS_COLORTABLE.ColorCount)
            {
                clsCommonUtil.showMsg("Err!", 0);
            }
            else
            {
                clsColorInfo cColor = CLS_COLORTABLE.getColorInfo(iRet);
                colRet = Color.FromArgb(cColor.Alpha, cColor.R, cColor.G, cColor.B);
            }
            string strTest = "StdDiv: " + m_dMainPlotColorStdDiv.ToString() 
                            + " Data: " + dData.ToString() 
                            + " Index: " + iRet.ToString()
                            ;

            return colRet;
        }

        /// <summary>
        /// Collects the second-column values of the debug send grid as text, skipping rows whose
        /// cell is null.
        /// </summary>
        string[] GetDebugSendFile()
        {
            List<string> list = new List<string>();
            for (int i = 0; i < dgvDebugSendData.Rows.Count; i++)
            {
                if (dgvDebugSendData.Rows[i].Cells[1].Value != null)
                {
                    list.Add(dgvDebugSendData.Rows[i].Cells[1].Value.ToString());
                }
            }
            return list.ToArray();
        }

        #region ビットマップ取得
        /// <summary>
        /// Draws a colour swatch for table index color: a white bitmap 15 pixels wide and
        /// NUM_CHT_MAIN_STEP high, with a 13 by 8 block inset by one pixel. The Graphics and brush
        /// are disposed here, and the bitmap is returned to the caller.
        /// </summary>
        private Bitmap GetSampleBmp(int color)
        {
            Color cl = Color.Empty;

            {
                cl = GetPlotColor(color);
            }

            Bitmap bmp = new Bitmap(15, NUM_CHT_MAIN_STEP);
            using (Graphics g = Graphics.FromImage(bmp))
            using (SolidBrush brush = new SolidBrush(cl))
            {
                g.FillRectangle(Brushes.White, 0, 0, 15, NUM_CHT_MAIN_STEP);
                g.FillRectangle(brush, 1, 1, 13, 8);
            }
            return bmp;
        }
        #endregion

        #endregion

        #region --- ユーティリティー ---
        /// <summary>
        /// Returns a power of ten taken from the decimal position of the first significant digit of
        /// value, passed through correctErrorValue. In exponent form the number after E- is used,
        /// so 1.5E-05 gives 10^5. Otherwise the position of the first non-zero digit after the
        /// point is used, so 0.005 gives 10^3. A value with a non-zero digit before the point, such
        /// as 12.5, gives 10^0.
        /// </summary>
        private double GetDecimalPlases(double value)
        {
            string strVal = value.ToString();
            int i = 0;
            // Only negative exponents take this branch; a string containing E+ goes through the
            // digit scan instead.
            if (Regex.IsMatch(strVal, @"E-\d{1,}"))
            {
                int iVal = strVal.IndexOf("E-");
                int.TryParse(strVal.Substring(iVal, strVal.Length - iVal).Replace("E-", ""), out i);
            }
            else
            {
                int iPoint = strVal.IndexOf(".");
                int iVal = 0;
                for (int j = 0; j < strVal.Length; j++)
                {
                    if (j != iPoint)
                    {
                        // Characters that are not digits fail TryParse and leave iVal at 0, so a
                        // minus sign is skipped like a zero.
                        int.TryParse(strVal.Substring(j, 1), out iVal);
                        if (iVal > 0)
                        {
                            i = j;
                            break;
                        }
                    }
                }
                if (i > iPoint)
                {
                    i = i - iPoint;
                }
            }
            return clsCommonUtil.correctErrorValue(System.Math.Pow(10, i));
        }

        /// <summary>
        /// Stores the pixel rectangle of the point-pick chart's plot area in
        /// POINTPICK_PLT_AREA_PX_ST and POINTPICK_PLT_AREA_PX_LT. If any axis bound is not valid,
        /// the method returns and the stored values keep their previous contents.
        /// </summary>
        private void GetPlotExAreaSize()
        {
            Axis xAxis = chtPointPick.ChartAreas[0].AxisX;
            Axis yAxis = chtPointPick.ChartAreas[0].AxisY;
            double x1 = xAxis.Minimum;
            double y1 = yAxis.Minimum;
            double x2 = xAxis.Maximum;
            double y2 = yAxis.Maximum;
            if (!clsCommonUtil.checkDoubleValueEnable(x1)
                || !clsCommonUtil.checkDoubleValueEnable(x2)
                || !clsCommonUtil.checkDoubleValueEnable(y1)
                || !clsCommonUtil.checkDoubleValueEnable(y2)
                )
            {
                return;
            }

            // Pixel Y grows downward, so the Y minimum maps to the larger pixel value; each pair
            // passes through checkMaxMin before it is stored.
            x1 = xAxis.ValueToPixelPosition(x1);
            x2 = xAxis.ValueToPixelPosition(x2);
            y1 = yAxis.ValueToPixelPosition(y1);
            y2 = yAxis.ValueToPixelPosition(y2);
            clsCommonUtil.checkMaxMin(ref x2, ref x1);
            clsCommonUtil.checkMaxMin(ref y2, ref y1);

            POINTPICK_PLT_AREA_PX_ST.X = (float)(x1);
            POINTPICK_PLT_AREA_PX_LT.X = (float)(x2);
            POINTPICK_PLT_AREA_PX_ST.Y = (float)(y1);
            POINTPICK_PLT_AREA_PX_LT.Y = (float)(y2);
        }

        /// <summary>
        /// Creates a new clsConfigProcess on each call to look up the display name.
        /// </summary>
        private string GetOutputTypeString(emOutputType emType)
        {
            return new clsConfigProcess().getOutputType(emType);
        }

        // データ管理ID
        private void SetDataId()
        {
            // Ids are 1-based list positions, so they match positions only until m_arrPlotData
            // next changes; EntryPlotFileList reassigns them after each load.
            for (int i = 0; i < m_arrPlotData.Count; i++)
            {
                m_arrPlotData[i].Id = i + 1;
            }
        }

        /// <summary>
        /// Checks the entry settings and collects every failure into retErr. A plot max of 0 fails.
        /// The range is checked only when either bound is positive, and then start must be below
        /// last. Example: 0 and 0 pass, while 5 and 3 fail, and so do 3 and 3.
        /// </summary>
        private bool CheckEntrySetting(ref string retErr)
        {
            bool bRet = true;
            retErr = "";
            if (ntbPlotMax.Value == 0)
            {
                bRet = false;
                retErr += "- Please entry Plot max num.\r\n";
            }

            double dStart = (double)ntbRangeStart.Value;
            double dLast = (double)ntbRangeLast.Value;
            if (dStart > 0 || dLast > 0)
            {
                if (dStart >= dLast)
                {
                    bRet = false;
                    retErr += "- Entry range value is invalid.\r\n";
                }
            }
            return bRet;
        }

        /// <summary>
        /// Accepts only files whose extension from getFileExtension equals ".dat". String Equals is
        /// ordinal and case-sensitive, so the result depends on the case that getFileExtension
        /// returns.
        /// </summary>
        private bool CheckEntryFile(string file, ref string retErr)
        {
            bool bRet = true;
            retErr = "";
            if (!clsCommonUtil.getFileExtension(file).Equals(".dat"))
            {
                bRet = false;
                retErr = "- This file is invalid.\r\n";
            }
            return bRet;
        }

        /// <summary>
        /// True as soon as any point entry has a positive transmittance; with no entries the result
        /// is false.
        /// </summary>
        private bool CheckTransmittanceEnable()
        {
            bool bRet = false;
            for (int i = 0; i < m_cPointData.arrData.Length; i++)
            {
                if (m_cPointData.arrData[i].Transmittance > 0)
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// データロード
        /// </summary>
        /// <param name="file"></param>
        /// <param name="emOutput">※出力形状、未定義なら-1</param>
        /// <returns></returns>
        public bool LoadPlotFile(string file
                                , emOutputType emOutput
                                , ref clsPlotData retData
                                , ref string retErr
                                )
        {
            // Tries LoadDatToSAngler first and, if that fails, LoadSubtractDataToAxis on a fresh
            // clsPlotData, so no partial state from the first attempt remains. Only the second
            // error is reported. A loaded file is returned only when emOutput is -1 or equals its
            // OutputType; a type mismatch returns false with an empty retErr.
            bool bRet = false;
            retErr = "";
            retData = null;
            string strErr = "";
            clsPlotData pltData = new clsPlotData();
            if (!clsDatUtil.LoadDatToSAngler(file, ref pltData, ref strErr))
            {
                pltData = new clsPlotData();
                strErr = "";
                if (!clsDatUtil.LoadSubtractDataToAxis(file, ref pltData, ref strErr))
                {
                    retErr = strErr;
                    return bRet;
                }
            }

            if (emOutput.Equals((emOutputType)(-1)))
            {
                bRet = true;
                retData = pltData;
            }
            else
            {
                if (emOutput.Equals(pltData.OutputType))
                {
                    bRet = true;
                    retData = pltData;
                }
            }
            // DoEvents keeps the form responsive during a long file list, which also lets queued
            // UI events run in the middle of loading.
            System.Windows.Forms.Application.DoEvents();
            return bRet;
        }

        /// <summary>
        /// Returns a new clsData holding Col1 and Col2 of the point whose Col1 is nearest to
        /// dValue; other fields are not copied. Ties keep the earlier point because the comparison
        /// is strict. An empty array leaves dComp at double.MaxValue and returns null.
        /// </summary>
        private clsData GetMainDataApproxmation(double dValue, clsPlotData cPlot)
        {
            clsData cRet = null;
            double dComp = double.MaxValue;
            double dVal = 0d;
            clsData cData = new clsData();
            for (int i = 0; i < cPlot.arrData.Length; i++)
            {
                dVal = System.Math.Abs(cPlot.arrData[i].Col1 - dValue);
                if (dComp > dVal)
                {
                    cData.Col1 = cPlot.arrData[i].Col1;
                    cData.Col2 = cPlot.arrData[i].Col2;
                    dComp = dVal;
                }
            }
            if (!dComp.Equals(double.MaxValue))
            {
                cRet = cData;
            }
            return cRet;
        }
        #endregion

        #region --- メインフォーム ---
        /// <summary>
        /// Copies a file's identity, flags and transmittance into a point entry, with Data set to
        /// its point nearest m_dPoint. Data is null for a file with no points.
        /// </summary>
        private clsPlotPointParam GetPointParam(clsPlotData cData)
        {
            return new clsPlotPointParam()
            {
                Id = cData.Id,
                OutputType = cData.OutputType,
                FileName = cData.FileName,
                PlotFlg = cData.PlotFlg,
                PlotMode = cData.PlotMode,
                Data = GetMainDataApproxmation(m_dPoint, cData),
                Transmittance = cData.Transmittance
            };
        }

        /// <summary>
        /// Returns the X range of the first file, from its first to its last Col1, rounded by
        /// getRoundNumeric. With no file loaded it returns false and sets both values to 0. Only
        /// the first file is consulted, and its first and last Col1 are taken as its bounds.
        /// </summary>
        private bool GetAllRangeX(ref double retMin, ref double retMax)
        {
            bool bRet = false;
            retMin = 0;
            retMax = 0;
            if (m_arrPlotData.Count > 0)
            {
                retMin = clsCommonUtil.getRoundNumeric(m_arrPlotData[0].arrData[0].Col1, 5, 2);
                retMax = clsCommonUtil.getRoundNumeric(m_arrPlotData[0].arrData[m_arrPlotData[0].arrData.Length - 1].Col1, 5, 1);
                bRet = true;
            }
            return bRet;
        }
        /// <summary>
        /// Reloads m_arrPlotData from the given files while showing progress. Both m_arrPlotData
        /// and m_cPointData are cleared before loading, so on failure they stay empty. A file
        /// without the .dat extension aborts the whole load with its message and adds nothing.
        /// Files that fail to load, or whose output type differs from the first loaded file, are
        /// skipped without a message.
        /// </summary>
        private bool EntryPlotFileList(string[] arrFile)
        {
            string msg = "";
            bool bRet = true;
            string methodName = "";

            methodName = "--> fEntryPlotFileList";
            Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.ffffff") + " " + methodName);


            List<clsPlotData> list = new List<clsPlotData>();
            list.Clear();
            // ロード
            string strStatusMsg = "File load ...";
            SetStatuslbl(strStatusMsg);
            tsProgress_Set(arrFile.Length, 0);
            tsProgress_Visible(true);
            m_arrPlotData.Clear();
            m_cPointData.ClearData();

            int j = 0;
            methodName = " -> fLoadPlotFile()";
            Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.ffffff") + " " + methodName);
            foreach (string file in arrFile)
            {
                msg = "";
                if (CheckEntryFile(file, ref msg))
                {
                    msg = "";
                    clsPlotData dat = null;
                    emOutputType outpuType = (emOutputType)(-1);
                    // The first file loaded fixes the output type, and every later file must match
                    // it to be added.
                    if (list.Count > 0)
                    {
                        outpuType = list[0].OutputType;
                    }

                    if (LoadPlotFile(file, outpuType, ref dat, ref msg))
                    {
                        list.Add(dat);
                    }
                }
                else
                {
                    bRet = false;
                    // Files after the rejected one are not examined, and the partial list is
                    // discarded.
                    break;
                }

                System.Windows.Forms.Application.DoEvents();
                //処理が行われた件数をProgressBarに反映
                tsProgress_Update(++j);
            }

            if (bRet)
            {
                tsProgress_Update(arrFile.Length);
                methodName = " <- fLoadPlotFile()";
                Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.ffffff") + " " + methodName);

                // Files are added only after the loop, so m_arrPlotData is never left partly
                // filled.
                m_arrPlotData.AddRange(list);
                
                // m_emOutputType is taken from the first file only while it is still undefined; an
                // existing value is kept even when the loaded files have another type.
                if (m_emOutputType.Equals((emOutputType)(-1)) && m_arrPlotData.Count > 0)
                {
                    m_emOutputType = m_arrPlotData[0].OutputType;
                }
                
                // Both calls need the final file list, and GetPointColor depends on the cached
                // deviation when the charts are drawn.
                SetMainPlotStdDiv();
                SetDataId();

                SetStatuslbl("");
                tsProgress_Visible(false);

                methodName = "<-- fEntryPlotFileList";
                Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.ffffff") + " " + methodName);
            }
            else
            {
                // msg still holds the extension error from CheckEntryFile at this point.
                clsCommonUtil.showMsg(msg, 0);
                SetStatuslbl("");
                tsProgress_Visible(false);

                methodName = " <- fLoadPlotFile(): ERROR";
                Console.WriteLine(clsCommonUtil.getDate("yyyy/MM/dd", "HH:mm:ss.ffffff") + " " + methodName);
            }
            return bRet;
        }
        #endregion
    }
}
