using System;
using AldeLor;
using TeltavikDriver;

namespace AldeLorExample
{
    /// <summary>
    /// The driver program's part for one indicator: builds the setup and the parameters from the
    /// arguments, runs one FTP exchange and prints the result. The local file is looked for beside
    /// this exe, and files fetched from the indicator are saved there.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 9)
            {
                Console.WriteLine("usage: AldeLorExample IP PORT USER PASSWORD SCALENAME SCALENO upload|delete|download DATATYPE FILE");
                return 1;
            }

            SETUP_DEF setupDef = new SETUP_DEF();
            setupDef.Ip = args[0];
            setupDef.Port = int.Parse(args[1]);
            setupDef.User = args[2];
            setupDef.Password = args[3];
            setupDef.ScaleName = args[4];
            setupDef.ScaleNo = args[5];

            FtpOperatePara para = new FtpOperatePara();
            para.processType = (Process) Enum.Parse(typeof(Process), args[6]);
            para.dataType = int.Parse(args[7]);
            para.originalFileName = args[8];

            FtpOperateThreadRes res = new FtpOperateThread().DoAction(setupDef, para);
            Console.WriteLine("sts " + res.sts + ", isScaleSuccess " + res.isScaleSuccess);
            return res.sts;
        }
    }
}
