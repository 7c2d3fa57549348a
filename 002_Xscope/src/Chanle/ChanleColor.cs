/*
 * Supplies a fixed palette of seven opaque System.Drawing colors, chosen by index, and falls back
 * to the first color when an index runs past the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Xscope.Chanle
{
    public class ChanleColor
    {
        List<System.Drawing.Color> ColorList = new List<System.Drawing.Color>();
        public ChanleColor(int Count)
        {
            ColorList.Add(System.Drawing.Color.FromArgb(255, 128, 0, 0));
            ColorList.Add(System.Drawing.Color.FromArgb(255, 255, 255, 0));
            ColorList.Add(System.Drawing.Color.FromArgb(255, 255, 0, 0));
            ColorList.Add(System.Drawing.Color.FromArgb(255, 0, 255, 127));
            ColorList.Add(System.Drawing.Color.FromArgb(255, 255, 0, 255));
            ColorList.Add(System.Drawing.Color.FromArgb(255, 0, 191, 255));
            ColorList.Add(System.Drawing.Color.FromArgb(255, 255, 255, 255));
        }

        public System.Drawing.Color GetColor(int index)
        {
            // An index at or past the end, such as 7 or 9, becomes 0 and returns the first color;
            // a negative index is not caught here, so the list lookup throws.
            if(index >= ColorList.Count)
            {
                index = 0;
            }
            return ColorList[index];
        }


    }
}
