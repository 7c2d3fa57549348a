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
                scope.Add(0, new ChanlePoint { v = i % 50 });
            }
            scope.X_ShowAll();

            Assert.True(scope.UpdataScreenData());
            var points = scope.ChanleList[0].ScreenData;
            Assert.Equal(300, points.Count);
            Assert.Equal(0, points[0].x);
            Assert.InRange(points[299].x, 395, 401);
            Assert.True(points[49].y < points[0].y);
        }
    }
}
