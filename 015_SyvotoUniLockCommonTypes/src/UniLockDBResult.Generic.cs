using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// Klasse til brug i forbindelse med ASI returnering af databasetilgangs resultatet.
    /// Defineret som en generisk klasse og arver fra den almenne UniLockDBResult klasse.
    /// </summary>
    /// <typeparam name="T">Datatype for generisk indhold</typeparam>
    [Serializable]
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class UniLockDBResult<T> : UniLockDBResult
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="result">ENUM der indikerer resultat af ASI metode inden resultatet af databasetilgang returneres.</param>
        /// <param name="persistenceCaption">Titel for besked fra databasetilgangslag</param>
        /// <param name="persistenceMessage">Databasetilgangslagets besked (ved fejl)</param>
        public UniLockDBResult(UniLockDBResultEnums result, string persistenceCaption, string persistenceMessage)
            : base(result, persistenceCaption, persistenceMessage)
        {

        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="result">ENUM der indikerer resultat af ASI metode inden resultatet af databasetilgang returneres.</param>
        public UniLockDBResult(UniLockDBResultEnums result)
            : base(result)
        {

        }

        /// <summary>
        /// The generic payload returned next to the result code; it is serialized as a data member,
        /// so clients see it along with the base result fields.
        /// </summary>
        [DataMember]
        public T ResultData { get; set; }
    }

}
