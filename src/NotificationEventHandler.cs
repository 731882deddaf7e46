/*
 * Defines the callback shape handlers use: a sender object plus NotificationEventArgs.
 */
namespace RENBEMEX.RALNEBEX.BcastReceiver
{
    public delegate void NotificationEventHandler(object sender, NotificationEventArgs e);
}
