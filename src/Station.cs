/*
 * Entity for one Station row under an Anlage, with maintenance settings, audit fields and
 * collections of Wartung and Anhang rows. It adds the computed members WartungArt and Percent and
 * a free NextWartungTime string. WartungArt prefers the stored wartungArt column. Percent is
 * recomputed by CalculateHelper from the station's current values on every read.
 */
using AutonomousMaintenance.Common;
using AutonomousMaintenance.Model;
using System;
using System.Collections.Generic;

namespace AutonomousMaintenance
{
    public class Station
    {
        /// <summary>
        /// Fallback for WartungArt while wartungArt is null; the setter writes only here, so a
        /// non-null column value keeps overriding whatever was assigned.
        /// </summary>
        private EWartungArt _wartungArt;
        /// <summary>
        /// Reads from the mapped wartungArt column; where that is null, from the backing field.
        /// </summary>
        public EWartungArt WartungArt { get { return (EWartungArt?)wartungArt ?? _wartungArt; } set { _wartungArt = value; } }
        private int _percent;
        /// <summary>
        /// Each read calls CalculateHelper.CalcPercent(this), so the result follows whatever
        /// station fields that helper uses at the moment of reading.
        /// </summary>
        public int Percent { get { return CalculateHelper.CalcPercent(this); } set { _percent = value; } }
        public string NextWartungTime { get; set; }
        /// <summary>
        /// Empty HashSets let callers add Wartung or Anhang rows to a new Station without null
        /// checks.
        /// </summary>
        public Station()
        {
            this.wartung = new HashSet<Wartung>();
            this.anhang = new HashSet<Anhang>();
        }

        public int id { get; set; }
        public string name { get; set; }
        public string equipment { get; set; }
        public string auftragNr { get; set; }
        public Nullable<decimal> wartungStueckIntervall { get; set; }
        public Nullable<decimal> wartungDateIntervall { get; set; }
        public Nullable<decimal> lastWartungStueck { get; set; }
        public Nullable<System.DateTime> lastWartungDate { get; set; }
        public Nullable<decimal> wartungStueckWarnung { get; set; }
        public Nullable<decimal> wartungStueckFehler { get; set; }
        public Nullable<decimal> wartungDateWarnung { get; set; }
        public Nullable<bool> auswertung { get; set; }
        public Nullable<bool> status { get; set; }
        public Nullable<bool> tpm { get; set; }
        public Nullable<int> wartungArt { get; set; }
        public string wartungsPlanLink { get; set; }
        public Nullable<int> intervallDateUnit { get; set; }
        public Nullable<int> warnungDateUnit { get; set; }
        public Nullable<bool> mailSent { get; set; }
        public Nullable<System.DateTime> createDate { get; set; }
        public Nullable<System.DateTime> timestamp { get; set; }
        public string user { get; set; }
        /// <summary>
        /// Non-nullable, so every Station carries a parent Anlage id, 0 on a fresh instance.
        /// </summary>
        public int anlageId { get; set; }
        public int panelFormatId { get; set; }

        public virtual Anlage anlage { get; set; }
        public virtual ICollection<Wartung> wartung { get; set; }
        public virtual ICollection<Anhang> anhang { get; set; }
    }
}
