using System;
using Xunit;

namespace BigBigData.Tests
{
    public class NewTimeZoneTests
    {
        [Fact]
        public void HKtimeZoneIsHongKongTimeNow()
        {
            // The site's clock is taken as UTC+8. One minute of slack covers the time between the
            // two clock reads.
            TimeSpan offset = new NewTimeZone().HKtimeZone() - DateTime.UtcNow.AddHours(8);

            Assert.True(Math.Abs(offset.TotalMinutes) < 1);
        }

        /// <summary>
        /// 2026 begins on a Thursday, so its last day falls in week 53. Week 1 of 2027 starts on
        /// Monday 4 January.
        /// </summary>
        [Theory]
        [InlineData(2026, 12, 31, 53)]
        [InlineData(2027, 1, 4, 1)]
        public void GetWeekNumberCountsFirstFourDayWeeksFromMonday(int year, int month, int day, int week)
        {
            Assert.Equal(week, NewTimeZone.GetWeekNumber(new DateTime(year, month, day)));
        }
    }
}
