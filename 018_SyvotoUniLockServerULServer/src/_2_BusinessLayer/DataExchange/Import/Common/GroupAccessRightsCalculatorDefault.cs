/*
 * Default calculator built on an empty map, so the inherited Update loops zero times and changes
 * nothing. Its work is in New, which turns stored person group memberships into a fresh
 * priority-keyed list of import group access rights.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common
{
    using System.Collections.Generic;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;

    public class GroupAccessRightsCalculatorDefault<TId> : GroupAccessRightsCalculatorBulk<TId>
    {
        public GroupAccessRightsCalculatorDefault() : base(new SortedList<TId, SortedList<uint, long>>())
        {
        }

        public override void New(out SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights, List<PersonGroupMembership> groupAccessRights)
        {
            // A new list is created on each call, so earlier contents are never merged in.
            importGroupAccessRights = new SortedList<uint, ImportEditGroupAccessRight>();

            // Priorities follow list order from 0; for example, memberships [A, B, C] become keys
            // 0, 1 and 2, so no assignment overwrites another.
            uint priority = 0;

            foreach (PersonGroupMembership groupAccessRight in groupAccessRights)
            {
                ImportEditGroupAccessRight newGroupAccessRight = new ImportEditGroupAccessRight(groupAccessRight.GroupOid);
                // Copies the shared exception period id, then turns each exception element into a
                // limited period with its identification, begin, end and name.
                newGroupAccessRight.PeriodOid = groupAccessRight.SharedExceptionPeriodId;
                foreach (var exception in groupAccessRight.ExceptionContainer.Elements)
                {
                    newGroupAccessRight.Periods.Add(ImportEditPeriod.Limited(exception.Identification, exception.PeriodBegin, exception.PeriodEnd, exception.PeriodName));
                }

                importGroupAccessRights[priority++] = newGroupAccessRight;
            }
        }
    }
}
