/*
 * Entity for one Anlage row: piece-count and date interval settings, warning and error thresholds,
 * status flags and audit fields, plus navigation collections to its Station, Wartung and MesAnlage
 * rows. The Station and Wartung types point back through their own anlage properties.
 */
using System;
using System.Collections.Generic;

namespace AutonomousMaintenance
{
    public class Anlage
    {
        /// <summary>
        /// Starts each collection as an empty HashSet, so code can add child rows to a new Anlage,
        /// or iterate over them, without a null check.
        /// </summary>
        public Anlage()
        {
            this.station = new HashSet<Station>();
            this.wartung = new HashSet<Wartung>();
            this.mesanlage = new HashSet<MesAnlage>();
        }

        public int id { get; set; }
        public string name { get; set; }
        public string equipment { get; set; }
        public string auftragNr { get; set; }
        /// <summary>
        /// Counts, intervals and thresholds are nullable decimals, so code reading them must handle
        /// a null column as well as zero.
        /// </summary>
        public Nullable<decimal> jahresStueck { get; set; }
        public Nullable<decimal> aktuelleStueck { get; set; }
        public Nullable<decimal> wartungStueckIntervall { get; set; }
        public Nullable<decimal> wartungDateIntervall { get; set; }
        public Nullable<decimal> lastWartungStueck { get; set; }
        public Nullable<System.DateTime> lastWartungDate { get; set; }
        public Nullable<decimal> wartungStueckWarnung { get; set; }
        public Nullable<decimal> wartungStueckFehler { get; set; }
        public Nullable<decimal> wartungDateWarnung { get; set; }
        public Nullable<bool> auswertung { get; set; }
        public Nullable<bool> status { get; set; }
        public Nullable<bool> subMenu { get; set; }
        public Nullable<int> wartungArt { get; set; }
        public string wartungsPlanLink { get; set; }
        public string produkte { get; set; }
        public Nullable<int> intervallDateUnit { get; set; }
        public Nullable<int> warnungDateUnit { get; set; }
        public Nullable<int> wartungUeberfaellig { get; set; }
        public Nullable<bool> mailSent { get; set; }
        public Nullable<System.DateTime> createDate { get; set; }
        public Nullable<System.DateTime> timestamp { get; set; }
        public string user { get; set; }
        /// <summary>
        /// Both ids are plain ints, so a new Anlage carries 0 in each until one is assigned.
        /// </summary>
        public int panelFormatId { get; set; }
        public int abteilungId { get; set; }

        public virtual ICollection<Station> station { get; set; }
        public virtual ICollection<Wartung> wartung { get; set; }
        public virtual ICollection<MesAnlage> mesanlage { get; set; }
    }
}
