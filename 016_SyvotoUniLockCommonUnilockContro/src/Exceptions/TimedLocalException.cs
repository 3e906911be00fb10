using System;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.UnilockControls.Exceptions
{
    /// <summary>
    ///     The object for Timed exception.
    /// </summary>
    public partial class TimedLocalException : UserControl, ITimedLocalException
    {
        /// <summary>
        /// The guid data of the timed local exception
        /// </summary>
        private readonly Guid m_Guid;
        /// <summary>
        /// Record this row was loaded from; ToDBException writes into this same instance and
        /// returns it.
        /// </summary>
        private dbException m_Exception;
        /// <summary>
        ///     Initializes a new instance of the <see cref="TimedLocalException" /> class.
        /// </summary>
        public TimedLocalException()
        {
            // Identity used by Equals and GetHashCode; it is fixed per row and does not depend on
            // dates or name.
            m_Guid = Guid.NewGuid();
            // Must run before InitDefaults, because the properties write to the pickers and text
            // box created here.
            InitializeComponent();
            InitDefaults();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="TimedLocalException" /> class.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public TimedLocalException(dbException exception)
            : this()
        {
            if (null != exception)
            {
                m_Exception = exception;
                try
                {
                    // MinValue on either end counts as unset; both pickers then get the current
                    // time.
                    if ((exception.PeriodBegin == DateTime.MinValue) || (exception.PeriodEnd == DateTime.MinValue))
                    {
                        // A single reading, so both ends hold the same instant, which
                        // SetTimeEnableStatus treats as from >= to.
                        DateTime now = DateTime.Now;
                        FromDatetime = now;
                        ToDateTime = now;
                    }
                    else
                    {
                        FromDatetime = exception.PeriodBegin;
                        ToDateTime = exception.PeriodEnd;
                    }
                    PeriodName = exception.PeriodName;
                }
                catch
                {
                    // Any failure falls back to now and an empty name, but m_Exception stays set,
                    // so ToDBException still writes into the loaded record.
                    InitDefaults();
                }
            }
            else
            {
                InitDefaults();
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="TimedLocalException" /> class.
        /// </summary>
        /// <param name="other">The other.</param>
        public TimedLocalException(TimedLocalException other)
            : this()
        {
            FromDatetime = other.FromDatetime;
            ToDateTime = other.ToDateTime;
            PeriodName = other.PeriodName;
            // Overwrites the guid from this(), so the copy equals the original and hashes alike.
            m_Guid = other.m_Guid;
        }

        /// <summary>
        ///     Occurs when [period added].
        /// </summary>
        public event Action<TimedLocalException> PeriodAdded;

        /// <summary>
        ///     Occurs when [period removed].
        /// </summary>
        public event Action<TimedLocalException> PeriodRemoved;

        /// <summary>
        ///     Occurs when [period changed].
        /// </summary>
        public event Action PeriodChanged;

        /// <summary>
        ///     Gets or sets from datetime.
        /// </summary>
        /// <value>From datetime.</value>
        public DateTime FromDatetime
        {
            get
            {
                return dtFrom.Value;
            }
            set
            {
                // Values set through this property pass through ResetSeconds; SetPeriod writes the
                // pickers directly and does not.
                dtFrom.Value = value.ResetSeconds();
            }
        }

        /// <summary>
        ///     Gets or sets to date time.
        /// </summary>
        /// <value>To date time.</value>
        public DateTime ToDateTime
        {
            get
            {
                return dtTo.Value;
            }
            set
            {
                dtTo.Value = value.ResetSeconds();
            }
        }

        /// <summary>
        ///     Gets or sets the name of the period.
        /// </summary>
        /// <value>The name of the period.</value>
        public string PeriodName
        {
            get
            {
                return tbDescription.Text;
            }
            set
            {
                tbDescription.Text = value;
            }
        }
        /// <summary>
        /// Specified whether the given object is equal to current one.
        /// </summary>
        /// <param name="obj">Object to compare with current one.</param>
        /// <returns>True, if objects are equal. </returns>
        public override bool Equals(object obj)
        {
            // Equality is by guid only: two rows with the same dates and name are distinct unless
            // one was copied from the other.
            var other = obj as TimedLocalException;
            bool result = false;
            if (other != null)
                result = other.m_Guid == m_Guid;
            return result;
        }

        /// <summary>
        /// Gets the hashCode for current object
        /// </summary>
        /// <returns>Hash code for current object.</returns>
        public override int GetHashCode()
        {
            return m_Guid.GetHashCode();
        }

        /// <summary>
        ///     Sets the period.
        /// </summary>
        /// <param name="exceptionPeriod">The exception period.</param>
        /// <returns></returns>
        public bool SetPeriod(dbException exceptionPeriod)
        {
            // exceptionPeriod must not be null. Setting the text raises TextChanged, and with it
            // PeriodChanged, when the name differs.
            if ((exceptionPeriod.PeriodBegin == DateTime.MinValue) || (exceptionPeriod.PeriodEnd == DateTime.MinValue))
            {
                DateTime now = DateTime.Now;
                dtFrom.Value = now;
                dtTo.Value = now;
            }
            else
            {
                dtFrom.Value = exceptionPeriod.PeriodBegin;
                dtTo.Value = exceptionPeriod.PeriodEnd;
            }
            tbDescription.Text = exceptionPeriod.PeriodName;
            m_Exception = exceptionPeriod;
            return true;
        }

        /// <summary>
        /// Converts the current object to a dbException
        /// </summary>
        /// <returns>Converted dbException.</returns>
        public dbException ToDBException()
        {
            // Created on first call and kept, so every call returns the same object and callers
            // share it.
            if (null == m_Exception)
                m_Exception = new dbException();
            // One variable serves both ends; it is reset between them, so an unchecked picker
            // gives MinValue for its own end.
            DateTime minValue = DateTime.MinValue;
            if (dtFrom.Checked)
                minValue = dtFrom.Value;

            m_Exception.PeriodBegin = minValue;
            minValue = DateTime.MinValue;
            if (dtTo.Checked)
                minValue = dtTo.Value;
            m_Exception.PeriodEnd = minValue;
            m_Exception.PeriodName = tbDescription.Text;
            return m_Exception;
        }
        /// <summary>
        /// If set to true, adds the add-button to current control.
        /// </summary>
        /// <param name="visible">Specifies whether add-button is shown.</param>
        public void SetAddButtonVisible(bool visible)
        {
            btnAddPeriod.Visible = visible;
        }
        /// <summary>
        /// Sets the enable-status (Enabled/disabled) to add-button
        /// </summary>
        /// <param name="enabled">True if add-button is in enabled state.</param>
        public void SetEnableStateAddButton(bool enabled)
        {
            btnAddPeriod.Enabled = enabled;
        }
        /// <summary>
        /// Sets the enable-status (Enabled/disabled) to remove-button
        /// </summary>
        /// <param name="enabled">True if remove-button is in enabled state.</param>
        public void SetEnableStateRemoveButton(bool enabled)
        {
            btnRemovePeriod.Enabled = enabled;
        }


        /// <summary>
        /// Sets the timing editing/readonly-mode.
        /// </summary>
        /// <param name="isActive">True, if the card exception is active</param>
        /// <param name="isShared">True, if the card exception is shared</param>
        public void SetTimeEnableStatus(bool isActive, bool isShared)
        {
            // When from >= to, the pickers are replaced by read-only text boxes. For an active
            // exception this happens only if it is also shared.
            if (isActive)
            {
                if ((FromDatetime >= ToDateTime) && isShared)
                {
                    tbDateFrom.Visible = true;
                    dtFrom.Visible = false;
                    tbDateTo.Visible = true;
                    dtTo.Visible = false;

                }
                else
                {

                    tbDateFrom.Visible = false;
                    dtFrom.Visible = true;
                    // Enabled is set only on this branch; the other branches leave dtFrom.Enabled
                    // as it was.
                    dtFrom.Enabled = true;
                    tbDateTo.Visible = false;
                    dtTo.Visible = true;
                }

            }
            else
            {
                if (FromDatetime >= ToDateTime)
                {
                    tbDateFrom.Visible = true;
                    dtFrom.Visible = false;
                    tbDateTo.Visible = true;
                    dtTo.Visible = false;



                }
                else
                {
                    tbDateFrom.Visible = false;
                    dtFrom.Visible = true;
                    tbDateTo.Visible = false;
                    dtTo.Visible = true;
                }



            }


        }

        /// <summary>
        ///     Inits the defaults.
        /// </summary>
        private void InitDefaults()
        {
            // Each end reads the clock separately, unlike the single reading in the constructor.
            FromDatetime = DateTime.Now;
            ToDateTime = DateTime.Now;
            PeriodName = String.Empty;
        }

        /// <summary>
        ///     Handles the Click event of the btnRemovePeriod control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnRemovePeriod_Click(object sender, EventArgs e)
        {
            // Raised only when a handler is attached; a click with no subscriber does nothing.
            if (PeriodRemoved!= null)
                PeriodRemoved.Invoke(this);
        }

        /// <summary>
        ///     Handles the Click event of the btnAddPeriod control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnAddPeriod_Click(object sender, EventArgs e)
        {
            if (PeriodAdded != null)
                PeriodAdded(this);
        }

        /// <summary>
        ///     Handles the Changed event of the Exception Period control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void ExceptionPeriodChanged(object sender, EventArgs e)
        {
            // Wired to the description and both pickers, so programmatic sets also raise it; sets
            // made during construction happen before any subscriber can attach.
            if (PeriodChanged != null)
                PeriodChanged();
        }
    }
}
