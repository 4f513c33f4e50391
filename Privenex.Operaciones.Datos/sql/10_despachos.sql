-- Dispatch queries (DespachoDA, DespachoCambiosDeEstadoDA, DespachoItemsDA, DespachoFullDA,
-- EstadoDA) and the lookups (DivisaDA, SubregimenDA, ViaDA, CanalDA, VendedorDA,
-- AgenteTransporteDA). Each parameter is p_<Name>, <Name> being what the caller sends without @.
--
-- Shared rules:
-- * A string filter that is NULL or blank, or a date filter that is NULL, means "no filter".
-- * Date ranges are whole days: Desde from its day's start, Hasta up to the end of its day.
-- * Paging: Pagina counts from 1 (0 or less is the first page); TamanoPagina 0 or less returns
--   every row. CantidadRegistros is the number of matching rows over all pages.
-- * Despachante / ImpoExpo are the names of the broker (Despachante.NOMBRE) and of the
--   importer/exporter (ImportadorExportador.Nombre) of the dispatch's CUITs; ViaNombre is
--   Via.DESCRIPCION of its VIA.
-- * A dispatch's deadline (FechaVencimiento) is the one the view DespachoFull gives: the earliest
--   expiry of its items. DiasVencimiento is the days from today to it (negative once past).
-- * The dispatches a user can see: those of the user's company (UserProfile.Empresa_ID) and those
--   the user loaded (Despacho.UsuarioID).

-- Status changes together with their dispatch's data (the "vista especial" that
-- SeleccionarCambiosEstado searches, so that it can filter by fields of the dispatch).
CREATE OR REPLACE VIEW DespachoCambiosDeEstado AS
SELECT
    E.ID,
    E.DespachoID,
    E.ESTADO,
    E.FECHA AS FechaCambioEstado,
    D.NroDespacho,
    D.CUIT_IMPOEXPO,
    D.CUIT_DESPACHANTE,
    D.Destinacion,
    D.FECHA_OFICIALIZACION,
    D.Empresa_ID,
    COALESCE((SELECT DE.NOMBRE FROM Despachante DE WHERE DE.CUIT_DESPACHANTE = D.CUIT_DESPACHANTE), D.CUIT_DESPACHANTE) AS Despachante,
    COALESCE((SELECT IE.Nombre FROM ImportadorExportador IE WHERE IE.CUIT = D.CUIT_IMPOEXPO), D.CUIT_IMPOEXPO) AS ImpoExpo,
    F.FechaVencimiento
FROM EstadoDespacho E
JOIN Despacho D ON D.ID = E.DespachoID
JOIN DespachoFull F ON F.ID = D.ID;

DELIMITER $$

-- ---------------------------------------------------------------- dispatches

DROP PROCEDURE IF EXISTS SeleccionarDespachosPaginado $$
CREATE PROCEDURE SeleccionarDespachosPaginado(IN p_Pagina INT, IN p_TamanoPagina INT, IN p_ImpoExpo VARCHAR(255),
    IN p_Canal VARCHAR(255), IN p_Via VARCHAR(255), IN p_Vendedor VARCHAR(255), IN p_AgenteTransporte VARCHAR(255),
    IN p_Estado VARCHAR(255), IN p_Destinacion VARCHAR(255), IN p_FechaOficializacionDesde DATETIME,
    IN p_FechaOficializacionHasta DATETIME, IN p_NroOficializacion VARCHAR(255), IN p_Organismos VARCHAR(1000),
    IN p_EmpresaID INT)
