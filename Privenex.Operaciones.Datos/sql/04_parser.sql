-- Procedimientos del camino del parser: cola de consultas a AFIP, historial de despachos e ítems,
-- su aplicación a Despacho / DespachoItems y el registro de errores del servicio.
-- Cada parámetro se llama p_<Nombre>, donde <Nombre> es el que envía el código sin @.

DELIMITER $$

DROP PROCEDURE IF EXISTS InsertarConsultaAFIP $$
CREATE PROCEDURE InsertarConsultaAFIP(IN p_UsuarioID INT, IN p_EmpresaID INT, IN p_XML LONGTEXT, IN p_Tipo INT,
    IN p_FechaDesde DATETIME, IN p_FechaHasta DATETIME, IN p_CuitDespachante VARCHAR(255), IN p_CuitImpoExpo VARCHAR(255))
BEGIN
    INSERT INTO ConsultaAFIP (XML, Fecha, Procesado, FechaDesde, FechaHasta, CuitDespachante, CuitImpoExpo, UsuarioID, Tipo, Empresa_ID, TipoConsultaAFIP_ID)
    VALUES (p_XML, NOW(), 0, p_FechaDesde, p_FechaHasta, p_CuitDespachante, p_CuitImpoExpo, p_UsuarioID, p_Tipo, p_EmpresaID, p_Tipo);
    SELECT CAST(LAST_INSERT_ID() AS INT) AS ID;
END $$

DROP PROCEDURE IF EXISTS SeleccionarConsultasAFIPPendientes $$
CREATE PROCEDURE SeleccionarConsultasAFIPPendientes(IN p_Tipo INT)
BEGIN
    SELECT ID, CuitDespachante, CuitImpoExpo, Fecha, FechaDesde, FechaHasta, Procesado, TipoConsultaAFIP_ID, UsuarioID, XML
    FROM ConsultaAFIP
    WHERE Procesado = 0 AND (p_Tipo IS NULL OR TipoConsultaAFIP_ID = p_Tipo)
    ORDER BY Fecha, ID;
END $$

DROP PROCEDURE IF EXISTS SeleccionarConsultaAFIP $$
CREATE PROCEDURE SeleccionarConsultaAFIP(IN p_ID INT)
BEGIN
    SELECT ID, CuitDespachante, CuitImpoExpo, Fecha, FechaDesde, FechaHasta, Procesado, TipoConsultaAFIP_ID, UsuarioID, XML
    FROM ConsultaAFIP WHERE ID = p_ID;
END $$

DROP PROCEDURE IF EXISTS ConsultaAFIPProcesada $$
CREATE PROCEDURE ConsultaAFIPProcesada(IN p_ID INT)
BEGIN
    UPDATE ConsultaAFIP SET Procesado = 1 WHERE ID = p_ID;
END $$

DROP PROCEDURE IF EXISTS InsertarErrorServicio $$
CREATE PROCEDURE InsertarErrorServicio(IN p_Descripcion LONGTEXT, IN p_Detalle LONGTEXT, IN p_Fecha DATETIME,
    IN p_ConsultaID INT, IN p_HistorialDespachoID INT, IN p_HistorialItemID INT)
BEGIN
    INSERT INTO ErrorServicio (Descripcion, Detalle, Fecha, ConsultaID, HistorialDespachoID, HistorialItemID)
    VALUES (p_Descripcion, p_Detalle, COALESCE(p_Fecha, NOW()), p_ConsultaID, p_HistorialDespachoID, p_HistorialItemID);
END $$

DROP PROCEDURE IF EXISTS InsertarHistorialDespachos $$
CREATE PROCEDURE InsertarHistorialDespachos(IN p_CUIT_DESPACHANTE VARCHAR(255), IN p_CUIT_IMPOEXPO VARCHAR(255), IN p_VIA VARCHAR(255),
    IN p_FECHA_OFICIALIZACION DATETIME, IN p_FechaEstado DATETIME, IN p_NroDespacho VARCHAR(255), IN p_Estado VARCHAR(255),
    IN p_CANAL VARCHAR(255), IN p_VENDEDOR VARCHAR(255), IN p_CondicionVenta VARCHAR(255), IN p_DescripcionCondicionVenta VARCHAR(255),
    IN p_FOB FLOAT, IN p_FOB_MONEDA VARCHAR(255), IN p_FLETE FLOAT, IN p_FLETE_MONEDA VARCHAR(255), IN p_SEGURO FLOAT,
    IN p_SEGURO_MONEDA VARCHAR(255), IN p_AGENTE_TRANSPORTE VARCHAR(255), IN p_NUMERO_TRANSPORTE VARCHAR(255),
    IN p_DOCUMENTO_TRANSPORTE VARCHAR(255), IN p_TOTAL_BULTOS FLOAT, IN p_PESO_BRUTO FLOAT, IN p_PESO_GUIA FLOAT,
    IN p_ConsultaID INT, IN p_Procesado TINYINT(1), IN p_DescripcionDespachante VARCHAR(255), IN p_DescripcionImpoExpo VARCHAR(255),
    IN p_Destinacion VARCHAR(255), IN p_FechaArribo DATETIME, IN p_Manifiesto VARCHAR(255), IN p_MedioTransporte VARCHAR(255), IN p_Tipo INT,
    IN p_VencimientoTemporal DATETIME, IN p_MotivoDeAnulacion VARCHAR(255))
