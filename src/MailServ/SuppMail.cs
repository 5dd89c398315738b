/*
 * Fills the inherited sender, password, host, port 587 and SSL fields, then calls
 * initializeSmtpClient, which therefore sees them already set.
 */
namespace DalveRo.MailServ
{
    class SuppMail : MasterMailServ
    {
        public SuppMail()
        {
            sndrMail = "noreply@mailer.example";
            pass = "YOUR_MAIL_PASSWORD";
            host = "smtp.office365.com";
            port = 587;
            ssl = true;
            initializeSmtpClient();
        }
    }
}
