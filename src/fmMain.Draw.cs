/*
 * Draws two charts on the main form: a line chart of several plot channels (chtMain) and a
 * point-pick chart (chtPointPick) that can also carry a transmittance series on its secondary Y
 * axis. DrawMain resets the main axes and settles the X range. It gets the Y range from
 * GetDataMaxMinValue, which also sets m_cMainColorRange, and adds one series per channel in the
 * visible window. SetChartMainLabel then rounds the axis limits and builds custom labels.
 * DrawPointPick adds series according to the m_emGraphSwitch flags, and SetChartPointPickLabel
 * picks 1-2-5 style intervals before SetPointPickLabelY writes labels. The label builders read
 * Minimum, Maximum and Interval back from the axes, so limits must be set first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.DataVisualization;

using System.Linq;

using clsImgAggrPrj;
using RemoteTrace;

namespace PointPickViewer
{
    public partial class fmMain : Form
    {
        #region グラフ描画時に使用する定数

        /// <summary>
        /// Chartの主軸文字列を新たに計算して、描画します。
        /// </summary>
        private void SetChartMainLabel()
        {

            // The X limits come only from the channel at m_iShowMainChIndex, restricted to
            // m_cMainXRange. The Y limits come from m_cMainYRange, which DrawMain fills through
            // GetDataMaxMinValue before calling here.
            double dValMax = 0;
            double dValMin = 0;
            double dV = double.NaN;
            double dDig = 0;
            double dMin, dMax;

            // #################
            // ### Chart主軸 ###

            // --------------------
            // X 軸
            m_arrPlotData[m_iShowMainChIndex].GetMaxMinValue(m_bLogX, true, m_cMainXRange, out dMax, out dMin);

            // X 最小値
            dDig = GetDecimalPlases(dMin);
            // The minimum is rounded down and the maximum rounded up at the scale returned by
            // GetDecimalPlases, so the axis always encloses the data; for example, with a factor
            // of 100, 1.234 becomes Floor(123.4)/100 = 1.23.
            dValMin = System.Math.Floor(dMin * dDig) / dDig;

            // X 最大値
            dDig = GetDecimalPlases(dMax);
            // Ceiling is used here so the largest value is never cut off; with a factor of 100,
            // 5.671 becomes Ceiling(567.1)/100 = 5.68.
            dValMax = System.Math.Ceiling(dMax * dDig) / dDig;

            // X 最大値と最小値を取得、レンジの最大値と最小値を出力
            chtMain.ChartAreas[0].AxisX.Minimum = dValMin;
            chtMain.ChartAreas[0].AxisX.Maximum = dValMax;
            // X Interval
            dV = clsCommonUtil.getIntervalMaxMin(dValMax, dValMin);
            // The interval is derived from the rounded limits, so it changes whenever the rounding
            // moves Minimum or Maximum.
            chtMain.ChartAreas[0].AxisX.Interval = dV;
            // Offset
            double dOffset = clsCommonUtil.getOffsetValue(chtMain.ChartAreas[0].AxisX.Interval, chtMain.ChartAreas[0].AxisX.Minimum);
            // The negated offset from getOffsetValue for this interval and minimum shifts where
            // the gridlines and ticks start relative to Minimum.
            chtMain.ChartAreas[0].AxisX.IntervalOffset = -dOffset;

            // --------------------
            // Y 軸
            dDig = GetDecimalPlases(m_cMainYRange.Min);
            // Unlike X, the Y limits are not rescanned here; they reuse the range computed for all
            // visible channels, so this must run after that range has been stored.
            dValMin = System.Math.Floor(m_cMainYRange.Min * dDig) / dDig;

            // 最大値
            dDig = GetDecimalPlases(m_cMainYRange.Max);
            dValMax = System.Math.Ceiling(m_cMainYRange.Max * dDig) / dDig;

            // Y Interval
            dV = clsCommonUtil.getIntervalMaxMin(dValMax, dValMin);
            // Y 最大値と最小値を取得、レンジの最大値と最小値を出力
            chtMain.ChartAreas[0].AxisY.Minimum = dValMin;
            // Minimum and Maximum are written before the offset is computed, because
            // getOffsetValue reads them back from the axis.
            chtMain.ChartAreas[0].AxisY.Maximum = dValMax;
            chtMain.ChartAreas[0].AxisY.Interval = dV;
            // Offset
            dOffset = clsCommonUtil.getOffsetValue(chtMain.ChartAreas[0].AxisY.Interval, chtMain.ChartAreas[0].AxisY.Minimum);
            // The same offset rule as on X keeps the Y ticks anchored to the rounded minimum.
            chtMain.ChartAreas[0].AxisY.IntervalOffset = -dOffset;
            // ゼロクロス点を指定する
            chtMain.ChartAreas[0].AxisY.Crossing = chtMain.ChartAreas[0].AxisY.Minimum;

            // Both label builders read the limits just written to the axes, so they must stay
            // after the assignments above.
            SetChartMainLabelX();
            SetChartMainLabelY();
        }

        /// <summary>
        /// Chartの主軸文字列を新たに計算して、描画します。
        /// </summary>
        private void SetChartPointPickLabel()
        {
            // 計算用
            double dValMax = 0;
            double dValMin = 0;
            double dV = double.NaN;
            double dX = double.NaN;
            double dDig = 0;

            // ### X speed  ###
            // (10, 20, 50), (100, 200, 500), (1000, 2000, 5000)の最低目盛りでそこから表現出来る目盛りの間隔に設定
            bool bLoop = true;
            // Candidate intervals follow the 1, 2, 5 sequence; i picks the step and ii the power
            // of ten, so the candidates run 1, 2, 5, 10, 20, 50 and so on.
            int[] iSeparation = { 1, 2, 5 };
            int i = 0, ii = 0;
            double dInterval = 0;
            #region X
            bLoop = true;
            // Chooses the smallest candidate that leaves at most 10 intervals across the point
            // count. With 250 points the candidates give 250, 125, 50, 25, 12.5 and then 5
            // intervals, so the interval becomes 50; the loop ends because the candidates keep
            // growing.
            while (bLoop)
            {
                // correctErrorValue is applied to each candidate to remove floating-point residue
                // from Math.Pow before the comparison.
                dInterval = (iSeparation[i] * Math.Pow(10, ii));
                dInterval = clsCommonUtil.correctErrorValue(dInterval);

                if (m_cPointData.arrData.Length / dInterval > 10)
                {
                    i++;
                    if (i >= iSeparation.Length)
                    {
                        i = 0;
                        ii++;
                    }
                }
                else
                {
                    dX = dInterval;
                    bLoop = false;
                }
            }
            // The X interval depends only on the number of points, not on their values, so the X
            // axis is treated as a point index.
            chtPointPick.ChartAreas[0].AxisX.Interval = dX;
            #endregion
            #region Y
            // 比較しためもり線を計算して、一番ちょうど良い目盛りで値を出力
            // PointPick 最小値
            m_cPointData.GetMaxMinValue(false, out double dValMax1, out double dValMin1);
            // Multiplying the factor by 10 rounds the point-pick Y limits one decimal finer than
            // the main chart does.
            dDig = GetDecimalPlases(dValMin1) * 10;
            dValMin = Math.Floor(dValMin1 * dDig) / dDig;

            // PointPick 最大値
            dDig = GetDecimalPlases(dValMax1) * 10;
            // Rounding the maximum up mirrors the minimum so every point stays inside the axis.
            dValMax = Math.Ceiling(dValMax1 * dDig) / dDig;

            // Interval
            dX = clsCommonUtil.getIntervalMaxMin(dValMax, dValMin);
            bLoop = true;
            dV = dX;
            i = 0; ii = 0;
            // Scales the base interval by 1, 2, 5, 10, 20, and so on until the range holds at most
            // 5 intervals. With a range of 3 and a base of 0.2, the ratios are 15, then 7.5, then
            // 3, so the interval becomes 1.0; if the base already gives 5 or fewer, it is kept
            // unchanged.
            while (bLoop)
            {
                dV = dX * iSeparation[i] * Math.Pow(10, ii);
                dV = clsCommonUtil.correctErrorValue(dV);
                // The ratio is passed through correctErrorValue so a value such as 5.0000000001
                // from rounding noise still counts as 5 and stops the loop.
                if (clsCommonUtil.correctErrorValue((dValMax - dValMin) / dV) > 5)
                {
                    i++;
                    if (i >= iSeparation.Length)
                    {
                        i = 0;
                        ii++;
                    }
                }
                else
                {
                    dX = dV;
                    bLoop = false;
                }
            }
            // 目盛り適用
            chtPointPick.ChartAreas[0].AxisY.Interval = dX;

            // マージン追加(Interval?間隔の2 interval分。見やすくするように)
            // 挿入位置が3メモリ以下しかない場合はプラス1
            double dMargin = 2;
            // The top is extended by two intervals, or by one when fewer than 3 intervals span the
            // data. For example, a range of 3 with an interval of 1 gives a ratio of 3, so the
            // margin stays 2.
            if (((dValMax - dValMin) / dX) < 3) { dMargin = 1; }

            // APPLY
            chtPointPick.ChartAreas[0].AxisY.Minimum = dValMin;
            // Only the maximum gets the margin; the minimum stays at the rounded data minimum.
            chtPointPick.ChartAreas[0].AxisY.Maximum = dValMax + (dX * dMargin);
            // ゼロクロス点を指定する
            chtPointPick.ChartAreas[0].AxisY.Crossing = chtPointPick.ChartAreas[0].AxisY.Minimum;

            // Offset
            double dOffset = clsCommonUtil.getOffsetValue(chtPointPick.ChartAreas[0].AxisY.Interval, chtPointPick.ChartAreas[0].AxisY.Minimum);
            // The offset is computed from the values already on the axis, so it must follow the
            // Minimum and Interval assignments.
            chtPointPick.ChartAreas[0].AxisY.IntervalOffset = -dOffset;

            // 小目盛
            chtPointPick.ChartAreas[0].AxisY.MinorGrid.Enabled = false;
            // 目盛数が2以下の場合のみ小目盛有効化
            if ((int)((chtPointPick.ChartAreas[0].AxisY.Maximum - chtPointPick.ChartAreas[0].AxisY.Minimum)/ dX) < 2)
            {
                // Minor gridlines at a fifth of the major interval are enabled only when fewer
                // than two whole major intervals fit between the final minimum and maximum, which
                // is when the axis has few major lines.
                chtPointPick.ChartAreas[0].AxisY.MinorGrid.Enabled = true;
                chtPointPick.ChartAreas[0].AxisY.MinorGrid.Interval = chtPointPick.ChartAreas[0].AxisY.Interval / 5;
                dOffset = clsCommonUtil.getOffsetValue(chtPointPick.ChartAreas[0].AxisY.MinorGrid.Interval, chtPointPick.ChartAreas[0].AxisY.Minimum);
                chtPointPick.ChartAreas[0].AxisY.MinorGrid.IntervalOffset = -dOffset;
            }

            // Labels Y
            SetPointPickLabelY(false);

            // The transmittance series is scaled on AxisY2 with its own limits, independent of the
            // point-pick values on AxisY.
            if (m_bTransmittanceEnable == true)
            {
                // Transmittance
                m_cPointData.GetMaxMinTransmittance(out double dValTransmittanceMax, out double dValTransmittanceMin);

                // 最大値
                double dValTransmittanceRange = dValTransmittanceMax - dValTransmittanceMin; // レンジを想定

                // The precision here is taken from the span of the transmittance values rather
                // than from each endpoint, and the same factor rounds both limits.
                dDig = GetDecimalPlases(dValTransmittanceRange);
                dValMin = Math.Floor(dValTransmittanceMin * dDig) / dDig;

                // 最大値
                dValMax = Math.Ceiling(dValTransmittanceMax * dDig) / dDig;

                // 表示目盛り
                dX = clsCommonUtil.getIntervalMaxMin(dValMax, dValMin);
                dV = dX;
                i = 0; ii = 0;
                bLoop = true;
                while (bLoop)
                {
                    dV = dX * iSeparation[i] * Math.Pow(10, ii);
                    dV = clsCommonUtil.correctErrorValue(dV);
                    // Same 1-2-5 search as for AxisY, targeting at most 5 intervals, but the ratio
                    // is compared without correctErrorValue.
                    if (((dValMax - dValMin) / dV) > 5)
                    {
                        i++;
                        if (i >= iSeparation.Length)
                        {
                            i = 0;
                            ii++;
                        }
                    }
                    else
                    {
                        dX = dV;
                        bLoop = false;
                    }
                }
                // マージン追加(Interval?間隔の2 interval分。見やすくするように)
                dMargin = 2;
                // 挿入位置が3メモリ以下しかない場合はプラス1
                if (((dValMax - dValMin) / dX) < 3) { dMargin = 1; }
                // 目盛り適用
                chtPointPick.ChartAreas[0].AxisY2.Interval = dX;
                chtPointPick.ChartAreas[0].AxisY2.Minimum = dValMin;
                // Margin rules match AxisY: two extra intervals on top, or one when the range
                // spans fewer than 3 intervals.
                chtPointPick.ChartAreas[0].AxisY2.Maximum = dValMax + (dX * dMargin);
                // ゼロクロス点を指定する
                chtPointPick.ChartAreas[0].AxisY2.Crossing = chtPointPick.ChartAreas[0].AxisY2.Minimum;

                // Offset
                dOffset = clsCommonUtil.getOffsetValue(chtPointPick.ChartAreas[0].AxisY2.Interval, chtPointPick.ChartAreas[0].AxisY2.Minimum);
                // Must follow the AxisY2 Minimum and Interval assignments, because the offset is
                // derived from them.
                chtPointPick.ChartAreas[0].AxisY2.IntervalOffset = -dOffset;

                // 小目盛
                chtPointPick.ChartAreas[0].AxisY2.MinorGrid.Enabled = false;
                // 目盛数が2以下の場合のみ小目盛有効化
                if ((int)((chtPointPick.ChartAreas[0].AxisY2.Maximum - chtPointPick.ChartAreas[0].AxisY2.Minimum) / dX) < 2)
                {
                    // Minor gridlines on AxisY2 follow the same fewer-than-two-intervals rule as
                    // AxisY.
                    chtPointPick.ChartAreas[0].AxisY2.MinorGrid.Enabled = true;
                    chtPointPick.ChartAreas[0].AxisY2.MinorGrid.Interval = chtPointPick.ChartAreas[0].AxisY2.Interval / 5;
                    dOffset = clsCommonUtil.getOffsetValue(chtPointPick.ChartAreas[0].AxisY2.MinorGrid.Interval, chtPointPick.ChartAreas[0].AxisY2.Minimum);
                    chtPointPick.ChartAreas[0].AxisY2.MinorGrid.IntervalOffset = -dOffset;
                }

                // Labels Y
                SetPointPickLabelY(true);
            }
            #endregion
        }
        
        /// <summary>
        /// GUI ロックする
        /// </summary>
        private void LockControl(bool bLock)
        {
            // Passing true disables every listed control, and passing false enables them again;
            // the flag is inverted once per control.
            pnlMainSetting.Enabled = !bLock;
            pnlSlope.Enabled = !bLock;
            btnOpenSetting.Enabled = !bLock;
            ckbLogX.Enabled = !bLock;
            ckbLogY.Enabled = !bLock;
            btnSetPoint.Enabled = !bLock;
            ntbPoint.Enabled = !bLock;
            pnlGraphSwitch.Enabled = !bLock;
            // Monitor中はアウトプットをロックさせない。
            if(m_bMonitor == false)
            {
                // While m_bMonitor is true, the two output buttons are left in whatever state they
                // already have, so a lock or unlock during monitoring does not change them.
                btnOutput.Enabled = !bLock;
                btn3dOutput.Enabled = !bLock;
            }
            dgvFileList.Enabled = !bLock;

            lblMainNext.Enabled = !bLock;
            lblMainPrev.Enabled = !bLock;
            chtPointPick.Enabled = !bLock;

            // Refresh repaints the form at once, so the enabled state is visible even if a long
            // operation follows without returning to the message loop.
            this.Refresh();
        }

        /// <summary>
        /// Chartの主軸文字列を新たに計算して、描画します。
        /// </summary>
        private void SetChartMainLabelX()
        {
            // ##################
            // ### X軸:ラベル ###
            // X
            chtMain.ChartAreas[0].AxisX.CustomLabels.Clear();
            // スケールの最大値と最小値とインターバルを設定
            double dMin = chtMain.ChartAreas[0].AxisX.Minimum;
            // Reads back the limits and interval that SetChartMainLabel has just written; stale
            // values would produce labels for the previous range.
            double dMax = chtMain.ChartAreas[0].AxisX.Maximum;
            double dInterval = chtMain.ChartAreas[0].AxisX.Interval;
            string name = "";
            CustomLabel cl = null;
            double dFromPos = 0;
            double dToPos = 0;

            // 目盛りのサイズを取得
            // 計算
            int iStart = (int)(dMin / dInterval);
            // The casts truncate toward zero, so the label indices run from the multiple of the
            // interval at or toward zero from Minimum, up to the one at or toward zero from
            // Maximum.
            int iLast = (int)(dMax / dInterval);
            int i = iStart;
            for (i = iStart; i <= iLast; i++)
            {
                name = "";
                if (m_bLogX == true)
                {
                    // In log mode the label text is the integer i itself and it is centred on axis
                    // value i, one unit wide.
                    name = i.ToString();
                    dFromPos = i - 0.5; // FromPosition
                    dToPos = i + 0.5; // ToPosition
                }
                else
                {
                    // In linear mode each label shows i times the interval, centred on that value
                    // with a fixed width of 1. For example, min 0, max 100 and interval 20 give
                    // labels 0, 20, 40, 60, 80 and 100.
                    name = (i * dInterval).ToString();
                    dFromPos = (i * dInterval) - 0.5; // FromPosition
                    dToPos = (i * dInterval) + 0.5; // ToPosition
                }
                // Custom labels replace the chart's automatic labels on this axis, which is why
                // the collection is cleared first.
                cl = new CustomLabel();
                cl.Text = name;
                cl.FromPosition = dFromPos; // FromPosition
                cl.ToPosition = dToPos; // ToPosition
                cl.RowIndex = 0;
                cl.LabelMark = LabelMarkStyle.None;

                // 有効化
                chtMain.ChartAreas[0].AxisX.CustomLabels.Add(cl);
            }
        }

        /// <summary>
        /// Builds the main chart's Y labels; the interval is recomputed from the axis limits with
        /// getIntervalMaxMin, the same call SetChartMainLabel used, instead of being read from
        /// AxisY.Interval.
        /// </summary>
        private void SetChartMainLabelY()
        {
            // ##################
            // ### Y軸:ラベル ###
            chtMain.ChartAreas[0].AxisY.CustomLabels.Clear();
            // スケールの最大値と最小値とインターバルを設定
            double dMin = chtMain.ChartAreas[0].AxisY.Minimum;
            double dMax = chtMain.ChartAreas[0].AxisY.Maximum;
            // Because the interval comes from the same rounded limits, the labels line up with the
            // interval applied in SetChartMainLabel.
            double dInterval = clsCommonUtil.getIntervalMaxMin(dMax, dMin);
            // ##########
            // Y
            // 目盛りのサイズを取得
            // 計算
            int iSta = (int)Math.Ceiling(dMin / dInterval);
            // Ceiling for the start and Floor for the end keep every label inside the axis. For
            // example, min -3, max 17 and interval 5 give iSta = Ceiling(-0.6) = 0 and iLas =
            // Floor(3.4) = 3.
            int iLas = (int)Math.Floor(dMax / dInterval);
            // Continuing that example, labels 0, 5, 10 and 15 are produced, each spanning one unit
            // around its value.
            for (int i = iSta; i <= iLas; i++)
            {
                string name = "";
                double tmp = i * dInterval;
                name = tmp.ToString();

                CustomLabel cl = new CustomLabel();
                cl.Text = name;
                cl.FromPosition = tmp - 0.5;
                cl.ToPosition = tmp + 0.5;
                cl.RowIndex = 0;
                cl.LabelMark = LabelMarkStyle.None;

                //有効化
                chtMain.ChartAreas[0].AxisY.CustomLabels.Add(cl);
            }

        }

        /// <summary>
        /// PointPickを目盛り付きで描画します。
        /// </summary>
        /// <param name="bY2">Y2Chartの場合はtrueへ</param>
        private void SetPointPickLabelY(bool bY2)
        {
            // The bY2 flag selects which axis is cleared, read and labelled: AxisY2 for
            // transmittance or AxisY for the point-pick values.
            double dValMax = 0;
            double dValMin = 0;
            double dInterval = 0;
            string unitName = "";

            // Limits and interval are read from the axis, so SetChartPointPickLabel must set them
            // before calling this.
            if (bY2)
            {
                chtPointPick.ChartAreas[0].AxisY2.CustomLabels.Clear();
                dValMin = chtPointPick.ChartAreas[0].AxisY2.Minimum;
                dValMax = chtPointPick.ChartAreas[0].AxisY2.Maximum;
                dInterval = chtPointPick.ChartAreas[0].AxisY2.Interval;
                unitName = "Transmittance";
            }
            else
            {
                chtPointPick.ChartAreas[0].AxisY.CustomLabels.Clear();
                dValMin = chtPointPick.ChartAreas[0].AxisY.Minimum;
                dValMax = chtPointPick.ChartAreas[0].AxisY.Maximum;
                dInterval = chtPointPick.ChartAreas[0].AxisY.Interval;
                unitName = "I";
            }

            // The start and end indices are truncated multiples of the interval; j then counts
            // from 0 across that span.
            int iStaY = (int)(dValMin / dInterval);
            int iLasY = (int)(dValMax / dInterval);
            // The format string comes from the decimal places of the interval, so every label on
            // the axis shows the same number of decimals.
            string strFormat = clsCommonUtil.getFormatToString(
                (int)Math.Abs(clsCommonUtil.getDecimalPlaceToValue(dInterval)));
            // ##########
            for (int j = 0; j <= iLasY - iStaY; j++)
            {
                // Labels are multiples of the interval; correctErrorValue removes residue such as
                // 0.30000000000000004 from 3 times 0.1.
                double tmpY = (j + iStaY) * dInterval;
                // 誤差を丸め込む
                tmpY = clsCommonUtil.correctErrorValue(tmpY);
                string name = tmpY.ToString(strFormat);
                CustomLabel clY = new CustomLabel();
                clY.Text = name;
                // Each label spans one full interval centred on its value, so neighbouring labels
                // touch without overlapping.
                clY.FromPosition = tmpY - (dInterval / 2);
                clY.ToPosition = tmpY + (dInterval / 2);
                clY.RowIndex = 0;
                clY.LabelMark = LabelMarkStyle.None;
                if (bY2)
                {
                    chtPointPick.ChartAreas[0].AxisY2.CustomLabels.Add(clY);
                    // The axis title is set inside the loop, so it is applied only when at least
                    // one label is produced.
                    chtPointPick.ChartAreas[0].AxisY2.Title = unitName;
                }
                else
                {
                    chtPointPick.ChartAreas[0].AxisY.CustomLabels.Add(clY);
                    chtPointPick.ChartAreas[0].AxisY.Title = unitName;
                }
            }
        }

        #endregion

        #region データ

        /// <summary>
        /// グラフ上のデータを選択
        /// </summary>
        private void SelectPlot(int iIdx, bool bSelectOn)
        {
        }


        /// <summary>
        /// ランダムなintを取得
        /// </summary>
        /// <param name="iRange">範囲を指定したい場合</param>
        /// <returns></returns>
        private int GetRamdomInt(int iRange = 0)
        {
            // Returns a value from 0 to iStep - 1; an iRange of 0 falls back to NUM_CHT_MAIN_STEP.
            int iStep;
            if (iRange == 0)
            {
                iStep = NUM_CHT_MAIN_STEP; // ランダム値の最大値(ステップ)
            }
            else
            {
                iStep = iRange;
            }

            // Sums iStep random draws, each reduced modulo iStep, and reduces the sum modulo iStep
            // again. With iStep = 1 every draw and the result are 0.
            Random rand = new Random();
            int iSum = 0;
            for (int i = 0; i < iStep; i++)
            {
                // Random.Next returns a non-negative value, so each term already lies between 0
                // and iStep - 1.
                int iVal = (int)Math.Abs(rand.Next() % (double)iStep);
                iSum += iVal;
            }
            // The final modulo brings the accumulated sum back into the range 0 to iStep - 1.
            return Math.Abs(iSum % iStep);
        }


        /// <summary>
        /// ラインを間引きする?
        /// </summary>
        private void GetThinningOutParam(int iLineCount, int iShowPlot, out int retX, out int retZ)
        {
            // Both outputs are always 1 regardless of the arguments, so DrawMain draws every
            // channel in the window and every point of each series.
            retX = 1;
            retZ = 1;
        }

        /// <summary>
        /// 折れ線グラフを描画
        /// </summary>
        private void DrawMain()
        {
            // When there are no channels, the chart is left untouched, but the log checkboxes and
            // range labels below are still synchronised.
            if (m_arrPlotData.Count > 0)
            {
                // 高速化
                clsGuiUtil.BeginUpdate(chtMain);
                // グラフを消去
                chtMain.Series.Clear();
                // Chartを元に戻しておく
                chtMain.ChartAreas[0].AxisX.Maximum = double.NaN;
                // Setting the limits to NaN returns them to automatic scaling, so limits from the
                // previous draw cannot clip the new series before SetChartMainLabel sets them
                // again.
                chtMain.ChartAreas[0].AxisX.Minimum = double.NaN;
                chtMain.ChartAreas[0].AxisX.Interval = double.NaN;
                // Chart
                chtMain.ChartAreas[0].AxisY.Maximum = double.NaN;
                chtMain.ChartAreas[0].AxisY.Minimum = double.NaN;
                chtMain.ChartAreas[0].AxisY.Interval = double.NaN;

                #region 表示データ範囲を指定
                // Any exception in range setup or series creation is caught below, which clears
                // the chart and logs the state.
                try
                {
                    // 表示範囲の下限インデックス[m_iShowMainChIndex]
                    int iMin = m_iShowMainChIndex;
                    // The window covers m_iMainPlotMax channels starting at m_iShowMainChIndex,
                    // with iMax exclusive. For example, index 10, maximum 20 and a count of 25
                    // give iMax = 30, clipped to 25, so channels 10 to 24 are shown.
                    int iMax = m_iShowMainChIndex + m_iMainPlotMax;
                    if (iMax >= m_arrPlotData.Count)
                    {
                        iMax = m_arrPlotData.Count;
                    }
                    // データ数を取得
                    int iDataSize = m_arrPlotData[0].arrData.Length;

                    #region 表示範囲指定
                    // 表示範囲指定がない場合は計測範囲を表示対象のデータX位置が表示範囲とする(普段はこれ)
                    if (clsCommonUtil.checkDoubleValueEnable(m_cMainXRange.Min) == false ||
                    clsCommonUtil.checkDoubleValueEnable(m_cMainXRange.Max) == false)
                    {
                        // When either X bound is invalid according to checkDoubleValueEnable, the
                        // full range from GetAllRangeX replaces it, but only if that call reports
                        // success.
                        double dStart = 0, dEnd = 0;
                        if (GetAllRangeX(ref dStart, ref dEnd) == true)
                        {
                            // The stored m_cMainXRange persists across draws, so later redraws
                            // reuse this range until it is replaced.
                            m_cMainXRange = new clsDblRange(dStart, dEnd);
                        }
                    }

                    // 表示範囲指定があった場合
                    if (clsCommonUtil.checkDoubleValueEnable(m_cMainXRange.Min) == true &&
                    clsCommonUtil.checkDoubleValueEnable(m_cMainXRange.Max) == true)
                    {
                        // 指定された表示間隔のデータ数を取得する
                        iDataSize = m_arrPlotData[0].GetCountRangeX(m_cMainXRange);
                    }

                    // 表示範囲指定を取得
                    GetDataMaxMinValue(iMin, iMax, m_cMainXRange, out m_cMainYRange);
                    #endregion

                    // [*] 表示ラインの間引きパラメータを取得する:「小,大」or「boolean true or false」
                    // ★ このパラメータでデータ削減
                    int iXMaxAdd = 1; // X単位当たりの削減対象
                    int iZMaxAdd = 1; // Z単位当たりの削減対象

                    // 表示縦ライン
                    int iMaxX = iMax - iMin;
                    // iDataSize and the window width are passed in, but the thinning steps come
                    // back as 1 and 1, as the method currently returns.
                    GetThinningOutParam(iDataSize, iMaxX, out iXMaxAdd, out iZMaxAdd);


                    // 表示グラフのデータ位置
                    chtMain.ChartAreas[0].Area3DStyle.PointDepth = CHART_MAIN_DEPTH;
                    // The point depth and gap depth constants are applied on every draw, so the 3D
                    // spacing of the series stays fixed.
                    chtMain.ChartAreas[0].Area3DStyle.PointGapDepth = CHART_MAIN_GAPDEPTH;

                    #endregion // 表示データ範囲を指定

                    #region グラフ描画 (必要数のline生成+added line)

                    #region 生成変数-before loop
                    // With iZMaxAdd = 1, GetRamdomInt(1) returns 0, and i % 1 == 0 holds for every
                    // i, so no channel is skipped.
                    int iRamVal = GetRamdomInt(iZMaxAdd); // ランダムなデータ位置の開始を取得
                    bool bWrnDataIntr = false;
                    List<string> listWrnDataIntr = new List<string>();
                    int countTotalPoint = 0;
                    #endregion

                    // [*]  表示グラフ数分Loop (ライン表示)
                    for (int i = iMax - 1; i >= iMin; i--)
                    {
                        // Channels are visited from the last in the window down to the first, so
                        // series are added to the chart in descending channel order.
                        if (i % iZMaxAdd == iRamVal)
                        {
                            // With iXMaxAdd = 1, the start offset is 0 and the step is 1, so
                            // GetSeriesMainData receives every point.
                            int iRamX = GetRamdomInt(iXMaxAdd); // ランダムなデータ位置を取得

                            bool bErrDataIntr = false; // 干渉データ
                            int currentCountPoint = 0;
                            // GetSeriesMainData reports through its ref arguments whether the
                            // channel had interfering data and how many points it added.
                            Series sr = GetSeriesMainData(i, m_bLogX, m_bLogY, iRamX, iXMaxAdd, ref bErrDataIntr, ref currentCountPoint);
                            // 表示
                            chtMain.Series.Add(sr);

                            // 警告
                            if (bErrDataIntr == true)
                            {
                                // The flag only ever turns on, and each affected series name is
                                // collected for a single warning after the loop.
                                bWrnDataIntr = bErrDataIntr;
                                listWrnDataIntr.Add(sr.Name);
                            }
                            // 応答無しになるので
                            Application.DoEvents();

                            // The total point count is accumulated only for channels that were
                            // actually drawn, then shown in a label after the loop.
                            countTotalPoint += currentCountPoint;
                        }
                    }// for

                    // One attention panel lists all flagged series instead of a message per
                    // channel.
                    if(bWrnDataIntr == true)
                    {
                        string strWrnDtIntr = "These graphs contain many invalid data.";
                        pnlAtention_SetVisible
                            (true, strWrnDtIntr, listWrnDataIntr.ToArray());
                    }
                    #endregion // [*]  ライン表示描画

                    // データ範囲Chartレンジ出力
                    SetChartMainLabel();
                    // SetChartMainLabel needs m_cMainYRange from GetDataMaxMinValue above, so the
                    // label step must remain after range setup.
                    lblTotalPoint_SetText(countTotalPoint);
                }
                catch (Exception e)
                {
                    // Clearing the series avoids leaving a partly drawn chart; the log records the
                    // message together with the window index and channel count.
                    chtMain.Series.Clear();
                    string strErr = "fDrawMain Err: ";
                    strErr += e.Message;
                    txtLog_SetLog(strErr);
                    strErr = " - m_iShowMainChIndex: " + m_iShowMainChIndex.ToString();
                    txtLog_SetLog(strErr);
                    strErr = " - m_arrPlotData.Count: " + m_arrPlotData.Count.ToString();
                    txtLog_SetLog(strErr);
                }

                // EndUpdate runs after both success and a caught failure, pairing with the
                // BeginUpdate above.
                clsGuiUtil.EndUpdate(chtMain);
            }
            // The checkbox is brought into line with m_bLogX in case the flag was changed
            // elsewhere.
            if (m_bLogX != ckbLogX.Checked)
            {
                // The handler is detached first, so assigning Checked does not run
                // ckbLogX_CheckedChanged again while the chart is being drawn.
                ckbLogX.CheckedChanged -= ckbLogX_CheckedChanged;
                ckbLogX.Checked = m_bLogX;
                ckbLogX.CheckedChanged += ckbLogX_CheckedChanged;
            }
            if (m_bLogY != ckbLogY.Checked)
            {
                ckbLogY.CheckedChanged -= ckbLogY_CheckedChanged;
                ckbLogY.Checked = m_bLogY;
                ckbLogY.CheckedChanged += ckbLogY_CheckedChanged;
            }
            // The range and plot-count labels are refreshed even when no data was drawn.
            lblRangeX_SetText(m_cMainXRange, false);
            lblPlotMax_SetText(m_iMainPlotMax);
        }

        /// <summary>
        /// PointPickを描画
        /// </summary>
        private void DrawPointPick()
        {
            // With no point data, the chart is left entirely untouched.
            if(m_cPointData == null)
            {
                return;
            }

            // グラフを消去
            chtPointPick.Series.Clear();
            chtPointPick.Legends.Clear(); // 凡例を消去

            // Chartを元に戻しておく
            chtPointPick.ChartAreas[0].AxisY.Maximum = double.NaN;
            chtPointPick.ChartAreas[0].AxisY.Minimum = double.NaN;
            chtPointPick.ChartAreas[0].AxisY.Interval = double.NaN;

            // Empty data still clears the series, legends and Y limits, but returns before
            // BeginUpdate, so no EndUpdate is needed.
            if(m_cPointData.arrData.Length == 0)
            {
                return;
            }

            // 高速化
            clsGuiUtil.BeginUpdate(chtPointPick);

            // Chart点数異常対策
            try
            {
                // The switch is tested as bit flags, so the point-pick and transmittance series
                // can be shown together or separately.
                if ((m_emGraphSwitch & emGraphSwitch.PointPick) > 0)
                {
                    // データをセット
                    Series srPointPick = GetSeriesPointPickData(m_cPointData);
                    srPointPick.IsVisibleInLegend = true;
                    chtPointPick.Series.Add(srPointPick);
                }

                // A transmittance series is added only when its flag is on, independent of the
                // point-pick flag.
                if ((m_emGraphSwitch & emGraphSwitch.Transmittance) > 0)
                {
                    // transmittance
                    Series srTransmittance = GetSeriesTransmittance(m_cPointData);
                    srTransmittance.IsVisibleInLegend = true;
                    chtPointPick.Series.Add(srTransmittance);
                }

                // 目盛りを描画
                SetChartPointPickLabel();

                // プロット表示可能領域を更新
                GetPlotExAreaSize();

                // 凡例を追加
                for(int i = 0; i < chtPointPick.Series.Count; i++)
                {
                    // One legend is created per series and named after it, docked inside the first
                    // chart area.
                    Legend leg = new Legend(chtPointPick.Series[i].Name);
                    leg.Position.Auto = true;
                    leg.DockedToChartArea = chtPointPick.ChartAreas[0].Name;
                    leg.TableStyle = LegendTableStyle.Wide;
                    chtPointPick.Legends.Add(leg);
                }
            }
            catch(Exception e)
            {
                // Errors are shown in a message box rather than logged, and EndUpdate still runs
                // afterwards.
                clsCommonUtil.showMsg(e.Message, 0);
            }


            // 高速化終了
            clsGuiUtil.EndUpdate(chtPointPick);
        }

        /// <summary>
        /// [1]m_arrPlotData index[iStartIndex - iLastIndex]の間のY軸のMAX/MIN数値を取得
        /// [2]別途 m_cMainColorRange[dMin, dMax]に対数変換値(10^x)を格納
        /// </summary>
        /// <param name="iStartIndex">最大の開始</param>
        /// <param name="iLastIndex">最小の終端</param>
        /// <returns></returns>
        private bool GetDataMaxMinValue(int iStartIndex, int iLastIndex
            , clsDblRange cRangeX, out clsDblRange retRangeY)
        {
            // Returns false with a NaN range when there are no channels or no valid values in the
            // index range.
            bool bRet = false;
            retRangeY = new clsDblRange(Double.NaN, Double.NaN);

            // The start values are the opposite extremes, so the first valid maximum or minimum
            // always replaces them.
            if (m_arrPlotData.Count > 0)
            {
                double dMaxVal = Double.MinValue;
                double dMinVal = Double.MaxValue;

                // iLastIndex is exclusive and is clipped to the channel count, so a window past
                // the end does not read out of range.
                if (iLastIndex > m_arrPlotData.Count)
                {
                    iLastIndex = m_arrPlotData.Count;
                }

                // For each channel, the maximum and minimum are taken within cRangeX only,
                // honouring the log-Y flag.
                for (int i = iStartIndex; i < iLastIndex; i++)
                {
                    double dMax = 0;
                    double dMin = 0;
                    double dMaxColor = 0;
                    double dMinColor = 0;

                    // GetMaxMinValueのプログラムの中のarrDataの型は既にlogスケールに変換済み(aNumeとかのところで)
                    // AxisY自体がLogなのに、再度ここで10^xにするとまずい
                    m_arrPlotData[i].GetMaxMinValue(m_bLogY, false, cRangeX, out dMax, out dMin);
                    m_arrPlotData[i].GetMaxMinValue(false, false, cRangeX, out dMaxColor, out dMinColor);


                    // 存在する値であるのかどうかをチェック
                    if (clsCommonUtil.checkDoubleValueEnable(dMax) == true)
                    {
                        // Values rejected by checkDoubleValueEnable are skipped, so one channel
                        // with invalid data does not spoil the range.
                        if (dMaxVal < dMax)
                        {
                            dMaxVal = dMax;
                        }
                    }
                    if (clsCommonUtil.checkDoubleValueEnable(dMin) == true)
                    {
                        if (dMinVal > dMin)
                        {
                            dMinVal = dMin;
                        }
                    }
                }

                // If every value was invalid, the sentinels remain at MinValue and MaxValue, and
                // the range is not updated.
                if (clsCommonUtil.checkDoubleValueEnable(dMaxVal) == true
                    && clsCommonUtil.checkDoubleValueEnable(dMinVal) == true
                    && dMaxVal.Equals(double.MinValue) == false
                    && dMinVal.Equals(double.MaxValue) == false
                )
                {
                    // The colour range depends on the Y scale: linear mode uses the values as they
                    // are, while log mode raises ten to each bound.
                    if (m_bLogY != true)
                    {
                        // In linear mode the lower bound is forced to 0, so both the colour range
                        // and the returned Y range start at zero.
                        dMinVal = 0;
                        m_cMainColorRange = new clsDblRange(dMinVal, dMaxVal);
                    }
                    else
                    {
                        // それぞれの値を対数化(10^x)
                        m_cMainColorRange = new clsDblRange(
                            Math.Pow(10, dMinVal), Math.Pow(10, dMaxVal));
                    }

                    // 出力
                    retRangeY = new clsDblRange(dMinVal, dMaxVal);
                    // In log mode the returned Y range stays in log units while the colour range
                    // is in linear units; for example, a min of -2 and a max of 3 give a colour
                    // range of 0.01 to 1000.
                    bRet = true;

                }
            }

            return bRet;
        }
        #endregion  
    }// class
}// namespace
