namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	using System;
	using System.Runtime.Serialization;

	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class CertificateInformation
	{
		private string m_Issuer;

		private string m_Name;

		/// <summary>
		/// Initializes a new instance of the <see cref="CertificateInformation"/> class.
		/// </summary>
		public CertificateInformation()
		{}

		/// <summary>
		///     Gets or sets the expire date of the certificate.
		/// </summary>
		/// <value>
		///     The expire date.
		/// </value>
		[DataMember]
		public DateTime ExpireDate { get; set; }

		/// <summary>
		///     Gets or sets the issuer of the certificate.
		/// </summary>
		/// <value>
		///     The issuer.
		/// </value>
		[DataMember]
		public string Issuer
		{
			get
			{
				return m_Issuer;
			}
			set
			{
				// Every "CN=" is removed, not only a leading one, so "CN=Root" is stored as
				// "Root". Null stays null.
				m_Issuer = value?.Replace("CN=", string.Empty);
			}
		}

		/// <summary>
		///     Gets or sets the name of the certificate.
		/// </summary>
		/// <value>
		///     The name.
		/// </value>
		[DataMember]
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				// The same "CN=" removal as Issuer.
				m_Name = value?.Replace("CN=", string.Empty);
			}
		}

		/// <summary>
		///     Gets or sets the thumb print of the certificate.
		/// </summary>
		/// <value>
		///     The thumb print.
		/// </value>
		[DataMember]
		public string Thumbprint { get; set; }

		/// <summary>
		///     Gets the days til certificate expires.
		/// </summary>
		/// <returns>
		///     Days til expire date.
		/// </returns>
		public double GetDaysTilCertificateExpires()
		{
			// Uses local time, so ExpireDate should be local too; the result is negative once the
			// date has passed.
			return ExpireDate.Subtract(DateTime.Now).TotalDays;
		}
	}
}
