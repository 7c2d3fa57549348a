/*
 * Central oscilloscope model: it owns the channel list, the visible X and Y ranges, the render
 * size and the derived pixel scale, and turns them into a WPF bitmap. Samples enter through Add,
 * and UpdataScreenData picks the window of sample indices to show and asks each channel for its
 * screen data. DrawScope then paints grid, waveforms and cursors through GDI+ into a
 * WriteableBitmap back buffer. Setting RangeX, RangeY or RenderSize recomputes ScaleGain and StepX
 * and pushes every value down to each channel helper. Nearly every member takes one static lock
 * shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Xscope.Com;
using XScope.Data;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Xscope.ComData;
using Xscope.Chanle;
using Xscope.Model;

namespace Xscope.Model
{
    /// <summary>
    /// 示波器总模型类
    /// </summary>
    public class ScopeModel : NotifyObject
    {
        #region 属性

        /// <summary>
        /// 通道数量
        /// </summary>
        public int ChannelCount { get { return ChanleList.Count; } }        

        /// <summary>
        /// 采样状态
        /// </summary>
        public static bool sampingFlag = false;

        public static string SelectMultiLanguage;

        /// <summary>
        /// 设置显示游标标志
        /// </summary>
        public bool ShowCursor { get; set; }

      

        /// <summary>
        /// 最终显示位置
        /// </summary>
        public Point mousePointCur = new Point(0, 0);

        /// <summary>
        /// Static, so one lock covers every ScopeModel. C# lock is reentrant, which lets the
        /// setters call CalcScale and other locking members on the same thread without deadlocking.
        /// </summary>
        private static readonly object _ScopeLock = new object();

        /// <summary>
        /// 运行状态
        ///     线程安全
        /// </summary>
        public run_state RunState
        {
            get
            {
                lock (_ScopeLock) {
                    return _runState;
                }
            }
            set
            {
                lock (_ScopeLock)
                {
                    _runState = value;
                }
            }
        }
        /// <summary>
        /// Starts as Run; because the field is static, setting RunState on one ScopeModel changes
        /// it for all of them.
        /// </summary>
        private static run_state _runState = run_state.Run;

        /// <summary>
        /// Passed unchanged to each shown channel's DrawData.
        /// </summary>
        public bool ShowEnd { get; set; } = false;

    
        /// <summary>
        /// //显示X轴范围
        ///      线程安全
        /// </summary> 
        public XScope.Data.Range RangeX
        {
            get
            {
                lock (_ScopeLock)
                {
                    return _RangeX;
                }
            }
            // Order matters here: the scale is recomputed first, which pushes ScaleGain and StepX
            // to the channels, and only then does the new range itself reach them.
            set
            {
                lock (_ScopeLock)
                {
                    _RangeX = value;
                    CalcScale();
                    //通知各通道显示X范围
                    if (ChanleList != null)
                    {
                        foreach (ChanleModelHelp dc in ChanleList)
                        {
                            dc.RangeX = _RangeX;
                        }
                    }
                }
            }
        }
        private XScope.Data.Range _RangeX = null;

        /// <summary>
        /// //显示Y轴范围
        ///     线程安全
        /// </summary>
        /// 
        public bool AutoScaleY { get; set; } = true;

        public XScope.Data.Range RangeY
        {
            get
            {
                lock (_ScopeLock)
                {
                    return _RangeY;
                }
            }
            // As with RangeX, a null value is stored, but CalcScale then leaves ScaleGain
            // unchanged until both ranges are set.
            set
            {
                lock (_ScopeLock)
                {
                    _RangeY = value;
                    CalcScale();
                    //通知各通道显示Y范围
                    if (ChanleList != null)
                    {
                        foreach (ChanleModelHelp dc in ChanleList)
                        {
                            dc.RangeY = _RangeY;
                        }
                    }
                }
            }
        }
        private XScope.Data.Range _RangeY = null;

        /// <summary>
        /// 显示窗口尺寸
        ///     线程安全
        /// </summary>
        public Size RenderSize
        {
            get
            {
                lock (_ScopeLock)
                {
                    return _RenderSize;
                }
            }
            // LoadScopeData assigns this property to itself so that freshly created channels
            // receive the current size.
            set
            {
                lock (_ScopeLock)
                {
                    _RenderSize = value;
                    CalcScale();
                    //通知各通道绘图宽度
                    if (ChanleList != null)
                    {
                        foreach (ChanleModelHelp dc in ChanleList)
                        {
                            dc.RenderSize = _RenderSize;
                        }
                    }
                }
            }
        }
        private Size _RenderSize;

        public Size ScaleGain
        {
            get
            {
                lock (_ScopeLock)
                {
                    return _ScaleGain;
                }
            }
            // Only pushes the value to the channels. Unlike the range setters it does not call
            // CalcScale, so CalcScale can assign it without recursing.
            set
            {
                lock (_ScopeLock)
                {
                    _ScaleGain = value;
                    //通知各通道缩放信息
                    if (ChanleList != null)
                    {
                        foreach (ChanleModelHelp dc in ChanleList)
                        {
                            dc.ScaleGain = _ScaleGain;
                        }
                    }
                }
            }
        }
        private Size _ScaleGain;

        /// <summary>
        /// The width gain is pixels per sample gap (Distance - 1 gaps) and the height gain is
        /// pixels per Y unit. When samples are denser than one per pixel, StepX becomes the
        /// smallest whole step that brings the gain to at least 1. Width 800 with Distance 101
        /// gives 8 and StepX 1; with Distance 2001 it gives 0.4, so StepX is ceil(2.5) = 3 and
        /// gain.Width is 1.2. Missing ranges or a zero span leave ScaleGain and StepX unchanged.
        /// </summary>
        private void CalcScale()
        {
            lock (_ScopeLock)
            {
                if (RangeX == null || RangeY == null)
                {
                    return;
                }
                if (RangeX.Distance == 0 || RangeY.Distance == 0)
                {
                    return;
                }
                Size gain = new Size();
                gain.Width = RenderSize.Width / (RangeX.Distance - 1);
                gain.Height = RenderSize.Height / RangeY.Distance;

                int x = 1;
                if (gain.Width < 1)
                {
                    x = (int)Math.Ceiling(1.0 / gain.Width);
                    gain.Width = gain.Width * x;
                }
                else
                {
                    x = 1;
                }
                StepX = x;

                this.ScaleGain = gain;
            }
        }

        /// <summary>
        /// X轴步进,1/2/3...
        /// </summary>
        public int StepX
        {
            get
            {
                return _stepx;
            }
            // Pushed to every channel as Stepx; CalcScale sets it before ScaleGain.
            set
            {
                lock (_ScopeLock)
                {
                    _stepx = value;
                    //通知各通道
                    if (ChanleList != null)
                    {
                        foreach (ChanleModelHelp dc in ChanleList)
                        {
                            dc.Stepx = _stepx;
                        }
                    }
                }
            }
        }
        int _stepx = 1;

        /// <summary>
        /// 支持光标功能
        /// </summary>

         private CursorModel Cursor { get; set; } = new CursorModel();

        public ObservableCollection<ChanleModelHelp> ChanleList { get; set; } = new ObservableCollection<ChanleModelHelp>();

        #endregion

        #region 构造
        /// <summary>
        /// Starts with an empty channel list and no ranges, so CalcScale does nothing until RangeX
        /// and RangeY are both set. ClearChanle runs on the UI dispatcher and creates an
        /// Application if none exists.
        /// </summary>
        public ScopeModel()
        {
            ClearChanle();
        }

        /// <summary>
        /// RangeX is set while RangeY is still null, so CalcScale only does its work once RangeY is
        /// set. InitScopeChanle then sets both ranges again so the channels it creates receive
        /// them.
        /// </summary>
        public ScopeModel(int ChanleCount)
        {
            lock (_ScopeLock)
            {
                RangeX = new XScope.Data.Range(0, 100);
                RangeY = new XScope.Data.Range(0, 100);

                InitScopeChanle(ChanleCount);
            }
        }

        /// <summary>
        /// Replaces every channel with ChanleCount new helpers constructed with 0..ChanleCount-1.
        /// It then resets both ranges to 0..100, which recomputes the scale and pushes the ranges,
        /// ScaleGain and StepX to the new helpers; RenderSize is not pushed here.
        /// </summary>
        public void InitScopeChanle(int ChanleCount)
        {
            lock (_ScopeLock)
            {
                this.ChanleList.Clear();
                for (int i = 0; i < ChanleCount; i++)
                {
                    this.ChanleList.Add(new ChanleModelHelp(i));
                }

                RangeX = new XScope.Data.Range(0, 100);
                RangeY = new XScope.Data.Range(0, 100);
            }
        }

        // The lock is taken on the UI thread only, so a caller waiting for the UI thread holds no
        // lock that the UI thread (drawing, say) may be waiting for.
        public bool AddChanle(ChanleModelHelp chanleModel)
        {
            // Invoke needs a dispatcher, so an Application is created when none exists, and Invoke
            // then runs the delegate synchronously on that dispatcher's thread. Index is the list
            // position the channel is about to take, for example 3 when three channels already
            // exist.
            if(Application.Current == null)
            { 
                new Application(); 
            }
            Application.Current.Dispatcher.Invoke(delegate
            {
                lock (_ScopeLock)
                {
                    chanleModel.Index = ChanleList.Count();
                    this.ChanleList.Add(chanleModel);
                }
            });

            return true;
        }

        public void ClearChanle()
        {
            if (Application.Current == null)
            {
                new Application();
            }
            Application.Current.Dispatcher.Invoke(delegate
            {
                lock (_ScopeLock)
                {
                    this.ChanleList.Clear();
                }
            });
        }

        /// <summary>
        /// An index beyond the list is ignored. Name and DeviceAdr are written both to the stored
        /// channel data, which SaveToFile serialises, and to the helper that displays them.
        /// </summary>
        public void InitScopeChanleName(int index,int DeviceAdr,string Name, string Unit, short Accuracy)
        {
            lock (_ScopeLock)
            {
                if (index < ChanleList.Count())
                {
                    ChanleList[index].Chanles.DeviceAdr = DeviceAdr;                    
                    ChanleList[index].Chanles.Name = Name;
                    ChanleList[index].Chanles.Unit = Unit;
                    ChanleList[index].Chanles.Accuracy = Accuracy;

                    ChanleList[index].DeviceAdr = DeviceAdr;
                    ChanleList[index].Name = Name;
                }
            }           
        }
        #endregion

        #region 光标操作

        /// <summary>
        /// The cursor members here only forward to CursorModel under the scope lock, so cursor
        /// drags are serialised with drawing.
        /// </summary>
        public Cursor CursorMov()
        {
            lock (_ScopeLock)
            {
                return Cursor.CursorMov;
            }
        }

        public void ReleasedCursorMovObj()
        {
            lock (_ScopeLock)
            {
                this.Cursor.ReleasedCursorMovObj();
            }
        }

        public bool GetCursorMovObj(double x, double y)
        {
            lock (_ScopeLock)
            {
                return this.Cursor.GetCursorMovObj(x, y);
            }
        }

        public void SetCursorMovPos(ScopeModel obj, double x)
        {
            lock (_ScopeLock)
            {
                this.Cursor.SetCursorMovPos(obj, x);
            }
        }
       
        /// <summary>
        /// 光标位置
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public bool MouseIsInCursor(double x, double y)
        {
            lock (_ScopeLock)
            {
                return this.Cursor.IsInCursor(x, y);
            }
        }
        /// <summary>
        /// 计算光标的位置
        /// </summary>
        public void CalcCursorIndex()
        {
            // Takes no lock itself; DrawCursor calls it while holding the scope lock. Each channel
            // receives the pixel X of cursors A and B.
            if (ChannelCount > 0)
            {
                double Acursor = this.Cursor.CursorA.X;
                double Bcursor = this.Cursor.CursorB.X;
                foreach (ChanleModelHelp cn in ChanleList)
                {
                    cn.GetCursorData(Acursor, Bcursor);
                }
            }
        }

        #endregion

        #region 通道相关

        /// <summary>
        /// Sets ShowOffset to the base stored by SetCurOffsetYBegin plus the truncated offset, so a
        /// base of 40 and OffsetVal -12.7 give 28. Callers therefore pass the total movement since
        /// that call, not an increment. The result of GetSlectedChanleIndex is used directly as a
        /// list index.
        /// </summary>
        public void SetCurOffsetY(double OffsetVal)
        {
            lock (_ScopeLock)
            {
                var curindex = GetSlectedChanleIndex();
                ChanleList[curindex].ShowOffset =
                   ChanleList[curindex].OffsetYBegin + (int)(OffsetVal);
            }
        }

        /// <summary>
        /// Applies to every channel marked selected, and the result is clamped to 0..1000; for
        /// example, 999.5 + 2 gives 1000.
        /// </summary>
        public void SetCurDataScale(double val)
        {
            lock (_ScopeLock)
            {
                foreach (ChanleModelHelp cn in ChanleList)
                {
                    if (cn.IsSlect)
                    {
                        cn.ShowYScale = cn.ShowYScale + val;

                        cn.ShowYScale = cn.ShowYScale < 0 ? 0 : cn.ShowYScale;
                        cn.ShowYScale = cn.ShowYScale > 1000 ? 1000 : cn.ShowYScale;
                    }
                }
            }
        }

        /// <summary>
        /// Records the current offset as the base that later SetCurOffsetY calls add to.
        /// </summary>
        public void SetCurOffsetYBegin()
        {
            var curindex = GetSlectedChanleIndex();

            lock (_ScopeLock)
            {
                ChanleList[curindex].OffsetYBegin = ChanleList[curindex].ShowOffset;
            }
        }

        /// <summary>
        /// Returns 0 for an index past the end of the list.
        /// </summary>
        public int GetChanleDataLenght(int index)
        {
            if (index < ChannelCount)
            {
                return ChanleList[index].GetDataLenght();
            }

            return 0;
        }

        /// <summary>
        /// Y轴自动范围
        /// </summary>
        public void Y_ShowAll()
        {
            // Every channel's scale is reset to 1 and its offset to 0, hidden channels included,
            // before the range is computed. Only shown channels contribute their Max and Min, and
            // with none shown RangeY stays as it was.
            lock (_ScopeLock)
            {
                List<float>  tmpchpoint_max = new List<float>();
                List<float>  tmpchpoint_min = new List<float>();
                

                foreach (ChanleModelHelp ch in ChanleList)
                {
                   ch.ShowYScale = 1;
                   ch.ShowOffset = 0;// 显示右移量
                    if (ch.ShowEn)
                    {
                        tmpchpoint_max.Add(ch.Max);
                        tmpchpoint_min.Add(ch.Min);
                    }
                }

                if(tmpchpoint_max.Count == 0 || tmpchpoint_min.Count == 0)
                {
                    return;
                }

                float ymax = tmpchpoint_max.Max();
                float ymin = tmpchpoint_min.Min();

                // A flat trace would give a zero span, which CalcScale rejects, so it is widened
                // by 10 each way. For example, all values at 3 give -7..13, and AutoScaleY then
                // adds 10% of 20 to give -9..15.
                if(ymax == ymin)
                {
                    ymax += 10;
                    ymin = ymin + (-10);
                }

                if (AutoScaleY)
                {
                    // With AutoScaleY the span gets a 10% margin on each side, so 0..50 becomes
                    // -5..55; otherwise the exact extremes are used. Assigning RangeY recomputes
                    // the scale and pushes it to the channels.
                    float r = (System.Math.Abs(ymax - ymin)) * 0.1f;
                    XScope.Data.Range tmpy = new XScope.Data.Range(ymin - r, ymax + r);
                    RangeY = tmpy;
                }
                else
                {
                    XScope.Data.Range tmpy = new XScope.Data.Range(ymin, ymax);
                    RangeY = tmpy;
                }         
            }
               
        }

        /// <summary>
        /// X轴自动范围
        /// </summary>
        public void X_ShowAll()
        {
            lock (_ScopeLock)
            {
                if (ChannelCount == 0) 
                {
                    return;
                }

                // The window follows channel 1's raw sample count with a floor of 20, so 7 samples
                // give 0..20 and 500 give 0..500.
                var count = ChanleList[0].Chanles.mData.Count;
                XScope.Data.Range tmpx = new XScope.Data.Range();
                tmpx.From = 0;
                tmpx.To = (count >= 20) ? count : 20;

                RangeX = tmpx;
            }
               
        }

        public int GetCurChanleDataLenght()
        {
            // The selected index wraps at the channel count, so 5 with 3 channels gives 2.
            var curindex = GetSlectedChanleIndex() % ChannelCount;

            return ChanleList[curindex].GetDataLenght();
        }

        /// <summary>
        /// 获取选中的通道索引，默认通道1
        /// </summary>
        /// <returns></returns>
        public int GetSlectedChanleIndex()
        {
            // Returns the first selected channel's Index minus one, in list order, or 0 when none
            // is selected. SelctNextChanle, SetCurOffsetY and SetCurOffsetYBegin use the result as
            // a list position.
            lock (_ScopeLock)
            {
                foreach (ChanleModelHelp m in ChanleList)
                {
                    if (m.IsSlect)
                    {
                        return m.Index - 1;
                    }
                }
                return 0;
            }
        }
        public void SetChanleIsSelect(int index)
        {
            // Selection is exclusive: all flags are cleared and only the channel whose Index
            // equals the argument is set. If no channel matches, nothing changes.
            lock (_ScopeLock)
            {
                foreach (ChanleModelHelp m in ChanleList)
                {
                    if (m.Index == index)
                    {
                        foreach (ChanleModelHelp n in ChanleList)
                        {
                            n.IsSlect = false;
                        }
                        m.IsSlect = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Legends are tested before data points, so a click on a legend wins over a nearby trace
        /// point. A click that hits neither leaves the selection unchanged.
        /// </summary>
        public void SelctChanleMouseClick(Point point)
        {
            if (ChannelCount == 0)
            {
                return;
            }

            lock (_ScopeLock)
            {
                int i = 0;
                //2.单击选中通道
                int index = (int)System.Math.Round((point.X / ScaleGain.Width));
                System.Math.Round(index * ScaleGain.Width);

                //2.1根据标签位置选
                foreach (ChanleModelHelp ch in ChanleList)
                {

                    if (ch.LegendText != null)
                    {
                        // The legend box starts at LegendPont, is 10 pixels wide per character of
                        // LegendText and 25 pixels tall, matching the rows DrawCursorMouse lays
                        // out. All its bounds are exclusive.
                        if(ch.LegendPont.X<point.X&& ch.LegendPont.Y <point.Y)
                         {  if( point.X < ch.LegendPont.X+ ch.LegendText.Length * 10)
                            {
                                if(point.Y< ch.LegendPont.Y+25)
                                {
                                    //先全部取消
                                    foreach (ChanleModelHelp n in ChanleList)
                                    {
                                        n.IsSlect = false;
                                    }
                                    ch.IsSlect = true;
                                    return;
                                }
                            }
                         }
                        
                    }
                }
                    //2.2根据点位置选
                    foreach (ChanleModelHelp ch in ChanleList)
                {

                    // Only the one screen point at the computed index is tested, and it counts as
                    // hit when the click is less than 8 pixels from it on both axes. Channels with
                    // too few points, or a negative index, are skipped.
                    if (index < ch.ScreenData.Count)
                    {
                        List<ScreenPoint> p2 = new List<ScreenPoint>();

                        if (index >= 0 )
                        {
                            
                            foreach (ScreenPoint xp in ch.ScreenData.GetRange(index,1))
                            {             
                                if (Math.Abs(xp.x - point.X) < 8 && Math.Abs(xp.y - point.Y) < 8)
                                {
                                    //先全部取消
                                    foreach (ChanleModelHelp n in ChanleList)
                                    {
                                        n.IsSlect = false;
                                    }
                                    ch.IsSlect = true;
                                    return;
                                }
                            }
                        }
                    }
                    i++;
                }
            }

        }

        /// <summary>
        /// With one channel the selection is toggled on and off. Otherwise it moves to the list
        /// position after GetSlectedChanleIndex and wraps to 0, so with 3 channels it goes from 2
        /// to 0.
        /// </summary>
        public void SelctNextChanle()
        {
            if (ChannelCount == 0)
            {
                return;
            }
            lock (_ScopeLock)
            {
                //只有一个通道操作
                if (ChannelCount == 1)
                {
                    ChanleList[0].IsSlect = !ChanleList[0].IsSlect;
                }
                else//其他选择下一个
                {
                    var curindex = (GetSlectedChanleIndex() + 1) % ChannelCount;

                    //取消所有
                    foreach (ChanleModelHelp ch in ChanleList)
                    {
                        ch.IsSlect = false;
                    }
                    ChanleList[curindex].IsSlect = true;
                }
            }
        }

        public void ShowAllChanle()
        {
            lock (_ScopeLock)
            {
                foreach (ChanleModelHelp ch in ChanleList)
                {
                    ch.ShowEn = true;
                }
            }
        }

        public void HideAllChanle()
        {
            lock (_ScopeLock)
            {
                foreach (ChanleModelHelp ch in ChanleList)
                {
                    ch.ShowEn = false;
                }
            }
        }

        #endregion

        #region 设置数据

        /// <summary>
        /// Drops each channel's raw samples, suspended buffer and screen points; the channels
        /// themselves and the ranges stay.
        /// </summary>
        public void Clear()
        {
            lock (_ScopeLock)
            {
                foreach (ChanleModelHelp ch in ChanleList)
                {
                    ch.Chanles.mData.Clear();
                    ch.SuspandData.Clear();
                    ch.ScreenData.Clear();
                }
            }
        }

        public void Add(int ch, Xscope.Chanle.ChanlePoint data)
        {
            lock (_ScopeLock)
            {
                // A sample for a channel number past the list is dropped.
                if (ch >= ChannelCount)
                {
                    return;
                }

                var chanle = ChanleList[ch].Chanles;
                var chanelHelp = ChanleList[ch];

                // In Suspend the sample is only buffered. In any other state, buffered samples are
                // appended first in arrival order and then the new one, each getting its position
                // as Index and v as text. With 10 stored and 2 buffered, they get Index 10 and 11
                // and the new sample gets 12.
                if (RunState == run_state.Suspend)
                {
                    chanelHelp.SuspandData.Add(data);
                }
                else
                {
                    chanelHelp.SuspandData.ForEach(p => { 
                        p.Index = chanle.mData.Count; 
                        p.vStr = p.v.ToString(); 
                        chanle.mData.Add(p);                       
                    });
                    chanelHelp.SuspandData.Clear();
                    data.Index = chanle.mData.Count;
                    data.vStr = data.v.ToString();
                    chanle.mData.Add(data);
                }
            }
        }

        #endregion

        #region 绘制波形

        public void DrawBgGd(System.Drawing.Graphics gr)
        {
            lock (_ScopeLock)
            {
                // Divides the area into 10 columns and 8 rows and draws only the 9 and 7 inner
                // lines; at width 800 the columns are 80 pixels apart.
                double gdWidth = RenderSize.Width / 10;
                double gdHeight = RenderSize.Height / 8;

                System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 70, 70, 70), 1);

                for (int i = 1; i < 10; i++)
                {
                    gr.DrawLine(p, (float)gdWidth * i, 0, (float)gdWidth * i, (float)RenderSize.Height);
                }
                for (int i = 1; i < 8; i++)
                {
                    gr.DrawLine(p, 0, (float)gdHeight * i, (float)RenderSize.Width, (float)gdHeight * i);
                }
                p.Dispose();
            }
        }

        public void DrawChanlesData(System.Drawing.Graphics gr)
        {
            lock (_ScopeLock)
            {
                foreach (ChanleModelHelp ch in ChanleList)
                {
                    if (ch.ShowEn)
                    {
                        ch.DrawData(gr, ShowEnd);
                    }
                }
            }
        }

        public void DrawCursor(System.Drawing.Graphics gr)
        {
            lock (_ScopeLock)
            {

                // The mouse crosshair and readouts are drawn in both modes. With cursors on, A and
                // B are drawn and each channel's cursor data is recomputed from their positions;
                // with cursors off, that data is cleared.
                if (ShowCursor)
                {
                    this.Cursor.DrawCursorMouse(gr, this);
                    this.Cursor.DrawCursorAB(gr, RenderSize);
                    this.CalcCursorIndex();
                }
                else
                {
                    this.Cursor.DrawCursorMouse(gr, this);
                    foreach (ChanleModelHelp ch in ChanleList)
                    {
                        ch.ClearCursorData();
                    }
                }

            }
        }

        /// <summary>
        /// 绘制整个波形
        ///     测试OK
        /// </summary>
        /// <returns></returns>
        public WriteableBitmap DrawScope()
        {
            WriteableBitmap wb = null;
            lock (_ScopeLock)
            {
                try
                {
                    // The GDI+ bitmap wraps the WriteableBitmap's back buffer, so drawing writes
                    // straight into it; Bgra32 and Format32bppArgb share the same byte order. The
                    // back buffer must stay locked while GDI+ draws, and the dirty rectangle is
                    // added before Unlock so WPF repaints the whole image.
                    wb = new WriteableBitmap((int)RenderSize.Width, (int)RenderSize.Height, 96, 96, PixelFormats.Bgra32, null);
                    wb.Lock();

                    using (System.Drawing.Bitmap img = new System.Drawing.Bitmap(
                           (int)wb.Width, (int)wb.Height, wb.BackBufferStride,
                           System.Drawing.Imaging.PixelFormat.Format32bppArgb, wb.BackBuffer))
                    {
                        // Later layers paint over earlier ones: grid first, then waveforms, then
                        // cursors.
                        using (System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(img))
                        {
                           
                            //1.背景网格
                            this.DrawBgGd(gr);

                            //2、各通道数据
                            this.DrawChanlesData(gr);

                            //3.游标
                            this.DrawCursor(gr);                          
                            gr.Flush();
                        }
                    }
                    wb.AddDirtyRect(new Int32Rect(0, 0, (int)wb.Width, (int)wb.Height));
                    wb.Unlock();
                }
                catch (Exception ex)
                {

                }
            }

            // If creating or drawing the bitmap throws, the exception is caught; when creation
            // itself failed, null is returned.
            return wb;
        }

        #endregion

        #region 1、更新屏幕数据

        /// <summary>
        /// 计测试OK
        /// </summary>
        /// <returns></returns>
        public bool UpdataScreenData()
        {
            // Returns false without touching the channels when there are none or the X span is
            // zero.
            lock (_ScopeLock)
            {
                if (ChanleList == null)
                {
                    return false;
                }

                if (ChannelCount == 0 || RangeX.Distance == 0)
                {
                    return false;
                }

                //通道全部 Y轴自动
                if (RunState == run_state.Run)
                {
                    // While running, Y is refitted on every refresh, which also resets each
                    // channel's scale and offset.
                    Y_ShowAll();//每次都需要计算Y轴范围
                }

                //通道1数据更新X轴
                int alllen = this.GetChanleDataLenght(0);
                int start = 0;
                int len = 0;

                // Channel 1's sample count decides the window for all channels. If everything
                // fits, all samples from 0 are shown, so 60 samples with Distance 100 give start 0
                // and len 60.
                if (alllen <= (int)RangeX.Distance)
                {
                    start = 0;
                    len = alllen;
                }
                else
                {
                    if (RunState == run_state.Run)
                    {
                        // While running, the window scrolls to the newest samples and RangeX's
                        // bounds are moved in place. For example, 250 samples with Distance 100
                        // give start 150, len 100 and RangeX 150..250.
                        start = alllen - (int)RangeX.Distance;
                        len = (int)RangeX.Distance;

                        RangeX.From = start;
                        RangeX.To = start + len;
                    }
                    else
                    {
                        // Otherwise the user's window is kept. A copy is clipped so its end does
                        // not pass the data, which leaves RangeX itself unchanged; a window of
                        // 300..400 over 350 samples has its To cut to 350.
                        XScope.Data.Range tmpx = new XScope.Data.Range(RangeX.From, RangeX.To);
                        if (tmpx.To >= alllen)
                        {
                            tmpx.To = alllen;
                        }
                        start = (int)tmpx.From;
                        len = (int)tmpx.Distance;
                    }
                }

                //获取各通道数据
                foreach (ChanleModelHelp ch in ChanleList)
                {
                    // Each channel builds its screen points from the same start and length.
                    ch.GetChanleData(start, len);
                }
                return true;
            }
        }

        public void LoadScopeData(List<ChanleModel> Chanles)
        {
            lock (_ScopeLock)
            {
                // Stops running first so refreshes no longer scroll or refit the view. The loaded
                // channels replace the helpers' data in file order, and then X and Y are fitted.
                // RenderSize and ScaleGain are assigned to themselves to run their setters, so the
                // new helpers receive the size and scale.
                this.RunState = run_state.Stop;
                this.InitScopeChanle(Chanles.Count);

                for (int i = 0; i < Chanles.Count; i++)
                {
                    this.ChanleList[i].Chanles = Chanles[i];
                    this.ChanleList[i].Name = Chanles[i].Name;
                    this.ChanleList[i].DeviceAdr = Chanles[i].DeviceAdr;
                }
                X_ShowAll();
                Y_ShowAll();
                RenderSize = RenderSize;
                ScaleGain = ScaleGain;
            }
        }

        public void SaveToFile(string filePathName)
        {
            lock (_ScopeLock)
            {
                // FileMode.Create replaces an existing file. The list holds each channel's stored
                // data in channel order, the same List<ChanleModel> that OpenScopeData in
                // ToolBarModel reads back.
                using (FileStream SW = new FileStream(filePathName, FileMode.Create))
                {
                    BinaryFormatter bf = new BinaryFormatter();

                    List<ChanleModel> chanles = new List<ChanleModel>();

                    foreach (ChanleModelHelp m in ChanleList)
                    {
                        chanles.Add(m.Chanles);
                    }

                    bf.Serialize(SW, chanles);
                    SW.Close();
                    SW.Dispose();
                }

            }
        }

        #endregion

        #region 2、设置、获取采样状态

        /// <summary>
        /// The sampling flag is static, so every instance reports the same state; ToolBarModel
        /// refuses to open a file while it is set.
        /// </summary>
        public bool GetSampingStatus()
        {
            return sampingFlag;
            
        }

        public void SetSampingStatus(bool a)
        {
            sampingFlag = a;
        }

        #endregion

        #region 3、设置、获取语言

        /// <summary>
        /// The language code is static and shared by all instances; ToolBarModel compares it with
        /// "EN", "ZH" and "RU".
        /// </summary>
        public string GetMultiLanguage()
        {
            return SelectMultiLanguage;
        }

        public void SetMultiLanguage(string a)
        {
            SelectMultiLanguage = a;
        }

        #endregion
    }
}
