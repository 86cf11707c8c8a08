using System;

namespace Core.Logging
{
    /// <summary>
    /// Writes to the process's standard error, which the start script keeps in the site's log file.
    /// </summary>
    public class Logger : ILogger
    {
        public void Error(Exception exception)
        {
            Error(exception, null);
        }

        /// <summary>
        /// Writes one line: the UTC time in universal sortable form, ERROR, the message (blank when
        /// null), then the exception's full text.
        /// </summary>
        public void Error(Exception exception, string message)
        {
            Console.Error.WriteLine("{0:u} ERROR {1} {2}", DateTime.UtcNow, message, exception);
        }
    }
}
