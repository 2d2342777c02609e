/*
 * Unit tests of core helpers: JWT payload decoding, millisecond conversion of dates, the IBAN,
 * phone, e-mail and name validators, Levenshtein distance, and the rules CustomerViewModel applies
 * to a change request. Model() builds a fresh customer for each use, so the change tests share no
 * state.
 */
using System;
using System.Text;
using zennorex.Core;
using zennorex.Core.Extensions;
using zennorex.Core.Resources;
using zennorex.Core.Util;
using Xunit;

namespace zennorex.Tests
{
    public class CoreRulesTests
    {
        static string Segment(string json) => Base64Url.Encode(Encoding.UTF8.GetBytes(json));

        [Fact]
        public void JwtDecodeGivesThePayload()
        {
            // Header, payload and signature joined by dots; the payload's JSON must come back
            // unchanged, even with alg none and a signature that is just the encoded text sig.
            var token = Segment("{\"alg\":\"none\"}") + "." + Segment("{\"sub\":\"realm/user1\"}") + "." + Segment("sig");
            Assert.Equal("{\"sub\":\"realm/user1\"}", JWT.Decode(token));
        }

        [Fact]
        public void JwtDecodeRefusesABrokenSegment()
        {
            // bcdef has five characters, a length no Base64 encoding produces (5 mod 4 is 1), so
            // decoding the middle segment is expected to throw; ThrowsAny accepts any exception
            // type.
            Assert.ThrowsAny<Exception>(() => JWT.Decode("a.bcdef.g"));
        }

        [Fact]
        public void MillisRoundTrip()
        {
            var date = new DateTime(2026, 12, 13, 10, 0, 0, DateTimeKind.Utc);
            // ToUniversalTime makes a local-time result from FromMillis still compare equal to the
            // UTC input.
            Assert.Equal(date, date.Millis().FromMillis().ToUniversalTime());
        }

        [Theory]
        [InlineData("DE89 3704 0044 0532 0130 00", true)]
        [InlineData("DE89 3704 0044 0532 0130 01", false)]
        [InlineData("DE8", false)]
        [InlineData("MT84 MALT 0110 0001 2345 MTLC AST0 01S", true)]
        public void IbanChecksum(string iban, bool valid)
        {
            // Cases: a valid German IBAN, the same IBAN with its last digit changed (the mod-97
            // check fails), a three-character input, and a Maltese IBAN with letters in the
            // account part; spaces stay in the input.
            Assert.Equal(valid, iban.IbanChecksumCheck());
        }

        [Theory]
        [InlineData("+49 441 123", true)]
        [InlineData("(0441) 123", true)]
        [InlineData("441-123", false)]
        public void PhoneNumbers(string number, bool valid)
        {
            Assert.Equal(valid, number.IsPhoneNumber());
        }

        [Theory]
        [InlineData("a.b@example.de", true)]
        [InlineData("no-at-sign.de", false)]
        public void Emails(string email, bool valid)
        {
            Assert.Equal(valid, email.IsEmail());
        }

        [Fact]
        public void NamesRefuseDigitsAndSymbols()
        {
            Assert.True("Müller-Lüdenscheidt".IsValidName());
            Assert.False("Mu11er".IsValidName());
            // kitten to sitting takes three edits: k to s, e to i, and an inserted g.
            Assert.Equal(3, "kitten".LevenshteinDistance("sitting"));
        }

        static CustomerViewModel Model() => new CustomerViewModel
        {
            customer = new Customer { firstname = "Anna", lastname1 = "Meyer", phone_priv = "0441 1", email_priv = "a@b.de" }
        };

        [Fact]
        public void ChangeRequestKeepsOnlyRealChanges()
        {
            var model = Model();
            // Firstname equals the stored Anna, so TryApplyChange clears it to null; Meyer to
            // Meier is kept and sets the name-change reason and NeedsAuthentication.
            var request = new CustomerChangeRequest { Firstname = "Anna", Lastname1 = "Meier", PhonePrivate = "0441 2" };
            Assert.True(model.TryApplyChange(request));
            Assert.Null(request.Firstname);
            Assert.Equal("Meier", request.Lastname1);
            Assert.Equal(ProfileResources.ChangeReasonFirstLastname, request.ChangeReason);
            Assert.True(model.NeedsAuthentication);

            // Only a changed first or last name asks for authentication.
            model = Model();
            Assert.True(model.TryApplyChange(new CustomerChangeRequest { Firstname = "Anna", Lastname1 = "Meyer", PhonePrivate = "0441 2" }));
            Assert.False(model.NeedsAuthentication);
        }

        [Fact]
        public void ChangeRequestRefusesBadValuesWithTheirMessages()
        {
            var model = Model();
            // Each refused field sets its own error property and makes TryApplyChange return
            // false.
            Assert.False(model.TryApplyChange(new CustomerChangeRequest { Lastname1 = "Schwarzenegger" }));
            Assert.Equal(ProfileResources.ErrorNameCharChange, model.Lastname1Error);

            model = Model();
            Assert.False(model.TryApplyChange(new CustomerChangeRequest { PhonePrivate = "call me" }));
            Assert.Equal(ProfileResources.ErrorPhone, model.PhonePrivateError);

            model = Model();
            Assert.False(model.TryApplyChange(new CustomerChangeRequest { EmailPrivate = "nope" }));
            Assert.Equal(ProfileResources.ErrorEmail, model.EmailPrivateError);
        }

        [Fact]
        public void EmptySalutationIsTheNoSalutationEntry()
        {
            var model = Model();
            Assert.Equal(ProfileResources.NoSalutation, model.Salutations[model.SalutationIndex]);
        }
    }
}
