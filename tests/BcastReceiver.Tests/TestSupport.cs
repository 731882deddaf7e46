using System;
using System.Collections.Generic;
using RENBEMEX.RALNEBEX.BcastReceiver;
using Xunit;

// Tests change BusinessConstant.Instance settings and Notifier's static event: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BcastReceiver.Tests
{
    /// <summary>
    /// Collects every Notifier message raised while it is subscribed.
    /// </summary>
    public sealed class NotificationLog : IDisposable
    {
        public readonly List<string> Messages = new List<string>();

        public NotificationLog()
        {
            Notifier.Notification += OnNotification;
        }

        private void OnNotification(object sender, NotificationEventArgs e)
        {
            lock (Messages)
                Messages.Add(e.Message);
        }

        public void Dispose()
        {
            Notifier.Notification -= OnNotification;
        }
    }

    public static class Frames
    {
        /// <summary>
        /// One feed frame: the 2-byte length, then the payload compressed by the library's compressor.
        /// </summary>
        public static byte[] Of(string text)
        {
            object compressed;
            Assert.True(AbstractCompressor.GetCompressorInstance().Compress(System.Text.Encoding.ASCII.GetBytes(text), out compressed));
            return Framed((byte[])compressed);
        }

        public static byte[] Framed(byte[] payload)
        {
            byte[] frame = new byte[payload.Length + 2];
            BitConverter.GetBytes((short)payload.Length).CopyTo(frame, 0);
            payload.CopyTo(frame, 2);
            return frame;
        }

        public static byte[] Concat(params byte[][] parts)
        {
            List<byte> all = new List<byte>();
            foreach (byte[] part in parts)
                all.AddRange(part);
            return all.ToArray();
        }

        public static string Text(object item)
        {
            return System.Text.Encoding.ASCII.GetString((byte[])item);
        }
    }
}
