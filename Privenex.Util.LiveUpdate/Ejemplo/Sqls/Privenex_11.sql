-- Example update script, version 11 (the schema's VersionBD is 1.0, that is 10).
CREATE TABLE LiveUpdateEjemplo (Id INT NOT NULL, Nombre NVARCHAR(50) NULL)
GO
INSERT INTO LiveUpdateEjemplo (Id, Nombre) VALUES (1, N'Privenex_11.sql')
GO
UPDATE VersionBD SET Version = '1.1'
GO
