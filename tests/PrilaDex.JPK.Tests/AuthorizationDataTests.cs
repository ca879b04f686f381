/*
 * Checks AuthorizationData.Validate and Update. Every rule case starts from one valid object and
 * breaks exactly one field, so a failure points to that one rule.
 */
using PrilaDex.JPK.ApplicationLayer.Upload;
using System;
using Xunit;

namespace PrilaDex.JPK.Tests
{
    public class AuthorizationDataTests
    {
        /// <summary>
        /// This baseline passes every rule, as the first line of the Validate test shows.
        /// </summary>
        private static AuthorizationData Valid()
        {
            return new AuthorizationData
            {
                IdentifierType = IdentifierType.NIP,
                Identifier = "5260250274",
                FirstName = "Jan",
                LastName = "Kowalski",
                BirthDate = new DateTime(1980, 5, 14),
                Amount = 1000m
            };
        }

        private static void AssertFails(AuthorizationData data)
        {
            // ThrowsAny accepts any exception type. The message must also be non-blank, because a
            // blank message would leave the user without a reason.
            Exception e = Assert.ThrowsAny<Exception>(() => data.Validate());
            Assert.False(string.IsNullOrWhiteSpace(e.Message));
        }

        [Fact]
        public void ValidateChecksEveryRule()
        {
            Valid().Validate();
            var pesel = Valid();
            pesel.IdentifierType = IdentifierType.PESEL;
            pesel.Identifier = "44051401359";
            pesel.Validate();

            var wrongNip = Valid();
            // The value differs from the valid identifier only in its last digit.
            wrongNip.Identifier = "5260250275";
            AssertFails(wrongNip);
            var wrongPesel = Valid();
            wrongPesel.IdentifierType = IdentifierType.PESEL;
            wrongPesel.Identifier = "44051401358";
            AssertFails(wrongPesel);
            var shortNip = Valid();
            // Nine digits, one short of the ten in the valid identifier.
            shortNip.Identifier = "526025027";
            AssertFails(shortNip);
            var blankName = Valid();
            blankName.FirstName = " ";
            AssertFails(blankName);
            var blankSurname = Valid();
            blankSurname.LastName = null;
            AssertFails(blankSurname);
            var noBirthDate = Valid();
            noBirthDate.BirthDate = null;
            AssertFails(noBirthDate);
            var futureBirthDate = Valid();
            // Tomorrow is the nearest date that is in the future, so it is the closest failing
            // case.
            futureBirthDate.BirthDate = DateTime.Today.AddDays(1);
            AssertFails(futureBirthDate);
            var negativeAmount = Valid();
            // This is the smallest negative amount with two decimals, one cent below zero.
            negativeAmount.Amount = -0.01m;
            AssertFails(negativeAmount);
        }

        [Fact]
        public void UpdateCopiesEveryField()
        {
            var source = Valid();
            source.IdentifierType = IdentifierType.PESEL;
            // The flag is set so the test shows that Update copies it too. The target starts from
            // the parameterless constructor, so every field it asserts has to come from the
            // source.
            source.HasDataFromDeclaration = true;
            var target = new AuthorizationData();

            target.Update(source);

            Assert.Equal(IdentifierType.PESEL, target.IdentifierType);
            Assert.Equal(source.Identifier, target.Identifier);
            Assert.Equal(source.FirstName, target.FirstName);
            Assert.Equal(source.LastName, target.LastName);
            Assert.Equal(source.BirthDate, target.BirthDate);
            Assert.Equal(source.Amount, target.Amount);
            Assert.True(target.HasDataFromDeclaration);
        }
    }
}