BEGIN
    -- ImpoExpo is the importer/exporter's CUIT; NroOficializacion matches part of the dispatch
    -- number; Organismos is one agency name or a comma-separated list of them (dispatches held by
    -- any of them, through Bloqueo/EntidadBloqueo); the other strings match exactly.
    DECLARE v_Tamano INT DEFAULT IF(p_TamanoPagina > 0, p_TamanoPagina, 2147483647);
    DECLARE v_Desde INT DEFAULT IF(p_TamanoPagina > 0, (GREATEST(p_Pagina, 1) - 1) * p_TamanoPagina, 0);
    SELECT D.*,
        (SELECT DE.NOMBRE FROM Despachante DE WHERE DE.CUIT_DESPACHANTE = D.CUIT_DESPACHANTE) AS Despachante,
        (SELECT IE.Nombre FROM ImportadorExportador IE WHERE IE.CUIT = D.CUIT_IMPOEXPO) AS ImpoExpo,
        (SELECT V.DESCRIPCION FROM Via V WHERE V.VIA = D.VIA) AS ViaNombre,
        COUNT(*) OVER () AS CantidadRegistros
    FROM Despacho D
    WHERE D.Empresa_ID = p_EmpresaID
      AND (TRIM(COALESCE(p_ImpoExpo, '')) = '' OR D.CUIT_IMPOEXPO = TRIM(p_ImpoExpo))
      AND (TRIM(COALESCE(p_Canal, '')) = '' OR D.CANAL = TRIM(p_Canal))
      AND (TRIM(COALESCE(p_Via, '')) = '' OR D.VIA = TRIM(p_Via))
      AND (TRIM(COALESCE(p_Vendedor, '')) = '' OR D.VENDEDOR = TRIM(p_Vendedor))
      AND (TRIM(COALESCE(p_AgenteTransporte, '')) = '' OR D.AGENTE_TRANSPORTE = TRIM(p_AgenteTransporte))
      AND (TRIM(COALESCE(p_Estado, '')) = '' OR D.Estado = TRIM(p_Estado))
      AND (TRIM(COALESCE(p_Destinacion, '')) = '' OR D.Destinacion = TRIM(p_Destinacion))
      AND (p_FechaOficializacionDesde IS NULL OR D.FECHA_OFICIALIZACION >= DATE(p_FechaOficializacionDesde))
      AND (p_FechaOficializacionHasta IS NULL OR D.FECHA_OFICIALIZACION < DATE(p_FechaOficializacionHasta) + INTERVAL 1 DAY)
      AND (TRIM(COALESCE(p_NroOficializacion, '')) = '' OR D.NroDespacho LIKE CONCAT('%', TRIM(p_NroOficializacion), '%'))
      AND (TRIM(COALESCE(p_Organismos, '')) = '' OR EXISTS (
            SELECT 1 FROM Bloqueo B JOIN EntidadBloqueo EB ON EB.ID = B.EntidadID
            WHERE B.DespachoID = D.ID
              AND FIND_IN_SET(TRIM(EB.Nombre), REPLACE(REPLACE(TRIM(p_Organismos), ' ,', ','), ', ', ',')) > 0))
    ORDER BY D.FECHA_OFICIALIZACION DESC, D.ID DESC
    LIMIT v_Tamano OFFSET v_Desde;
END $$

DROP PROCEDURE IF EXISTS SeleccionarDespachos $$
CREATE PROCEDURE SeleccionarDespachos(IN p_EmpresaID INT)
BEGIN
    SELECT D.*,
        (SELECT DE.NOMBRE FROM Despachante DE WHERE DE.CUIT_DESPACHANTE = D.CUIT_DESPACHANTE) AS Despachante,
        (SELECT IE.Nombre FROM ImportadorExportador IE WHERE IE.CUIT = D.CUIT_IMPOEXPO) AS ImpoExpo,
        (SELECT V.DESCRIPCION FROM Via V WHERE V.VIA = D.VIA) AS ViaNombre
    FROM Despacho D
    WHERE D.Empresa_ID = p_EmpresaID
    ORDER BY D.ID;
END $$

DROP PROCEDURE IF EXISTS SeleccionarDespacho $$
CREATE PROCEDURE SeleccionarDespacho(IN p_ID INT)
BEGIN
    SELECT D.*,
        (SELECT DE.NOMBRE FROM Despachante DE WHERE DE.CUIT_DESPACHANTE = D.CUIT_DESPACHANTE) AS Despachante,
        (SELECT IE.Nombre FROM ImportadorExportador IE WHERE IE.CUIT = D.CUIT_IMPOEXPO) AS ImpoExpo,
        (SELECT V.DESCRIPCION FROM Via V WHERE V.VIA = D.VIA) AS ViaNombre
    FROM Despacho D
    WHERE D.ID = p_ID;
END $$

-- "Tareas pendientes": a page of the company's dispatches in one state.
DROP PROCEDURE IF EXISTS SeleccionarDespachosEstado $$
CREATE PROCEDURE SeleccionarDespachosEstado(IN p_Estado VARCHAR(255), IN p_EmpresaID INT, IN p_Pagina INT, IN p_TamanoPagina INT)
BEGIN
    DECLARE v_Tamano INT DEFAULT IF(p_TamanoPagina > 0, p_TamanoPagina, 2147483647);
    DECLARE v_Desde INT DEFAULT IF(p_TamanoPagina > 0, (GREATEST(p_Pagina, 1) - 1) * p_TamanoPagina, 0);
    SELECT D.*,
        (SELECT DE.NOMBRE FROM Despachante DE WHERE DE.CUIT_DESPACHANTE = D.CUIT_DESPACHANTE) AS Despachante,
        (SELECT IE.Nombre FROM ImportadorExportador IE WHERE IE.CUIT = D.CUIT_IMPOEXPO) AS ImpoExpo,
        (SELECT V.DESCRIPCION FROM Via V WHERE V.VIA = D.VIA) AS ViaNombre,
        COUNT(*) OVER () AS CantidadRegistros
    FROM Despacho D
    WHERE D.Empresa_ID = p_EmpresaID AND D.Estado = TRIM(p_Estado)
    ORDER BY D.FECHA_OFICIALIZACION DESC, D.ID DESC
    LIMIT v_Tamano OFFSET v_Desde;
