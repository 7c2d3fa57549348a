/*
 * Unit tests for the scope model. They cover range arithmetic, how samples become screen points,
 * cycling the channel selection, holding samples while suspended, the view model's run-state
 * notifications and the cursor readout. Each test builds its own ScopeModel with a channel count
 * and adds ChanlePoint samples to a channel. It sets the x range with X_ShowAll or RangeX before
 * UpdataScreenData, which is expected to return true and fill each channel's ScreenData. No test
 * shares state with another.
 */
using System.Linq;
using System.Windows;
using Xscope.Chanle;
using Xscope.Model;
using Xunit;

namespace WELRONOR.Tests
{
    public class ScopeTests
    {
        [Fact]
        public void RangeDistanceFollowsItsEnds()
        {
            var range = new XScope.Data.Range(10, 110);
            // From moves from 10 to 50 while the other end stays at 110, so the derived values
            // must follow: Distance 110 − 50 = 60, and Min is the new From of 50.
            range.From += 40;
            Assert.Equal(60, range.Distance);
            Assert.Equal(50, range.Min);
        }

        [Fact]
        public void SamplesBecomeScreenPointsAcrossTheWidth()
        {
            var scope = new ScopeModel(1);
            scope.RenderSize = new Size(400, 200);
            for (int i = 0; i < 300; i++)
            {
                // i % 50 gives a sawtooth 0…49 repeated six times, so index 0 holds the lowest
                // value and index 49 the highest.
                scope.Add(0, new ChanlePoint { v = i % 50 });
            }
            // The x range must cover all 300 samples before the screen data is built, or not every
            // sample maps into the width.
            scope.X_ShowAll();

            Assert.True(scope.UpdataScreenData());
            var points = scope.ChanleList[0].ScreenData;
            Assert.Equal(300, points.Count);
            Assert.Equal(0, points[0].x);
            // Spread over a 400-pixel width, the last of 300 points should land at the right edge;
            // the 395–401 window allows for rounding.
            Assert.InRange(points[299].x, 395, 401);
            // Screen y grows downward, so value 49 at index 49 must sit above value 0 at index 0.
            Assert.True(points[49].y < points[0].y);
        }

        [Fact]
        public void AfterARangeChangeTheTraceStillSpansTheWidth()
        {
            var scope = new ScopeModel(1);
            scope.RenderSize = new Size(400, 200);
            for (int i = 0; i < 2000; i++)
            {
                scope.Add(0, new ChanlePoint { v = i });
            }
            // Setting RangeX directly instead of calling X_ShowAll must still put the last of 2000
            // samples, index 1999, within about ten pixels of the right edge.
            scope.RangeX = new XScope.Data.Range(0, 2000);

            Assert.True(scope.UpdataScreenData());
            Assert.InRange(scope.ChanleList[0].ScreenData.Last().x, 390, 401);
        }

        [Fact]
        public void NextChannelSelectsTheFollowingOne()
        {
            var scope = new ScopeModel(3);
            scope.SetChanleIsSelect(1);
            // After one step only index 1 is selected.
            scope.SelctNextChanle();
            Assert.Equal(new[] { false, true, false }, scope.ChanleList.Select(c => c.IsSlect));
            scope.SelctNextChanle();
            // These two steps go to index 2 and then wrap past the last channel back to index 0.
            scope.SelctNextChanle();
            Assert.True(scope.ChanleList[0].IsSlect);
        }

        [Fact]
        public void PointsHeldWhileSuspendedJoinTheChannelInOrderOnResume()
        {
            var scope = new ScopeModel(1);
            var toolBar = new ToolBarModel(scope);
            toolBar.SetScopeRunState(run_state.Suspend);
            scope.Add(0, new ChanlePoint { v = 1 });
            scope.Add(0, new ChanlePoint { v = 2 });
            // While suspended, added samples are held back and the channel's length stays 0.
            Assert.Equal(0, scope.GetChanleDataLenght(0));
            toolBar.SetScopeRunState(run_state.Run);
            scope.Add(0, new ChanlePoint { v = 3 });

            var data = scope.ChanleList[0].Chanles.mData;
            // The two held samples join ahead of the one added after resuming, in order, numbered
            // 0, 1, 2.
            Assert.Equal(new[] { 0, 1, 2 }, data.Select(p => p.Index));
            Assert.Equal(new[] { "1", "2", "3" }, data.Select(p => p.vStr));
        }

        [Fact]
        public void ChoosingARunStateTellsTheBindingsOfAllThree()
        {
            var toolBar = new Xscope.ViewModel.ToolBarViewModel(new ScopeModel(1));
            // Stop is set before the handler is attached, so only the notifications caused by
            // choosing Run are recorded.
            toolBar.Stop = true;
            var raised = new System.Collections.Generic.List<string>();
            toolBar.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            toolBar.Run = true;

            Assert.True(toolBar.Run);
            Assert.False(toolBar.Stop);
            // The names are sorted because only the set of raised names is checked, not their
            // order.
            Assert.Equal(new[] { "Run", "Stop", "Suspend" }, raised.OrderBy(n => n));
        }

        [Fact]
        public void TheCursorReadoutOfAChannelWithAUnitIsScaled()
        {
            var scope = new ScopeModel(1);
            scope.InitScopeChanleName(0, 0x2000, "speed", "rpm", 10);
            scope.RenderSize = new Size(300, 200);
            // the mouse over a scope with no samples yet draws no readout
            scope.mousePointCur = new Point(50, 10);
            using (var bitmap = new System.Drawing.Bitmap(300, 200))
            using (var g = System.Drawing.Graphics.FromImage(bitmap))
            {
                // With no samples, drawing the cursor must finish without error.
                scope.DrawCursor(g);
            }
            foreach (float v in new[] { 10f, 20f, 30f })
            {
                scope.Add(0, new ChanlePoint { v = v, t = System.DateTime.Now });
            }
            scope.X_ShowAll();
            scope.UpdataScreenData();
            // The cursor is put on the screen x of the third sample, which holds 30.
            scope.mousePointCur = new Point(scope.ChanleList[0].ScreenData[2].x, 10);
            using (var bitmap = new System.Drawing.Bitmap(300, 200))
            using (var g = System.Drawing.Graphics.FromImage(bitmap))
            {
                scope.DrawCursor(g);
            }
            // The raw value 30 is expected to read as 3 with the channel's unit appended.
            Assert.Equal("3rpm", scope.ChanleList[0].MouseValue);
            Assert.Equal("2rpm", scope.ChanleList[0].RelativeValue);
        }
    }
}
