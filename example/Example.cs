/*
 * Feeds one inbox item built from the command line to the multicast agent, then prints each
 * recipient's report and every queued message.
 */
#:project ../src/Backend.csproj
using Fenlalio.CommonLibrary.Common.Helpers;
using Fenlalio.CommonLibrary.Entities.Communications;
using Fenlalio.Communication.Library.FenlalioMessageConsumerAgent;

// Needs at least two arguments; with exactly two, args[2..] is empty and the agent gets no
// recipients.
var item = new InboxItem { ContentClassName = args[0], ContentData = args[1] };
foreach (var report in new MulticastMessageConsumerAgent().ProcessItem(item, args[2..].Select(a => new CommunicationAddress { Address = a })))
    Console.WriteLine($"{report.Recipient.Address} {report.Success}");
foreach (var message in OutboxItemQueueHelper.Messages)
    Console.WriteLine(message);
