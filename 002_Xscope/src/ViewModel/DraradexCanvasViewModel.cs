/*
 * Links the canvas view to ScopeModel: it guards and forwards screen updates and drawing, hands
 * out queued Images under a lock, and turns mouse-wheel input into zooming or panning of RangeX
 * and RangeY, or into a change of the current channel's scale.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Xscope.Com;
using Xscope.Model;

namespace Xscope.ViewModel
{
    public class DraradexCanvasViewModel : NotifyObject
    {
        public ScopeModel Scp { get; set; }
        public readonly Object _ImageLock = new object();
        public List<Image> imageList = new List<Image>();
        public DraradexCanvasViewModel(ScopeModel scp)
        {
            this.Scp = scp;
        }
        /// <summary>
        /// Refuses to update when there are no channels, channel 0 holds fewer than 2 samples, or
        /// the render area has zero width or height.
        /// </summary>
        public bool UpdataScreenData()
        {
            if (Scp.ChannelCount == 0) return false;
            if (Scp.GetChanleDataLenght(0) < 2) return false;
            if (Scp.RenderSize.Width == 0 || Scp.RenderSize.Height == 0) return false;
            return Scp.UpdataScreenData();
        }
        public WriteableBitmap DrawScope()
        {
            return Scp.DrawScope();
        }
        /// <summary>
        /// Returns images in the order they were queued, but the last one is never removed: once a
        /// single image is left, it is returned on every call.
        /// </summary>
        public Image GetBitmp()
        {
            lock (_ImageLock)
            {
                if (imageList.Count == 0) return null;
                if (imageList.Count == 1) return imageList[0];
                Image bitmap = imageList[0];
                imageList.RemoveAt(0);
                return bitmap;
            }
        }

        public void ResetScale(System.Windows.Size RenderSize)
        {
            Scp.RenderSize = RenderSize;
        }
        /// <summary>
        /// A range ending below 10 is replaced by 0 to 10. The fields of the passed range are
        /// overwritten.
        /// </summary>
        private void SetHorizontalRange(XScope.Data.Range range)
        {
            if (range.To < 10)
            {
                range.From = 0;
                range.To = 10;
            }
            this.Scp.RangeX = range;
        }
        private void SetVerticalRange(XScope.Data.Range range)
        {
            this.Scp.RangeY = range;
        }
        /// <summary>
        /// Zooms around the pointer. For example, with RangeY 0 to 100, height 200 and pointer y
        /// 50, upPer is 0.25 and downPer 0.75. Zooming out (eDelta &lt; 0) sets To to 100 +
        /// 100*0.125*0.3 = 103.75 and From to 0 - 100*0.375*0.3 = -11.25. Zooming in moves both
        /// edges inward by the same amounts.
        /// </summary>
        public void Scal_VerticalRange(Point mousePoint, int eDelta, Size RenderSize)
        {
            double upPer = Math.Abs(mousePoint.Y) / RenderSize.Height;
            double downPer = (RenderSize.Height - Math.Abs(mousePoint.Y)) / RenderSize.Height;
            double upTmp = Scp.RangeY.To;
            double downTmp = Scp.RangeY.From;
            XScope.Data.Range ranges = Scp.RangeY;
            if (eDelta < 0)
            {
                upTmp += ranges.Distance * (upPer / 2) * 0.3;
                downTmp -= ranges.Distance * (downPer / 2) * 0.3;
            }
            else
            {
                upTmp -= ranges.Distance * (upPer / 2) * 0.3;
                downTmp += ranges.Distance * (downPer / 2) * 0.3;
            }
            ranges = new XScope.Data.Range(downTmp, upTmp);
            SetVerticalRange(ranges);
        }
        /// <summary>
        /// Works like the vertical zoom, except that From is kept at or above 0 when zooming out.
        /// The result is truncated to whole samples and applied only if it is at least 5 wide. If
        /// channel 0 is shorter than the new width, From resets to 0.
        /// </summary>
        public void Scal_HorizontalRange(Point mousePoint, int eDelta, Size RenderSize)
        {
            double leftPer = Math.Abs(mousePoint.X) / RenderSize.Width;
            double rigthPer = (RenderSize.Width - Math.Abs(mousePoint.X)) / RenderSize.Width;
            XScope.Data.Range ranges = new XScope.Data.Range(Scp.RangeX.From, Scp.RangeX.To);
            if (eDelta < 0)
            {
                ranges.From -= Scp.RangeX.Distance * (leftPer / 2) * 0.3;
                ranges.From = ranges.From < 0 ? 0 : ranges.From;
                ranges.To += Scp.RangeX.Distance * (rigthPer / 2) * 0.3;
            }
            else
            {
                ranges.From += Scp.RangeX.Distance * (leftPer / 2) * 0.3;
                ranges.To -= Scp.RangeX.Distance * (rigthPer / 2) * 0.3;
            }
            if (ranges.Distance >= 5)
            {
                Scp.RangeX.From = (int)ranges.From;
                Scp.RangeX.To = (int)ranges.To;
            }
            if (Scp.GetChanleDataLenght(0) < Scp.RangeX.Distance) Scp.RangeX.From = 0;
            SetHorizontalRange(Scp.RangeX);
        }
        public void Scal_Y_ShowChange(Point mousePoint, int eDelta, Size RenderSize)
        {
            if (eDelta < 0)
            {
                Scp.SetCurDataScale(-0.2);
            }
            else
            {
                Scp.SetCurDataScale(0.2);
            }
        }
        /// <summary>
        /// Panning is ignored while the scope is running. The step is one twentieth of the width,
        /// and at least 1: a width of 100 moves 5, a width of 15 moves 1. A move that would take
        /// From below 0 is cancelled.
        /// </summary>
        public void Mov_HorizontalRange(Point mousePoint, int eDelta, Size RenderSize)
        {
            if (Scp.RunState == run_state.Run) return;
            XScope.Data.Range ranges = new XScope.Data.Range(Scp.RangeX.From, Scp.RangeX.To);
            int moveUnit = (int)(ranges.Distance / 20);
            moveUnit = moveUnit == 0 ? 1 : moveUnit;
            if (eDelta < 0)
            {
                ranges.From += moveUnit;
                ranges.To += moveUnit;
            }
            else
            {
                ranges.From -= moveUnit;
                ranges.To -= moveUnit;
                if (ranges.From < 0)
                {
                    ranges = new XScope.Data.Range(Scp.RangeX.From, Scp.RangeX.To);
                };
            }
            if (ranges.Distance >= 5)
            {
                Scp.RangeX.From = (int)ranges.From;
                Scp.RangeX.To = (int)ranges.To;
            }
            if (Scp.GetChanleDataLenght(0) < Scp.RangeX.Distance) Scp.RangeX.From = 0;
            SetHorizontalRange(Scp.RangeX);
        }
    }
}
