// Stand-in for the outside library UDP_RTI_NET: sends each frame as one UDP datagram to the viewer on this machine.
using System.Net;
using System.Net.Sockets;

namespace UDP_RTI_NET
{
    public class clsRTISender
    {
        private UdpClient udp = new UdpClient();
        private IPEndPoint viewer;

        public clsRTISender(int iFederate, int iObject, int port)
        {
            viewer = new IPEndPoint(IPAddress.Loopback, port);
        }

        public void SendRTIMessage(byte[] data, byte length)
        {
            udp.Send(data, length, viewer);
        }
    }

    /// <summary>Receiver type that Control3D only declares.</summary>
    public class clsRTI
    {
    }
}
