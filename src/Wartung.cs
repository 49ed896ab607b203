/*
 * Entity for one Wartung row with due and completion dates, percent, status and notes, linked
 * through nullable ids to an Anlage and a Station and owning a collection of Anhang rows.
 */
using System;
using System.Collections.Generic;

namespace AutonomousMaintenance
{
    public class Wartung
    {
        /// <summary>
        /// Starts anhang empty so attachments can be added before the row is saved.
        /// </summary>
        public Wartung()
        {
            this.anhang = new HashSet<Anhang>();
        }

        public int id { get; set; }
        public string auftragNr { get; set; }
        public Nullable<System.DateTime> faellig { get; set; }
        public Nullable<System.DateTime> abgeschlossen { get; set; }
        public Nullable<int> prozent { get; set; }
        public string mitarbeiter { get; set; }
        public string info { get; set; }
        public Nullable<bool> wartungNichtMoeglich { get; set; }
        public Nullable<int> status { get; set; }
        public Nullable<bool> tpm { get; set; }
        /// <summary>
        /// Both foreign keys are nullable, so a Wartung may hang on an Anlage, a Station or
        /// neither.
        /// </summary>
        public Nullable<int> anlage_id { get; set; }
        public Nullable<int> station_id { get; set; }
        public Nullable<System.DateTime> timestamp { get; set; }
        public string user { get; set; }

        public virtual Anlage anlage { get; set; }
        public virtual Station station { get; set; }
        public virtual ICollection<Anhang> anhang { get; set; }
    }
}
