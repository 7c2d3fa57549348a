namespace XScope.Data
{
    /// <summary>
    /// A span of an axis. Callers change From and To in place and read Distance afterwards,
    /// so Distance is computed, not stored.
    /// </summary>
    public class Range
    {
        public Range()
        {
        }

        public Range(double from, double to)
        {
            From = from;
            To = to;
        }

        public double From { get; set; }

        public double To { get; set; }

        public double Distance
        {
            get { return To - From; }
        }

        public double Min
        {
            get { return From; }
        }
    }
}
