/*
 * Runs the viewer as a child process and exposes its viewer calls to a parent product. On startup
 * it parses the process arguments and exits with code 1 unless both channels are present. It then
 * starts a ChildProcessHost with a message handler built from this App, and wraps the host's
 * message client in a product proxy. It uses that proxy to fetch the environment and initialize
 * localization. The facade methods require that startup has finished, then hand view creation to
 * the UI thread or raise DocumentDownloaded directly.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Loader;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using NorveVia.Kpm.UI.Common.Helpers;
using NorveVia.Kpm.UI.Database.ViewModel.Documents;
using NorveVia.Kpm.UI.Navigation;
using NorveVia.Kpm.UI.Remoting.ChildProcesses;
using NorveVia.Kpm.UI.Remoting.ChildProcesses.StartupArguments;
using NorveVia.Kpm.UI.Remoting.Facade.Viewer;
using NorveVia.Kpm.UI.Remoting.Messages.Viewer;
using NorveVia.Kpm.UI.Remoting.Protocol;
using NorveVia.Kpm.UI.Remoting.Tracer;
using NorveVia.UI.Common.Extensions;
using NorveVia.UI.Common.Guards;
using NorveVia.UI.Common.Log;
using NorveVia.UI.Common.Threading;
using NorveVia.UI.Core.Localization.LocEngine;

namespace NorveVia.Kpm.UI.Viewer;

/// <summary>
/// Viewer application.
/// </summary>
public partial class App: Application, IViewerFacade, IDocumentViewerEvents
{
    /// <summary>
    /// Assigned only in OnStartup; it stays null until then, and VerifyStarted rejects calls made
    /// before that point.
    /// </summary>
    private ChildProcessHost? _host;
    /// <summary>
    /// Proxy over the host's message client; InitializeEnvironment and every ShowDocument overload
    /// rely on it.
    /// </summary>
    private IProductFacade? _productFacade;
    private readonly IViewerViewLauncher _viewLauncher = new ViewerViewLauncher();

    private const string TraceFilePrefix = "kpmwin_viewer";

    private static readonly ComponentTracer Trace;

    /// <summary>
    /// Runs once, before the first App instance is constructed, so the render mode and DPI setting
    /// are in place before InitializeComponent.
    /// </summary>
    static App()
    {
        Trace = ComponentTracer.Get(ViewerTraceComponents.Application);

        AssemblyLoadContext.Default.MapResolvingToCurrentContext();

        // Use software rendering anyway, for detected cases hardware rendering cause visual glitches.
        RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;

        AppContextFacade.SetDoNotScaleForDpiChanges(doNotScaleDpi: false);
    }
    
    /// <summary>
    /// Initializes the application.
    /// </summary>
    public App() => InitializeComponent();

    void IViewerFacade.ShowDocument(FileSystemDocumentViewerParams parameters)
    {
        Trace.TraceInformation($"{nameof(IViewerFacade)}.{nameof(IViewerFacade.ShowDocument)}({nameof(FileSystemDocumentViewerParams)})");
        VerifyStarted();

        // View creation is passed to Executers to run on the UI thread at Normal dispatcher
        // priority.
        Executers.ExecuteInUiThreadSync(() => _viewLauncher.ShowFileSystemDocument(_productFacade, parameters), DispatcherPriority.Normal);
    }

    void IViewerFacade.ShowDocument(DatabaseDocumentViewerParams parameters)
    {
        Trace.TraceInformation($"{nameof(IViewerFacade)}.{nameof(IViewerFacade.ShowDocument)}({nameof(DatabaseDocumentViewerParams)})");
        VerifyStarted();

        // The App itself is passed as the IDocumentViewerEvents source, which is how database
        // document views can reach DocumentDownloaded.
        Executers.ExecuteInUiThreadSync(() => _viewLauncher.ShowDatabaseDocument(_productFacade, this, parameters), DispatcherPriority.Normal);
    }

    void IViewerFacade.NotifyDocumentDataDownloaded(Guid guid)
    {
        Trace.TraceInformation($"{nameof(IViewerFacade)}.{nameof(IViewerFacade.NotifyDocumentDataDownloaded)}");
        // The event is raised on the caller's thread, so handlers must marshal to the UI
        // themselves; with no subscribers the call does nothing.
        VerifyStarted();

        // checking for DocumentDownloaded == null in UI thread is not a good idea because it can cause dead lock
        // when called during resolving a FrontException of a task continuation
        DocumentDownloaded?.Invoke(this, new DocumentDownloadedEventArgs(guid));
    }

    /// <summary>
    /// Occurs when the data of a document has been downloaded.
    /// </summary>
    public event EventHandler<DocumentDownloadedEventArgs>? DocumentDownloaded;

    private void OnStartup(object sender, StartupEventArgs e)
    {
        try
        {
            var arguments = ChildProcessArguments.Parse(e.Args);
            // Both channels are required; if either is missing the process exits with code 1
            // before any host or trace file is set up.
            if (arguments.ChildChannel == null || arguments.ParentChannel == null)
            {
                Environment.Exit(1);
                return;
            }

            var messageHandler = new ProductMessageHandler(this);
            // The host must exist before the proxy, because the proxy is built from its
            // MessageClient.
            _host = ChildProcessHost.Start(arguments, messageHandler, TraceFilePrefix);

            var messageClient = _host.MessageClient;
            Guard.IsNotNull(messageClient, $"{nameof(messageClient)} != null");
            _productFacade = new ProductFacadeProxy(messageClient);

            // This must follow the proxy assignment, because InitializeEnvironment calls
            // VerifyStarted and then queries the product.
            InitializeEnvironment();
            Trace.TraceInformation("Viewer initialized");
        }
        catch (Exception ex)
        {
            Trace.TraceError($"Startup error:{Environment.NewLine}{ex}");
            Trace.TraceInformation("Shutting down because of startup error.");
            // Any failure during startup ends the process with the same exit code as missing
            // channels, but only after the error is traced.
            Environment.Exit(1);
        }
    }

    private void InitializeEnvironment()
    {
        Trace.TraceInformation("Initializing environment");

        VerifyStarted();

        // The culture, beta flag and theme for localization come from the parent product.
        var environment = _productFacade.GetEnvironmentParameters();

        Trace.TraceInformation("Init localization " + environment.Culture);

        // don't check whether entry assembly is null
        // because application codebase is always protected by signing
        var executablePath = Path.GetDirectoryName(Assembly.GetAssembly(typeof(EntryPoint)).Location);
        // GetDirectoryName returns null for a root path, so startup fails here instead of passing
        // a null path to localization.
        if (executablePath == null) throw new ApplicationException("Can't get directory name for entry point");

        LocalizationManager.Initialize(new ProductLocalizationParameters(
            culture: environment.Culture,
            executablePath: executablePath,
            isBeta: environment.IsBeta,
            isProductTheme: true,
            theme: environment.Theme,
            isHighContrast: false));
    }

    /// <summary>
    /// The attribute lets nullable analysis treat both fields as non-null after this call; that
    /// holds only if Guard does not return normally when a value is null.
    /// </summary>
    [MemberNotNull(nameof(_host), nameof(_productFacade))]
    private void VerifyStarted()
    {
        Guard.IsNotNull(_host, $"{nameof(_host)} != null");
        Guard.IsNotNull(_productFacade, $"{nameof(_productFacade)} != null");
    }
}
