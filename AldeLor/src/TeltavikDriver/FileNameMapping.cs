using AldeLor.Properties;

namespace TeltavikDriver
{
    /// <summary>
    /// Maps a process and data type to the names of the files on the indicator. The names start
    /// with the data type's name in DATATYPE, then "CSV" for additions and downloads or "DEL" for
    /// deletions: the data file ends in ".TXT" and the indicator's answer to it in ".ANS", for
    /// example ITEMCSV.TXT and ITEMCSV.ANS.
    /// </summary>
    public class FileNameMapping
    {
        public SETUP_DEF setupDef { get; set; }
        public Process processType { get; set; }
        public int dataType { get; set; }
        public string sendFileName { get; private set; }
        public string receiveFileName { get; private set; }
        public string answerFileName { get; private set; }

        /// <summary>
        /// Sets the three names; false when the data type has no name.
        /// </summary>
        public bool DoAction(FtpOperatePara para)
        {
            if (dataType < 0 || dataType >= Settings.Default.DATATYPE.Count ||
                string.IsNullOrEmpty(Settings.Default.DATATYPE[dataType]))
                return false;

            string name = Settings.Default.DATATYPE[dataType] + (processType == Process.delete ? "DEL" : "CSV");
            sendFileName = name + ".TXT";
            receiveFileName = name + ".TXT";
            answerFileName = name + ".ANS";
            return true;
        }
    }
}
