/*
 * Sends plain mail over SMTP from one fixed sender account. A derived class fills the sender,
 * password, host, port and SSL fields and then calls initializeSmtpClient once. That call lets
 * App.config override the server and builds the one client that sendMail always reuses, so sending
 * before it runs throws on the null client.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Mail;

namespace DalveRo.MailServ
{
    /// <summary>
    /// Base de los servicios de correo. MailHost, MailPort y MailSsl de App.config, cuando existen,
    /// reemplazan el servidor que fija la clase derivada.
    /// </summary>
    abstract class MasterMailServ
    {
        private SmtpClient smtpClient;
        protected string sndrMail;
        protected string pass;
        protected string host;
        protected int port;
        protected bool ssl;

        protected void initializeSmtpClient()
        {
            host = ConfigurationManager.AppSettings["MailHost"] ?? host;
            // MailPort counts only when it parses: "587" gives 587, while a missing or non-numeric
            // value keeps the derived port. MailSsl follows the same rule.
            port = int.TryParse(ConfigurationManager.AppSettings["MailPort"], out int puerto) ? puerto : port;
            ssl = bool.TryParse(ConfigurationManager.AppSettings["MailSsl"], out bool conSsl) ? conSsl : ssl;
            smtpClient = new SmtpClient(host, port)
            {
                Credentials = new NetworkCredential(sndrMail, pass),
                EnableSsl = ssl,
                DeliveryMethod = SmtpDeliveryMethod.Network
            };
        }

        public void sendMail(string subject, string body, string recipientMail)
        {
            using (MailMessage mailMessage = new MailMessage(sndrMail, recipientMail, subject, body))
            {
                smtpClient.Send(mailMessage);
            }
        }
    }
}
