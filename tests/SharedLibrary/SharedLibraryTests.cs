/*
 * Pins the output of shared-library helpers against fixed inputs: SQL text building, stored-secret
 * encryption, key derivation, operator metadata, hashing, enum parsing, number conversions, and
 * HTTP digest and nonce checks. Each test builds its own objects and compares them with literal
 * expected values, so a changed format in any helper shows up as a changed string or byte
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.SharedLibrary.Data.Sql;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Web;
using Xunit;

namespace UniLock.Tests.SharedLibrary
{
    public class SharedLibraryTests
    {
        [Fact]
        public void WhereConditionQuotesValuesAndSkipsAMissingCondition()
        {
            // As the server's LoadLitePersons builds it.
            var condition = new SqlLogicCondition(SqlCompareCondition.Equals<int>("Stamdata", "FieldNumber", 3), false);
            condition.Append(SqlLogicOperator.And, SqlCompareCondition.IsNotNull("Stamdata", "FieldValue"));
            // The apostrophe is doubled and an N prefix is added, so O'Brien becomes N'O''Brien'.
            condition.Append(SqlLogicOperator.And, SqlCompareCondition.NotEquals<string>("Stamdata", "FieldValue", "O'Brien"));
            // A null condition adds nothing, not even a dangling AND.
            condition.Append(SqlLogicOperator.And, null);

            Assert.Equal("Stamdata.FieldNumber = 3 AND (Stamdata.FieldValue IS NOT NULL) AND (Stamdata.FieldValue <> N'O''Brien')",
                         condition.ToString());
        }

        [Fact]
        public void SelectQueryWithSubQueryAndEmptyList()
        {
            var person = SqlTable.Get("Person");
            var info = SqlTable.Get("PersonInfo");
            var sub = SqlQuery.Select(info).Distinct().Fields(info.Field("Person_OID"))
                              .Where(SqlCondition.Get(SqlCompareCondition.Equals(info.Field("FieldNumber"), 2), false).Condition).Query;
            var query = SqlQuery.Select(person).Fields(person.Field("OID"))
                                .Where(SqlCondition.Get(SqlCompareCondition.In(person.Field("OID"), sub), false)
                                                   .Or(SqlCompareCondition.In("OID", new List<long>()), false).Condition)
                                .OrderBy(SqlOrderBy.Decending("Aendret")).Query;

            Assert.Equal("SELECT Person.OID FROM Person WHERE Person.OID IN (SELECT DISTINCT PersonInfo.Person_OID FROM PersonInfo " +
                         "WHERE PersonInfo.FieldNumber = 2) OR 1=0 ORDER BY Aendret DESC", query.ToString());
        }

        [Fact]
        public void StoredSecretsDecryptAndEncryptTheSameWayEachTime()
        {
            string stored = ULEncryption.EncryptWithUniLockKey("pass wørd", true);

            Assert.NotEqual("pass wørd", stored);
            // The one-argument overload must give the same stored text as the call with true, and
            // repeated calls give equal output.
            Assert.Equal(stored, ULEncryption.EncryptWithUniLockKey("pass wørd"));
            Assert.Equal("pass wørd", ULEncryption.DecryptWithUniLockKey(stored, true));
            // With false on both sides, the round trip still returns the original text.
            Assert.Equal("pass wørd", ULEncryption.DecryptWithUniLockKey(ULEncryption.EncryptWithUniLockKey("pass wørd", false), false));
        }

        [Fact]
        public void AccessCodeKeyAndIdComeFromTheSha1OfTheCode()
        {
            // SHA-1 gives 20 bytes: the first 16 are the access key and the last 4 are the ID.
            byte[] hash = SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes("1234"));
            var code = new AccessCode("1234");

            Assert.True(code.HasValue());
            Assert.Equal(hash.Take(16), code.AccessKey);
            Assert.Equal(hash.Skip(16), code.ID);
            Assert.False(new AccessCode(string.Empty).HasValue());
            // An empty code has no value but still yields a 4-byte zero ID.
            Assert.Equal(new byte[4], new AccessCode(string.Empty).ID);
        }

        [Fact]
        public void DatePartOperatorsMapBackToTheirComparison()
        {
            var datePart = new SqlOperatorInfo(SqlOperator.DatePartGreaterThan);

            Assert.True(datePart.IsDatePart);
            Assert.False(datePart.IsStringComparision);
            // The date-part operator maps back through its symbol to plain GreaterThan.
            Assert.Equal(SqlOperator.GreaterThan, SqlFunctions.GetDatePartBinaryOperator(datePart.Symbol).Symbol);
            Assert.True(new SqlOperatorInfo(SqlOperator.LikeStartsWith).IsStringComparision);
            Assert.False(new SqlOperatorInfo(SqlOperator.Equal).IsDatePart);
        }

        [Fact]
        public void HashCodeComparesCollectionsByContent()
        {
            var before = new HashCode(new List<long> { 1, 2 }, "Name");
            var same = new HashCode(new[] { 1L, 2L }, "Name");
            // Order counts: {1,2} from a list equals {1,2} from an array, but {2,1} differs.
            var changed = new HashCode(new List<long> { 2, 1 }, "Name");

            Assert.True(before == same);
            Assert.True(before != changed);
        }

        [Fact]
        public void EnumValuesAreReadFromNumbersAndNames()
        {
            // A boxed byte 1 parses to Monday, the DayOfWeek value 1, and "friday" shows that
            // names match regardless of case.
            Assert.True(((object)(byte)1).TryGetParsedEnumValue(out DayOfWeek day) && day == DayOfWeek.Monday);
            Assert.True("friday".TryGetParsedEnumValue(out day) && day == DayOfWeek.Friday);
            // 42 is no DayOfWeek value and DBNull is rejected, so both return false.
            Assert.False(((object)42).TryGetParsedEnumValue(out day));
            Assert.False(DBNull.Value.TryGetParsedEnumValue(out day));
        }

        [Fact]
        public void BcdAndBigEndianConversions()
        {
            // BCD reads each nibble as a decimal digit: 0x42 gives 42, 59 encodes as 0x59 and
            // 0x1234 gives 1234.
            Assert.Equal(42, ((byte)0x42).BCDToDec());
            Assert.Equal(0x59, ((byte)59).DecToBCD());
            Assert.Equal(1234, ((ushort)0x1234).BCDToDec());
            Assert.Equal(new byte[] { 0x12, 0x34 }, ((ushort)0x1234).ToBigEndian());
            // With the first two arguments null, the hex string holds 32 zero bytes ahead of the
            // four given bytes.
            Assert.Equal("0000000000000000000000000000000000000000000000000000000000000000AABBCCDD",
                         new Syvoto.SharedLibrary.Crypto.EncryptionKeys.EncryptionKey(null, null, HexStringConverter.ToByteArray("AABBCCDD")).ToHexString());
        }
            /// <summary>
            /// The request values and expected response come from the RFC's worked example, and
            /// changing the password's case must make the check fail.
            /// </summary>
            [Fact]
        public void DigestResponseIsCheckedAsRfc2617Defines()
        {
            // The example of RFC 2617, section 3.5.
            var header = new ClientDigestHeader
            {
                Method = "GET", Username = "Mufasa", Nonce = "dcd98b7102dd2f0e8b11d0f600bfb0c093", DigestUrl = "/dir/index.html",
                Qop = "auth", NC = "00000001", CNonce = "0a4f113b", Response = "6629fae49393a05397450978507c4ef1"
            };

            Assert.True(new Digest("testrealm@host.com").Check(header, "Circle Of Life"));
            Assert.False(new Digest("testrealm@host.com").Check(header, "circle of life"));
        }

        [Fact]
        public void NonceCountsCannotBeReplayed()
        {
            // Nonces issued here stay valid for five minutes.
            var nonces = new NonceHandler(TimeSpan.FromMinutes(5));
            string nonce = nonces.GetNewNonce();

            Assert.Equal(NonceCheckResult.Valid, nonces.IsValid(nonce, "00000001"));
            // Reusing a nonce count for the same nonce gives CounterUsed, while the next count is
            // valid.
            Assert.Equal(NonceCheckResult.CounterUsed, nonces.IsValid(nonce, "00000001"));
            Assert.Equal(NonceCheckResult.Valid, nonces.IsValid(nonce, "00000002"));
            Assert.Equal(NonceCheckResult.UnknownNonce, nonces.IsValid("abc", "00000001"));
            // A null count gives Invalid rather than an exception.
            Assert.Equal(NonceCheckResult.Invalid, nonces.IsValid(nonce, null));
            // A negative lifetime makes a new nonce stale at once.
            var expiring = new NonceHandler(TimeSpan.FromTicks(-1));
            Assert.Equal(NonceCheckResult.Stale, expiring.IsValid(expiring.GetNewNonce(), "00000001"));
        }
}
}
