/*
 * Entity for one MesAnlage row: a name, a nullable piece count and timestamp, two nullable Anlage
 * id columns and one anlage navigation property.
 */
using System;

namespace AutonomousMaintenance
{
    public class MesAnlage
    {
        public int id { get; set; }
        public string name { get; set; }
        public Nullable<int> prodstueck { get; set; }
        public Nullable<System.DateTime> timestamp { get; set; }
        public Nullable<int> anlageId { get; set; }
        public Nullable<int> anlage2Id { get; set; }

        public virtual Anlage anlage { get; set; }
    }
}
