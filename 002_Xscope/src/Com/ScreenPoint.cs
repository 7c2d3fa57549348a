using System;

namespace Xscope.Com
{
    /// <summary>
    /// One drawn sample: its source index, value, time and text, plus the screen coordinates
    /// computed for it.
    /// </summary>
    public class ScreenPoint
    {
        public int Index;  //索引
        public double i;   //点的位置i         int        
        public double v;   //点的数据值v
        public DateTime t; //点产生的实时
        public string vStr; //数据显示的字符串

        /// <summary>
        /// False by default, so a point is skipped when drawn until it is marked valid.
        /// </summary>
        public bool DataEn = false; //点是否有效，无效跳过绘制

        //比例增益后的绘制坐标
        public double vTmp;
        public double x;
        public double y;
    }
}
