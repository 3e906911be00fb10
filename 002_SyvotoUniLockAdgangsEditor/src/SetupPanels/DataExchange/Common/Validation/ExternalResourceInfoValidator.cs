using System;
using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Validation
{
    /// <summary>
    /// Accepts an external resource (group, unit, room) only when its name fits the stored length.
    /// </summary>
    public class ExternalResourceInfoValidator : ObjectInfoValidatorBase
    {
        private readonly int m_MaxNameLength;

        public ExternalResourceInfoValidator(int maxNameLength)
        {
            m_MaxNameLength = maxNameLength;
        }

        public override ObjectInfoValidationResult Validate<TSortId, TId>(ObjectInfoBase<TSortId, TId> objectInfo)
        {
            if (objectInfo?.Name != null && objectInfo.Name.Length > m_MaxNameLength)
            {
                return new ExternalResourceNameTooLong(objectInfo.Name, m_MaxNameLength);
            }
            return new ObjectInfoOk();
        }

        /// <summary>
        /// The first resource whose name is too long decides the result.
        /// </summary>
        public override ObjectInfoValidationResult Validate<TSortId, TId>(IEnumerable<ObjectInfoBase<TSortId, TId>> objectInfos)
        {
            if (objectInfos != null)
            {
                foreach (var objectInfo in objectInfos)
                {
                    var result = Validate(objectInfo);
                    if (!result.Ok)
                    {
                        return result;
                    }
                }
            }
            return new ObjectInfoOk();
        }
    }

    /// <summary>
    /// The name of an external resource is longer than may be stored.
    /// </summary>
    public class ExternalResourceNameTooLong : ObjectInfoValidationResult
    {
        public ExternalResourceNameTooLong(string objectName, int maxNameLength)
        {
            ObjectName = objectName;
            MaxNameLength = maxNameLength;
        }

        public override bool Ok { get { return false; } }

        public string ObjectName { get; private set; }

        public int MaxNameLength { get; private set; }
    }
}
