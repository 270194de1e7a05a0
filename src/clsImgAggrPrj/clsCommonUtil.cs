using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace clsImgAggrPrj
{
    /// <summary>
    /// Common helpers: messages, number formats, axis intervals and file names.
    /// </summary>
    public static class clsCommonUtil
    {
        /// <summary>
        /// Shows a message. iType is the MessageBoxButtons value (0 OK, 3 Yes/No); the answer is
        /// returned.
        /// </summary>
        public static DialogResult showMsg(string sMsg, int iType = 0)
        {
            return MessageBox.Show(sMsg, Application.ProductName, (MessageBoxButtons)iType);
        }

        public static string getDate(string sDateFormat, string sTimeFormat)
        {
            return DateTime.Now.ToString(sDateFormat + " " + sTimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Number format with iDecimals decimals, e.g. 2 gives "F2".
        /// </summary>
        public static string getFormatToString(int iDecimals)
        {
            return "F" + iDecimals.ToString();
        }

        /// <summary>
        /// Pads sText on the left with sPad to iWidth characters, e.g. ("7", "0", 4) gives "0007".
        /// </summary>
        public static string getDisitNumPadding(string sText, string sPad, int iWidth)
        {
            return sText.PadLeft(iWidth, sPad[0]);
        }

        /// <summary>
        /// Base tick interval of a range: the power of ten one digit below the range's leading
        /// digit, e.g. range 12 gives 1 and range 0.5 gives 0.01. A range of 0 takes the size of
        /// the value itself, and 1 when that is 0 too.
        /// </summary>
        public static double getIntervalMaxMin(double dMax, double dMin)
        {
            double dRange = Math.Abs(dMax - dMin);
            if (dRange == 0) dRange = Math.Abs(dMax);
            if (dRange == 0 || !checkDoubleValueEnable(dRange)) return 1;
            return correctErrorValue(Math.Pow(10, Math.Floor(Math.Log10(dRange)) - 1));
        }

        /// <summary>
        /// How far dMinimum lies above the multiple of dInterval below it, e.g. (5, 12) gives 2.
        /// </summary>
        public static double getOffsetValue(double dInterval, double dMinimum)
        {
            return correctErrorValue(dMinimum - Math.Floor(correctErrorValue(dMinimum / dInterval)) * dInterval);
        }

        /// <summary>
        /// Rounds away the floating-point error, keeping 15 significant digits
        /// (0.1 * 3 gives 0.3, not 0.30000000000000004).
        /// </summary>
        public static double correctErrorValue(double dValue)
        {
            if (!checkDoubleValueEnable(dValue)) return dValue;
            return double.Parse(dValue.ToString("G15", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Decimal place of the last significant digit as a negative count, e.g. 0.25 gives -2
        /// and 20 gives 0.
        /// </summary>
        public static double getDecimalPlaceToValue(double dValue)
        {
            int i = 0;
            if (checkDoubleValueEnable(dValue))
            {
                while (i < 15)
                {
                    double dShift = correctErrorValue(Math.Abs(dValue) * Math.Pow(10, i));
                    if (dShift == Math.Floor(dShift)) break;
                    i++;
                }
            }
            return -i;
        }

        /// <summary>
        /// False for NaN and infinities.
        /// </summary>
        public static bool checkDoubleValueEnable(double dValue)
        {
            return !double.IsNaN(dValue) && !double.IsInfinity(dValue);
        }

        /// <summary>
        /// Swaps the two values when dMax is smaller than dMin.
        /// </summary>
        public static void checkMaxMin(ref double dMax, ref double dMin)
        {
            if (dMax < dMin)
            {
                double dTemp = dMax;
                dMax = dMin;
                dMin = dTemp;
            }
        }

        /// <summary>
        /// Extension with its dot, e.g. ".dat".
        /// </summary>
        public static string getFileExtension(string sFile)
        {
            return Path.GetExtension(sFile);
        }

        /// <summary>
        /// Sorts the files by name into retList.
        /// </summary>
        public static bool sortList(string[] arrList, ref List<string> retList, ref string retErr)
        {
            retErr = "";
            try
            {
                retList = arrList.OrderBy(s => s, StringComparer.Ordinal).ToList();
                return true;
            }
            catch (Exception ex)
            {
                retErr = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Bytes held by the managed heap, e.g. "1,234,567".
        /// </summary>
        public static string getMemoryInfo()
        {
            return GC.GetTotalMemory(false).ToString("#,0");
        }

        /// <summary>
        /// Rounds dValue to iDigits decimals: iMode 1 rounds up, 2 rounds down, any other to the
        /// nearest.
        /// </summary>
        public static double getRoundNumeric(double dValue, int iDigits, int iMode)
        {
            double dScale = Math.Pow(10, iDigits);
            double dShift = correctErrorValue(dValue * dScale);
            switch (iMode)
            {
                case 1:
                    return Math.Ceiling(dShift) / dScale;
                case 2:
                    return Math.Floor(dShift) / dScale;
                default:
                    return Math.Round(dShift, MidpointRounding.AwayFromZero) / dScale;
            }
        }

        /// <summary>
        /// Largest and smallest valid value; NaN when there is none.
        /// </summary>
        internal static void getMaxMin(IEnumerable<double> values, out double retMax, out double retMin)
        {
            retMax = double.NaN;
            retMin = double.NaN;
            foreach (double dVal in values.Where(checkDoubleValueEnable))
            {
                if (double.IsNaN(retMax) || dVal > retMax) retMax = dVal;
                if (double.IsNaN(retMin) || dVal < retMin) retMin = dVal;
            }
        }
    }
}
