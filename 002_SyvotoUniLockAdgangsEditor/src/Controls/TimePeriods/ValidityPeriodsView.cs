/*
 * Grid view of validity periods, built on the generic period view with dbGyldighedsPeriode
 * elements. Adding first checks that every existing period is valid, then creates a zero-length
 * period at the current time. The container's AddResult either produces an error message or leads
 * to a grid refill with refresh, update and add notifications. PopulateGrid rebuilds the rows from
 * the container in the chosen sort order. GetStatusChangeDelay gives the time until the nearest
 * future period start or end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib.ExceptionPeriods;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types.DataContracts.Containers;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;

namespace Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods {
	public class ValidityPeriodsView : TimePeriodsView<dbGyldighedsPeriode> {
		public ValidityPeriodsView(UniLockObjectType objectType, PeriodDateTimeUtils dateTimeUtils) : base(objectType, dateTimeUtils) {}

		/// <summary>
		/// Stops at the first invalid period and shows its dates and description; an empty
		/// container counts as valid and returns true.
		/// </summary>
		public override bool VerifyPeriodsValid() {
			foreach (dbGyldighedsPeriode element in PeriodsContainer.Elements) {
				if (!element.IsValid()) {
					UMessageBox.Show(string.Format(UnilockResources.DATA_MANIPULATION_INFO_PERIOD_TIMES_INVALID,
						GetPeriodInfo(element)),
						PersistenceMessageFactory.GetPersistenceCaption(PersistenceAction.Period,
							UniLockDBResultEnums.Error, m_ObjectInfo),
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}

			return true;
		}

		protected override PeriodsContainer<dbGyldighedsPeriode> GetDefaultContainer() {
			return new ValidityPeriodsContainer(0);
		}

		protected override void PopulateGrid() {
			// The row list is rebuilt from scratch on each call, with m_IsUpdating true while rows
			// are replaced.
			m_IsUpdating = true;
			m_Periods.Clear();
			foreach (dbGyldighedsPeriode element in GetElements()) {
				// A locked view passes a null delete icon; otherwise the first image in the list
				// is used.
				m_Periods.Add(new ValidityPeriodInfo(m_PeriodStatusIcons, element,
					Locked ? null : m_ImageList.Images[0]));
			}

			m_IsUpdating = false;
		}

		/// <summary>
		/// Example: now 10:00 with a period from 12:00 to 15:00, so the end check picks 15:00, the
		/// start check lowers it to 12:00, and the delay is two hours.
		/// </summary>
		protected override TimeSpan GetStatusChangeDelay() {
			DateTime now = DateTime.Now;
			DateTime endTime = DateTime.MaxValue;
			foreach (dbGyldighedsPeriode element in PeriodsContainer.Elements) {
				if (now < element.ToDateTime && element.ToDateTime < endTime) {
					endTime = element.ToDateTime;
				}

				if (now < element.FromDateTime && element.FromDateTime < endTime) {
					endTime = element.FromDateTime;
				}
			}

			// With no future boundary, endTime stays DateTime.MaxValue and the delay is its
			// distance from now.
			return endTime.Subtract(now);
		}

		protected override void UiOnAddClick(object sender, EventArgs e) {
			// Both ends take the same reading, so the new period starts with zero length.
			DateTime curDateTime = DateTimeUtils.Now;
			if (VerifyPeriodsValid()) {
				var newElement = new dbGyldighedsPeriode(0, curDateTime, curDateTime, string.Empty);
				AddResult result = PeriodsContainer.Add(newElement);
				string description = string.IsNullOrEmpty(newElement.Description)
					? UnilockResources.UNDESCRIBED
					: newElement.Description;
				// Failed, Existing and IntersectsMultiple each show a message and leave the grid
				// untouched; any other result counts as success.
				switch (result) {
					case AddResult.Failed:
						UMessageBox.Show(UnilockResources.UNABLE_TO_ADD_PERIOD_NULL,
							PersistenceMessageFactory.GetPersistenceCaption(PersistenceAction.Period,
								UniLockDBResultEnums.Error, m_ObjectInfo),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						break;
					case AddResult.Existing:
						UMessageBox.Show(
							string.Format(UnilockResources.UNABLE_TO_ADD_PERIOD_EXISTING.DefaultEscapeSequences(),
								string.Format(UnilockResources.PERIOD_INFO, newElement.FromDateTime,
									newElement.ToDateTime, description)),
							PersistenceMessageFactory.GetPersistenceCaption(PersistenceAction.Period,
								UniLockDBResultEnums.Error, m_ObjectInfo),
							MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						break;
					case AddResult.IntersectsMultiple:
						UMessageBox.Show(
							string.Format(UnilockResources.UNABLE_TO_ADD_PERIOD_FULL.DefaultEscapeSequences(),
								string.Format(UnilockResources.PERIOD_INFO, newElement.FromDateTime,
									newElement.ToDateTime, description)),
							PersistenceMessageFactory.GetPersistenceCaption(PersistenceAction.Period,
								UniLockDBResultEnums.Error, m_ObjectInfo),
							MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						break;
					default:
						// The grid is refilled before the current row is set, so the new period
						// already has a row.
						PopulateGrid();
						NotifyRefreshed();
						NotifyUpdated();
						ResetRefreshTimer();
						ULXceedGridUtils.SetCurrentRow(PeriodsUlXceedGrid, GetDefaultPosition());
						NotifyAdded();
						break;
				}
			}
		}

		/// <summary>
		/// Copies the elements so that reversing for descending order leaves the container's own
		/// order unchanged.
		/// </summary>
		private IEnumerable<dbGyldighedsPeriode> GetElements() {
			var result = new List<dbGyldighedsPeriode>(PeriodsContainer.Elements);
			if (SortOrder == SortOrder.Descending) {
				result.Reverse();
			}

			return result;
		}

		private static string GetPeriodInfo(dbGyldighedsPeriode element) {
			// The pattern puts two spaces between the date and the HH:mm time.
			return string.Format(UnilockResources.PERIOD_INFO,
				element.FromDateTime.ToString("yyyy-MM-dd  HH:mm"),
				element.ToDateTime.ToString("yyyy-MM-dd  HH:mm"),
				element.Description);
		}

		/// <summary>
		/// Maps the generic Begin, End and Description onto the source period's FromDateTime,
		/// ToDateTime and Description, so grid edits write straight into the container's element.
		/// </summary>
		private class ValidityPeriodInfo : PeriodInfo<dbGyldighedsPeriode> {
			public ValidityPeriodInfo(PeriodStatusIcons periodStatusIcons, dbGyldighedsPeriode source,
				Image deleteIcon) : this(source ?? new dbGyldighedsPeriode(), deleteIcon, periodStatusIcons) {}

			private ValidityPeriodInfo(dbGyldighedsPeriode source, Image deleteIcon,
				PeriodStatusIcons periodStatusIcons) : base(source, deleteIcon, periodStatusIcons,
				source.FromDateTime > DatetimeExtensions.MinValueDB, source.FromDateTime,
				source.ToDateTime < DatetimeExtensions.MaxValueDB, source.ToDateTime) {}

			public override string Description {
				get { return m_Source.Description; }
				set { m_Source.Description = value; }
			}

			protected override DateTime Begin {
				get { return m_Source.FromDateTime; }
				set { m_Source.FromDateTime = value; }
			}

			protected override DateTime End {
				get { return m_Source.ToDateTime; }
				set { m_Source.ToDateTime = value; }
			}
		}
	}
}