BEGIN
    INSERT INTO HistorialDespachos (CUIT_DESPACHANTE, CUIT_IMPOEXPO, DescripcionDespachante, DescripcionImpoExpo, VIA,
        FECHA_OFICIALIZACION, FechaEstado, NroDespacho, Estado, CANAL, VENDEDOR, CondicionVenta, DescripcionCondicionVenta,
        FOB_MONEDA, FOB, FLETE_MONEDA, FLETE, SEGURO_MONEDA, SEGURO, AGENTE_TRANSPORTE, NUMERO_TRANSPORTE, DOCUMENTO_TRANSPORTE,
        TOTAL_BULTOS, PESO_BRUTO, PESO_GUIA, ConsultaID, Procesado, Destinacion, FechaArribo, Manifiesto, MedioTransporte, MotivoDeAnulacion,
        Tipo, VencimientoTemporal)
    VALUES (p_CUIT_DESPACHANTE, p_CUIT_IMPOEXPO, p_DescripcionDespachante, p_DescripcionImpoExpo, p_VIA,
        p_FECHA_OFICIALIZACION, p_FechaEstado, p_NroDespacho, p_Estado, p_CANAL, p_VENDEDOR, p_CondicionVenta, p_DescripcionCondicionVenta,
        p_FOB_MONEDA, p_FOB, p_FLETE_MONEDA, p_FLETE, p_SEGURO_MONEDA, p_SEGURO, p_AGENTE_TRANSPORTE, p_NUMERO_TRANSPORTE, p_DOCUMENTO_TRANSPORTE,
        p_TOTAL_BULTOS, p_PESO_BRUTO, p_PESO_GUIA, p_ConsultaID, COALESCE(p_Procesado, 0), p_Destinacion, p_FechaArribo, p_Manifiesto, p_MedioTransporte,
        p_MotivoDeAnulacion, COALESCE(p_Tipo, 0), p_VencimientoTemporal);
END $$

DROP PROCEDURE IF EXISTS SeleccionarHistorialDespachosPendientes $$
CREATE PROCEDURE SeleccionarHistorialDespachosPendientes()
BEGIN
    SELECT H.*, C.Fecha, C.UsuarioID, C.Empresa_ID AS EmpresaID
    FROM HistorialDespachos H JOIN ConsultaAFIP C ON C.ID = H.ConsultaID
    WHERE H.Procesado = 0
    ORDER BY C.Fecha, H.ID;
END $$

DROP PROCEDURE IF EXISTS ActualizarEstadoHistorialDespacho $$
CREATE PROCEDURE ActualizarEstadoHistorialDespacho(IN p_ID INT)
BEGIN
    UPDATE HistorialDespachos SET Procesado = 1 WHERE ID = p_ID;
END $$

DROP PROCEDURE IF EXISTS InsertarActualizarDespacho $$
CREATE PROCEDURE InsertarActualizarDespacho(IN p_CUIT_DESPACHANTE VARCHAR(255), IN p_CUIT_IMPOEXPO VARCHAR(255), IN p_VIA VARCHAR(255),
    IN p_FECHA_OFICIALIZACION DATETIME, IN p_NroDespacho VARCHAR(255), IN p_CANAL VARCHAR(255), IN p_Estado VARCHAR(255),
    IN p_VENDEDOR VARCHAR(255), IN p_DescripcionCondicionVenta VARCHAR(255), IN p_CondicionVenta VARCHAR(255),
    IN p_FOB FLOAT, IN p_FOB_MONEDA VARCHAR(255), IN p_FLETE FLOAT, IN p_FLETE_MONEDA VARCHAR(255), IN p_SEGURO FLOAT,
    IN p_SEGURO_MONEDA VARCHAR(255), IN p_AGENTE_TRANSPORTE VARCHAR(255), IN p_NUMERO_TRANSPORTE VARCHAR(255),
    IN p_DOCUMENTO_TRANSPORTE VARCHAR(255), IN p_TOTAL_BULTOS FLOAT, IN p_PESO_BRUTO FLOAT, IN p_PESO_GUIA FLOAT,
    IN p_UsuarioID INT, IN p_EmpresaID INT, IN p_DescripcionDespachante VARCHAR(255), IN p_DescripcionImpoExpo VARCHAR(255),
    IN p_Destinacion VARCHAR(255), IN p_FechaArribo DATETIME, IN p_Manifiesto VARCHAR(255), IN p_MedioTransporte VARCHAR(255),
    IN p_MotivoDeAnulacion VARCHAR(255), IN p_Tipo INT, IN p_VencimientoTemporal DATETIME)
