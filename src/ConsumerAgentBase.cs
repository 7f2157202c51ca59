/*
 * Defines what a consumer agent implements, turning one inbox item and its recipients into one
 * report per recipient, plus a helper that marks them all successful.
 */
using System.Collections.Generic;
using System.Linq;
using Fenlalio.CommonLibrary.Entities.Communications;

namespace Fenlalio.Communication.Library.ConsumerAgent
{
    public abstract class ConsumerAgentBase
    {
        public abstract IEnumerable<ProcessReport> ProcessItem(InboxItem item, IEnumerable<CommunicationAddress> targetRecipients);

        /// <summary>
        /// ToList enumerates the recipients once, so a lazy source that builds new addresses on
        /// each pass still gives reports with stable recipients.
        /// </summary>
        protected IEnumerable<ProcessReport> AddSuccessToProcessReportList(IEnumerable<CommunicationAddress> recipients)
            => recipients.Select(r => new ProcessReport { Recipient = r, Success = true }).ToList();
    }

    public class ProcessReport
    {
        public CommunicationAddress Recipient { get; set; }
        public bool Success { get; set; }
    }
}
