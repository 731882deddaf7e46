namespace RENBEMEX.RALNEBEX.BcastReceiver
{
    /// <summary>
    /// Data Contract class to accept Configuration Parameter from Client 
    /// </summary>
    /// <remarks>
    /// The following properties can be set
    /// 
    /// LOCAL_UDP_IP_ADDRESS : eg 192.168.0.100 IP Adress of the LAN interface on which UDP request is send.
    ///                          It can be an empty string if Local Machine and want to regiser on all its IP Address.
    ///                          Property defulat value is Empty  string
    /// REMOTE_UDP_PORT      : eg : 9999 Port Number to Which UDP request is send
    /// REMOTE_MULTICAST_IP_ADDRESS : eg: 239.255.255.255 Multicast IPAddress to which UDP request is send
    /// REMOTE_UDP_ IP_ADDRESS : eg: 192.168.75.125 IP Address to Which UDP request is send
    /// </remarks>
    public class BcastConfig
    {
        /// <summary>
        /// Empty or whitespace makes UDPSocket.Connect bind to IPAddress.Any, i.e. every local
        /// interface. Must not be null: UDPSocket trims it when Initialize copies it across.
        /// </summary>
        private string localIpAddress = string.Empty;
        public int REMOTE_UDP_PORT
        {
            get { return remote_udp_port; }
            set { remote_udp_port = value; }
        }
        private int remote_udp_port = 9999;
        // LOCAL_UDP_IP_ADDRESS : eg 192.168.0.100 IP Adress of the LAN interface on which UDP request is send.
        // It can be an empty string if Local Machine and want to regiser on all its IP Address.
        // Property defulat value is Empty  string

        public string LOCAL_UDP_IP_ADDRESS
        {
            get { return localIpAddress; }
			set { localIpAddress = value; }
        }
        /// <summary>
        /// UDPSocket joins this group only when it is non-empty after trimming; set it empty to
        /// receive plain broadcast.
        /// </summary>
        private string remote_multicast_ip_address = "239.255.255.255";
        public string REMOTE_MULTICAST_IP_ADDRESS
        {
            get { return remote_multicast_ip_address; }
			set { remote_multicast_ip_address = value; }
        }
        /// <summary>
        /// Empty accepts every sender; otherwise only datagrams whose source address text equals
        /// this exactly are passed on. Must not be null.
        /// </summary>
        private string remote_udp_ip_address = string.Empty;
        public string REMOTE_UDP_IP_ADDRESS
        {
            get { return remote_udp_ip_address; }
			set { remote_udp_ip_address = value; }
        }
        /// <summary>
        /// UDPReceiver.Initialize raises any value below 1 to 1 on this same object.
        /// </summary>
        private short skip_factor;
        public short SKIP_FACTOR
        {
            get { return skip_factor; }
            set { skip_factor = value; }
        }
    }
}