BEGIN
    DECLARE v_ID INT DEFAULT NULL;
    SELECT ID INTO v_ID FROM Despacho WHERE TRIM(NroDespacho) = TRIM(p_NroDespacho) AND Empresa_ID = p_EmpresaID LIMIT 1;
    IF v_ID IS NULL THEN
        INSERT INTO Despacho (CUIT_DESPACHANTE, CUIT_IMPOEXPO, VIA, FECHA_OFICIALIZACION, NroDespacho, Estado, CANAL, VENDEDOR,
            CondicionVenta, DescripcionCondicionVenta, FOB_MONEDA, FOB, FLETE_MONEDA, FLETE, SEGURO_MONEDA, SEGURO,
            AGENTE_TRANSPORTE, NUMERO_TRANSPORTE, DOCUMENTO_TRANSPORTE, TOTAL_BULTOS, PESO_BRUTO, PESO_GUIA, UsuarioID,
            Destinacion, FechaArribo, Manifiesto, MedioTransporte, MotivoDeAnulacion, Tipo, VencimientoTemporal, Empresa_ID)
        VALUES (p_CUIT_DESPACHANTE, p_CUIT_IMPOEXPO, p_VIA, p_FECHA_OFICIALIZACION, p_NroDespacho, p_Estado, p_CANAL, p_VENDEDOR,
            p_CondicionVenta, p_DescripcionCondicionVenta, p_FOB_MONEDA, p_FOB, p_FLETE_MONEDA, p_FLETE, p_SEGURO_MONEDA, p_SEGURO,
            p_AGENTE_TRANSPORTE, p_NUMERO_TRANSPORTE, p_DOCUMENTO_TRANSPORTE, p_TOTAL_BULTOS, p_PESO_BRUTO, p_PESO_GUIA, p_UsuarioID,
            p_Destinacion, p_FechaArribo, p_Manifiesto, p_MedioTransporte, p_MotivoDeAnulacion, COALESCE(p_Tipo, 0), p_VencimientoTemporal, p_EmpresaID);
        SET v_ID = LAST_INSERT_ID();
    ELSE
        UPDATE Despacho SET CUIT_DESPACHANTE = p_CUIT_DESPACHANTE, CUIT_IMPOEXPO = p_CUIT_IMPOEXPO, VIA = p_VIA,
            FECHA_OFICIALIZACION = p_FECHA_OFICIALIZACION, Estado = p_Estado, CANAL = p_CANAL, VENDEDOR = p_VENDEDOR,
            CondicionVenta = p_CondicionVenta, DescripcionCondicionVenta = p_DescripcionCondicionVenta, FOB_MONEDA = p_FOB_MONEDA,
            FOB = p_FOB, FLETE_MONEDA = p_FLETE_MONEDA, FLETE = p_FLETE, SEGURO_MONEDA = p_SEGURO_MONEDA, SEGURO = p_SEGURO,
            AGENTE_TRANSPORTE = p_AGENTE_TRANSPORTE, NUMERO_TRANSPORTE = p_NUMERO_TRANSPORTE, DOCUMENTO_TRANSPORTE = p_DOCUMENTO_TRANSPORTE,
            TOTAL_BULTOS = p_TOTAL_BULTOS, PESO_BRUTO = p_PESO_BRUTO, PESO_GUIA = p_PESO_GUIA, UsuarioID = p_UsuarioID,
            Destinacion = p_Destinacion, FechaArribo = p_FechaArribo, Manifiesto = p_Manifiesto, MedioTransporte = p_MedioTransporte,
            MotivoDeAnulacion = p_MotivoDeAnulacion, Tipo = COALESCE(p_Tipo, 0), VencimientoTemporal = p_VencimientoTemporal
        WHERE ID = v_ID;
    END IF;
    SELECT v_ID AS ID;
END $$

DROP PROCEDURE IF EXISTS InsertarCambioEstado $$
CREATE PROCEDURE InsertarCambioEstado(IN p_Fecha DATETIME, IN p_Estado VARCHAR(255), IN p_DespachoID INT)
BEGIN
    INSERT INTO EstadoDespacho (FECHA, ESTADO, DespachoID) VALUES (p_Fecha, p_Estado, p_DespachoID);
END $$

