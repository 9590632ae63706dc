// Stand-in for the two members of System.Net.Sockets.Socket that Mono does not implement and 002_WiFiTH's UDP
// listener calls: BeginReceiveMessageFrom and EndReceiveMessageFrom (Mono throws NotImplementedException). Compiled
// as source into 002_WiFiTH, in its namespace, so that the listener's Socket is this one; the two members hand on
// to BeginReceiveFrom/EndReceiveFrom. The packet information carries no address (as when Windows gives none), so
// the listener falls back to the adaptor it was told.
using System;
using System.Net;
using System.Net.Sockets;

namespace WiFi_TH
{
    public class Socket : System.Net.Sockets.Socket
    {
        public Socket(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType)
            : base(addressFamily, socketType, protocolType)
        {
        }

        public new IAsyncResult BeginReceiveMessageFrom(byte[] buffer, int offset, int size, SocketFlags socketFlags, ref EndPoint remoteEP, AsyncCallback callback, object state)
        {
            return BeginReceiveFrom(buffer, offset, size, socketFlags, ref remoteEP, callback, state);
        }

        public new int EndReceiveMessageFrom(IAsyncResult asyncResult, ref SocketFlags socketFlags, ref EndPoint endPoint, out IPPacketInformation ipPacketInformation)
        {
            ipPacketInformation = new IPPacketInformation();
            return EndReceiveFrom(asyncResult, ref endPoint);
        }
    }
}
