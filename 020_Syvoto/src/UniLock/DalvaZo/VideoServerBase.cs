/*
 * Holds a video server's identity, login data and two in-memory camera collections keyed by
 * ManufacturID: the cameras reported as available and the subset chosen for use. Cameras move into
 * use by reference from the available list, and controlpoints are then attached to or removed from
 * the in-use entries. The edit methods index these lists directly and throw when the ID is
 * missing. Login, logout, the connection status and the camera fetch are passed to the protected
 * server connection object, while Clone deep-copies both camera lists and equality compares hash
 * codes built from the name, note and in-use cameras.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.DalvaZo
{
    [KnownType(typeof(VideoServerBase))]
    [KnownType(typeof(SortedList<string, IVideoCamera>))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public abstract class VideoServerBase : SerializableObject, IEquatable<IVideoServer>, IdbBaseTypeDOM, IObjectId, IdbBaseTypeName
    {

        protected IVideoServerConnection m_ServerConnection;
        
        // Dictionaries in memory. "AvailableCameras" and "CamerasInUse" are both sorted by key = ManufacturID
        protected SortedList<string, IVideoCamera> m_AvailableCameras;
        protected SortedList<string, IVideoCamera> m_CamerasInUse;
        
        [DataMember()]
        public DateTime CreatedTime { get; set; }

        [DataMember()]
        public DateTime UpdatedTime { get; set; }
        
        
        [DataMember()]
        public long OID { get; set; }
        [DataMember()]
        public string ObjectName { get; set; }
        [DataMember()]
        public VideoManufacturer Manufacturer { get; set; }
        [DataMember()]
        public string Note { get; set; }

        [DataMember()]
        public virtual IVideoServerLogin LoginInfo { get; set; }

        

        /// <summary>
        /// Not a data member, so only the in-use cameras are serialized; the setter merges into the
        /// existing list without clearing it, and a later camera with the same ManufacturID
        /// replaces an earlier one.
        /// </summary>
        public IEnumerable<IVideoCamera> AvailableCameras
        {
            get { return m_AvailableCameras.Values; }
            set
            {
                foreach (var camera in value)
                {
                    m_AvailableCameras[camera.ManufacturID] = camera;
                }
            } 
        }


        [DataMember()]
        public IEnumerable<IVideoCamera> CamerasInUse {
            get { return m_CamerasInUse.Values; }
            // Like AvailableCameras, this merges by ManufacturID instead of replacing the whole
            // list.
            set
            {
                foreach (var camera in value)
                {
                    m_CamerasInUse[camera.ManufacturID] = camera;
                }
            } 
        }

        //Connection status
        public bool Connected
        {
            get
            {
                // Any exception here, including one from a connection object that was never set,
                // is traced and reported as not connected.
                try
                {
                    return m_ServerConnection.Connected;
                }
                catch (Exception e)
                {
                    SyvotoTrace.Tracer.TraceError("VideoServerBase::Connected  Exception  {0}", e.ToString());
                }
                return false;
            }
        }
        
        
        protected override void Init()
        {
            CreatedTime = DateTime.Now;
            ObjectName = Note = string.Empty;
            // Both lists are created only here, so the camera methods below rely on Init having
            // run.
            InitCameraLists();
        }

        protected void InitCameraLists()
        {
            m_AvailableCameras = new SortedList<string, IVideoCamera>();
            m_CamerasInUse = new SortedList<string, IVideoCamera>();
        }

        public void SetLoginInfo(IVideoServerLogin loginVideoServerData)
        {
            LoginInfo = loginVideoServerData;
        }


        public void ClearAvailableCameras()
        {
            m_AvailableCameras.Clear();
        }

        public void SetAvailableCameras(IEnumerable<IVideoCamera> cameras)
        {
            m_AvailableCameras.Clear();
            // Unlike the AvailableCameras setter, this clears first, so cameras absent from the
            // new set disappear.
            foreach (var camera in cameras)
            {
                m_AvailableCameras[camera.ManufacturID] = camera;
            }
        }

        public void ClearCamerasInUse()
        {
            m_CamerasInUse.Clear();
        }

        public void AddCameraToCamerasInUse(string manufacturId)
        {
            // Stores the same camera object the available list holds rather than a copy, so later
            // name and controlpoint edits through the in-use list also show in the available list;
            // an unknown ID throws KeyNotFoundException.
            m_CamerasInUse[manufacturId] = m_AvailableCameras[manufacturId];
        }
       

        public void DeleteCameraFromCamerasInUse(string manufacturId)
        {
            // Controlpoints are cleared before removal; because the object may be shared with the
            // available list, that entry is left without controlpoints too.
            m_CamerasInUse[manufacturId].Controlpoints.Elements.Clear();
            m_CamerasInUse.Remove(manufacturId);
        }

        public int CountCamerasInUse()
        {
            // Guards against the lists not yet being created and reports zero then.
            if (m_CamerasInUse != null)
            {
                return m_CamerasInUse.Count;
            }
            return 0;
        }

        public IVideoCamera GetCameraFromCamerasInUse(string manufacturId)
        {
            IVideoCamera camera;

            if (m_CamerasInUse.TryGetValue(manufacturId, out camera))
            {
                return camera;
            }
            return null;
        }

        public int GetIndexFromCamerasInUse(string manufacturId)
        {
            // Returns the position in key order, or -1 when the ID is not in use; e.g. with in-use
            // keys "A1" and "B2", "B2" yields 1.
            return m_CamerasInUse.IndexOfKey(manufacturId);
        }

        public string GetCameraManufacturIDFromCamerasInUse(int index)
        {
            // Out-of-range indexes, including -1 from GetIndexFromCamerasInUse, return an empty
            // string instead of throwing.
            if (index >= 0 && index < m_CamerasInUse.Values.Count)
            {
                return m_CamerasInUse.Values[index].ManufacturID;
            }
            return string.Empty;
        }

        public void SetCameraUnilockName(string manufacturId, string uniLockName)
        {
            m_CamerasInUse[manufacturId].UniLockName = uniLockName;
        }

        public void AddControlpointToCamera(long controlpointOid, string controlpointName, string manufacturId)
        {
            m_CamerasInUse[manufacturId].Controlpoints.Elements[controlpointOid] = controlpointName;
        }

        public void DeleteControlpointFromChoosenList(long controlpointOid, string manufacturId)
        {
            m_CamerasInUse[manufacturId].Controlpoints.Elements.Remove(controlpointOid);
        }


        #region Get data From VideoServer 

        public IVideoCamera GetCameraFromAvailableCameras(string manufacturId)
        {
            IVideoCamera camera;
            // The in-use list is checked first, so the in-use entry wins when an ID is in both
            // lists.
            if (m_CamerasInUse.TryGetValue(manufacturId, out camera))
            {
                return camera;
            }

            if (m_AvailableCameras.TryGetValue(manufacturId, out camera))
            {
                return camera;
            }
            return null;
        }

        public LoginStatus Login()
        {
            return m_ServerConnection.Login();
        }

        public void Logout()
        {
            m_ServerConnection.Logout();
        }

        public bool GetAvailableCamerasFromServer()
        {
            return m_ServerConnection.GetAvailableCamerasFromServer();
        }
        #endregion Get data From VideoServer 

        public object Clone()
        {
            var newVideoServer = Activator.CreateInstance(GetType()) as IVideoServer;
            if (newVideoServer != null)
            {
                // LoginInfo is shared by reference, and Manufacturer is not copied.
                newVideoServer.LoginInfo = LoginInfo;
                newVideoServer.OID = OID;
                newVideoServer.ObjectName = ObjectName;
                newVideoServer.Note = Note;
                newVideoServer.CreatedTime = CreatedTime;
                newVideoServer.UpdatedTime = UpdatedTime;

                // Each camera is cloned through its own Clone, so the copy's cameras are separate
                // objects even where the source shares one object between both lists; the setters
                // merge into the new instance's lists, which must already exist.
                SortedList<string, IVideoCamera> available = new SortedList<string, IVideoCamera>();
                foreach (var item in AvailableCameras)
                {
                    available[item.ManufacturID] = item.Clone() as IVideoCamera;
                }
                newVideoServer.AvailableCameras = available.Values;
                
                SortedList<string, IVideoCamera> inUse = new SortedList<string, IVideoCamera>();
                foreach (var item in CamerasInUse)
                {
                    inUse[item.ManufacturID] = item.Clone() as IVideoCamera;
                }
                newVideoServer.CamerasInUse = inUse.Values;
            }
            return newVideoServer;
        }

        public bool Equals(IVideoServer other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return GetHashCode() == other.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IVideoServer);
        }

        public override int GetHashCode()
        {
            // OID, Manufacturer, LoginInfo, timestamps and available cameras do not enter the
            // hash, so Equals treats servers as equal when name, note and in-use cameras match.
            var hc = new HashCode(new object[]
            {
                ObjectName,
                Note
            });
            foreach (var cam in m_CamerasInUse.Values)
            {
                hc.Add(cam);
            }
            return hc.Value;
        }


    }
}
