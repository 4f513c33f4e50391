-- Reports: the status-dates report (ReporteFechasDA) and the saved custom reports
-- (ReportesPersonalizadosDA, CampoReporteDA). Each parameter is p_<Name>, <Name> being what the
-- caller sends without @.

-- The fields a custom report may use: the columns of the view DespachoFull, in its order.
-- Both SeleccionarCamposReportesPersonalizados and SelectDespachosReportesPersonalizadosNCargar
-- read this list (from inside a procedure, DATABASE() is the procedure's own database).
CREATE OR REPLACE VIEW CamposReportesPersonalizados AS
SELECT C.COLUMN_NAME, C.ORDINAL_POSITION
FROM information_schema.COLUMNS C
WHERE C.TABLE_SCHEMA = DATABASE() AND LOWER(C.TABLE_NAME) = 'despachofull';

DELIMITER $$

-- One row per dispatch with its arrival date and the first date it reached each state of the
-- report, taken from its state changes (EstadoDespacho); a state never reached stays NULL. A
-- change counts as a state when its name starts like the state's: OFIC(ializado), PRES(entado),
-- AUTO(rizado), CANC(elado), SALI(da), BLOQ(ueado), DENU(nciado), so that both the short codes
-- and the full names match.
DROP PROCEDURE IF EXISTS sp_DespachoFechasLoadSearch $$
CREATE PROCEDURE sp_DespachoFechasLoadSearch()
BEGIN
    SELECT D.ID, D.NroDespacho, D.CANAL, D.CUIT_DESPACHANTE, D.VENDEDOR, D.FOB, D.FOB_MONEDA, D.DOCUMENTO_TRANSPORTE,
        D.PESO_BRUTO, D.Destinacion, D.Estado, D.FechaArribo,
        E.FechaOficializado, E.FechaPresentado, E.FechaAutorizado, E.FechaCancelado, E.FechaSalida, E.FechaBloqueado,
        E.FechaDenunciado
    FROM Despacho D
    LEFT JOIN (
        SELECT DespachoID,
            MIN(CASE WHEN Clave = 'OFIC' THEN FECHA END) AS FechaOficializado,
            MIN(CASE WHEN Clave = 'PRES' THEN FECHA END) AS FechaPresentado,
            MIN(CASE WHEN Clave = 'AUTO' THEN FECHA END) AS FechaAutorizado,
            MIN(CASE WHEN Clave = 'CANC' THEN FECHA END) AS FechaCancelado,
            MIN(CASE WHEN Clave = 'SALI' THEN FECHA END) AS FechaSalida,
            MIN(CASE WHEN Clave = 'BLOQ' THEN FECHA END) AS FechaBloqueado,
            MIN(CASE WHEN Clave = 'DENU' THEN FECHA END) AS FechaDenunciado
        FROM (SELECT DespachoID, FECHA, UPPER(LEFT(TRIM(ESTADO), 4)) AS Clave FROM EstadoDespacho) C
        GROUP BY DespachoID
    ) E ON E.DespachoID = D.ID
    ORDER BY D.ID;
END $$

DROP PROCEDURE IF EXISTS InsertReportesPersonalizados $$
CREATE PROCEDURE InsertReportesPersonalizados(INOUT p_ID INT, IN p_CreadoPor INT, IN p_Creadoel DATETIME,
    IN p_ModificadoPor INT, IN p_ModificadoEl DATETIME, IN p_Nombre VARCHAR(255), IN p_Campos LONGTEXT, IN p_Notas LONGTEXT)
BEGIN
    INSERT INTO ReportesPersonalizados (CreadoPor, Creadoel, ModificadoPor, ModificadoEl, Nombre, Campos, Notas)
    VALUES (COALESCE(p_CreadoPor, 0), COALESCE(p_Creadoel, NOW()), COALESCE(p_ModificadoPor, 0), COALESCE(p_ModificadoEl, NOW()),
        p_Nombre, p_Campos, p_Notas);
    SET p_ID = LAST_INSERT_ID();
END $$

DROP PROCEDURE IF EXISTS UpdateReportesPersonalizados $$
CREATE PROCEDURE UpdateReportesPersonalizados(IN p_ID INT, IN p_CreadoPor INT, IN p_Creadoel DATETIME,
    IN p_ModificadoPor INT, IN p_ModificadoEl DATETIME, IN p_Nombre VARCHAR(255), IN p_Campos LONGTEXT, IN p_Notas LONGTEXT)
BEGIN
    UPDATE ReportesPersonalizados
    SET CreadoPor = COALESCE(p_CreadoPor, 0), Creadoel = COALESCE(p_Creadoel, NOW()), ModificadoPor = COALESCE(p_ModificadoPor, 0),
        ModificadoEl = COALESCE(p_ModificadoEl, NOW()), Nombre = p_Nombre, Campos = p_Campos, Notas = p_Notas
    WHERE ID = p_ID;
END $$

-- Every argument is a filter; NULL means "no filter".
DROP PROCEDURE IF EXISTS LoadDynamicallyReportesPersonalizados $$
CREATE PROCEDURE LoadDynamicallyReportesPersonalizados(IN p_ID INT, IN p_CreadoPor INT, IN p_Creadoel DATETIME,
    IN p_ModificadoPor INT, IN p_ModificadoEl DATETIME, IN p_Nombre VARCHAR(255), IN p_Campos LONGTEXT, IN p_Notas LONGTEXT)
BEGIN
    SELECT ID, CreadoPor, Creadoel, ModificadoPor, ModificadoEl, Nombre, Campos, Notas
    FROM ReportesPersonalizados
    WHERE (p_ID IS NULL OR ID = p_ID)
      AND (p_CreadoPor IS NULL OR CreadoPor = p_CreadoPor)
      AND (p_Creadoel IS NULL OR Creadoel = p_Creadoel)
      AND (p_ModificadoPor IS NULL OR ModificadoPor = p_ModificadoPor)
      AND (p_ModificadoEl IS NULL OR ModificadoEl = p_ModificadoEl)
      AND (p_Nombre IS NULL OR Nombre = p_Nombre)
      AND (p_Campos IS NULL OR Campos = p_Campos)
      AND (p_Notas IS NULL OR Notas = p_Notas)
    ORDER BY ID;
END $$

DROP PROCEDURE IF EXISTS ReportesPersonalizadosLoadAll $$
CREATE PROCEDURE ReportesPersonalizadosLoadAll()
BEGIN
    SELECT ID, CreadoPor, Creadoel, ModificadoPor, ModificadoEl, Nombre, Campos, Notas
    FROM ReportesPersonalizados ORDER BY Nombre, ID;
END $$

DROP PROCEDURE IF EXISTS SeleccionarCamposReportesPersonalizados $$
CREATE PROCEDURE SeleccionarCamposReportesPersonalizados()
BEGIN
    SELECT COLUMN_NAME FROM CamposReportesPersonalizados ORDER BY ORDINAL_POSITION;
END $$

-- Runs saved report p_Id: the dispatches (DespachoFull) made official between the two dates
-- (whole days), oldest first, with the report's saved fields as columns in the saved order.
-- Campos is a list of field names separated by commas or semicolons (blanks and [ ] ignored);
-- only names that CamposReportesPersonalizados lists become columns, spelt as listed there, and
-- the others are skipped. An unknown report, or one with no valid field, raises an error.
DROP PROCEDURE IF EXISTS SelectDespachosReportesPersonalizadosNCargar $$
CREATE PROCEDURE SelectDespachosReportesPersonalizadosNCargar(IN p_Id INT, IN p_FechaDesde DATETIME, IN p_FechaHasta DATETIME)
BEGIN
    DECLARE v_Campos LONGTEXT;
    DECLARE v_Nombre VARCHAR(255);
    DECLARE v_Columnas LONGTEXT DEFAULT '';
    DECLARE v_Columna VARCHAR(255);
    DECLARE v_Existe INT DEFAULT 0;
    SELECT COUNT(*), MAX(Campos) INTO v_Existe, v_Campos FROM ReportesPersonalizados WHERE ID = p_Id;
    IF v_Existe = 0 THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'El reporte personalizado no existe';
    END IF;
    SET v_Campos = REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(COALESCE(v_Campos, ''),
        ';', ','), ' ', ''), '[', ''), ']', ''), CHAR(9), ''), CHAR(10), ''), CHAR(13), '');
    WHILE v_Campos <> '' DO
        SET v_Nombre = SUBSTRING_INDEX(v_Campos, ',', 1);
        SET v_Campos = IF(LOCATE(',', v_Campos) > 0, SUBSTRING(v_Campos, LOCATE(',', v_Campos) + 1), '');
        SET v_Columna = NULL;
        SELECT MIN(COLUMN_NAME) INTO v_Columna FROM CamposReportesPersonalizados WHERE LOWER(COLUMN_NAME) = LOWER(v_Nombre);
        IF v_Columna IS NOT NULL AND FIND_IN_SET(CONCAT('`', v_Columna, '`'), v_Columnas) = 0 THEN
            SET v_Columnas = CONCAT(v_Columnas, IF(v_Columnas = '', '', ','), '`', v_Columna, '`');
        END IF;
    END WHILE;
    IF v_Columnas = '' THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'El reporte personalizado no tiene campos validos';
    END IF;
    SET @reporte_sql = CONCAT('SELECT ', v_Columnas, ' FROM DespachoFull',
        ' WHERE FECHA_OFICIALIZACION >= ? AND FECHA_OFICIALIZACION < ? ORDER BY FECHA_OFICIALIZACION, ID');
    SET @reporte_desde = DATE(p_FechaDesde);
    SET @reporte_hasta = DATE(p_FechaHasta) + INTERVAL 1 DAY;
    PREPARE reporte FROM @reporte_sql;
    EXECUTE reporte USING @reporte_desde, @reporte_hasta;
    DEALLOCATE PREPARE reporte;
END $$

DELIMITER ;
