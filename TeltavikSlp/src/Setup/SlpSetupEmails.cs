using System;
using System.Net;
using System.Net.Mail;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The e-mail settings (SlpSetupType e-mail): the mail server, the sender, the receivers,
	/// and the events a notice is mailed for. A fresh installation mails nothing.
	/// </summary>
	[Serializable]
	public class SlpSetupEmails
	{
		/// <summary>The result of SendNotifyMail when nothing was sent</summary>
		public const string NOT_SENT = "1";

		/// <summary>Mail (SMTP) server</summary>
		public string m_sSmtpServer = string.Empty;
		/// <summary>Port of the mail server</summary>
		public int m_nSmtpPort = 25;
		/// <summary>User the server is logged on with ("" for none)</summary>
		public string m_sSmtpUser = string.Empty;
		/// <summary>Password of that user</summary>
		public string m_sSmtpPassword = string.Empty;
		/// <summary>Sender address</summary>
		public string m_sFrom = string.Empty;
		/// <summary>Receiver addresses, separated by ';' or ','</summary>
		public string m_sTo = string.Empty;
		/// <summary>The events a notice is mailed for (SlpEmailTrigger as int)</summary>
		public SlpArrayList m_aTriggers = new SlpArrayList();

		//==========================================
		/// <summary>
		/// Mails a notice of an event, when notices are mailed for it and a server, sender and
		/// receiver are set.
		/// </summary>
		/// <param name="nTrigger">The event</param>
		/// <param name="sSubject">Subject of the notice</param>
		/// <param name="sBody">Text of the notice</param>
		/// <returns>"" when sent, "1" when nothing was sent, else the error text</returns>
		public string SendNotifyMail(SlpEmailTrigger nTrigger, string sSubject, string sBody)
		{
			if (!m_aTriggers.Contains((int)nTrigger) || m_sSmtpServer.Trim() == string.Empty
				|| m_sFrom.Trim() == string.Empty || m_sTo.Trim() == string.Empty)
			{
				return NOT_SENT;
			}
			try
			{
				using (MailMessage message = new MailMessage())
				{
					message.From = new MailAddress(m_sFrom.Trim());
					foreach (string sTo in m_sTo.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
					{
						if (sTo.Trim() != string.Empty)
						{
							message.To.Add(new MailAddress(sTo.Trim()));
						}
					}
					message.Subject = sSubject ?? string.Empty;
					message.Body = sBody ?? string.Empty;
					using (SmtpClient client = new SmtpClient(m_sSmtpServer.Trim(), m_nSmtpPort))
					{
						if (m_sSmtpUser != string.Empty)
						{
							client.Credentials = new NetworkCredential(m_sSmtpUser, m_sSmtpPassword);
						}
						client.Send(message);
					}
				}
				return string.Empty;
			}
			catch (Exception e)
			{
				return e.Message;
			}
		}

		//==========================================
		/// <summary>
		/// Writes the settings to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}
