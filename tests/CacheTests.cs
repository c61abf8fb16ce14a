/*
 * Checks the JArray, DateTime and TextBox extensions from Cache. Filter and Map must return new
 * arrays and leave the source as it was, while Remove must change the source in place. AddTime and
 * ParseUniversal are checked on fixed dates, and SetText is checked on the shared UI thread from
 * Ui.
 */
using Cache;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class CacheTests
    {
        static JArray Numbers() => new JArray(1, 2, 3, 2);

        [Fact]
        public void FilterAndMapReturnNewArraysAndLeaveTheSource()
        {
            JArray source = Numbers();
            Assert.Equal(new JArray(2, 2), source.Filter(t => (int)t == 2));
            Assert.Equal(new JArray("1", "2", "3", "2"), source.Map(t => t.ToString()));
            Assert.Equal(Numbers(), source);
        }

        [Fact]
        public void RemoveDropsTheFirstMatchOnly()
        {
            JArray source = Numbers();
            source.Remove(t => (int)t == 2);
            Assert.Equal(new JArray(1, 3, 2), source);
        }

        [Fact]
        public void AddTimeAddsHoursAndMinutesOnly()
        {
            var start = new DateTime(2024, 1, 15, 9, 0, 0);
            // Adding 1 day, 2 h, 30 min and 45 s to 09:00 must give 11:30 on the same day, so the
            // day and the seconds are expected to be dropped.
            Assert.Equal(new DateTime(2024, 1, 15, 11, 30, 0), start.AddTime(new TimeSpan(1, 2, 30, 45)));
        }

        [Fact]
        public void ParseUniversalReadsAZonelessStringAsUtcAndReturnsLocalTime()
        {
            // The string has no zone. The test compares the value converted back to UTC, so it
            // holds whatever the machine's offset is.
            DateTime parsed = DateTime.Now.ParseUniversal("2024-01-15 10:00");
            Assert.Equal(DateTimeKind.Local, parsed.Kind);
            Assert.Equal(new DateTime(2024, 1, 15, 10, 0, 0, DateTimeKind.Utc), parsed.ToUniversalTime());
        }

        [Fact]
        public void SetTextChangesTheTextWithoutRaisingTextChanged()
        {
            // The TextBox is made and used on the UI thread, where its events are raised.
            Ui.Invoke(() =>
            {
                var box = new TextBox { Text = "old" };
                int raised = 0;
                box.TextChanged += (s, e) => raised++;
                box.SetText("new");
                Assert.Equal("new", box.Text);
                Assert.Equal(0, raised);
            });
        }
    }
}
