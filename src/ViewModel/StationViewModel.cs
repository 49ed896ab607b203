using AutonomousMaintenance.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutonomousMaintenance.ViewModel
{
    /// <summary>
    /// The TPM stations of a plant, for StationWindow; the context stays open for lazy loading.
    /// </summary>
    public class StationViewModel
    {
        private readonly MaintenanceManagerEntities db = new MaintenanceManagerEntities();

        public StationViewModel(Anlage anlage)
        {
            Anlage = anlage;
            Stationen = anlage == null ? new List<Station>() : db.Station.Where(s => s.anlageId == anlage.id && s.tpm == true).ToList();
            foreach (var station in Stationen)
                station.NextWartungTime = CalculateHelper.CalcNextWartungTime(station);
        }

        public Anlage Anlage { get; set; }
        public Action CloseAction { get; set; }
        public List<Station> Stationen { get; set; }
    }
}
