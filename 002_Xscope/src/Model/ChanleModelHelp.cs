/*
 * Wraps one ChanleModel for the scope view and mirrors most settings into bindable properties that
 * raise PropertyChanged. GetChanleData takes a window of raw samples from Chanles.mData, keeps
 * every Stepx-th one and maps each to pixel coordinates in ScreenData. DrawData then draws
 * ScreenData with GDI+ under a lock shared by all channels. GetCursorData maps two pixel x
 * positions back through ScreenData to raw samples and publishes their time span and extremes as
 * strings. RangeY, RenderSize, ScaleGain, Stepx and ShowYScale must be set before GetChanleData,
 * and ScreenData must be filled before cursor or draw calls use it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Xscope.Chanle;
using Xscope.Com;

namespace Xscope.Model
{
    public class ChanleModelHelp : System.ComponentModel.INotifyPropertyChanged
    {
        private bool _ShowInv;
        private int _DeviceAdr;
        private int _ShowOffset;
        private string _Name;
        private bool _IsSlect;
        private string _MouseValue;
        private string _RelativeValue;
        private int _ChIndex;
        public List<ChanlePoint> SuspandData { get; set; } = new List<ChanlePoint>();
        /// <summary>
        /// Rebuilt from scratch on each GetChanleData call; drawing and cursor lookups read it.
        /// </summary>
        public List<ScreenPoint> ScreenData { get; set; } = new List<ScreenPoint>();
        /// <summary>
        /// Backing model. The constructors copy the name, device address or index into it as well
        /// as into this wrapper.
        /// </summary>
        public ChanleModel Chanles { get; set; } = new ChanleModel();
        //是否显示节点
        private bool _ShowEn = true;
        /// <summary>
        /// Supplies the channel colour. ChColor looks it up by the 1-based Index.
        /// </summary>
        private ChanleColor ColorList = new ChanleColor(20);
        public ChanleModelHelp(string Name, int DeviceId)
        {
            this.Name = Name;
            this.DeviceAdr = DeviceId;
            Chanles.Name = Name;
            Chanles.DeviceAdr = DeviceId;
        }
        public ChanleModelHelp() { }
        /// <summary>
        /// The Index setter stores the value as given while the getter adds 1, so new
        /// ChanleModelHelp(0) reads back Index 1 while Chanles.Index stays 0.
        /// </summary>
        public ChanleModelHelp(int index)
        {
            Index = index;
            Chanles.Index = index;
        }
        public XScope.Data.Range RangeX { get; set; }
        public XScope.Data.Range RangeY { get; set; }
        public System.Windows.Size RenderSize { get; set; }
        public System.Windows.Size ScaleGain { get; set; }
        /// <summary>
        /// Decimation step. GetChanleData advances its sampling loop by this value, so it must be
        /// at least 1.
        /// </summary>
        public int Stepx { get; set; }
        public int GetDataLenght()
        {
            return Chanles.mData.Count();
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Not a round trip: after Index = 3, reading Index gives 4, because the stored value is
        /// zero-based.
        /// </summary>
        public int Index
        {
            get { return _ChIndex + 1; }
            set
            {
                _ChIndex = value;
                if (this.PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Index"));
            }
        }
        public int DeviceAdr
        {
            get { return _DeviceAdr; }
            set
            {
                _DeviceAdr = value;
                if (this.PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("DeviceAdr"));
            }
        }
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                if (this.PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Name"));
            }
        }
        public bool IsSlect
        {
            get
            {
                return _IsSlect;
            }
            set
            {
                _IsSlect = value;
                if (this.PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsSlect"));
            }
        }

        /// <summary>
        /// DrawData takes its own parameter with this name, and that parameter decides whether end
        /// markers are drawn.
        /// </summary>
        public bool ShowEnd { get; set; }
        public bool ShowInv
        {
            get
            {
                return _ShowInv;
            }
            set
            {
                _ShowInv = value;
                if (this.PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowInv"));
            }
        }
        public System.Drawing.Color ChColor
        {
            get
            {
                return ColorList.GetColor(Index);
            }
        }
        public string MouseValue
        {
            get
            {
                return _MouseValue;
            }
            set
            {
                _MouseValue = value;
                if (this.PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("MouseValue"));
            }
        }
        public string RelativeValue
        {
            get
            {
                return _RelativeValue;
            }
            set
            {
                _RelativeValue = value;
                if (this.PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("RelativeValue"));
            }
        }
        public bool ShowEn
        {
            get
            {
                return _ShowEn;
            }
            set
            {
                _ShowEn = value;
                if (this.PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowEn"));
            }
        }
        public int ShowOffset
        {
            get
            {
                return _ShowOffset;
            }
            set
            {
                _ShowOffset = value;
                if (this.PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowOffset"));
            }
        }
        public int OffsetYBegin = 0;
        private double _ShowYScale;
        /// <summary>
        /// Truncates toward zero to one decimal: 1.27 becomes 1.2, and -0.35 becomes -0.3 because
        /// (int)(-3.5) is -3.
        /// </summary>
        public double ShowYScale
        {
            get
            {
                return _ShowYScale;
            }
            set
            {
                _ShowYScale = ((int)(value * 10)) / 10.0;
                if (this.PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowYScale"));
            }
        }
        /// <summary>
        /// Static, so it is shared by every channel instance. Only DrawData takes it, which keeps
        /// channels from drawing at the same time.
        /// </summary>
        private static readonly Object _ChanleLock = new object();
        /// <summary>
        /// Scans every raw sample on each read, and returns 0 when there are none. Min works the
        /// same way.
        /// </summary>
        public float Max
        {
            get
            {
                if (Chanles.mData.Count > 0)
                {
                    return Chanles.mData.Max(t => t.v);
                }
                return 0;
            }
        }
        public float Min
        {
            get
            {
                if (Chanles.mData.Count > 0)
                {
                    return Chanles.mData.Min(t => t.v);
                }
                return 0;
            }
        }
        public double Avg;
        public double Rms;
        public System.Drawing.PointF LegendPont { get; set; }
        public string LegendText { get; set; }
        #region ///关数据相关
        private string _timeSpanCursorStr;
        public string CursorTimeSpanStr
        {
            get { return _timeSpanCursorStr; }
            set
            {
                _timeSpanCursorStr = value;
                if (this.PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CursorTimeSpanStr"));
            }
        }
        private string _timeMeasurementCursorStr;
        public string CursorTimeMeasurementStr
        {
            get { return _timeMeasurementCursorStr; }
            set
            {
                _timeMeasurementCursorStr = value;
                if (this.PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CursorTimeMeasurementStr"));
            }
        }
        private string _CursorMaxStr;
        public string CursorMaxStr
        {
            get { return _CursorMaxStr; }
            set
            {
                _CursorMaxStr = value;
                if (this.PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CursorMaxStr"));
            }
        }
        private string _CursorMinStr;
        public string CursorMinStr
        {
            get { return _CursorMinStr; }
            set
            {
                _CursorMinStr = value;
                if (this.PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CursorMinStr"));
            }
        }
        #endregion
        /// <summary>
        /// a and b are pixel x positions. Dividing by ScaleGain.Width (pixels per screen point) and
        /// rounding up gives a ScreenData index, clamped to the last point. For example, with Width
        /// 2.5 and a = 6, 6 / 2.5 = 2.4, which rounds up to entry 3. The Index stored in each
        /// chosen screen point is then used as a position in Chanles.mData. ScreenData must hold at
        /// least one point, because Last() throws on an empty list.
        /// </summary>
        public void GetCursorData(double a, double b)
        {
            int leftIndex = (int)(float)Math.Ceiling(a / ScaleGain.Width);
            int rigthIndex = (int)(float)Math.Ceiling(b / ScaleGain.Width);
            ScreenPoint leftPoint = null;
            if (leftIndex >= ScreenData.Count)
            {
                leftPoint = ScreenData.Last();
            }
            else
            {
                leftPoint = ScreenData[leftIndex];
            }
            ScreenPoint rightPoint = null;
            if (rigthIndex >= ScreenData.Count)
            {
                rightPoint = ScreenData.Last();
            }
            else
            {
                rightPoint = ScreenData[rigthIndex];
            }
            int indexMax = Math.Max(leftPoint.Index, rightPoint.Index);
            int indexMin = Math.Min(leftPoint.Index, rightPoint.Index);
            // Both cursors resolve to the same sample, so there is no span to measure and
            // placeholders are shown.
            if (indexMax == indexMin)
            {
                this.CursorTimeSpanStr = "---";
                this.CursorTimeMeasurementStr = "---";
                this.CursorMaxStr = "---";
                this.CursorMinStr = "---";
                return;
            }
            // The count is indexMax - indexMin, so the sample at indexMax is left out: indexes 10
            // and 15 give samples 10 to 14.
            List<ChanlePoint> tmp = Chanles.mData.GetRange(indexMin, indexMax - indexMin);
            this.CursorTimeSpanStr = tmp.Last().t.Subtract(tmp.First().t).ToString(@"hh\:mm\:ss\.fff");
            this.CursorTimeMeasurementStr = tmp.First().t.ToString();
            // Shown with the same scaling as ScreenPoint.vStr: the raw value is divided by
            // Accuracy and the unit is appended.
            this.CursorMaxStr = (tmp.Max(x => x.v) / Chanles.Accuracy).ToString() + Chanles.Unit;
            this.CursorMinStr = (tmp.Min(x => x.v) / Chanles.Accuracy).ToString() + Chanles.Unit;
        }
        public void ClearCursorData()
        {
            this.CursorTimeSpanStr = "---";
            this.CursorTimeMeasurementStr = "---";
            this.CursorMaxStr = "---";
            this.CursorMinStr = "---";
        }
        private void ShowEndPiont(Graphics gr)
        {
            // Skips end markers when the average spacing is under 3 pixels. For example, 100
            // points ending at x = 250 give 2.5, so nothing is drawn.
            if (ScreenData.Last().x / ScreenData.Count < 3) return;
            Font drawFont = new Font("Arial", 16);
            SolidBrush drawBrush = new SolidBrush(System.Drawing.Color.White);
            StringFormat drawFormat = new StringFormat();
            System.Drawing.Pen penPoint = new System.Drawing.Pen(ChColor, 4f);
            ScreenData.ForEach(p =>
            {
                // Draws a short, 4-pixel-wide diagonal tick centred on each point.
                gr.DrawLine(penPoint, (float)p.x - 1, (float)p.y - 2, (float)p.x + 1, (float)p.y + 2);
            });
            penPoint.Dispose();
            drawFormat.Dispose();
            drawBrush.Dispose();
            drawFont.Dispose();
        }
        //绘制折线
        private void ShowDataLine(Graphics gr)
        {
            System.Drawing.Pen lineEnd;
            // The selected channel's line is drawn 3 pixels thick; other channels are 1 pixel.
            if (IsSlect)
            {
                lineEnd = new System.Drawing.Pen(ChColor, 3f);
            }
            else
            {
                lineEnd = new System.Drawing.Pen(ChColor, 1f);
            }
            List<PointF> listTmp = new List<PointF>();
            ScreenData.ForEach(p =>
            {
                ScreenPoint pTmp = p;
                PointF pRet = new PointF((float)pTmp.x, (float)pTmp.y);
                listTmp.Add(pRet);
            });
            PointF[] pValue = new PointF[listTmp.Count];
            Array.Copy(listTmp.ToArray(), pValue, listTmp.Count);
            gr.DrawLines(lineEnd, pValue);
            lineEnd.Dispose();
        }
        /// <summary>
        /// If the window is shorter than the data and runs past the end, it slides back to the last
        /// count samples: with 100 samples, index 90 and count 20, the range is 80 to 99. If count
        /// is at least the data length, it takes index to the end, or returns an empty list when
        /// index is past the end.
        /// </summary>
        private List<ChanlePoint> GetShowList(int index, int count)
        {
            List<ChanlePoint> chanleRet = new List<ChanlePoint>();
            if (count < Chanles.mData.Count)
            {
                if (index + count < Chanles.mData.Count)
                {
                    chanleRet = Chanles.mData.GetRange(index, count);
                }
                else
                {
                    chanleRet = Chanles.mData.GetRange(Chanles.mData.Count - count, count);
                }
            }
            else
            {
                if (index < Chanles.mData.Count)
                {
                    chanleRet = Chanles.mData.GetRange(index, Chanles.mData.Count - index);
                }
            }
            return chanleRet;
        }
        /// <summary>
        /// Example of the vertical mapping: v 50, ShowYScale 1.0, RangeY.Min 0, ScaleGain.Height 2,
        /// RenderSize.Height 400 and ShowOffset 10 give vTmp 50, then 100, then 400 - 100 = 300,
        /// and finally y 290. x depends only on the position after decimation, so the first shown
        /// sample is always at x 0, whatever index was.
        /// </summary>
        public void GetChanleData(int index, int count)
        {
            List<ChanlePoint> TmpData = GetShowList(index, count);
            List<ChanlePoint> TmpData1 = new List<ChanlePoint>();
            // Keeps positions 0, Stepx, 2*Stepx and so on: 10 samples with Stepx 3 keep positions
            // 0, 3, 6 and 9.
            for (int i = 0; i < TmpData.Count; i += this.Stepx)
            {
                TmpData1.Add(TmpData[i]);
            }
            this.ScreenData.Clear();
            for (int i = 0; i < TmpData1.Count; i++)
            {
                ScreenPoint pTmp = new ScreenPoint();
                ChanlePoint tmp = TmpData1[i];
                pTmp.Index = tmp.Index;
                pTmp.v = tmp.v;
                pTmp.t = tmp.t;
                pTmp.vStr = (tmp.v / Chanles.Accuracy).ToString() + Chanles.Unit;
                pTmp.x = i * this.ScaleGain.Width;               
                // Inversion negates the value before it is scaled, so the trace mirrors around
                // value 0 rather than around the middle of the view.
                if (ShowInv)
                {
                    pTmp.vTmp = -pTmp.v * ShowYScale;
                }
                else
                {
                    pTmp.vTmp = (pTmp.v) * ShowYScale;
                }
                pTmp.y = (pTmp.vTmp - RangeY.Min) * ScaleGain.Height;
                // Screen y grows downward, so the height from the bottom is subtracted from the
                // render height. A positive ShowOffset then lifts the trace.
                pTmp.y = RenderSize.Height - pTmp.y;
                pTmp.y = pTmp.y + -ShowOffset;
                this.ScreenData.Add(pTmp);
            }
        }
        /// <summary>
        /// Returns without drawing when there is no Graphics or no screen points.
        /// </summary>
        public void DrawData(Graphics gr, bool ShowEnd)
        {
            lock (_ChanleLock)
            {
                if (gr == null || this.ScreenData.Count == 0)
                {
                    return;
                }
                this.ShowDataLine(gr);
                if (ShowEnd) this.ShowEndPiont(gr);
            }
        }
    }
    /// <summary>
    /// Vertical measurement cursor with a name and a five-point handle polygon above it. X is
    /// clamped to Xmin..Xmax.
    /// </summary>
    public class Cursor
    {
        /// <summary>
        /// Field initializers run first, so points exists when X is set here. The start position is
        /// clamped to the default range of 20 to 500, and the handle is built at once.
        /// </summary>
        public Cursor(string Name, float x)
        {
            this.X = x;
            this.Name = Name;
        }
        public string Name;
        public bool IsMouseOn { get; set; }
        public int DataIndex { get; set; }
        private double x;
        public float Xmax { get; set; } = 500;
        public float Xmin { get; set; } = 20;
        public double X
        {
            get
            {
                // Clamps again on read, so changing Xmin or Xmax after a set still limits the
                // returned X. The handle polygon, however, keeps the x it was built with.
                if (x < Xmin)
                {
                    return Xmin;
                }
                else if (x > Xmax)
                {
                    return Xmax;
                }
                else
                {
                    return x;
                }
            }
            set
            {
                if (value < Xmin)
                {
                    x = Xmin;
                }
                else if (value > Xmax)
                {
                    x = Xmax;
                }
                else
                {
                    x = value;
                }
                // Handle shape: a tip at (x, 30), shoulders at y 25 and a top edge at y 0, 16
                // pixels wide. The cursor line starts from the tip.
                points.Clear();
                points.Add(new System.Drawing.PointF((float)x, 30.0f));
                points.Add(new System.Drawing.PointF((float)x - 8, 25.0f));
                points.Add(new System.Drawing.PointF((float)x - 8, 0));
                points.Add(new System.Drawing.PointF((float)x + 8, 0));
                points.Add(new System.Drawing.PointF((float)x + 8, 25.0f));
            }
        }
        public float Xbak { get; set; }
        public List<System.Drawing.PointF> points = new List<System.Drawing.PointF>();
        public List<System.Drawing.PointF> pointsFill = new List<System.Drawing.PointF>();
        /// <summary>
        /// A hovered cursor is drawn in lime with a 2-pixel pen, any other in light grey at 1
        /// pixel. The line runs from y 30 down to Height, and the name is written in yellow just
        /// left of X.
        /// </summary>
        public void DrawCursor(Graphics g, double Height)
        {
            Color ShowColor = System.Drawing.Color.Lime;
            System.Drawing.Brush brush;
            System.Drawing.Pen pen;
            if (IsMouseOn)
            {
                ShowColor = System.Drawing.Color.Lime;
                brush = new System.Drawing.SolidBrush(ShowColor);
                pen = new System.Drawing.Pen(ShowColor, 2);
            }
            else
            {
                ShowColor = System.Drawing.Color.FromArgb(255, 220, 220, 220);
                brush = new System.Drawing.SolidBrush(ShowColor);
                pen = new System.Drawing.Pen(ShowColor, 1);
            }
            Font drawFont = new Font("Arial", 12, System.Drawing.FontStyle.Bold);
            StringFormat drawFormat = new StringFormat();
            g.DrawLine(pen, (float)X, 30f, (float)X,(float) Height);
            g.DrawPolygon(pen, points.ToArray());
            using (System.Drawing.Brush nameBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Yellow))
            {
                g.DrawString(Name, drawFont, nameBrush, (float)X - 9, 4, drawFormat);
            }
            drawFormat.Dispose();
            drawFont.Dispose();
            pen.Dispose();
            brush.Dispose();
        }
    }
}
