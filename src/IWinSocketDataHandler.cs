using System;

namespace RENBEMEX.RALNEBEX.BcastReceiver
{
	/// <summary>
	/// Interface IWinSocketDataHandler
	/// </summary>
	public interface IWinSocketDataHandler
	{
		/// <summary>
		/// Callback function in case Socket gets connected
		/// </summary>
		/// <param name="sender"></param>
		void Connected( object sender );

		/// <summary>
		/// Data Sent callback
		/// </summary>
		/// <param name="sender"></param>
		void DataSent( object sender );

		/// <summary>
		/// Data Received callback
		/// </summary>
		/// <param name="sender"></param>
		void DataReceived( object sender,byte[] bytes );

		/// <summary>
		/// Socket closed callback
		/// </summary>
		/// <param name="sender"></param>
		void Close( object sender );

		/// <summary>
		/// Error occured callback
		/// </summary>
		/// <param name="sender"></param>
		void ErrorOccured( object sender,Exception e);
	}
}
