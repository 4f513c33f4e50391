-- Cola de consultas (última fecha), progreso, registros de errores y mantenimiento (issue 8).
-- Cada parámetro se llama p_<Nombre>, donde <Nombre> es el que envía el código sin @.
-- La cola de ConsultaAFIP e InsertarErrorServicio están en 04_parser.sql.

-- Clave que habilita los procedimientos de mantenimiento (BorrarDA). El esquema no trae ninguna:
-- quien administra la base inserta la suya.
CREATE TABLE IF NOT EXISTS ClaveMantenimiento (
    Clave VARCHAR(255) NOT NULL PRIMARY KEY
);

DELIMITER $$

-- ---------------------------------------------------------------------------------------
-- Consultas a AFIP
-- ---------------------------------------------------------------------------------------

-- Sin consultas del usuario no devuelve fila (el llamador devuelve null).
DROP PROCEDURE IF EXISTS SeleccionarUltimaFechaConsultaAFIP $$
CREATE PROCEDURE SeleccionarUltimaFechaConsultaAFIP(IN p_UsuarioID INT)
BEGIN
    SELECT Fecha FROM ConsultaAFIP
    WHERE UsuarioID = p_UsuarioID AND Fecha IS NOT NULL
    ORDER BY Fecha DESC, ID DESC LIMIT 1;
END $$

-- ---------------------------------------------------------------------------------------
-- Progreso de la consulta MOA (una fila por usuario)
-- ---------------------------------------------------------------------------------------

-- Guarda el progreso; la marca de cancelación y su error se conservan hasta que se elimina.
DROP PROCEDURE IF EXISTS ActualizarProgresoConsultaMOA $$
CREATE PROCEDURE ActualizarProgresoConsultaMOA(IN p_UsuarioID INT, IN p_Progreso DOUBLE, IN p_FechaInicioConsulta DATETIME,
    IN p_FechaFinConsulta DATETIME, IN p_Tipo VARCHAR(255))
BEGIN
    IF EXISTS (SELECT 1 FROM ProgresoConsultaMOA WHERE UsuarioID = p_UsuarioID) THEN
        UPDATE ProgresoConsultaMOA SET Progreso = p_Progreso, FechaInicioConsulta = p_FechaInicioConsulta,
            FechaFinConsulta = p_FechaFinConsulta, Tipo = p_Tipo
        WHERE UsuarioID = p_UsuarioID;
    ELSE
        INSERT INTO ProgresoConsultaMOA (UsuarioID, Progreso, FechaInicioConsulta, FechaFinConsulta, Tipo, Cancelado)
        VALUES (p_UsuarioID, p_Progreso, p_FechaInicioConsulta, p_FechaFinConsulta, p_Tipo, 0);
    END IF;
END $$

DROP PROCEDURE IF EXISTS SeleccionarProgresoConsultaMOA $$
CREATE PROCEDURE SeleccionarProgresoConsultaMOA(IN p_UsuarioID INT)
BEGIN
    SELECT ID, UsuarioID, Progreso, FechaInicioConsulta, FechaFinConsulta, Tipo, Cancelado, Error
    FROM ProgresoConsultaMOA WHERE UsuarioID = p_UsuarioID ORDER BY ID DESC LIMIT 1;
END $$

DROP PROCEDURE IF EXISTS EliminarProgresoConsultaMOA $$
CREATE PROCEDURE EliminarProgresoConsultaMOA(IN p_UsuarioID INT)
BEGIN
    DELETE FROM ProgresoConsultaMOA WHERE UsuarioID = p_UsuarioID;
END $$

DROP PROCEDURE IF EXISTS CancelarProgresoMOA $$
CREATE PROCEDURE CancelarProgresoMOA(IN p_UsuarioID INT, IN p_Error LONGTEXT)
BEGIN
    UPDATE ProgresoConsultaMOA SET Cancelado = 1, Error = p_Error WHERE UsuarioID = p_UsuarioID;
END $$

-- ---------------------------------------------------------------------------------------
-- Progreso de la consulta de estados (una fila por usuario)
-- ---------------------------------------------------------------------------------------

