namespace TeltavikDriver
{
    /// <summary>What one FTP exchange does with the indicator's data.</summary>
    public enum Process
    {
        upload,
        delete,
        download
    }
}
