using System;
using System.Collections.Generic;
using System.Linq;

namespace AutonomousMaintenance.ViewModel
{
    /// <summary>
    /// A station's maintenance records for WartungWindow, and the new record that
    /// WartungEditWindow fills in; the context stays open for lazy loading.
    /// </summary>
    public class WartungViewModel
    {
        private readonly MaintenanceManagerEntities db = new MaintenanceManagerEntities();

        public WartungViewModel(Station station)
        {
            Station = station == null ? null : db.Station.Find(station.id);
            Wartungen = db.GetAllWartungenByStation(station?.id).ToList();
            Wartung = new Wartung();
        }

        public Station Station { get; set; }
        public Action CloseAction { get; set; }
        public List<Wartung> Wartungen { get; set; }
        public Wartung Wartung { get; set; }

        /// <summary>
        /// Writes the new record for the station; unless the maintenance was not possible, the
        /// station's interval starts again from now and its plant's current piece count.
        /// </summary>
        public void Save()
        {
            var now = DateTime.Now;
            Wartung.station_id = Station.id;
            Wartung.anlage_id = Station.anlageId;
            Wartung.auftragNr = Station.auftragNr;
            Wartung.abgeschlossen = now;
            Wartung.timestamp = now;
            Wartung.user = Environment.UserName;
            Wartung.tpm = true;
            db.Wartung.Add(Wartung);
            if (Wartung.wartungNichtMoeglich != true)
            {
                Station.lastWartungDate = now;
                Station.lastWartungStueck = Station.anlage.aktuelleStueck;
            }
            db.SaveChanges();
            CloseAction();
        }
    }
}
