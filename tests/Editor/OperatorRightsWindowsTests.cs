using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syvoto.UniLock.AdgangsEditor.Operators;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xunit;

namespace UniLock.Tests.Editor
{
    /// <summary>
    /// The operator group window stores a right as (parent node type, node type) for each row of the rights tree
    /// (ObjectOperatorGroups.CollectRights); the window manager opens a window for a non-admin operator only when
    /// HasAccessToObject(window's SubObjectType) finds a right under that type.
    /// </summary>
    public class OperatorRightsWindowsTests
    {
        [Fact]
        public void TheRightsOfATreeNodeOpenTheWindowItNames()
        {
            var nodes = OperatorRightsTree.CreateDefaultTree().Items.Single().Items;
            // Tree node -> the SubObjectType its window sets (ObjectSecurityTimetables, ObjectSpecialdayCalendar,
            // ObjectControlpoints, ObjectDAS, ObjectIDCardDesign, ObjectLocations, ObjectArea, ObjectSharedExceptions).
            var windows = new Dictionary<string, UniLockObjectType>
            {
                ["Sikkerhedsniveautidstabeller"] = UniLockObjectType.SikkerhedsniveauTidstabel,
                ["Specialdagskalender"] = UniLockObjectType.SpecialDayCalendar,
                ["K-punkter"] = UniLockObjectType.KPunkt,
                ["DAS-grupper"] = UniLockObjectType.DASGroup,
                ["ID-kort design"] = UniLockObjectType.IDCardDesign,
                ["Lokaliteter"] = UniLockObjectType.UL_Locality,
                ["Områder"] = UniLockObjectType.OT_Area,
                ["Delte undtagelsesperioder"] = UniLockObjectType.SharedExceptions,
            };

            foreach (var window in windows)
            {
                var node = nodes.Single(n => n.Name == window.Key);
                var granted = node.Items.Select(item => new DomOperatorRight { RightObjectType = item.Parent.ObjectType, SubRightObjectType = item.ObjectType, AccessRight = AccessRight.Limited }).ToList();
                var rights = (OperatorRights)Activator.CreateInstance(typeof(OperatorRights), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { granted }, null);

                Assert.True(rights.HasAccessToObject(window.Value), window.Key);
            }
        }
    }
}
