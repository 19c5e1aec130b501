/// <summary>
/// How the mail compose panel (MailSend) was opened.
/// </summary>
public enum MailSendType
{
    /// <summary>A new mail.</summary>
    Write = 0,
}