END $$

-- Number of dispatches in one state among those the user can see.
DROP PROCEDURE IF EXISTS CantidadEstado $$
CREATE PROCEDURE CantidadEstado(IN p_Estado VARCHAR(255), IN p_UsuarioID INT)
BEGIN
    SELECT COUNT(*) AS Cantidad
    FROM Despacho D
    WHERE D.Estado = TRIM(p_Estado)
      AND (D.UsuarioID = p_UsuarioID
           OR D.Empresa_ID = (SELECT U.Empresa_ID FROM UserProfile U WHERE U.UserId = p_UsuarioID));
END $$

-- Every state of the catalogue, and any other state the company's dispatches are in, with the
-- number of the company's dispatches in it (0 when none).
DROP PROCEDURE IF EXISTS CantidadesEstados $$
CREATE PROCEDURE CantidadesEstados(IN p_EmpresaID INT)
BEGIN
    SELECT T.Estado, CAST(COUNT(D.ID) AS INT) AS Cantidad
    FROM (SELECT Nombre AS Estado FROM Estado WHERE Nombre IS NOT NULL
          UNION
          SELECT Estado FROM Despacho WHERE Empresa_ID = p_EmpresaID AND Estado IS NOT NULL) T
    LEFT JOIN Despacho D ON D.Estado = T.Estado AND D.Empresa_ID = p_EmpresaID
    GROUP BY T.Estado
    ORDER BY T.Estado;
END $$

DROP PROCEDURE IF EXISTS ModificarObservaciones $$
CREATE PROCEDURE ModificarObservaciones(IN p_ID INT, IN p_Observaciones LONGTEXT)
BEGIN
    UPDATE Despacho SET Observaciones = p_Observaciones WHERE ID = p_ID;
END $$

-- ---------------------------------------------------------------- state changes and states

-- A page of the company's status changes, latest first. Estado is the state changed to;
-- NroOficializacion matches part of the dispatch number; ImportadoresExportadores is one CUIT or
-- a comma-separated list of them.
DROP PROCEDURE IF EXISTS SeleccionarCambiosEstado $$
CREATE PROCEDURE SeleccionarCambiosEstado(IN p_Pagina INT, IN p_TamanoPagina INT, IN p_Estado VARCHAR(255),
    IN p_NroOficializacion VARCHAR(255), IN p_Destinacion VARCHAR(255), IN p_FechaOficializacionDesde DATETIME,
    IN p_FechaOficializacionHasta DATETIME, IN p_ImportadoresExportadores VARCHAR(2000), IN p_EmpresaID INT)
BEGIN
    DECLARE v_Tamano INT DEFAULT IF(p_TamanoPagina > 0, p_TamanoPagina, 2147483647);
    DECLARE v_Desde INT DEFAULT IF(p_TamanoPagina > 0, (GREATEST(p_Pagina, 1) - 1) * p_TamanoPagina, 0);
    SELECT C.ESTADO, C.FechaCambioEstado AS Fecha, C.FECHA_OFICIALIZACION, C.NroDespacho, C.DespachoID,
        C.Despachante, C.ImpoExpo, C.FechaVencimiento, COUNT(*) OVER () AS CantidadRegistros
    FROM DespachoCambiosDeEstado C
    WHERE C.Empresa_ID = p_EmpresaID
      AND (TRIM(COALESCE(p_Estado, '')) = '' OR C.ESTADO = TRIM(p_Estado))
      AND (TRIM(COALESCE(p_NroOficializacion, '')) = '' OR C.NroDespacho LIKE CONCAT('%', TRIM(p_NroOficializacion), '%'))
      AND (TRIM(COALESCE(p_Destinacion, '')) = '' OR C.Destinacion = TRIM(p_Destinacion))
      AND (p_FechaOficializacionDesde IS NULL OR C.FECHA_OFICIALIZACION >= DATE(p_FechaOficializacionDesde))
      AND (p_FechaOficializacionHasta IS NULL OR C.FECHA_OFICIALIZACION < DATE(p_FechaOficializacionHasta) + INTERVAL 1 DAY)
      AND (TRIM(COALESCE(p_ImportadoresExportadores, '')) = ''
           OR FIND_IN_SET(C.CUIT_IMPOEXPO, REPLACE(p_ImportadoresExportadores, ' ', '')) > 0)
    ORDER BY C.FechaCambioEstado DESC, C.ID DESC
    LIMIT v_Tamano OFFSET v_Desde;
