/*
 * Holds one timing record: a duration, an object size and an iteration count. The duration setter
 * replaces any negative value with 1 ms, so a stored duration is never negative.
 */
namespace Common.Services
{
    public class TimeEstimateData
    {
        private System.TimeSpan fileEstimatedTime;
        public System.TimeSpan FileEstimatedTime
        {
            get => fileEstimatedTime;
            set
            {
                fileEstimatedTime = value;
                if (fileEstimatedTime.TotalMilliseconds < 0)
                {
                    fileEstimatedTime = new System.TimeSpan(0, 0, 0, 0, 1);
                }
            }
        }
        public long Size { get; set; }
        public int NumberOfIterations { get; set; }
    }

}
