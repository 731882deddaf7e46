/*
 * Exercises the compressor from AbstractCompressor.GetCompressorInstance. It covers round trips,
 * concurrent use of one instance and empty input. It also covers inputs over the COMPRESSION_XCEED
 * size settings, bytes that aren't compressed data, and picking an algorithm explicitly. Each
 * failure case expects false together with an empty byte[] result, and size failures also expect a
 * Notifier message.
 */
using System;
using System.Threading.Tasks;
using RENBEMEX.RALNEBEX.BcastReceiver;
using Xunit;

namespace BcastReceiver.Tests
{
    public class CompressorTests
    {
        private readonly AbstractCompressor m_Compressor = AbstractCompressor.GetCompressorInstance();

        [Fact]
        public void CompressThenUncompressGivesTheInputBack()
        {
            byte[] input = new byte[5000];
            // Only the first half is random; the zero second half puts a highly compressible run
            // into the same input.
            new Random(3).NextBytes(input.AsSpan(0, 2500));

            AssertRoundTrip(input);
        }

        private void AssertRoundTrip(byte[] input)
        {
            object compressed, uncompressed;

            Assert.True(m_Compressor.Compress(input, out compressed));
            Assert.True(m_Compressor.Uncompress(compressed, out uncompressed));
            Assert.Equal(input, (byte[])uncompressed);
        }

        [Fact]
        public void ThreadsSharingOneCompressorEachGetTheirOwnDataBack()
        {
            // Four workers each run 500 round trips through the one shared m_Compressor, seeded
            // worker * 1000 + i so no two inputs share a seed; data crossing between threads shows
            // up as a mismatch in AssertRoundTrip.
            Parallel.For(0, 4, worker =>
            {
                for (int i = 0; i < 500; i++)
                {
                    byte[] input = new byte[2000];
                    new Random(worker * 1000 + i).NextBytes(input);
                    AssertRoundTrip(input);
                }
            });
        }

        [Fact]
        public void EmptyInputGivesAnEmptyResultAndTrue()
        {
            object result;

            Assert.True(m_Compressor.Compress(new byte[0], out result));
            Assert.Empty((byte[])result);
            Assert.True(m_Compressor.Uncompress(new byte[0], out result));
            Assert.Empty((byte[])result);
        }

        [Fact]
        public void InputOverTheSizeSettingGivesFalseAndANotification()
        {
            object result;
            using (NotificationLog log = new NotificationLog())
            {
                // One byte over each limit: Compress is bounded by COMPRESSION_XCEED_COMPSRCSIZE
                // and Uncompress by COMPRESSION_XCEED_DCOMPSRCSIZE.
                Assert.False(m_Compressor.Compress(new byte[BusinessConstant.Instance.COMPRESSION_XCEED_COMPSRCSIZE + 1], out result));
                Assert.Empty((byte[])result);
                Assert.False(m_Compressor.Uncompress(new byte[BusinessConstant.Instance.COMPRESSION_XCEED_DCOMPSRCSIZE + 1], out result));
                Assert.Empty((byte[])result);

                Assert.Contains("ERROR :Insufficient COMPRESSION_XCEED_COMPSRCSIZE value set", log.Messages);
                Assert.Contains("ERROR :Insufficient COMPRESSION_XCEED_DCOMPSRCSIZE value set", log.Messages);
            }
        }

        [Fact]
        public void BytesThatAreNotCompressedDataDoNotUncompress()
        {
            object result;

            Assert.False(m_Compressor.Uncompress(new byte[] { 1, 2, 3, 4, 5, 6 }, out result));
            Assert.Empty((byte[])result);
        }

        [Fact]
        public void GetCompressorInstanceGivesTheAlgorithmAskedFor()
        {
            int setting = BusinessConstant.Instance.COMPRESSION_ALGORITHM;
            try
            {
                // The global setting is pointed at LZO so the assertion shows that the explicit
                // argument wins over it; finally restores the setting for later tests.
                BusinessConstant.Instance.COMPRESSION_ALGORITHM = AbstractCompressor.ALGO_LZO;

                Assert.Equal("XceedCompressor", AbstractCompressor.GetCompressorInstance(AbstractCompressor.ALGO_XCEED).GetType().Name);
            }
            finally
            {
                BusinessConstant.Instance.COMPRESSION_ALGORITHM = setting;
            }
        }
    }
}
