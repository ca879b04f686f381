using System;
using System.Reflection;
using PrilaDex.JPK.ApplicationLayer.Domain;

namespace PrilaDex.JPK.ApplicationLayer.Helpers
{
    public static class EnumHelper
    {
        /// <summary>
        /// Returns the member's StringValue label, or null when the member has none.
        /// </summary>
        public static string GetStringValue(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            StringValueAttribute attribute = field?.GetCustomAttribute<StringValueAttribute>(false);
            return attribute?.Value;
        }

        /// <summary>
        /// The JPK structure name that the report type is exported as.
        /// </summary>
        public static string GetXslPrefix(ReportType reportType)
        {
            switch (reportType)
            {
                case ReportType.FAS:
                case ReportType.FAZ:
                    return "JPK_FA";
                case ReportType.KSH:
                    return "JPK_MAG";
                case ReportType.VAT:
                case ReportType.VAT_REJ:
                case ReportType.VAT_7:
                case ReportType.VAT_7K:
                    return "JPK_VAT";
                case ReportType.SAF_T:
                    return "JPK_WB";
                case ReportType.SAF_T_Finansewy:
                    return "JPK_V7M";
                case ReportType.VAT_UE:
                    return "JPK_V7K";
                default:
                    return string.Empty;
            }
        }

        public static bool Has(this ReportTypeToShow value, ReportTypeToShow flag)
        {
            return (value & flag) == flag;
        }
    }
}
