/*
 * Starts BiPlatform.exe under mono on a free loopback port, pointing it at a temporary XML file
 * with users, a folder and two universes. A background thread copies every line the process prints
 * after its first into a locked list, and TakeRequests drains that list so each test can compare
 * the requests it caused. Dispose kills the process and then deletes the data file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Synolor.Universe.Tests
{
    /// <summary>
    /// Runs the BI platform stand-in on a free port with a data file the tests write, and keeps
    /// the requests it prints.
    /// </summary>
    public sealed class BiPlatformServer : IDisposable
    {
        /// <summary>
        /// The two universes differ in readyAfter and only the first declares a prompt and rows;
        /// the reader tests use 5001 for a table that loads and 5002 for one that never becomes
        /// ready within the retries.
        /// </summary>
        private const string Data = @"<platform>
  <user name='alice' password='secret' auth='secEnterprise' />
  <user name='bob' password='ldap-pass' auth='secLDAP' />
  <folder id='6001' title='Sales reports' />
  <universe id='5001' readyAfter='1'>
    <object id='DS0.DO1' name='Order Date' />
    <object id='DS0.DO2' name='Revenue' />
    <object id='DS0.DO3' name='Store Name' />
    <prompt name='Year &amp; Quarter' />
    <row><value>2024-01-05T09:30:00</value><value>1250.5</value><value>Paris</value></row>
    <row><value></value><value></value><value>Lyon</value></row>
  </universe>
  <universe id='5002' readyAfter='9'>
    <object id='DS0.DO1' name='Order Date' />
    <object id='DS0.DO2' name='Revenue' />
    <object id='DS0.DO3' name='Store Name' />
  </universe>
</platform>";

        private readonly Process m_Process;
        /// <summary>
        /// GetTempFileName creates the file, and Dispose deletes it.
        /// </summary>
        private readonly string m_DataFile = Path.GetTempFileName();
        /// <summary>
        /// Written by the reader thread and read by test threads, so every access goes through
        /// lock.
        /// </summary>
        private readonly List<string> m_Requests = new List<string>();

        public BiPlatformServer()
        {
            Port = FreePort();
            File.WriteAllText(m_DataFile, Data);
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BiPlatform.exe");
            // The port and data file path are the process's two arguments, and the exe path is
            // quoted in case the base directory has spaces.
            m_Process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + Port + " \"" + m_DataFile + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Blocks until the process prints its first line and discards it, so the constructor
            // does not return before the process has produced output, and that line never counts
            // as a request.
            m_Process.StandardOutput.ReadLine();
            // ReadLine returns null once the process's output closes, which ends the loop;
            // IsBackground keeps the thread from holding the test process open.
            new Thread(() =>
            {
                string line;
                while ((line = m_Process.StandardOutput.ReadLine()) != null)
                {
                    lock (m_Requests)
                    {
                        m_Requests.Add(line);
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public int Port { get; private set; }

        /// <summary>
        /// A loopback port that nothing listens on.
        /// </summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// The requests printed since the last call.
        /// </summary>
        public List<string> TakeRequests()
        {
            // Waits so lines already printed but not yet picked up by the reader thread reach the
            // list before it is copied.
            Thread.Sleep(300);
            lock (m_Requests)
            {
                // The copy and the Clear run under one lock, so no line is lost between them.
                var taken = new List<string>(m_Requests);
                m_Requests.Clear();
                return taken;
            }
        }

        public void Dispose()
        {
            m_Process.Kill();
            // Waiting for exit before deleting means the process no longer has the data file open.
            m_Process.WaitForExit();
            File.Delete(m_DataFile);
        }
    }
}
