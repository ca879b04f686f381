using PrilaDex.JPK.ApplicationLayer.Helpers;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    public enum ControlType
    {
        [StringValue("")]
        Undefined,
        [StringValue("Kontrola ze słownikami")]
        WithDictionaries,
        [StringValue("Kontrola bez słowników")]
        WithoutDictionaries
    }
}
