namespace TeltavikDriver
{
    /// <summary>
    /// The parameters of one FTP exchange: the process, the data type (an index into DATATYPE),
    /// the local file, and the names of the files on the indicator.
    /// </summary>
    public class FtpOperatePara
    {
        public Process processType { get; set; }
        public int dataType { get; set; }
        public string originalFileName { get; set; }
        public string sendFileName { get; set; }
        public string receiveFileName { get; set; }
        public string answerFileName { get; set; }
        public bool slpLinkMode { get; set; }

        public FtpOperatePara Clone()
        {
            return (FtpOperatePara) MemberwiseClone();
        }
    }
}
