using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace clsImgAggrPrj
{
    /// <summary>
    /// Reads profile files (.dat): lines starting with '#' are header lines, every other
    /// non-blank line holds X and I separated by tabs, spaces or commas (further columns are
    /// ignored), numbers in the invariant culture.
    /// </summary>
    public static class clsDatUtil
    {
        private const string HEAD_OUTPUT_TYPE = "# Output type:";
        private const string HEAD_TRANSMITTANCE = "# Transmittance:";

        /// <summary>
        /// Reads a profile whose header names its type ("# Output type: Q") and may give
        /// "# Transmittance: 0.85". False without the type line, or when the rows can't be read.
        /// </summary>
        public static bool LoadDatToSAngler(string sFile, ref clsPlotData retData, ref string retErr)
        {
            List<string> listHeader = new List<string>();
            if (!LoadRows(sFile, ref retData, ref retErr, listHeader))
            {
                return false;
            }

            string sType = GetHeaderValue(listHeader, HEAD_OUTPUT_TYPE);
            emOutputType emType = emOutputType.NOTHING;
            foreach (emOutputType emItem in Enum.GetValues(typeof(emOutputType)))
            {
                if (emItem != emOutputType.NOTHING && new clsConfigProcess().getOutputType(emItem).Equals(sType))
                {
                    emType = emItem;
                }
            }
            if (emType == emOutputType.NOTHING)
            {
                retErr = "- " + sFile + ": no output type in the header.\r\n";
                return false;
            }
            retData.OutputType = emType;

            string sTransmittance = GetHeaderValue(listHeader, HEAD_TRANSMITTANCE);
            if (sTransmittance != null)
            {
                double dTransmittance;
                if (!double.TryParse(sTransmittance, NumberStyles.Float, CultureInfo.InvariantCulture, out dTransmittance))
                {
                    retErr = "- " + sFile + ": the transmittance is not a number.\r\n";
                    return false;
                }
                retData.Transmittance = dTransmittance;
            }
            return true;
        }

        /// <summary>
        /// Reads the rows of a file without a type header: output type xxx, transmittance 0.
        /// </summary>
        public static bool LoadSubtractDataToAxis(string sFile, ref clsPlotData retData, ref string retErr)
        {
            if (!LoadRows(sFile, ref retData, ref retErr, new List<string>()))
            {
                return false;
            }
            retData.OutputType = emOutputType.xxx;
            retData.Transmittance = 0;
            return true;
        }

        // Reads the rows into retData (FileName as given, PlotFlg true) and the header lines into listHeader
        private static bool LoadRows(string sFile, ref clsPlotData retData, ref string retErr, List<string> listHeader)
        {
            retErr = "";
            string[] arrLine;
            try
            {
                arrLine = File.ReadAllLines(sFile, Encoding.GetEncoding("shift_jis"));
            }
            catch (Exception ex)
            {
                retErr = "- " + sFile + ": " + ex.Message + "\r\n";
                return false;
            }

            List<clsData> listData = new List<clsData>();
            for (int i = 0; i < arrLine.Length; i++)
            {
                string sLine = arrLine[i].Trim();
                if (sLine.StartsWith("#"))
                {
                    listHeader.Add(sLine);
                    continue;
                }
                if (sLine.Length == 0)
                {
                    continue;
                }
                string[] arrCol = sLine.Split(new char[] { '\t', ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                double dX = 0, dI = 0;
                if (arrCol.Length < 2
                    || !double.TryParse(arrCol[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dX)
                    || !double.TryParse(arrCol[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dI))
                {
                    retErr = "- " + sFile + ": line " + (i + 1).ToString() + " is not a row of numbers.\r\n";
                    return false;
                }
                listData.Add(new clsData() { Col1 = dX, Col2 = dI });
            }
            if (listData.Count == 0)
            {
                retErr = "- " + sFile + ": no data.\r\n";
                return false;
            }

            retData.arrData = listData.ToArray();
            retData.FileName = sFile;
            retData.PlotFlg = true;
            return true;
        }

        // The text after sKey in the first header line that starts with it; null when there is none
        private static string GetHeaderValue(List<string> listHeader, string sKey)
        {
            foreach (string sLine in listHeader)
            {
                if (sLine.StartsWith(sKey))
                {
                    return sLine.Substring(sKey.Length).Trim();
                }
            }
            return null;
        }
    }
}
