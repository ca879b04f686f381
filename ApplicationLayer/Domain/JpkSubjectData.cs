using System;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    /// <summary>
    /// Contact and natural-person data of the subject the JPK is sent for.
    /// </summary>
    public class JpkSubjectData
    {
        public string Telephone { get; set; }

        public string Email { get; set; }

        public bool IsNaturalPerson { get; set; }

        public string NaturalPersonFirstName { get; set; }

        public string NaturalPersonSurname { get; set; }

        public DateTime NaturalPersonBirthDate { get; set; }
    }
}
