using System;
using System.Net;
using System.Net.Sockets;

namespace RENBEMEX.RALNEBEX.BcastReceiver
{
	/// <summary>
	/// Class UDPSocket. This class is used for listening to broadcast/multicast messages
	/// </summary>
	public class UDPSocket:IDisposable
	{
		/// <summary>
        /// This property places the port number of destination to send the UDP broadcast message
		/// </summary>
		int m_iPort;
		/// <summary>
        /// This property determines the minimum size of dynamic buffer for receiving messages.
		/// </summary>
		int m_ReceiveBuffer;
		/// <summary>
        /// UdpClient object for incoming messages
		/// </summary>
		UdpClient m_UdpClient;
		/// <summary>
        /// This property determines multicast address of the broadcast messages
		/// </summary>
		string m_MulticastIP = string.Empty;
		/// <summary>
		/// This property determines the remote IP Address to
		/// receive the broadcast message. Can be any IP Address.
		/// </summary>
		string m_RemoteIPAddress = string.Empty;
		/// <summary>
		/// Local IP Address from which UDP is to be received
		/// </summary>
		string m_LocalIPAddress = string.Empty;

        /// <summary>
		/// This property determines the minimum size of dynamic buffer for receiving messages.
		/// </summary>
		public int ReceiveBuffer
		{
			get{ return m_ReceiveBuffer; }
			set{ m_ReceiveBuffer = value; }
		}
        /// <summary>
        /// This property determines multicast address of the broadcast messages
        /// </summary>
		public string MulticastIP
		{
			get{ return m_MulticastIP; }
			set{ m_MulticastIP = value; }
		}

		/// <summary>
		/// This property determines the remote IP Address to
		/// receive the broadcast message. Can be any IP Address.
		/// </summary>
		public string RemoteIPAddress
		{
			get{ return m_RemoteIPAddress; }
			// Trimmed so the sender check in the receive callback compares against address text
			// without stray spaces; assigning null throws.
			set{ m_RemoteIPAddress = value.Trim();} 
		}
        /// <summary>
        /// Local IP Address to register to receive broadcast message 
        /// </summary>
		public string LocalIPAddress
		{
			get{ return m_LocalIPAddress; }
			set{ m_LocalIPAddress = value.Trim(); }
		}
		/// <summary>
        /// This property contains port number of source to send the UDP broadcast message
        /// </summary>
		public int  Port
		{
			get{ return m_iPort; }
			set{m_iPort = value;}	
		}

		IWinSocketDataHandler m_DataHandler;		
		IPEndPoint m_RemoteEndPoint;

		/// <summary>
        /// This method initializes communication object with input data
		/// </summary>
        /// <param name="dataHandler">This object will access the incoming data</param>
        /// <param name="iPort">port number to accept input data</param>
		public UDPSocket(IWinSocketDataHandler dataHandler, int iPort)
		{			
			// initialize udp client
			m_UdpClient = new UdpClient();
            // Both reuse options let other sockets bind the same port, so several receivers on one
            // host can listen to one broadcast feed. They must be in place before Connect binds.
            m_UdpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
			m_UdpClient.ExclusiveAddressUse = false;
			m_iPort = iPort;
			m_DataHandler = dataHandler;
		}

		/// <summary>
        /// Connecting a  UDP port
		/// </summary>
		/// <returns></returns>
		public bool Connect()
		{
			bool connected = false;
            m_Stopped = false;
			try
			{
				//local socket params
				IPAddress localIP = null;
				// Empty or whitespace binds all interfaces; unparsable text throws
				// FormatException, which the general catch reports and rethrows.
				if(LocalIPAddress == null || (LocalIPAddress.Trim() == string.Empty))
					localIP = IPAddress.Any;
				else
					localIP = IPAddress.Parse(LocalIPAddress);

				//local endpoint
				m_RemoteEndPoint = new IPEndPoint(localIP,Port);

			    // This endpoint object is later overwritten by EndReceive with each sender's
			    // address.
			    m_UdpClient.Client.Bind(m_RemoteEndPoint);

				// Joined only after binding. A null MulticastIP throws here; whitespace skips the
				// join.
				if(MulticastIP.Trim() != string.Empty)
					m_UdpClient.JoinMulticastGroup(IPAddress.Parse(MulticastIP));
				
				connected = true;
				BeginReceive();
			}
			catch(SocketException se)
			{
                Notifier.Notify(se.Message);
                throw;
			}
			catch(Exception ex)
			{
				Notifier.Notify(ex.Message);
			    throw;
			}
			// Returns true or throws; never returns false.
			return connected;
		}

		/// <summary>
        /// This method is used to get reception of UDP message from the socket
		/// </summary>
		public void BeginReceive()
		{
			// One receive is outstanding at a time; the callback issues the next one.
			m_UdpClient.BeginReceive(new AsyncCallback(ReceiveAsyncCallbackEvent),this);
		}
        /// <summary>
        /// This call back method is used to process the incoming messages
        /// </summary>
        /// <param name="iAsyncResult">This contains incoming data on network</param>
		private void ReceiveAsyncCallbackEvent(IAsyncResult iAsyncResult)
		{			
			byte[] bytes = null;
            // Set only by Disconnect; returning here ends the receive chain.
            if (m_Stopped)
                return;
			try
			{
				if(!disposed)
				bytes = m_UdpClient.EndReceive(iAsyncResult,ref m_RemoteEndPoint);
			}
			catch(Exception)
			{
                // Receive errors are swallowed and the loop continues with a new receive.
                bytes = null;
            }
			finally
			{
				//Can get disposed while we are in receive async callback. Therefore, try to call begin receive
				//only if not disposed.
                if (!disposed)
                {
                    // Zero-length datagrams are dropped.
                    if ((bytes != null) && (bytes.Length > 0))
                    {
                        if (RemoteIPAddress == string.Empty || m_RemoteEndPoint.Address.ToString() == RemoteIPAddress)
                        { m_DataHandler.DataReceived(this, bytes); }
                    }
                    // Re-armed only after the handler returns, so datagrams are handled one at a
                    // time in arrival order; an exception from DataReceived leaves this line
                    // unreached.
                    BeginReceive();
                }
			}
		}

		/// <summary>
		/// Disconnect from the Socket
		/// </summary>
        private void Disconnect()
        {
            m_Stopped = true;
            if (MulticastIP.Trim() != string.Empty)
                m_UdpClient.DropMulticastGroup(IPAddress.Parse(MulticastIP));

            m_UdpClient.Close();
		}

        private bool m_Stopped;
		#region IDisposable Members
		private bool disposed = false;
		/// <summary>
		/// Marks the socket as disposed and disconnects it
		/// </summary>
		public void Dispose()
		{
			disposed = true;
			Disconnect();
		}
		#endregion
	}
}
