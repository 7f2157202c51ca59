/*
 * Runs the multicast agent once against the in-memory stubs and checks the saved outbox item, its
 * queued message and the reports.
 */
#:package xunit.v3@3.2.2
#:project ../src/Backend.csproj
using Fenlalio.CommonLibrary.Common.Helpers;
using Fenlalio.CommonLibrary.Entities.Communications;
using Fenlalio.Communication.Library.FenlalioMessageConsumerAgent;
using Xunit;

public class AgentTests
{
    [Fact]
    public void ProcessItem()
    {
        var recipients = new[] { new CommunicationAddress { Address = "a" }, new CommunicationAddress { Address = "b" } };
        var agent = new MulticastMessageConsumerAgent();
        var reports = agent.ProcessItem(new InboxItem { ContentClassName = "M|Order|X", ContentData = "d" }, recipients);
        // Single assumes the static stores start empty, so no other test in the process may write
        // to them.
        var saved = OutboxItem.Repository.Items.Single();
        Assert.Equal("Order", saved.ContentClassName);
        Assert.Equal(new[] { "a", "b" }, saved.Recipients.Select(r => r.Address));
        // Contains compares references here, so the saved recipients must be copies.
        Assert.DoesNotContain(saved.Recipients, recipients.Contains);
        Assert.Equal(("Order", "d", saved.Id, 0), OutboxItemQueueHelper.Messages.Single());
        Assert.Equal(recipients, reports.Where(r => r.Success).Select(r => r.Recipient));
        // A class name without '|' separators is expected to throw.
        Assert.Throws<IndexOutOfRangeException>(() => agent.ProcessItem(new InboxItem { ContentClassName = "Order" }, recipients));
    }
}
