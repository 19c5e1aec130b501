/// <summary>
/// How the mail compose panel (MailSend) was opened.
/// </summary>
public enum MailSendType
{
    /// <summary>A new mail.</summary>
    Write = 0,
    /// <summary>An answer to a mail: InitMailSend is given its sender and subject.</summary>
    Reply = 1,
}
