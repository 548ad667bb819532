namespace TeltavikDriver
{
    /// <summary>
    /// The setup of one indicator: its FTP address and account, and its scale name and number.
    /// </summary>
    public class SETUP_DEF
    {
        public string Ip { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string ScaleName { get; set; }
        public string ScaleNo { get; set; }
    }
}
