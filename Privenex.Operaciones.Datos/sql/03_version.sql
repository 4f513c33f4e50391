-- Privenex main database: schema version for LiveUpdate.
--
-- VersionBD returns one row with the column Version, text of the form "<digits>.<digits>".
-- DA/Version.getVersion and LiveUpdate's UpdateSql.getVersion both remove the dots and read the
-- rest as an int, so "1.0" is version 10 and an update script
-- named e.g. Seguimiento_11.sql is applied next. A script that changes the schema ends with
--     UPDATE VersionBD SET Version = '1.1';
-- (the table and the procedure share the name; MariaDB keeps them apart).
CREATE TABLE VersionBD (
    Version VARCHAR(20) NOT NULL
);

INSERT INTO VersionBD (Version) VALUES ('1.0');

DELIMITER $$

CREATE PROCEDURE VersionBD()
BEGIN
    SELECT Version FROM VersionBD LIMIT 1;
END$$

DELIMITER ;