END $$

-- A dispatch's state history, in the order the states were reached.
DROP PROCEDURE IF EXISTS SeleccionarCambiosEstadoDespacho $$
CREATE PROCEDURE SeleccionarCambiosEstadoDespacho(IN p_ID INT)
BEGIN
    SELECT ESTADO, FECHA FROM EstadoDespacho WHERE DespachoID = p_ID ORDER BY FECHA, ID;
END $$

DROP PROCEDURE IF EXISTS sp_DespachoCambiosDeEstadoLoadSearch $$
CREATE PROCEDURE sp_DespachoCambiosDeEstadoLoadSearch()
BEGIN
    SELECT ID, NroDespacho, CUIT_IMPOEXPO, CUIT_DESPACHANTE, Destinacion, FECHA_OFICIALIZACION, FechaCambioEstado, ESTADO
    FROM DespachoCambiosDeEstado
    ORDER BY FechaCambioEstado, ID;
END $$

-- Read by position too (DespachoDA reads column 1 as the name).
DROP PROCEDURE IF EXISTS SeleccionarEstados $$
CREATE PROCEDURE SeleccionarEstados()
BEGIN
    SELECT ID, Nombre, Descripcion, Actualizable FROM Estado ORDER BY ID;
END $$

DROP PROCEDURE IF EXISTS sp_EstadoInsert $$
CREATE PROCEDURE sp_EstadoInsert(INOUT p_ID INT, IN p_Nombre VARCHAR(255), IN p_Descripcion VARCHAR(255), IN p_Actualizable INT)
BEGIN
    INSERT INTO Estado (Nombre, Descripcion, Actualizable) VALUES (p_Nombre, p_Descripcion, COALESCE(p_Actualizable, 0));
    SET p_ID = LAST_INSERT_ID();
END $$

DROP PROCEDURE IF EXISTS sp_EstadoUpdate $$
CREATE PROCEDURE sp_EstadoUpdate(IN p_ID INT, IN p_Nombre VARCHAR(255), IN p_Descripcion VARCHAR(255), IN p_Actualizable INT)
BEGIN
    UPDATE Estado SET Nombre = p_Nombre, Descripcion = p_Descripcion, Actualizable = COALESCE(p_Actualizable, 0)
    WHERE ID = p_ID;
END $$

DROP PROCEDURE IF EXISTS sp_EstadoDelete $$
CREATE PROCEDURE sp_EstadoDelete(IN p_ID INT)
BEGIN
    DELETE FROM Estado WHERE ID = p_ID;
END $$

DROP PROCEDURE IF EXISTS sp_EstadoLoadAll $$
CREATE PROCEDURE sp_EstadoLoadAll()
BEGIN
    SELECT ID, Nombre, Descripcion, Actualizable FROM Estado ORDER BY ID;
END $$

DROP PROCEDURE IF EXISTS sp_EstadoLoadByPrimaryKey $$
CREATE PROCEDURE sp_EstadoLoadByPrimaryKey(IN p_ID INT)
BEGIN
    SELECT ID, Nombre, Descripcion, Actualizable FROM Estado WHERE ID = p_ID;
END $$

-- selectBy always sends every argument: an ID of 0 or less, a NULL or blank Nombre/Descripcion
-- and a negative Actualizable mean "no filter" (Actualizable 0 selects the states not updated).
DROP PROCEDURE IF EXISTS sp_EstadoLoadDynamically $$
CREATE PROCEDURE sp_EstadoLoadDynamically(IN p_ID INT, IN p_Nombre VARCHAR(255), IN p_Descripcion VARCHAR(255), IN p_Actualizable INT)
BEGIN
    SELECT ID, Nombre, Descripcion, Actualizable FROM Estado
    WHERE (COALESCE(p_ID, 0) <= 0 OR ID = p_ID)
      AND (TRIM(COALESCE(p_Nombre, '')) = '' OR Nombre = TRIM(p_Nombre))
      AND (TRIM(COALESCE(p_Descripcion, '')) = '' OR Descripcion = TRIM(p_Descripcion))
      AND (COALESCE(p_Actualizable, -1) < 0 OR Actualizable = p_Actualizable)
    ORDER BY ID;
END $$

-- ---------------------------------------------------------------- deadlines

