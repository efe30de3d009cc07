// Stand-in for the analysis web service: a ServiceHost over BasicHttpBinding that implements the
// program's own IService1 (src/PTAService, compiled by link) at the address that the program's
// client endpoint names. Answers come from the Data folder beside the exe and from memory.
// Sign-in is a plain stand-in; the licence operations always refuse (DemoPeriod and
// SubscriptionPeriod answer 0), so a login always ends at the expiry message.
// Start: mono stubs/PTAService/bin/Debug/net48/PTAServiceStandIn.exe (Enter stops it; with a
// trailing & it runs in the background until killed). On Windows run the exe; the port needs an
// URL reservation (netsh http add urlacl url=http://+:8733/ user=%USERNAME%) or an elevated prompt.

using System;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Threading;
using PairTradeAnalyser.PTAService;

namespace PTAServiceStandIn
{
    /// <summary>
    /// Hosts the stand-in until Enter is pressed, or for ever when stdin is not interactive.
    /// </summary>
    public static class Program
    {
        /// <summary>Largest message either way, as in the program's client binding.</summary>
        private const int m_nMaxMessageSize = 67108864;

        public static void Main()
        {
            string strAddress = ConfigurationManager.AppSettings["BaseAddress"];
            string strSessionKey = ConfigurationManager.AppSettings["SessionKey"];
            string strDataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");

            BasicHttpBinding objBinding = new BasicHttpBinding
            {
                MaxReceivedMessageSize = m_nMaxMessageSize,
                MaxBufferSize = m_nMaxMessageSize,
                SendTimeout = TimeSpan.FromMinutes(5),
                ReceiveTimeout = TimeSpan.FromMinutes(10)
            };
            objBinding.ReaderQuotas.MaxStringContentLength = m_nMaxMessageSize;
            objBinding.ReaderQuotas.MaxArrayLength = m_nMaxMessageSize;
            objBinding.ReaderQuotas.MaxDepth = 64;

            ServiceHost objHost = new ServiceHost(new Service1(strDataFolder, strSessionKey));
            objHost.AddServiceEndpoint(typeof(IService1), objBinding, strAddress);
            objHost.Open();
            Console.WriteLine("PTAService stand-in listening on " + strAddress);

            // Enter stops it; with stdin redirected, closed or not its own (started in the
            // background with &) it runs until it is killed.
            if (!IsInteractive() || Console.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite);
            }
            objHost.Close();
        }

        /// <summary>
        /// True when stdin is a terminal that this process may read. On Unix a background job
        /// that touches the terminal is stopped, so the terminal must belong to its process group.
        /// </summary>
        private static bool IsInteractive()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                return tcgetpgrp(0) == getpgrp();
            return !Console.IsInputRedirected;
        }

        [DllImport("libc")]
        private static extern int tcgetpgrp(int nFileDescriptor);

        [DllImport("libc")]
        private static extern int getpgrp();
    }
}
