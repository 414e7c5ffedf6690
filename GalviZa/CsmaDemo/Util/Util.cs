using System;
using System.Diagnostics;

namespace GalviZa.CsmaDemo.Util
{
    public static class Util
    {
        //! Microseconds from the high-resolution performance counter.
        public static double qpcUs()
        {
            return Stopwatch.GetTimestamp() * 1e6 / Stopwatch.Frequency;
        }

        //! Microseconds since the previous call with the same pair; -1 in both means not started,
        //! and that first call starts them and returns 0.
        public static double qpcDelta(double nowUs, ref double baseTimeUs, ref double lastTimeUs)
        {
            if (baseTimeUs == -1 || lastTimeUs == -1)
            {
                baseTimeUs = nowUs;
                lastTimeUs = nowUs;
                return 0;
            }
            double delta = nowUs - lastTimeUs;
            lastTimeUs = nowUs;
            return delta;
        }

        //! Find first set: 1-based index of the lowest set bit, 0 when no bit is set.
        public static int ffs(ulong value)
        {
            if (value == 0)
            {
                return 0;
            }
            int bit = 1;
            while ((value & 1) == 0)
            {
                value >>= 1;
                bit++;
            }
            return bit;
        }
    }
}