DROP PROCEDURE IF EXISTS ActualizarProgresoConsultaEstados $$
CREATE PROCEDURE ActualizarProgresoConsultaEstados(IN p_UsuarioID INT, IN p_Progreso INT, IN p_FechaInicioConsulta DATETIME,
    IN p_FechaFinConsulta DATETIME)
BEGIN
    IF EXISTS (SELECT 1 FROM ProgresoConsultaEstados WHERE UsuarioID = p_UsuarioID) THEN
        UPDATE ProgresoConsultaEstados SET Progreso = p_Progreso, FechaInicioConsulta = p_FechaInicioConsulta,
            FechaFinConsulta = p_FechaFinConsulta
        WHERE UsuarioID = p_UsuarioID;
    ELSE
        INSERT INTO ProgresoConsultaEstados (UsuarioID, Progreso, FechaInicioConsulta, FechaFinConsulta)
        VALUES (p_UsuarioID, p_Progreso, p_FechaInicioConsulta, p_FechaFinConsulta);
    END IF;
END $$

DROP PROCEDURE IF EXISTS SeleccionarProgresoConsultaEstados $$
CREATE PROCEDURE SeleccionarProgresoConsultaEstados(IN p_UsuarioID INT)
BEGIN
    SELECT ID, UsuarioID, Progreso, FechaInicioConsulta, FechaFinConsulta
    FROM ProgresoConsultaEstados WHERE UsuarioID = p_UsuarioID ORDER BY ID DESC LIMIT 1;
END $$

-- ---------------------------------------------------------------------------------------
-- Progreso del servicio: un único registro (el usuario cuyas consultas procesa ahora)
-- ---------------------------------------------------------------------------------------

DROP PROCEDURE IF EXISTS ActualizarProgresoServicio $$
CREATE PROCEDURE ActualizarProgresoServicio(IN p_Progreso INT, IN p_FechaInicio DATETIME, IN p_FechaFin DATETIME,
    IN p_Descripcion LONGTEXT, IN p_UsuarioID INT)
BEGIN
    DECLARE v_id INT DEFAULT (SELECT MAX(ID) FROM ProgresoServicio);
    IF v_id IS NULL THEN
        INSERT INTO ProgresoServicio (Progreso, FechaInicio, FechaFin, Descripcion, UsuarioID)
        VALUES (p_Progreso, p_FechaInicio, p_FechaFin, p_Descripcion, p_UsuarioID);
    ELSE
        UPDATE ProgresoServicio SET Progreso = p_Progreso, FechaInicio = p_FechaInicio, FechaFin = p_FechaFin,
            Descripcion = p_Descripcion, UsuarioID = p_UsuarioID
        WHERE ID = v_id;
    END IF;
END $$

DROP PROCEDURE IF EXISTS SeleccionarProgresoServicio $$
CREATE PROCEDURE SeleccionarProgresoServicio()
BEGIN
    SELECT ID, Progreso, FechaInicio, FechaFin, Descripcion, UsuarioID
    FROM ProgresoServicio ORDER BY ID DESC LIMIT 1;
END $$

-- Trabajo pendiente del servicio para la empresa: sus consultas a AFIP sin procesar más las
-- filas de historial (despachos e ítems) de sus consultas que aún no se aplicaron.
DROP PROCEDURE IF EXISTS SeleccionarCantidadProcesando $$
CREATE PROCEDURE SeleccionarCantidadProcesando(IN p_EmpresaID INT)
BEGIN
    SELECT CAST(
          (SELECT COUNT(*) FROM ConsultaAFIP C WHERE C.Empresa_ID = p_EmpresaID AND C.Procesado = 0)
        + (SELECT COUNT(*) FROM HistorialDespachos H JOIN ConsultaAFIP C ON C.ID = H.ConsultaID
           WHERE C.Empresa_ID = p_EmpresaID AND H.Procesado = 0)
        + (SELECT COUNT(*) FROM HistorialDespachosItems H JOIN ConsultaAFIP C ON C.ID = H.ConsultaID
           WHERE C.Empresa_ID = p_EmpresaID AND H.Procesado = 0)
        AS INT) AS Cantidad;
