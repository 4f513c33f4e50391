-- Empresas, usuarios, despachantes, importadores/exportadores y CUITs de AFIP (issue 7).
-- Cada parámetro se llama p_<Nombre>, donde <Nombre> es el que envía el código sin @.
-- Filtros de texto: NULL o vacío = sin filtro; si no, el valor debe estar contenido (LIKE %x%).
-- Filtros numéricos de los sp_*LoadDynamically: NULL o 0 = sin filtro.
-- Paginado: Pagina empieza en 1 (un valor menor cuenta como 1).

-- Añadido al esquema: al borrar un despachante o un CUIT de AFIP se borran sus vínculos con las
-- empresas en cascada (como en las tablas de unión de EF en SQL Server), así el borrado informa
-- sólo las filas del despachante o del CUIT.
ALTER TABLE EmpresaDespachante ADD CONSTRAINT FK_EmpresaDespachante_Despachante
    FOREIGN KEY (Despachante_CUIT_DESPACHANTE) REFERENCES Despachante (CUIT_DESPACHANTE) ON DELETE CASCADE;
ALTER TABLE CuitAFIPEmpresa ADD CONSTRAINT FK_CuitAFIPEmpresa_CuitAFIP
    FOREIGN KEY (CuitAFIP_ID) REFERENCES CuitAFIP (ID) ON DELETE CASCADE;

DELIMITER $$

-- ---------------------------------------------------------------------------------------
-- Empresa
-- ---------------------------------------------------------------------------------------

-- Agrega a una empresa un elemento de una de sus listas (ver EmpresaDA):
--   U: UserID#UserName            usuario: se le asigna la empresa (se crea si no existe)
--   C: ID#CUIT#Descripcion        CUIT de AFIP: ID existente o, con ID vacío/0, uno nuevo
--   I: CUIT#Nombre                importador/exportador (se crea si no existe)
--   D: CUIT_DESPACHANTE#NOMBRE    despachante (se crea si no existe)
-- Un elemento mal formado se rechaza con un error.
DROP PROCEDURE IF EXISTS EmpresaAgregarElemento $$
CREATE PROCEDURE EmpresaAgregarElemento(IN p_EmpresaID INT, IN p_Tipo CHAR(1), IN p_Elemento VARCHAR(1000))
BEGIN
    DECLARE v_partes INT DEFAULT CHAR_LENGTH(p_Elemento) - CHAR_LENGTH(REPLACE(p_Elemento, '#', '')) + 1;
    DECLARE v_1 VARCHAR(1000) DEFAULT TRIM(SUBSTRING_INDEX(p_Elemento, '#', 1));
    DECLARE v_2 VARCHAR(1000) DEFAULT TRIM(SUBSTRING_INDEX(SUBSTRING_INDEX(p_Elemento, '#', 2), '#', -1));
    DECLARE v_3 VARCHAR(1000) DEFAULT TRIM(SUBSTRING_INDEX(p_Elemento, '#', -1));
    DECLARE v_id INT DEFAULT NULL;
    DECLARE v_msg VARCHAR(255);

    IF v_partes <> IF(p_Tipo = 'C', 3, 2) OR v_1 = '' AND p_Tipo <> 'C'
       OR p_Tipo IN ('U', 'C') AND v_1 <> '' AND v_1 NOT REGEXP '^[0-9]+$'
       OR p_Tipo = 'C' AND v_2 = '' THEN
        SET v_msg = CONCAT('Elemento mal formado en la lista ', p_Tipo, ': ', LEFT(p_Elemento, 200));
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = v_msg;
    END IF;

    IF p_Tipo = 'U' THEN
        IF EXISTS (SELECT 1 FROM UserProfile WHERE UserId = v_1) THEN
            UPDATE UserProfile SET Empresa_ID = p_EmpresaID WHERE UserId = v_1;
        ELSE
            INSERT INTO UserProfile (UserId, UserName, Empresa_ID) VALUES (v_1, v_2, p_EmpresaID);
        END IF;
    ELSEIF p_Tipo = 'C' THEN
        SELECT ID INTO v_id FROM CuitAFIP WHERE v_1 <> '' AND ID = v_1;
        IF v_id IS NULL THEN
            INSERT INTO CuitAFIP (CUIT, Descripcion, UsuarioID) VALUES (v_2, v_3, 0);
            SET v_id = LAST_INSERT_ID();
        END IF;
        INSERT IGNORE INTO CuitAFIPEmpresa (CuitAFIP_ID, Empresa_ID) VALUES (v_id, p_EmpresaID);
    ELSEIF p_Tipo = 'I' THEN
        INSERT IGNORE INTO ImportadorExportador (CUIT, Nombre) VALUES (v_1, v_2);
        INSERT IGNORE INTO ImportadorExportadorEmpresa (ImportadorExportador_CUIT, Empresa_ID) VALUES (v_1, p_EmpresaID);
    ELSE
        INSERT IGNORE INTO Despachante (CUIT_DESPACHANTE, NOMBRE, UsuarioID) VALUES (v_1, v_2, 0);
        INSERT IGNORE INTO EmpresaDespachante (Empresa_ID, Despachante_CUIT_DESPACHANTE) VALUES (p_EmpresaID, v_1);
    END IF;
