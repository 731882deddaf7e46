/*
 * Defines a callback that takes one byte array and returns nothing.
 */
namespace RENBEMEX.RALNEBEX.BcastReceiver
{
    public delegate void ProcessUDPRawData(byte[] data);
}
