/*
 * Runs a console loop that reads single keystrokes to start, stop or quit a background invoker.
 * The constructor creates one RunOnceInvoker and Start hands it to InvokerThreadController, which
 * returns a thread; Stop later passes that thread and the same invoker back. A started flag keeps
 * Start and Stop from acting twice in a row, and quitting goes through Stop, so a running invoker
 * is stopped before Main returns. Any exception in the loop is printed, and the program then waits
 * for one more key.
 */
using System;
using CAPS.Connectors.SubmitAPlanConnector.CommandInvokers;
using System.Threading;


namespace CAPS.Connectors
{
    class SubmitAPlanConsoleClient
    {

        /// <summary>
        /// Made once and reused in every start/stop cycle, so each new thread gets this same
        /// invoker object.
        /// </summary>
        SAPCommandInvoker m_commandInvoker;
        /// <summary>
        /// Set by each Start and read by Stop, so it always holds the thread of the latest start.
        /// </summary>
        Thread m_invokerSvcThread;

        static void Main(string[] args)
        {
            try
            {
                Console.WriteLine("Starting Submit A Plan Console Client...");
                SubmitAPlanConsoleClient consoleClient = new SubmitAPlanConsoleClient();
                    
                
                Console.WriteLine("Connector client is active.\n");

                


                Console.WriteLine("Press s to start, x to stop, q to exit.");
                bool bDone = false;
                while (!bDone)
                {
                    // Console.Read returns one character at a time, so the Enter keystroke's
                    // line-break characters also arrive here and fall through the switch
                    // unmatched. At end of input it returns -1, which quits as q does.
                    int read = Console.Read();
                    char ch = read == -1 ? 'q' : (char)read;

                    switch (ch)
                    {
                        case 's':
                            
                            consoleClient.Start();
                            break;

                        case 'x':
                            consoleClient.Stop();
                            break;

                        case 'q':
                            consoleClient.Shutdown();
                            bDone = true;
                            Console.WriteLine("Quitting...");
                            System.Threading.Thread.Sleep(1000);
                            break;

                    }
                    


                }
                


            }
            catch (System.Exception e)
            {
                
                Console.WriteLine("An unhandled exception occured:\n"+e.ToString());
                Console.WriteLine("\nPress any key to exit...");
                Console.Read();

            }
        }
        /// <summary>
        /// Stop clears this before stopping the thread, so pressing x twice only prints a message
        /// the second time.
        /// </summary>
        bool m_bStarted = false;
        public SubmitAPlanConsoleClient()
        {
            m_commandInvoker =  new RunOnceInvoker();
        }

        public void Start()
        {
            if (m_bStarted)
            {
                Console.WriteLine("Invoker is already started.");
                return;
            }

            m_bStarted = true;
            Console.WriteLine("Starting invoker...");
            m_invokerSvcThread = InvokerThreadController.StartInvokerThread(m_commandInvoker);
            Console.WriteLine("Invoker started, press x to stop.");
        }


        public void Stop()
        {
            if (!m_bStarted)
            {
                Console.WriteLine("Invoker is not started.");
                return;
            }
            m_bStarted = false;

            Console.WriteLine("Stopping invoker...");
            InvokerThreadController.StopInvokerThread(m_invokerSvcThread, m_commandInvoker);
            Console.WriteLine("Invoker stopped.");
        }


        /// <summary>
        /// Stop checks the flag itself, so quitting without ever starting just prints "Invoker is
        /// not started."
        /// </summary>
        public void Shutdown()
        {
            Stop();
        }
    }

}
