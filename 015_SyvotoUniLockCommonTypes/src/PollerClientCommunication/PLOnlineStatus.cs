namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
   using System;
   using System.Drawing;
   using System.Linq;
   using System.Runtime.Serialization;

   using Syvoto.SharedLibrary.Interfaces;

   using Enums = DataContracts.Enums;

   [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
   public class PLOnlineStatus : ICopyable<PLOnlineStatus>, ICloneable
   {
      #region Fields
      private Enums.ULNodeStatus m_Value;
      private DateTime m_LastExplicitStatusChange;

      #endregion


      #region PLPollerObject Constructor parts

      public PLOnlineStatus()
      {
         // All constructors chain here, so each instance starts as Unknown, black text, not
         // polled, with no explicit change recorded.
         Clear();
      }

      public PLOnlineStatus(Enums.ULNodeStatus knownStatus)
         : this()
      {
         this.Value = knownStatus;
      }

      public PLOnlineStatus(PLOnlineStatus orig)
         :this()
      {
        CopyFrom(orig);
      }

      #endregion

      #region Properties

      [DataMember]
      public Enums.ULNodeStatus Value
      {
         get
         {
           return m_Value;
         }

         private set
         {
           m_Value = value;

           // Every assignment to Value recomputes OnlineColor: Offline gives red and every other
           // status gives black. Value is therefore always set through this setter, even in the
           // constructors.
           this.OnlineColor = m_Value == Enums.ULNodeStatus.Offline ? Color.Red : Color.Black;
         }
      }

      [DataMember]
      public Color TextColor { get; set; }

      [DataMember]
      public Color OnlineColor { get; private set; }

      [DataMember]
      public bool Polled { get; set; }

      [DataMember]
      public DateTime LastExplicitStatusChange
      {
         get { return m_LastExplicitStatusChange; } 
         private set {m_LastExplicitStatusChange = value;}
      }
      #endregion


      #region Methods
      public void Clear()
      {
         this.Value = Enums.ULNodeStatus.Unknown;
         this.TextColor = Color.Black;
         // DateTime.MinValue marks that no explicit status change has been recorded.
         this.LastExplicitStatusChange = DateTime.MinValue;
         this.Polled = false;
      }



      /// <summary>
      /// Updates the node status based on the passed DataContract
      /// </summary>
      /// <param name="newOnlineStatus">A DataContract of the eventObject type.</param>
      private void UpdateOnlineStatus(Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ObjectOnlineStatus newOnlineStatus)
      {
         // The check runs before any field changes, so a rejected event leaves this object
         // untouched. When called from OnUpdateStatus, LastExplicitStatusChange and Polled are not
         // updated either.
         if (newOnlineStatus.OnlineStatus == newOnlineStatus.LastOnlineStatusExplicit && newOnlineStatus.LastOnlineStatusExplicit != Enums.ULNodeStatus.Unknown)
         {
           throw new ArgumentException("NewOnlineStatus and LastOnlineStatusExpilcit can not be the same, unless they are unknown");
         }

         // A status counts as explicit when LastOnlineStatusExplicit is known. Only Online and
         // Offline then change TextColor; any other explicit status keeps the previous TextColor.
         if (newOnlineStatus.LastOnlineStatusExplicit != Enums.ULNodeStatus.Unknown)
         {
           // Is this an explicit status?

           switch (newOnlineStatus.OnlineStatus)
           {
             case Enums.ULNodeStatus.Online:
               {
                 this.TextColor = Color.Green;
                 break;
               }
             case Enums.ULNodeStatus.Offline:
               {
                 this.TextColor = Color.Red;
                 break;
               }
           }
         }
         else
         {
           this.TextColor = Color.Black;
         }

         // Value is assigned last, so OnlineColor follows the new status after TextColor has been
         // chosen.
         this.Value = newOnlineStatus.OnlineStatus;
      }

      /// <summary>
      ///   <para>
      ///  Special case method, because we us a helper class to show the polled status... ugly it
      ///  is, but who cares... 
      /// </para>
      ///   <para>
      ///     Updates the polled status based on two  classes from the PLPollerObject class name space.
      ///     This means, the class need a polled property.</para>
      /// </summary>
      /// <param name="pollerObjectData"></param>
      public void UpdatePolledStatusFromDB(PLPollerObject pollerObjectData)
      {
        // A null argument or any other PLPollerObject type leaves Polled unchanged.
        if (pollerObjectData is PLControlPoint)
        {
          this.Polled = ((PLControlPoint)pollerObjectData).Polled;
        }
        else if (pollerObjectData is PLLocality)
        {
          this.Polled = ((PLLocality)pollerObjectData).Polled;
        }
      }



      /// <summary>
      /// Updates the internal Online status as well as the last explicit status and polled status.
      /// </summary>
      /// <param name="newOnlineStatus">The newly arrived eventObject data contract</param>
      public void OnUpdateStatus(Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ObjectOnlineStatus newOnlineStatus)
      {
         // update online status
         this.UpdateOnlineStatus(newOnlineStatus);

         // update explicit update (if needed)
         if (this.LastExplicitStatusChange != newOnlineStatus.LastExplicitStatusChange)
         {
            this.LastExplicitStatusChange = newOnlineStatus.LastExplicitStatusChange;
         }

         // update polled (if needed)
         if (this.Polled != newOnlineStatus.IsPolled)
         {
            this.Polled = newOnlineStatus.IsPolled;
         }
      }

      #endregion

      #region ICopyable impl
      public void CopyFrom(PLOnlineStatus source)
      {
        if (source != null)
        {
          this.Value = source.Value;
          this.TextColor = source.TextColor;
          this.Polled = source.Polled;
          this.LastExplicitStatusChange = source.LastExplicitStatusChange;
        }
        else
        {
          // A null source resets every field to the Clear defaults.
          this.Clear();
        }
      }
      #endregion


      #region ICloneable impl
      public object Clone()
      {
        // The copy constructor's CopyFrom carries Value, TextColor, Polled and
        // LastExplicitStatusChange to the clone.
        return new PLOnlineStatus(this);
      }
      #endregion


      #region Overloadede operators.

      public static implicit operator PLOnlineStatus(Enums.ULNodeStatus status)
      {
        // The object initializer runs after Clear, and Value's setter also sets OnlineColor.
        return new PLOnlineStatus() {Value = status};
      }

      public static implicit operator string(PLOnlineStatus nodeStatus)
      {
        return nodeStatus.ToString();
      }
      #endregion

      #region override methods

      /// <summary>
      /// Returns the internal node status in Danish!
      /// </summary>
      /// <returns>
      /// A string with the node status.
      /// </returns>
      public override string ToString()
      {
        // Statuses without a Danish text fall back to the enum member name.
        string result = this.Value.ToString();
        switch (this.Value)
        {
          case Enums.ULNodeStatus.Offline:
            result = "Off-line";
            break;
          case Enums.ULNodeStatus.Online:
            result = "On-line";
            break;
          case Enums.ULNodeStatus.NotPolled:
            result = "Ikke pollet";
            break;
          case Enums.ULNodeStatus.Unknown:
            result = "Ukendt";
            break;
        }

        return result;
      }

      #endregion
   }
}
