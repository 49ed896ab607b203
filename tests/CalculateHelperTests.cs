/*
 * Checks CalculateHelper's two results on stations built in memory, with one helper for each kind
 * of interval, including the cases where a missing value or a zero interval gives 0 or an empty
 * string.
 */
using System;
using AutonomousMaintenance.Common;
using Xunit;

namespace AutonomousMaintenance.Tests
{
    public class CalculateHelperTests
    {
        private static Station ByDate(int interval, int unit, DateTime? last)
        {
            return new Station { wartungArt = 1, wartungDateIntervall = interval, intervallDateUnit = unit, lastWartungDate = last };
        }

        /// <summary>
        /// Stations built here count by pieces: 300 now less 100 at the last maintenance gives 200
        /// done, so an interval of 400 is half used and a zero interval gives 0 instead of a
        /// division.
        /// </summary>
        private static Station ByPieces(decimal? interval, decimal? jahresStueck)
        {
            return new Station { wartungArt = 0, wartungStueckIntervall = interval, lastWartungStueck = 100, anlage = new Anlage { aktuelleStueck = 300, jahresStueck = jahresStueck } };
        }

        [Fact]
        public void CalcPercent_by_date_by_pieces_and_0_where_a_value_is_missing()
        {
            Assert.Equal(50, ByDate(10, 0, DateTime.Now.AddDays(-5)).Percent);
            // One week of interval against 14 days since the last date gives 200, an overdue
            // station.
            Assert.Equal(200, ByDate(1, 1, DateTime.Now.AddDays(-14)).Percent);
            Assert.Equal(50, ByPieces(400, null).Percent);

            Assert.Equal(0, ByDate(10, 0, null).Percent);
            Assert.Equal(0, ByPieces(0, null).Percent);
            Assert.Equal(0, new Station { wartungArt = 0, wartungStueckIntervall = 400, lastWartungStueck = 100 }.Percent);
        }

        [Fact]
        public void CalcNextWartungTime_by_date_and_by_pieces_at_the_yearly_rate()
        {
            Assert.Equal("15.03.2026", CalculateHelper.CalcNextWartungTime(ByDate(2, 2, new DateTime(2026, 1, 15))));
            Assert.Equal("15.01.2028", CalculateHelper.CalcNextWartungTime(ByDate(2, 3, new DateTime(2026, 1, 15))));
            // With 200 pieces left and 365 a year, the rate is one piece a day, so the due date is
            // 200 days from today; a null yearly rate gives the empty string.
            Assert.Equal(DateTime.Today.AddDays(200).ToString("dd.MM.yyyy"), CalculateHelper.CalcNextWartungTime(ByPieces(400, 365)));
            Assert.Equal("", CalculateHelper.CalcNextWartungTime(ByPieces(400, null)));
        }
    }
}