-- The company's dispatches that have a deadline. Subregimen, Estado and ImpoExpo (CUIT) match
-- exactly. The paged version sorts by OrderByColumna (one of the result's columns, default
-- FechaVencimiento) in OrderByDireccion (DESC, else ascending); an unknown column name sorts by
-- FechaVencimiento.
DROP PROCEDURE IF EXISTS SeleccionarVencimientosPaginado $$
CREATE PROCEDURE SeleccionarVencimientosPaginado(IN p_Pagina INT, IN p_TamanoPagina INT, IN p_Subregimen VARCHAR(255),
    IN p_Estado VARCHAR(255), IN p_ImpoExpo VARCHAR(255), IN p_FechaOficializacionDesde DATETIME,
    IN p_FechaOficializacionHasta DATETIME, IN p_FechaVencimientoDesde DATETIME, IN p_FechaVencimientoHasta DATETIME,
    IN p_OrderByColumna VARCHAR(255), IN p_OrderByDireccion VARCHAR(10), IN p_EmpresaID INT)
BEGIN
    DECLARE v_Tamano INT DEFAULT IF(p_TamanoPagina > 0, p_TamanoPagina, 2147483647);
    DECLARE v_Desde INT DEFAULT IF(p_TamanoPagina > 0, (GREATEST(p_Pagina, 1) - 1) * p_TamanoPagina, 0);
    DECLARE v_Columna VARCHAR(255) DEFAULT LOWER(TRIM(COALESCE(p_OrderByColumna, '')));
    DECLARE v_Desc INT DEFAULT UPPER(TRIM(COALESCE(p_OrderByDireccion, ''))) = 'DESC';
    SELECT V.*, COUNT(*) OVER () AS CantidadRegistros
    FROM (
        SELECT D.ID AS DespachoID, D.NroDespacho, D.FECHA_OFICIALIZACION AS FechaOficializacion, F.FechaVencimiento,
            COALESCE((SELECT DE.NOMBRE FROM Despachante DE WHERE DE.CUIT_DESPACHANTE = D.CUIT_DESPACHANTE), D.CUIT_DESPACHANTE) AS Despachante,
            COALESCE((SELECT IE.Nombre FROM ImportadorExportador IE WHERE IE.CUIT = D.CUIT_IMPOEXPO), D.CUIT_IMPOEXPO) AS ImpoExpo,
            D.VENDEDOR AS Vendedor, D.Estado, CAST(DATEDIFF(F.FechaVencimiento, CURDATE()) AS INT) AS DiasVencimiento
        FROM Despacho D JOIN DespachoFull F ON F.ID = D.ID
        WHERE D.Empresa_ID = p_EmpresaID AND F.FechaVencimiento IS NOT NULL
          AND (TRIM(COALESCE(p_Subregimen, '')) = '' OR D.Subregimen = TRIM(p_Subregimen))
          AND (TRIM(COALESCE(p_Estado, '')) = '' OR D.Estado = TRIM(p_Estado))
          AND (TRIM(COALESCE(p_ImpoExpo, '')) = '' OR D.CUIT_IMPOEXPO = TRIM(p_ImpoExpo))
          AND (p_FechaOficializacionDesde IS NULL OR D.FECHA_OFICIALIZACION >= DATE(p_FechaOficializacionDesde))
          AND (p_FechaOficializacionHasta IS NULL OR D.FECHA_OFICIALIZACION < DATE(p_FechaOficializacionHasta) + INTERVAL 1 DAY)
          AND (p_FechaVencimientoDesde IS NULL OR F.FechaVencimiento >= DATE(p_FechaVencimientoDesde))
          AND (p_FechaVencimientoHasta IS NULL OR F.FechaVencimiento < DATE(p_FechaVencimientoHasta) + INTERVAL 1 DAY)
    ) V
    ORDER BY
        -- text columns, date columns and number columns are sorted as such
        CASE WHEN v_Desc THEN NULL WHEN v_Columna IN ('nrodespacho', 'despachante', 'impoexpo', 'vendedor', 'estado')
             THEN ELT(FIELD(v_Columna, 'nrodespacho', 'despachante', 'impoexpo', 'vendedor', 'estado'), V.NroDespacho, V.Despachante, V.ImpoExpo, V.Vendedor, V.Estado) END ASC,
        CASE WHEN v_Desc THEN NULL WHEN v_Columna = 'fechaoficializacion' THEN V.FechaOficializacion
             WHEN v_Columna IN ('despachoid', 'diasvencimiento') THEN NULL ELSE V.FechaVencimiento END ASC,
        CASE WHEN v_Desc THEN NULL WHEN v_Columna = 'despachoid' THEN V.DespachoID
             WHEN v_Columna = 'diasvencimiento' THEN V.DiasVencimiento END ASC,
        CASE WHEN NOT v_Desc THEN NULL WHEN v_Columna IN ('nrodespacho', 'despachante', 'impoexpo', 'vendedor', 'estado')
             THEN ELT(FIELD(v_Columna, 'nrodespacho', 'despachante', 'impoexpo', 'vendedor', 'estado'), V.NroDespacho, V.Despachante, V.ImpoExpo, V.Vendedor, V.Estado) END DESC,
        CASE WHEN NOT v_Desc THEN NULL WHEN v_Columna = 'fechaoficializacion' THEN V.FechaOficializacion
             WHEN v_Columna IN ('despachoid', 'diasvencimiento') THEN NULL ELSE V.FechaVencimiento END DESC,
        CASE WHEN NOT v_Desc THEN NULL WHEN v_Columna = 'despachoid' THEN V.DespachoID
             WHEN v_Columna = 'diasvencimiento' THEN V.DiasVencimiento END DESC,
        V.DespachoID
    LIMIT v_Tamano OFFSET v_Desde;
