using System;

namespace RENBEMEX.RALNEBEX.BcastReceiver
{
    /// <summary>
    /// This is a custom EventArg class for UI notification
    /// </summary>
    public class NotificationEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor for Notfication Event
        /// </summary>
        /// <param name="message">Message Description</param>
        public NotificationEventArgs(string message)
        {
            // Stored as given, null included; there is no setter, so the message cannot change
            // after construction.
            m_Message = message;
        }
        /// <summary>
        /// Notification Message
        /// </summary>
        private string m_Message;
        /// <summary>
        /// Gets the notification message
        /// </summary>
        public string Message
        {
            get
            {
                return m_Message;
            }
        }
    }
}
