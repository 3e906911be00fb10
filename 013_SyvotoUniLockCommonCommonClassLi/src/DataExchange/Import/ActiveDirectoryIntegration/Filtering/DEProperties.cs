/*
 * Maps each Property enum member to the attribute name text used in LDAP filters, and exposes
 * those names as public constants for callers that build filters from strings. CompareFilter's
 * Property constructor calls GetPropertyName, so every term built from the enum goes through this
 * switch. Several enum members are alternative spellings that share another member's value and
 * therefore resolve to the same name.
 */
using System;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering
{
    public static class DEProperties
    {
        public enum Property
        {
            ObjectClass,
            ObjectCategory,
            ObjectGUID,
            /// <summary>
            /// This alias shares ObjectGUID's value. ObjectSID on the next line continues from that
            /// value plus one, so the implicit numbering has no gap or clash.
            /// </summary>
            ObjectGuid = ObjectGUID,
            ObjectSID,
            IsDeleted,
            WhenCreated,
            WhenChanged,
            MemberOf,
            MemberOfNested,
            sAMAccountType,
            sAMAccountName,
            Cn,
            Sn,
            DistinguishedName,
            GivenName,
            CommonName,
            Name,
            Member,
            MemberNested,
            AccountExpires,
            UserAccountControl,
            UserPrincipalName,
            DisplayName,
            // Other spellings that callers use for the members above (the attributes' LDAP names;
            // createTimeStamp is the LDAP name of the creation time).
            objectGUID = ObjectGUID,
            objectCategory = ObjectCategory,
            whenCreated = WhenCreated,
            whenChanged = WhenChanged,
            /// <summary>
            /// Because createTimeStamp is last and equals WhenCreated, a member appended after it
            /// without an explicit value would take WhenCreated + 1, which is WhenChanged's value.
            /// A new distinct member therefore belongs before the alias block or needs an explicit
            /// value.
            /// </summary>
            createTimeStamp = WhenCreated
        }

        /// <summary>
        /// These strings appear verbatim in the filter output, so changing one changes every query
        /// built from the matching Property value.
        /// </summary>
        public const string OBJECT_CLASS = "objectClass";
        public const string OBJECT_CATEGORY = "objectCategory";
        public const string OBJECT_GUID = "objectGUID";
        public const string OBJECT_SID = "objectSid";
        public const string IS_DELETED = "isDeleted";
        public const string WHEN_CREATED = "WhenCreated";
        public const string WHEN_CHANGED = "WhenChanged";
        public const string MEMBER_OF = "memberOf";
        /// <summary>
        /// Built by compile-time concatenation: "memberOf" followed by a matching-rule suffix
        /// ending in ':'. Passed to CompareFilter.Equals, it renders as
        /// "(memberOf:&lt;suffix&gt;:=value)". MEMBER_NESTED below is built the same way from
        /// "member".
        /// </summary>
        public const string MEMBER_OF_Nested = MEMBER_OF + ":1.2.840.113556.1.4.1941:";
        public const string SAM_ACCOUNT_TYPE = "sAMAccountType";
        public const string SAM_ACCOUNT_NAME = "sAMAccountName";
        public const string CN = "cn";
        public const string SN = "sn";
        public const string DISTINGUISHED_NAME = "distinguishedName";
        public const string DISPLAY_NAME = "displayName";
        public const string GIVEN_NAME = "givenName";
        public const string COMMON_NAME = "CommonName";
        public const string NAME = "name";
        public const string MEMBER = "member";
        public const string MEMBER_NESTED = MEMBER + ":1.2.840.113556.1.4.1941:";
        public const string ACCOUNT_EXPIRES = "accountExpires";
        public const string USER_ACCOUNT_CONTROL = "userAccountControl";
        public const string USER_PRINCIPAL_NAME = "userPrincipalName";

        /// <summary>
        /// Every named member has a case, aliases included, because C# switch cases match on value:
        /// Property.createTimeStamp and Property.whenCreated both return WHEN_CREATED. Only an
        /// integer cast to Property outside the declared values reaches the default branch and
        /// throws.
        /// </summary>
        public static string GetPropertyName(Property property)
        {
            switch (property)
            {
                case Property.ObjectClass:
                    return OBJECT_CLASS;
                case Property.ObjectCategory:
                    return OBJECT_CATEGORY;
                case Property.ObjectGUID:
                    return OBJECT_GUID;
                case Property.ObjectSID:
                    return OBJECT_SID;
                case Property.IsDeleted:
                    return IS_DELETED;
                case Property.WhenCreated:
                    return WHEN_CREATED;
                case Property.WhenChanged:
                    return WHEN_CHANGED;
                case Property.MemberOf:
                    return MEMBER_OF;
                case Property.MemberOfNested:
                    return MEMBER_OF_Nested;
                case Property.sAMAccountType:
                    return SAM_ACCOUNT_TYPE;
                case Property.sAMAccountName:
                    return SAM_ACCOUNT_NAME;
                case Property.Cn:
                    return CN;
                case Property.Sn:
                    return SN;
                case Property.DistinguishedName:
                    return DISTINGUISHED_NAME;
                case Property.GivenName:
                    return GIVEN_NAME;
                case Property.CommonName:
                    return COMMON_NAME;
                case Property.Name:
                    return NAME;
                case Property.Member:
                    return MEMBER;
                case Property.MemberNested:
                    return MEMBER_NESTED;
                case Property.AccountExpires:
                    return ACCOUNT_EXPIRES;
                case Property.UserAccountControl:
                    return USER_ACCOUNT_CONTROL;
                case Property.UserPrincipalName:
                    return USER_PRINCIPAL_NAME;
                case Property.DisplayName:
                    return DISPLAY_NAME;
                default:
                    throw new ArgumentOutOfRangeException(String.Format("{0}::GetPropertyName  property = {1}", typeof(DEProperties).Name, property));
            }
        }
    }

}
