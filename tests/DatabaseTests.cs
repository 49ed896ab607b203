/*
 * Uses AddAnlage, which ViewModelTests also calls, to write a new plant for each test. No test
 * deletes rows, so the assertions check only the ids and records that the test itself wrote, never
 * whole result sets.
 */
using System.Linq;
using Xunit;

namespace AutonomousMaintenance.Tests
{
    /// <summary>
    /// The stored procedures through MaintenanceManagerEntities, on rows each test writes.
    /// </summary>
    public class DatabaseTests
    {
        /// <summary>
        /// Writes one plant at 500 pieces and 365 a year, with one station for each flag, each
        /// counted by pieces with 100 at the last maintenance and an interval of 800. SaveChanges
        /// fills in the ids before the context is disposed, and the returned plant still holds its
        /// stations in its station collection.
        /// </summary>
        internal static Anlage AddAnlage(params bool[] tpm)
        {
            using (var db = new MaintenanceManagerEntities())
            {
                var anlage = new Anlage { name = "Test", aktuelleStueck = 500, jahresStueck = 365 };
                foreach (var t in tpm)
                    anlage.station.Add(new Station { name = "Station", auftragNr = "A-1", tpm = t, wartungArt = 0, lastWartungStueck = 100, wartungStueckIntervall = 800 });
                db.Anlage.Add(anlage);
                db.SaveChanges();
                return anlage;
            }
        }

        [Fact]
        public void GetAllAnlagenWithTPM_gives_each_plant_with_a_TPM_station_once()
        {
            var withTpm = AddAnlage(true, true, false);
            var withoutTpm = AddAnlage(false);
            var withoutStation = AddAnlage();

            var ids = new MaintenanceManagerEntities().GetAllAnlagenWithTPM().Select(a => a.id).ToList();

            // Assert.Single with a value passes only if the id occurs exactly once, so two TPM
            // stations must not list the plant twice.
            Assert.Single(ids, withTpm.id);
            Assert.DoesNotContain(withoutTpm.id, ids);
            Assert.DoesNotContain(withoutStation.id, ids);
        }

        [Fact]
        public void GetAllWartungenByStation_gives_that_stations_records_newest_first_and_none_for_null()
        {
            var stations = AddAnlage(true, true).station.ToList();
            using (var db = new MaintenanceManagerEntities())
            {
                db.Wartung.Add(new Wartung { station_id = stations[0].id, info = "first" });
                db.Wartung.Add(new Wartung { station_id = stations[1].id, info = "other" });
                db.SaveChanges();
                // Saved on its own so that "second" is written after "first".
                db.Wartung.Add(new Wartung { station_id = stations[0].id, info = "second" });
                db.SaveChanges();

                var infos = db.GetAllWartungenByStation(stations[0].id).Select(w => w.info);

                Assert.Equal(new[] { "second", "first" }, infos);
                Assert.Empty(db.GetAllWartungenByStation(null));
            }
        }
    }
}
