namespace Valdeto.Mig.Enums
{
    public enum codeSenderGroup
    {
        None = 0,
        One = 1,
        Group = 2
    }

    /// <summary>
    /// There is no zero member, so default(codeSender) is unnamed.
    /// </summary>
    public enum codeSender
    {
        User = 1,
        Recipient = 2
    }
}
