/*
 * Starts the process. Without package identity it first bootstraps the Windows App SDK runtime. It
 * then sets up COM wrappers and starts the XAML application, which constructs App on the UI
 * thread.
 */
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.Windows.ApplicationModel.DynamicDependency;
using System.Threading;
using Windows.ApplicationModel;
using WinRT;

namespace Ixtelio.Desktop;

public static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        // Unpackaged only: a packaged launch gets the Windows App SDK runtime from its
        // package dependencies, an unpackaged one has to bootstrap it.
        if (!IsPackaged())
        {
            Bootstrap.Initialize(0x00020005);
        }

        global::WinRT.ComWrappersSupport.InitializeComWrappers();
        global::Microsoft.UI.Xaml.Application.Start((p) =>
        {
            // Installed before App is constructed, so awaits in App resume on the UI thread.
            SynchronizationContext.SetSynchronizationContext(new DispatcherQueueSynchronizationContext(DispatcherQueue.GetForCurrentThread()));
            _ = new App();
        });
    }

    /// <summary>
    /// Whether the process runs with package identity.
    /// </summary>
    private static bool IsPackaged()
    {
        // Package.Current throws InvalidOperationException when the process has no identity, which
        // is taken as unpackaged.
        try { return Package.Current is not null; }
        catch (InvalidOperationException) { return false; }
    }

}
