/*
 * Event data for security level table changes, holding a count and a dirty flag.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.ComponentModel.Design;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.General.Management;
using Syvoto.SharedLibrary;

namespace Syvoto.UniLock.Common.UnilockControls.SecurityLevelTimeTableControl
{
    public class SecurityLevelDataChangedEventArgs :  EventArgs
    {
        
        #region Data Members
        /// <summary>
        /// Both fields are public and writable, so any handler can change them.
        /// </summary>
        public int NoOfData;
        public bool IsDirty;
        #endregion
    }
}
