using System;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter
{
    /// <summary>
    /// Base for writers that export records to one receiver's destination. Writers with the same
    /// Destination compare equal, whatever their concrete type.
    /// </summary>
    public abstract class OutputWriter : IOutputWriter, IEquatable<OutputWriter>
    {

        /// <summary>
        /// Occurs when the action was finished
        /// </summary>
        public event Action<string, WriteReturnCodesEnum, long> ActionPerformed;
        /// <summary>
        /// Number of written tasks
        /// </summary>
        public int WrittenTasks { get; private set; }
        #region Receiver
        /// <summary>
        /// The receiver responsible to persist each accounting log
        /// </summary>
        public IReceiver Receiver
        {
            get { return alm; }
            protected set { alm = value; }
        }
        /// <summary>
        /// Where to write the accounting logs
        /// </summary>
        public string Destination
        {
            get { return alm.Destination; }
        }
        #endregion
        #region Abstract Methods

        public abstract void Test();

        public abstract WriteReturnCodesEnum Write(IDriverSpecificFormat data, out int removedTasks);

        public abstract WriteReturnCodesEnum WriteData(IDriverSpecificFormat data, object parentFolder, out int removedTasks);

        public abstract object CreateFolder(IDriverSpecificFormat data, object parentFolder);

        public abstract void ItemsWrittenToFolder(IDriverSpecificFormat data, object thisFolder, object parentFolder);

        /// <summary>
        /// Gets the minimum delay after a write
        /// </summary>
        public virtual int DelayAfterWriteMin
        {
            // Zero unless overridden, so by default there is no pause between writes.
            get { return 0; }
        }

        /// <summary>
        /// Gets the maximum delay after a write
        /// </summary>
        public virtual int DelayAfterWriteMax
        {
            get { return 0; }
        }
        #endregion

        /// <summary>
        /// C-tor which sets the receiver to the input value
        /// </summary>
        protected OutputWriter(IReceiver receiver)
        {
            alm = receiver;
            // Calls the private Init_Exe, not the virtual Init, so a derived override does not run
            // before the derived constructor has.
            Init_Exe();
        }
        #region Operator Overloading
        /// <summary>
        /// Checks if the two writers destinations are equal
        /// </summary>
        /// <param name="writer1">first object</param>
        /// <param name="writer2">second object</param>
        /// <returns>true if writers are equal</returns>
        public static bool operator ==(OutputWriter writer1, OutputWriter writer2)
        {
            // Null operands go to object.Equals, which gives true for two nulls and false for one.
            // ReferenceEquals keeps this from calling back into this operator.
            if (!ReferenceEquals(writer1, null) && !ReferenceEquals(writer2, null))
            {
                return writer1.Equals(writer2);
            }

            return Equals(writer1, writer2);
        }

        /// <summary>
        /// Checks if the two writers destinations are NOT equal
        /// </summary>
        /// <param name="writer1">first object</param>
        /// <param name="writer2">second object</param>
        /// <returns>true if writers are NOT equal</returns>
        public static bool operator !=(OutputWriter writer1, OutputWriter writer2)
        {
            return (!(writer1 == writer2));
        }

        /// <summary>
        /// Checks if the two writers destinations are equal
        /// </summary>
        /// <param name="other">external writer</param>
        /// <returns>true if writers are equal</returns>
        public bool Equals(OutputWriter other)
        {
            //Null comparison
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            //Reference comparison
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Equality rests only on Destination, the value GetHashCode hashes.
            return Destination == other.Destination;
        }

        public override bool Equals(object other)
        {
            return Equals(other as OutputWriter);
        }

        public override int GetHashCode()
        {
            // Reads the receiver's Destination, so a writer with a null receiver throws when
            // hashed or compared.
            return Destination.GetHashCode();
        }

        #endregion
        #region Action Wrappers
        /// <summary>
        /// Calls the ActionPerformed event
        /// </summary>
        public virtual void OnActionInfo(string description, WriteReturnCodesEnum result, long oid = 0)
        {
            if (ActionPerformed != null)
            {
                ActionPerformed(description, result, oid);
            }
        }

        /// <summary>
        /// The uint oid is widened to the event's long argument.
        /// </summary>
        protected void OnActionPerformed(string actionDescription, WriteReturnCodesEnum result, uint oid)
        {
            if (ActionPerformed != null)
            {
                ActionPerformed(actionDescription, result, oid);
            }
        }

        #endregion
        #region Sanity Tests
        /// <summary>
        /// Reports the result of a sanity test on the access to the folder.
        /// </summary>
        protected void ReturnTestResult(WriteReturnCodesEnum result)
        {
            // Codes not listed here raise no event, so listeners hear nothing for them.
            switch (result)
            {
                case WriteReturnCodesEnum.NoError:
                case WriteReturnCodesEnum.FileExists:// The function does not distinguish between overwriting and exiting file so it will return NoError
                    {
                        OnActionPerformed(WriteReturnCodes.TestOkText, result, 0);
                        break;
                    }
                case WriteReturnCodesEnum.AccessDenied:
                    {
                        OnActionPerformed(WriteReturnCodes.TestAccessDeniedText, result, 0);
                        break;
                    }
                case WriteReturnCodesEnum.ReceiverReachedMaxSize:
                    {
                        OnActionPerformed(WriteReturnCodes.ReceiverReachedMaxSize, result, 0);
                        break;
                    }
                case WriteReturnCodesEnum.DestinationNonExisting:
                    {
                        OnActionPerformed(WriteReturnCodes.TestFailedText, result, 0);
                        break;
                    }
            }
        }
        #endregion

        /// <summary>
        /// Derived writers can override this to reset their own state. Calling the base version
        /// sets WrittenTasks back to zero.
        /// </summary>
        protected virtual void Init()
        {
            Init_Exe();
        }

        private void Init_Exe()
        {
            WrittenTasks = 0;
        }
        protected IReceiver alm;
    }
}
