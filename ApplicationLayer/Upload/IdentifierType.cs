namespace PrilaDex.JPK.ApplicationLayer.Upload
{
    public enum IdentifierType
    {
        NIP,
        PESEL
    }
}
