using System;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    /// <summary>
    /// An export with declaration, contact and natural-person data.
    /// </summary>
    public class JpkV7ExportParams : JpkExportParams
    {
        public bool IncludeDeclarationData { get; set; }

        public int DeclarationId { get; set; }

        public string DeclarationName { get; set; }

        public bool IncludeEvidenceData { get; set; }

        public string Telephone { get; set; }

        public string Email { get; set; }

        public bool IsNaturalPerson { get; set; }

        public string NaturalPersonFirstName { get; set; }

        public string NaturalPersonSurname { get; set; }

        public DateTime NaturalPersonBirthDate { get; set; }
    }
}
