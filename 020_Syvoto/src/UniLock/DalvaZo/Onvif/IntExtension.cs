/*
 * Even test by zero remainder; negatives work too, since -4 % 2 is 0.
 */
namespace Syvoto.UniLock.DalvaZo.Onvif
{
    public static class IntExtension
    {
        public static bool IsEven(this int value)
        {
            return value % 2 == 0;
        }

    }
}
