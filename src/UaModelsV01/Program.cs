using System;
using UnifiedAutomation.UaBase;
using UnifiedAutomation.UaServer;
using GARMEREX.StackerII;


namespace GARMEREX.UaModelsV01
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {   // build the server manager
                ServerManager server = new TestServerManager();

                // enable creation of missing certificate
                ApplicationInstance.Default.AutoCreateCertificate = true;

                // starts the UaServer listener threads                
                ApplicationInstance.Default.Start(
                    server,     // the server.
                    null,       // a dedicated thread to start the server in - if null the calling thread is used.
                    server,     // an initialized object assigned to the thread - ignored if the thread is null.
                    false       // set to true if you call start on the main thread to block it.
                );

                // print the endpoint url's
                Console.WriteLine("Endpoint URL: opc.tcp://localhost:{0}", 48030);

                // wait for user input
                Console.WriteLine("Press <enter> to exit the program.");
                // The server runs on its own listener threads, so the main thread only blocks here
                // until Enter is pressed and then stops it.
                Console.ReadLine();
                // stop the server
                server.Stop();
            }
            catch (Exception ex)
            {
                // Only the message is printed and the console is held open so a startup error
                // stays readable before the window closes.
                Console.WriteLine("ERROR: {0}", ex.Message);
                Console.WriteLine("Press <enter> to exit the program.");
                Console.ReadLine();
            }
        }
    }
}
