using PrilaDex.JPK.ApplicationLayer.Helpers;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    public enum ReportType
    {
        [StringValue("Wszystkie")]
        AllReports = 0,
        [StringValue("Faktury sprzedaży")]
        FAS,
        [StringValue("Faktury zakupu")]
        FAZ,
        [StringValue("Magazyn")]
        KSH,
        [StringValue("Ewidencja VAT")]
        VAT,
        [StringValue("Rejestr VAT")]
        VAT_REJ,
        [StringValue("VAT-7")]
        VAT_7,
        [StringValue("VAT-7K")]
        VAT_7K,
        [StringValue("Wyciąg bankowy")]
        SAF_T,
        [StringValue("Ewidencja z deklaracją (miesięczna)")]
        SAF_T_Finansewy,
        [StringValue("Ewidencja z deklaracją (kwartalna)")]
        VAT_UE
    }
}
