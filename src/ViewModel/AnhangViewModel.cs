/*
 * Loads the attachments whose station_id matches the given station once, at construction, or an
 * empty list for a null station; later changes in the database don't reach Anhaenge.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutonomousMaintenance.ViewModel
{
    /// <summary>
    /// The attachments of a station, for AnhangWindow.
    /// </summary>
    public class AnhangViewModel
    {
        private readonly MaintenanceManagerEntities db = new MaintenanceManagerEntities();

        public AnhangViewModel(Station station)
        {
            Anhaenge = station == null ? new List<Anhang>() : db.Anhang.Where(a => a.station_id == station.id).ToList();
        }

        public Action CloseAction { get; set; }
        public List<Anhang> Anhaenge { get; set; }
    }
}
