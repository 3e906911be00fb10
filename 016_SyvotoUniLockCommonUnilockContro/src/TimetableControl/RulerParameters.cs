using System;

namespace Syvoto.UniLock.Common.UnilockControls.TimetableControl
{
    /// <summary>
    /// Plain holder of public mutable fields, so every ruler sharing one instance sees any change
    /// made to it.
    /// </summary>
    class RulerParameters
    {
        public bool ShowTics = true;
        public bool ShowText = true;

        public int Tics0 = 25;      // number of Large white,  small grey and smalest light grey tics
        public int Tics1 = 2;       // number of Large
        public int Tics2 = 2;       // number of medium
        public int Tics3 = 3;       // number of small

        public int Tics0Length = 13;  // length of Large white,  small grey and smalest light grey tics
        public int Tics1Length = 10;  // length of Large
        public int Tics2Length = 7;   // length of medium
        public int Tics3Length = 4;   // length of small

        public int Text0 = 25;  // number of Text0
        public int Text1 = 1;  // number of Text1
        /// <summary>
        /// "HH" gives the zero-padded 24-hour hour, so 7 PM shows as 19 and 7 AM as 07.
        /// </summary>
        public string Text0Format = "HH"; // DateTime.ToString format
    }
}
