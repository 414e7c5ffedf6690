/*
 * Holds fixed protocol values and per-node-type tables for the hub demo. Every array in the class
 * has five entries, indexed by the node type from NODE_IS_ACC1 (0) to NODE_IS_PULSEOX (4), and
 * LAST_LEGAL_NODE_TYPE is the highest valid index. HubApi indexes nodePacketSize,
 * nodeBattInDataArr and nodeRssiInDataArr by a received frame's src byte, and the inventory form
 * lists nodeNameStrings. Adding a node type means extending every array together.
 */
using System;

namespace GalviZa.CsmaDemo
{
    public static class galvizaConstants
    {
        public const double MAX_DB_RSSI_CHART = 60.0;

        public const Int32 HUB_SEARCH_INTERVAL_MS = 2000;
        /// <summary>
        /// The first poll tick waits the full hub search interval (2000 ms); later ticks use the 25
        /// ms value below.
        /// </summary>
        public const Int32 TMRPOLLHUB_INITIAL_TIMER_TICKS_MS = HUB_SEARCH_INTERVAL_MS;
        public const Int32 TMRPOLLHUB_SUBSEQUENT_TIMER_TICKS_MS = 25;
        public const Int32 maxNodeCnt = 10;
        /// <summary>
        /// The six flag masks do not overlap and together cover all eight bits of a header flags
        /// byte (1+2+4+8+16+224 = 255).
        /// </summary>
        public const Int32 FLAG_ENCRYPTION_MASK = 0b00000001;
        public const Int32 FLAG_ADMIN_MASK = 0b00000010;
        public const Int32 FLAG_DCS_BYPASS_MASK = 0b00000100;
        public const Int32 FLAG_ACK_REQUEST_MASK = 0b00001000;
        public const Int32 FLAG_MORE_DATA_MASK = 0b00010000;
        public const Int32 FLAG_RESERVED_MASK = 0b11100000;
        public const Int32 FULLACK_NODATA = 0;
        /// <summary>
        /// A received frame with nonzero length whose type is neither DATA_TYPE nor ACK_TYPE is
        /// flagged by HubApi.sendHubGetDataAndManageReply.
        /// </summary>
        public const Int32 DATA_TYPE = 13;
        public const Int32 ACK_TYPE = 14;
        public const Int32 HDR_LEN = 7;
        /// <summary>
        /// This matches the length of the managed payload buffer, and incoming payload copies are
        /// capped at this length.
        /// </summary>
        public const Int32 DATA_PAYLOAD_LEN_MAX = 254;
        public const Int32 LAST_LEGAL_NODE_TYPE = 4;

        public const Int32 NODE_IS_ACC1       = 0;
        public const Int32 NODE_IS_ACC2       = 1;
        public const Int32 NODE_IS_ACC3       = 2;
        public const Int32 NODE_IS_ECG        = 3;
        public const Int32 NODE_IS_PULSEOX    = 4;

        public const Int32 ONE_SHOT_TIME_US = 500000;

        public const byte VCO_LOW_RANGE = 0x40;
        public const byte HALF_BAND = 0b00100000;

        /// <summary>
        /// The position of a name is its node type, so "ECG" at index 3 matches NODE_IS_ECG.
        /// </summary>
        public static String[] nodeNameStrings = new String[] { "Accelerometer #1", "Accelerometer #2", "Accelerometer #3", "ECG", "PulseOx" };
        static public String[] nodeUnitsStrings = new String[] { "G", "G", "G", "V", "V" };
        static public String[] nodeYtitleStrings = new String[] { "acc", "acc", "acc", "ECG", "" };

        /// <summary>
        /// This is 3 for the three-axis accelerometers, which matches their 3x20 packing, and 1 for
        /// the single-channel nodes.
        /// </summary>
        static public int[] nodeNrMeasurands = new int[] { 3, 3, 3, 1, 1 };

        static public double[] nodeYaxesMax = new double[] { 2.0, 2.0, 2.0, 300.0, 0.6 };
        static public double[] nodeYaxesMin = new double[] { -2.0, -2.0, -2.0, 0.0, 0.5 };
        static public double[] nodeXaxesMax = new double[] { 1.1, 1.1, 1.1, 4.0, 4.0 };
        static public double[] nodeXaxesMin = new double[] { -0.1, -0.1, -0.1, 0.0, 0.0 };

        static public int[] nodeTimesamplesPerSec = new int[] { 100, 100, 100, 500, 16 };
        static public double[] nodeScaling = new double[] { 32.0, 32.0, 32.0, 1.0, 32.0 };

        public enum packingStyle
        {
            XXXX_XXXX_1x60,                     //!< Normal.
            XXXX_XXXX_YYYY_YYYY_ZZZZ_ZZZZ_3x20, //!< Concurrent sensing.
            XXXX_XXXX_1x242,                    //!< Battery test.
            XXXX_XXXX_1x100,                     //!< Piezo test.
            XXXX_XXXX_1x20                  //!< Pulseox test.
        }
        static public packingStyle[] nodePacking = new packingStyle[] { packingStyle.XXXX_XXXX_YYYY_YYYY_ZZZZ_ZZZZ_3x20, packingStyle.XXXX_XXXX_YYYY_YYYY_ZZZZ_ZZZZ_3x20,
            packingStyle.XXXX_XXXX_YYYY_YYYY_ZZZZ_ZZZZ_3x20, packingStyle.XXXX_XXXX_1x100, packingStyle.XXXX_XXXX_1x20 };

        /// <summary>
        /// For every type, the battery byte sits two before the packet size and RSSI one before.
        /// For ECG, size 102 puts battery at 100 and RSSI at 101.
        /// </summary>
        static public Int32[] nodeBattInDataArr = new Int32[] { 60, 60, 60, 100, 18 };
        static public Int32[] nodeRssiInDataArr = new Int32[] { 61, 61, 61, 101, 19 };
        static public Int32[] nodePacketSize = new Int32[] { 62, 62, 62, 102, 20 };

        static public Int32[] catchupDepth = new Int32[] { 40, 40, 40, 40, 40 };
        static public Int32[] startupDepth = new Int32[] { 40, 40, 40, 40, 40 };

        static public Int32[] declareOverdueAfter = new Int32[] { 700000, 700000, 700000, 1000000, 1200000 };
        static public Int32[] reportStatusFairTime = new Int32[] { 100000,  100000,  100000,  100000, 1200000 };
        static public Int32[] reportStatusLostTime = new Int32[] { 700000, 700000, 700000, 2200000, 1200000 };

    }
}
