/*
 * Gathers the broadcast receiver's fixed protocol numbers (message codes, segment ids, field
 * lengths, offsets and sizes) as constants, next to a shared BusinessConstant.Instance whose
 * public fields hold adjustable settings and the series lookup tables. Market segments appear
 * under three numberings: the wide platform ids such as 8 or 16384, the small ordinals from
 * MTMarketSegmentId, and the byte codes from ZCastMarketSegmentCode. Paired methods convert each
 * way and give 0 for any id they do not list. ENCODE folds a segment's ordinal and a token into
 * one int, and DECODE strips that part off again, so both must be given the same raw segment id.
 * GetSeries reads the series index tables through Instance, so those tables must be filled before
 * it is called.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;

namespace RENBEMEX.RALNEBEX.BcastReceiver
{
    /// <summary>
    /// Mixes compile-time constants, which callers read as BusinessConstant.X, with instance fields
    /// and methods that are reached through an object, normally the shared Instance.
    /// </summary>
    public class BusinessConstant
    {
        public const char NULL_CHAR = '\0';
        public const char PIPE_CHAR = '|';

        #region TokenPrice
        /// <summary>
        /// This is used to mutliply with Token price of Bse Equity to present only 2 Decimal Values. Token will return hundred as 10000.
        /// </summary>
        public const int TOKEN_PRICE_MULTIPLIER_HUNDRED = 100;
        /// <summary>
        /// This is used to mutliply with Token price of Nse, MCX & MCXSX to present in 4 Decimal Values. Token will return Tenth Thousand as 10000000
        /// </summary>
        public const int TOKEN_PRICE_MULTIPLIER_TENTHOUSAND = 10000;
        #endregion

        /// <summary>
        /// Unlike the consts, this and the other non-const fields belong to each object and can be
        /// written, so a change made through Instance is seen by every caller that reads Instance.
        /// </summary>
        public bool ENABLE_PRICEFACTOR = false;
        #region TopGainersLoosersConstant
        /// <summary>
        /// Both report kinds carry 30 records per response and a 31-byte header, while a single
        /// record is 25 bytes for gainers and losers and 24 for most-active securities.
        /// </summary>
        public const int TOPGAINERSLOOSERS_RESPONSE_DATA_COUNT = 30; // No of securities details received in response for each TopGainers or TopLosers Request
        public const int MOSTACTIVESEC_RESPONSE_DATA_COUNT = 30; // No of securities details received in response for each MostActive Security Request
        public const int TOPGAINERSLOOSERS_RESPONSE_DATA_SIZE = 25; // size ofTopGainersLoosersResponseData
        public const int MOSTACTIVESECURITY_RESPONSE_DATA_SIZE = 24; // size ofTopGainersLoosersResponseData
        public const int TOPGAINERSLOOSER_RESPONSE_HEADER_SIZE = 31; // size ofTopGainersLoosersResponseHeader  
        public const int MOSTACTIVESECURITY_RESPONSE_HEADER_SIZE = 31; // size ofMostActiveSecurityResponseHeader 
        /// <summary>
        /// Both report kinds use position 26, which lies inside their 31-byte headers.
        /// </summary>
        public const int TOPGAINERSLOOSER_RESPONSE_HEADER_COUNT_BIT_POSITION = 26;
        public const int MOSTACTIVESECURITY_RESPONSE_HEADER_COUNT_BIT_POSITION = 26;
        #endregion TopGainersLoosersConstant

        #region BseMarketSegments
        /// <summary>
        /// The numeric series codes run from 81 to 90 in the same order as the string names below,
        /// so BSE_SERIES_A pairs with BSE_SERIES_A_STR, BSE_SERIES_EQ with BSE_SERIES_EQ_STR, and
        /// so on.
        /// </summary>
        public const short BSE_SERIES_A = 81;
        public const short BSE_SERIES_B = 82;
        public const short BSE_SERIES_EQ = 83;
        public const short BSE_SERIES_F = 84;
        public const short BSE_SERIES_G = 85;
        public const short BSE_SERIES_R = 86;
        public const short BSE_SERIES_S = 87;
        public const short BSE_SERIES_T = 88;
        public const short BSE_SERIES_TS = 89;
        public const short BSE_SERIES_Z = 90;

        public const string BSE_SERIES_A_STR = "A";
        public const string BSE_SERIES_B_STR = "B";
        public const string BSE_SERIES_EQ_STR = "EQ";
        public const string BSE_SERIES_F_STR = "F";
        public const string BSE_SERIES_G_STR = "G";
        public const string BSE_SERIES_R_STR = "R";
        public const string BSE_SERIES_S_STR = "S";
        public const string BSE_SERIES_T_STR = "T";
        public const string BSE_SERIES_TS_STR = "TS";
        public const string BSE_SERIES_Z_STR = "Z";

        #endregion BseMarketSegments 
        #region IndicesRequest

        // Type of Packing
        public const int MARKET_TYPE_CASH = 1;
        public const int MARKET_TYPE_FUT = 2;
        public const int MARKET_TYPE_OPT = 3;

        //Market Segment Code
        public const int NSE_EQUITY_CASH_MARKET_SEGMENT_CODE = 1;
        /// <summary>
        /// The cash codes reuse segment id values (1, 8 and 512 equal the NSE equity, BSE equity
        /// and MCXSX equity ids), while futures and options come as split pairs that
        /// DecodeMarketSegment folds back into one id each.
        /// </summary>
        public const int	BSE_EQUITY_CASH_MARKET_SEGMENT_CODE = 8;
        public const int MSE_EQUITY_CASH_MARKET_SEGMENT_CODE = 512;
        /// <summary>
        /// In DecodeMarketSegment, 21 and 22 become 2, 41 and 42 become 4, 4961 and 4962 become
        /// 4096, and 1024 and 10241 become 1024.
        /// </summary>
        public const int NSE_DERV_FUTURE_MARKET_SEGMENT_CODE = 21;
        public const int NSE_DERV_OPTION_MARKET_SEGMENT_CODE = 22;
        public const int BSE_DERV_FUTURE_MARKET_SEGMENT_CODE = 41;
        public const int BSE_DERV_OPTION_MARKET_SEGMENT_CODE = 42;
        public const int MSE_DERV_FUTURE_MARKET_SEGMENT_CODE = 4961;
        public const int MSE_DERV_OPTION_MARKET_SEGMENT_CODE = 4962;
        public const int MCXSX_CURR_FUTURE_MARKET_SEGMENT_CODE = 1024;
        public const int MCXSX_CURR_OPTION_MARKET_SEGMENT_CODE = 10241;

        #endregion IndicesRequest
        #region MarketSegmentIds
        /// <summary>
        /// Most platform segment ids are single bit values (1, 2, 4 up to 16384), and the
        /// underlying or spot variants sit one or two above a base id, as 257, 513, 8193, 8194 and
        /// 16385 do.
        /// </summary>
        public const int NSE_EQUITY_MARKET_SEGMENT_ID = 1;
        public const int NSE_DERIVATIVES_MARKET_SEGMENT_ID = 2;
        /// <summary>
        /// MTMarketSegmentId uses these named constants as its case labels, so changing a value
        /// here changes which id gets which ordinal, and with it the numbers ENCODE produces.
        /// </summary>
        public const int BSE_DERV_MARKET_SEGMENT_ID = 4;
        public const int BSE_EQUITY_MARKET_SEGMENT_ID = 8;
        public const int MCX_FUTURES_SEGMENT_ID = 16;
        public const int MCX_SPOT_SEGMENT_ID = 32;
        public const int NCDEX_FAO_SEGMENT_ID = 64;
        public const int NCDEX_SPOT_SEGMENT_ID = 128;
        public const int NSEL_SPOT_SEGMENT_ID = 256;
        public const int NSEL_SPOT_UNDERLYING_SEGMENT_ID = 257;
        /// <summary>
        /// Here 2048 is the MCXSX currency spot id, while the private enum further down uses 2048
        /// for NSECDS currency futures and 1025 for MCXSX currency spot. As a result, 2048 gets
        /// ordinal 14 from MTMarketSegmentId but byte code 13 from ZCastMarketSegmentCode.
        /// </summary>
        public const int MCXSX_CURRENCY_FUTURES_SEGMENT_ID = 1024;
        public const int MCXSX_CURRENCY_SPOT_SEGMENT_ID = 2048;
        public const int MCXSX_EQUITY_MARKET_SEGMENT_ID = 512;
        public const int MCXSX_DERV_MARKET_SEGMENT_ID = 4096;
        public const int MCXSX_UNDERLYING_SEGMENT_ID = 513;
        public const int DSE_EQUITY_MARKET_SEGMENT_ID = 8192;
        public const int DSE_UNDERLYING_SEGMENT_ID = 8193;
        public const int DSE_DERV_MARKET_SEGMENT_ID = 8194;
        public const int NMCE_FUTURES_MARKET_SEGMENT_ID = 16384;
        public const int NMCE_UNDERLYING_SEGMENT_ID = 16385;
        #endregion MarketSegmentIds
        #region DatabaseConstants
        /// <summary>
        /// These lengths are declared as short, so each must stay within 32767; the largest,
        /// MAX_ADMIN_MESSAGE_REPLY_LENGTH, is 15000. The last two in the region are int.
        /// </summary>
        public const short MEMBER_ID_LENGTH = 5;
        public const short CORPORATE_ACTION_INDICATOR_LEN = 4; // Corporate Ind
        public const short BROKERID_LEN = 5;
        public const short TYPEOFPACKING_RESPONSE_LEN = 255;
        public const short ACTIONCODE_LEN = 3;
        public const short DEALERID_LEN = 15;
        public const short IPADDRESS_LEN = 32;
        public const short PASSWORD_LENGTH = 8;
        public const short MAX_VERSION_NO_LENGTH = 100;
        public const short SBS_ID_LEN = 15;
        public const short CTCLID_LEN = 6;
        public const short RESERVED1_LEN = 24;
        public const short RESERVED2_LEN = 4;
        public const short CREDITRATE_LEN = 17;
        public const short INT_SECDES_LEN = 31;
        public const short ASSETINSTR_LEN = 25;
        public const short ASSETNAME_LEN = 10;
        public const short INT_REMARK_LEN = 31;
        public const short ISIN_CODE_SIZE = 13;
        public const short PRICE_QUOT_UNIT_LEN = 20;
        public const short QTY_UNIT_LEN = 20;
        public const short NAME_LEN = 15;
        public const short BROKERNAME_LEN = 40;
        public const short DB_PASSWORD_LEN = 13;
        public const short DB_USER_NAME_LEN = 13;
        public const short MAX_DATABASE_TYPE_LENGTH = 100;
        public const short MAX_ERROR_STRING_LENGTH = 500;
        public const short MAX_ADMIN_MESSAGE_REPLY_LENGTH = 15000;
        public const int UMC_STR_LEN = 30;
        public const int RESERVED_STR_LEN = 32;
        #endregion DatabaseConstants
        #region MarketTodayRequest
        /// <summary>
        /// Offset of NoOfReportsRequired in Market Today Request
        /// </summary>
        public const int OFFSET_MARKET_TODAT_REQUEST_REPORTS_ID = 21;
        /// <summary>
        /// The reports field starts at 21, the same value as MESSAGE_HEADER_LENGTH, and
        /// InstrumentId starts two bytes later at 23, which leaves two bytes for the reports value.
        /// </summary>
        public const int OFFSET_MARKET_TODAY_REQUEST_INSTRUMENT_ID = 23;
        #endregion MarketTodayRequest
         
        #region ProtocolMessageCode
        /***********************************
	    Protocol Message Codes
	    ***********************************/
	    /*****************************************************
		     Type of Requests Sent From Client
	    *****************************************************/
        public const int MSG_CODE_CLIENT_LOGON_RESPONSE = 30006; // ClientLogonResponse is sent as a response to the client logon request message
        /// <summary>
        /// The control codes are negative (-10001, -10002 and -10101), which keeps them apart from
        /// every positive request and response code in this class.
        /// </summary>
        public const int MSG_CODE_UDPALIVE_REQUEST		= -10002; // This is sent by the broadcast server to check the network status. The network status is NORMAL if the broadcast server receives a  MSG_CODE_MARKET_REPORTS_SUB_SCRIBE_WITH_FILTER_RESPONSE in response. If this message is not sent in response then the network status is TIMED OUT
        //Subscription
        public const int MSG_CODE_BEST_FIVE_SUBSCRIBE = 30022; // This message is to subscribe a single security for a broadcast
        public const int MSG_CODE_BEST_FIVE_UNSUBSCRIBE = 30023; // This message is to unsubscribe a single security from broadcast
        public const int MSG_CODE_TOUCHLINE_SUBSCRIBE = 30020; // The client sends this message to subscribe the security for a broadcast
        public const int MSG_CODE_TOUCHLINE_UNSUBSCRIBE = 30021; // The client sends this message to unsubscribe a single  security from broadcast
        public const int MSG_CODE_MULTIPLE_BEST_FIVE_SUBSCRIBE = 30098; // This message is to subscribe a multiple securities for a broadcast
        public const int MSG_CODE_MULTIPLE_BEST_FIVE_UNSUBSCRIBE = 30099; // The client sends this message to unsubscribe a multiple securities from broadcast.
        public const int MSG_CODE_NEW_MULTIPLE_BEST_FIVE_SUBSCRIBE = 30100; // This message is to subscribe a multiple securities for a broadcast
        public const int MSG_CODE_NEW_MULTIPLE_BEST_FIVE_UNSUBSCRIBE = 30101; // The client sends this message to unsubscribe a multiple securities from broadcast.
        public const int MSG_CODE_MULTIPLE_TOUCHLINE_SUBSCRIBE = 30024; // The client sends this message to subscribe the multiple securities for a broadcast
        public const int MSG_CODE_MULTIPLE_TOUCHLINE_UNSUBSCRIBE = 30025; // The client sends this message to unsubscribe a multiple securities from broadcast
        /// <summary>
        /// 30052 is also the value of MOSTACTIVESEC_BYVALUE_TOP10_FOR_BSE_ADD_REQUEST, so the two
        /// cannot appear as separate case labels in one switch on message code.
        /// </summary>
        public const int MSG_CODE_NEWS_UPDATE = 30052; // It is an Alert Message which comes from TWS to broadcast server which is then outputted to the client.
        public const int MSG_CODE_MARKET_REPORTS_SUBSCRIBE = 30103; //This message is sent to subscribe the reports. Contracts like Index Future are discarded for this report generation
        public const int MSG_CODE_MARKET_REPORTS_UNSUBSCRIBE = 30104; //This message is to un subscribe the reports. Contracts like Index Future are discarded for this report generation
        /// <summary>
        /// Shares the value 31094 with MSG_CODE_BCAST_MCX_FUTURES, so only one of the two can be a
        /// case label in a single switch on message code.
        /// </summary>
        public const int MSG_CODE_SBS_CONNECTION_INFO = 31094; // This message comes in response to a SPAN Snap Shot Request for when the broadcast sever connects with SPAN snap shot. It tells the broadcast server that the connection has been accepted. 
        public const int MSG_CODE_DYNAMIC_TYPE_OF_PACKING_CHANGE = 31250; //This request change the type of packing of all scrips.
        // Miscellaneous
        public const int MSG_CODE_HEART_BEAT = -10001; // This is used to check the status of connection
        /// <summary>
        /// Unlike the subscribe pairs, add-all (30011) and delete-all (30002) are not adjacent
        /// values.
        /// </summary>
        public const int MSG_CODE_ADD_ALL_SCRIPS_TO_PROFILE = 30011; // This message adds to the existing subscription
        public const int MSG_CODE_DELETE_ALL_SCRIPS_FROM_PROFILE = 30002; // This message unsubscribes all the scrips form the broadcast
        public const int MSG_CODE_DISCONNECTION_FROM_CLIENT = -10101; // The client sends this message when it wants to disconnect from the broadcast server

        //Other Request from Client
        public const int MSG_CODE_BCAST_AUCTION_INQUIRY = 6582; // Client Sends this for auction Inquiry
        public const int MSG_CODE_DOWNLOAD_BHAVCOPY_REQUEST = 30012;

        //Auction Messages Indicator / Code
        public const short AUCTION_ORDER = 7; // This Code indicates order for auction
        /// <summary>
        /// Both auction codes are 7, so a value of 7 alone does not tell them apart.
        /// </summary>
        public const short AUCTION_INFO_PRESENT = 7; // This code refers the admin message sent to the clients for auction.

        /*****************************************************
		      Type of responses sent to client
	    *****************************************************/
        public const int MSG_CODE_BCAST_BSE_EQUITY = 31075; // BCAST MESSAGE SENT TO THE CLIENT
        public const int MSG_CODE_BCAST_NSE_DERIVATIVES = 31074; // BCAST MESSAGE SENT TO THE CLIENT
        public const int MSG_CODE_BCAST_MBO_MBP_TOUCHLINE = 31013; // By this the Touchline details are disseminated to all the subscribed clients
        public const int MSG_CODE_BCAST_NSE_EQUITY = 31073; // BCAST MESSAGE SENT TO THE CLIENT
        public const int MSG_CODE_BCAST_MCX_FUTURES = 31094; // BCAST MESSAGE SENT TO THE CLIENT
        public const int MSG_CODE_BCAST_NSE_EQUITY_DYN = 32504;  //BCAST MESSAGE SENT TO THE CLIENT
	    public const int MSG_CODE_BCAST_NSE_DERIVATIVES_DYN = 32505; //BCAST MESSAGE SENT TO THE CLIENT
	    public const int MSG_CODE_BCAST_BSE_EQUITY_DYN = 32506;  //BCAST MESSAGE SENT TO THE CLIENT
	    public const int MSG_CODE_BCAST_MCX_FUTURES_DYN = 32507; //BCAST MESSAGE SENT TO THE CLIENT

        #endregion ProtocolMessageCode

        #region BCASTCONTSTANTS

        /*****************************************************
		      Bcast constants
	    *****************************************************/
        public const short MAX_BCAST_ONLY_MBP_RECORDS = 2;
        /// <summary>
        /// Max MBP Buy sell Records to be Sent for Touchline Bcast ( MBP + MBO )
        /// </summary>
        public const short MAX_BCAST_MBP_BUYSELL_RECORDS = 5;

        //Indices related
        public const short MAX_INDEX_NAME_LENGTH = 21;

        #endregion BCASTCONTSTANTS

        #region MarketSegmentId
        /// <summary>
        /// These are short copies of some segment ids: the BSE_EQ, NSE_EQ, NSE_DERV and NCDEX_FAO
        /// values equal the matching int ids above, and 4096 equals MCXSX_DERV_MARKET_SEGMENT_ID,
        /// so MTMarketSegmentId gives the NSX id ordinal 15. GetSeries and DecodeMarketSegment
        /// compare against these short forms.
        /// </summary>
        public const short MARKET_SEGMENT_ID_BSE_EQ     = 8;// BSE EQUITY MARKET SEGMENT
        public const short MARKET_SEGMENT_ID_NSE_EQ     = 1;// NSE EQUITY MARKET SEGMENT
        public const short MARKET_SEGMENT_ID_NSE_DERV   = 2;// NSE DERIVATIVES MARKET SEGMENT
        public const short MARKET_SEGMENT_ID_NSX_CURRENCY_FUTURES = 4096; // NSX CURRENCY FUTURES MARKET SEGMENT
        public const short MARKET_SEGMENT_ID_NCDEX_FAO = 64;//NCDEX FAO MARKET SEGMENT ID
        #endregion MarketSegmentId

        #region MessageConstants
        public const short MESSAGE_HEADER_LENGTH = 21; // Total size of Msg Header excluding the msg len field
        public const short MESSAGE_BESTFIVEREQUESTDATA_SIZE = 9; // Size of the struct BestFiveRequestData
        /// <summary>
        /// The admin and server message limits are both 2047 but are separate constants, so one can
        /// change without the other.
        /// </summary>
        public const short MAX_ADMIN_MESSAGE_LENGTH = 2047;	//Max length of the message.
        public const short MAX_TAG_BROADCAST_SERVER_MESSAGE_LENGTH = 2047; // Max length of the message
        public const short MAX_MESSAGE_STRING_LENGTH = 239; //Max Length of msg Str
        #endregion MessageConstants

        #region MarketDownloadConstants

        public const int MSGCODE_MARKETDOWNLOAD_REQUEST = 31005; //  Request Msg Code / Indication for Market Download
        public const int MSG_USERWISE_LOGON_LOGOFF_RESPONSE = 179; //This Message is sent as a response to the request from client for UserWise Logon/Logoff
        #endregion MarketDownloadConstants


        #region MostActiveSecurityConstants
        #region RequestMessageCode
        /// <summary>
        /// The NSE most-active request codes run from 30026 to 30037: six by volume, then six by
        /// value. Each group of six is add with filter, add without filter, add top 10, and then
        /// the three matching deletes.
        /// </summary>
        public const int MOSTACTIVESEC_BYVOLUME_WITH_FILTER_ADD_REQUEST = 30026; 
        public const int MOSTACTIVESEC_BYVOLUME_WITHOUT_FILTER_ADD_REQUEST = 30027; 
        public const int MOSTACTIVESEC_BYVOLUME_TOP10_ADD_REQUEST = 30028; 
        public const int MOSTACTIVESEC_BYVOLUME_WITH_FILTER_DELETE_REQUEST = 30029; 
        public const int MOSTACTIVESEC_BYVOLUME_WITHOUT_FILTER_DELETE_REQUEST = 30030; 
        public const int MOSTACTIVESEC_BYVOLUME_TOP10_DELETE_REQUEST = 30031;
        public const int MOSTACTIVESEC_BYVALUE_WITH_FILTER_ADD_REQUEST = 30032; 
        public const int MOSTACTIVESEC_BYVALUE_WITHOUT_FILTER_ADD_REQUEST = 30033; 
        public const int MOSTACTIVESEC_BYVALUE_TOP10_ADD_REQUEST = 30034; 
        public const int MOSTACTIVESEC_BYVALUE_WITH_FILTER_DELETE_REQUEST = 30035; 
        public const int MOSTACTIVESEC_BYVALUE_WITHOUT_FILTER_DELETE_REQUEST = 30036; 
        public const int MOSTACTIVESEC_BYVALUE_TOP10_DELETE_REQUEST = 30037;
        #endregion RequestMessageCode

        #region ResponseMessageCode
        /// <summary>
        /// Only the add requests have responses: six codes, 30038 to 30043. No response code is
        /// defined here for a delete request.
        /// </summary>
        public const int MOSTACTIVESEC_BYVOLUME_WITH_FILTER_ADD_RESPONSE = 30038;
        public const int MOSTACTIVESEC_BYVOLUME_WITHOUT_FILTER_ADD_RESPONSE = 30039; 
        public const int MOSTACTIVESEC_BYVOLUME_TOP10_ADD_RESPONSE = 30040; 
        public const int MOSTACTIVESEC_BYVALUE_WITH_FILTER_ADD_RESPONSE = 30041; 
        public const int MOSTACTIVESEC_BYVALUE_WITHOUT_FILTER_ADD_RESPONSE = 30042; 
        public const int MOSTACTIVESEC_BYVALUE_TOP10_ADD_RESPONSE = 30043; 
        #endregion ResponseMessageCode
        #endregion MostActiveSecurityConstants

        #region MostActiveSecurityForBSEConstants
        #region RequestMessageCode
        /// <summary>
        /// The BSE variants repeat the same layout 18 codes higher: requests 30044 to 30055 and
        /// responses 30056 to 30061.
        /// </summary>
        public const int MOSTACTIVESEC_BYVOLUME_WITH_FILTER_FOR_BSE_ADD_REQUEST = 30044;
        public const int MOSTACTIVESEC_BYVOLUME_WITHOUT_FILTER_FOR_BSE_ADD_REQUEST = 30045; 
        public const int MOSTACTIVESEC_BYVOLUME_TOP10_FOR_BSE_ADD_REQUEST = 30046; 
        public const int MOSTACTIVESEC_BYVOLUME_WITH_FILTER_FOR_BSE_DELETE_REQUEST = 30047; 
        public const int MOSTACTIVESEC_BYVOLUME_WITHOUT_FILTER_FOR_BSE_DELETE_REQUEST = 30048; 
        public const int MOSTACTIVESEC_BYVOLUME_TOP10_FOR_BSE_DELETE_REQUEST = 30049; 
        public const int MOSTACTIVESEC_BYVALUE_WITH_FILTER_FOR_BSE_ADD_REQUEST = 30050; 
        public const int MOSTACTIVESEC_BYVALUE_WITHOUT_FILTER_FOR_BSE_ADD_REQUEST = 30051; 
        public const int MOSTACTIVESEC_BYVALUE_TOP10_FOR_BSE_ADD_REQUEST = 30052; 
        public const int MOSTACTIVESEC_BYVALUE_WITH_FILTER_FOR_BSE_DELETE_REQUEST = 30053; 
        public const int MOSTACTIVESEC_BYVALUE_WITHOUT_FILTER_FOR_BSE_DELETE_REQUEST = 30054; 
        public const int MOSTACTIVESEC_BYVALUE_TOP10_FOR_BSE_DELETE_REQUEST = 30055;
        #endregion RequestMessageCode

        #region ResponseMessageCode
        public const int MOSTACTIVESEC_BYVOLUME_WITH_FILTER_FOR_BSE_ADD_RESPONSE = 30056; 
        public const int MOSTACTIVESEC_BYVOLUME_WITHOUT_FILTER_FOR_BSE_ADD_RESPONSE = 30057; 
        public const int MOSTACTIVESEC_BYVOLUME_TOP10_FOR_BSE_ADD_RESPONSE = 30058; 
        public const int MOSTACTIVESEC_BYVALUE_WITH_FILTER_FOR_BSE_ADD_RESPONSE = 30059; 
        public const int MOSTACTIVESEC_BYVALUE_WITHOUT_FILTER_FOR_BSE_ADD_RESPONSE = 30060; 
        public const int MOSTACTIVESEC_BYVALUE_TOP10_FOR_BSE_ADD_RESPONSE = 30061; 
        #endregion ResponseMessageCode
        #endregion MostActiveSecurityConstants

        #region TopGainersLosersConstants
        #region RequestMessageCode
        /// <summary>
        /// Gainers come first, then losers, each as add with filter, add without filter, add top 10
        /// and the three deletes, across 30062 to 30073.
        /// </summary>
        public const int TOPGNLS_GAINERS_WITH_FILTER_ADD_REQUEST = 30062;
        public const int TOPGNLS_GAINERS_WITHOUT_FILTER_ADD_REQUEST = 30063; 
        public const int TOPGNLS_GAINERS_TOP10_ADD_REQUEST = 30064; 
        public const int TOPGNLS_GAINERS_WITH_FILTER_DELETE_REQUEST = 30065; 
        public const int TOPGNLS_GAINERS_WITHOUT_FILTER_DELETE_REQUEST = 30066; 
        public const int TOPGNLS_GAINERS_TOP10_DELETE_REQUEST = 30067; 
        public const int TOPGNLS_LOSERS_WITH_FILTER_ADD_REQUEST = 30068; 
        public const int TOPGNLS_LOSERS_WITHOUT_FILTER_ADD_REQUEST = 30069; 
        public const int TOPGNLS_LOSERS_TOP10_ADD_REQUEST = 30070; 
        public const int TOPGNLS_LOSERS_WITH_FILTER_DELETE_REQUEST = 30071; 
        public const int TOPGNLS_LOSERS_WITHOUT_FILTER_DELETE_REQUEST = 30072; 
        public const int TOPGNLS_LOSERS_TOP10_DELETE_REQUEST = 30073;
