using System;

namespace RENBEMEX.RALNEBEX.BcastReceiver
{
	/// <summary>
	/// Exception in processing Request From client. It can be either due to validation
	/// error or error in getting data in the databse
	/// </summary>
	public class ClientRequestError
	{
		public ClientRequestError(){}

		private string m_IPAddress = "0.0.0.0";
		/// <summary>
		/// Client is going to expose Service Provider IP Address, Port and RequestID in
		/// LogFile and file server for cross-reference.
		/// </summary>
		public string IPAddress
		{
			get{return m_IPAddress;}
			set{m_IPAddress = value;}
		}
		private int m_Port;
		public int Port
		{
			get{return m_Port;}
			set{m_Port = value;}
		}

		private int m_ID;
		public int ID
		{
			get{return m_ID;}
			set{m_ID = value;}
		}

		private string m_ErrorString;
		/// <summary>
		/// Could be a DbProvider Error or Validation Error
		/// </summary>
		public string ErrorString
		{
			get{ return m_ErrorString; }
			set{ m_ErrorString = value; }
		}
	}

    /// <summary>
    /// Wrapper class containing the Bitstream and StreamErrors
    /// </summary>
	public class ClientRequestParseError: ClientRequestError
	{
		/// <summary>
		/// Base defaults apply as well; the added numeric fields start at 0.
		/// </summary>
		public ClientRequestParseError(){}

		private long m_StreamPosition;
		public long StreamPosition
		{
			get{return m_StreamPosition;}
			set{m_StreamPosition = value;}
		}

		private int m_LastWrittenIndex;
		public int LastWrittenIndex
		{
			get{return m_LastWrittenIndex;}
			set{m_LastWrittenIndex = value;}
		}

		private int m_PacketSize;
		public int PacketSize
		{
			get{return m_PacketSize;}
			set{m_PacketSize = value;}
		}

		/// <summary>
		/// Holds the caller's array itself, not a copy, so later changes to that array show through
		/// here.
		/// </summary>
		private byte[] m_Stream;
		public byte[] Stream
		{
			get{return m_Stream;}
			set{m_Stream = value;}
		}

		/// <summary>
		/// Same reference semantics as Stream.
		/// </summary>
		private byte[] m_PacketStream;
		public byte[] PacketStream
		{
			get{return m_PacketStream;}
			set{m_PacketStream = value;}
		}
	}
}
