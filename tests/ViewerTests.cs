/*
 * Checks command line parsing, a round trip over both named-pipe channels, and culture setup. In
 * the round trip, one recorder plays both sides: it serves the parent channel as the product and
 * receives the child channel's calls as the Viewer facade.
 */
using System.Globalization;
using System.Text.Json;
using NorveVia.Kpm.UI.Remoting.ChildProcesses;
using NorveVia.Kpm.UI.Remoting.ChildProcesses.StartupArguments;
using NorveVia.Kpm.UI.Remoting.Facade.Viewer;
using NorveVia.Kpm.UI.Remoting.Messages.Viewer;
using NorveVia.Kpm.UI.Remoting.Protocol;
using NorveVia.UI.Core.Localization.LocEngine;
using Xunit;

namespace NorveVia.Kpm.UI.Viewer.Tests;

public class ViewerTests
{
    /// <summary>
    /// Handle answers GetEnvironmentParameters with fixed values. Any other message is answered
    /// with Data when its Guid body equals id, and null otherwise. Calls records facade calls in
    /// order.
    /// </summary>
    private sealed class ViewerAndProduct(Guid id) : IViewerFacade, IMessageHandler
    {
        public readonly List<object> Calls = [];
        public byte[]? Data;
        public void ShowDocument(FileSystemDocumentViewerParams parameters) => Calls.Add(parameters);
        public void ShowDocument(DatabaseDocumentViewerParams parameters) => Calls.Add(parameters);
        public void NotifyDocumentDataDownloaded(Guid guid) => Calls.Add(guid);
        public object? Handle(string name, JsonElement body) =>
            name == "GetEnvironmentParameters" ? new EnvironmentParameters("de-DE", true, "Dark") : body.GetGuid() == id ? Data : null;
    }

    [Fact]
    public void ParseReadsBothChannelsAndLeavesAMissingOneNull()
    {
        // The order of arguments does not matter, and the unprefixed "x" is ignored.
        Assert.Equal(new("c", "p"), ChildProcessArguments.Parse(["--parent-channel=p", "x", "--child-channel=c"]));
        Assert.Equal(new("c", null), ChildProcessArguments.Parse(["--child-channel=c"]));
    }

    [Fact]
    public void ChildHostServesTheFacadeAndReachesTheParent()
    {
        // The process id in the name keeps the pipes of separately running test processes apart.
        // The parent channel is this name plus "p".
        var (channel, id) = ($"viewer-test{Environment.ProcessId}", Guid.NewGuid());
        var recorder = new ViewerAndProduct(id);
        MessageServer.Start(channel + "p", recorder);
        // The host serves the child channel through ProductMessageHandler, which forwards to the
        // same recorder.
        var host = ChildProcessHost.Start(new(channel, channel + "p"), new ProductMessageHandler(recorder), "viewer_test");
        var product = new ProductFacadeProxy(host.MessageClient!);
        Assert.Equal(new("de-DE", true, "Dark"), product.GetEnvironmentParameters());
        // Data is still null, so the reply body is null.
        Assert.Null(product.GetDocumentData(id));
        recorder.Data = [1, 2];
        Assert.Equal([1, 2], product.GetDocumentData(id));

        var client = new MessageClient(channel);
        object[] sent = [new FileSystemDocumentViewerParams("a.png"), new DatabaseDocumentViewerParams(id, "Doc")];
        client.Send<object>(nameof(FileSystemDocumentViewerParams), sent[0]);
        client.Send<object>(nameof(DatabaseDocumentViewerParams), sent[1]);
        // The unknown name throws on the server side and comes back as an Error reply. It adds
        // nothing to Calls.
        Assert.Throws<InvalidOperationException>(() => client.Send<object>("Unknown"));
        client.Send<object>(nameof(IViewerFacade.NotifyDocumentDataDownloaded), id);
        // The two records and then the id are expected in send order. The records compare by value
        // after their JSON round trip.
        Assert.Equal([.. sent, id], recorder.Calls);
    }

    [Fact]
    public void InitializeAppliesTheCultureToTheProcess()
    {
        LocalizationManager.Initialize(new("fr-FR", ".", false, true, "Light", false));
        Assert.Equal("fr-FR", CultureInfo.CurrentUICulture.Name);
        // The default UI culture of the threads is set as well, so threads started later also use
        // fr-FR.
        Assert.Equal("fr-FR", CultureInfo.DefaultThreadCurrentUICulture?.Name);
    }
}