#endregion RequestMessageCode    
        #region ResponseMessageCode
        /// <summary>
        /// Again only the adds have responses: 30074 to 30079, three for gainers followed by three
        /// for losers.
        /// </summary>
        public const int TOPGNLS_GAINERS_WITH_FILTER_ADD_RESPONSE = 30074; 
        public const int TOPGNLS_GAINERS_WITHOUT_FILTER_ADD_RESPONSE = 30075; 
        public const int TOPGNLS_GAINERS_TOP10_ADD_RESPONSE = 30076; 
        public const int TOPGNLS_LOSERS_WITH_FILTER_ADD_RESPONSE = 30077; 
        public const int TOPGNLS_LOSERS_WITHOUT_FILTER_ADD_RESPONSE = 30078; 
        public const int TOPGNLS_LOSERS_TOP10_ADD_RESPONSE = 30079; 
        #endregion ResponseMessageCode
        #endregion TopGainersLosersConstants

        #region TopGainersLosersForBSEConstants

        #region RequestMessageCode
        /// <summary>
        /// BSE gainers and losers repeat this layout 18 codes higher, with requests 30080 to 30091
        /// and responses 30092 to 30097. 30097 sits just below
        /// MSG_CODE_MULTIPLE_BEST_FIVE_SUBSCRIBE at 30098.
        /// </summary>
        public const int TOPGNLS_GAINERS_WITH_FILTER_FOR_BSE_ADD_REQUEST = 30080;
        public const int TOPGNLS_GAINERS_WITHOUT_FILTER_FOR_BSE_ADD_REQUEST = 30081; 
        public const int TOPGNLS_GAINERS_TOP10_FOR_BSE_ADD_REQUEST = 30082; 
        public const int TOPGNLS_GAINERS_WITH_FILTER_FOR_BSE_DELETE_REQUEST = 30083; 
        public const int TOPGNLS_GAINERS_WITHOUT_FILTER_FOR_BSE_DELETE_REQUEST = 30084; 
        public const int TOPGNLS_GAINERS_TOP10_FOR_BSE_DELETE_REQUEST = 30085; 
        public const int TOPGNLS_LOSERS_WITH_FILTER_FOR_BSE_ADD_REQUEST = 30086; 
        public const int TOPGNLS_LOSERS_WITHOUT_FILTER_FOR_BSE_ADD_REQUEST = 30087; 
        public const int TOPGNLS_LOSERS_TOP10_FOR_BSE_ADD_REQUEST = 30088; 
        public const int TOPGNLS_LOSERS_WITH_FILTER_FOR_BSE_DELETE_REQUEST = 30089; 
        public const int TOPGNLS_LOSERS_WITHOUT_FILTER_FOR_BSE_DELETE_REQUEST = 30090; 
        public const int TOPGNLS_LOSERS_TOP10_FOR_BSE_DELETE_REQUEST = 30091;
        #endregion RequestMessageCode

        #region ResponseMessageCode
        public const int TOPGNLS_GAINERS_WITH_FILTER_FOR_BSE_ADD_RESPONSE = 30092; 
        public const int TOPGNLS_GAINERS_WITHOUT_FILTER_FOR_BSE_ADD_RESPONSE = 30093; 
        public const int TOPGNLS_GAINERS_TOP10_FOR_BSE_ADD_RESPONSE = 30094; 
        public const int TOPGNLS_LOSERS_WITH_FILTER_FOR_BSE_ADD_RESPONSE = 30095; 
        public const int TOPGNLS_LOSERS_WITHOUT_FILTER_FOR_BSE_ADD_RESPONSE = 30096; 
        public const int TOPGNLS_LOSERS_TOP10_FOR_BSE_ADD_RESPONSE = 30097; 
        #endregion ResponseMessageCode
        #endregion TopGainersLosersForBSEConstants
         
        #region RALNEBEX ZCAST MESSAGE CODES
        /// <summary>
        /// Currency Market base Message Codes
        /// </summary>
        public const Int16 ZCAST_MSG_CODE_TOUCHLINE_CURR_BASE_FRAME = 30456;

        /// <summary>
        /// Each kind has three consecutive codes: current base frame, base frame, then diff. Being
        /// Int16, every value must stay at or below 32767, and all of these do.
        /// </summary>
        public const Int16 ZCAST_MSG_CODE_TOUCHLINE_BASE_FRAME = 30457;

        public const Int16 ZCAST_MSG_CODE_TOUCHLINE_DIFF = 30458;

        public const Int16 ZCAST_MSG_CODE_MINI_TOUCHLINE_CURR_BASE_FRAME = 30459;

        public const Int16 ZCAST_MSG_CODE_MINI_TOUCHLINE_BASE_FRAME = 30460;

        public const Int16 ZCAST_MSG_CODE_MINI_TOUCHLINE_DIFF = 30461;
        /// <summary>
        ///  Equity Market base Message Codes
        /// </summary>
        public const Int16 ZCAST_MSG_CODE_BCAST_BSE_EQUITY_B5_CURR_BASE_FRAME = 30462;

        public const Int16 ZCAST_MSG_CODE_BCAST_BSE_EQUITY_B5_BASE_FRAME = 30463;

        /// <summary>
        /// Has the same value, 30463, as ZCAST_MSG_CODE_BCAST_BSE_EQUITY_B5_BASE_FRAME. A BSE
        /// equity diff and base frame therefore carry one code and cannot be separate cases in a
        /// switch.
        /// </summary>
        public const Int16 ZCAST_MSG_CODE_BCAST_BSE_EQUITY_B5_DIFF = 30463;

        /// <summary>
        /// From MCX futures onward, the triples again step by one: 30464 to 30466, 30467 to 30469,
        /// and 30470 to 30472.
        /// </summary>
        public const Int16 ZCAST_MSG_CODE_BCAST_MCX_FUTURES_B5_CURR_BASE_FRAME = 30464;

        public const Int16 ZCAST_MSG_CODE_BCAST_MCX_FUTURES_B5_BASE_FRAME = 30465;

        public const Int16 ZCAST_MSG_CODE_BCAST_MCX_FUTURES_B5_DIFF = 30466;

        public const Int16 ZCAST_MSG_CODE_BCAST_NSE_EQUITY_B5_CURR_BASE_FRAME = 30467;

        public const Int16 ZCAST_MSG_CODE_BCAST_NSE_EQUITY_B5_BASE_FRAME = 30468;

        public const Int16 ZCAST_MSG_CODE_BCAST_NSE_EQUITY_B5_DIFF = 30469;

        public const Int16 ZCAST_MSG_CODE_BCAST_NSE_DERIVATIVES_B5_CURR_BASAE_FRAME = 30470;

        public const Int16 ZCAST_MSG_CODE_BCAST_NSE_DERIVATIVES_B5_BASAE_FRAME = 30471;

        public const Int16 ZCAST_MSG_CODE_BCAST_NSE_DERIVATIVES_B5_DIFF = 30472;
        #endregion RALNEBEX ZCAST MESSAGE CODES

        #region OffSets
        /// <summary>
        /// Offset of FrameNo in Zcast Message Header
        /// </summary>
        public const int OFFSET_ZCAST_MSG_HEADER_FRAMENO = 5;

        /// <summary>
        /// Offset of segmentId in Zcast Message Header
        /// </summary>
        public const int OFFSET_ZCAST_MSG_HEADER_SEGMENTID = 0;

        /// <summary>
        /// Offset of Token in Zcast Message Header
        /// </summary>
        public const int OFFSET_ZCAST_MSG_HEADER_TOKEN = 1;

        /// <summary>
        /// Offset of Message Code in Zcast Message Header
        /// </summary>
        public const int OFFSET_ZCAST_MSG_HEADER_MSGCODE = 7;
        #endregion OffSets

        #region Derivative Series

        /// <summary>
        /// Each BusinessConstant object owns its own tables. GetSeries reads BSESeriesIndex and
        /// NSESeriesIndex of Instance, using the trimmed series text as the key, and turns the
        /// stored value into a short. A Hashtable returns null for a missing key.
        /// </summary>
        public Hashtable BSEToken_Series = new Hashtable();
        public Hashtable BSESeriesIndex = new Hashtable();
        public Hashtable NSETOken_Series = new Hashtable();
        public Hashtable NSESeriesIndex = new Hashtable();

        #endregion

        #region ENCODE

        /// <summary>
        /// ENCODE multiplies a segment's ordinal by this value, which leaves the lower seven
        /// decimal digits for the token. Ordinal 1 starts at 10,000,000 and ordinal 18 at
        /// 180,000,000, both within int range. A token of 10,000,000 or more would reach into the
        /// next ordinal's range.
        /// </summary>
        public int nTokenMultiplier = 10000000;
        /// <summary>
        /// Ten times nTokenMultiplier; ENCODE and DECODE do not use it.
        /// </summary>
        public int nMewssageCodeMultiplier = 100000000;

        /// <summary>
        /// Created once when the class is first used. GetSeries reads its tables through this
        /// field, so settings and tables set on it affect every caller.
        /// </summary>
        public static BusinessConstant Instance = new BusinessConstant();

        /// <summary>
        /// Platform segment ids as enum values, used only by the two ZCast converters. They match
        /// the constants above except that 1025 is MCXSX currency spot and 2048 and 2049 are NSECDS
        /// currency ids.
        /// </summary>
        private enum RALNEBEXMarketSEgmetnID : int
        {
            MARKET_SEGMENT_ID_NSE_EQUITY = 1,
            MARKET_SEGMENT_ID_NSE_DERIVATIVES = 2,
            MARKET_SEGMENT_ID_BSE_DERV = 4,
            MARKET_SEGMENT_ID_BSE_EQ = 8,
            MARKET_SEGMENT_ID_MCX_FUTURES = 16,
            MARKET_SEGMENT_ID_MCX_SPOT = 32,
            MARKET_SEGMENT_ID_NCDEX_FAO = 64,
            MARKET_SEGMENT_ID_NCDEX_SPOT = 128,
            MARKET_SEGMENT_ID_NSEL_SPOT = 256,
            MARKET_SEGMENT_ID_NSEL_SPOT_UNDERLYING = 257,
            MARKET_SEGMENT_ID_MCXSX_CURRENCY_FUTURES = 1024,
            MARKET_SEGMENT_ID_MCXSX_CURRENCY_SPOT = 1025,
            MARKET_SEGMENT_ID_NSECDS_CURRENCY_FUT = 2048,
            MARKET_SEGMENT_ID_NSECDS_CURRENCY_SPOT = 2049,
            MARKET_SEGMENT_ID_MSE_CAPITAL_MARKET = 512,
            MARKET_SEGMENT_ID_MSE_DERIVATIVES_MARKET = 4096,
            MARKET_SEGMENT_ID_DSE_CAPITAL_MARKET = 8192,
            MARKET_SEGMENT_ID_NMCE_FUTURES_MARKET = 16384,
            MARKET_SEGMENT_ID_NMCE_SPOT_MARKET = 16385,
        }

        /// <summary>
        /// Byte codes 1 to 19, one for each value of the enum above, in the same order. 0 is not a
        /// member and serves as the not-found result of both converters.
        /// </summary>
        private enum ZCastMarketSEgmetnID : byte
        {
            MARKET_SEGMENT_ID_NSE_EQUITY = 1,
            MARKET_SEGMENT_ID_NSE_DERIVATIVES = 2,
            MARKET_SEGMENT_ID_BSE_DERV = 3,
            MARKET_SEGMENT_ID_BSE_EQ = 4,
            MARKET_SEGMENT_ID_MCX_FUTURES = 5,
            MARKET_SEGMENT_ID_MCX_SPOT = 6,
            MARKET_SEGMENT_ID_NCDEX_FAO = 7,
            MARKET_SEGMENT_ID_NCDEX_SPOT = 8,
            MARKET_SEGMENT_ID_NSEL_SPOT = 9,
            MARKET_SEGMENT_ID_NSEL_SPOT_UNDERLYING = 10,
            MARKET_SEGMENT_ID_MCXSX_CURRENCY_FUTURES = 11,
            MARKET_SEGMENT_ID_MCXSX_CURRENCY_SPOT = 12,
            MARKET_SEGMENT_ID_NSECDS_CURRENCY_FUT = 13,
            MARKET_SEGMENT_ID_NSECDS_CURRENCY_SPOT = 14,
            MARKET_SEGMENT_ID_MSE_CAPITAL_MARKET = 15,
            MARKET_SEGMENT_ID_MSE_DERIVATIVES_MARKET = 16,
            MARKET_SEGMENT_ID_DSE_CAPITAL_MARKET = 17,
            MARKET_SEGMENT_ID_NMCE_FUTURES_MARKET = 18,
            MARKET_SEGMENT_ID_NMCE_SPOT_MARKET = 19,
        }

        /// <summary>
        /// Return the Code for Repective Market Segment
        /// </summary>
        /// <param name="MarketSegmetnId"></param>
        /// <returns></returns>
        public static Byte ZCastMarketSegmentCode(Int32 MarketSegmetnId)
        {
            // Stays 0 when no case matches. Casting an int to the enum does not check that the
            // value is defined, so an unlisted id such as 4097 or 513 falls through the switch and
            // returns 0.
            Byte ConvertedZCastSegmentId = 0;

            // For example, 16384 becomes 18, 8 becomes 4, and 257 becomes 10.
            switch ((RALNEBEXMarketSEgmetnID)MarketSegmetnId)
            {
                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NSE_EQUITY:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NSE_EQUITY;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NSE_DERIVATIVES:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NSE_DERIVATIVES;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_BSE_DERV:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_BSE_DERV;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_BSE_EQ:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_BSE_EQ;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_MCX_FUTURES:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_MCX_FUTURES;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_MCX_SPOT:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_MCX_SPOT;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NCDEX_FAO:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NCDEX_FAO;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NCDEX_SPOT:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NCDEX_SPOT;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NSEL_SPOT:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NSEL_SPOT;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NSEL_SPOT_UNDERLYING:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NSEL_SPOT_UNDERLYING;
                    break;

                // 1024 gives 11, while 2048 matches the NSECDS futures case below and gives 13.
                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_MCXSX_CURRENCY_FUTURES:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_MCXSX_CURRENCY_FUTURES;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_MCXSX_CURRENCY_SPOT:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_MCXSX_CURRENCY_SPOT;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NSECDS_CURRENCY_FUT:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NSECDS_CURRENCY_FUT;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NSECDS_CURRENCY_SPOT:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NSECDS_CURRENCY_SPOT;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_MSE_CAPITAL_MARKET:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_MSE_CAPITAL_MARKET;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_MSE_DERIVATIVES_MARKET:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_MSE_DERIVATIVES_MARKET;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_DSE_CAPITAL_MARKET:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_DSE_CAPITAL_MARKET;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NMCE_FUTURES_MARKET:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NMCE_FUTURES_MARKET;
                    break;

                case RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NMCE_SPOT_MARKET:
                    ConvertedZCastSegmentId = (Byte)ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NMCE_SPOT_MARKET;
                    break;
            }

            return ConvertedZCastSegmentId;
        }

        /// <summary>
        /// Return the Original.
        /// </summary>
        /// <param name="ZCastSegmetnId"></param>
        /// <returns></returns>
        public static int MarketSegmentfromZcastCode(Byte ZCastSegmetnId)
        {
            // Stays 0 for byte 0 and for 20 through 255, since the switch has no case for them.
            int MarketSegmetnId = 0;

            // Reverses ZCastMarketSegmentCode: for each id listed in the enum, converting to the
            // byte code and back returns the same id, for example 64 to 7 and back to 64.
            switch ((ZCastMarketSEgmetnID)ZCastSegmetnId)
            {
                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NSE_EQUITY:
                    MarketSegmetnId = (Int32)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NSE_EQUITY;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NSE_DERIVATIVES:
                    MarketSegmetnId = (Int32)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NSE_DERIVATIVES;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_BSE_DERV:
                    MarketSegmetnId = (Int32)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_BSE_DERV;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_BSE_EQ:
                    MarketSegmetnId = (Int32)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_BSE_EQ;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_MCX_FUTURES:
                    MarketSegmetnId = (Int32)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_MCX_FUTURES;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_MCX_SPOT:
                    MarketSegmetnId = (Int32)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_MCX_SPOT;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NCDEX_FAO:
                    MarketSegmetnId = (Int32)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NCDEX_FAO;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NCDEX_SPOT:
                    MarketSegmetnId = (Int32)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NCDEX_SPOT;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NSEL_SPOT:
                    MarketSegmetnId = (Int32)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NSEL_SPOT;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NSEL_SPOT_UNDERLYING:
                    MarketSegmetnId = (Int32)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NSEL_SPOT_UNDERLYING;
                    break;
                    
                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_MCXSX_CURRENCY_FUTURES:
                    MarketSegmetnId = (Int32)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_MCXSX_CURRENCY_FUTURES;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_MCXSX_CURRENCY_SPOT:
                    MarketSegmetnId = (int)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_MCXSX_CURRENCY_SPOT;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NSECDS_CURRENCY_FUT:
                    MarketSegmetnId = (int)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NSECDS_CURRENCY_FUT;
                    break;
                    
                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NSECDS_CURRENCY_SPOT:
                    MarketSegmetnId = (int)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NSECDS_CURRENCY_SPOT;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_MSE_CAPITAL_MARKET:
                    MarketSegmetnId = (int)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_MSE_CAPITAL_MARKET;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_MSE_DERIVATIVES_MARKET:
                    MarketSegmetnId = (int)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_MSE_DERIVATIVES_MARKET;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_DSE_CAPITAL_MARKET:
                    MarketSegmetnId = (int)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_DSE_CAPITAL_MARKET;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NMCE_FUTURES_MARKET:
                    MarketSegmetnId = (int)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NMCE_FUTURES_MARKET;
                    break;

                case ZCastMarketSEgmetnID.MARKET_SEGMENT_ID_NMCE_SPOT_MARKET:
                    MarketSegmetnId = (int)RALNEBEXMarketSEgmetnID.MARKET_SEGMENT_ID_NMCE_SPOT_MARKET;
                    break;
            }

            return MarketSegmetnId;
        }

        /// <summary>
        /// Turns a platform segment id into an ordinal from 1 to 18, which ENCODE uses as the high
        /// part of its result, and returns 0 for any other id. This numbering differs from
        /// ZCastMarketSegmentCode's: BSE equity 8 is 4 in both, but 4096 is 15 here and 16 there,
        /// and 16384 is 17 here and 18 there.
        /// </summary>
        public int MTMarketSegmentId(int nMarketSegment)
        {
            switch (nMarketSegment)
            {
                case NMCE_FUTURES_MARKET_SEGMENT_ID: return 17;
                // 4097 has no named constant in this class. It takes ordinal 16, and
                // MarketSegmentId maps 16 back to 4097.
                case 4097: return 16;
                case MCXSX_DERV_MARKET_SEGMENT_ID: return 15;
                case MCXSX_CURRENCY_SPOT_SEGMENT_ID: return 14;
                case MCXSX_CURRENCY_FUTURES_SEGMENT_ID: return 13;
                case MCXSX_UNDERLYING_SEGMENT_ID: return 12;
                case MCXSX_EQUITY_MARKET_SEGMENT_ID: return 11;
                case NSEL_SPOT_UNDERLYING_SEGMENT_ID: return 10;
                case NSEL_SPOT_SEGMENT_ID: return 9;
                case NCDEX_SPOT_SEGMENT_ID: return 8;
                case NCDEX_FAO_SEGMENT_ID: return 7;
                case MCX_SPOT_SEGMENT_ID: return 6;
                case MCX_FUTURES_SEGMENT_ID: return 5;
                case BSE_EQUITY_MARKET_SEGMENT_ID: return 4;
                case BSE_DERV_MARKET_SEGMENT_ID: return 3;
                case NSE_DERIVATIVES_MARKET_SEGMENT_ID: return 2;
                case NSE_EQUITY_MARKET_SEGMENT_ID: return 1;
                // DSE equity takes 18, the highest ordinal. Ids 8193, 8194 and 16385 have no case
                // here and give 0.
                case DSE_EQUITY_MARKET_SEGMENT_ID: return 18;
                default: return 0;
            }
        }

        /// <summary>
        /// Inverse of MTMarketSegmentId for ordinals 1 to 18, returning 0 otherwise, so
        /// MarketSegmentId(MTMarketSegmentId(x)) gives x back for each id that method lists. The
        /// int constants can be returned as short because each is a constant that fits in a short;
        /// the largest is 16384.
        /// </summary>
        public short MarketSegmentId(int nConvertedMarketSegmentId)
        {
            switch (nConvertedMarketSegmentId)
            {
                case 18: return DSE_EQUITY_MARKET_SEGMENT_ID;
                case 17: return NMCE_FUTURES_MARKET_SEGMENT_ID;
                case 16: return 4097;
                case 15: return MCXSX_DERV_MARKET_SEGMENT_ID;
                case 14: return MCXSX_CURRENCY_SPOT_SEGMENT_ID;
                case 13: return MCXSX_CURRENCY_FUTURES_SEGMENT_ID;
                case 12: return MCXSX_UNDERLYING_SEGMENT_ID;
                case 11: return MCXSX_EQUITY_MARKET_SEGMENT_ID;
                case 10: return NSEL_SPOT_UNDERLYING_SEGMENT_ID;
                case 9: return NSEL_SPOT_SEGMENT_ID;
                case 8: return NCDEX_SPOT_SEGMENT_ID;
                case 7: return NCDEX_FAO_SEGMENT_ID;
                case 6: return MCX_SPOT_SEGMENT_ID;
                case 5: return MCX_FUTURES_SEGMENT_ID;
                case 4: return BSE_EQUITY_MARKET_SEGMENT_ID;
                case 3: return BSE_DERV_MARKET_SEGMENT_ID;
                case 2: return NSE_DERIVATIVES_MARKET_SEGMENT_ID;
                case 1: return NSE_EQUITY_MARKET_SEGMENT_ID;
                default: return 0;
            }
        }

        /// <summary>
        /// Packs ordinal and token into one int: segment 16384 gives ordinal 17, so token 42
        /// becomes 170,000,042. An unlisted segment has ordinal 0, and the token comes back
        /// unchanged.
        /// </summary>
        public int ENCODE(int nMarketSegment, int nToken)
        {
            return (MTMarketSegmentId(nMarketSegment) * nTokenMultiplier) + nToken;
        }

        /// <summary>
        /// Folds the separate futures and options segment codes into one segment id each and passes
        /// any other value through as given: 41 and 42 both give 4, 10241 gives 1024, and 8 stays
        /// 8.
        /// </summary>
        public short DecodeMarketSegment(Int16 SegmentId)
        {
            short NewSegmentId;
            switch (SegmentId)
			{
			    case NSE_DERV_FUTURE_MARKET_SEGMENT_CODE:
				case NSE_DERV_OPTION_MARKET_SEGMENT_CODE:
					NewSegmentId = MARKET_SEGMENT_ID_NSE_DERV;
					break;
				case BSE_DERV_FUTURE_MARKET_SEGMENT_CODE:
				case BSE_DERV_OPTION_MARKET_SEGMENT_CODE:
					NewSegmentId = BSE_DERV_MARKET_SEGMENT_ID;
					break;
				case MSE_DERV_FUTURE_MARKET_SEGMENT_CODE:
				case MSE_DERV_OPTION_MARKET_SEGMENT_CODE:
					// Both MSE codes give 4096, the value that
					// MARKET_SEGMENT_ID_NSX_CURRENCY_FUTURES holds.
					NewSegmentId = MARKET_SEGMENT_ID_NSX_CURRENCY_FUTURES;
					break;
				case MCXSX_CURR_FUTURE_MARKET_SEGMENT_CODE:
				case MCXSX_CURR_OPTION_MARKET_SEGMENT_CODE:
					NewSegmentId = MCXSX_CURRENCY_FUTURES_SEGMENT_ID;
					break;
				default:
					// The cash codes 1, 8 and 512 already equal their segment ids, so this default
					// keeps them unchanged.
					NewSegmentId = SegmentId;
					break;
			    }			 
            return NewSegmentId;
         }

        public int DECODE(int nMarketSegment, int nToken)
        {
            // Takes the remainder modulo (multiplier × converted segment), not modulo the
            // multiplier alone. With segment 8 this is 40,000,000, so 40,500,123 gives 500123.
            // Codes whose segment part is smaller than the divisor come back unchanged. An
            // unmapped segment has no ordinal, so ENCODE gave the bare token and it comes back as
            // it is.
            int nConvertedMarketSegmentId = MTMarketSegmentId(nMarketSegment);
            // This guard keeps the modulus nonzero; with ordinal 0, the remainder below would
            // divide by zero and throw.
            if (nConvertedMarketSegmentId == 0)
                return nToken;
            // For the highest ordinal, 18 with segment 8192, the divisor is 180,000,000, so
            // 180,000,042 gives 42.
            return nToken % (nTokenMultiplier * nConvertedMarketSegmentId);
        }
        #endregion ENCODE
        public bool LOG_ENABLE_TOFILE = true;//For Debug Mode only
        public bool RECONNECT_ENABLE = true;
        
        #region Indices Related

        /// <summary>
        /// These counts of 30 equal TOPGAINERSLOOSERS_RESPONSE_DATA_COUNT and
        /// MOSTACTIVESEC_RESPONSE_DATA_COUNT, but they are writable instance fields and can be set
        /// apart from those constants.
        /// </summary>
        public int TOP_GAINERS_PRICE_PERCENT_COUNT = 30;
        public int TOP_LOSERS_PRICE_PERCENT_COUNT = 30;
        public int TOP_GAINERS_VOLUME_COUNT = 30;
        public int TOP_GAINERS_VALUE_COUNT = 30;

        public string STP_INSTRUMENT_ID = "stp_GetInstrumentID";
        public string STP_INSTRUMENT_MASTER = "stp_GetInstrumentBroadCastMaster";
        #endregion Indices Related

        public int PRICE_PERCENT_PRECISION = 4;
        /// <summary>
        /// Looks up a series name's index for BSE equity (8) or NSE equity (1) and returns 0 for
        /// any other segment. It reads the tables of Instance rather than those of the object it is
        /// called on. The name is trimmed first, so "EQ " and "EQ" find the same key. A missing key
        /// gives null, which Convert.ToInt16 turns into 0. A null name throws only when the segment
        /// is one of the two handled.
        /// </summary>
        public short GetSeries(String sSeries, short SegmentId)
        {
            short iTemp = 0;
            if (SegmentId == MARKET_SEGMENT_ID_BSE_EQ)
                iTemp = Convert.ToInt16(BusinessConstant.Instance.BSESeriesIndex[sSeries.Trim()]);
            else if (SegmentId == MARKET_SEGMENT_ID_NSE_EQ)
                iTemp = Convert.ToInt16(BusinessConstant.Instance.NSESeriesIndex[sSeries.Trim()]);
            return iTemp;
        }

       

        public int ENABLE_IRD_CHANGES = 10;
       

        public int COMPRESSION_ALGORITHM = 1;
        public bool COMPRESSION_USE_STATICINSTANCE = false;

        public int COMPRESSION_XCEED_COMPSRCSIZE = 8192;
        public int COMPRESSION_XCEED_DCOMPSRCSIZE = 8192;
    }

    }
