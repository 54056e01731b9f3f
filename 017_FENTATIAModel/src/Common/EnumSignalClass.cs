namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Signal classes (SigClass) that the bus compile gives the inputs of the counter and
    /// indication modules by their type flags: a contact, or a telesignalisation (revelation).
    /// The codes are chosen next to SignalProperty.SignalClassEnum's (no file gives them).
    /// </summary>
    public enum EnumSignalClass
    {
        CONTACT = 11,
        TELESIGNALISATION = 12,
    }
}