END $$

DROP PROCEDURE IF EXISTS SeleccionarVencimientos $$
CREATE PROCEDURE SeleccionarVencimientos(IN p_Subregimen VARCHAR(255), IN p_Estado VARCHAR(255), IN p_ImpoExpo VARCHAR(255),
    IN p_FechaOficializacionDesde DATETIME, IN p_FechaOficializacionHasta DATETIME, IN p_FechaVencimientoDesde DATETIME,
    IN p_FechaVencimientoHasta DATETIME, IN p_EmpresaID INT)
BEGIN
    CALL SeleccionarVencimientosPaginado(1, 0, p_Subregimen, p_Estado, p_ImpoExpo, p_FechaOficializacionDesde,
        p_FechaOficializacionHasta, p_FechaVencimientoDesde, p_FechaVencimientoHasta, NULL, NULL, p_EmpresaID);
END $$

-- ---------------------------------------------------------------- items

-- Items made official between the two dates (whole days).
DROP PROCEDURE IF EXISTS SeleccionarDespachoItemsXFecha $$
CREATE PROCEDURE SeleccionarDespachoItemsXFecha(IN p_FechaDesde DATETIME, IN p_FechaHasta DATETIME)
BEGIN
    SELECT * FROM DespachoItems
    WHERE FechaOficializacion >= DATE(p_FechaDesde) AND FechaOficializacion < DATE(p_FechaHasta) + INTERVAL 1 DAY
    ORDER BY FechaOficializacion, NroDespacho, NroItem, NroSubItem, ID;
END $$

DROP PROCEDURE IF EXISTS LoadAllDespachoItems $$
CREATE PROCEDURE LoadAllDespachoItems()
BEGIN
    SELECT * FROM DespachoItems ORDER BY ID;
END $$

-- Every argument is a filter; NULL means "no filter".
DROP PROCEDURE IF EXISTS sp_DespachoItemsLoadDynamically $$
CREATE PROCEDURE sp_DespachoItemsLoadDynamically(IN p_ID INT, IN p_NroDespacho VARCHAR(255), IN p_NroItem VARCHAR(255),
    IN p_NroSubItem VARCHAR(255), IN p_FechaOficializacion DATETIME, IN p_FechaVencimiento DATETIME,
    IN p_UnidadMedida VARCHAR(255), IN p_NCM VARCHAR(255), IN p_Estado VARCHAR(255), IN p_Disponible DECIMAL(18,2),
    IN p_Declarado DECIMAL(18,2), IN p_CodProducto VARCHAR(255), IN p_Despacho_ID INT, IN p_UsuarioID INT,
    IN p_Subregimen VARCHAR(255), IN p_FechaActualizacion DATETIME)
BEGIN
    SELECT ID, NroDespacho, NroItem, NroSubItem, FechaOficializacion, FechaVencimiento, UnidadMedida, NCM, Estado,
        Disponible, Declarado, CodProducto, Despacho_ID, UsuarioID, Subregimen, FechaActualizacion
    FROM DespachoItems
    WHERE (p_ID IS NULL OR ID = p_ID)
      AND (p_NroDespacho IS NULL OR NroDespacho = p_NroDespacho)
      AND (p_NroItem IS NULL OR NroItem = p_NroItem)
      AND (p_NroSubItem IS NULL OR NroSubItem = p_NroSubItem)
      AND (p_FechaOficializacion IS NULL OR FechaOficializacion = p_FechaOficializacion)
      AND (p_FechaVencimiento IS NULL OR FechaVencimiento = p_FechaVencimiento)
      AND (p_UnidadMedida IS NULL OR UnidadMedida = p_UnidadMedida)
      AND (p_NCM IS NULL OR NCM = p_NCM)
      AND (p_Estado IS NULL OR Estado = p_Estado)
      AND (p_Disponible IS NULL OR Disponible = p_Disponible)
      AND (p_Declarado IS NULL OR Declarado = p_Declarado)
      AND (p_CodProducto IS NULL OR CodProducto = p_CodProducto)
      AND (p_Despacho_ID IS NULL OR Despacho_ID = p_Despacho_ID)
      AND (p_UsuarioID IS NULL OR UsuarioID = p_UsuarioID)
      AND (p_Subregimen IS NULL OR Subregimen = p_Subregimen)
      AND (p_FechaActualizacion IS NULL OR FechaActualizacion = p_FechaActualizacion)
    ORDER BY NroDespacho, NroItem, NroSubItem, ID;