END $$

-- Recorre una lista separada por comas y agrega cada elemento no vacío.
DROP PROCEDURE IF EXISTS EmpresaAgregarLista $$
CREATE PROCEDURE EmpresaAgregarLista(IN p_EmpresaID INT, IN p_Tipo CHAR(1), IN p_Lista LONGTEXT)
BEGIN
    DECLARE v_resto LONGTEXT DEFAULT COALESCE(p_Lista, '');
    DECLARE v_elemento VARCHAR(1000);
    WHILE v_resto <> '' DO
        SET v_elemento = TRIM(SUBSTRING_INDEX(v_resto, ',', 1));
        SET v_resto = IF(LOCATE(',', v_resto) > 0, SUBSTRING(v_resto, LOCATE(',', v_resto) + 1), '');
        IF v_elemento <> '' THEN
            CALL EmpresaAgregarElemento(p_EmpresaID, p_Tipo, v_elemento);
        END IF;
    END WHILE;
END $$

-- Crea la empresa (habilitada, sin adicionales) con sus listas, todo o nada. Sólo si falla
-- devuelve un resultado: una fila con el error, como ERROR_NUMBER() y demás en SQL Server.
DROP PROCEDURE IF EXISTS InsertarEmpresa $$
CREATE PROCEDURE InsertarEmpresa(IN p_Nombre VARCHAR(255), IN p_NroCliente INT, IN p_Usuarios LONGTEXT,
    IN p_CuitsAFIP LONGTEXT, IN p_ImportadoresExportadores LONGTEXT, IN p_Despachantes LONGTEXT)
BEGIN
    DECLARE v_id INT;
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 @empresa_errno = MYSQL_ERRNO, @empresa_estado = RETURNED_SQLSTATE, @empresa_msg = MESSAGE_TEXT;
        ROLLBACK;
        SELECT @empresa_errno AS ErrorNumber, 16 AS ErrorSeverity, @empresa_estado AS ErrorState,
               'InsertarEmpresa' AS ErrorProcedure, NULL AS ErrorLine, @empresa_msg AS ErrorMessage;
    END;
    START TRANSACTION;
    INSERT INTO Empresa (Nombre, NroCliente, Habilitado, CantidadAdicionales, CantidadAdicionalesPrivenex)
    VALUES (p_Nombre, p_NroCliente, 1, 0, 0);
    SET v_id = LAST_INSERT_ID();
    CALL EmpresaAgregarLista(v_id, 'U', p_Usuarios);
    CALL EmpresaAgregarLista(v_id, 'C', p_CuitsAFIP);
    CALL EmpresaAgregarLista(v_id, 'I', p_ImportadoresExportadores);
    CALL EmpresaAgregarLista(v_id, 'D', p_Despachantes);
    COMMIT;
END $$

-- Cambia nombre y número de cliente y agrega (no quita) los elementos de las listas.
DROP PROCEDURE IF EXISTS ModificarEmpresa $$
CREATE PROCEDURE ModificarEmpresa(IN p_ID INT, IN p_Nombre VARCHAR(255), IN p_NroCliente INT, IN p_Usuarios LONGTEXT,
    IN p_CuitsAFIP LONGTEXT, IN p_ImportadoresExportadores LONGTEXT, IN p_Despachantes LONGTEXT)
BEGIN
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 @empresa_errno = MYSQL_ERRNO, @empresa_estado = RETURNED_SQLSTATE, @empresa_msg = MESSAGE_TEXT;
        ROLLBACK;
        SELECT @empresa_errno AS ErrorNumber, 16 AS ErrorSeverity, @empresa_estado AS ErrorState,
               'ModificarEmpresa' AS ErrorProcedure, NULL AS ErrorLine, @empresa_msg AS ErrorMessage;
    END;
    START TRANSACTION;
    UPDATE Empresa SET Nombre = p_Nombre, NroCliente = p_NroCliente WHERE ID = p_ID;
    IF EXISTS (SELECT 1 FROM Empresa WHERE ID = p_ID) THEN
        CALL EmpresaAgregarLista(p_ID, 'U', p_Usuarios);
        CALL EmpresaAgregarLista(p_ID, 'C', p_CuitsAFIP);
        CALL EmpresaAgregarLista(p_ID, 'I', p_ImportadoresExportadores);
        CALL EmpresaAgregarLista(p_ID, 'D', p_Despachantes);
    END IF;
    COMMIT;
END $$

DROP PROCEDURE IF EXISTS SeleccionarEmpresas $$
CREATE PROCEDURE SeleccionarEmpresas()
BEGIN
    SELECT ID, Nombre, NroCliente, Habilitado, CantidadAdicionales, CantidadAdicionalesPrivenex
    FROM Empresa ORDER BY Nombre, ID;
END $$

DROP PROCEDURE IF EXISTS SeleccionarEmpresa $$
CREATE PROCEDURE SeleccionarEmpresa(IN p_ID INT)
BEGIN
    SELECT ID, Nombre, NroCliente, Habilitado, CantidadAdicionales, CantidadAdicionalesPrivenex
    FROM Empresa WHERE ID = p_ID;
