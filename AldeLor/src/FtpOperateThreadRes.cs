/*
 * Carries DoAction's status code and success flag; a new instance starts at status 0, not
 * successful.
 */
namespace AldeLor
{
    public class FtpOperateThreadRes
    {
        public int sts { get; set; }
        public bool isScaleSuccess { get; set; }

        public FtpOperateThreadRes()
        {
            sts = 0;
            isScaleSuccess = false;
        }
    }
}
