/*
 * Holds one sample's float value, timestamp, index and enable flag; vStr is left out when
 * serialized.
 */
using System;
using System.Windows.Controls;

namespace Xscope.Chanle
{
    [Serializable]
    public class ChanlePoint
    {
        public bool DataEn;
        public int Index;
        public float v;
        public DateTime t;
        [NonSerialized]
        public string vStr;
    }
}
