/*
 * Adds to the partial ObjectPersons class a private enum that gives six person tab pages fixed
 * integer values from 0 to 5.
 */
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Reporting;
using Xceed.Grid.DataCards;
using Xceed.Grid.Serialization;
using Xceed.Grid.DataTransfer;

using Syvoto.UniLock.Common;
using Syvoto.General.Management;
using System.Windows.Forms;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Tracing;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using Syvoto.UniLock.Common.Types;



namespace Syvoto.UniLock.AdgangsEditor
{
	public partial class ObjectPersons : ObjectBase
	{
		/// <summary>
		/// Each member has an explicit value, so reordering the members keeps their numbers, but
		/// changing a value changes the int that any conversion of that member produces.
		/// </summary>
		private enum TabPagePerson { MasterData = 0, Keys = 1, ValidityPeriods = 2, AccessRights = 3, Doors = 4, Note = 5 }
    }
}
