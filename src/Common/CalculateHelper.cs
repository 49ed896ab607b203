using AutonomousMaintenance.Model;
using System;

namespace AutonomousMaintenance.Common
{
    /// <summary>
    /// How far a station is into its maintenance interval, and when the next maintenance is due.
    /// </summary>
    public static class CalculateHelper
    {
        /// <summary>
        /// The whole percent of the interval used up since the last maintenance, above 100 when
        /// overdue; 0 where a value it needs is missing or the interval is 0.
        /// </summary>
        public static int CalcPercent(Station station)
        {
            switch ((EWartungArt?)station.wartungArt)
            {
                case EWartungArt.Datum:
                    var dueDate = CalcDueDate(station);
                    if (dueDate == null || dueDate == station.lastWartungDate)
                        return 0;
                    var last = station.lastWartungDate.Value;
                    return (int)((DateTime.Now - last).TotalDays * 100 / (dueDate.Value - last).TotalDays);
                case EWartungArt.Stueck:
                    var done = CalcStueckSinceWartung(station);
                    if (done == null || station.wartungStueckIntervall.GetValueOrDefault() == 0)
                        return 0;
                    return (int)(done.Value * 100 / station.wartungStueckIntervall.Value);
            }
            return 0;
        }

        /// <summary>
        /// The date the next maintenance is due, as dd.MM.yyyy; by pieces, at the plant's yearly
        /// rate from today. Empty where a value it needs is missing.
        /// </summary>
        public static string CalcNextWartungTime(Station station)
        {
            DateTime? next = null;
            switch ((EWartungArt?)station.wartungArt)
            {
                case EWartungArt.Datum:
                    next = CalcDueDate(station);
                    break;
                case EWartungArt.Stueck:
                    var left = station.wartungStueckIntervall - CalcStueckSinceWartung(station);
                    var perDay = station.anlage?.jahresStueck / 365;
                    if (left != null && perDay > 0)
                        next = DateTime.Today.AddDays((double)(left.Value / perDay.Value));
                    break;
            }
            return next?.ToString("dd.MM.yyyy") ?? "";
        }

        private static decimal? CalcStueckSinceWartung(Station station)
        {
            return station.anlage?.aktuelleStueck - station.lastWartungStueck;
        }

        /// <summary>
        /// The last maintenance date plus the interval; intervallDateUnit is 0 for days, 1 for
        /// weeks, 2 for months and 3 for years.
        /// </summary>
        private static DateTime? CalcDueDate(Station station)
        {
            if (station.lastWartungDate == null || station.wartungDateIntervall == null)
                return null;
            var last = station.lastWartungDate.Value;
            var interval = (int)station.wartungDateIntervall.Value;
            switch (station.intervallDateUnit)
            {
                case 0: return last.AddDays(interval);
                case 1: return last.AddDays(interval * 7);
                case 2: return last.AddMonths(interval);
                case 3: return last.AddYears(interval);
            }
            return null;
        }
    }
}
