// Stand-in for the 3D viewer (a renderer, not rebuilt): the program Control3D starts as 3D\run.exe. It receives
// the frames on UDP port 2008 on this machine (0x0C, then ten little-endian doubles: position x3, scale x3,
// quaternion w, x, y, z) and prints the quaternion and the roll, pitch and yaw it stands for.
using System;
using System.Net;
using System.Net.Sockets;

namespace ViewerStandIn
{
    static class Viewer
    {
        static void Main()
        {
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 2008));
            Console.WriteLine("3D viewer stand-in listening on 127.0.0.1:2008");
            IPEndPoint from = null;
            while (true)
            {
                byte[] frame = udp.Receive(ref from);
                if (frame.Length < 81 || frame[0] != 0x0C)
                    continue;
                double w = BitConverter.ToDouble(frame, 49), x = BitConverter.ToDouble(frame, 57);
                double y = BitConverter.ToDouble(frame, 65), z = BitConverter.ToDouble(frame, 73);
                double roll = Math.Atan2(2 * (w * x + y * z), 1 - 2 * (x * x + y * y));
                double pitch = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * y - z * x))));
                double yaw = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (y * y + z * z));
                Console.WriteLine("q=({0:f4}, {1:f4}, {2:f4}, {3:f4}) roll={4:f2} pitch={5:f2} yaw={6:f2}",
                    w, x, y, z, roll * 180 / Math.PI, pitch * 180 / Math.PI, yaw * 180 / Math.PI);
            }
        }
    }
}
