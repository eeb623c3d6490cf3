using System;
using Serilog;
using Serilog.Configuration;

namespace Plugin.Extensions
{
    public static class LoggerSinkConfigurationExtensions
    {
        public static LoggerConfiguration IikoSink(
            this LoggerSinkConfiguration loggerConfiguration, IFormatProvider formatProvider = null)
        {
            var sink = new LogEventSinks.IikoSink(formatProvider);
            return loggerConfiguration.Sink(sink);
        }
    }
}
