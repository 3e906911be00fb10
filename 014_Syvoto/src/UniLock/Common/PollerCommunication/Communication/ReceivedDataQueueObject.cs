/*
 * Holds the items and queues that move received bytes and parsed packets between threads.
 * ReceivedData and DataStringEndReached are the two IReceivedDataQueueObject kinds, told apart by
 * ObjectType. ReceivedDataQueue and ReceivedPacketQueue each wrap a Queue<T> and lock the instance
 * on every mutation and on GetElements. The two queues differ on empty input: ReceivedPacketQueue
 * hands back an EmptyDataPacketReceiver, while ReceivedDataQueue lets Queue<T>.Dequeue throw
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using PollerCommunication.Communication;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication
{
  /// <summary>
  /// Queue item with no payload; its only information is its ObjectType value.
  /// </summary>
  public class DataStringEndReached : IReceivedDataQueueObject
  {
    public ReceivedDataQueueObjectType ObjectType
    {
        get { return ReceivedDataQueueObjectType.DataStringEndReached; }
    }

    public override string ToString()
    {
        return "DataStringEndReached";
    }
  }

    /// <summary>
    /// ReceivedPacketQueue.Dequeue returns this when the queue is empty. Data and ToEnumerable
    /// return the same empty list instance. IsEncryptable is always false. The settable properties
    /// start as null or 0.
    /// </summary>
    public class EmptyDataPacketReceiver : IDataPacketReceiver
    {
        private readonly List<byte> m_EmptyList;

        public EmptyDataPacketReceiver()
        {
            m_EmptyList = new List<byte>();

        }
        public List<byte> Data
        {
            get { return m_EmptyList; }
        }

        public List<byte> EncryptedData
        {
            get;
            set;
        }

        public IEnumerable<byte> ToEnumerable()
        {
            return m_EmptyList;
        }

        public ushort StringLength
        {
            get;
            set;
        }

        public List<byte> HeaderData
        {
            get;
            set;
        }


        public bool IsEncryptable()
        {
            return false;
        }
    }

  public class ReceivedData : IReceivedDataQueueObject
  {
    /// <summary>
    /// Copies only the first length bytes, so the caller can reuse its buffer afterwards. For
    /// example, a 256-byte read buffer with length 5 gives a 5-byte Data array. If length exceeds
    /// data.Length, Array.Copy throws.
    /// </summary>
    public ReceivedData(Byte[] data, Int32 length, ushort elapsedMilliseconds)
    {
        Data                        = GetDataAsNewArray(data, length);
        Length                      = length;
        ElapsedMilliseconds         = elapsedMilliseconds;
    }
    private byte[] GetDataAsNewArray(byte[] data, int length)
    {
        byte[] arrayData = new byte[length];
        Array.Copy(data, arrayData, length);
        return arrayData;

    }

    public ReceivedDataQueueObjectType ObjectType
    {
        get { return ReceivedDataQueueObjectType.ReceivedData; }
    }


      public Byte[] Data { get; private set; }
      public Int32 Length { get; private set; }
      public ushort ElapsedMilliseconds { get; private set; }

      public override string ToString()
      {
          return "ReceivedData: " + Data.ToHexString(-1);
      }
  }

  public class ReceivedDataQueue : IReceivedDataQueue, IInBufferCounter
  {
    private readonly Queue<IReceivedDataQueueObject> m_Queue;

    public ReceivedDataQueue()
    {
      m_Queue = new Queue<IReceivedDataQueueObject>();
    }

    /// <summary>
    /// Writers and readers on different threads share this queue, so every change happens under
    /// lock(this).
    /// </summary>
    public void Enqueue(IReceivedDataQueueObject data)
    {
        lock (this)
        {
            m_Queue.Enqueue(data);
        }

    }

    /// <summary>
    /// Throws InvalidOperationException, from Queue&lt;T&gt;, when the queue is empty.
    /// </summary>
    public IReceivedDataQueueObject Dequeue()
    {
        lock(this)
        {
            return m_Queue.Dequeue();
        }
      
    }

    public void Clear()
    {
        lock(this)
        {
            m_Queue.Clear();
        }
      
    }

    /// <summary>
    /// Returns a snapshot array, so callers can enumerate it while other threads keep enqueuing.
    /// </summary>
    public IReceivedDataQueueObject[] GetElements()
    {
        lock(this)
        {
            return m_Queue.ToArray();
        }
    }

    /// <summary>
    /// Read without taking the lock, so the value can be outdated by the time it is used.
    /// </summary>
    public int Count
    {
        get { return m_Queue.Count; }
    }

  }

  public class ReceivedPacketQueue : IReceivedPacketQueue, IInBufferCounter
  {
    private readonly Queue<IDataPacketReceiver> m_Queue;

    public ReceivedPacketQueue()
    {
      m_Queue = new Queue<IDataPacketReceiver>();
    }

      public void Enqueue(IDataPacketReceiver data)
    {
        lock (this)
        {
            m_Queue.Enqueue(data);
        }
   
    }

      public IDataPacketReceiver Dequeue()
      {
            lock (this)
            {
                // Each call on an empty queue creates a new EmptyDataPacketReceiver rather than
                // throwing.
                return m_Queue.Count > 0 ? m_Queue.Dequeue() : new EmptyDataPacketReceiver();
            }
        
      }

    public void Clear()
    {
        lock(this)
        {
            m_Queue.Clear();
        }
      
    }


    /// <summary>
    /// Not locked; treat the value as a hint only.
    /// </summary>
    public int Count
    {
        get { return m_Queue.Count; }
    }

  }
}