END $$

DROP PROCEDURE IF EXISTS SeleccionarEmpresaDeUsuario $$
CREATE PROCEDURE SeleccionarEmpresaDeUsuario(IN p_UsuarioID INT)
BEGIN
    SELECT E.ID, E.Nombre, E.NroCliente, E.Habilitado, E.CantidadAdicionales, E.CantidadAdicionalesPrivenex
    FROM UserProfile U JOIN Empresa E ON E.ID = U.Empresa_ID
    WHERE U.UserId = p_UsuarioID;
END $$

DROP PROCEDURE IF EXISTS SeleccionarUsuariosEmpresa $$
CREATE PROCEDURE SeleccionarUsuariosEmpresa(IN p_EmpresaID INT)
BEGIN
    SELECT UserId, UserName FROM UserProfile WHERE Empresa_ID = p_EmpresaID ORDER BY UserName, UserId;
END $$

DROP PROCEDURE IF EXISTS SeleccionarCuitsAFIPEmpresa $$
CREATE PROCEDURE SeleccionarCuitsAFIPEmpresa(IN p_EmpresaID INT)
BEGIN
    SELECT C.ID, C.CUIT, C.Descripcion, C.UsuarioID
    FROM CuitAFIPEmpresa CE JOIN CuitAFIP C ON C.ID = CE.CuitAFIP_ID
    WHERE CE.Empresa_ID = p_EmpresaID ORDER BY C.CUIT, C.ID;
END $$

DROP PROCEDURE IF EXISTS SeleccionarImportadoresExportadoresEmpresa $$
CREATE PROCEDURE SeleccionarImportadoresExportadoresEmpresa(IN p_EmpresaID INT)
BEGIN
    SELECT I.CUIT, I.Nombre
    FROM ImportadorExportadorEmpresa IE JOIN ImportadorExportador I ON I.CUIT = IE.ImportadorExportador_CUIT
    WHERE IE.Empresa_ID = p_EmpresaID ORDER BY I.Nombre, I.CUIT;
END $$

DROP PROCEDURE IF EXISTS SeleccionarDespachantesEmpresa $$
CREATE PROCEDURE SeleccionarDespachantesEmpresa(IN p_EmpresaID INT)
BEGIN
    SELECT D.CUIT_DESPACHANTE, D.NOMBRE, D.UsuarioID
    FROM EmpresaDespachante ED JOIN Despachante D ON D.CUIT_DESPACHANTE = ED.Despachante_CUIT_DESPACHANTE
    WHERE ED.Empresa_ID = p_EmpresaID ORDER BY D.NOMBRE, D.CUIT_DESPACHANTE;
END $$

DROP PROCEDURE IF EXISTS EmpresaHabilitada $$
CREATE PROCEDURE EmpresaHabilitada(IN p_EmpresaID INT)
BEGIN
    SELECT Habilitado FROM Empresa WHERE ID = p_EmpresaID;
END $$

DROP PROCEDURE IF EXISTS HabilitarEmpresa $$
CREATE PROCEDURE HabilitarEmpresa(IN p_EmpresaID INT)
BEGIN
    UPDATE Empresa SET Habilitado = 1 WHERE ID = p_EmpresaID;
END $$

DROP PROCEDURE IF EXISTS DeshabilitarEmpresa $$
CREATE PROCEDURE DeshabilitarEmpresa(IN p_EmpresaID INT)
BEGIN
    UPDATE Empresa SET Habilitado = 0 WHERE ID = p_EmpresaID;
END $$

-- CantidadAdicionales: usuarios adicionales que la empresa tiene; CantidadAdicionalesPrivenex:
-- los que paga según la base de clientes del fabricante (ControlClientesPrivenexDA).
DROP PROCEDURE IF EXISTS CantidadAdicionales $$
CREATE PROCEDURE CantidadAdicionales(IN p_EmpresaID INT)
BEGIN
    SELECT CantidadAdicionales FROM Empresa WHERE ID = p_EmpresaID;
END $$

DROP PROCEDURE IF EXISTS ActualizarCantidadAdicionales $$
CREATE PROCEDURE ActualizarCantidadAdicionales(IN p_CantidadAdicionales INT, IN p_CantidadAdicionalesPrivenex INT, IN p_EmpresaID INT)
BEGIN
    UPDATE Empresa SET CantidadAdicionales = COALESCE(p_CantidadAdicionales, 0),
        CantidadAdicionalesPrivenex = COALESCE(p_CantidadAdicionalesPrivenex, 0)
    WHERE ID = p_EmpresaID;
END $$

DROP PROCEDURE IF EXISTS SeleccionarEmpresasConDiferenciasAdicionales $$
CREATE PROCEDURE SeleccionarEmpresasConDiferenciasAdicionales()
BEGIN
    SELECT ID, Nombre, NroCliente, Habilitado, CantidadAdicionales, CantidadAdicionalesPrivenex
    FROM Empresa WHERE CantidadAdicionales <> CantidadAdicionalesPrivenex ORDER BY Nombre, ID;