END $$

-- ---------------------------------------------------------------------------------------
-- Errores
-- ---------------------------------------------------------------------------------------

DROP PROCEDURE IF EXISTS InsertarError $$
CREATE PROCEDURE InsertarError(IN p_Descripcion LONGTEXT, IN p_Detalle LONGTEXT, IN p_Controlador VARCHAR(255),
    IN p_Accion VARCHAR(255), IN p_UsuarioID INT)
BEGIN
    INSERT INTO Error (Descripcion, Detalle, Controlador, Accion, UsuarioID, Fecha)
    VALUES (p_Descripcion, p_Detalle, p_Controlador, p_Accion, COALESCE(p_UsuarioID, 0), NOW());
END $$

-- Los errores de la aplicación, el más reciente primero, con el nombre del usuario.
DROP PROCEDURE IF EXISTS SeleccionarErrores $$
CREATE PROCEDURE SeleccionarErrores()
BEGIN
    SELECT E.ID, E.Descripcion, E.Detalle, E.Controlador, E.Accion, E.Fecha, E.UsuarioID, U.UserName AS UsuarioNombre
    FROM Error E LEFT JOIN UserProfile U ON U.UserId = E.UsuarioID
    ORDER BY E.Fecha DESC, E.ID DESC;
END $$

-- Los errores del servicio, el más reciente primero, con el usuario de la consulta a la que
-- se refieren (directa o a través de la fila de historial).
DROP PROCEDURE IF EXISTS SeleccionarErroresServicio $$
CREATE PROCEDURE SeleccionarErroresServicio()
BEGIN
    SELECT E.ID, E.Descripcion, E.Detalle, E.Fecha, E.ConsultaID, E.HistorialDespachoID, E.HistorialItemID,
           U.UserName AS Usuario
    FROM ErrorServicio E
    LEFT JOIN HistorialDespachos HD ON HD.ID = E.HistorialDespachoID
    LEFT JOIN HistorialDespachosItems HI ON HI.ID = E.HistorialItemID
    LEFT JOIN ConsultaAFIP C ON C.ID = COALESCE(NULLIF(E.ConsultaID, 0), HD.ConsultaID, HI.ConsultaID)
    LEFT JOIN UserProfile U ON U.UserId = C.UsuarioID
    ORDER BY E.Fecha DESC, E.ID DESC;
END $$

DROP PROCEDURE IF EXISTS InsertarErrorServicioClientes $$
CREATE PROCEDURE InsertarErrorServicioClientes(IN p_Descripcion LONGTEXT, IN p_Detalle LONGTEXT, IN p_Metodo VARCHAR(255),
    IN p_Fecha DATETIME, IN p_EmpresaID INT)
BEGIN
    INSERT INTO ErrorServicioClientes (Descripcion, Detalle, Metodo, Fecha, EmpresaID)
    VALUES (p_Descripcion, p_Detalle, p_Metodo, COALESCE(p_Fecha, NOW()), COALESCE(p_EmpresaID, 0));
END $$

-- ---------------------------------------------------------------------------------------
-- Mantenimiento
-- ---------------------------------------------------------------------------------------

