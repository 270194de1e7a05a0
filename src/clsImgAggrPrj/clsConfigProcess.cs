namespace clsImgAggrPrj
{
    /// <summary>
    /// The X axis of a profile. NOTHING (-1) means no type yet; xxx is a profile whose axis has
    /// no name.
    /// </summary>
    public enum emOutputType
    {
        NOTHING = -1,
        xxx = 0,
        Q = 1,
        TwoTheta = 2,
    }

    /// <summary>
    /// Display names of the output types.
    /// </summary>
    public class clsConfigProcess
    {
        /// <summary>
        /// The name of the X axis of emType, as shown and written into the output headers; a
        /// profile file names its type with it ("# Output type: Q").
        /// </summary>
        public string getOutputType(emOutputType emType)
        {
            switch (emType)
            {
                case emOutputType.Q:
                    return "Q";
                case emOutputType.TwoTheta:
                    return "2Theta";
                case emOutputType.xxx:
                    return "X";
                default:
                    return "";
            }
        }
    }
}
