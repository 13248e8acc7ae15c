// Stand-in for Enterprise Library logging (Microsoft.Practices.EnterpriseLibrary.Logging): Logger.Write writes the message as a line to standard output.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static class Logger
    {
        public static void Write(object message)
        {
            Console.WriteLine(message);
        }
    }
}
