/*
 * Serializable record for one channel: its identity, display unit and an Accuracy divisor (default
 * 1) applied to raw values when they are shown, plus a raw sample list that serializes and a
 * processed list that does not.
 */
using System;
using System.Collections.Generic;
using Xscope.Chanle;
using Xscope.Com;
using Xscope.ComData;

namespace Xscope.Model
{
    [Serializable]
  public class ChanleModel
    {
        public int Index { get; set; }

        public int DeviceAdr { get; set; }

        public string Name { get; set; }

        public string Unit { get; set; }

        public short Accuracy { get; set; } = 1;

        public List<Xscope.Chanle.ChanlePoint> mData = new List<Chanle.ChanlePoint>(); //通道实时数据列表

        [NonSerialized]
        public List<Xscope.Chanle.ChanlePoint> mData2 = new List<ChanlePoint>(); //通道处理后的数据列表

    }
}
