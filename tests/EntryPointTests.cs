/*
 * Runs the plugin entry point while capturing console output and recording the path and body of
 * every request to a local HTTP listener. Inside the entry point's lifetime it logs a warning and
 * two errors through Serilog's static logger. It then checks the exact text written to the console
 * host log. It also checks that one request was a JSON batch at the root path carrying the release
 * properties, and that another was a Sentry envelope holding the warning.
 */
using System.IO.Compression;
using System.Net;
using Serilog;
using Xunit;

public class EntryPointTests
{
    [Fact]
    public void PluginLogsToHostElkAndSentryFromLoadToUnload()
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:5319/");
        listener.Start();
        var requests = new List<string>();
        Task.Run(() =>
        {
            while (true)
            {
                var context = listener.GetContext();
                var body = context.Request.InputStream;
                // Bodies marked as gzip are inflated first, so the assertions can search their
                // plain text.
                if (context.Request.Headers["Content-Encoding"] == "gzip")
                    body = new GZipStream(body, CompressionMode.Decompress);
                // The listener loop runs on a pool thread while the test thread also uses the
                // list, so each add takes the lock.
                lock (requests) requests.Add(context.Request.Url.AbsolutePath + " " + new StreamReader(body).ReadToEnd());
                context.Response.Close();
            }
        });
        var hostLog = new StringWriter();
        Console.SetOut(hostLog);

        using (new Plugin.EntryPoint())
        {
            Log.Warning("Printer is slow");
            Log.Error(new InvalidOperationException("Paper out"), "Receipt failed");
            Log.Error("Shift is closed");
        }
        listener.Stop();

        // The expected text uses \n line ends, so it matches only where Console's NewLine is \n.
        Assert.Equal("INFO Plugin started, version \"0.1.70.5\"\nWARN Printer is slow\n" +
            "ERROR Receipt failed System.InvalidOperationException: Paper out\nERROR Shift is closed\n" +
            "INFO Plugin stops\nINFO Plugin stopped.\n", hostLog.ToString());
        Assert.Contains(requests, r => r.StartsWith("/ [") && r.Contains("Plugin started") &&
            r.Contains("\"ProjectName\":\"TestPlugin\",\"SourceName\":\"plugin\",\"ReleaseVersion\":\"0.1.70.5\",\"ReleaseType\":\"official\""));
        Assert.Contains(requests, r => r.StartsWith("/api/1/envelope/") && r.Contains("{\"message\":\"Printer is slow\"}") &&
            r.Contains("\"release\":\"0.1.70.5\"") && r.Contains("\"environment\":\"official\""));
    }
}
