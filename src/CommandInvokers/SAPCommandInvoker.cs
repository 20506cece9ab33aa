using System.Threading;

namespace CAPS.Connectors.SubmitAPlanConnector.CommandInvokers
{
    public abstract class SAPCommandInvoker
    {
        // Auto-reset, so each stop ends exactly one run, even one whose thread has not got going yet.
        protected AutoResetEvent m_stopEvent = new AutoResetEvent(false);

        // The body that the invoker thread runs; it returns once the invoker is stopped.
        public abstract void Run();

        public void Stop()
        {
            m_stopEvent.Set();
        }
    }
}
