/*
 * Logging contract for exceptions, with or without an added message.
 */
using System;

namespace Core.Logging
{
    public interface ILogger
    {
        void Error(Exception exception);

        void Error(Exception exception, string message);
    }
}
