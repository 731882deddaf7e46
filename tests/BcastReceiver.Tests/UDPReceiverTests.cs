/*
 * Runs UDPReceiver, UDPSocket, AutoQueue and Notifier over loopback sockets. Start records each
 * receiver so Dispose can stop it after the test, and routes every delivered batch into
 * m_Delivered. Next waits up to five seconds for the following batch. Send binds a fresh UdpClient
 * to a chosen source address, which lets one test check filtering by sender.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using RENBEMEX.RALNEBEX.BcastReceiver;
using Xunit;

namespace BcastReceiver.Tests
{
    public class UDPReceiverTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);
        private readonly List<UDPReceiver> m_Receivers = new List<UDPReceiver>();
        private readonly BlockingCollection<ArrayList> m_Delivered = new BlockingCollection<ArrayList>();

        private static int FreePort()
        {
            // Binding port 0 makes the system pick an unused port; closing the probe on return
            // leaves it for the socket under test.
            using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        }

        private UDPReceiver Start(BcastConfig config)
        {
            UDPReceiver receiver = new UDPReceiver();
            m_Receivers.Add(receiver);
            // Each batch handed to the callback is queued in m_Delivered, where the test thread
            // reads it through Next.
            receiver.Initialize(config, (sender, data) => m_Delivered.Add((ArrayList)data));
            receiver.Start();
            return receiver;
        }

        private static BcastConfig Config(int port)
        {
            BcastConfig config = new BcastConfig();
            config.REMOTE_UDP_PORT = port;
            config.REMOTE_MULTICAST_IP_ADDRESS = "";
            return config;
        }

        private static void Send(byte[] datagram, int port, string from = "127.0.0.1")
        {
            using (UdpClient sender = new UdpClient(new IPEndPoint(IPAddress.Parse(from), 0)))
                sender.Send(datagram, datagram.Length, new IPEndPoint(IPAddress.Loopback, port));
        }

        private ArrayList Next()
        {
            ArrayList frames;
            // The timeout turns a missing delivery into a failed assertion instead of a hang.
            Assert.True(m_Delivered.TryTake(out frames, Wait), "nothing delivered");
            return frames;
        }

        public void Dispose()
        {
            foreach (UDPReceiver receiver in m_Receivers)
                receiver.Stop();
        }

        [Fact]
        public void FramesReachTheSubscriberWholeAndInOrder()
        {
            int port = FreePort();
            BcastConfig config = Config(port);
            Start(config);
            // Starting is expected to leave SKIP_FACTOR at 1 in the config it was given.
            Assert.Equal(1, config.SKIP_FACTOR);

            Send(Frames.Concat(Frames.Of("one"), Frames.Of("two")), port);
            byte[] split = Frames.Of("three");
            // The third frame goes out in two datagrams split after 4 bytes, and is expected back
            // whole as the batch after the first.
            Send(split[..4], port);
            Send(split[4..], port);

            ArrayList first = Next();
            Assert.Equal(new[] { "one", "two" }, new[] { Frames.Text(first[0]), Frames.Text(first[1]) });
            Assert.Equal("three", Frames.Text(Assert.Single(Next())));
        }

        [Fact]
        public void OnlyTheConfiguredSenderReachesTheSubscriber()
        {
            int port = FreePort();
            BcastConfig config = Config(port);
            config.REMOTE_UDP_IP_ADDRESS = "127.0.0.2";
            Start(config);

            Send(Frames.Of("from .1"), port, "127.0.0.1");
            Send(Frames.Of("from .2"), port, "127.0.0.2");

            Assert.Equal("from .2", Frames.Text(Assert.Single(Next())));
            Assert.Empty(m_Delivered);
        }

        [Fact]
        public void AfterStopASecondReceiverOnThePortGetsEveryDatagram()
        {
            int port = FreePort();
            // The first receiver is stopped before the second starts on the same port, so Stop
            // must leave the port usable. All 20 datagrams must then arrive in order, one per
            // batch.
            Start(Config(port)).Stop();
            Start(Config(port));

            for (int i = 0; i < 20; i++)
                Send(Frames.Of("datagram " + i), port);

            for (int i = 0; i < 20; i++)
                Assert.Equal("datagram " + i, Frames.Text(Assert.Single(Next())));
        }

        /// <summary>
        /// Handler for UDPSocket that keeps only received bytes, queued for the test thread; the
        /// other callbacks do nothing.
        /// </summary>
        private sealed class SocketHandler : IWinSocketDataHandler
        {
            public readonly BlockingCollection<byte[]> Received = new BlockingCollection<byte[]>();
            public void Connected(object sender) { }
            public void DataSent(object sender) { }
            public void DataReceived(object sender, byte[] bytes) { Received.Add(bytes); }
            public void Close(object sender) { }
            public void ErrorOccured(object sender, Exception e) { }
        }

        [Fact]
        public void ASocketListensOnThePortItIsBuiltWith()
        {
            int port = FreePort();
            SocketHandler handler = new SocketHandler();
            // The socket takes the port at construction and listens once Connect is called;
            // Dispose in finally releases it even when the check fails.
            UDPSocket socket = new UDPSocket(handler, port);
            try
            {
                socket.Connect();
                Send(new byte[] { 1, 2, 3 }, port);

                byte[] bytes;
                Assert.True(handler.Received.TryTake(out bytes, Wait), "nothing received");
                Assert.Equal(new byte[] { 1, 2, 3 }, bytes);
            }
            finally
            {
                socket.Dispose();
            }
        }

        [Fact]
        public void AutoQueueDeliversInOrderPastAHandlerThatThrows()
        {
            AutoQueue queue = new AutoQueue("test queue");
            BlockingCollection<object> seen = new BlockingCollection<object>();
            // The handler records each item and throws on 2; getting 3 afterwards shows the queue
            // keeps delivering, and the log shows the exception message reached Notifier.
            queue.Enqueued += (sender, data) =>
            {
                seen.Add(data);
                if ((int)data == 2)
                    throw new InvalidOperationException("handler failed");
            };
            // The log subscribes before the queue starts, so the notification from the failing
            // handler can't be missed.
            using (NotificationLog log = new NotificationLog())
            {
                queue.Start();
                queue.Enqueue(1);
                queue.Enqueue(2);
                queue.Enqueue(3);

                object item;
                for (int i = 1; i <= 3; i++)
                {
                    Assert.True(seen.TryTake(out item, Wait));
                    Assert.Equal(i, item);
                }
                Assert.Contains("handler failed", log.Messages);
            }
        }

        [Fact]
        public void NotifyReachesASubscriber()
        {
            using (NotificationLog log = new NotificationLog())
            {
                Notifier.Notify("feed started");

                // Exactly one message is expected, which relies on test parallelization being
                // disabled for the assembly.
                Assert.Equal(new[] { "feed started" }, log.Messages);
            }
        }
    }
}
