using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Net;

namespace Obdetec.Cubed.Utilities
{
    /// <summary>
    /// The Email Manager encapsulates sending SMTP e-mails, with a simple to use API for sending one or many messages on CubedServer events.
    /// </summary>
    public static class EmailManager
    {
        #region "Send Email"

        /// <summary>
        /// Sends an email
        /// </summary>
        /// <param name="destinationemail"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        public static Boolean SendEmail(String destinationemail, String subject, String body, String smtpserver, Int32 smtpport, Boolean useauthentication, Boolean usessl, String smtpuser, String smtppassword)
        {
            try
            {
                // Each call builds a new client from the parameters it is given, so no connection
                // settings are kept between sends.
                SmtpClient smtpclient = new SmtpClient(smtpserver, smtpport);
                smtpclient.EnableSsl = usessl;

                // Credentials are set only when authentication is requested and the user name is
                // not the empty string. An empty user name falls back to default credentials even
                // when useauthentication is true.
                if (useauthentication && smtpuser != String.Empty)
                {
                    smtpclient.UseDefaultCredentials = false;
                    NetworkCredential networkcredential = new NetworkCredential(smtpuser, smtppassword);
                    smtpclient.Credentials = networkcredential;
                }
                else
                {
                    smtpclient.UseDefaultCredentials = true;
                }
                // The sender address is fixed here; callers choose only the recipient, subject and
                // body.
                MailMessage mailmessage = new MailMessage("cubedserver@mirerio.example", destinationemail, subject, body);
                smtpclient.Send(mailmessage);
                // Every failure is rethrown below, so true is the only value this method ever
                // returns.
                return true;
            }
            catch (Exception ex)
            {
                // The full body goes into Details, which EmailSendException reports as its
                // StackTrace, so the whole message text reaches whoever logs the exception.
                throw new EmailSendException("An error occured attempting to send an e-mail to: " + destinationemail + ", subject: " + subject, ex, "To: " + destinationemail + "; Subject: " + subject + "; Body: " + body);
            }
        }

        #endregion

        #region "Send Multiple Emails"

        /// <summary>
        /// Sends an email to multiple recipients
        /// </summary>
        /// <param name="destinationemails"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        public static Boolean BroadcastEmail(List<String> destinationemails, String subject, String body, String smtpserver, Int32 smtpport, Boolean useauthentication, Boolean usessl, String smtpuser, String smtppassword)
        {
            // SendEmail never returns false, so this only turns false through the catch below. An
            // empty list sends nothing and returns true.
            Boolean success = true;
            EmailSendException firsterror = null;

            foreach (String destinationemail in destinationemails)
            {
                try
                {
                    if (!SendEmail(destinationemail, subject, body, smtpserver, smtpport, useauthentication, usessl, smtpuser, smtppassword))
                        success = false;
                }
                catch (EmailSendException ex)
                {
                    // Carry on after a failure so that one bad address does not stop delivery to
                    // the rest.
                    success = false;
                    if (firsterror == null) firsterror = ex;
                }
            }

            // Every recipient has been tried; the first failure still reaches the caller's log.
            if (firsterror != null) throw firsterror;
            // This is reached only when no send threw, so it returns true.
            return success;
        }

        #endregion
    }
}
