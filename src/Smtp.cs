/*
 * Sends mail through an SmtpClient built from configuration, turning SSL on only for ports 587 and
 * 465.
 */
namespace Galrotia.SYNOLIO.Site.Core
{
  using System.Net.Mail;

  public static class Smtp
  {
    #region Static Methods

    public static void Send(this MailMessage message)
    {
      using (var smtpClient = new SmtpClient())
      {
        // Any other port, such as 25, sends without SSL.
        smtpClient.EnableSsl = smtpClient.Port == 587 || smtpClient.Port == 465;
        smtpClient.Send(message);
      }
    }
    #endregion
  }
}
