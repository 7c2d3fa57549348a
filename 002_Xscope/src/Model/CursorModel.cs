/*
 * Holds two measurement cursors, A and B, plus the one currently being dragged, and draws the
 * mouse crosshair with per-channel readouts. Hit tests in the top 30-pixel strip decide which
 * cursor is hovered or grabbed: GetCursorMovObj stores the grabbed cursor in CursorMov,
 * SetCursorMovPos moves it, and ReleasedCursorMovObj drops it. DrawCursorMouse reads ScopeModel's
 * mouse position, scale gain and each channel's screen points. It writes MouseValue,
 * RelativeValue, LegendPont and LegendText back to the channels, and ScopeModel later uses these
 * for click selection.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using Xscope.Chanle;
using Xscope.Com;

namespace Xscope.Model
{
  public  class CursorModel
    {
        public Cursor CursorA { get; set; } = new Cursor("A", 200);
        public Cursor CursorB { get; set; } = new Cursor("B", 400);
        /// <summary>
        /// The cursor grabbed by GetCursorMovObj, or null when nothing is being dragged; while it
        /// is null, SetCursorMovPos does nothing.
        /// </summary>
        public Cursor CursorMov { get; set; }

        public CursorModel()
        {
        }
        /// <summary>
        /// Recomputed from the width on every draw. For example, a width of 800 gives A the limits
        /// 10..770 and B the limits 30..790, keeping the two bands offset by 20 pixels.
        /// </summary>
        void SetCursorMaxMin(double width)
        {
            CursorA.Xmin = 10;
            CursorA.Xmax = (float)width - 30;
            CursorB.Xmin = 30;
            CursorB.Xmax = (float)width - 10;
        }
        public void DrawCursorAB(Graphics gr, System.Windows.Size RenderSize)
        {
            SetCursorMaxMin(RenderSize.Width);
            CursorA.DrawCursor(gr, RenderSize.Height);
            CursorB.DrawCursor(gr, RenderSize.Height);
        }
        public bool IsInCursor(double x, double y)
        {
            // Both hover flags are cleared first, so after the call at most one cursor is marked,
            // and none is marked on a miss.
            CursorA.IsMouseOn = false;
            CursorB.IsMouseOn = false;
            // Only the 30-pixel strip at the top counts as the cursor handle. The hit zone is
            // strictly within 5 pixels of a cursor's X, and A is tested first so it wins where the
            // two overlap.
            if (y > 30) return false;
            if (x > CursorA.X - 5 && x < CursorA.X + 5 )
            {
                CursorA.IsMouseOn = true;
                return true;
            }
            if (x > CursorB.X - 5 && x < CursorB.X + 5)
            {
                CursorB.IsMouseOn = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The obj argument is not used; the new position comes from x alone.
        /// </summary>
        public void SetCursorMovPos(ScopeModel obj, double x)
        {
            if (CursorMov != null)
            {
                CursorMov.X = (float)x;
            }
        }

        /// <summary>
        /// Uses the same hit test as IsInCursor; a miss leaves CursorMov as it was, so only
        /// ReleasedCursorMovObj ends a drag.
        /// </summary>
        public bool GetCursorMovObj(double x, double y)
        {
            if (y > 30) return false;
            if (x > CursorA.X - 5 && x < CursorA.X + 5)
            {
                CursorMov = CursorA;
                return true;
            }
            if (x > CursorB.X - 5 && x < CursorB.X + 5)
            {
                CursorMov = CursorB;
                return true;
            }
            return false;
        }

        public void ReleasedCursorMovObj()
        {
            CursorMov = null;
        }

        public void DrawCursorMouse(Graphics gr, ScopeModel obj)
        {
            Font font = new Font("Arial", 12);
            Brush drawWhite = new SolidBrush(Color.White);
            StringFormat drawformat = new StringFormat();

            //获取鼠标 (nothing is drawn until channel 1 has screen data)
            if (obj.mousePointCur.X > 0 && obj.mousePointCur.Y > 0 && obj.ChanleList[0].ScreenData.Count > 0)
            {
                //根据屏幕坐标，绘制鼠标
                int index = (int)(float)System.Math.Round((double)(obj.mousePointCur.X) / obj.ScaleGain.Width);
                Pen p = new Pen(Color.FromArgb(255, 200, 200, 200), 1);

                ScreenPoint sp = null;
                PointF[] CursorHLine = new PointF[2];
                PointF[] CursorVLine = new PointF[2];

                // index is the mouse X divided by the per-sample width and rounded, so X 83 with
                // ScaleGain.Width 8 gives 10. Past the last sample, the last point is used but the
                // vertical line stays under the mouse; otherwise the line snaps to the sample's x.
                if (index >= obj.ChanleList[0].ScreenData.Count)
                {
                    //获取最后一个数据的位置
                    sp = obj.ChanleList[0].ScreenData.Last();
                    CursorHLine[0] = new PointF(0, (float)obj.mousePointCur.Y);
                    CursorHLine[1] = new PointF((float)obj.RenderSize.Width, (float)obj.mousePointCur.Y);
                    CursorVLine[0] = new PointF((float)obj.mousePointCur.X, 0);
                    CursorVLine[1] = new PointF((float)obj.mousePointCur.X, (float)obj.RenderSize.Height);
                   

                }
                else
                {
                    //直接获取位置
                    sp = obj.ChanleList[0].ScreenData[index];
                    CursorHLine[0] = new PointF(0, (float)obj.mousePointCur.Y);
                    CursorHLine[1] = new PointF((float)obj.RenderSize.Width, (float)obj.mousePointCur.Y);
                    CursorVLine[0] = new PointF((float)sp.x, 0);
                    CursorVLine[1] = new PointF((float)sp.x, (float)obj.RenderSize.Height);                 

                }
                gr.DrawLine(p, CursorHLine[0], CursorHLine[1]);
                gr.DrawLine(p, CursorVLine[0], CursorVLine[1]);
                p.Dispose();

                // Elapsed time is measured from channel 1's first raw sample, not from the first
                // sample on screen. It is drawn with the sample's Index, 20 pixels above the
                // bottom edge.
                TimeSpan ts = sp.t - (obj.ChanleList[0].Chanles.mData.First().t);
                float bottom = (float)sp.x;
                string time = string.Format("dT={0}  [ {1} ]", ts.ToString(@"hh\:mm\:ss\.fff"), sp.Index);
                gr.DrawString(time, font, drawWhite, (float)bottom, (float)obj.RenderSize.Height - 20,
                  drawformat);


                if (obj.ChannelCount > 0)
                {
                    // linenum counts only channels whose legend is drawn, so the shown legends
                    // stack with no gaps at y = 30, 55, 80 and so on.
                    int linenum = 0;
                    foreach (ChanleModelHelp ch in obj.ChanleList)
                    {

                        ScreenPoint p2 = null;
                        if (ch.ScreenData.Count != 0)
                        {
                            // Each channel is read at channel 1's index and falls back to its own
                            // last point when it has fewer points.
                            if (index >= ch.ScreenData.Count)
                            {
                                p2 = ch.ScreenData.Last();//获取最后一个数据的位置
                            }
                            else
                            {
                                p2 = ch.ScreenData[index];//直接获取位置
                            }

                            ch.MouseValue = p2.vStr;
                            // RelativeValue is the change from the channel's first raw sample in
                            // Accuracy steps. For example, v 150 with a first v of 100 and
                            // Accuracy 10 gives "5" followed by the unit.
                            ch.RelativeValue = ((p2.v - ch.Chanles.mData[0].v) / ch.Chanles.Accuracy).ToString() + ch.Chanles.Unit;
                            if (ch.ShowEn)
                            {
                                // The placeholder is written into the point itself, so it stays in
                                // vStr after this draw.
                                if (p2.vStr.Equals("")) p2.vStr = "##.##";

                                Brush DrawBrush = new SolidBrush(ch.ChColor);
                                PointF d1 = new PointF((float)(sp.x + 20), (float)p2.y - 25);
                                gr.DrawString(p2.vStr, font, DrawBrush, d1.X, d1.Y, drawformat);

                                Font tmpfont = ch.IsSlect ? new Font("Arial", 13, FontStyle.Bold) : new Font("Arial", 12);
                                // LegendPont and LegendText are kept on the channel because
                                // ScopeModel.SelctChanleMouseClick hit-tests legends with them,
                                // using 10 pixels per character and a 25-pixel row.
                                ch.LegendPont = new PointF(25, (float)(++linenum) * 25 + 5);
                                if (ch.IsSlect)//被选中的通道显示尖头标识
                                {
                                    PointF LegendPont1 = new PointF(0f, ch.LegendPont.Y);
                                    gr.DrawString("☛", tmpfont, DrawBrush, LegendPont1, drawformat);
                                }
                                ch.LegendText = "[CH" + ch.Index.ToString() + "] " + ch.Name + "= " + p2.vStr;
                                gr.DrawString(ch.LegendText, tmpfont, DrawBrush, ch.LegendPont, drawformat);
                                //鼠标位置画一个圈圈
                                Pen drawPen = new Pen(ch.ChColor, 2);
                                gr.DrawArc(drawPen, (float)p2.x - 4, (float)p2.y - 4, 8, 8, 0f, 360f);
                                drawPen.Dispose();
                                tmpfont.Dispose();
                                DrawBrush.Dispose();
                            }
                            else
                            {
                                // A null LegendText marks a hidden channel's legend as absent, so
                                // a click can never select that channel by its legend.
                                ch.LegendText = null;
                            }

                        }

                    }//end for

                }//end if
            }
            // The shared font, brush and format are disposed on both paths, including when nothing
            // was drawn.
            font.Dispose();
            drawWhite.Dispose();
            drawformat.Dispose();
        }
    }
}
