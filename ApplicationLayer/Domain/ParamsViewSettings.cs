using System;
using System.Collections.Generic;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    /// <summary>
    /// The parameters window's choices, stored and restored by the host.
    /// </summary>
    public class ParamsViewSettings
    {
        public string DirectoryPath { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public bool IncludeBufferData { get; set; }

        public string SelectedAccountancyAccount { get; set; }

        /// <summary>
        /// The tax office code.
        /// </summary>
        public string SelectedTaxOffice { get; set; }

        public ReportType SelectedReportType { get; set; }

        /// <summary>
        /// The warehouse names.
        /// </summary>
        public List<string> SelectedInventories { get; set; }

        public string SelectedBankAccountNumber { get; set; }

        public string DateType { get; set; }

        public ControlType SelectedControlType { get; set; }

        public bool Correction { get; set; }

        public short Sequence { get; set; }

        public int DeclarationId { get; set; }

        public string DeclarationName { get; set; }

        public bool IncludeDeclarationData { get; set; }

        public bool IncludeEvidenceData { get; set; }

        public string Telephone { get; set; }

        public string Email { get; set; }
    }
}
