/*
 * Command-line listener for the broadcast feed. It subscribes to library notifications and
 * configures a UDPReceiver with the port and an optional multicast group. It then starts the
 * receiver and blocks on standard input. Each delivered batch goes to PrintFrames, which prints
 * payloads as UTF-8 text and parse errors by their message.
 */
using System;
using System.Collections;
using System.Text;
using RENBEMEX.RALNEBEX.BcastReceiver;

namespace BcastListen
{
    /// <summary>
    /// Receives the broadcast feed on a port and prints each frame until a line is read from
    /// standard input or standard input ends.
    /// Usage: BcastListen PORT [MULTICAST_GROUP]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: BcastListen PORT [MULTICAST_GROUP]");
                return 1;
            }
            Notifier.Notification += (sender, e) => Console.WriteLine("notification: " + e.Message);

            BcastConfig config = new BcastConfig();
            config.REMOTE_UDP_PORT = int.Parse(args[0]);
            // Without a second argument the group is the empty string, the same value the receiver
            // tests use for plain unicast.
            config.REMOTE_MULTICAST_IP_ADDRESS = args.Length > 1 ? args[1] : "";

            UDPReceiver receiver = new UDPReceiver();
            receiver.Initialize(config, PrintFrames);
            receiver.Start();
            Console.WriteLine("listening on port " + config.REMOTE_UDP_PORT + "; press Enter to stop");
            // ReadLine returns on Enter and also returns null when input ends, so piped input
            // stops the receiver too.
            Console.ReadLine();
            receiver.Stop();
            return 0;
        }

        private static void PrintFrames(object sender, object data)
        {
            foreach (object item in (ArrayList)data)
            {
                // Items are either uncompressed payloads as byte[] or ClientRequestParseError
                // objects; an item of any other type makes the cast throw.
                byte[] frame = item as byte[];
                if (frame != null)
                    Console.WriteLine(frame.Length + " bytes: " + Encoding.UTF8.GetString(frame));
                else
                    Console.WriteLine("error: " + ((ClientRequestParseError)item).ErrorString);
            }
        }
    }
}
