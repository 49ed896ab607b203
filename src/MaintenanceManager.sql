-- Schema of the MaintenanceManager database: the tables behind the entities and the two stored
-- procedures that MaintenanceManagerEntities calls.
CREATE TABLE anlage (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(255), equipment VARCHAR(255), auftragNr VARCHAR(255),
  jahresStueck DECIMAL(18,2), aktuelleStueck DECIMAL(18,2), wartungStueckIntervall DECIMAL(18,2),
  wartungDateIntervall DECIMAL(18,2), lastWartungStueck DECIMAL(18,2), lastWartungDate DATETIME,
  wartungStueckWarnung DECIMAL(18,2), wartungStueckFehler DECIMAL(18,2), wartungDateWarnung DECIMAL(18,2),
  auswertung BOOL, status BOOL, subMenu BOOL, wartungArt INT, wartungsPlanLink VARCHAR(255), produkte VARCHAR(255),
  intervallDateUnit INT, warnungDateUnit INT, wartungUeberfaellig INT, mailSent BOOL,
  createDate DATETIME, timestamp DATETIME, user VARCHAR(255),
  panelFormatId INT NOT NULL DEFAULT 0, abteilungId INT NOT NULL DEFAULT 0
);

CREATE TABLE station (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(255), equipment VARCHAR(255), auftragNr VARCHAR(255),
  wartungStueckIntervall DECIMAL(18,2), wartungDateIntervall DECIMAL(18,2), lastWartungStueck DECIMAL(18,2),
  lastWartungDate DATETIME, wartungStueckWarnung DECIMAL(18,2), wartungStueckFehler DECIMAL(18,2),
  wartungDateWarnung DECIMAL(18,2), auswertung BOOL, status BOOL, tpm BOOL, wartungArt INT,
  wartungsPlanLink VARCHAR(255), intervallDateUnit INT, warnungDateUnit INT, mailSent BOOL,
  createDate DATETIME, timestamp DATETIME, user VARCHAR(255),
  anlageId INT NOT NULL, panelFormatId INT NOT NULL DEFAULT 0,
  FOREIGN KEY (anlageId) REFERENCES anlage (id)
);

CREATE TABLE wartung (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  auftragNr VARCHAR(255), faellig DATETIME, abgeschlossen DATETIME, prozent INT,
  mitarbeiter VARCHAR(255), info VARCHAR(255), wartungNichtMoeglich BOOL, status INT, tpm BOOL,
  anlage_id INT, station_id INT, timestamp DATETIME, user VARCHAR(255),
  FOREIGN KEY (anlage_id) REFERENCES anlage (id),
  FOREIGN KEY (station_id) REFERENCES station (id)
);

CREATE TABLE mesanlage (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(255), prodstueck INT, timestamp DATETIME, anlageId INT, anlage2Id INT,
  FOREIGN KEY (anlageId) REFERENCES anlage (id)
);

CREATE TABLE anhang (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(255), file LONGBLOB, timestamp DATETIME, user VARCHAR(255), wartung_id INT, station_id INT,
  FOREIGN KEY (wartung_id) REFERENCES wartung (id),
  FOREIGN KEY (station_id) REFERENCES station (id)
);

DELIMITER //
-- The plants that have at least one TPM station, each once.
CREATE PROCEDURE GetAllAnlagenWithTPM()
BEGIN
  SELECT * FROM anlage a WHERE EXISTS (SELECT 1 FROM station s WHERE s.anlageId = a.id AND s.tpm = 1);
END //

-- The station's maintenance records, newest first; none for a NULL station.
CREATE PROCEDURE GetAllWartungenByStation(IN stationId INT)
BEGIN
  SELECT * FROM wartung WHERE station_id = stationId ORDER BY id DESC;
END //
DELIMITER ;
