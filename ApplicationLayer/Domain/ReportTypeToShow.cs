using System;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    [Flags]
    public enum ReportTypeToShow
    {
        JPK_VAT = 1,
        JPK_FA = 2,
        SAF_T_Finansewy = 4,
        /// <summary>
        /// Carries JPK_VAT's bit: the CSV variant lists the same report types as JPK_VAT.
        /// </summary>
        CSV = 8 | JPK_VAT
    }
}