END $$

-- ---------------------------------------------------------------------------------------
-- Usuarios (UserProfile)
-- ---------------------------------------------------------------------------------------

DROP PROCEDURE IF EXISTS SP_UserProfileInsert $$
CREATE PROCEDURE SP_UserProfileInsert(INOUT p_UserId INT, IN p_UserName VARCHAR(255))
BEGIN
    INSERT INTO UserProfile (UserName) VALUES (p_UserName);
    SET p_UserId = LAST_INSERT_ID();
END $$

DROP PROCEDURE IF EXISTS SP_UserProfileUpdate $$
CREATE PROCEDURE SP_UserProfileUpdate(IN p_UserId INT, IN p_UserName VARCHAR(255))
BEGIN
    UPDATE UserProfile SET UserName = p_UserName WHERE UserId = p_UserId;
END $$

DROP PROCEDURE IF EXISTS SP_UserProfileDelete $$
CREATE PROCEDURE SP_UserProfileDelete(IN p_UserId INT)
BEGIN
    DELETE FROM UserProfile WHERE UserId = p_UserId;
END $$

DROP PROCEDURE IF EXISTS SP_UserProfileLoadAll $$
CREATE PROCEDURE SP_UserProfileLoadAll()
BEGIN
    SELECT UserId, UserName FROM UserProfile ORDER BY UserName, UserId;
END $$

DROP PROCEDURE IF EXISTS SP_UserProfileLoadByPrimaryKey $$
CREATE PROCEDURE SP_UserProfileLoadByPrimaryKey(IN p_UserId INT)
BEGIN
    SELECT UserId, UserName FROM UserProfile WHERE UserId = p_UserId;
END $$

DROP PROCEDURE IF EXISTS SP_UserProfileLoadDynamically $$
CREATE PROCEDURE SP_UserProfileLoadDynamically(IN p_UserId INT, IN p_UserName VARCHAR(255))
BEGIN
    SELECT UserId, UserName FROM UserProfile
    WHERE (COALESCE(p_UserId, 0) = 0 OR UserId = p_UserId)
      AND (COALESCE(p_UserName, '') = '' OR UserName LIKE CONCAT('%', p_UserName, '%'))
    ORDER BY UserName, UserId;
END $$

-- Usuarios con ese nombre exacto.
DROP PROCEDURE IF EXISTS SeleccionarUsuarios $$
CREATE PROCEDURE SeleccionarUsuarios(IN p_UserName VARCHAR(255))
BEGIN
    SELECT UserId AS UserID, UserName FROM UserProfile WHERE UserName = p_UserName ORDER BY UserId;
END $$

DROP PROCEDURE IF EXISTS SeleccionarUsuarioPorID $$
CREATE PROCEDURE SeleccionarUsuarioPorID(IN p_ID INT)
BEGIN
    SELECT UserId, UserName, Password FROM UserProfile WHERE UserId = p_ID;
END $$

DROP PROCEDURE IF EXISTS ModificarEmpresaUsuario $$
CREATE PROCEDURE ModificarEmpresaUsuario(IN p_UsuarioID INT, IN p_EmpresaID INT)
BEGIN
    UPDATE UserProfile SET Empresa_ID = p_EmpresaID WHERE UserId = p_UsuarioID;
END $$

-- ---------------------------------------------------------------------------------------
-- Despachantes
-- ---------------------------------------------------------------------------------------

DROP PROCEDURE IF EXISTS SeleccionarDespachantesComboBox $$
CREATE PROCEDURE SeleccionarDespachantesComboBox(IN p_CUIT VARCHAR(255), IN p_Nombre VARCHAR(255))
BEGIN
    SELECT CUIT_DESPACHANTE, NOMBRE, UsuarioID FROM Despachante
    WHERE (COALESCE(p_CUIT, '') = '' OR CUIT_DESPACHANTE LIKE CONCAT('%', p_CUIT, '%'))
      AND (COALESCE(p_Nombre, '') = '' OR NOMBRE LIKE CONCAT('%', p_Nombre, '%'))
    ORDER BY NOMBRE, CUIT_DESPACHANTE;
END $$

DROP PROCEDURE IF EXISTS SeleccionarDespachantesPorEmpresa $$
CREATE PROCEDURE SeleccionarDespachantesPorEmpresa(IN p_EmpresaID INT)
BEGIN
    CALL SeleccionarDespachantesEmpresa(p_EmpresaID);
END $$

DROP PROCEDURE IF EXISTS sp_DespachanteInsert $$
CREATE PROCEDURE sp_DespachanteInsert(IN p_CUIT_DESPACHANTE VARCHAR(128), IN p_NOMBRE VARCHAR(255), IN p_UsuarioID INT)
BEGIN
    INSERT INTO Despachante (CUIT_DESPACHANTE, NOMBRE, UsuarioID) VALUES (p_CUIT_DESPACHANTE, p_NOMBRE, COALESCE(p_UsuarioID, 0));
END $$

