using System;
using System.Collections;

namespace RENBEMEX.RALNEBEX.BcastReceiver
{
	/// <summary>
	/// Defragmentor of Streams and Parses the True StreamData from Server. The feed is a stream of
	/// frames, each a 2-byte length (an Int16 that does not count itself) followed by that many
	/// compressed bytes. A datagram may hold several frames, and a frame may span datagrams.
	/// </summary>
	public class Parser
	{
		private AbstractCompressor m_Compressor;
		/// <summary>
		/// Bytes of an incomplete frame kept from earlier calls.
		/// </summary>
		private byte[] m_PendingBytes = new byte[0];

		/// <summary>
		/// Constructor for Parser
		/// </summary>
		/// <param name="compressor">Uncompresses the payload of each frame.</param>
		public Parser(AbstractCompressor compressor)
		{
			m_Compressor = compressor;
		}

		/// <summary>
		/// Appends data to the pending bytes and takes every whole frame from them. A partial frame
		/// at the end stays pending for the next call.
		/// </summary>
		/// <param name="data">Bytes of one datagram.</param>
		/// <param name="clientID">Named in error messages; only read.</param>
		/// <returns>The uncompressed payloads as byte[] items in order, with a ClientRequestParseError
		/// where a frame can't be read; empty when no frame is complete.</returns>
		public ArrayList DeFragment(byte[] data, ref string clientID)
		{
			ArrayList frames = new ArrayList();
			byte[] stream = new byte[m_PendingBytes.Length + data.Length];
			Buffer.BlockCopy(m_PendingBytes, 0, stream, 0, m_PendingBytes.Length);
			Buffer.BlockCopy(data, 0, stream, m_PendingBytes.Length, data.Length);
			int offset = 0;
			while (stream.Length - offset >= 2)
			{
				short size = BitConverter.ToInt16(stream, offset);
				if (size <= 0 || size > BusinessConstant.Instance.COMPRESSION_XCEED_DCOMPSRCSIZE)
				{
					// The stream can't be resynchronised: drop it and start clean on the next call.
					frames.Add(ParseError(stream, data, offset, size, "Invalid frame length " + size, clientID));
					m_PendingBytes = new byte[0];
					return frames;
				}
				if (stream.Length - offset - 2 < size)
					break;
				byte[] payload = new byte[size];
				Buffer.BlockCopy(stream, offset + 2, payload, 0, size);
				object uncompressed;
				if (m_Compressor.Uncompress(payload, out uncompressed))
					frames.Add(uncompressed);
				else
					frames.Add(ParseError(stream, data, offset, size, "Frame does not uncompress", clientID));
				offset += 2 + size;
			}
			m_PendingBytes = new byte[stream.Length - offset];
			Buffer.BlockCopy(stream, offset, m_PendingBytes, 0, m_PendingBytes.Length);
			return frames;
		}

		/// <summary>
		/// Builds the error for the frame at offset and notifies its ErrorString.
		/// </summary>
		private ClientRequestParseError ParseError(byte[] stream, byte[] data, int offset, short size, string message, string clientID)
		{
			ClientRequestParseError error = new ClientRequestParseError();
			error.StreamPosition = offset;
			error.LastWrittenIndex = stream.Length;
			error.PacketSize = size;
			error.Stream = stream;
			error.PacketStream = data;
			error.ErrorString = message + " at position " + offset + " of " + stream.Length + " bytes from client " + clientID;
			Notifier.Notify(error.ErrorString);
			return error;
		}
	}
}
