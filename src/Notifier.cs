using System;

namespace RENBEMEX.RALNEBEX.BcastReceiver
{ 
    /// <summary>
    /// This Class encompasses the Response to a brodcast request 
    /// </summary>
     public class Notifier
    {
        /// <summary>
        /// Delegate for UI Notification of BCast Events to UI.
        /// </summary>
        public static event NotificationEventHandler Notification;

        /// <summary>
        /// Console only; Notification subscribers never see this. A null argument throws.
        /// </summary>
        public static void Starting(object o)
        {
			Console.WriteLine("Initialising....." + o.GetType().Name);
        }
        public static void Started(object o)
        {
        }
		public static void ErrorOccured(object o)
		{
			Console.WriteLine( "ErrorOccured Loading....." + o.GetType().Name);
		}
		/// <summary>
		/// Raises the Notification event with the given message.
		/// </summary>
		/// <param name="_message"></param>
        public static void Notify(string _message)
        {
			NotificationEventArgs e = new NotificationEventArgs(_message);
            // With no subscriber the message is dropped, so messages raised before the host
            // subscribes are lost. Handlers receive a null sender.
            if(Notification == null)
                return;
			Notification(null, e);
        }
        /// <summary>
        /// Console only, never raised through Notification.
        /// </summary>
        public static void Notify_NoNewLine(string _message)
        {
            Console.Write(_message);
        }
        public static void BroadcastEngineStarted()
        {
        }
        public static void BroadcastEngineStopped()
        {
        }

    }
}
