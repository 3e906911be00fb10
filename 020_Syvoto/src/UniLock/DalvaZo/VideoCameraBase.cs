/*
 * Describes one video camera as a data contract with identifiers, names, manufacturer and a
 * dictionary of assigned controlpoints. Clone builds a new instance of the runtime type with its
 * own controlpoint dictionary. Equality is decided by comparing hash codes, where GetHashCode
 * extends the field-based hash from GetHashCodeWithoutControlpoints with the controlpoint keys.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.DalvaZo
{
    [KnownType(typeof(dbOIDDictionary))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public abstract class VideoCameraBase : SerializableObject, IEquatable<IVideoCamera>
    {
        [DataMember()]
        public long OID { get; set; }
        [DataMember()]
        public long ServerOID { get; set; }

        [DataMember()]
        public VideoManufacturer Manufacturer { get; set; }
       
        [DataMember()]
        public string OriginalName { get; set; }
        [DataMember()]
        public string UniLockName { get; set; }
        [DataMember()]
        public string ManufacturID { get; set; }

        [DataMember()]
        public dbOIDDictionary Controlpoints { get; set; }

        /// <summary>
        /// Not a data member, so it is not serialized, yet Clone copies it and the hash includes
        /// it.
        /// </summary>
        public bool Connected { get; set; }


        protected override void Init()
        {
            Controlpoints = new dbOIDDictionary();
        }
        
        public object Clone()
        {
            // Requires a public parameterless constructor on the concrete type; if that type does
            // not implement IVideoCamera the cast yields null and null is returned.
            var newVideoCamera = Activator.CreateInstance(GetType()) as IVideoCamera;

            if (newVideoCamera != null)
            {
                newVideoCamera.ManufacturID = ManufacturID;
                newVideoCamera.OriginalName = OriginalName;
                newVideoCamera.UniLockName = UniLockName;
                newVideoCamera.OID = OID;
                newVideoCamera.ServerOID = ServerOID;
                newVideoCamera.Connected = Connected;
                newVideoCamera.Manufacturer = Manufacturer;

                // A fresh dictionary is filled entry by entry, so adding or removing controlpoints
                // on the clone leaves this camera's dictionary untouched.
                newVideoCamera.Controlpoints = new dbOIDDictionary();

                foreach (var controlpoint in this.Controlpoints.Elements)
                {
                    newVideoCamera.Controlpoints.Elements[controlpoint.Key] = controlpoint.Value;
                }
            }
            
            return newVideoCamera;
        }

        public bool Equals(IVideoCamera other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Two distinct cameras count as equal whenever their hash codes match, so equality
            // follows the fields and controlpoint keys hashed below.
            return GetHashCode() == other.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IVideoCamera);
        }

        public override int GetHashCode()
        {
            var hc = new HashCode(GetHashCodeWithoutControlpoints());
            // Only the controlpoint OIDs are hashed, not their names, so renaming a controlpoint
            // does not change the hash or equality.
            foreach (var item in Controlpoints.Elements.Keys)
            {
                hc.Add(item);
            }
            return hc.Value;
        }

        public int GetHashCodeWithoutControlpoints()
        {
            var hashCode = new HashCode(new object[]
            {
                OID,
                ServerOID,
                Manufacturer,
                OriginalName,
                UniLockName,
                ManufacturID,
                Connected
            });

            return hashCode.Value;
        }



    }
}