-- La clave es el CUIT: no se puede cambiar aquí.
DROP PROCEDURE IF EXISTS sp_DespachanteUpdate $$
CREATE PROCEDURE sp_DespachanteUpdate(IN p_CUIT_DESPACHANTE VARCHAR(128), IN p_NOMBRE VARCHAR(255), IN p_UsuarioID INT)
BEGIN
    UPDATE Despachante SET NOMBRE = p_NOMBRE, UsuarioID = COALESCE(p_UsuarioID, 0) WHERE CUIT_DESPACHANTE = p_CUIT_DESPACHANTE;
END $$

DROP PROCEDURE IF EXISTS sp_DespachanteDelete $$
CREATE PROCEDURE sp_DespachanteDelete(IN p_CUIT_DESPACHANTE VARCHAR(128))
BEGIN
    DELETE FROM Despachante WHERE CUIT_DESPACHANTE = p_CUIT_DESPACHANTE;
END $$

DROP PROCEDURE IF EXISTS sp_DespachanteLoadAll $$
CREATE PROCEDURE sp_DespachanteLoadAll()
BEGIN
    SELECT CUIT_DESPACHANTE, NOMBRE, UsuarioID FROM Despachante ORDER BY NOMBRE, CUIT_DESPACHANTE;
END $$

DROP PROCEDURE IF EXISTS sp_DespachanteLoadByPrimaryKey $$
CREATE PROCEDURE sp_DespachanteLoadByPrimaryKey(IN p_CUIT_DESPACHANTE VARCHAR(128))
BEGIN
    SELECT CUIT_DESPACHANTE, NOMBRE, UsuarioID FROM Despachante WHERE CUIT_DESPACHANTE = p_CUIT_DESPACHANTE;
END $$

DROP PROCEDURE IF EXISTS sp_DespachanteLoadDynamically $$
CREATE PROCEDURE sp_DespachanteLoadDynamically(IN p_CUIT_DESPACHANTE VARCHAR(128), IN p_NOMBRE VARCHAR(255), IN p_UsuarioID INT)
BEGIN
    SELECT CUIT_DESPACHANTE, NOMBRE, UsuarioID FROM Despachante
    WHERE (COALESCE(p_CUIT_DESPACHANTE, '') = '' OR CUIT_DESPACHANTE LIKE CONCAT('%', p_CUIT_DESPACHANTE, '%'))
      AND (COALESCE(p_NOMBRE, '') = '' OR NOMBRE LIKE CONCAT('%', p_NOMBRE, '%'))
      AND (COALESCE(p_UsuarioID, 0) = 0 OR UsuarioID = p_UsuarioID)
    ORDER BY NOMBRE, CUIT_DESPACHANTE;
END $$

-- ---------------------------------------------------------------------------------------
-- ImpoExpo: importadores/exportadores de cada usuario (clave CUIT_IMPOEXPO + UsuarioID, ID propio)
-- ---------------------------------------------------------------------------------------

DROP PROCEDURE IF EXISTS sp_ImpoExpoInsert $$
CREATE PROCEDURE sp_ImpoExpoInsert(IN p_CUIT_IMPOEXPO VARCHAR(128), IN p_NOMBRE VARCHAR(255), IN p_UsuarioID INT, INOUT p_ID INT)
BEGIN
    INSERT INTO ImpoExpo (CUIT_IMPOEXPO, NOMBRE, UsuarioID) VALUES (p_CUIT_IMPOEXPO, p_NOMBRE, COALESCE(p_UsuarioID, 0));
    SET p_ID = LAST_INSERT_ID();
END $$

DROP PROCEDURE IF EXISTS sp_ImpoExpoUpdate $$
CREATE PROCEDURE sp_ImpoExpoUpdate(IN p_CUIT_IMPOEXPO VARCHAR(128), IN p_NOMBRE VARCHAR(255), IN p_UsuarioID INT, IN p_ID INT)
BEGIN
    UPDATE ImpoExpo SET CUIT_IMPOEXPO = p_CUIT_IMPOEXPO, NOMBRE = p_NOMBRE, UsuarioID = COALESCE(p_UsuarioID, 0)
    WHERE ID = p_ID;
END $$

DROP PROCEDURE IF EXISTS sp_ImpoExpoDelete $$
CREATE PROCEDURE sp_ImpoExpoDelete(IN p_CUIT_IMPOEXPO VARCHAR(128), IN p_UsuarioID INT)
BEGIN
    DELETE FROM ImpoExpo WHERE CUIT_IMPOEXPO = p_CUIT_IMPOEXPO AND UsuarioID = p_UsuarioID;
END $$

DROP PROCEDURE IF EXISTS sp_ImpoExpoLoadAll $$
CREATE PROCEDURE sp_ImpoExpoLoadAll()
BEGIN
    SELECT ID, CUIT_IMPOEXPO, NOMBRE, UsuarioID FROM ImpoExpo ORDER BY NOMBRE, CUIT_IMPOEXPO, ID;
END $$

