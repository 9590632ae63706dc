using System;
using System.Net;
using System.Net.Sockets;

namespace WiFi_TH
{
    /// <summary>
    /// One worker per TCP connection of a logger set up in TCP mode (newTCPlistener, port 10080).
    /// The logger's packets have the same layout as over UDP, so each one is handed to the UDP
    /// listener's own processing on this machine (port 8010) and its answer is written back to
    /// the logger on the connection.
    /// </summary>
    class dataProcess
    {
        public void processData(object client)
        {
            NetworkStream dataStream = (NetworkStream)client;
            UdpClient relay = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            relay.Client.ReceiveTimeout = 10000;
            IPEndPoint listener = new IPEndPoint(IPAddress.Loopback, 8010);
            byte[] packet = new byte[4096];
            try
            {
                dataStream.ReadTimeout = 120000;
                while (true)
                {
                    int length = dataStream.Read(packet, 0, packet.Length);
                    if (length <= 0)
                    {
                        break;
                    }
                    relay.Send(packet, length, listener);
                    try
                    {
                        IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                        byte[] answer = relay.Receive(ref from);
                        dataStream.Write(answer, 0, answer.Length);
                    }
                    catch (SocketException)
                    {
                        // The listener drops packets it does not accept (an unknown MAC address)
                        // without an answer.
                    }
                }
            }
            catch
            {
            }
            finally
            {
                relay.Close();
                dataStream.Close();
                // closeit waits for every worker to finish.
                globalclass.threadcount--;
            }
        }
    }
}
