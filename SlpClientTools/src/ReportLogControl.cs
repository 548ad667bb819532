/*
 * Keeps one shared instance that turns report runs into text lines and writes them to an
 * SlpClient's total-data log. Callers must set MySlpClient and then call Initialize before
 * WriteTotalDataLog, because Initialize reads the user name from that client. ReportName is read
 * again on every write.
 */
using System.Linq;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.SlpDbServer;

namespace Teltavik.Slp.SlpClientTools
{
    public class ReportLogControl
    {
        private static ReportLogControl m_MySelf;

        private SlpClient m_oSlpClient;
        private string m_sUserName;
        
        public string ReportName { get; set; }

        public SlpClient MySlpClient { set { m_oSlpClient = value; } }

        /// <summary>
        /// Creates the instance on the first call and returns that same object afterwards, so every
        /// caller shares one client, user name and report name.
        /// </summary>
        public static ReportLogControl GetInstance()
        {
            if (m_MySelf == null)
            {
                m_MySelf = new ReportLogControl();
            }
            return m_MySelf;
        }
        
        private ReportLogControl()
        {
        }

        public void Initialize()
        {
            // The name is copied once here, so a later change to the settings is not logged until
            // Initialize runs again.
            m_sUserName = m_oSlpClient.m_UserSettings.m_sName;
        }

        public void WriteTotalDataLog(string sCond, bool bResult)
        {
            string sTotalLog;
            string sResult = "OK";
            if (bResult == false)
                sResult = "No Data";

            sTotalLog = string.Format("User : {0} : {1} Report Executed {2} - Result {3}"
                                     ,m_sUserName, ReportName, sCond, sResult);

            m_oSlpClient.WriteTotalDataLog(sTotalLog);

            // A false result writes the summary ending in "Result No Data" and then two guidance
            // lines after it.
            if (bResult == false)
            {
                m_oSlpClient.WriteTotalDataLog("No production data in the specific range.");
                m_oSlpClient.WriteTotalDataLog("Use \"Receive and Delete Totals from Scales\" in the Comms menu to read the production data.");
            }
        }
    }
}
