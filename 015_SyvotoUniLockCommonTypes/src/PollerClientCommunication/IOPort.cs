using System;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
  /// <summary>
  /// Wraps a binary digital port
  /// </summary>
  [KnownType(typeof(IOPort))]
  [KnownType(typeof(IOPort.IOPortCounter))]
  [DataContract(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
  public class IOPort
  {
    public enum IOPortType
    {
      Input,
      Output
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="IOPort"/> class.
    /// </summary>
    /// <param name="port">The port.</param>
    /// <param name="hasCounter">if set to <c>true</c> [has counter].</param>
    /// <param name="portNo">The port no.</param>
    protected IOPort(ControlPointPort port, bool hasCounter, int portNo)
    {
      // Status is always copied, but the counter is taken only when hasCounter is set; otherwise
      // Counter stays null and HasCounter is false.
      Status = port.Status;
      if (hasCounter)
        Counter = (IOPortCounter)port.Counter;
      PortNo = portNo;
    }

    /// <summary>
    /// Creates the input.
    /// </summary>
    /// <param name="port">The port.</param>
    /// <param name="portNo">The port no.</param>
    /// <returns></returns>
    public static IOPort CreateInput(ControlPointPort port, int portNo)
    {
      // Inputs are the only ports created with a counter, so later SetCounter calls change an
      // input's count and are ignored on an output.
      return new IOPort(port, true, portNo);
    }

    /// <summary>
    /// Creates the output.
    /// </summary>
    /// <param name="port">The port.</param>
    /// <param name="portNo">The port no.</param>
    /// <returns></returns>
    public static IOPort CreateOutput(ControlPointPort port, int portNo)
    {
      return new IOPort(port, false, portNo);
    }

    /// <summary>
    /// Copies the port with its status, counter, number and descriptions. The counter object can
    /// be shared, since a new count always replaces it.
    /// </summary>
    public IOPort Clone()
    {
      return (IOPort)MemberwiseClone();
    }

    /// <summary>
    /// Gets the description.
    /// </summary>
    /// <value>The description.</value>
    public string Description { get { return ToString(); } }

    [DataMember]
    public IOPortStatus Status { get; set; }

    /// <summary>
    /// Gets the counter.
    /// </summary>
    /// <value>The counter.</value>
    [DataMember]
    public IOPortCounter Counter { get; protected internal set; }

    [DataMember]
    public int PortNo { get; set; }

    /// <summary>
    /// Determines if this port has a counter
    /// </summary>
    public bool HasCounter { get { return Counter != null; } }

    /// <summary>
    /// Adds a counter.
    /// </summary>
    public void AddCounter()
    {
      // The second assignment replaces the new instance with one made through the int conversion,
      // so the result is a fresh counter holding zero.
      Counter = new IOPortCounter();
      Counter = 0;
    }

    /// <summary>
    /// Removes a counter.
    /// </summary>
    public void RemoveCounter()
    {
      // Once the counter is null, SetCounter and Update leave it unset until AddCounter is called
      // again.
      Counter = null;
    }

    /// <summary>
    /// Updates the specified port data.
    /// </summary>
    /// <param name="portData">The port data.</param>
    public void Update(ControlPointPort portData)
    {
      // Update goes through SetCounter, so a port without a counter keeps it null whatever value
      // the port data reports.
      Status = portData.Status;
      SetCounter(portData.Counter);
    }

    /// <summary>
    /// Sets the counter.
    /// </summary>
    /// <param name="counterValue">The counter value.</param>
    public void SetCounter(UInt32 counterValue)
    {
      if (HasCounter)
        Counter = counterValue;
    }

    /// <summary>
    /// Sets the port descriptions.
    /// </summary>
    /// <param name="highDesc">The high desc.</param>
    /// <param name="lowDesc">The low desc.</param>
    public void SetPortDescriptions(string highDesc, string lowDesc)
    {
      m_highDescription = highDesc;
      m_lowDescription = lowDesc;
    }

    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String" /> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      return ToString(Status);
    }

    /// <summary>
    /// Retur a displaystring according to the state
    /// </summary>
    /// <param name="status"></param>
    /// <returns></returns>
    public string ToString(IOPortStatus status)
    {
      // Any status other than Low or High gives an empty string, as do the descriptions themselves
      // while SetPortDescriptions has not been called.
      switch (status)
      {
        case IOPortStatus.Low:
          return m_lowDescription;
        case IOPortStatus.High:
          return m_highDescription;
      }
      return string.Empty;
    }

    [DataMember]
    private string m_highDescription;
    [DataMember]
    private string m_lowDescription;

    /// <summary>
    /// Represents the counter value on a port
    /// Overloads operators to let it behave like a simple unsigned int 
    /// ! Don't share with other classes !
    /// </summary>
    [KnownType(typeof(IOPortCounter))]
    [DataContract(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    public sealed class IOPortCounter
    {
      /// <summary>
      /// INternal counter value
      /// </summary>
      [DataMember]
      int m_Count;

      // Overload several operators ...

      public static implicit operator int(IOPortCounter counter)
      {
        // A null counter throws here, so check HasCounter before converting.
        return counter.m_Count;
      }

      public static implicit operator IOPortCounter(int count)
      {
        return new IOPortCounter()
        {
          m_Count = count
        };
      }

      public static implicit operator uint(IOPortCounter counter)
      {
        // Convert.ToUInt32 throws OverflowException for a negative stored count.
        return Convert.ToUInt32(counter.m_Count);
      }

      /// <summary>
      /// Values above int.MaxValue, for example 3000000000, make Convert.ToInt32 throw
      /// OverflowException, so the counter cannot hold the full uint range.
      /// </summary>
      public static implicit operator IOPortCounter(UInt32 count)
      {
        return new IOPortCounter()
        {
          m_Count = Convert.ToInt32(count)
        };
      }

      /// <summary>
      /// Returns a <see cref="System.String" /> that represents this instance.
      /// </summary>
      /// <returns>
      /// A <see cref="System.String" /> that represents this instance.
      /// </returns>
      public override string ToString()
      {
        return m_Count.ToString();
      }
    }
  }
}