DROP PROCEDURE IF EXISTS sp_ImpoExpoLoadByPrimaryKey $$
CREATE PROCEDURE sp_ImpoExpoLoadByPrimaryKey(IN p_CUIT_IMPOEXPO VARCHAR(128), IN p_UsuarioID INT)
BEGIN
    SELECT ID, CUIT_IMPOEXPO, NOMBRE, UsuarioID FROM ImpoExpo
    WHERE CUIT_IMPOEXPO = p_CUIT_IMPOEXPO AND UsuarioID = p_UsuarioID;
END $$

DROP PROCEDURE IF EXISTS sp_ImpoExpoLoadDynamically $$
CREATE PROCEDURE sp_ImpoExpoLoadDynamically(IN p_CUIT_IMPOEXPO VARCHAR(128), IN p_NOMBRE VARCHAR(255), IN p_UsuarioID INT, IN p_ID INT)
BEGIN
    SELECT ID, CUIT_IMPOEXPO, NOMBRE, UsuarioID FROM ImpoExpo
    WHERE (COALESCE(p_CUIT_IMPOEXPO, '') = '' OR CUIT_IMPOEXPO LIKE CONCAT('%', p_CUIT_IMPOEXPO, '%'))
      AND (COALESCE(p_NOMBRE, '') = '' OR NOMBRE LIKE CONCAT('%', p_NOMBRE, '%'))
      AND (COALESCE(p_UsuarioID, 0) = 0 OR UsuarioID = p_UsuarioID)
      AND (COALESCE(p_ID, 0) = 0 OR ID = p_ID)
    ORDER BY NOMBRE, CUIT_IMPOEXPO, ID;
END $$

DROP PROCEDURE IF EXISTS InsertarImpoExpo $$
CREATE PROCEDURE InsertarImpoExpo(IN p_Cuit VARCHAR(128), IN p_Nombre VARCHAR(255), IN p_UsuarioID INT)
BEGIN
    DECLARE v_ID INT;
    CALL sp_ImpoExpoInsert(p_Cuit, p_Nombre, p_UsuarioID, v_ID);
END $$

DROP PROCEDURE IF EXISTS ModificarImpoExpo $$
CREATE PROCEDURE ModificarImpoExpo(IN p_ID INT, IN p_NuevoCuit VARCHAR(128), IN p_NuevoNombre VARCHAR(255), IN p_NuevoUsuarioID INT)
BEGIN
    CALL sp_ImpoExpoUpdate(p_NuevoCuit, p_NuevoNombre, p_NuevoUsuarioID, p_ID);
END $$

DROP PROCEDURE IF EXISTS EliminarImpoExpo $$
CREATE PROCEDURE EliminarImpoExpo(IN p_ID INT)
BEGIN
    DELETE FROM ImpoExpo WHERE ID = p_ID;
END $$

-- Búsqueda: un parámetro no enviado (NULL) no filtra.
DROP PROCEDURE IF EXISTS SeleccionarImpoExpo $$
CREATE PROCEDURE SeleccionarImpoExpo(IN p_Cuit VARCHAR(128), IN p_Nombre VARCHAR(255), IN p_UsuarioID INT)
BEGIN
    SELECT I.ID, I.CUIT_IMPOEXPO, I.NOMBRE, I.UsuarioID, U.UserName
    FROM ImpoExpo I LEFT JOIN UserProfile U ON U.UserId = I.UsuarioID
    WHERE (COALESCE(p_Cuit, '') = '' OR I.CUIT_IMPOEXPO LIKE CONCAT('%', p_Cuit, '%'))
      AND (COALESCE(p_Nombre, '') = '' OR I.NOMBRE LIKE CONCAT('%', p_Nombre, '%'))
      AND (p_UsuarioID IS NULL OR I.UsuarioID = p_UsuarioID)
    ORDER BY I.NOMBRE, I.CUIT_IMPOEXPO, I.ID;
END $$

DROP PROCEDURE IF EXISTS SeleccionarImpoExpoPaginado $$
CREATE PROCEDURE SeleccionarImpoExpoPaginado(IN p_Cuit VARCHAR(128), IN p_Nombre VARCHAR(255), IN p_UsuarioID INT,
    IN p_Pagina INT, IN p_TamanoPagina INT)
BEGIN
    DECLARE v_tamano INT DEFAULT GREATEST(COALESCE(p_TamanoPagina, 10), 1);
    DECLARE v_desde INT DEFAULT (GREATEST(COALESCE(p_Pagina, 1), 1) - 1) * v_tamano;
    DECLARE v_total INT;
    SELECT COUNT(*) INTO v_total FROM ImpoExpo I
    WHERE (COALESCE(p_Cuit, '') = '' OR I.CUIT_IMPOEXPO LIKE CONCAT('%', p_Cuit, '%'))
      AND (COALESCE(p_Nombre, '') = '' OR I.NOMBRE LIKE CONCAT('%', p_Nombre, '%'))
      AND (p_UsuarioID IS NULL OR I.UsuarioID = p_UsuarioID);
    SELECT I.ID, I.CUIT_IMPOEXPO, I.NOMBRE, I.UsuarioID, U.UserName, v_total AS CantidadRegistros
    FROM ImpoExpo I LEFT JOIN UserProfile U ON U.UserId = I.UsuarioID
    WHERE (COALESCE(p_Cuit, '') = '' OR I.CUIT_IMPOEXPO LIKE CONCAT('%', p_Cuit, '%'))
      AND (COALESCE(p_Nombre, '') = '' OR I.NOMBRE LIKE CONCAT('%', p_Nombre, '%'))
      AND (p_UsuarioID IS NULL OR I.UsuarioID = p_UsuarioID)
    ORDER BY I.NOMBRE, I.CUIT_IMPOEXPO, I.ID
    LIMIT v_tamano OFFSET v_desde;
