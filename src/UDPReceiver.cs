using System;
using System.Threading;
using System.Collections;

namespace RENBEMEX.RALNEBEX.BcastReceiver
{
    /// <summary>
    /// UDPReceiver class implements all the interface from the clients
    /// </summary>
    public class UDPReceiver : IWinSocketDataHandler
    {
        private ProcessUDPRawData ProcessUDPRaw =  null;
        private UDPSocket m_UDPSocket = null;
        private BcastConfig m_Config;
        /// <summary>
        /// Carries each parsed frame list from the socket callback thread to a dedicated thread
        /// where the subscriber runs.
        /// </summary>
        private AutoQueue m_objQueue;
        /// <summary>
        /// Defragmentor of Streams and Parses the True StreamData from Server
        /// </summary>
        private Parser PacketDefragmentor;

        /// <summary>
        /// Constructor for Client Connection using UDP
        /// </summary>
        public UDPReceiver()
        {
            //Create Defragmentor Object
            PacketDefragmentor = new Parser(AbstractCompressor.GetCompressorInstance());
            //Create AutoQueue Instance for Connection
            m_objQueue = new AutoQueue("AQ" + this.GetHashCode());
            //Register eventhandler for Rawdata enqueued to Autoqueue for Transofrmation into Streams in Parser
            ProcessUDPRaw =  new ProcessUDPRawData(this.ProcessInData);
        }

        #region etc Methods
        public void Connected(object sender) { }

        public void DataSent(object sender) { }

        /// <summary>
        /// Runs on the socket's receive-callback thread. Frame splitting happens here, and only a
        /// non-empty result list reaches the queue, so the subscriber is never called with an empty
        /// list.
        /// </summary>
        public void DataReceived(object sender, byte[] data)
        {
            string clientID = string.Empty;
            try
            {
                //Call Defragmentor to form Bytestream as per Protocol and isolate Exceptions
                ArrayList streamRed = PacketDefragmentor.DeFragment(data, ref clientID);
                //Check for Data availability for further Processing
                if ((streamRed == null) || streamRed.Count == 0)
                    return;
                //Enqueing to the AutoQueue for routing to aother thread
                m_objQueue.Enqueue(streamRed);
            }
            catch (Exception)
            {
                // Rethrows unchanged, keeping the parser's stack trace for the caller.
                throw;
            }
        }

        public void Close(object sender) { }

        /// <summary>
        /// Unimplemented Methods.
        /// </summary>
        /// <param name="sender"></param>
		/// <param name="e"></param>
        public void ErrorOccured(object sender,Exception e)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        /// <summary>
        /// This Method is callback delegate from the RawData AutoQueue which recieves Bytestream from TCP
        /// and Streams it's out as per Protocol and notifies the Receivers.
        /// </summary>
        /// <param name="data">Bytestream from Autoqueue</param>
        private void ProcessInData(byte[] data)
        {
            string clientID = null;
            try
            {
                //Call Defragmentor to form Bytestream as per Protocol and isolate Exceptions
                ArrayList streamRed = PacketDefragmentor.DeFragment(data,ref clientID);
                //Check for Data availability for further Processing
                if ((streamRed == null) || streamRed.Count == 0)
                    return;
                //Enqueing to the AutoQueue for routing to aother thread
                m_objQueue.Enqueue(streamRed);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Initializes the Instance with BundleData
        /// Constributes to the other components synchronously.
        /// </summary>
        /// <param name="Config"></param>
        /// <param name="BcastSubscriber"></param>
        public void Initialize(BcastConfig Config, AutoQueue.AutoQueueEnqueued BcastSubscriber)
        {
            // Must precede Start, which uses the socket created here. The subscriber is attached
            // first because AutoQueue.Enqueue discards items while no handler is attached.
            try
            {
                //Regiser Delegate for Enqueued Events of Streams
                m_objQueue.Enqueued += BcastSubscriber;

                //Constructor for UDPSocket with UDP Port
                m_UDPSocket = new UDPSocket(this, Config.REMOTE_UDP_PORT);
                //Broadcast
                m_UDPSocket.MulticastIP = Config.REMOTE_MULTICAST_IP_ADDRESS;
                //IP Address
                m_UDPSocket.RemoteIPAddress = Config.REMOTE_UDP_IP_ADDRESS;
                //UDP Port
                m_UDPSocket.Port = Config.REMOTE_UDP_PORT;
                //Local IP register on.
                m_UDPSocket.LocalIPAddress = Config.LOCAL_UDP_IP_ADDRESS;

                // Keeps the caller's own object, so the SKIP_FACTOR change below is visible to the
                // caller: 0 or -3 becomes 1, 5 stays 5.
                m_Config = Config;
                //Skip Factor for Future Use
                m_Config.SKIP_FACTOR = m_Config.SKIP_FACTOR<1?(short)1:m_Config.SKIP_FACTOR;
                //Notify
                Notifier.Notify("UDP : Port: " + m_UDPSocket.Port.ToString()+ " IP: " +
					             m_UDPSocket.RemoteIPAddress.ToString() + " Multicast: "+ 
								 m_UDPSocket.MulticastIP.ToString());
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        /// <summary>
        /// Start Socket and AutoQ
        /// </summary>
        public void Start()
        {
            // Binding and receiving start before the queue thread; lists parsed in between wait in
            // the queue. Call once per instance: a thread cannot be started twice.
            m_UDPSocket.Connect();
            m_objQueue.Start();
            Thread.Sleep(100);
        }

        /// <summary>
        /// Stpo the Dispose Method
        /// </summary>
        public void Stop()
        {
            Dispose();
        }

        #region IDisposable Members
        private bool disposed = false;
        /// <summary>
        /// Dispose the socket and mark the receiver as disposed
        /// </summary>
        public virtual void Dispose()
        {
            // The socket leaves its group and closes, ending the receive loop, and the queue thread
            // ends.
            if (m_UDPSocket != null)
                m_UDPSocket.Dispose();
            m_objQueue.Stop();
            disposed = true;
        }
        #endregion
    }
}
