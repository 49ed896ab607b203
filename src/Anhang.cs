/*
 * Entity row holding a named byte array with timestamp and user; nullable station_id and
 * wartung_id let it belong to a Station, a Wartung, both or neither.
 */
using System;

namespace AutonomousMaintenance
{
    public class Anhang
    {
        public int id { get; set; }
        public string name { get; set; }
        public byte[] file { get; set; }
        public Nullable<System.DateTime> timestamp { get; set; }
        public string user { get; set; }
        public Nullable<int> wartung_id { get; set; }
        public Nullable<int> station_id { get; set; }
    
        public virtual Station station { get; set; }
        public virtual Wartung wartung { get; set; }
    }
}
