// Replacement for Serilog.Sinks.Http, which no registry serves: POSTs batches of events as JSON arrays.
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Json;

namespace Serilog
{
    public static class HttpSinkExtensions
    {
        public static LoggerConfiguration Http(
            this LoggerSinkConfiguration loggerConfiguration, string requestUri, long? queueLimitBytes)
        {
            // queueLimitBytes is ignored here. In Serilog.Sinks.Http, a non-null value caps how
            // many bytes of events may wait to be sent.
            return loggerConfiguration.Sink(new HttpSink(requestUri), new BatchingOptions());
        }
    }

    public class HttpSink : IBatchedLogEventSink
    {
        static readonly HttpClient Client = new HttpClient();
        static readonly JsonFormatter Formatter = new JsonFormatter(renderMessage: true);
        readonly string _requestUri;

        public HttpSink(string requestUri)
        {
            _requestUri = requestUri;
        }

        public async Task EmitBatchAsync(IReadOnlyCollection<LogEvent> batch)
        {
            var json = new StringWriter();
            var separator = "[";
            foreach (var logEvent in batch)
            {
                json.Write(separator);
                Formatter.Format(logEvent, json);
                separator = ",";
            }
            json.Write("]");

            var content = new StringContent(json.ToString(), Encoding.UTF8, "application/json");
            (await Client.PostAsync(_requestUri, content)).EnsureSuccessStatusCode();
        }

        public Task OnEmptyBatchAsync() => Task.CompletedTask;
    }
}
