/*
 * An invoker that prints one line, then blocks until Stop signals it.
 */
using System;

namespace CAPS.Connectors.SubmitAPlanConnector.CommandInvokers
{
    public class RunOnceInvoker : SAPCommandInvoker
    {
        public override void Run()
        {
            Console.WriteLine("Invoking once.");
            m_stopEvent.WaitOne();
        }
    }
}
