/*
 * Runs an invoker's Run on a new thread, and stops it by signalling the invoker and then waiting
 * for that thread.
 */
using System.Threading;

namespace CAPS.Connectors.SubmitAPlanConnector.CommandInvokers
{
    public static class InvokerThreadController
    {
        public static Thread StartInvokerThread(SAPCommandInvoker invoker)
        {
            Thread thread = new Thread(invoker.Run);
            thread.Start();
            return thread;
        }

        public static void StopInvokerThread(Thread thread, SAPCommandInvoker invoker)
        {
            invoker.Stop();
            // Blocks until Run has returned.
            thread.Join();
        }
    }
}
