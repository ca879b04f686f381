using System;
using PrilaDex.JPK.ApplicationLayer.Upload;

namespace PrilaDex.JPK.ApplicationLayer.Interface
{
    /// <summary>
    /// The data that authorizes sending a JPK without a qualified signature.
    /// </summary>
    public interface IAuthorizationData
    {
        IdentifierType IdentifierType { get; set; }

        string Identifier { get; set; }

        string FirstName { get; set; }

        string LastName { get; set; }

        DateTime? BirthDate { get; set; }

        /// <summary>
        /// The income.
        /// </summary>
        decimal Amount { get; set; }

        bool HasDataFromDeclaration { get; set; }

        /// <summary>
        /// Throws an exception whose message says what is wrong.
        /// </summary>
        void Validate();

        void Update(IAuthorizationData data);
    }
}
