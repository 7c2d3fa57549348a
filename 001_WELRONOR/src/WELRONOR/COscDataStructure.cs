using System.Collections.Generic;

namespace WELRONOR
{
    /// <summary>Nothing of it is used; Form_Main imports it with using static.</summary>
    public class OscDataStruct
    {
    }

    /// <summary>
    /// The oscilloscope settings both capture protocols send (statics, shared by the scheduler and the
    /// forms) and the raw bytes of the last capture.
    /// </summary>
    public class COscDataStructure
    {
        // inverter: 1 while sampling, mode (1 single, 2/3 triggered, 4 event), rate, channels, depth
        public static int m_sampFlag;
        public static int m_sampMode = 1;
        public static int m_samplingRate;
        public static int m_channelCounter = 1;
        public static int m_channelDepth;
        public static ushort[] m_channelSelect = new ushort[6];
        public static int m_trigSource;
        public static int m_trigLevel;
        public static int m_eventTrig;
        public static bool collectionCompletionFlag;
        // inverter running, from the low byte of 0x7200
        public static bool runState;

        // servo: sampling period code, channel count and signals, trigger condition and channel
        public static int m_cycles = 1;
        public static int m_channels = 1;
        public static int[] m_channelSelections = new int[4];
        public static int m_trigCondition;
        public static int m_trigChannel;

        private static readonly object sync = new object();
        private static List<byte> oscData = new List<byte>();

        /// <summary>The bytes of the last capture (a copy).</summary>
        public List<byte> getOscData()
        {
            lock (sync)
            {
                return new List<byte>(oscData);
            }
        }

        /// <summary>Keeps a copy of the capture: the caller clears its list right after.</summary>
        public void setOscData(List<byte> data)
        {
            lock (sync)
            {
                oscData = new List<byte>(data);
            }
        }
    }
}
