/*
 * Plays a tone through Kernel.Beep, with overloads that fill in a default frequency of 100, a
 * default length of 1000 ms, or both.
 */
using Syvoto.SharedLibrary.Win32.API;

namespace Syvoto.SharedLibrary.Sound
{
    public class Beep
    {
        //------------------------------------------------------------------------
        // Constants

        /// <summary>
        /// Default beep frequency and duration.
        /// </summary>
        private const int DEFAULT_BEEP_FREQUENCY = 100;
        private const int DEFAULT_BEEP_DURATION = 1000;

        //------------------------------------------------------------------------
        // Public Methods
        public static void Play(int MillisecondsDuration, int Frequency)
        {
            // The public overloads take duration first, but Kernel.Beep takes frequency first, so
            // the arguments are swapped here.
            Kernel.Beep(Frequency, MillisecondsDuration);
        }

        public static void Play(int MillisecondsDuration)
        {
            Kernel.Beep(Beep.DEFAULT_BEEP_FREQUENCY, MillisecondsDuration);
        }

        public static void Play()
        {
            Kernel.Beep(Beep.DEFAULT_BEEP_FREQUENCY, DEFAULT_BEEP_DURATION);
        }
    }
}
