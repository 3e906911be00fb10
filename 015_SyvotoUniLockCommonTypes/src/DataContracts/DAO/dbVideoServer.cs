/*
 * Holds a video server record with its login details, manufacturer and the cameras in use, and can
 * build one from an IVideoServer. CreateVideoServer first converts each camera into a
 * dbVideoCamera. It then fills the server through its property setters, so the scalar values land
 * in m_ColumnNameObjects under their column names. The camera list is carried as a data member but
 * is not a column.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [Serializable]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(WindowsAuthenticate))]
    [KnownType(typeof(VideoManufacturer))]
    public class dbVideoServer : dbBaseTypeDOMNote
    {
        #region Fields

        private string m_Username;

        private string m_Password;

        private string m_ServerAddress;

        private int m_ServerPort;

        private WindowsAuthenticate m_AuthenticateType;

        private VideoManufacturer m_VideoManufacturer;

        #endregion

        #region Constructor

        /// <summary>
        /// Defaults go to the fields directly, so none of them enter m_ColumnNameObjects.
        /// CamerasInUse starts as an empty list rather than null, and MaxNavnLength is set to 50
        /// for this type.
        /// </summary>
        public dbVideoServer()
        {
            m_Username = string.Empty;
            m_Password = string.Empty;
            m_ServerAddress = string.Empty;
            m_ServerPort = 0;
            m_AuthenticateType = WindowsAuthenticate.Basic;
            m_VideoManufacturer = VideoManufacturer.Milestone;

            ObjectType = UniLockObjectType.VideoServer;
            MaxNavnLength = 50;

            CamerasInUse = new List<dbVideoCamera>();
        }

        #endregion

        #region Properties

        [DataMember]
        public string Username
        {
            get { return m_Username; }
            set { m_ColumnNameObjects["Username"] = m_Username = value; }
        }

        [DataMember]
        public string Password
        {
            get { return m_Password; }
            // The password is stored, and recorded under the Password column, exactly as given;
            // this class applies no encryption step.
            set { m_ColumnNameObjects["Password"] = m_Password = value; }
        }

        [DataMember]
        public string ServerAddress
        {
            get { return m_ServerAddress; }
            set { m_ColumnNameObjects["ServerAddress"] = m_ServerAddress = value; }
        }

        [DataMember]
        public int ServerPort
        {
            get { return m_ServerPort; }
            set { m_ColumnNameObjects["ServerPort"] = m_ServerPort = value; }
        }

        [DataMember]
        public WindowsAuthenticate AuthenticateType
        {
            get { return m_AuthenticateType; }
            set { m_ColumnNameObjects["AuthenticateType"] = m_AuthenticateType = value; }
        }

        [DataMember]
        public VideoManufacturer VideoManufacturer
        {
            get { return m_VideoManufacturer; }
            set { m_ColumnNameObjects["VideoManufacturer"] = m_VideoManufacturer = value; }
        }

        [DataMember]
        public IEnumerable<dbVideoCamera> CamerasInUse { get; set; }

        #endregion

        #region Methods

        public static dbVideoServer CreateVideoServer(IVideoServer videoServer)
        {
            var cams = new List<dbVideoCamera>();

            // Each camera is copied through object-initializer setters, so every new dbVideoCamera
            // has its scalar columns recorded. A null videoServer or a null CamerasInUse makes
            // this loop throw.
            foreach (var cam in videoServer.CamerasInUse)
            {
                var dbcam = new dbVideoCamera
                {
                    OID = cam.OID,
                    VideoServerOID = cam.ServerOID,
                    ManufacturerID = cam.ManufacturID,
                    OriginalName = cam.OriginalName,
                    UnilockName = cam.UniLockName,
                    VideoManufacturer = cam.Manufacturer,
                    VideoControlpoints = cam.Controlpoints
                };

                cams.Add(dbcam);
            }

            // ServerPort arrives as text. An empty string gives 0 and "8080" gives 8080. Null
            // passes the empty-string check, and Convert.ToInt32 then turns it into 0. Non-numeric
            // text throws FormatException, and a value beyond the Int32 range throws
            // OverflowException. A null LoginInfo makes this initializer throw.
            var dbserver = new dbVideoServer
            {
                OID = videoServer.OID,
                CreatedTime = videoServer.CreatedTime,
                ObjectName = videoServer.ObjectName,
                Username = videoServer.LoginInfo.Username,
                Password = videoServer.LoginInfo.Password,
                ServerAddress = videoServer.LoginInfo.ServerAddress,
                ServerPort = videoServer.LoginInfo.ServerPort != string.Empty ? Convert.ToInt32(videoServer.LoginInfo.ServerPort) : 0,
                AuthenticateType = videoServer.LoginInfo.AuthenticateType,
                VideoManufacturer = videoServer.Manufacturer,
                Note = videoServer.Note,
                CamerasInUse = cams
            };

            return dbserver;
        }

        #endregion
    }
}
