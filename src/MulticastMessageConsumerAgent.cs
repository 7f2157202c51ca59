/*
 * Turns one inbox item into a single Ready outbox item addressed to all target recipients, saves
 * it, queues it if still Ready, and returns a success report built from the recipients.
 */
using System;
using System.Collections.Generic;
using Fenlalio.CommonLibrary.Common.Helpers;
using Fenlalio.CommonLibrary.Entities;
using Fenlalio.CommonLibrary.Entities.Communications;
using Fenlalio.Communication.Library.ConsumerAgent;

namespace Fenlalio.Communication.Library.FenlalioMessageConsumerAgent
{
    public class MulticastMessageConsumerAgent : ConsumerAgentBase
    {
        public override IEnumerable<ProcessReport> ProcessItem(InboxItem item, IEnumerable<CommunicationAddress> targetRecipients)
        {
            // ContentClassName keeps only the second '|'-separated segment, so "A|B|C" yields "B";
            // a value without '|' throws IndexOutOfRangeException.
            OutboxItem outboxItem = new OutboxItem() 
            { 
                State = OutboxStateEnum.Ready,
                Timestamp = DateTime.UtcNow,
                AcknowledgeType = item.AcknowledgeType,
                CompanyCode = item.CompanyCode,
                UserCode = item.UserCode,
                Sender = item.Sender,
                Recipients = new EntityList<CommunicationAddress>(),
                GlobalIdentifier = item.GlobalIdentifier,
                ContentType = item.ContentType,
                OriginalContentType = item.OriginalContentType,
                ContentClassName = item.ContentClassName.Split('|')[1],
                ContentData = item.ContentData,
                IsExternalTransaction = item.IsExternalTransaction,
            };

            // One Clone(true) per target recipient; an empty sequence leaves Recipients empty.
            foreach (var rec in targetRecipients)
                outboxItem.Recipients.Add(rec.Clone(true));

            OutboxItem.Repository.Save(outboxItem);           

            // State is checked after Save, so only an item still marked Ready is queued, with its
            // saved Id and priority.
            if (outboxItem.State == OutboxStateEnum.Ready)
            {
                OutboxItemQueueHelper.SendToQueue(outboxItem.ContentClassName, item.ContentData,outboxItem.Id, (int)outboxItem.Priority);
            }

            return AddSuccessToProcessReportList(targetRecipients);
        }       
    }
}
