/*
 * Contract for GET calls that return a string, with or without a header dictionary.
 */
using System;
using System.Collections.Generic;

namespace SYBEVAN.Common.GoogleIntegration.Interfaces
{
    public interface IWebCaller
    {
        string Get(Uri uri);

        string Get(Uri uri, IDictionary<string, string> header);
    }
}
