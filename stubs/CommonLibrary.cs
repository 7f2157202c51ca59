// Stand-in for the common library: what the agent uses, in memory.
using System.Collections.Generic;

namespace Fenlalio.CommonLibrary.Entities
{
    public class EntityList<T> : List<T> { }
}

namespace Fenlalio.CommonLibrary.Entities.Communications
{
    public enum OutboxStateEnum { Ready }

    public class CommunicationAddress
    {
        public string Address;
        public CommunicationAddress Clone(bool deep) => (CommunicationAddress)MemberwiseClone();
    }

    public class InboxItem
    {
        public string AcknowledgeType, CompanyCode, UserCode, Sender, GlobalIdentifier, ContentType, OriginalContentType, ContentClassName, ContentData;
        public bool IsExternalTransaction;
    }

    public class OutboxItem : InboxItem
    {
        public OutboxStateEnum State;
        public System.DateTime Timestamp;
        public EntityList<CommunicationAddress> Recipients;
        public long Id;
        public long Priority;

        public static class Repository
        {
            public static List<OutboxItem> Items = new();
            public static void Save(OutboxItem item) { Items.Add(item); item.Id = Items.Count; }
        }
    }
}

namespace Fenlalio.CommonLibrary.Common.Helpers
{
    public static class OutboxItemQueueHelper
    {
        public static List<(string, string, long, int)> Messages = new();
        public static void SendToQueue(string name, string data, long id, int priority) => Messages.Add((name, data, id, priority));
    }
}
