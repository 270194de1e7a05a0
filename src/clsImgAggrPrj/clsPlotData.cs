using System;
using System.Collections.Generic;
using System.Linq;

namespace clsImgAggrPrj
{
    /// <summary>
    /// Graph switch flags: the point-pick line is bit 1, the transmittance line bit 2.
    /// </summary>
    [Flags]
    public enum emGraphSwitch
    {
        PointPick = 1,
        Transmittance = 2,
        Both = PointPick | Transmittance,
    }

    /// <summary>
    /// Last output file and its time.
    /// </summary>
    public struct stFileInfo
    {
        public string sFileName;
        public string sDate;

        public stFileInfo(string sFileName, string sDate)
        {
            this.sFileName = sFileName;
            this.sDate = sDate;
        }
    }

    /// <summary>
    /// A range of doubles; NaN at either end means no range.
    /// </summary>
    public class clsDblRange
    {
        public double Min { get; set; }
        public double Max { get; set; }

        public clsDblRange(double dMin, double dMax)
        {
            Min = dMin;
            Max = dMax;
        }

        internal bool Contains(double dValue)
        {
            return Min <= dValue && dValue <= Max;
        }

        internal bool IsEnable()
        {
            return clsCommonUtil.checkDoubleValueEnable(Min) && clsCommonUtil.checkDoubleValueEnable(Max);
        }
    }

    /// <summary>
    /// One row of a profile: X (Col1) and the intensity I (Col2).
    /// </summary>
    public class clsData
    {
        public double Col1 { get; set; }
        public double Col2 { get; set; }

        // log10 of the value, NaN where the value is 0 or less
        public double LogCol1 { get { return GetLog(Col1); } }
        public double LogCol2 { get { return GetLog(Col2); } }

        private static double GetLog(double dValue)
        {
            return dValue > 0 ? Math.Log10(dValue) : double.NaN;
        }
    }

    /// <summary>
    /// One loaded profile file.
    /// </summary>
    public class clsPlotData
    {
        public clsData[] arrData = new clsData[0];
        public int Id { get; set; }
        public string FileName { get; set; } = "";
        public emOutputType OutputType { get; set; } = emOutputType.NOTHING;
        public double Transmittance { get; set; }
        public bool PlotFlg { get; set; }
        public int PlotMode { get; set; }

        /// <summary>
        /// Largest and smallest X (bX) or I, as log10 when bLog, of the points whose X lies in
        /// cRangeX (all points when the range is not valid); NaN when no value counts.
        /// </summary>
        public void GetMaxMinValue(bool bLog, bool bX, clsDblRange cRangeX, out double retMax, out double retMin)
        {
            clsCommonUtil.getMaxMin(GetRangeData(cRangeX).Select(c => bX ? (bLog ? c.LogCol1 : c.Col1) : (bLog ? c.LogCol2 : c.Col2)), out retMax, out retMin);
        }

        /// <summary>
        /// Number of points whose X lies in cRangeX.
        /// </summary>
        public int GetCountRangeX(clsDblRange cRangeX)
        {
            int iCount = 0;
            foreach (clsData cData in arrData)
            {
                if (cRangeX.Contains(cData.Col1)) iCount++;
            }
            return iCount;
        }

        /// <summary>
        /// Sum of the intensities above 0 (as log10 when bLog) whose X lies in cRangeX; retCount
        /// gets how many were added.
        /// </summary>
        public double GetTotalY(bool bLog, clsDblRange cRangeX, ref int retCount)
        {
            double dSum = 0;
            retCount = 0;
            foreach (clsData cData in GetRangeData(cRangeX))
            {
                if (cData.Col2 > 0)
                {
                    dSum += bLog ? cData.LogCol2 : cData.Col2;
                    retCount++;
                }
            }
            return dSum;
        }

        private IEnumerable<clsData> GetRangeData(clsDblRange cRangeX)
        {
            bool bRange = cRangeX != null && cRangeX.IsEnable();
            foreach (clsData cData in arrData)
            {
                if (!bRange || cRangeX.Contains(cData.Col1)) yield return cData;
            }
        }
    }

    /// <summary>
    /// The point picked from one file.
    /// </summary>
    public class clsPlotPointParam
    {
        public int Id { get; set; }
        public emOutputType OutputType { get; set; }
        public string FileName { get; set; }
        public bool PlotFlg { get; set; }
        public int PlotMode { get; set; }
        public clsData Data { get; set; }
        public double Transmittance { get; set; }
    }

    /// <summary>
    /// The points picked from all files, in file order.
    /// </summary>
    public class clsPlotPointData
    {
        public clsPlotPointParam[] arrData = new clsPlotPointParam[0];

        public void ClearData()
        {
            arrData = new clsPlotPointParam[0];
        }

        public void AddData(clsPlotPointParam cParam)
        {
            List<clsPlotPointParam> list = new List<clsPlotPointParam>(arrData);
            list.Add(cParam);
            arrData = list.ToArray();
        }

        /// <summary>
        /// Largest and smallest picked I (log10 when bLog); NaN when none is valid.
        /// </summary>
        public void GetMaxMinValue(bool bLog, out double retMax, out double retMin)
        {
            clsCommonUtil.getMaxMin(arrData.Select(p => bLog ? p.Data.LogCol2 : p.Data.Col2), out retMax, out retMin);
        }

        public void GetMaxMinTransmittance(out double retMax, out double retMin)
        {
            clsCommonUtil.getMaxMin(arrData.Select(p => p.Transmittance), out retMax, out retMin);
        }
    }
}