END $$

DROP PROCEDURE IF EXISTS SeleccionarImpoExpoID $$
CREATE PROCEDURE SeleccionarImpoExpoID(IN p_ID INT)
BEGIN
    SELECT I.ID, I.CUIT_IMPOEXPO, I.NOMBRE, I.UsuarioID, U.UserName
    FROM ImpoExpo I LEFT JOIN UserProfile U ON U.UserId = I.UsuarioID
    WHERE I.ID = p_ID;
END $$

-- Clave/valor de los importadores/exportadores del usuario para los filtros de búsqueda.
DROP PROCEDURE IF EXISTS SeleccionarImpoExpoBusqueda $$
CREATE PROCEDURE SeleccionarImpoExpoBusqueda(IN p_UsuarioID INT)
BEGIN
    SELECT CUIT_IMPOEXPO, NOMBRE AS Nombre FROM ImpoExpo WHERE UsuarioID = p_UsuarioID ORDER BY NOMBRE, CUIT_IMPOEXPO;
END $$

-- ---------------------------------------------------------------------------------------
-- ImportadorExportador: importadores/exportadores por CUIT, sin usuario
-- ---------------------------------------------------------------------------------------

DROP PROCEDURE IF EXISTS SeleccionarImportadoresExportadores $$
CREATE PROCEDURE SeleccionarImportadoresExportadores()
BEGIN
    SELECT CUIT, Nombre FROM ImportadorExportador ORDER BY Nombre, CUIT;
END $$

DROP PROCEDURE IF EXISTS SeleccionarImportadorExportadorPorCUIT $$
CREATE PROCEDURE SeleccionarImportadorExportadorPorCUIT(IN p_CUIT VARCHAR(128))
BEGIN
    SELECT CUIT, Nombre FROM ImportadorExportador WHERE CUIT = p_CUIT;
END $$

DROP PROCEDURE IF EXISTS SeleccionarImportadoresExportadoresPorEmpresa $$
CREATE PROCEDURE SeleccionarImportadoresExportadoresPorEmpresa(IN p_EmpresaID INT)
BEGIN
    CALL SeleccionarImportadoresExportadoresEmpresa(p_EmpresaID);
END $$

DROP PROCEDURE IF EXISTS SeleccionarImportadoresExportadoresComboBox $$
CREATE PROCEDURE SeleccionarImportadoresExportadoresComboBox(IN p_CUIT VARCHAR(128), IN p_Nombre VARCHAR(255))
BEGIN
    SELECT CUIT, Nombre FROM ImportadorExportador
    WHERE (COALESCE(p_CUIT, '') = '' OR CUIT LIKE CONCAT('%', p_CUIT, '%'))
      AND (COALESCE(p_Nombre, '') = '' OR Nombre LIKE CONCAT('%', p_Nombre, '%'))
    ORDER BY Nombre, CUIT;
END $$

DROP PROCEDURE IF EXISTS InsertarImportadorExportador $$
CREATE PROCEDURE InsertarImportadorExportador(IN p_CUIT VARCHAR(128), IN p_Nombre VARCHAR(255))
BEGIN
    INSERT INTO ImportadorExportador (CUIT, Nombre) VALUES (p_CUIT, p_Nombre);
END $$

DROP PROCEDURE IF EXISTS ModificarImportadorExportador $$
CREATE PROCEDURE ModificarImportadorExportador(IN p_CUIT VARCHAR(128), IN p_Nombre VARCHAR(255))
BEGIN
    UPDATE ImportadorExportador SET Nombre = p_Nombre WHERE CUIT = p_CUIT;
END $$

-- ---------------------------------------------------------------------------------------
-- CuitAFIP: los clsSQL reciben Cuit/Nombre; los sp_CuitAFIP*, CUIT/Descripcion.
-- UserName guarda el nombre del usuario de UsuarioID al grabar.
-- ---------------------------------------------------------------------------------------

DROP PROCEDURE IF EXISTS SeleccionarCuitsAFIP $$
CREATE PROCEDURE SeleccionarCuitsAFIP(IN p_EmpresaID INT)
BEGIN
    SELECT C.ID, C.CUIT, C.Descripcion, C.UsuarioID FROM CuitAFIP C
    WHERE p_EmpresaID IS NULL
       OR EXISTS (SELECT 1 FROM CuitAFIPEmpresa CE WHERE CE.CuitAFIP_ID = C.ID AND CE.Empresa_ID = p_EmpresaID)
    ORDER BY C.CUIT, C.ID;
END $$

DROP PROCEDURE IF EXISTS SeleccionarCuitAFIP $$
CREATE PROCEDURE SeleccionarCuitAFIP(IN p_ID INT)
BEGIN
    SELECT ID, CUIT, Descripcion, UsuarioID FROM CuitAFIP WHERE ID = p_ID;
