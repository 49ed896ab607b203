/*
 * Builds each view model on plants and stations written through DatabaseTests.AddAnlage and checks
 * what a window would show: the filtered station list with its computed values, what Save does to
 * a station and its records, and the attachments loaded for a station.
 */
using System;
using System.Linq;
using AutonomousMaintenance.Model;
using AutonomousMaintenance.ViewModel;
using Xunit;

namespace AutonomousMaintenance.Tests
{
    /// <summary>
    /// The view models against the database, as the windows build them.
    /// </summary>
    public class ViewModelTests
    {
        [Fact]
        public void StationViewModel_lists_only_that_plants_TPM_stations()
        {
            var anlage = DatabaseTests.AddAnlage(true, false);
            var other = DatabaseTests.AddAnlage(true);
            using (var db = new MaintenanceManagerEntities())
            {
                // Clears the wartungArt of the other plant's only station in the database, so the
                // WartungArt assertion below covers a null column.
                db.Station.Find(other.station.First().id).wartungArt = null;
                db.SaveChanges();
            }

            var stationen = new StationViewModel(anlage).Stationen;

            Assert.Equal(anlage.station.Where(s => s.tpm == true).Select(s => s.id), stationen.Select(s => s.id));
            // From AddAnlage's values, 500 less 100 gives 400 pieces done, half of the 800
            // interval. The 400 pieces left, at one piece a day, put the due date 400 days from
            // today.
            Assert.Equal(50, stationen[0].Percent);
            Assert.Equal(DateTime.Today.AddDays(400).ToString("dd.MM.yyyy"), stationen[0].NextWartungTime);
            Assert.Equal(EWartungArt.Stueck, new StationViewModel(other).Stationen[0].WartungArt);
            Assert.Empty(new StationViewModel(null).Stationen);
        }

        [Fact]
        public void WartungViewModel_save_adds_the_record_and_starts_the_interval_again_unless_not_possible()
        {
            var stations = DatabaseTests.AddAnlage(true, true).station.ToList();
            var closed = 0;

            // Both view models count into closed, because Save calls CloseAction after
            // SaveChanges.
            var viewModel = new WartungViewModel(stations[0]) { CloseAction = () => closed++ };
            viewModel.Wartung.mitarbeiter = "Max";
            viewModel.Save();
            viewModel = new WartungViewModel(stations[1]) { CloseAction = () => closed++ };
            viewModel.Wartung.wartungNichtMoeglich = true;
            viewModel.Save();

            Assert.Equal(2, closed);
            // New view models read the stations and records back through their own contexts, so
            // these checks see what Save stored, not the objects it changed in memory.
            var done = new WartungViewModel(stations[0]);
            Assert.Equal(500, done.Station.lastWartungStueck);
            Assert.True(DateTime.Now - done.Station.lastWartungDate < TimeSpan.FromMinutes(1));
            var wartung = Assert.Single(done.Wartungen);
            Assert.Equal(new object[] { "Max", stations[0].anlageId, "A-1", true }, new object[] { wartung.mitarbeiter, wartung.anlage_id, wartung.auftragNr, wartung.tpm });
            var notPossible = new WartungViewModel(stations[1]);
            // The record for the not-possible maintenance is still written, but the station keeps
            // AddAnlage's 100 pieces and its null date.
            Assert.Equal(100, notPossible.Station.lastWartungStueck);
            Assert.Null(notPossible.Station.lastWartungDate);
            Assert.Single(notPossible.Wartungen);
        }

        [Fact]
        public void AnhangViewModel_lists_only_that_stations_attachments()
        {
            var stations = DatabaseTests.AddAnlage(true, true).station.ToList();
            using (var db = new MaintenanceManagerEntities())
            {
                db.Anhang.Add(new Anhang { station_id = stations[0].id, name = "plan.pdf", file = new byte[] { 1, 2, 3 } });
                db.Anhang.Add(new Anhang { station_id = stations[1].id, name = "other.pdf" });
                db.SaveChanges();
            }

            var anhang = Assert.Single(new AnhangViewModel(stations[0]).Anhaenge);

            Assert.Equal(new byte[] { 1, 2, 3 }, anhang.file);
            Assert.Empty(new AnhangViewModel(null).Anhaenge);
        }
    }
}
