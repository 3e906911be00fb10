/*
 * Base for strategies that turn a person's master data fields into one search name string. It
 * holds a field setup list, gives subclasses a field lookup that tolerates null input, and offers
 * a nested chain of parts that joins field values with separators only between non-empty content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.PersonSearchName
{
    public abstract class PersonSearchNameGenerator : IPersonSearchNameGenerator
    {
        protected readonly List<DomPersonMasterFieldSetup> m_SearchNameSetups;

        protected PersonSearchNameGenerator(List<DomPersonMasterFieldSetup> searchNameSetups)
        {
            // A null list is rejected up front, so subclasses can read m_SearchNameSetups without
            // checking it.
            if (searchNameSetups == null)
            {
                throw new ArgumentException("searchNameSetups");
            }

            this.m_SearchNameSetups = searchNameSetups;
        }

        public abstract string GetSearchName(Dictionary<MasterDataFieldNumber, string> masterData);

        protected string GetFieldContent(Dictionary<MasterDataFieldNumber, string> masterData, MasterDataFieldNumber fieldId)
        {
            // A null dictionary or a missing key gives an empty string; a null stored under the
            // key is returned as null.
            string fieldContent = string.Empty;
            if (masterData != null && masterData.ContainsKey(fieldId))
            {
                fieldContent = masterData[fieldId];
            }

            return fieldContent;
        }

        /// <summary>
        /// A singly linked chain in which each part knows only its successor, and the successor's
        /// LeadingSeparator is written before that successor's content.
        /// </summary>
        protected class SearchNamePart
        {
            public SearchNamePart(string leadingSeparator, string fieldContent)
            {
                this.LeadingSeparator = leadingSeparator;
                this.FieldContent = fieldContent;
            }

            protected string LeadingSeparator { get; private set; }
            protected string FieldContent { get; private set; }

            protected SearchNamePart SubPart { get; private set; }

            /// <summary>
            /// Walks recursively to the tail and attaches the new part there, so parts keep their
            /// insertion order.
            /// </summary>
            public void AddPart(SearchNamePart part)
            {
                if (this.SubPart == null)
                {
                    this.SubPart = part;
                }
                else
                {
                    this.SubPart.AddPart(part);
                }
            }

            /// <summary>
            /// The next part's separator is written only when this part has text and some later
            /// part does too. Example: "Smith", then ", " with empty text, then " " with "John"
            /// gives "Smith, John". The empty middle part still supplies its separator, and the
            /// last part's separator is dropped.
            /// </summary>
            public string Build()
            {
                StringBuilder currentLevel = new StringBuilder();

                if (!string.IsNullOrEmpty(this.FieldContent))
                {
                    currentLevel.Append(this.FieldContent);

                    if (this.SubPart != null && !this.SubPart.IsEmptyOrNull())
                    {
                        currentLevel.Append(this.SubPart.LeadingSeparator);
                    }
                }

                if (this.SubPart != null)
                {
                    currentLevel.Append(this.SubPart.Build());
                }

                return currentLevel.ToString();
            }

            /// <summary>
            /// True when this part and every part after it have no text.
            /// </summary>
            protected bool IsEmptyOrNull()
            {
                return string.IsNullOrEmpty(this.FieldContent) && (this.SubPart == null || this.SubPart.IsEmptyOrNull());
            }
        }
    }
}
