using Domain.License;
using Duende.IdentityModel.OidcClient;
using Duende.IdentityModel.OidcClient.Browser;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace WebLicenseHandler
{
    /// <summary>
    /// Runs one sign-in round trip in a WebView2 popup and reports the URL that matched EndUrl, a
    /// user cancel, or an init error.
    /// </summary>
    public class CustomBrowser : IBrowser
    {
        public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = new CancellationToken())
        {
            // Continuations run asynchronously so completing the task from a WebView2 or window
            // event cannot resume the awaiting caller inline inside that event handler.
            var tcs = new TaskCompletionSource<BrowserResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            Window? window = null;

            // When the user cancels, close the popup on the UI thread and complete the sign-in
            // task with a Cancel result.
            CancellationTokenRegistration registration = default;
            if (cancellationToken.CanBeCanceled)
            {
                // The callback may fire on any thread, so it posts to the UI dispatcher;
                // TrySetResult tolerates the task already being completed by another path.
                registration = cancellationToken.Register(() =>
                {
                    Application.Current?.Dispatcher?.BeginInvoke(() =>
                    {
                        tcs!.TrySetResult(new BrowserResult { ResultType = BrowserResultType.UserCancel });
                        window?.Close();
                    });
                });
            }

            // Should be run via the dispatcher, otherwise it will run on a separate thread which is unnecessary and can cause performance issues
            await Application.Current.Dispatcher.InvokeAsync(async () =>
            {
                // We need a window initially to listen for events from the WebView2 before navigating to the begin URL
                // Set size to where its going to be when we navigate to the begin URL and show in case it flickers before navigating
                window = new Window
                {
                    Width = 1200,
                    Height = 800,
                    Title = "Sign In",
                    WindowStartupLocation = WindowStartupLocation.Manual,
                    Left = -20000,
                    Top = -20000,
                    ShowInTaskbar = false,
                    Opacity = 0,
                    ShowActivated = false,
                    WindowStyle = WindowStyle.None,
                };

                // The WebView2 control must be in a shown window before EnsureCoreWebView2Async
                // can create its core, which is why the window starts off-screen and transparent.
                var webView = new WebView2();
                window.Content = webView;

                window.Show();
                // Kept on top while hidden so it is already in front when the first page becomes
                // visible.
                window.Topmost = true;

                string webView2Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PribeDex", "Prefab", "WebView2");

                try
                {
                    // A user data folder under LocalApplicationData keeps cookies and session
                    // between runs, so the provider can recognise a returning user.
                    CoreWebView2Environment env = await CoreWebView2Environment.CreateAsync(userDataFolder: webView2Folder);
                    await webView.EnsureCoreWebView2Async(env);
                }
                catch (Exception ex)
                {
                    // The result is set before Close so the Closed handler sees a completed task
                    // and does not overwrite it with UserCancel.
                    tcs.TrySetResult(new BrowserResult { ResultType = BrowserResultType.UnknownError, Error = $"WebView2 initialization failed: {ex.Message}" });
                    window.Close();
                    return;
                }

                webView.NavigationCompleted += (s, e) =>
                {
                    // Only reveals the window for the first successful page load of an active
                    // flow; later navigations after completion or cancel leave it hidden.
                    if (e.IsSuccess && !tcs.Task.IsCompleted && !cancellationToken.IsCancellationRequested)
                    {
                        // Now show the window. Temporarily set it on top to ensure it gets focus.
                        window!.Width = 1200;
                        window!.Height = 800;
                        window!.WindowStyle = WindowStyle.SingleBorderWindow;
                        var area = SystemParameters.WorkArea;
                        // Centres on the work area, e.g. a 1920 wide area at Left 0 gives (1920 -
                        // 1200) / 2 = 360.
                        window.Left = (area.Width - window.Width) / 2 + area.Left;
                        window.Top = (area.Height - window.Height) / 2 + area.Top;
                        window!.Opacity = 1;
                        window!.ShowInTaskbar = true;

                        window!.Topmost = true;
                        window!.Activate();
                        window!.Topmost = false; // Remove it so it can go to the background if the user wants to
                    }
                    else if (!e.IsSuccess && !tcs.Task.IsCompleted && window!.Opacity == 0 && e.WebErrorStatus != CoreWebView2WebErrorStatus.OperationCanceled)
                    {
                        // The page failed to load while the window is still hidden, so the user
                        // cannot close it; report the error and close the window.
                        tcs.TrySetResult(new BrowserResult { ResultType = BrowserResultType.UnknownError, Error = $"Navigation failed: {e.WebErrorStatus}" });
                        window!.Close();
                    }
                };

                webView.NavigationStarting += (s, e) =>
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        // Block any navigation once cancelled so the sign-in flow cannot continue after the popup closes.
                        e.Cancel = true;
                        return;
                    }

                    // Intercept navigation to the end URL so we can close the popup and return.
                    if (e.Uri.StartsWith(options.EndUrl))
                    {
                        e.Cancel = true;
                        window!.Opacity = 0; // Set invisible to stop potential flicker before closing
                        // SetResult throws if the task is already complete; the cancel check above
                        // is what keeps a cancelled flow from reaching here.
                        tcs.SetResult(new BrowserResult { ResultType = BrowserResultType.Success, Response = e.Uri });
                        window!.Close();
                    }
                };

                // Closing the window by hand counts as a user cancel; any earlier result is left
                // untouched.
                window!.Closed += (s, e) =>
                {
                    if (!tcs.Task.IsCompleted)
                    {
                        tcs.SetResult(new BrowserResult { ResultType = BrowserResultType.UserCancel });
                    }
                };

                // Navigation starts only after all handlers are attached, so the first
                // NavigationStarting and NavigationCompleted are not missed.
                webView.CoreWebView2.Navigate(options.StartUrl);
            }).Task.Unwrap();

            try
            {
                return await tcs.Task;
            }
            finally
            {
                // Unregisters the cancel callback so a later cancel cannot touch a closed window
                // or a finished task.
                registration.Dispose();
            }
        }
    }
}
