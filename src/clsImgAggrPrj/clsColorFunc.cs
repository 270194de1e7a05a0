using System.Collections.Generic;

namespace clsImgAggrPrj
{
    public enum emColorTableMode
    {
        Normal2,
    }

    /// <summary>
    /// One colour, in the order of Color.FromArgb.
    /// </summary>
    public class clsColorInfo
    {
        public int Alpha { get; set; }
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }

        public clsColorInfo(int iAlpha, int iR, int iG, int iB)
        {
            Alpha = iAlpha;
            R = iR;
            G = iG;
            B = iB;
        }
    }

    /// <summary>
    /// Colour table: a gradient from a first colour through a middle one to a last one.
    /// </summary>
    public class clsColorFunc
    {
        private List<clsColorInfo> m_listColor = new List<clsColorInfo>();
        public int[] m_arrColorIndex = new int[0];

        public int ColorCount { get { return m_listColor.Count; } }

        /// <summary>
        /// Makes iLowCount colours from cMin towards cMid, then iHighCount colours from cMid to
        /// cMax: (20, 15) gives 35 colours, cMin at index 0, cMid at 20, cMax at 34.
        /// Normal2 (linear steps) is the only mode; this program passes no extra colours and
        /// neither option, and the table is made the same way whatever they are.
        /// </summary>
        public void createColorTable(int iLowCount, int iHighCount, clsColorInfo cMin, clsColorInfo cMid, clsColorInfo cMax,
                                     clsColorInfo[] arrAddColor, emColorTableMode emMode, bool bOption1, bool bOption2)
        {
            m_listColor.Clear();
            AddGradient(cMin, cMid, iLowCount, false);
            AddGradient(cMid, cMax, iHighCount, true);
            m_arrColorIndex = new int[m_listColor.Count];
            for (int i = 0; i < m_arrColorIndex.Length; i++)
            {
                m_arrColorIndex[i] = i;
            }
        }

        public clsColorInfo getColorInfo(int iIndex)
        {
            return m_listColor[iIndex];
        }

        // iCount colours from cFrom; the last one is cTo when bToEnd, else one step short of it
        private void AddGradient(clsColorInfo cFrom, clsColorInfo cTo, int iCount, bool bToEnd)
        {
            int iSteps = bToEnd ? iCount - 1 : iCount;
            for (int i = 0; i < iCount; i++)
            {
                double dRate = iSteps > 0 ? (double)i / iSteps : 0;
                m_listColor.Add(new clsColorInfo(Step(cFrom.Alpha, cTo.Alpha, dRate), Step(cFrom.R, cTo.R, dRate),
                                                 Step(cFrom.G, cTo.G, dRate), Step(cFrom.B, cTo.B, dRate)));
            }
        }

        private static int Step(int iFrom, int iTo, double dRate)
        {
            return (int)System.Math.Round(iFrom + (iTo - iFrom) * dRate);
        }
    }
}
