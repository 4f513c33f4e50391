-- Privenex main database (DefaultConnection): tables.
-- MariaDB, loaded into a fresh database (lower_case_table_names=1), reached through the
-- SQL Server stand-in. One table per entity of the EF model (DefaultConnection) with exactly the
-- store columns of Edm_EntityMappingGeneratedViews, plus the three many-to-many join tables and
-- the two tables that only the stored procedures use (ProgresoConsultaEstados,
-- ReportesPersonalizados).
-- Types follow the C# properties: int -> INT, bool -> TINYINT(1), float -> FLOAT, double -> DOUBLE,
-- decimal -> DECIMAL(18,2), DateTime -> DATETIME, string -> VARCHAR/LONGTEXT. Nullable columns
-- are the nullable value types, the strings and the association columns. Foreign keys only on
-- the columns that EF writes (Bloqueo, CambioEstadoBloqueo, HistorialBloqueos), ON DELETE CASCADE
-- so that no procedure's delete is blocked; a referenced table is created before its referrers.

CREATE TABLE EntidadBloqueo (
    ID INT NOT NULL AUTO_INCREMENT,
    Nombre VARCHAR(255) NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE EstadoBloqueo (
    ID INT NOT NULL AUTO_INCREMENT,
    Codigo VARCHAR(255) NULL,
    Descripcion VARCHAR(255) NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE TipoBloqueo (
    ID INT NOT NULL AUTO_INCREMENT,
    Codigo VARCHAR(255) NULL,
    Descripcion VARCHAR(255) NULL,
    PRIMARY KEY (ID)
);

-- Empresa_ID: association Despacho.Empresa.
CREATE TABLE Despacho (
    ID INT NOT NULL AUTO_INCREMENT,
    CUIT_DESPACHANTE VARCHAR(255) NULL,
    CUIT_IMPOEXPO VARCHAR(255) NULL,
    VIA VARCHAR(255) NULL,
    FECHA_OFICIALIZACION DATETIME NULL,
    NroDespacho VARCHAR(255) NULL,
    Estado VARCHAR(255) NULL,
    CANAL VARCHAR(255) NULL,
    VENDEDOR VARCHAR(255) NULL,
    CondicionVenta VARCHAR(255) NULL,
    DescripcionCondicionVenta VARCHAR(255) NULL,
    FOB_MONEDA VARCHAR(255) NULL,
    FOB FLOAT NULL,
    FLETE_MONEDA VARCHAR(255) NULL,
    FLETE FLOAT NULL,
    SEGURO_MONEDA VARCHAR(255) NULL,
    SEGURO FLOAT NULL,
    AGENTE_TRANSPORTE VARCHAR(255) NULL,
    NUMERO_TRANSPORTE VARCHAR(255) NULL,
    DOCUMENTO_TRANSPORTE VARCHAR(255) NULL,
    TOTAL_BULTOS FLOAT NULL,
    PESO_BRUTO FLOAT NULL,
    PESO_GUIA FLOAT NULL,
    UsuarioID INT NOT NULL,
    Subregimen VARCHAR(255) NULL,
    Destinacion VARCHAR(255) NULL,
    FechaArribo DATETIME NULL,
    Manifiesto VARCHAR(255) NULL,
    MedioTransporte VARCHAR(255) NULL,
    MotivoDeAnulacion LONGTEXT NULL,
    Tipo INT NOT NULL,
    VencimientoTemporal DATETIME NULL,
    Observaciones LONGTEXT NULL,
    Empresa_ID INT NULL,
    PRIMARY KEY (ID),
    KEY (NroDespacho)
);

CREATE TABLE Bloqueo (
    ID INT NOT NULL AUTO_INCREMENT,
    TipoID INT NOT NULL,
    EstadoID INT NOT NULL,
    FechaIntervencion DATETIME NULL,
    FechaVencimiento DATETIME NULL,
    MostrarMotivo TINYINT(1) NOT NULL,
    EntidadID INT NOT NULL,
    DespachoID INT NULL,
    DescripcionRech LONGTEXT NULL,
    DescripcionRechPart LONGTEXT NULL,
    PRIMARY KEY (ID),
    FOREIGN KEY (TipoID) REFERENCES TipoBloqueo (ID) ON DELETE CASCADE,
    FOREIGN KEY (EstadoID) REFERENCES EstadoBloqueo (ID) ON DELETE CASCADE,
    FOREIGN KEY (EntidadID) REFERENCES EntidadBloqueo (ID) ON DELETE CASCADE,
    FOREIGN KEY (DespachoID) REFERENCES Despacho (ID) ON DELETE CASCADE
);

-- Despacho_ID, Estado_ID and Tipo_ID come from EF independent associations (no scalar property).
CREATE TABLE CambioEstadoBloqueo (
    ID INT NOT NULL AUTO_INCREMENT,
    FechaIntervencion DATETIME NULL,
    Fecha DATETIME NOT NULL,
    Despacho_ID INT NULL,
    Estado_ID INT NULL,
    Tipo_ID INT NULL,
    PRIMARY KEY (ID),
    FOREIGN KEY (Despacho_ID) REFERENCES Despacho (ID) ON DELETE CASCADE,
    FOREIGN KEY (Estado_ID) REFERENCES EstadoBloqueo (ID) ON DELETE CASCADE,
    FOREIGN KEY (Tipo_ID) REFERENCES TipoBloqueo (ID) ON DELETE CASCADE
);

CREATE TABLE Despachante (
    CUIT_DESPACHANTE VARCHAR(128) NOT NULL,
    NOMBRE VARCHAR(255) NULL,
    UsuarioID INT NOT NULL,
    PRIMARY KEY (CUIT_DESPACHANTE)
);

CREATE TABLE Empresa (
    ID INT NOT NULL AUTO_INCREMENT,
    Nombre VARCHAR(255) NULL,
    NroCliente INT NOT NULL,
    Habilitado TINYINT(1) NOT NULL DEFAULT 0,
    CantidadAdicionales INT NOT NULL DEFAULT 0,
    CantidadAdicionalesPrivenex INT NOT NULL DEFAULT 0,
    PRIMARY KEY (ID)
);

CREATE TABLE CuitAFIP (
    ID INT NOT NULL AUTO_INCREMENT,
    CUIT VARCHAR(255) NULL,
    Descripcion VARCHAR(255) NULL,
    UsuarioID INT NOT NULL,
    UserName VARCHAR(255) NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE ImportadorExportador (
    CUIT VARCHAR(128) NOT NULL,
    Nombre VARCHAR(255) NULL,
    PRIMARY KEY (CUIT)
);

-- Empresa_ID: association Empresa.Usuarios. Password is not in the EF model; SeleccionarUsuarioPorID reads it.
CREATE TABLE UserProfile (
    UserId INT NOT NULL AUTO_INCREMENT,
    UserName VARCHAR(255) NULL,
    Empresa_ID INT NULL,
    Password VARCHAR(255) NULL,
    PRIMARY KEY (UserId)
);

-- EF key is (CUIT_IMPOEXPO, UsuarioID); ID is not part of the EF key but is the row number the procedures use.
CREATE TABLE ImpoExpo (
    CUIT_IMPOEXPO VARCHAR(128) NOT NULL,
    UsuarioID INT NOT NULL,
    ID INT NOT NULL AUTO_INCREMENT,
    NOMBRE VARCHAR(255) NULL,
    PRIMARY KEY (CUIT_IMPOEXPO, UsuarioID),
    UNIQUE KEY (ID)
);

-- Despacho_ID is a plain property; Despacho_ID1 is the association Despacho.Items and Empresa_ID DespachoItems.Empresa.
CREATE TABLE DespachoItems (
    ID INT NOT NULL AUTO_INCREMENT,
    Despacho_ID INT NULL,
    UsuarioID INT NULL,
    Subregimen VARCHAR(255) NULL,
    FechaActualizacion DATETIME NULL,
    NroDespacho VARCHAR(255) NULL,
    NroItem VARCHAR(255) NULL,
    NroSubItem VARCHAR(255) NULL,
    FechaOficializacion DATETIME NOT NULL,
    FechaVencimiento DATETIME NOT NULL,
    UnidadMedida VARCHAR(255) NULL,
    NCM VARCHAR(255) NULL,
    Estado VARCHAR(255) NULL,
    Disponible DECIMAL(18,2) NOT NULL,
    Declarado DECIMAL(18,2) NOT NULL,
    CodProducto VARCHAR(255) NULL,
    Empresa_ID INT NULL,
    Despacho_ID1 INT NULL,
    PRIMARY KEY (ID),
    KEY (NroDespacho)
);

CREATE TABLE Via (
    VIA VARCHAR(128) NOT NULL,
    DESCRIPCION VARCHAR(255) NULL,
    PRIMARY KEY (VIA)
);

-- Empresa_ID and TipoConsultaAFIP_ID: associations ConsultaAFIP.Empresa and .TipoConsultaAFIP (Tipo is a plain int).
CREATE TABLE ConsultaAFIP (
    ID INT NOT NULL AUTO_INCREMENT,
    XML LONGTEXT NULL,
    Fecha DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Procesado TINYINT(1) NOT NULL DEFAULT 0,
    FechaDesde DATETIME NULL,
    FechaHasta DATETIME NULL,
    CuitDespachante VARCHAR(255) NULL,
    CuitImpoExpo VARCHAR(255) NULL,
    UsuarioID INT NOT NULL,
    Tipo INT NOT NULL,
    Empresa_ID INT NULL,
    TipoConsultaAFIP_ID INT NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE TipoConsultaAFIP (
    ID INT NOT NULL AUTO_INCREMENT,
    Nombre VARCHAR(255) NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE EstadoDespacho (
    ID INT NOT NULL AUTO_INCREMENT,
    FECHA DATETIME NULL,
    ESTADO VARCHAR(255) NULL,
    DespachoID INT NOT NULL,
    PRIMARY KEY (ID)
);

-- Consulta_ID: association HistorialBloqueos.Consulta.
CREATE TABLE HistorialBloqueos (
    ID INT NOT NULL AUTO_INCREMENT,
    NroDespacho VARCHAR(255) NULL,
    CodigoBloqueo VARCHAR(255) NULL,
    DescripcionBloqueo VARCHAR(255) NULL,
    CodigoEstado VARCHAR(255) NULL,
    DescripcionEstado VARCHAR(255) NULL,
    FechaIntervencion VARCHAR(255) NULL,
    FechaVencimiento VARCHAR(255) NULL,
    MostrarMotivo VARCHAR(255) NULL,
    EntidadBloqueo VARCHAR(255) NULL,
    DescripcionRech LONGTEXT NULL,
    DescripcionRechPart LONGTEXT NULL,
    Procesado TINYINT(1) NOT NULL DEFAULT 0,
    Consulta_ID INT NULL,
    PRIMARY KEY (ID),
    FOREIGN KEY (Consulta_ID) REFERENCES ConsultaAFIP (ID) ON DELETE CASCADE
);

CREATE TABLE HistorialDespachos (
    ID INT NOT NULL AUTO_INCREMENT,
    CUIT_DESPACHANTE VARCHAR(255) NULL,
    CUIT_IMPOEXPO VARCHAR(255) NULL,
    DescripcionDespachante VARCHAR(255) NULL,
    DescripcionImpoExpo VARCHAR(255) NULL,
    VIA VARCHAR(255) NULL,
    FECHA_OFICIALIZACION DATETIME NULL,
    FechaEstado DATETIME NULL,
    NroDespacho VARCHAR(255) NULL,
    Estado VARCHAR(255) NULL,
    CANAL VARCHAR(255) NULL,
    VENDEDOR VARCHAR(255) NULL,
    CondicionVenta VARCHAR(255) NULL,
    DescripcionCondicionVenta VARCHAR(255) NULL,
    FOB_MONEDA VARCHAR(255) NULL,
    FOB FLOAT NULL,
    FLETE_MONEDA VARCHAR(255) NULL,
    FLETE FLOAT NULL,
    SEGURO_MONEDA VARCHAR(255) NULL,
    SEGURO FLOAT NULL,
    AGENTE_TRANSPORTE VARCHAR(255) NULL,
    NUMERO_TRANSPORTE VARCHAR(255) NULL,
    DOCUMENTO_TRANSPORTE VARCHAR(255) NULL,
    TOTAL_BULTOS FLOAT NULL,
    PESO_BRUTO FLOAT NULL,
    PESO_GUIA FLOAT NULL,
    ConsultaID INT NOT NULL,
    Procesado TINYINT(1) NOT NULL DEFAULT 0,
    Destinacion VARCHAR(255) NULL,
    FechaArribo DATETIME NULL,
    Manifiesto VARCHAR(255) NULL,
    MedioTransporte VARCHAR(255) NULL,
    MotivoDeAnulacion LONGTEXT NULL,
    Tipo INT NOT NULL,
    VencimientoTemporal DATETIME NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE HistorialDespachosItems (
    ID INT NOT NULL AUTO_INCREMENT,
    NroDespacho VARCHAR(255) NULL,
    NroItem VARCHAR(255) NULL,
    NroSubitem VARCHAR(255) NULL,
    FechaOficializacion DATETIME NOT NULL,
    FechaVencimiento DATETIME NOT NULL,
    UnidadMedida VARCHAR(255) NULL,
    NCM VARCHAR(255) NULL,
    Estado VARCHAR(255) NULL,
    Disponible FLOAT NOT NULL,
    Declarado FLOAT NOT NULL,
    CodProducto VARCHAR(255) NULL,
    Procesado TINYINT(1) NOT NULL DEFAULT 0,
    ConsultaID INT NOT NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE Divisa (
    ID INT NOT NULL AUTO_INCREMENT,
    Codigo VARCHAR(255) NULL,
    Nombre VARCHAR(255) NULL,
    CodigoSIM VARCHAR(255) NULL,
    NombreSIM VARCHAR(255) NULL,
    Conversor DOUBLE NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE Error (
    ID INT NOT NULL AUTO_INCREMENT,
    Descripcion LONGTEXT NULL,
    Detalle LONGTEXT NULL,
    Controlador VARCHAR(255) NULL,
    Accion VARCHAR(255) NULL,
    UsuarioID INT NOT NULL,
    Fecha DATETIME NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE ErrorServicio (
    ID INT NOT NULL AUTO_INCREMENT,
    Descripcion LONGTEXT NULL,
    Detalle LONGTEXT NULL,
    Fecha DATETIME NULL,
    ConsultaID INT NOT NULL,
    HistorialDespachoID INT NOT NULL,
    HistorialItemID INT NOT NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE ErrorServicioClientes (
    ID INT NOT NULL AUTO_INCREMENT,
    Descripcion LONGTEXT NULL,
    Detalle LONGTEXT NULL,
    Metodo VARCHAR(255) NULL,
    Fecha DATETIME NULL,
    EmpresaID INT NOT NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE Estado (
    ID INT NOT NULL AUTO_INCREMENT,
    Nombre VARCHAR(255) NULL,
    Descripcion VARCHAR(255) NULL,
    Actualizable INT NOT NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE EstadosConsultar (
    ID INT NOT NULL AUTO_INCREMENT,
    Nombre VARCHAR(255) NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE LogServicioClientes (
    ID INT NOT NULL AUTO_INCREMENT,
    Log LONGTEXT NULL,
    Fecha DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (ID)
);

CREATE TABLE ProgresoConsultaMOA (
    ID INT NOT NULL AUTO_INCREMENT,
    UsuarioID INT NOT NULL,
    Progreso DOUBLE NOT NULL,
    FechaInicioConsulta DATETIME NULL,
    FechaFinConsulta DATETIME NULL,
    Tipo VARCHAR(255) NULL,
    Cancelado TINYINT(1) NOT NULL DEFAULT 0,
    Error LONGTEXT NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE ProgresoServicio (
    ID INT NOT NULL AUTO_INCREMENT,
    Progreso INT NOT NULL,
    FechaInicio DATETIME NULL,
    FechaFin DATETIME NULL,
    Descripcion VARCHAR(255) NULL,
    UsuarioID INT NOT NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE Subregimen (
    ID INT NOT NULL AUTO_INCREMENT,
    Nombre VARCHAR(255) NULL,
    PRIMARY KEY (ID)
);

-- Many-to-many join tables (CuitAFIP.Empresas, Empresa.Despachantes, ImportadorExportador.Empresas).
CREATE TABLE CuitAFIPEmpresa (
    CuitAFIP_ID INT NOT NULL,
    Empresa_ID INT NOT NULL,
    PRIMARY KEY (CuitAFIP_ID, Empresa_ID)
);

CREATE TABLE EmpresaDespachante (
    Empresa_ID INT NOT NULL,
    Despachante_CUIT_DESPACHANTE VARCHAR(128) NOT NULL,
    PRIMARY KEY (Empresa_ID, Despachante_CUIT_DESPACHANTE)
);

CREATE TABLE ImportadorExportadorEmpresa (
    ImportadorExportador_CUIT VARCHAR(128) NOT NULL,
    Empresa_ID INT NOT NULL,
    PRIMARY KEY (ImportadorExportador_CUIT, Empresa_ID)
);

-- Not in the EF model: used only by the stored procedures of ProgresoConsultaEstadosDA and
-- ReportesPersonalizadosDA (columns as the classes in 001).
CREATE TABLE ProgresoConsultaEstados (
    ID INT NOT NULL AUTO_INCREMENT,
    UsuarioID INT NOT NULL,
    Progreso INT NOT NULL,
    FechaInicioConsulta DATETIME NULL,
    FechaFinConsulta DATETIME NULL,
    PRIMARY KEY (ID)
);

CREATE TABLE ReportesPersonalizados (
    ID INT NOT NULL AUTO_INCREMENT,
    CreadoPor INT NOT NULL,
    Creadoel DATETIME NOT NULL,
    ModificadoPor INT NOT NULL,
    ModificadoEl DATETIME NOT NULL,
    Nombre VARCHAR(255) NULL,
    Campos LONGTEXT NULL,
    Notas LONGTEXT NULL,
    PRIMARY KEY (ID)
);
