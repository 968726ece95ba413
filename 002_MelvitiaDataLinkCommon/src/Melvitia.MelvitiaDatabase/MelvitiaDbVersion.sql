-- The table Cdb reads: it marks a Melvitia database and holds its version (one row).
CREATE TABLE MelvitiaDbVersion (
    VerMajor INT NOT NULL,
    VerMinor INT NOT NULL
);

INSERT INTO MelvitiaDbVersion (VerMajor, VerMinor) VALUES (22, 0);
