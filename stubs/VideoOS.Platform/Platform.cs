// Stand-in for Milestone's XProtect MIP SDK, VideoOS.Platform: configuration items, identities,
// the in-process message manager and the SDK's exceptions. No Milestone server is there, so the
// configuration holds no items.
using System;
using System.Collections.Generic;
using VideoOS.Platform.Messaging;

namespace VideoOS.Platform
{
    public static class Kind
    {
        public static readonly Guid Camera = new Guid("5135BA21-F1DC-4321-806A-6CE2017343C0");
        public static readonly Guid Server = new Guid("6BC5A0F3-5A3A-4A6B-9B1F-2E4F7A1A1C10");
        public static readonly Guid Folder = new Guid("C4E5E1E6-3B51-4C3E-8B62-3B2A7C0E8A11");
    }

    public enum FolderType
    {
        No,
        SystemDefined,
        UserDefined
    }

    public enum Mode
    {
        ClientLive,
        ClientPlayback,
        ClientSetup
    }

    /// <summary>Identifies an item or a client-side object.</summary>
    [Serializable]
    public class FQID
    {
        public Guid ObjectId { get; set; }
        public Guid Kind { get; set; }
        public FolderType FolderType { get; set; }

        public bool EqualGuids(FQID other)
        {
            return other != null && other.ObjectId == ObjectId && other.Kind == Kind;
        }
    }

    public class Item
    {
        private readonly List<Item> m_Children = new List<Item>();

        public FQID FQID { get; set; }
        public string Name { get; set; }

        public List<Item> GetChildren()
        {
            return m_Children;
        }
    }

    /// <summary>The configuration read from the logged-in servers; with no server it is empty.</summary>
    public class Configuration
    {
        private readonly List<Item> m_Items = new List<Item>();

        public static Configuration Instance { get; } = new Configuration();

        public Item GetItem(Guid objectId, Guid kind)
        {
            return m_Items.Find(i => i.FQID.ObjectId == objectId && i.FQID.Kind == kind);
        }

        public List<Item> GetItemsByKind(Guid kind)
        {
            return m_Items.FindAll(i => i.FQID.Kind == kind);
        }
    }

    public class ClientControl
    {
        public static ClientControl Instance { get; } = new ClientControl();

        /// <summary>Makes a new playback controller identity for this client.</summary>
        public FQID GeneratePlaybackController()
        {
            return new FQID { ObjectId = Guid.NewGuid(), Kind = Guid.Empty, FolderType = FolderType.No };
        }
    }

    /// <summary>Delivers messages in this process to the receivers registered for their id.</summary>
    public class EnvironmentManager
    {
        private readonly object m_Lock = new object();
        private readonly List<KeyValuePair<MessageIdFilter, MessageReceiver>> m_Receivers = new List<KeyValuePair<MessageIdFilter, MessageReceiver>>();

        public static EnvironmentManager Instance { get; } = new EnvironmentManager();

        public Mode Mode { get; set; } = Mode.ClientLive;

        public object RegisterReceiver(MessageReceiver receiver, MessageIdFilter filter)
        {
            var registration = new KeyValuePair<MessageIdFilter, MessageReceiver>(filter, receiver);
            lock (m_Lock)
            {
                m_Receivers.Add(registration);
            }
            return registration;
        }

        public void SendMessage(Message message, FQID destination)
        {
            List<KeyValuePair<MessageIdFilter, MessageReceiver>> receivers;
            lock (m_Lock)
            {
                receivers = m_Receivers.FindAll(r => r.Key.MessageId == message.MessageId);
            }
            foreach (var receiver in receivers)
            {
                receiver.Value(message, destination, null);
            }
        }
    }

    public class MIPException : Exception
    {
        public MIPException(string message) : base(message) { }
    }

    public class ServerNotFoundMIPException : MIPException
    {
        public ServerNotFoundMIPException(string message) : base(message) { }
    }

    public class InvalidCredentialsMIPException : MIPException
    {
        public InvalidCredentialsMIPException(string message) : base(message) { }
    }
}

namespace VideoOS.Platform.Messaging
{
    public delegate object MessageReceiver(Message message, FQID destination, FQID sender);

    public class Message
    {
        public Message(string messageId, object data)
        {
            MessageId = messageId;
            Data = data;
        }

        public string MessageId { get; }
        public object Data { get; }
    }

    public class MessageIdFilter
    {
        public MessageIdFilter(string messageId)
        {
            MessageId = messageId;
        }

        public string MessageId { get; }
    }

    public class PlaybackCommandData
    {
        public string Command { get; set; }
        public double Speed { get; set; }
        public DateTime DateTime { get; set; }
    }
}
