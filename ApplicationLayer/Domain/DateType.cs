using PrilaDex.JPK.ApplicationLayer.Helpers;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    public enum DateType
    {
        [StringValue("Data wystawienia")]
        IssueDate,
        [StringValue("Data sprzedaży")]
        SellDate,
        [StringValue("Data otrzymania")]
        ReceiptDate,
        [StringValue("Data nabycia")]
        AcquisitionDate,
        [StringValue("Data zapłaty")]
        PaymentDate
    }
}