-- Copia los datos de cada tabla de la base a un archivo de texto (SELECT ... INTO OUTFILE,
-- tabulado, como lo lee LOAD DATA INFILE), todos en la carpeta de archivos del servidor
-- (secure_file_priv; sin ella, su tmpdir), con nombre <base>_<fecha y hora>_<tabla>.txt.
-- Devuelve esa carpeta en p_Directorio. Un error (p. ej. carpeta sin permiso) llega al llamador.
DROP PROCEDURE IF EXISTS sp_Backup_Base $$
CREATE PROCEDURE sp_Backup_Base(INOUT p_Directorio VARCHAR(255))
BEGIN
    DECLARE v_fin INT DEFAULT 0;
    DECLARE v_tabla VARCHAR(64);
    DECLARE v_carpeta VARCHAR(255) DEFAULT TRIM(TRAILING '/' FROM COALESCE(NULLIF(@@secure_file_priv, ''), @@tmpdir));
    DECLARE v_prefijo VARCHAR(255) DEFAULT CONCAT(DATABASE(), '_', DATE_FORMAT(NOW(6), '%Y%m%d_%H%i%s_%f'), '_');
    DECLARE c_tablas CURSOR FOR
        SELECT TABLE_NAME FROM information_schema.TABLES
        WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = 'BASE TABLE' ORDER BY TABLE_NAME;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_fin = 1;
    OPEN c_tablas;
    leer: LOOP
        FETCH c_tablas INTO v_tabla;
        IF v_fin = 1 THEN LEAVE leer; END IF;
        -- INTO OUTFILE sólo admite el nombre de archivo como literal: se arma con QUOTE().
        SET @backup_sql = CONCAT('SELECT * FROM `', REPLACE(v_tabla, '`', '``'), '` INTO OUTFILE ',
            QUOTE(CONCAT(v_carpeta, '/', v_prefijo, v_tabla, '.txt')));
        PREPARE s_backup FROM @backup_sql;
        EXECUTE s_backup;
        DEALLOCATE PREPARE s_backup;
    END LOOP;
    CLOSE c_tablas;
    SET p_Directorio = v_carpeta;
END $$

-- Verdadero si la clave dada coincide con una guardada en ClaveMantenimiento.
DROP FUNCTION IF EXISTS ClaveMantenimientoValida $$
CREATE FUNCTION ClaveMantenimientoValida(p_clave VARCHAR(255)) RETURNS TINYINT(1)
    READS SQL DATA
BEGIN
    RETURN COALESCE(p_clave, '') <> '' AND EXISTS (SELECT 1 FROM ClaveMantenimiento WHERE Clave = p_clave);
END $$

-- Con la clave correcta, vuelve a pendientes los ítems del historial para que el servicio los
-- aplique de nuevo; con otra clave no hace nada.
DROP PROCEDURE IF EXISTS ReprocesarItems $$
CREATE PROCEDURE ReprocesarItems(IN p_clave VARCHAR(255))
BEGIN
    IF ClaveMantenimientoValida(p_clave) THEN
        UPDATE HistorialDespachosItems SET Procesado = 0;
    END IF;
END $$

-- Con la clave correcta, vuelve a pendientes todo el historial (despachos, ítems y bloqueos).
DROP PROCEDURE IF EXISTS ReprocesarBaseDeDatos $$
CREATE PROCEDURE ReprocesarBaseDeDatos(IN p_clave VARCHAR(255))
BEGIN
    IF ClaveMantenimientoValida(p_clave) THEN
        UPDATE HistorialDespachos SET Procesado = 0;
        UPDATE HistorialDespachosItems SET Procesado = 0;
        UPDATE HistorialBloqueos SET Procesado = 0;
    END IF;
END $$

-- Con la clave correcta, borra los datos operativos: despachos, ítems, cambios de estado,
-- bloqueos, historiales, consultas a AFIP, sus errores y progresos. Quedan las empresas, los
-- usuarios, sus listas, los catálogos y la clave.
DROP PROCEDURE IF EXISTS VaciarBaseDeDatos $$
CREATE PROCEDURE VaciarBaseDeDatos(IN p_clave VARCHAR(255))
BEGIN
    IF ClaveMantenimientoValida(p_clave) THEN
        DELETE FROM ErrorServicio;
        DELETE FROM HistorialBloqueos;
        DELETE FROM HistorialDespachosItems;
        DELETE FROM HistorialDespachos;
        DELETE FROM CambioEstadoBloqueo;
        DELETE FROM Bloqueo;
        DELETE FROM EstadoDespacho;
        DELETE FROM DespachoItems;
        DELETE FROM Despacho;
        DELETE FROM ConsultaAFIP;
        DELETE FROM ProgresoConsultaMOA;
        DELETE FROM ProgresoConsultaEstados;
        DELETE FROM ProgresoServicio;
    END IF;
END $$

DELIMITER ;
