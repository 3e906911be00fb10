using System;
using System.IO;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using IReceiver = Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers.IReceiver;



using Syvoto.SharedLibrary.Diagnostics;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.TCP
{
    /// <summary>
    /// Klasse repräsentiert einen TCP-Daten-Empfänger.
    /// </summary>
    [DataContract( Namespace = "http://syvoto.example/datacontracts/2010/02/03" )]
    public class ReceiverTcpClient : Receiver
    {
        #region Constructors + Destructor

        /// <summary>
        /// Konstruktor der Klasse.
        /// </summary>
        /// <param name="primaryHostName">IP-Adresse bzw. Hostname des Empfängers.</param>
        /// <param name="backupHostName">IP-Adresse bzw. Hostname des Backup-Empfängers.</param>
        /// <param name="portNumber">Nummer des TCP-Ports des Empfänger.</param>
        public ReceiverTcpClient(
                 string primaryHostName,
                 string backupHostName,
                 uint portNumber
             )
            : base( primaryHostName )
        {
            BackupHostName = backupHostName;
            PortNumber = portNumber;
        }


        #endregion


        #region Properties

        /// <summary>
        /// IP-Adresse bzw. Hostname des Empfängers.
        /// </summary>
        [DataMember]
        public string PrimaryHostName
        {
            get
            {
                return Destination;
            }
            set
            {
                Destination = value;
            }
        }


        /// <summary>
        /// IP-Adresse bzw. Hostname des Backup-Empfängers.
        /// </summary>
        [DataMember]
        public string BackupHostName
        {
            get;
            set;
        }


        /// <summary>
        /// Nummer des TCP-Ports des Empfänger.
        /// </summary>
        [DataMember]
        public uint PortNumber
        {
            get;
            set;
        }


        /// <summary>
        /// Offener Daten-Stream.
        /// </summary>
        public override Stream Data
        {
            get;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Öffnet eine Verbindung zum Daten-Empfänger.
        /// </summary>
        /// <returns>true, wenn die Ausführung erfolgreich war, andernfalls false</returns>
        public override WriteReturnCodesEnum Open()
        {
            throw new InvalidOperationException( DebugInfo.GetMethodInfo( "" ) );
        }


        /// <summary>
        /// Lädt die Daten des offenen Daten-Streams.
        /// </summary>
        /// <returns>true, wenn die Ausführung erfolgreich war, andernfalls false</returns>
        public override WriteReturnCodesEnum Load()
        {
            throw new InvalidOperationException( DebugInfo.GetMethodInfo( "" ) );
        }


        /// <summary>
        /// Schließt die Verbindung zum Datei-Sender. 
        /// </summary>
        /// <returns>true, wenn die Ausführung erfolgreich war, andernfalls false</returns>
        public override WriteReturnCodesEnum Close()
        {
            throw new InvalidOperationException( DebugInfo.GetMethodInfo( "" ) );
        }


        /// <summary>
        /// Kopiert einen MemoryStream in den Daten-Stream des Empfängers.
        /// </summary>
        /// <param name="memoryStream">MemoryStream.</param>
        /// <returns>true, wenn die Ausführung erfolgreich war, andernfalls false</returns>
        public override WriteReturnCodesEnum Fill( MemoryStream memoryStream )
        {
            throw new InvalidOperationException( DebugInfo.GetMethodInfo( "" ) );
        }



        /// <summary>
        /// Speichert die geladenen Daten. 
        /// </summary>
        /// <returns>true, wenn die Ausführung erfolgreich war, andernfalls false</returns>
        public override WriteReturnCodesEnum Save()
        {
            throw new InvalidOperationException( DebugInfo.GetMethodInfo( "" ) );
        }


        /// <summary>
        /// Löscht die geladenen Daten. 
        /// </summary>
        /// <returns>true, wenn die Ausführung erfolgreich war, andernfalls false</returns>
        public override WriteReturnCodesEnum ClearData()
        {
            throw new InvalidOperationException( DebugInfo.GetMethodInfo( "" ) );
        }


        /// <summary>
        /// Löscht die Schnittstelle aus der Datenbank.
        /// </summary>
        /// <returns>WriteReturnCodesEnum, gibt an ob das Löschen erfolgreich war oder nicht.</returns>
        public override WriteReturnCodesEnum Delete()
        {
            throw new InvalidOperationException( DebugInfo.GetMethodInfo( "" ) );
        }


        #endregion
    }
}
