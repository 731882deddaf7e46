/*
 * Checks BusinessConstant's segment mappings through round trips: token encoding, segment id to
 * ordinal and segment id to ZCast code. It also checks the folding of derived segment codes and
 * series lookup per exchange. All tests share the single BusinessConstant.Instance, so the series
 * test removes what it adds.
 */
using System;
using RENBEMEX.RALNEBEX.BcastReceiver;
using Xunit;

namespace BcastReceiver.Tests
{
    public class BusinessConstantTests
    {
        private readonly BusinessConstant m_Constants = BusinessConstant.Instance;

        /// <summary>
        /// Segment ids expected to have an ordinal mapping; the ZCast test keeps its own list,
        /// which has 1025, 2049 and 16385 but not 513 or 4097.
        /// </summary>
        private static readonly int[] MappedSegments =
            { 1, 2, 4, 8, 16, 32, 64, 128, 256, 257, 512, 513, 1024, 2048, 4096, 4097, 8192, 16384 };

        [Fact]
        public void EncodeThenDecodeGivesTheTokenBack()
        {
            foreach (int segment in MappedSegments)
                Assert.Equal(500123, m_Constants.DECODE(segment, m_Constants.ENCODE(segment, 500123)));
            // Besides round-tripping, encoding is checked against one fixed result for the BSE
            // equity segment.
            Assert.Equal(40500123, m_Constants.ENCODE(BusinessConstant.BSE_EQUITY_MARKET_SEGMENT_ID, 500123));

            // Segment 9 is not in the mapped list, yet encoding and decoding are still expected to
            // round-trip.
            Assert.Equal(500123, m_Constants.DECODE(9, m_Constants.ENCODE(9, 500123)));
        }

        [Fact]
        public void EverySegmentIdComesBackThroughItsOrdinal()
        {
            foreach (int segment in MappedSegments)
                Assert.Equal(segment, m_Constants.MarketSegmentId(m_Constants.MTMarketSegmentId(segment)));

            // Unmapped ids are expected to give 0 in both directions rather than throw.
            Assert.Equal(0, m_Constants.MTMarketSegmentId(3));
            Assert.Equal(0, m_Constants.MarketSegmentId(99));
        }

        [Fact]
        public void EverySegmentIdComesBackThroughItsZCastCode()
        {
            int[] zcastSegments = { 1, 2, 4, 8, 16, 32, 64, 128, 256, 257, 512, 1024, 1025, 2048, 2049, 4096, 8192, 16384, 16385 };
            for (int i = 0; i < zcastSegments.Length; i++)
            {
                byte code = BusinessConstant.ZCastMarketSegmentCode(zcastSegments[i]);
                Assert.NotEqual(0, code);
                Assert.Equal(zcastSegments[i], BusinessConstant.MarketSegmentfromZcastCode(code));
            }
            Assert.Equal(0, BusinessConstant.ZCastMarketSegmentCode(3));
        }

        [Fact]
        public void DecodeMarketSegmentFoldsFuturesAndOptionCodes()
        {
            // Paired codes fold to one segment: 21 and 22 to 2, 41 and 42 to 4, 4961 and 4962 to
            // 4096, 10241 to 1024. The codes 1024, 8 and 512 come back unchanged.
            Assert.Equal(new short[] { 2, 2, 4, 4, 4096, 4096, 1024, 1024, 8, 512 },
                Array.ConvertAll(new short[] { 21, 22, 41, 42, 4961, 4962, 1024, 10241, 8, 512 }, m_Constants.DecodeMarketSegment));
        }

        [Fact]
        public void GetSeriesLooksUpTheExchangeTable()
        {
            m_Constants.BSESeriesIndex["EQ"] = BusinessConstant.BSE_SERIES_EQ;
            m_Constants.NSESeriesIndex["EQ"] = (short)1;
            try
            {
                // Padding around the name is expected to be ignored; exchange 8 reads the BSE
                // table and exchange 1 the NSE table, while exchange 2 and an unknown name both
                // give 0.
                Assert.Equal(BusinessConstant.BSE_SERIES_EQ, m_Constants.GetSeries(" EQ ", 8));
                Assert.Equal(1, m_Constants.GetSeries("EQ", 1));
                Assert.Equal(0, m_Constants.GetSeries("EQ", 2));
                Assert.Equal(0, m_Constants.GetSeries("ZZ", 8));
            }
            finally
            {
                // Removing in finally leaves the shared tables as they were for later tests, even
                // when an assertion fails.
                m_Constants.BSESeriesIndex.Remove("EQ");
                m_Constants.NSESeriesIndex.Remove("EQ");
            }
        }
    }
}