END $$

DROP PROCEDURE IF EXISTS SeleccionarCuitsAFIPComboBox $$
CREATE PROCEDURE SeleccionarCuitsAFIPComboBox(IN p_CUIT VARCHAR(128), IN p_Nombre VARCHAR(255))
BEGIN
    SELECT ID, CUIT, Descripcion, UsuarioID FROM CuitAFIP
    WHERE (COALESCE(p_CUIT, '') = '' OR CUIT LIKE CONCAT('%', p_CUIT, '%'))
      AND (COALESCE(p_Nombre, '') = '' OR Descripcion LIKE CONCAT('%', p_Nombre, '%'))
    ORDER BY CUIT, ID;
END $$

DROP PROCEDURE IF EXISTS InsertarCuitAFIP $$
CREATE PROCEDURE InsertarCuitAFIP(IN p_Cuit VARCHAR(128), IN p_Nombre VARCHAR(255), IN p_UsuarioID INT)
BEGIN
    DECLARE v_ID INT;
    CALL sp_CuitAFIPInsert(v_ID, p_Cuit, p_Nombre, p_UsuarioID);
END $$

DROP PROCEDURE IF EXISTS ModificarCuitAFIP $$
CREATE PROCEDURE ModificarCuitAFIP(IN p_ID INT, IN p_Cuit VARCHAR(128), IN p_Nombre VARCHAR(255), IN p_UsuarioID INT)
BEGIN
    CALL sp_CuitAFIPUpdate(p_ID, p_Cuit, p_Nombre, p_UsuarioID);
END $$

DROP PROCEDURE IF EXISTS EliminarCuitAFIP $$
CREATE PROCEDURE EliminarCuitAFIP(IN p_ID INT)
BEGIN
    CALL sp_CuitAFIPDelete(p_ID);
END $$

DROP PROCEDURE IF EXISTS sp_CuitAFIPInsert $$
CREATE PROCEDURE sp_CuitAFIPInsert(INOUT p_ID INT, IN p_CUIT VARCHAR(128), IN p_Descripcion VARCHAR(255), IN p_UsuarioID INT)
BEGIN
    INSERT INTO CuitAFIP (CUIT, Descripcion, UsuarioID, UserName)
    VALUES (p_CUIT, p_Descripcion, COALESCE(p_UsuarioID, 0), (SELECT UserName FROM UserProfile WHERE UserId = p_UsuarioID));
    SET p_ID = LAST_INSERT_ID();
END $$

DROP PROCEDURE IF EXISTS sp_CuitAFIPUpdate $$
CREATE PROCEDURE sp_CuitAFIPUpdate(IN p_ID INT, IN p_CUIT VARCHAR(128), IN p_Descripcion VARCHAR(255), IN p_UsuarioID INT)
BEGIN
    UPDATE CuitAFIP SET CUIT = p_CUIT, Descripcion = p_Descripcion, UsuarioID = COALESCE(p_UsuarioID, 0),
        UserName = (SELECT UserName FROM UserProfile WHERE UserId = p_UsuarioID)
    WHERE ID = p_ID;
END $$

DROP PROCEDURE IF EXISTS sp_CuitAFIPDelete $$
CREATE PROCEDURE sp_CuitAFIPDelete(IN p_ID INT)
BEGIN
    DELETE FROM CuitAFIP WHERE ID = p_ID;
END $$

DROP PROCEDURE IF EXISTS sp_CuitAFIPLoadAll $$
CREATE PROCEDURE sp_CuitAFIPLoadAll()
BEGIN
    SELECT ID, CUIT, Descripcion, UsuarioID FROM CuitAFIP ORDER BY CUIT, ID;
END $$

DROP PROCEDURE IF EXISTS sp_CuitAFIPLoadByPrimaryKey $$
CREATE PROCEDURE sp_CuitAFIPLoadByPrimaryKey(IN p_ID INT)
BEGIN
    SELECT ID, CUIT, Descripcion, UsuarioID FROM CuitAFIP WHERE ID = p_ID;
END $$

DROP PROCEDURE IF EXISTS sp_CuitAFIPLoadDynamically $$
CREATE PROCEDURE sp_CuitAFIPLoadDynamically(IN p_ID INT, IN p_CUIT VARCHAR(128), IN p_Descripcion VARCHAR(255), IN p_UsuarioID INT)
BEGIN
    SELECT ID, CUIT, Descripcion, UsuarioID FROM CuitAFIP
    WHERE (COALESCE(p_ID, 0) = 0 OR ID = p_ID)
      AND (COALESCE(p_CUIT, '') = '' OR CUIT LIKE CONCAT('%', p_CUIT, '%'))
      AND (COALESCE(p_Descripcion, '') = '' OR Descripcion LIKE CONCAT('%', p_Descripcion, '%'))
      AND (COALESCE(p_UsuarioID, 0) = 0 OR UsuarioID = p_UsuarioID)
    ORDER BY CUIT, ID;
END $$

DELIMITER ;