DROP PROCEDURE IF EXISTS InsertarHistorialDespachoItem $$
CREATE PROCEDURE InsertarHistorialDespachoItem(IN p_NroDespacho VARCHAR(255), IN p_NroItem VARCHAR(255), IN p_NroSubItem VARCHAR(255),
    IN p_FechaOficializacion DATETIME, IN p_FechaVencimiento DATETIME, IN p_UnidadMedida VARCHAR(255), IN p_NCM VARCHAR(255),
    IN p_Estado VARCHAR(255), IN p_Disponible DECIMAL(18,4), IN p_Declarado DECIMAL(18,4), IN p_CodProducto VARCHAR(255), IN p_ConsultaID INT)
BEGIN
    INSERT INTO HistorialDespachosItems (NroDespacho, NroItem, NroSubitem, FechaOficializacion, FechaVencimiento, UnidadMedida, NCM,
        Estado, Disponible, Declarado, CodProducto, Procesado, ConsultaID)
    VALUES (p_NroDespacho, p_NroItem, p_NroSubItem, p_FechaOficializacion, p_FechaVencimiento, p_UnidadMedida, p_NCM,
        p_Estado, p_Disponible, p_Declarado, p_CodProducto, 0, p_ConsultaID);
END $$

DROP PROCEDURE IF EXISTS SeleccionarHistorialDespachosItemsPendientes $$
CREATE PROCEDURE SeleccionarHistorialDespachosItemsPendientes()
BEGIN
    SELECT H.*, C.Fecha, C.UsuarioID, C.Empresa_ID AS EmpresaID
    FROM HistorialDespachosItems H JOIN ConsultaAFIP C ON C.ID = H.ConsultaID
    WHERE H.Procesado = 0
    ORDER BY C.Fecha, H.ID;
END $$

DROP PROCEDURE IF EXISTS ActualizarEstadoHistorialDespachoItem $$
CREATE PROCEDURE ActualizarEstadoHistorialDespachoItem(IN p_ID INT)
BEGIN
    UPDATE HistorialDespachosItems SET Procesado = 1 WHERE ID = p_ID;
END $$

DROP PROCEDURE IF EXISTS InsertarActualizarDespachoItem $$
CREATE PROCEDURE InsertarActualizarDespachoItem(IN p_NroDespacho VARCHAR(255), IN p_NroItem VARCHAR(255), IN p_NroSubItem VARCHAR(255),
    IN p_FechaOficializacion DATETIME, IN p_FechaVencimiento DATETIME, IN p_UnidadMedida VARCHAR(255), IN p_NCM VARCHAR(255),
    IN p_Estado VARCHAR(255), IN p_Disponible FLOAT, IN p_Declarado FLOAT, IN p_CodProducto VARCHAR(255),
    IN p_UsuarioID INT, IN p_EmpresaID INT)
BEGIN
    DECLARE v_ID INT DEFAULT NULL;
    DECLARE v_DespachoID INT DEFAULT NULL;
    DECLARE v_Subregimen VARCHAR(255) DEFAULT NULL;
    SELECT ID, Subregimen INTO v_DespachoID, v_Subregimen FROM Despacho
    WHERE TRIM(NroDespacho) = TRIM(p_NroDespacho) AND Empresa_ID = p_EmpresaID LIMIT 1;
    SELECT ID INTO v_ID FROM DespachoItems
    WHERE TRIM(NroDespacho) = TRIM(p_NroDespacho) AND NroItem = p_NroItem AND NroSubItem = p_NroSubItem AND Empresa_ID = p_EmpresaID LIMIT 1;
    IF v_ID IS NULL THEN
        INSERT INTO DespachoItems (Despacho_ID, UsuarioID, Subregimen, FechaActualizacion, NroDespacho, NroItem, NroSubItem,
            FechaOficializacion, FechaVencimiento, UnidadMedida, NCM, Estado, Disponible, Declarado, CodProducto, Empresa_ID, Despacho_ID1)
        VALUES (COALESCE(v_DespachoID, 0), p_UsuarioID, v_Subregimen, NOW(), p_NroDespacho, p_NroItem, p_NroSubItem,
            p_FechaOficializacion, p_FechaVencimiento, p_UnidadMedida, p_NCM, p_Estado, p_Disponible, p_Declarado, p_CodProducto, p_EmpresaID, v_DespachoID);
        SET v_ID = LAST_INSERT_ID();
    ELSE
        UPDATE DespachoItems SET Despacho_ID = COALESCE(v_DespachoID, 0), UsuarioID = p_UsuarioID, Subregimen = v_Subregimen,
            FechaActualizacion = NOW(), FechaOficializacion = p_FechaOficializacion, FechaVencimiento = p_FechaVencimiento,
            UnidadMedida = p_UnidadMedida, NCM = p_NCM, Estado = p_Estado, Disponible = p_Disponible, Declarado = p_Declarado,
            CodProducto = p_CodProducto, Despacho_ID1 = v_DespachoID
        WHERE ID = v_ID;
    END IF;
    SELECT v_ID AS ID;
END $$

DELIMITER ;
