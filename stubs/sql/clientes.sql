-- Stand-in schema (MariaDB) for the maker's client database behind PrivenexConnection,
-- for local runs and tests only. The real database is outside this project; only the
-- columns that ControlClientesPrivenexDA reads are here. Empty unless a test fills it.
CREATE TABLE Clientes (
  ClaveCliente INT NOT NULL PRIMARY KEY,
  CLNombre VARCHAR(100) NULL,
  CLServicioCortadoSN CHAR(1) NULL
);

CREATE TABLE CLIENTESAbonos (
  AbClaveCliente INT NOT NULL,
  AbCodigoAbono VARCHAR(20) NOT NULL,
  KEY IX_CLIENTESAbonos_Cliente (AbClaveCliente)
);
