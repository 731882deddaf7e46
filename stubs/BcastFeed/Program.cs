// Stand-in for the broadcast server that sends the market-data feed: it reads standard input and
// sends each line as one frame in one UDP datagram, the line's bytes compressed in zlib format
// behind a 2-byte length, as the library's Parser reads them. It uses nothing from the library.
// Usage: BcastFeed PORT [ADDRESS]   (ADDRESS defaults to 127.0.0.1)
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace BcastFeed
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: BcastFeed PORT [ADDRESS]");
                return 1;
            }
            IPEndPoint target = new IPEndPoint(IPAddress.Parse(args.Length > 1 ? args[1] : "127.0.0.1"), int.Parse(args[0]));
            using (UdpClient client = new UdpClient())
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    MemoryStream frame = new MemoryStream();
                    frame.Write(new byte[2], 0, 2);
                    using (ZLibStream zlib = new ZLibStream(frame, CompressionLevel.Optimal, true))
                        zlib.Write(Encoding.UTF8.GetBytes(line));
                    byte[] datagram = frame.ToArray();
                    BitConverter.GetBytes((short)(datagram.Length - 2)).CopyTo(datagram, 0);
                    client.Send(datagram, datagram.Length, target);
                }
            }
            return 0;
        }
    }
}