END $$

-- Inserts an item; when exactly one dispatch has its NroDespacho, the item is linked to it (its
-- ID, company, user and subregime). The new ID comes back in p_ID.
DROP PROCEDURE IF EXISTS InsertarDespachoItems $$
CREATE PROCEDURE InsertarDespachoItems(INOUT p_ID INT, IN p_NroDespacho VARCHAR(255), IN p_NroItem VARCHAR(255),
    IN p_NroSubItem VARCHAR(255), IN p_FechaOficializacion DATETIME, IN p_FechaVencimiento DATETIME,
    IN p_UnidadMedida VARCHAR(255), IN p_NCM VARCHAR(255), IN p_Estado VARCHAR(255), IN p_Disponible DECIMAL(18,2),
    IN p_Declarado DECIMAL(18,2), IN p_CodProducto VARCHAR(255))
BEGIN
    DECLARE v_Cantidad INT;
    DECLARE v_DespachoID INT;
    SELECT COUNT(*), MIN(ID) INTO v_Cantidad, v_DespachoID FROM Despacho WHERE NroDespacho = p_NroDespacho;
    IF v_Cantidad <> 1 THEN
        SET v_DespachoID = NULL;
    END IF;
    INSERT INTO DespachoItems (Despacho_ID, UsuarioID, Subregimen, FechaActualizacion, NroDespacho, NroItem, NroSubItem,
        FechaOficializacion, FechaVencimiento, UnidadMedida, NCM, Estado, Disponible, Declarado, CodProducto, Empresa_ID, Despacho_ID1)
    SELECT v_DespachoID, D.UsuarioID, D.Subregimen, NOW(), p_NroDespacho, p_NroItem, p_NroSubItem,
        p_FechaOficializacion, p_FechaVencimiento, p_UnidadMedida, p_NCM, p_Estado, p_Disponible, p_Declarado, p_CodProducto,
        D.Empresa_ID, v_DespachoID
    FROM (SELECT 1) X LEFT JOIN Despacho D ON D.ID = v_DespachoID;
    SET p_ID = LAST_INSERT_ID();
END $$

-- ---------------------------------------------------------------- full listing

-- Search over DespachoFull. Every filter is optional (NULL or blank: no filter); NroDespacho,
-- NUMERO_TRANSPORTE, DOCUMENTO_TRANSPORTE and Manifiesto match a part, the other strings match
-- exactly, FechaArribo the day. The first date parameter's name ends in a space in the caller.
DROP PROCEDURE IF EXISTS sp_DespachoFullLoadSearch $$
CREATE PROCEDURE sp_DespachoFullLoadSearch(IN p_CUIT_DESPACHANTE VARCHAR(255), IN p_CUIT_IMPOEXPO VARCHAR(255),
    IN p_FECHA_OFICIALIZACION_INI DATETIME, IN p_FECHA_OFICIALIZACION_FIN DATETIME, IN p_VENDEDOR VARCHAR(255),
    IN p_AGENTE_TRANSPORTE VARCHAR(255), IN p_NUMERO_TRANSPORTE VARCHAR(255), IN p_DOCUMENTO_TRANSPORTE VARCHAR(255),
    IN p_NroDespacho VARCHAR(255), IN p_Estado VARCHAR(255), IN p_Destinacion VARCHAR(255), IN p_FechaArribo DATETIME,
    IN p_Manifiesto VARCHAR(255), IN p_MedioTransporte VARCHAR(255))
