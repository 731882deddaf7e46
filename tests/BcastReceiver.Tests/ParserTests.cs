/*
 * Drives Parser.DeFragment with frames from Frames.Of, which puts a 2-byte length before the
 * library compressor's output. The tests cover several frames in one datagram and a frame split
 * over calls. They also cover a bad length that discards the buffered stream, and a payload that
 * won't uncompress while parsing carries on. xUnit builds a new instance per test, so each test
 * starts with a Parser holding no pending bytes.
 */
using System;
using System.Collections;
using RENBEMEX.RALNEBEX.BcastReceiver;
using Xunit;

namespace BcastReceiver.Tests
{
    public class ParserTests
    {
        private readonly Parser m_Parser = new Parser(AbstractCompressor.GetCompressorInstance());
        /// <summary>
        /// Passed by ref only because DeFragment takes it that way; the parser just puts it into
        /// error text.
        /// </summary>
        private string m_ClientID = "client-7";

        [Fact]
        public void TwoFramesInOneCallComeBackInOrder()
        {
            ArrayList frames = m_Parser.DeFragment(Frames.Concat(Frames.Of("first"), Frames.Of("second")), ref m_ClientID);

            Assert.Equal(new[] { "first", "second" }, new[] { Frames.Text(frames[0]), Frames.Text(frames[1]) });
            Assert.Equal(2, frames.Count);
        }

        [Fact]
        public void FrameSplitOverTwoCallsComesBackOnTheSecond()
        {
            byte[] frame = Frames.Of("split across datagrams");

            // Slices 0..1, 1..9 and 9..end: the first call holds less than a length prefix and the
            // second the length but not the whole payload. Both are expected to return empty and
            // keep the bytes pending.
            Assert.Empty(m_Parser.DeFragment(frame[..1], ref m_ClientID));
            Assert.Empty(m_Parser.DeFragment(frame[1..9], ref m_ClientID));
            ArrayList frames = m_Parser.DeFragment(frame[9..], ref m_ClientID);

            Assert.Equal("split across datagrams", Frames.Text(Assert.Single(frames)));
        }

        [Fact]
        public void BadLengthGivesAnErrorAndTheNextCallStartsClean()
        {
            byte[] good = Frames.Of("good");
            // rest finishes the good frame from byte 3 on, then adds a length of -5 followed by
            // three stray bytes.
            byte[] rest = Frames.Concat(good[3..], BitConverter.GetBytes((short)-5), new byte[] { 1, 2, 3 });
            using (NotificationLog log = new NotificationLog())
            {
                Assert.Empty(m_Parser.DeFragment(good[..3], ref m_ClientID));
                ArrayList frames = m_Parser.DeFragment(rest, ref m_ClientID);

                Assert.Equal(2, frames.Count);
                Assert.Equal("good", Frames.Text(frames[0]));
                ClientRequestParseError error = Assert.IsType<ClientRequestParseError>(frames[1]);
                Assert.Equal(good.Length, error.StreamPosition);
                // Trace: the 3 pending bytes plus rest make good.Length + 2 + 3 bytes, so the -5
                // length sits at offset good.Length and the stream length is good.Length + 5.
                Assert.Equal(good.Length + 5, error.LastWrittenIndex);
                Assert.Equal(-5, error.PacketSize);
                Assert.Equal(Frames.Concat(good[..3], rest), error.Stream);
                // PacketStream is the very array passed to this call, while Stream is the pending
                // bytes joined with it.
                Assert.Same(rest, error.PacketStream);
                Assert.Contains("client-7", error.ErrorString);
                Assert.Contains(error.ErrorString, log.Messages);
            }
            // The error cleared the pending bytes, so a fresh frame parses on its own.
            Assert.Equal("clean", Frames.Text(Assert.Single(m_Parser.DeFragment(Frames.Of("clean"), ref m_ClientID))));
        }

        [Fact]
        public void PayloadThatDoesNotUncompressGivesAnErrorAndParsingGoesOn()
        {
            // Four raw bytes behind a valid length of 4: the length check passes but Uncompress
            // fails.
            byte[] notCompressed = Frames.Framed(new byte[] { 9, 8, 7, 6 });
            using (NotificationLog log = new NotificationLog())
            {
                ArrayList frames = m_Parser.DeFragment(Frames.Concat(notCompressed, Frames.Of("after")), ref m_ClientID);

                Assert.Equal(2, frames.Count);
                ClientRequestParseError error = Assert.IsType<ClientRequestParseError>(frames[0]);
                // The error is at offset 0; the next frame still parses because the offset moves
                // past the bad frame.
                Assert.Equal(0, error.StreamPosition);
                Assert.Equal(4, error.PacketSize);
                Assert.Contains(error.ErrorString, log.Messages);
                Assert.Equal("after", Frames.Text(frames[1]));
            }
        }
    }
}