BEGIN
    SELECT * FROM DespachoFull F
    WHERE (TRIM(COALESCE(p_CUIT_DESPACHANTE, '')) = '' OR F.CUIT_DESPACHANTE = TRIM(p_CUIT_DESPACHANTE))
      AND (TRIM(COALESCE(p_CUIT_IMPOEXPO, '')) = '' OR F.CUIT_IMPOEXPO = TRIM(p_CUIT_IMPOEXPO))
      AND (p_FECHA_OFICIALIZACION_INI IS NULL OR F.FECHA_OFICIALIZACION >= DATE(p_FECHA_OFICIALIZACION_INI))
      AND (p_FECHA_OFICIALIZACION_FIN IS NULL OR F.FECHA_OFICIALIZACION < DATE(p_FECHA_OFICIALIZACION_FIN) + INTERVAL 1 DAY)
      AND (TRIM(COALESCE(p_VENDEDOR, '')) = '' OR F.VENDEDOR = TRIM(p_VENDEDOR))
      AND (TRIM(COALESCE(p_AGENTE_TRANSPORTE, '')) = '' OR F.AGENTE_TRANSPORTE = TRIM(p_AGENTE_TRANSPORTE))
      AND (TRIM(COALESCE(p_NUMERO_TRANSPORTE, '')) = '' OR F.NUMERO_TRANSPORTE LIKE CONCAT('%', TRIM(p_NUMERO_TRANSPORTE), '%'))
      AND (TRIM(COALESCE(p_DOCUMENTO_TRANSPORTE, '')) = '' OR F.DOCUMENTO_TRANSPORTE LIKE CONCAT('%', TRIM(p_DOCUMENTO_TRANSPORTE), '%'))
      AND (TRIM(COALESCE(p_NroDespacho, '')) = '' OR F.NroDespacho LIKE CONCAT('%', TRIM(p_NroDespacho), '%'))
      AND (TRIM(COALESCE(p_Estado, '')) = '' OR F.Estado = TRIM(p_Estado))
      AND (TRIM(COALESCE(p_Destinacion, '')) = '' OR F.Destinacion = TRIM(p_Destinacion))
      AND (p_FechaArribo IS NULL OR DATE(F.FechaArribo) = DATE(p_FechaArribo))
      AND (TRIM(COALESCE(p_Manifiesto, '')) = '' OR F.Manifiesto LIKE CONCAT('%', TRIM(p_Manifiesto), '%'))
      AND (TRIM(COALESCE(p_MedioTransporte, '')) = '' OR F.MedioTransporte = TRIM(p_MedioTransporte))
    ORDER BY F.FECHA_OFICIALIZACION DESC, F.ID DESC;
END $$

-- ---------------------------------------------------------------- lookups

DROP PROCEDURE IF EXISTS SeleccionarDivisas $$
CREATE PROCEDURE SeleccionarDivisas()
BEGIN
    SELECT ID, Codigo, Nombre, CodigoSIM, NombreSIM FROM Divisa ORDER BY Nombre, ID;
END $$

DROP PROCEDURE IF EXISTS SeleccionarSubregimen $$
CREATE PROCEDURE SeleccionarSubregimen()
BEGIN
    SELECT ID, Nombre FROM Subregimen ORDER BY Nombre, ID;
END $$

DROP PROCEDURE IF EXISTS SeleccionarVias $$
CREATE PROCEDURE SeleccionarVias()
BEGIN
    SELECT VIA, DESCRIPCION FROM Via ORDER BY VIA;
END $$

-- The distinct non-blank values among the dispatches the user can see.
DROP PROCEDURE IF EXISTS SeleccionarCanalBusqueda $$
CREATE PROCEDURE SeleccionarCanalBusqueda(IN p_UsuarioID INT)
BEGIN
    SELECT DISTINCT D.CANAL AS Canal FROM Despacho D
    WHERE TRIM(COALESCE(D.CANAL, '')) <> ''
      AND (D.UsuarioID = p_UsuarioID OR D.Empresa_ID = (SELECT U.Empresa_ID FROM UserProfile U WHERE U.UserId = p_UsuarioID))
    ORDER BY Canal;
END $$

DROP PROCEDURE IF EXISTS SeleccionarVendedoresBusqueda $$
CREATE PROCEDURE SeleccionarVendedoresBusqueda(IN p_UsuarioID INT)
BEGIN
    SELECT DISTINCT D.VENDEDOR AS Vendedor FROM Despacho D
    WHERE TRIM(COALESCE(D.VENDEDOR, '')) <> ''
      AND (D.UsuarioID = p_UsuarioID OR D.Empresa_ID = (SELECT U.Empresa_ID FROM UserProfile U WHERE U.UserId = p_UsuarioID))
    ORDER BY Vendedor;
END $$

DROP PROCEDURE IF EXISTS SeleccionarAgentesTransporteBusqueda $$
CREATE PROCEDURE SeleccionarAgentesTransporteBusqueda(IN p_UsuarioID INT)
BEGIN
    SELECT DISTINCT D.AGENTE_TRANSPORTE FROM Despacho D
    WHERE TRIM(COALESCE(D.AGENTE_TRANSPORTE, '')) <> ''
      AND (D.UsuarioID = p_UsuarioID OR D.Empresa_ID = (SELECT U.Empresa_ID FROM UserProfile U WHERE U.UserId = p_UsuarioID))
    ORDER BY AGENTE_TRANSPORTE;
END $$

DELIMITER ;
