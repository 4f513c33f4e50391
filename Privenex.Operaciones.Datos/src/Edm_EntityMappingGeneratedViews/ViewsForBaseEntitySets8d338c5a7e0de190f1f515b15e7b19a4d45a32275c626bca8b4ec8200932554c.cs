namespace Edm_EntityMappingGeneratedViews
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.Infrastructure.MappingViews;

    [GeneratedCode("Entity Framework Power Tools", "0.9.0.0")]
    internal sealed class ViewsForBaseEntitySets8d338c5a7e0de190f1f515b15e7b19a4d45a32275c626bca8b4ec8200932554c : DbMappingViewCache
    {
        public override string MappingHashValue
        {
            get { return "8d338c5a7e0de190f1f515b15e7b19a4d45a32275c626bca8b4ec8200932554c"; }
        }

        public override DbMappingView GetView(EntitySetBase extent)
        {
            if (extent == null)
            {
                throw new ArgumentNullException("extent");
            }

            string extentName = extent.EntityContainer.Name + "." + extent.Name;

            if (extentName == "CodeFirstDatabase.Bloqueo")
            {
                return GetView0();
            }

            if (extentName == "CodeFirstDatabase.EntidadBloqueo")
            {
                return GetView1();
            }

            if (extentName == "CodeFirstDatabase.EstadoBloqueo")
            {
                return GetView2();
            }

            if (extentName == "CodeFirstDatabase.TipoBloqueo")
            {
                return GetView3();
            }

            if (extentName == "CodeFirstDatabase.CambioEstadoBloqueo")
            {
                return GetView4();
            }

            if (extentName == "CodeFirstDatabase.Despacho")
            {
                return GetView5();
            }

            if (extentName == "CodeFirstDatabase.Despachante")
            {
                return GetView6();
            }

            if (extentName == "CodeFirstDatabase.Empresa")
            {
                return GetView7();
            }

            if (extentName == "CodeFirstDatabase.CuitAFIP")
            {
                return GetView8();
            }

            if (extentName == "CodeFirstDatabase.ImportadorExportador")
            {
                return GetView9();
            }

            if (extentName == "CodeFirstDatabase.UserProfile")
            {
                return GetView10();
            }

            if (extentName == "CodeFirstDatabase.ImpoExpo")
            {
                return GetView11();
            }

            if (extentName == "CodeFirstDatabase.DespachoItems")
            {
                return GetView12();
            }

            if (extentName == "CodeFirstDatabase.Via")
            {
                return GetView13();
            }

            if (extentName == "CodeFirstDatabase.ConsultaAFIP")
            {
                return GetView14();
            }

            if (extentName == "CodeFirstDatabase.TipoConsultaAFIP")
            {
                return GetView15();
            }

            if (extentName == "CodeFirstDatabase.EstadoDespacho")
            {
                return GetView16();
            }

            if (extentName == "CodeFirstDatabase.HistorialBloqueos")
            {
                return GetView17();
            }

            if (extentName == "CodeFirstDatabase.HistorialDespachos")
            {
                return GetView18();
            }

            if (extentName == "CodeFirstDatabase.HistorialDespachosItems")
            {
                return GetView19();
            }

            if (extentName == "CodeFirstDatabase.CuitAFIPEmpresa")
            {
                return GetView20();
            }

            if (extentName == "CodeFirstDatabase.EmpresaDespachante")
            {
                return GetView21();
            }

            if (extentName == "CodeFirstDatabase.ImportadorExportadorEmpresa")
            {
                return GetView22();
            }

            if (extentName == "DefaultConnection.Bloqueos")
            {
                return GetView23();
            }

            if (extentName == "DefaultConnection.EntidadesBloqueo")
            {
                return GetView24();
            }

            if (extentName == "DefaultConnection.EstadosBloqueo")
            {
                return GetView25();
            }

            if (extentName == "DefaultConnection.TiposBloqueo")
            {
                return GetView26();
            }

            if (extentName == "DefaultConnection.CambiosEstadoBloqueo")
            {
                return GetView27();
            }

            if (extentName == "DefaultConnection.CambioEstadoBloqueo_Despacho")
            {
                return GetView28();
            }

            if (extentName == "DefaultConnection.CambioEstadoBloqueo_Estado")
            {
                return GetView29();
            }

            if (extentName == "DefaultConnection.CambioEstadoBloqueo_Tipo")
            {
                return GetView30();
            }

            if (extentName == "DefaultConnection.Despachos")
            {
                return GetView31();
            }

            if (extentName == "DefaultConnection.Despacho_Empresa")
            {
                return GetView32();
            }

            if (extentName == "DefaultConnection.Despachantes")
            {
                return GetView33();
            }

            if (extentName == "DefaultConnection.Empresas")
            {
                return GetView34();
            }

            if (extentName == "DefaultConnection.CuitsAFIP")
            {
                return GetView35();
            }

            if (extentName == "DefaultConnection.ImportadoresExportadores")
            {
                return GetView36();
            }

            if (extentName == "DefaultConnection.Usuarios")
            {
                return GetView37();
            }

            if (extentName == "DefaultConnection.Empresa_Usuarios")
            {
                return GetView38();
            }

            if (extentName == "DefaultConnection.ImpoExpo")
            {
                return GetView39();
            }

            if (extentName == "DefaultConnection.DespachosItems")
            {
                return GetView40();
            }

            if (extentName == "DefaultConnection.DespachoItems_Empresa")
            {
                return GetView41();
            }

            if (extentName == "DefaultConnection.Despacho_Items")
            {
                return GetView42();
            }

            if (extentName == "DefaultConnection.Vias")
            {
                return GetView43();
            }

            if (extentName == "DefaultConnection.ConsultasAFIP")
            {
                return GetView44();
            }

            if (extentName == "DefaultConnection.ConsultaAFIP_Empresa")
            {
                return GetView45();
            }

            if (extentName == "DefaultConnection.ConsultaAFIP_TipoConsultaAFIP")
            {
                return GetView46();
            }

            if (extentName == "DefaultConnection.TiposConsultaAFIP")
            {
                return GetView47();
            }

            if (extentName == "DefaultConnection.EstadosDespacho")
            {
                return GetView48();
            }

            if (extentName == "DefaultConnection.HistorialBloqueos")
            {
                return GetView49();
            }

            if (extentName == "DefaultConnection.HistorialBloqueos_Consulta")
            {
                return GetView50();
            }

            if (extentName == "DefaultConnection.HistorialDespachos")
            {
                return GetView51();
            }

            if (extentName == "DefaultConnection.HistorialDespachosItems")
            {
                return GetView52();
            }

            if (extentName == "DefaultConnection.CuitAFIP_Empresas")
            {
                return GetView53();
            }

            if (extentName == "DefaultConnection.Empresa_Despachantes")
            {
                return GetView54();
            }

            if (extentName == "DefaultConnection.ImportadorExportador_Empresas")
            {
                return GetView55();
            }

            if (extentName == "CodeFirstDatabase.Divisa")
            {
                return GetView56();
            }

            if (extentName == "DefaultConnection.Divisas")
            {
                return GetView57();
            }

            if (extentName == "CodeFirstDatabase.Error")
            {
                return GetView58();
            }

            if (extentName == "DefaultConnection.Errores")
            {
                return GetView59();
            }

            if (extentName == "CodeFirstDatabase.ErrorServicio")
            {
                return GetView60();
            }

            if (extentName == "DefaultConnection.ErroresServicio")
            {
                return GetView61();
            }

            if (extentName == "CodeFirstDatabase.ErrorServicioClientes")
            {
                return GetView62();
            }

            if (extentName == "DefaultConnection.ErroresServicioclientes")
            {
                return GetView63();
            }

            if (extentName == "CodeFirstDatabase.Estado")
            {
                return GetView64();
            }

            if (extentName == "DefaultConnection.Estados")
            {
                return GetView65();
            }

            if (extentName == "CodeFirstDatabase.EstadosConsultar")
            {
                return GetView66();
            }

            if (extentName == "DefaultConnection.EstadosConsultar")
            {
                return GetView67();
            }

            if (extentName == "CodeFirstDatabase.LogServicioClientes")
            {
                return GetView68();
            }

            if (extentName == "DefaultConnection.LogsServicioClientes")
            {
                return GetView69();
            }

            if (extentName == "CodeFirstDatabase.ProgresoConsultaMOA")
            {
                return GetView70();
            }

            if (extentName == "DefaultConnection.ProgresoConsultaMOA")
            {
                return GetView71();
            }

            if (extentName == "CodeFirstDatabase.ProgresoServicio")
            {
                return GetView72();
            }

            if (extentName == "DefaultConnection.ProgresoServicio")
            {
                return GetView73();
            }

            if (extentName == "CodeFirstDatabase.Subregimen")
            {
                return GetView74();
            }

            if (extentName == "DefaultConnection.Subregimen")
            {
                return GetView75();
            }

            return null;
        }

        private static DbMappingView GetView0()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Bloqueo
        [CodeFirstDatabaseSchema.Bloqueo](T1.Bloqueo_ID, T1.Bloqueo_TipoID, T1.Bloqueo_EstadoID, T1.Bloqueo_FechaIntervencion, T1.Bloqueo_FechaVencimiento, T1.Bloqueo_MostrarMotivo, T1.Bloqueo_EntidadID, T1.Bloqueo_DespachoID, T1.Bloqueo_DescripcionRech, T1.Bloqueo_DescripcionRechPart)
    FROM (
        SELECT 
            T.ID AS Bloqueo_ID, 
            T.TipoID AS Bloqueo_TipoID, 
            T.EstadoID AS Bloqueo_EstadoID, 
            T.FechaIntervencion AS Bloqueo_FechaIntervencion, 
            T.FechaVencimiento AS Bloqueo_FechaVencimiento, 
            T.MostrarMotivo AS Bloqueo_MostrarMotivo, 
            T.EntidadID AS Bloqueo_EntidadID, 
            T.DespachoID AS Bloqueo_DespachoID, 
            T.DescripcionRech AS Bloqueo_DescripcionRech, 
            T.DescripcionRechPart AS Bloqueo_DescripcionRechPart, 
            True AS _from0
        FROM DefaultConnection.Bloqueos AS T
    ) AS T1");
        }

        private static DbMappingView GetView1()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing EntidadBloqueo
        [CodeFirstDatabaseSchema.EntidadBloqueo](T1.EntidadBloqueo_ID, T1.EntidadBloqueo_Nombre)
    FROM (
        SELECT 
            T.ID AS EntidadBloqueo_ID, 
            T.Nombre AS EntidadBloqueo_Nombre, 
            True AS _from0
        FROM DefaultConnection.EntidadesBloqueo AS T
    ) AS T1");
        }

        private static DbMappingView GetView2()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing EstadoBloqueo
        [CodeFirstDatabaseSchema.EstadoBloqueo](T1.EstadoBloqueo_ID, T1.EstadoBloqueo_Codigo, T1.EstadoBloqueo_Descripcion)
    FROM (
        SELECT 
            T.ID AS EstadoBloqueo_ID, 
            T.Codigo AS EstadoBloqueo_Codigo, 
            T.Descripcion AS EstadoBloqueo_Descripcion, 
            True AS _from0
        FROM DefaultConnection.EstadosBloqueo AS T
    ) AS T1");
        }

        private static DbMappingView GetView3()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing TipoBloqueo
        [CodeFirstDatabaseSchema.TipoBloqueo](T1.TipoBloqueo_ID, T1.TipoBloqueo_Codigo, T1.TipoBloqueo_Descripcion)
    FROM (
        SELECT 
            T.ID AS TipoBloqueo_ID, 
            T.Codigo AS TipoBloqueo_Codigo, 
            T.Descripcion AS TipoBloqueo_Descripcion, 
            True AS _from0
        FROM DefaultConnection.TiposBloqueo AS T
    ) AS T1");
        }

        private static DbMappingView GetView4()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing CambioEstadoBloqueo
        [CodeFirstDatabaseSchema.CambioEstadoBloqueo](T5.CambioEstadoBloqueo_ID, T5.CambioEstadoBloqueo_FechaIntervencion, T5.CambioEstadoBloqueo_Fecha, T5.[CambioEstadoBloqueo.Despacho_ID], T5.[CambioEstadoBloqueo.Estado_ID], T5.[CambioEstadoBloqueo.Tipo_ID])
    FROM (
        SELECT T1.CambioEstadoBloqueo_ID, T1.CambioEstadoBloqueo_FechaIntervencion, T1.CambioEstadoBloqueo_Fecha, T2.[CambioEstadoBloqueo.Despacho_ID], T4.[CambioEstadoBloqueo.Estado_ID], T3.[CambioEstadoBloqueo.Tipo_ID], T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1, (T4._from2 AND T4._from2 IS NOT NULL) AS _from2, (T3._from3 AND T3._from3 IS NOT NULL) AS _from3
        FROM  (
            SELECT 
                T.ID AS CambioEstadoBloqueo_ID, 
                T.FechaIntervencion AS CambioEstadoBloqueo_FechaIntervencion, 
                T.Fecha AS CambioEstadoBloqueo_Fecha, 
                True AS _from0
            FROM DefaultConnection.CambiosEstadoBloqueo AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                Key(T.CambioEstadoBloqueo_Despacho_Source).ID AS CambioEstadoBloqueo_ID, 
                Key(T.CambioEstadoBloqueo_Despacho_Target).ID AS [CambioEstadoBloqueo.Despacho_ID], 
                True AS _from1
            FROM DefaultConnection.CambioEstadoBloqueo_Despacho AS T) AS T2
            ON T1.CambioEstadoBloqueo_ID = T2.CambioEstadoBloqueo_ID
            LEFT OUTER JOIN (
            SELECT 
                Key(T.CambioEstadoBloqueo_Tipo_Source).ID AS CambioEstadoBloqueo_ID, 
                Key(T.CambioEstadoBloqueo_Tipo_Target).ID AS [CambioEstadoBloqueo.Tipo_ID], 
                True AS _from3
            FROM DefaultConnection.CambioEstadoBloqueo_Tipo AS T) AS T3
            ON T1.CambioEstadoBloqueo_ID = T3.CambioEstadoBloqueo_ID
            LEFT OUTER JOIN (
            SELECT 
                Key(T.CambioEstadoBloqueo_Estado_Source).ID AS CambioEstadoBloqueo_ID, 
                Key(T.CambioEstadoBloqueo_Estado_Target).ID AS [CambioEstadoBloqueo.Estado_ID], 
                True AS _from2
            FROM DefaultConnection.CambioEstadoBloqueo_Estado AS T) AS T4
            ON T1.CambioEstadoBloqueo_ID = T4.CambioEstadoBloqueo_ID
    ) AS T5");
        }

        private static DbMappingView GetView5()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Despacho
        [CodeFirstDatabaseSchema.Despacho](T3.Despacho_ID, T3.[Despacho.CUIT_DESPACHANTE], T3.[Despacho.CUIT_IMPOEXPO], T3.Despacho_VIA, T3.[Despacho.FECHA_OFICIALIZACION], T3.Despacho_NroDespacho, T3.Despacho_Estado, T3.Despacho_CANAL, T3.Despacho_VENDEDOR, T3.Despacho_CondicionVenta, T3.Despacho_DescripcionCondicionVenta, T3.[Despacho.FOB_MONEDA], T3.Despacho_FOB, T3.[Despacho.FLETE_MONEDA], T3.Despacho_FLETE, T3.[Despacho.SEGURO_MONEDA], T3.Despacho_SEGURO, T3.[Despacho.AGENTE_TRANSPORTE], T3.[Despacho.NUMERO_TRANSPORTE], T3.[Despacho.DOCUMENTO_TRANSPORTE], T3.[Despacho.TOTAL_BULTOS], T3.[Despacho.PESO_BRUTO], T3.[Despacho.PESO_GUIA], T3.Despacho_UsuarioID, T3.Despacho_Subregimen, T3.Despacho_Destinacion, T3.Despacho_FechaArribo, T3.Despacho_Manifiesto, T3.Despacho_MedioTransporte, T3.Despacho_MotivoDeAnulacion, T3.Despacho_Tipo, T3.Despacho_VencimientoTemporal, T3.Despacho_Observaciones, T3.[Despacho.Empresa_ID])
    FROM (
        SELECT T1.Despacho_ID, T1.[Despacho.CUIT_DESPACHANTE], T1.[Despacho.CUIT_IMPOEXPO], T1.Despacho_VIA, T1.[Despacho.FECHA_OFICIALIZACION], T1.Despacho_NroDespacho, T1.Despacho_Estado, T1.Despacho_CANAL, T1.Despacho_VENDEDOR, T1.Despacho_CondicionVenta, T1.Despacho_DescripcionCondicionVenta, T1.[Despacho.FOB_MONEDA], T1.Despacho_FOB, T1.[Despacho.FLETE_MONEDA], T1.Despacho_FLETE, T1.[Despacho.SEGURO_MONEDA], T1.Despacho_SEGURO, T1.[Despacho.AGENTE_TRANSPORTE], T1.[Despacho.NUMERO_TRANSPORTE], T1.[Despacho.DOCUMENTO_TRANSPORTE], T1.[Despacho.TOTAL_BULTOS], T1.[Despacho.PESO_BRUTO], T1.[Despacho.PESO_GUIA], T1.Despacho_UsuarioID, T1.Despacho_Subregimen, T1.Despacho_Destinacion, T1.Despacho_FechaArribo, T1.Despacho_Manifiesto, T1.Despacho_MedioTransporte, T1.Despacho_MotivoDeAnulacion, T1.Despacho_Tipo, T1.Despacho_VencimientoTemporal, T1.Despacho_Observaciones, T2.[Despacho.Empresa_ID], T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1
        FROM  (
            SELECT 
                T.ID AS Despacho_ID, 
                T.CUIT_DESPACHANTE AS [Despacho.CUIT_DESPACHANTE], 
                T.CUIT_IMPOEXPO AS [Despacho.CUIT_IMPOEXPO], 
                T.VIA AS Despacho_VIA, 
                T.FECHA_OFICIALIZACION AS [Despacho.FECHA_OFICIALIZACION], 
                T.NroDespacho AS Despacho_NroDespacho, 
                T.Estado AS Despacho_Estado, 
                T.CANAL AS Despacho_CANAL, 
                T.VENDEDOR AS Despacho_VENDEDOR, 
                T.CondicionVenta AS Despacho_CondicionVenta, 
                T.DescripcionCondicionVenta AS Despacho_DescripcionCondicionVenta, 
                T.FOB_MONEDA AS [Despacho.FOB_MONEDA], 
                T.FOB AS Despacho_FOB, 
                T.FLETE_MONEDA AS [Despacho.FLETE_MONEDA], 
                T.FLETE AS Despacho_FLETE, 
                T.SEGURO_MONEDA AS [Despacho.SEGURO_MONEDA], 
                T.SEGURO AS Despacho_SEGURO, 
                T.AGENTE_TRANSPORTE AS [Despacho.AGENTE_TRANSPORTE], 
                T.NUMERO_TRANSPORTE AS [Despacho.NUMERO_TRANSPORTE], 
                T.DOCUMENTO_TRANSPORTE AS [Despacho.DOCUMENTO_TRANSPORTE], 
                T.TOTAL_BULTOS AS [Despacho.TOTAL_BULTOS], 
                T.PESO_BRUTO AS [Despacho.PESO_BRUTO], 
                T.PESO_GUIA AS [Despacho.PESO_GUIA], 
                T.UsuarioID AS Despacho_UsuarioID, 
                T.Subregimen AS Despacho_Subregimen, 
                T.Destinacion AS Despacho_Destinacion, 
                T.FechaArribo AS Despacho_FechaArribo, 
                T.Manifiesto AS Despacho_Manifiesto, 
                T.MedioTransporte AS Despacho_MedioTransporte, 
                T.MotivoDeAnulacion AS Despacho_MotivoDeAnulacion, 
                T.Tipo AS Despacho_Tipo, 
                T.VencimientoTemporal AS Despacho_VencimientoTemporal, 
                T.Observaciones AS Despacho_Observaciones, 
                True AS _from0
            FROM DefaultConnection.Despachos AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                Key(T.Despacho_Empresa_Source).ID AS Despacho_ID, 
                Key(T.Despacho_Empresa_Target).ID AS [Despacho.Empresa_ID], 
                True AS _from1
            FROM DefaultConnection.Despacho_Empresa AS T) AS T2
            ON T1.Despacho_ID = T2.Despacho_ID
    ) AS T3");
        }

        private static DbMappingView GetView6()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Despachante
        [CodeFirstDatabaseSchema.Despachante](T1.[Despachante.CUIT_DESPACHANTE], T1.Despachante_NOMBRE, T1.Despachante_UsuarioID)
    FROM (
        SELECT 
            T.CUIT_DESPACHANTE AS [Despachante.CUIT_DESPACHANTE], 
            T.NOMBRE AS Despachante_NOMBRE, 
            T.UsuarioID AS Despachante_UsuarioID, 
            True AS _from0
        FROM DefaultConnection.Despachantes AS T
    ) AS T1");
        }

        private static DbMappingView GetView7()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Empresa
        [CodeFirstDatabaseSchema.Empresa](T1.Empresa_ID, T1.Empresa_Nombre, T1.Empresa_NroCliente, T1.Empresa_Habilitado, T1.Empresa_CantidadAdicionales, T1.Empresa_CantidadAdicionalesPrivenex)
    FROM (
        SELECT 
            T.ID AS Empresa_ID, 
            T.Nombre AS Empresa_Nombre, 
            T.NroCliente AS Empresa_NroCliente, 
            T.Habilitado AS Empresa_Habilitado, 
            T.CantidadAdicionales AS Empresa_CantidadAdicionales, 
            T.CantidadAdicionalesPrivenex AS Empresa_CantidadAdicionalesPrivenex, 
            True AS _from0
        FROM DefaultConnection.Empresas AS T
    ) AS T1");
        }

        private static DbMappingView GetView8()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing CuitAFIP
        [CodeFirstDatabaseSchema.CuitAFIP](T1.CuitAFIP_ID, T1.CuitAFIP_CUIT, T1.CuitAFIP_Descripcion, T1.CuitAFIP_UsuarioID, T1.CuitAFIP_UserName)
    FROM (
        SELECT 
            T.ID AS CuitAFIP_ID, 
            T.CUIT AS CuitAFIP_CUIT, 
            T.Descripcion AS CuitAFIP_Descripcion, 
            T.UsuarioID AS CuitAFIP_UsuarioID, 
            T.UserName AS CuitAFIP_UserName, 
            True AS _from0
        FROM DefaultConnection.CuitsAFIP AS T
    ) AS T1");
        }

        private static DbMappingView GetView9()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ImportadorExportador
        [CodeFirstDatabaseSchema.ImportadorExportador](T1.ImportadorExportador_CUIT, T1.ImportadorExportador_Nombre)
    FROM (
        SELECT 
            T.CUIT AS ImportadorExportador_CUIT, 
            T.Nombre AS ImportadorExportador_Nombre, 
            True AS _from0
        FROM DefaultConnection.ImportadoresExportadores AS T
    ) AS T1");
        }

        private static DbMappingView GetView10()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing UserProfile
        [CodeFirstDatabaseSchema.UserProfile](T3.UserProfile_UserId, T3.UserProfile_UserName, T3.[UserProfile.Empresa_ID])
    FROM (
        SELECT T1.UserProfile_UserId, T1.UserProfile_UserName, T2.[UserProfile.Empresa_ID], T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1
        FROM  (
            SELECT 
                T.UserId AS UserProfile_UserId, 
                T.UserName AS UserProfile_UserName, 
                True AS _from0
            FROM DefaultConnection.Usuarios AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                Key(T.Empresa_Usuarios_Target).UserId AS UserProfile_UserId, 
                Key(T.Empresa_Usuarios_Source).ID AS [UserProfile.Empresa_ID], 
                True AS _from1
            FROM DefaultConnection.Empresa_Usuarios AS T) AS T2
            ON T1.UserProfile_UserId = T2.UserProfile_UserId
    ) AS T3");
        }

        private static DbMappingView GetView11()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ImpoExpo
        [CodeFirstDatabaseSchema.ImpoExpo](T1.[ImpoExpo.CUIT_IMPOEXPO], T1.ImpoExpo_UsuarioID, T1.ImpoExpo_ID, T1.ImpoExpo_NOMBRE)
    FROM (
        SELECT 
            T.CUIT_IMPOEXPO AS [ImpoExpo.CUIT_IMPOEXPO], 
            T.UsuarioID AS ImpoExpo_UsuarioID, 
            T.ID AS ImpoExpo_ID, 
            T.NOMBRE AS ImpoExpo_NOMBRE, 
            True AS _from0
        FROM DefaultConnection.ImpoExpo AS T
    ) AS T1");
        }

        private static DbMappingView GetView12()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing DespachoItems
        [CodeFirstDatabaseSchema.DespachoItems](T4.DespachoItems_ID, T4.[DespachoItems.Despacho_ID], T4.DespachoItems_UsuarioID, T4.DespachoItems_Subregimen, T4.DespachoItems_FechaActualizacion, T4.DespachoItems_NroDespacho, T4.DespachoItems_NroItem, T4.DespachoItems_NroSubItem, T4.DespachoItems_FechaOficializacion, T4.DespachoItems_FechaVencimiento, T4.DespachoItems_UnidadMedida, T4.DespachoItems_NCM, T4.DespachoItems_Estado, T4.DespachoItems_Disponible, T4.DespachoItems_Declarado, T4.DespachoItems_CodProducto, T4.[DespachoItems.Empresa_ID], T4.[DespachoItems.Despacho_ID1])
    FROM (
        SELECT T1.DespachoItems_ID, T1.[DespachoItems.Despacho_ID], T1.DespachoItems_UsuarioID, T1.DespachoItems_Subregimen, T1.DespachoItems_FechaActualizacion, T1.DespachoItems_NroDespacho, T1.DespachoItems_NroItem, T1.DespachoItems_NroSubItem, T1.DespachoItems_FechaOficializacion, T1.DespachoItems_FechaVencimiento, T1.DespachoItems_UnidadMedida, T1.DespachoItems_NCM, T1.DespachoItems_Estado, T1.DespachoItems_Disponible, T1.DespachoItems_Declarado, T1.DespachoItems_CodProducto, T2.[DespachoItems.Empresa_ID], T3.[DespachoItems.Despacho_ID1], T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1, (T3._from2 AND T3._from2 IS NOT NULL) AS _from2
        FROM  (
            SELECT 
                T.ID AS DespachoItems_ID, 
                T.Despacho_ID AS [DespachoItems.Despacho_ID], 
                T.UsuarioID AS DespachoItems_UsuarioID, 
                T.Subregimen AS DespachoItems_Subregimen, 
                T.FechaActualizacion AS DespachoItems_FechaActualizacion, 
                T.NroDespacho AS DespachoItems_NroDespacho, 
                T.NroItem AS DespachoItems_NroItem, 
                T.NroSubItem AS DespachoItems_NroSubItem, 
                T.FechaOficializacion AS DespachoItems_FechaOficializacion, 
                T.FechaVencimiento AS DespachoItems_FechaVencimiento, 
                T.UnidadMedida AS DespachoItems_UnidadMedida, 
                T.NCM AS DespachoItems_NCM, 
                T.Estado AS DespachoItems_Estado, 
                T.Disponible AS DespachoItems_Disponible, 
                T.Declarado AS DespachoItems_Declarado, 
                T.CodProducto AS DespachoItems_CodProducto, 
                True AS _from0
            FROM DefaultConnection.DespachosItems AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                Key(T.DespachoItems_Empresa_Source).ID AS DespachoItems_ID, 
                Key(T.DespachoItems_Empresa_Target).ID AS [DespachoItems.Empresa_ID], 
                True AS _from1
            FROM DefaultConnection.DespachoItems_Empresa AS T) AS T2
            ON T1.DespachoItems_ID = T2.DespachoItems_ID
            LEFT OUTER JOIN (
            SELECT 
                Key(T.Despacho_Items_Target).ID AS DespachoItems_ID, 
                Key(T.Despacho_Items_Source).ID AS [DespachoItems.Despacho_ID1], 
                True AS _from2
            FROM DefaultConnection.Despacho_Items AS T) AS T3
            ON T1.DespachoItems_ID = T3.DespachoItems_ID
    ) AS T4");
        }

        private static DbMappingView GetView13()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Via
        [CodeFirstDatabaseSchema.Via](T1.Via_VIA, T1.Via_DESCRIPCION)
    FROM (
        SELECT 
            T.VIA AS Via_VIA, 
            T.DESCRIPCION AS Via_DESCRIPCION, 
            True AS _from0
        FROM DefaultConnection.Vias AS T
    ) AS T1");
        }

        private static DbMappingView GetView14()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ConsultaAFIP
        [CodeFirstDatabaseSchema.ConsultaAFIP](T4.ConsultaAFIP_ID, T4.ConsultaAFIP_XML, T4.ConsultaAFIP_Fecha, T4.ConsultaAFIP_Procesado, T4.ConsultaAFIP_FechaDesde, T4.ConsultaAFIP_FechaHasta, T4.ConsultaAFIP_CuitDespachante, T4.ConsultaAFIP_CuitImpoExpo, T4.ConsultaAFIP_UsuarioID, T4.ConsultaAFIP_Tipo, T4.[ConsultaAFIP.Empresa_ID], T4.[ConsultaAFIP.TipoConsultaAFIP_ID])
    FROM (
        SELECT T1.ConsultaAFIP_ID, T1.ConsultaAFIP_XML, T1.ConsultaAFIP_Fecha, T1.ConsultaAFIP_Procesado, T1.ConsultaAFIP_FechaDesde, T1.ConsultaAFIP_FechaHasta, T1.ConsultaAFIP_CuitDespachante, T1.ConsultaAFIP_CuitImpoExpo, T1.ConsultaAFIP_UsuarioID, T1.ConsultaAFIP_Tipo, T2.[ConsultaAFIP.Empresa_ID], T3.[ConsultaAFIP.TipoConsultaAFIP_ID], T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1, (T3._from2 AND T3._from2 IS NOT NULL) AS _from2
        FROM  (
            SELECT 
                T.ID AS ConsultaAFIP_ID, 
                T.XML AS ConsultaAFIP_XML, 
                T.Fecha AS ConsultaAFIP_Fecha, 
                T.Procesado AS ConsultaAFIP_Procesado, 
                T.FechaDesde AS ConsultaAFIP_FechaDesde, 
                T.FechaHasta AS ConsultaAFIP_FechaHasta, 
                T.CuitDespachante AS ConsultaAFIP_CuitDespachante, 
                T.CuitImpoExpo AS ConsultaAFIP_CuitImpoExpo, 
                T.UsuarioID AS ConsultaAFIP_UsuarioID, 
                T.Tipo AS ConsultaAFIP_Tipo, 
                True AS _from0
            FROM DefaultConnection.ConsultasAFIP AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                Key(T.ConsultaAFIP_Empresa_Source).ID AS ConsultaAFIP_ID, 
                Key(T.ConsultaAFIP_Empresa_Target).ID AS [ConsultaAFIP.Empresa_ID], 
                True AS _from1
            FROM DefaultConnection.ConsultaAFIP_Empresa AS T) AS T2
            ON T1.ConsultaAFIP_ID = T2.ConsultaAFIP_ID
            LEFT OUTER JOIN (
            SELECT 
                Key(T.ConsultaAFIP_TipoConsultaAFIP_Source).ID AS ConsultaAFIP_ID, 
                Key(T.ConsultaAFIP_TipoConsultaAFIP_Target).ID AS [ConsultaAFIP.TipoConsultaAFIP_ID], 
                True AS _from2
            FROM DefaultConnection.ConsultaAFIP_TipoConsultaAFIP AS T) AS T3
            ON T1.ConsultaAFIP_ID = T3.ConsultaAFIP_ID
    ) AS T4");
        }

        private static DbMappingView GetView15()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing TipoConsultaAFIP
        [CodeFirstDatabaseSchema.TipoConsultaAFIP](T1.TipoConsultaAFIP_ID, T1.TipoConsultaAFIP_Nombre)
    FROM (
        SELECT 
            T.ID AS TipoConsultaAFIP_ID, 
            T.Nombre AS TipoConsultaAFIP_Nombre, 
            True AS _from0
        FROM DefaultConnection.TiposConsultaAFIP AS T
    ) AS T1");
        }

        private static DbMappingView GetView16()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing EstadoDespacho
        [CodeFirstDatabaseSchema.EstadoDespacho](T1.EstadoDespacho_ID, T1.EstadoDespacho_FECHA, T1.EstadoDespacho_ESTADO, T1.EstadoDespacho_DespachoID)
    FROM (
        SELECT 
            T.ID AS EstadoDespacho_ID, 
            T.FECHA AS EstadoDespacho_FECHA, 
            T.ESTADO AS EstadoDespacho_ESTADO, 
            T.DespachoID AS EstadoDespacho_DespachoID, 
            True AS _from0
        FROM DefaultConnection.EstadosDespacho AS T
    ) AS T1");
        }

        private static DbMappingView GetView17()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing HistorialBloqueos
        [CodeFirstDatabaseSchema.HistorialBloqueos](T3.HistorialBloqueos_ID, T3.HistorialBloqueos_NroDespacho, T3.HistorialBloqueos_CodigoBloqueo, T3.HistorialBloqueos_DescripcionBloqueo, T3.HistorialBloqueos_CodigoEstado, T3.HistorialBloqueos_DescripcionEstado, T3.HistorialBloqueos_FechaIntervencion, T3.HistorialBloqueos_FechaVencimiento, T3.HistorialBloqueos_MostrarMotivo, T3.HistorialBloqueos_EntidadBloqueo, T3.HistorialBloqueos_DescripcionRech, T3.HistorialBloqueos_DescripcionRechPart, T3.HistorialBloqueos_Procesado, T3.[HistorialBloqueos.Consulta_ID])
    FROM (
        SELECT T1.HistorialBloqueos_ID, T1.HistorialBloqueos_NroDespacho, T1.HistorialBloqueos_CodigoBloqueo, T1.HistorialBloqueos_DescripcionBloqueo, T1.HistorialBloqueos_CodigoEstado, T1.HistorialBloqueos_DescripcionEstado, T1.HistorialBloqueos_FechaIntervencion, T1.HistorialBloqueos_FechaVencimiento, T1.HistorialBloqueos_MostrarMotivo, T1.HistorialBloqueos_EntidadBloqueo, T1.HistorialBloqueos_DescripcionRech, T1.HistorialBloqueos_DescripcionRechPart, T1.HistorialBloqueos_Procesado, T2.[HistorialBloqueos.Consulta_ID], T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1
        FROM  (
            SELECT 
                T.ID AS HistorialBloqueos_ID, 
                T.NroDespacho AS HistorialBloqueos_NroDespacho, 
                T.CodigoBloqueo AS HistorialBloqueos_CodigoBloqueo, 
                T.DescripcionBloqueo AS HistorialBloqueos_DescripcionBloqueo, 
                T.CodigoEstado AS HistorialBloqueos_CodigoEstado, 
                T.DescripcionEstado AS HistorialBloqueos_DescripcionEstado, 
                T.FechaIntervencion AS HistorialBloqueos_FechaIntervencion, 
                T.FechaVencimiento AS HistorialBloqueos_FechaVencimiento, 
                T.MostrarMotivo AS HistorialBloqueos_MostrarMotivo, 
                T.EntidadBloqueo AS HistorialBloqueos_EntidadBloqueo, 
                T.DescripcionRech AS HistorialBloqueos_DescripcionRech, 
                T.DescripcionRechPart AS HistorialBloqueos_DescripcionRechPart, 
                T.Procesado AS HistorialBloqueos_Procesado, 
                True AS _from0
            FROM DefaultConnection.HistorialBloqueos AS T) AS T1
            LEFT OUTER JOIN (
            SELECT 
                Key(T.HistorialBloqueos_Consulta_Source).ID AS HistorialBloqueos_ID, 
                Key(T.HistorialBloqueos_Consulta_Target).ID AS [HistorialBloqueos.Consulta_ID], 
                True AS _from1
            FROM DefaultConnection.HistorialBloqueos_Consulta AS T) AS T2
            ON T1.HistorialBloqueos_ID = T2.HistorialBloqueos_ID
    ) AS T3");
        }

        private static DbMappingView GetView18()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing HistorialDespachos
        [CodeFirstDatabaseSchema.HistorialDespachos](T1.HistorialDespachos_ID, T1.[HistorialDespachos.CUIT_DESPACHANTE], T1.[HistorialDespachos.CUIT_IMPOEXPO], T1.HistorialDespachos_DescripcionDespachante, T1.HistorialDespachos_DescripcionImpoExpo, T1.HistorialDespachos_VIA, T1.[HistorialDespachos.FECHA_OFICIALIZACION], T1.HistorialDespachos_FechaEstado, T1.HistorialDespachos_NroDespacho, T1.HistorialDespachos_Estado, T1.HistorialDespachos_CANAL, T1.HistorialDespachos_VENDEDOR, T1.HistorialDespachos_CondicionVenta, T1.HistorialDespachos_DescripcionCondicionVenta, T1.[HistorialDespachos.FOB_MONEDA], T1.HistorialDespachos_FOB, T1.[HistorialDespachos.FLETE_MONEDA], T1.HistorialDespachos_FLETE, T1.[HistorialDespachos.SEGURO_MONEDA], T1.HistorialDespachos_SEGURO, T1.[HistorialDespachos.AGENTE_TRANSPORTE], T1.[HistorialDespachos.NUMERO_TRANSPORTE], T1.[HistorialDespachos.DOCUMENTO_TRANSPORTE], T1.[HistorialDespachos.TOTAL_BULTOS], T1.[HistorialDespachos.PESO_BRUTO], T1.[HistorialDespachos.PESO_GUIA], T1.HistorialDespachos_ConsultaID, T1.HistorialDespachos_Procesado, T1.HistorialDespachos_Destinacion, T1.HistorialDespachos_FechaArribo, T1.HistorialDespachos_Manifiesto, T1.HistorialDespachos_MedioTransporte, T1.HistorialDespachos_MotivoDeAnulacion, T1.HistorialDespachos_Tipo, T1.HistorialDespachos_VencimientoTemporal)
    FROM (
        SELECT 
            T.ID AS HistorialDespachos_ID, 
            T.CUIT_DESPACHANTE AS [HistorialDespachos.CUIT_DESPACHANTE], 
            T.CUIT_IMPOEXPO AS [HistorialDespachos.CUIT_IMPOEXPO], 
            T.DescripcionDespachante AS HistorialDespachos_DescripcionDespachante, 
            T.DescripcionImpoExpo AS HistorialDespachos_DescripcionImpoExpo, 
            T.VIA AS HistorialDespachos_VIA, 
            T.FECHA_OFICIALIZACION AS [HistorialDespachos.FECHA_OFICIALIZACION], 
            T.FechaEstado AS HistorialDespachos_FechaEstado, 
            T.NroDespacho AS HistorialDespachos_NroDespacho, 
            T.Estado AS HistorialDespachos_Estado, 
            T.CANAL AS HistorialDespachos_CANAL, 
            T.VENDEDOR AS HistorialDespachos_VENDEDOR, 
            T.CondicionVenta AS HistorialDespachos_CondicionVenta, 
            T.DescripcionCondicionVenta AS HistorialDespachos_DescripcionCondicionVenta, 
            T.FOB_MONEDA AS [HistorialDespachos.FOB_MONEDA], 
            T.FOB AS HistorialDespachos_FOB, 
            T.FLETE_MONEDA AS [HistorialDespachos.FLETE_MONEDA], 
            T.FLETE AS HistorialDespachos_FLETE, 
            T.SEGURO_MONEDA AS [HistorialDespachos.SEGURO_MONEDA], 
            T.SEGURO AS HistorialDespachos_SEGURO, 
            T.AGENTE_TRANSPORTE AS [HistorialDespachos.AGENTE_TRANSPORTE], 
            T.NUMERO_TRANSPORTE AS [HistorialDespachos.NUMERO_TRANSPORTE], 
            T.DOCUMENTO_TRANSPORTE AS [HistorialDespachos.DOCUMENTO_TRANSPORTE], 
            T.TOTAL_BULTOS AS [HistorialDespachos.TOTAL_BULTOS], 
            T.PESO_BRUTO AS [HistorialDespachos.PESO_BRUTO], 
            T.PESO_GUIA AS [HistorialDespachos.PESO_GUIA], 
            T.ConsultaID AS HistorialDespachos_ConsultaID, 
            T.Procesado AS HistorialDespachos_Procesado, 
            T.Destinacion AS HistorialDespachos_Destinacion, 
            T.FechaArribo AS HistorialDespachos_FechaArribo, 
            T.Manifiesto AS HistorialDespachos_Manifiesto, 
            T.MedioTransporte AS HistorialDespachos_MedioTransporte, 
            T.MotivoDeAnulacion AS HistorialDespachos_MotivoDeAnulacion, 
            T.Tipo AS HistorialDespachos_Tipo, 
            T.VencimientoTemporal AS HistorialDespachos_VencimientoTemporal, 
            True AS _from0
        FROM DefaultConnection.HistorialDespachos AS T
    ) AS T1");
        }

        private static DbMappingView GetView19()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing HistorialDespachosItems
        [CodeFirstDatabaseSchema.HistorialDespachosItems](T1.HistorialDespachosItems_ID, T1.HistorialDespachosItems_NroDespacho, T1.HistorialDespachosItems_NroItem, T1.HistorialDespachosItems_NroSubitem, T1.HistorialDespachosItems_FechaOficializacion, T1.HistorialDespachosItems_FechaVencimiento, T1.HistorialDespachosItems_UnidadMedida, T1.HistorialDespachosItems_NCM, T1.HistorialDespachosItems_Estado, T1.HistorialDespachosItems_Disponible, T1.HistorialDespachosItems_Declarado, T1.HistorialDespachosItems_CodProducto, T1.HistorialDespachosItems_Procesado, T1.HistorialDespachosItems_ConsultaID)
    FROM (
        SELECT 
            T.ID AS HistorialDespachosItems_ID, 
            T.NroDespacho AS HistorialDespachosItems_NroDespacho, 
            T.NroItem AS HistorialDespachosItems_NroItem, 
            T.NroSubitem AS HistorialDespachosItems_NroSubitem, 
            T.FechaOficializacion AS HistorialDespachosItems_FechaOficializacion, 
            T.FechaVencimiento AS HistorialDespachosItems_FechaVencimiento, 
            T.UnidadMedida AS HistorialDespachosItems_UnidadMedida, 
            T.NCM AS HistorialDespachosItems_NCM, 
            T.Estado AS HistorialDespachosItems_Estado, 
            T.Disponible AS HistorialDespachosItems_Disponible, 
            T.Declarado AS HistorialDespachosItems_Declarado, 
            T.CodProducto AS HistorialDespachosItems_CodProducto, 
            T.Procesado AS HistorialDespachosItems_Procesado, 
            T.ConsultaID AS HistorialDespachosItems_ConsultaID, 
            True AS _from0
        FROM DefaultConnection.HistorialDespachosItems AS T
    ) AS T1");
        }

        private static DbMappingView GetView20()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing CuitAFIPEmpresa
        [CodeFirstDatabaseSchema.CuitAFIPEmpresa](T1.[CuitAFIPEmpresa.CuitAFIP_ID], T1.[CuitAFIPEmpresa.Empresa_ID])
    FROM (
        SELECT 
            Key(T.CuitAFIP_Empresas_Source).ID AS [CuitAFIPEmpresa.CuitAFIP_ID], 
            Key(T.CuitAFIP_Empresas_Target).ID AS [CuitAFIPEmpresa.Empresa_ID], 
            True AS _from0
        FROM DefaultConnection.CuitAFIP_Empresas AS T
    ) AS T1");
        }

        private static DbMappingView GetView21()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing EmpresaDespachante
        [CodeFirstDatabaseSchema.EmpresaDespachante](T1.[EmpresaDespachante.Empresa_ID], T1.[EmpresaDespachante.Despachante_CUIT_DESPACHANTE])
    FROM (
        SELECT 
            Key(T.Empresa_Despachantes_Source).ID AS [EmpresaDespachante.Empresa_ID], 
            Key(T.Empresa_Despachantes_Target).CUIT_DESPACHANTE AS [EmpresaDespachante.Despachante_CUIT_DESPACHANTE], 
            True AS _from0
        FROM DefaultConnection.Empresa_Despachantes AS T
    ) AS T1");
        }

        private static DbMappingView GetView22()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ImportadorExportadorEmpresa
        [CodeFirstDatabaseSchema.ImportadorExportadorEmpresa](T1.[ImportadorExportadorEmpresa.ImportadorExportador_CUIT], T1.[ImportadorExportadorEmpresa.Empresa_ID])
    FROM (
        SELECT 
            Key(T.ImportadorExportador_Empresas_Source).CUIT AS [ImportadorExportadorEmpresa.ImportadorExportador_CUIT], 
            Key(T.ImportadorExportador_Empresas_Target).ID AS [ImportadorExportadorEmpresa.Empresa_ID], 
            True AS _from0
        FROM DefaultConnection.ImportadorExportador_Empresas AS T
    ) AS T1");
        }

        private static DbMappingView GetView23()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Bloqueos
        [Privenex.Operaciones.Datos.Bloqueo](T1.Bloqueo_ID, T1.Bloqueo_TipoID, T1.Bloqueo_EstadoID, T1.Bloqueo_FechaIntervencion, T1.Bloqueo_FechaVencimiento, T1.Bloqueo_MostrarMotivo, T1.Bloqueo_EntidadID, T1.Bloqueo_DespachoID, T1.Bloqueo_DescripcionRech, T1.Bloqueo_DescripcionRechPart)
    FROM (
        SELECT 
            T.ID AS Bloqueo_ID, 
            T.TipoID AS Bloqueo_TipoID, 
            T.EstadoID AS Bloqueo_EstadoID, 
            T.FechaIntervencion AS Bloqueo_FechaIntervencion, 
            T.FechaVencimiento AS Bloqueo_FechaVencimiento, 
            T.MostrarMotivo AS Bloqueo_MostrarMotivo, 
            T.EntidadID AS Bloqueo_EntidadID, 
            T.DespachoID AS Bloqueo_DespachoID, 
            T.DescripcionRech AS Bloqueo_DescripcionRech, 
            T.DescripcionRechPart AS Bloqueo_DescripcionRechPart, 
            True AS _from0
        FROM CodeFirstDatabase.Bloqueo AS T
    ) AS T1");
        }

        private static DbMappingView GetView24()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing EntidadesBloqueo
        [Privenex.Operaciones.Datos.EntidadBloqueo](T1.EntidadBloqueo_ID, T1.EntidadBloqueo_Nombre)
    FROM (
        SELECT 
            T.ID AS EntidadBloqueo_ID, 
            T.Nombre AS EntidadBloqueo_Nombre, 
            True AS _from0
        FROM CodeFirstDatabase.EntidadBloqueo AS T
    ) AS T1");
        }

        private static DbMappingView GetView25()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing EstadosBloqueo
        [Privenex.Operaciones.Datos.EstadoBloqueo](T1.EstadoBloqueo_ID, T1.EstadoBloqueo_Codigo, T1.EstadoBloqueo_Descripcion)
    FROM (
        SELECT 
            T.ID AS EstadoBloqueo_ID, 
            T.Codigo AS EstadoBloqueo_Codigo, 
            T.Descripcion AS EstadoBloqueo_Descripcion, 
            True AS _from0
        FROM CodeFirstDatabase.EstadoBloqueo AS T
    ) AS T1");
        }

        private static DbMappingView GetView26()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing TiposBloqueo
        [Privenex.Operaciones.Datos.TipoBloqueo](T1.TipoBloqueo_ID, T1.TipoBloqueo_Codigo, T1.TipoBloqueo_Descripcion)
    FROM (
        SELECT 
            T.ID AS TipoBloqueo_ID, 
            T.Codigo AS TipoBloqueo_Codigo, 
            T.Descripcion AS TipoBloqueo_Descripcion, 
            True AS _from0
        FROM CodeFirstDatabase.TipoBloqueo AS T
    ) AS T1");
        }

        private static DbMappingView GetView27()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing CambiosEstadoBloqueo
        [Privenex.Operaciones.Datos.CambioEstadoBloqueo](T1.CambioEstadoBloqueo_ID, T1.CambioEstadoBloqueo_FechaIntervencion, T1.CambioEstadoBloqueo_Fecha) WITH 
        RELATIONSHIP(CREATEREF(DefaultConnection.Despachos, ROW(T1.[CambioEstadoBloqueo_Despacho.CambioEstadoBloqueo_Despacho_Target.ID]),[Privenex.Operaciones.Datos.Despacho]),[Privenex.Operaciones.Datos.CambioEstadoBloqueo_Despacho],CambioEstadoBloqueo_Despacho_Source,CambioEstadoBloqueo_Despacho_Target) 
        RELATIONSHIP(CREATEREF(DefaultConnection.EstadosBloqueo, ROW(T1.[CambioEstadoBloqueo_Estado.CambioEstadoBloqueo_Estado_Target.ID]),[Privenex.Operaciones.Datos.EstadoBloqueo]),[Privenex.Operaciones.Datos.CambioEstadoBloqueo_Estado],CambioEstadoBloqueo_Estado_Source,CambioEstadoBloqueo_Estado_Target) 
        RELATIONSHIP(CREATEREF(DefaultConnection.TiposBloqueo, ROW(T1.[CambioEstadoBloqueo_Tipo.CambioEstadoBloqueo_Tipo_Target.ID]),[Privenex.Operaciones.Datos.TipoBloqueo]),[Privenex.Operaciones.Datos.CambioEstadoBloqueo_Tipo],CambioEstadoBloqueo_Tipo_Source,CambioEstadoBloqueo_Tipo_Target) 
    FROM (
        SELECT 
            T.ID AS CambioEstadoBloqueo_ID, 
            T.FechaIntervencion AS CambioEstadoBloqueo_FechaIntervencion, 
            T.Fecha AS CambioEstadoBloqueo_Fecha, 
            True AS _from0, 
            T.Despacho_ID AS [CambioEstadoBloqueo_Despacho.CambioEstadoBloqueo_Despacho_Target.ID], 
            T.Estado_ID AS [CambioEstadoBloqueo_Estado.CambioEstadoBloqueo_Estado_Target.ID], 
            T.Tipo_ID AS [CambioEstadoBloqueo_Tipo.CambioEstadoBloqueo_Tipo_Target.ID]
        FROM CodeFirstDatabase.CambioEstadoBloqueo AS T
    ) AS T1");
        }

        private static DbMappingView GetView28()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing CambioEstadoBloqueo_Despacho
        [Privenex.Operaciones.Datos.CambioEstadoBloqueo_Despacho](T3.[CambioEstadoBloqueo_Despacho.CambioEstadoBloqueo_Despacho_Source], T3.[CambioEstadoBloqueo_Despacho.CambioEstadoBloqueo_Despacho_Target])
    FROM (
        SELECT -- Constructing CambioEstadoBloqueo_Despacho_Source
            CreateRef(DefaultConnection.CambiosEstadoBloqueo, row(T2.[CambioEstadoBloqueo_Despacho.CambioEstadoBloqueo_Despacho_Source.ID]), [Privenex.Operaciones.Datos.CambioEstadoBloqueo]) AS [CambioEstadoBloqueo_Despacho.CambioEstadoBloqueo_Despacho_Source], 
            T2.[CambioEstadoBloqueo_Despacho.CambioEstadoBloqueo_Despacho_Target]
        FROM (
            SELECT -- Constructing CambioEstadoBloqueo_Despacho_Target
                T1.[CambioEstadoBloqueo_Despacho.CambioEstadoBloqueo_Despacho_Source.ID], 
                CreateRef(DefaultConnection.Despachos, row(T1.[CambioEstadoBloqueo_Despacho.CambioEstadoBloqueo_Despacho_Target.ID]), [Privenex.Operaciones.Datos.Despacho]) AS [CambioEstadoBloqueo_Despacho.CambioEstadoBloqueo_Despacho_Target]
            FROM (
                SELECT 
                    T.ID AS [CambioEstadoBloqueo_Despacho.CambioEstadoBloqueo_Despacho_Source.ID], 
                    T.Despacho_ID AS [CambioEstadoBloqueo_Despacho.CambioEstadoBloqueo_Despacho_Target.ID], 
                    True AS _from0
                FROM CodeFirstDatabase.CambioEstadoBloqueo AS T
                WHERE T.Despacho_ID IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        private static DbMappingView GetView29()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing CambioEstadoBloqueo_Estado
        [Privenex.Operaciones.Datos.CambioEstadoBloqueo_Estado](T3.[CambioEstadoBloqueo_Estado.CambioEstadoBloqueo_Estado_Source], T3.[CambioEstadoBloqueo_Estado.CambioEstadoBloqueo_Estado_Target])
    FROM (
        SELECT -- Constructing CambioEstadoBloqueo_Estado_Source
            CreateRef(DefaultConnection.CambiosEstadoBloqueo, row(T2.[CambioEstadoBloqueo_Estado.CambioEstadoBloqueo_Estado_Source.ID]), [Privenex.Operaciones.Datos.CambioEstadoBloqueo]) AS [CambioEstadoBloqueo_Estado.CambioEstadoBloqueo_Estado_Source], 
            T2.[CambioEstadoBloqueo_Estado.CambioEstadoBloqueo_Estado_Target]
        FROM (
            SELECT -- Constructing CambioEstadoBloqueo_Estado_Target
                T1.[CambioEstadoBloqueo_Estado.CambioEstadoBloqueo_Estado_Source.ID], 
                CreateRef(DefaultConnection.EstadosBloqueo, row(T1.[CambioEstadoBloqueo_Estado.CambioEstadoBloqueo_Estado_Target.ID]), [Privenex.Operaciones.Datos.EstadoBloqueo]) AS [CambioEstadoBloqueo_Estado.CambioEstadoBloqueo_Estado_Target]
            FROM (
                SELECT 
                    T.ID AS [CambioEstadoBloqueo_Estado.CambioEstadoBloqueo_Estado_Source.ID], 
                    T.Estado_ID AS [CambioEstadoBloqueo_Estado.CambioEstadoBloqueo_Estado_Target.ID], 
                    True AS _from0
                FROM CodeFirstDatabase.CambioEstadoBloqueo AS T
                WHERE T.Estado_ID IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        private static DbMappingView GetView30()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing CambioEstadoBloqueo_Tipo
        [Privenex.Operaciones.Datos.CambioEstadoBloqueo_Tipo](T3.[CambioEstadoBloqueo_Tipo.CambioEstadoBloqueo_Tipo_Source], T3.[CambioEstadoBloqueo_Tipo.CambioEstadoBloqueo_Tipo_Target])
    FROM (
        SELECT -- Constructing CambioEstadoBloqueo_Tipo_Source
            CreateRef(DefaultConnection.CambiosEstadoBloqueo, row(T2.[CambioEstadoBloqueo_Tipo.CambioEstadoBloqueo_Tipo_Source.ID]), [Privenex.Operaciones.Datos.CambioEstadoBloqueo]) AS [CambioEstadoBloqueo_Tipo.CambioEstadoBloqueo_Tipo_Source], 
            T2.[CambioEstadoBloqueo_Tipo.CambioEstadoBloqueo_Tipo_Target]
        FROM (
            SELECT -- Constructing CambioEstadoBloqueo_Tipo_Target
                T1.[CambioEstadoBloqueo_Tipo.CambioEstadoBloqueo_Tipo_Source.ID], 
                CreateRef(DefaultConnection.TiposBloqueo, row(T1.[CambioEstadoBloqueo_Tipo.CambioEstadoBloqueo_Tipo_Target.ID]), [Privenex.Operaciones.Datos.TipoBloqueo]) AS [CambioEstadoBloqueo_Tipo.CambioEstadoBloqueo_Tipo_Target]
            FROM (
                SELECT 
                    T.ID AS [CambioEstadoBloqueo_Tipo.CambioEstadoBloqueo_Tipo_Source.ID], 
                    T.Tipo_ID AS [CambioEstadoBloqueo_Tipo.CambioEstadoBloqueo_Tipo_Target.ID], 
                    True AS _from0
                FROM CodeFirstDatabase.CambioEstadoBloqueo AS T
                WHERE T.Tipo_ID IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        private static DbMappingView GetView31()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Despachos
        [Privenex.Operaciones.Datos.Despacho](T1.Despacho_ID, T1.[Despacho.CUIT_DESPACHANTE], T1.[Despacho.CUIT_IMPOEXPO], T1.Despacho_VIA, T1.[Despacho.FECHA_OFICIALIZACION], T1.Despacho_NroDespacho, T1.Despacho_Estado, T1.Despacho_CANAL, T1.Despacho_VENDEDOR, T1.Despacho_CondicionVenta, T1.Despacho_DescripcionCondicionVenta, T1.[Despacho.FOB_MONEDA], T1.Despacho_FOB, T1.[Despacho.FLETE_MONEDA], T1.Despacho_FLETE, T1.[Despacho.SEGURO_MONEDA], T1.Despacho_SEGURO, T1.[Despacho.AGENTE_TRANSPORTE], T1.[Despacho.NUMERO_TRANSPORTE], T1.[Despacho.DOCUMENTO_TRANSPORTE], T1.[Despacho.TOTAL_BULTOS], T1.[Despacho.PESO_BRUTO], T1.[Despacho.PESO_GUIA], T1.Despacho_UsuarioID, T1.Despacho_Subregimen, T1.Despacho_Destinacion, T1.Despacho_FechaArribo, T1.Despacho_Manifiesto, T1.Despacho_MedioTransporte, T1.Despacho_MotivoDeAnulacion, T1.Despacho_Tipo, T1.Despacho_VencimientoTemporal, T1.Despacho_Observaciones) WITH 
        RELATIONSHIP(CREATEREF(DefaultConnection.Empresas, ROW(T1.[Despacho_Empresa.Despacho_Empresa_Target.ID]),[Privenex.Operaciones.Datos.Empresa]),[Privenex.Operaciones.Datos.Despacho_Empresa],Despacho_Empresa_Source,Despacho_Empresa_Target) 
    FROM (
        SELECT 
            T.ID AS Despacho_ID, 
            T.CUIT_DESPACHANTE AS [Despacho.CUIT_DESPACHANTE], 
            T.CUIT_IMPOEXPO AS [Despacho.CUIT_IMPOEXPO], 
            T.VIA AS Despacho_VIA, 
            T.FECHA_OFICIALIZACION AS [Despacho.FECHA_OFICIALIZACION], 
            T.NroDespacho AS Despacho_NroDespacho, 
            T.Estado AS Despacho_Estado, 
            T.CANAL AS Despacho_CANAL, 
            T.VENDEDOR AS Despacho_VENDEDOR, 
            T.CondicionVenta AS Despacho_CondicionVenta, 
            T.DescripcionCondicionVenta AS Despacho_DescripcionCondicionVenta, 
            T.FOB_MONEDA AS [Despacho.FOB_MONEDA], 
            T.FOB AS Despacho_FOB, 
            T.FLETE_MONEDA AS [Despacho.FLETE_MONEDA], 
            T.FLETE AS Despacho_FLETE, 
            T.SEGURO_MONEDA AS [Despacho.SEGURO_MONEDA], 
            T.SEGURO AS Despacho_SEGURO, 
            T.AGENTE_TRANSPORTE AS [Despacho.AGENTE_TRANSPORTE], 
            T.NUMERO_TRANSPORTE AS [Despacho.NUMERO_TRANSPORTE], 
            T.DOCUMENTO_TRANSPORTE AS [Despacho.DOCUMENTO_TRANSPORTE], 
            T.TOTAL_BULTOS AS [Despacho.TOTAL_BULTOS], 
            T.PESO_BRUTO AS [Despacho.PESO_BRUTO], 
            T.PESO_GUIA AS [Despacho.PESO_GUIA], 
            T.UsuarioID AS Despacho_UsuarioID, 
            T.Subregimen AS Despacho_Subregimen, 
            T.Destinacion AS Despacho_Destinacion, 
            T.FechaArribo AS Despacho_FechaArribo, 
            T.Manifiesto AS Despacho_Manifiesto, 
            T.MedioTransporte AS Despacho_MedioTransporte, 
            T.MotivoDeAnulacion AS Despacho_MotivoDeAnulacion, 
            T.Tipo AS Despacho_Tipo, 
            T.VencimientoTemporal AS Despacho_VencimientoTemporal, 
            T.Observaciones AS Despacho_Observaciones, 
            True AS _from0, 
            T.Empresa_ID AS [Despacho_Empresa.Despacho_Empresa_Target.ID]
        FROM CodeFirstDatabase.Despacho AS T
    ) AS T1");
        }

        private static DbMappingView GetView32()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Despacho_Empresa
        [Privenex.Operaciones.Datos.Despacho_Empresa](T3.[Despacho_Empresa.Despacho_Empresa_Source], T3.[Despacho_Empresa.Despacho_Empresa_Target])
    FROM (
        SELECT -- Constructing Despacho_Empresa_Source
            CreateRef(DefaultConnection.Despachos, row(T2.[Despacho_Empresa.Despacho_Empresa_Source.ID]), [Privenex.Operaciones.Datos.Despacho]) AS [Despacho_Empresa.Despacho_Empresa_Source], 
            T2.[Despacho_Empresa.Despacho_Empresa_Target]
        FROM (
            SELECT -- Constructing Despacho_Empresa_Target
                T1.[Despacho_Empresa.Despacho_Empresa_Source.ID], 
                CreateRef(DefaultConnection.Empresas, row(T1.[Despacho_Empresa.Despacho_Empresa_Target.ID]), [Privenex.Operaciones.Datos.Empresa]) AS [Despacho_Empresa.Despacho_Empresa_Target]
            FROM (
                SELECT 
                    T.ID AS [Despacho_Empresa.Despacho_Empresa_Source.ID], 
                    T.Empresa_ID AS [Despacho_Empresa.Despacho_Empresa_Target.ID], 
                    True AS _from0
                FROM CodeFirstDatabase.Despacho AS T
                WHERE T.Empresa_ID IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        private static DbMappingView GetView33()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Despachantes
        [Privenex.Operaciones.Datos.Despachante](T1.[Despachante.CUIT_DESPACHANTE], T1.Despachante_NOMBRE, T1.Despachante_UsuarioID)
    FROM (
        SELECT 
            T.CUIT_DESPACHANTE AS [Despachante.CUIT_DESPACHANTE], 
            T.NOMBRE AS Despachante_NOMBRE, 
            T.UsuarioID AS Despachante_UsuarioID, 
            True AS _from0
        FROM CodeFirstDatabase.Despachante AS T
    ) AS T1");
        }

        private static DbMappingView GetView34()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Empresas
        [Privenex.Operaciones.Datos.Empresa](T1.Empresa_ID, T1.Empresa_Nombre, T1.Empresa_NroCliente, T1.Empresa_Habilitado, T1.Empresa_CantidadAdicionales, T1.Empresa_CantidadAdicionalesPrivenex)
    FROM (
        SELECT 
            T.ID AS Empresa_ID, 
            T.Nombre AS Empresa_Nombre, 
            T.NroCliente AS Empresa_NroCliente, 
            T.Habilitado AS Empresa_Habilitado, 
            T.CantidadAdicionales AS Empresa_CantidadAdicionales, 
            T.CantidadAdicionalesPrivenex AS Empresa_CantidadAdicionalesPrivenex, 
            True AS _from0
        FROM CodeFirstDatabase.Empresa AS T
    ) AS T1");
        }

        private static DbMappingView GetView35()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing CuitsAFIP
        [Privenex.Operaciones.Datos.CuitAFIP](T1.CuitAFIP_ID, T1.CuitAFIP_CUIT, T1.CuitAFIP_Descripcion, T1.CuitAFIP_UsuarioID, T1.CuitAFIP_UserName)
    FROM (
        SELECT 
            T.ID AS CuitAFIP_ID, 
            T.CUIT AS CuitAFIP_CUIT, 
            T.Descripcion AS CuitAFIP_Descripcion, 
            T.UsuarioID AS CuitAFIP_UsuarioID, 
            T.UserName AS CuitAFIP_UserName, 
            True AS _from0
        FROM CodeFirstDatabase.CuitAFIP AS T
    ) AS T1");
        }

        private static DbMappingView GetView36()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ImportadoresExportadores
        [Privenex.Operaciones.Datos.ImportadorExportador](T1.ImportadorExportador_CUIT, T1.ImportadorExportador_Nombre)
    FROM (
        SELECT 
            T.CUIT AS ImportadorExportador_CUIT, 
            T.Nombre AS ImportadorExportador_Nombre, 
            True AS _from0
        FROM CodeFirstDatabase.ImportadorExportador AS T
    ) AS T1");
        }

        private static DbMappingView GetView37()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Usuarios
        [Privenex.Operaciones.Datos.UserProfile](T1.UserProfile_UserId, T1.UserProfile_UserName) WITH 
        RELATIONSHIP(CREATEREF(DefaultConnection.Empresas, ROW(T1.[Empresa_Usuarios.Empresa_Usuarios_Source.ID]),[Privenex.Operaciones.Datos.Empresa]),[Privenex.Operaciones.Datos.Empresa_Usuarios],Empresa_Usuarios_Target,Empresa_Usuarios_Source) 
    FROM (
        SELECT 
            T.UserId AS UserProfile_UserId, 
            T.UserName AS UserProfile_UserName, 
            True AS _from0, 
            T.Empresa_ID AS [Empresa_Usuarios.Empresa_Usuarios_Source.ID]
        FROM CodeFirstDatabase.UserProfile AS T
    ) AS T1");
        }

        private static DbMappingView GetView38()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Empresa_Usuarios
        [Privenex.Operaciones.Datos.Empresa_Usuarios](T3.[Empresa_Usuarios.Empresa_Usuarios_Source], T3.[Empresa_Usuarios.Empresa_Usuarios_Target])
    FROM (
        SELECT -- Constructing Empresa_Usuarios_Source
            CreateRef(DefaultConnection.Empresas, row(T2.[Empresa_Usuarios.Empresa_Usuarios_Source.ID]), [Privenex.Operaciones.Datos.Empresa]) AS [Empresa_Usuarios.Empresa_Usuarios_Source], 
            T2.[Empresa_Usuarios.Empresa_Usuarios_Target]
        FROM (
            SELECT -- Constructing Empresa_Usuarios_Target
                T1.[Empresa_Usuarios.Empresa_Usuarios_Source.ID], 
                CreateRef(DefaultConnection.Usuarios, row(T1.[Empresa_Usuarios.Empresa_Usuarios_Target.UserId]), [Privenex.Operaciones.Datos.UserProfile]) AS [Empresa_Usuarios.Empresa_Usuarios_Target]
            FROM (
                SELECT 
                    T.Empresa_ID AS [Empresa_Usuarios.Empresa_Usuarios_Source.ID], 
                    T.UserId AS [Empresa_Usuarios.Empresa_Usuarios_Target.UserId], 
                    True AS _from0
                FROM CodeFirstDatabase.UserProfile AS T
                WHERE T.Empresa_ID IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        private static DbMappingView GetView39()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ImpoExpo
        [Privenex.Operaciones.Datos.ImpoExpo](T1.[ImpoExpo.CUIT_IMPOEXPO], T1.ImpoExpo_UsuarioID, T1.ImpoExpo_ID, T1.ImpoExpo_NOMBRE)
    FROM (
        SELECT 
            T.CUIT_IMPOEXPO AS [ImpoExpo.CUIT_IMPOEXPO], 
            T.UsuarioID AS ImpoExpo_UsuarioID, 
            T.ID AS ImpoExpo_ID, 
            T.NOMBRE AS ImpoExpo_NOMBRE, 
            True AS _from0
        FROM CodeFirstDatabase.ImpoExpo AS T
    ) AS T1");
        }

        private static DbMappingView GetView40()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing DespachosItems
        [Privenex.Operaciones.Datos.DespachoItems](T1.DespachoItems_ID, T1.[DespachoItems.Despacho_ID], T1.DespachoItems_UsuarioID, T1.DespachoItems_Subregimen, T1.DespachoItems_FechaActualizacion, T1.DespachoItems_NroDespacho, T1.DespachoItems_NroItem, T1.DespachoItems_NroSubItem, T1.DespachoItems_FechaOficializacion, T1.DespachoItems_FechaVencimiento, T1.DespachoItems_UnidadMedida, T1.DespachoItems_NCM, T1.DespachoItems_Estado, T1.DespachoItems_Disponible, T1.DespachoItems_Declarado, T1.DespachoItems_CodProducto) WITH 
        RELATIONSHIP(CREATEREF(DefaultConnection.Empresas, ROW(T1.[DespachoItems_Empresa.DespachoItems_Empresa_Target.ID]),[Privenex.Operaciones.Datos.Empresa]),[Privenex.Operaciones.Datos.DespachoItems_Empresa],DespachoItems_Empresa_Source,DespachoItems_Empresa_Target) 
        RELATIONSHIP(CREATEREF(DefaultConnection.Despachos, ROW(T1.[Despacho_Items.Despacho_Items_Source.ID]),[Privenex.Operaciones.Datos.Despacho]),[Privenex.Operaciones.Datos.Despacho_Items],Despacho_Items_Target,Despacho_Items_Source) 
    FROM (
        SELECT 
            T.ID AS DespachoItems_ID, 
            T.Despacho_ID AS [DespachoItems.Despacho_ID], 
            T.UsuarioID AS DespachoItems_UsuarioID, 
            T.Subregimen AS DespachoItems_Subregimen, 
            T.FechaActualizacion AS DespachoItems_FechaActualizacion, 
            T.NroDespacho AS DespachoItems_NroDespacho, 
            T.NroItem AS DespachoItems_NroItem, 
            T.NroSubItem AS DespachoItems_NroSubItem, 
            T.FechaOficializacion AS DespachoItems_FechaOficializacion, 
            T.FechaVencimiento AS DespachoItems_FechaVencimiento, 
            T.UnidadMedida AS DespachoItems_UnidadMedida, 
            T.NCM AS DespachoItems_NCM, 
            T.Estado AS DespachoItems_Estado, 
            T.Disponible AS DespachoItems_Disponible, 
            T.Declarado AS DespachoItems_Declarado, 
            T.CodProducto AS DespachoItems_CodProducto, 
            True AS _from0, 
            T.Empresa_ID AS [DespachoItems_Empresa.DespachoItems_Empresa_Target.ID], 
            T.Despacho_ID1 AS [Despacho_Items.Despacho_Items_Source.ID]
        FROM CodeFirstDatabase.DespachoItems AS T
    ) AS T1");
        }

        private static DbMappingView GetView41()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing DespachoItems_Empresa
        [Privenex.Operaciones.Datos.DespachoItems_Empresa](T3.[DespachoItems_Empresa.DespachoItems_Empresa_Source], T3.[DespachoItems_Empresa.DespachoItems_Empresa_Target])
    FROM (
        SELECT -- Constructing DespachoItems_Empresa_Source
            CreateRef(DefaultConnection.DespachosItems, row(T2.[DespachoItems_Empresa.DespachoItems_Empresa_Source.ID]), [Privenex.Operaciones.Datos.DespachoItems]) AS [DespachoItems_Empresa.DespachoItems_Empresa_Source], 
            T2.[DespachoItems_Empresa.DespachoItems_Empresa_Target]
        FROM (
            SELECT -- Constructing DespachoItems_Empresa_Target
                T1.[DespachoItems_Empresa.DespachoItems_Empresa_Source.ID], 
                CreateRef(DefaultConnection.Empresas, row(T1.[DespachoItems_Empresa.DespachoItems_Empresa_Target.ID]), [Privenex.Operaciones.Datos.Empresa]) AS [DespachoItems_Empresa.DespachoItems_Empresa_Target]
            FROM (
                SELECT 
                    T.ID AS [DespachoItems_Empresa.DespachoItems_Empresa_Source.ID], 
                    T.Empresa_ID AS [DespachoItems_Empresa.DespachoItems_Empresa_Target.ID], 
                    True AS _from0
                FROM CodeFirstDatabase.DespachoItems AS T
                WHERE T.Empresa_ID IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        private static DbMappingView GetView42()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Despacho_Items
        [Privenex.Operaciones.Datos.Despacho_Items](T3.[Despacho_Items.Despacho_Items_Source], T3.[Despacho_Items.Despacho_Items_Target])
    FROM (
        SELECT -- Constructing Despacho_Items_Source
            CreateRef(DefaultConnection.Despachos, row(T2.[Despacho_Items.Despacho_Items_Source.ID]), [Privenex.Operaciones.Datos.Despacho]) AS [Despacho_Items.Despacho_Items_Source], 
            T2.[Despacho_Items.Despacho_Items_Target]
        FROM (
            SELECT -- Constructing Despacho_Items_Target
                T1.[Despacho_Items.Despacho_Items_Source.ID], 
                CreateRef(DefaultConnection.DespachosItems, row(T1.[Despacho_Items.Despacho_Items_Target.ID]), [Privenex.Operaciones.Datos.DespachoItems]) AS [Despacho_Items.Despacho_Items_Target]
            FROM (
                SELECT 
                    T.Despacho_ID1 AS [Despacho_Items.Despacho_Items_Source.ID], 
                    T.ID AS [Despacho_Items.Despacho_Items_Target.ID], 
                    True AS _from0
                FROM CodeFirstDatabase.DespachoItems AS T
                WHERE T.Despacho_ID1 IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        private static DbMappingView GetView43()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Vias
        [Privenex.Operaciones.Datos.Via](T1.Via_VIA, T1.Via_DESCRIPCION)
    FROM (
        SELECT 
            T.VIA AS Via_VIA, 
            T.DESCRIPCION AS Via_DESCRIPCION, 
            True AS _from0
        FROM CodeFirstDatabase.Via AS T
    ) AS T1");
        }

        private static DbMappingView GetView44()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ConsultasAFIP
        [Privenex.Operaciones.Datos.ConsultaAFIP](T1.ConsultaAFIP_ID, T1.ConsultaAFIP_XML, T1.ConsultaAFIP_Fecha, T1.ConsultaAFIP_Procesado, T1.ConsultaAFIP_FechaDesde, T1.ConsultaAFIP_FechaHasta, T1.ConsultaAFIP_CuitDespachante, T1.ConsultaAFIP_CuitImpoExpo, T1.ConsultaAFIP_UsuarioID, T1.ConsultaAFIP_Tipo) WITH 
        RELATIONSHIP(CREATEREF(DefaultConnection.Empresas, ROW(T1.[ConsultaAFIP_Empresa.ConsultaAFIP_Empresa_Target.ID]),[Privenex.Operaciones.Datos.Empresa]),[Privenex.Operaciones.Datos.ConsultaAFIP_Empresa],ConsultaAFIP_Empresa_Source,ConsultaAFIP_Empresa_Target) 
        RELATIONSHIP(CREATEREF(DefaultConnection.TiposConsultaAFIP, ROW(T1.[ConsultaAFIP_TipoConsultaAFIP.ConsultaAFIP_TipoConsultaAFIP_Target.ID]),[Privenex.Operaciones.Datos.TipoConsultaAFIP]),[Privenex.Operaciones.Datos.ConsultaAFIP_TipoConsultaAFIP],ConsultaAFIP_TipoConsultaAFIP_Source,ConsultaAFIP_TipoConsultaAFIP_Target) 
    FROM (
        SELECT 
            T.ID AS ConsultaAFIP_ID, 
            T.XML AS ConsultaAFIP_XML, 
            T.Fecha AS ConsultaAFIP_Fecha, 
            T.Procesado AS ConsultaAFIP_Procesado, 
            T.FechaDesde AS ConsultaAFIP_FechaDesde, 
            T.FechaHasta AS ConsultaAFIP_FechaHasta, 
            T.CuitDespachante AS ConsultaAFIP_CuitDespachante, 
            T.CuitImpoExpo AS ConsultaAFIP_CuitImpoExpo, 
            T.UsuarioID AS ConsultaAFIP_UsuarioID, 
            T.Tipo AS ConsultaAFIP_Tipo, 
            True AS _from0, 
            T.Empresa_ID AS [ConsultaAFIP_Empresa.ConsultaAFIP_Empresa_Target.ID], 
            T.TipoConsultaAFIP_ID AS [ConsultaAFIP_TipoConsultaAFIP.ConsultaAFIP_TipoConsultaAFIP_Target.ID]
        FROM CodeFirstDatabase.ConsultaAFIP AS T
    ) AS T1");
        }

        private static DbMappingView GetView45()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ConsultaAFIP_Empresa
        [Privenex.Operaciones.Datos.ConsultaAFIP_Empresa](T3.[ConsultaAFIP_Empresa.ConsultaAFIP_Empresa_Source], T3.[ConsultaAFIP_Empresa.ConsultaAFIP_Empresa_Target])
    FROM (
        SELECT -- Constructing ConsultaAFIP_Empresa_Source
            CreateRef(DefaultConnection.ConsultasAFIP, row(T2.[ConsultaAFIP_Empresa.ConsultaAFIP_Empresa_Source.ID]), [Privenex.Operaciones.Datos.ConsultaAFIP]) AS [ConsultaAFIP_Empresa.ConsultaAFIP_Empresa_Source], 
            T2.[ConsultaAFIP_Empresa.ConsultaAFIP_Empresa_Target]
        FROM (
            SELECT -- Constructing ConsultaAFIP_Empresa_Target
                T1.[ConsultaAFIP_Empresa.ConsultaAFIP_Empresa_Source.ID], 
                CreateRef(DefaultConnection.Empresas, row(T1.[ConsultaAFIP_Empresa.ConsultaAFIP_Empresa_Target.ID]), [Privenex.Operaciones.Datos.Empresa]) AS [ConsultaAFIP_Empresa.ConsultaAFIP_Empresa_Target]
            FROM (
                SELECT 
                    T.ID AS [ConsultaAFIP_Empresa.ConsultaAFIP_Empresa_Source.ID], 
                    T.Empresa_ID AS [ConsultaAFIP_Empresa.ConsultaAFIP_Empresa_Target.ID], 
                    True AS _from0
                FROM CodeFirstDatabase.ConsultaAFIP AS T
                WHERE T.Empresa_ID IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        private static DbMappingView GetView46()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ConsultaAFIP_TipoConsultaAFIP
        [Privenex.Operaciones.Datos.ConsultaAFIP_TipoConsultaAFIP](T3.[ConsultaAFIP_TipoConsultaAFIP.ConsultaAFIP_TipoConsultaAFIP_Source], T3.[ConsultaAFIP_TipoConsultaAFIP.ConsultaAFIP_TipoConsultaAFIP_Target])
    FROM (
        SELECT -- Constructing ConsultaAFIP_TipoConsultaAFIP_Source
            CreateRef(DefaultConnection.ConsultasAFIP, row(T2.[ConsultaAFIP_TipoConsultaAFIP.ConsultaAFIP_TipoConsultaAFIP_Source.ID]), [Privenex.Operaciones.Datos.ConsultaAFIP]) AS [ConsultaAFIP_TipoConsultaAFIP.ConsultaAFIP_TipoConsultaAFIP_Source], 
            T2.[ConsultaAFIP_TipoConsultaAFIP.ConsultaAFIP_TipoConsultaAFIP_Target]
        FROM (
            SELECT -- Constructing ConsultaAFIP_TipoConsultaAFIP_Target
                T1.[ConsultaAFIP_TipoConsultaAFIP.ConsultaAFIP_TipoConsultaAFIP_Source.ID], 
                CreateRef(DefaultConnection.TiposConsultaAFIP, row(T1.[ConsultaAFIP_TipoConsultaAFIP.ConsultaAFIP_TipoConsultaAFIP_Target.ID]), [Privenex.Operaciones.Datos.TipoConsultaAFIP]) AS [ConsultaAFIP_TipoConsultaAFIP.ConsultaAFIP_TipoConsultaAFIP_Target]
            FROM (
                SELECT 
                    T.ID AS [ConsultaAFIP_TipoConsultaAFIP.ConsultaAFIP_TipoConsultaAFIP_Source.ID], 
                    T.TipoConsultaAFIP_ID AS [ConsultaAFIP_TipoConsultaAFIP.ConsultaAFIP_TipoConsultaAFIP_Target.ID], 
                    True AS _from0
                FROM CodeFirstDatabase.ConsultaAFIP AS T
                WHERE T.TipoConsultaAFIP_ID IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        private static DbMappingView GetView47()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing TiposConsultaAFIP
        [Privenex.Operaciones.Datos.TipoConsultaAFIP](T1.TipoConsultaAFIP_ID, T1.TipoConsultaAFIP_Nombre)
    FROM (
        SELECT 
            T.ID AS TipoConsultaAFIP_ID, 
            T.Nombre AS TipoConsultaAFIP_Nombre, 
            True AS _from0
        FROM CodeFirstDatabase.TipoConsultaAFIP AS T
    ) AS T1");
        }

        private static DbMappingView GetView48()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing EstadosDespacho
        [Privenex.Operaciones.Datos.EstadoDespacho](T1.EstadoDespacho_ID, T1.EstadoDespacho_FECHA, T1.EstadoDespacho_ESTADO, T1.EstadoDespacho_DespachoID)
    FROM (
        SELECT 
            T.ID AS EstadoDespacho_ID, 
            T.FECHA AS EstadoDespacho_FECHA, 
            T.ESTADO AS EstadoDespacho_ESTADO, 
            T.DespachoID AS EstadoDespacho_DespachoID, 
            True AS _from0
        FROM CodeFirstDatabase.EstadoDespacho AS T
    ) AS T1");
        }

        private static DbMappingView GetView49()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing HistorialBloqueos
        [Privenex.Operaciones.Datos.HistorialBloqueos](T1.HistorialBloqueos_ID, T1.HistorialBloqueos_NroDespacho, T1.HistorialBloqueos_CodigoBloqueo, T1.HistorialBloqueos_DescripcionBloqueo, T1.HistorialBloqueos_CodigoEstado, T1.HistorialBloqueos_DescripcionEstado, T1.HistorialBloqueos_FechaIntervencion, T1.HistorialBloqueos_FechaVencimiento, T1.HistorialBloqueos_MostrarMotivo, T1.HistorialBloqueos_EntidadBloqueo, T1.HistorialBloqueos_DescripcionRech, T1.HistorialBloqueos_DescripcionRechPart, T1.HistorialBloqueos_Procesado) WITH 
        RELATIONSHIP(CREATEREF(DefaultConnection.ConsultasAFIP, ROW(T1.[HistorialBloqueos_Consulta.HistorialBloqueos_Consulta_Target.ID]),[Privenex.Operaciones.Datos.ConsultaAFIP]),[Privenex.Operaciones.Datos.HistorialBloqueos_Consulta],HistorialBloqueos_Consulta_Source,HistorialBloqueos_Consulta_Target) 
    FROM (
        SELECT 
            T.ID AS HistorialBloqueos_ID, 
            T.NroDespacho AS HistorialBloqueos_NroDespacho, 
            T.CodigoBloqueo AS HistorialBloqueos_CodigoBloqueo, 
            T.DescripcionBloqueo AS HistorialBloqueos_DescripcionBloqueo, 
            T.CodigoEstado AS HistorialBloqueos_CodigoEstado, 
            T.DescripcionEstado AS HistorialBloqueos_DescripcionEstado, 
            T.FechaIntervencion AS HistorialBloqueos_FechaIntervencion, 
            T.FechaVencimiento AS HistorialBloqueos_FechaVencimiento, 
            T.MostrarMotivo AS HistorialBloqueos_MostrarMotivo, 
            T.EntidadBloqueo AS HistorialBloqueos_EntidadBloqueo, 
            T.DescripcionRech AS HistorialBloqueos_DescripcionRech, 
            T.DescripcionRechPart AS HistorialBloqueos_DescripcionRechPart, 
            T.Procesado AS HistorialBloqueos_Procesado, 
            True AS _from0, 
            T.Consulta_ID AS [HistorialBloqueos_Consulta.HistorialBloqueos_Consulta_Target.ID]
        FROM CodeFirstDatabase.HistorialBloqueos AS T
    ) AS T1");
        }

        private static DbMappingView GetView50()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing HistorialBloqueos_Consulta
        [Privenex.Operaciones.Datos.HistorialBloqueos_Consulta](T3.[HistorialBloqueos_Consulta.HistorialBloqueos_Consulta_Source], T3.[HistorialBloqueos_Consulta.HistorialBloqueos_Consulta_Target])
    FROM (
        SELECT -- Constructing HistorialBloqueos_Consulta_Source
            CreateRef(DefaultConnection.HistorialBloqueos, row(T2.[HistorialBloqueos_Consulta.HistorialBloqueos_Consulta_Source.ID]), [Privenex.Operaciones.Datos.HistorialBloqueos]) AS [HistorialBloqueos_Consulta.HistorialBloqueos_Consulta_Source], 
            T2.[HistorialBloqueos_Consulta.HistorialBloqueos_Consulta_Target]
        FROM (
            SELECT -- Constructing HistorialBloqueos_Consulta_Target
                T1.[HistorialBloqueos_Consulta.HistorialBloqueos_Consulta_Source.ID], 
                CreateRef(DefaultConnection.ConsultasAFIP, row(T1.[HistorialBloqueos_Consulta.HistorialBloqueos_Consulta_Target.ID]), [Privenex.Operaciones.Datos.ConsultaAFIP]) AS [HistorialBloqueos_Consulta.HistorialBloqueos_Consulta_Target]
            FROM (
                SELECT 
                    T.ID AS [HistorialBloqueos_Consulta.HistorialBloqueos_Consulta_Source.ID], 
                    T.Consulta_ID AS [HistorialBloqueos_Consulta.HistorialBloqueos_Consulta_Target.ID], 
                    True AS _from0
                FROM CodeFirstDatabase.HistorialBloqueos AS T
                WHERE T.Consulta_ID IS NOT NULL
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        private static DbMappingView GetView51()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing HistorialDespachos
        [Privenex.Operaciones.Datos.HistorialDespachos](T1.HistorialDespachos_ID, T1.[HistorialDespachos.CUIT_DESPACHANTE], T1.[HistorialDespachos.CUIT_IMPOEXPO], T1.HistorialDespachos_DescripcionDespachante, T1.HistorialDespachos_DescripcionImpoExpo, T1.HistorialDespachos_VIA, T1.[HistorialDespachos.FECHA_OFICIALIZACION], T1.HistorialDespachos_FechaEstado, T1.HistorialDespachos_NroDespacho, T1.HistorialDespachos_Estado, T1.HistorialDespachos_CANAL, T1.HistorialDespachos_VENDEDOR, T1.HistorialDespachos_CondicionVenta, T1.HistorialDespachos_DescripcionCondicionVenta, T1.[HistorialDespachos.FOB_MONEDA], T1.HistorialDespachos_FOB, T1.[HistorialDespachos.FLETE_MONEDA], T1.HistorialDespachos_FLETE, T1.[HistorialDespachos.SEGURO_MONEDA], T1.HistorialDespachos_SEGURO, T1.[HistorialDespachos.AGENTE_TRANSPORTE], T1.[HistorialDespachos.NUMERO_TRANSPORTE], T1.[HistorialDespachos.DOCUMENTO_TRANSPORTE], T1.[HistorialDespachos.TOTAL_BULTOS], T1.[HistorialDespachos.PESO_BRUTO], T1.[HistorialDespachos.PESO_GUIA], T1.HistorialDespachos_ConsultaID, T1.HistorialDespachos_Procesado, T1.HistorialDespachos_Destinacion, T1.HistorialDespachos_FechaArribo, T1.HistorialDespachos_Manifiesto, T1.HistorialDespachos_MedioTransporte, T1.HistorialDespachos_MotivoDeAnulacion, T1.HistorialDespachos_Tipo, T1.HistorialDespachos_VencimientoTemporal)
    FROM (
        SELECT 
            T.ID AS HistorialDespachos_ID, 
            T.CUIT_DESPACHANTE AS [HistorialDespachos.CUIT_DESPACHANTE], 
            T.CUIT_IMPOEXPO AS [HistorialDespachos.CUIT_IMPOEXPO], 
            T.DescripcionDespachante AS HistorialDespachos_DescripcionDespachante, 
            T.DescripcionImpoExpo AS HistorialDespachos_DescripcionImpoExpo, 
            T.VIA AS HistorialDespachos_VIA, 
            T.FECHA_OFICIALIZACION AS [HistorialDespachos.FECHA_OFICIALIZACION], 
            T.FechaEstado AS HistorialDespachos_FechaEstado, 
            T.NroDespacho AS HistorialDespachos_NroDespacho, 
            T.Estado AS HistorialDespachos_Estado, 
            T.CANAL AS HistorialDespachos_CANAL, 
            T.VENDEDOR AS HistorialDespachos_VENDEDOR, 
            T.CondicionVenta AS HistorialDespachos_CondicionVenta, 
            T.DescripcionCondicionVenta AS HistorialDespachos_DescripcionCondicionVenta, 
            T.FOB_MONEDA AS [HistorialDespachos.FOB_MONEDA], 
            T.FOB AS HistorialDespachos_FOB, 
            T.FLETE_MONEDA AS [HistorialDespachos.FLETE_MONEDA], 
            T.FLETE AS HistorialDespachos_FLETE, 
            T.SEGURO_MONEDA AS [HistorialDespachos.SEGURO_MONEDA], 
            T.SEGURO AS HistorialDespachos_SEGURO, 
            T.AGENTE_TRANSPORTE AS [HistorialDespachos.AGENTE_TRANSPORTE], 
            T.NUMERO_TRANSPORTE AS [HistorialDespachos.NUMERO_TRANSPORTE], 
            T.DOCUMENTO_TRANSPORTE AS [HistorialDespachos.DOCUMENTO_TRANSPORTE], 
            T.TOTAL_BULTOS AS [HistorialDespachos.TOTAL_BULTOS], 
            T.PESO_BRUTO AS [HistorialDespachos.PESO_BRUTO], 
            T.PESO_GUIA AS [HistorialDespachos.PESO_GUIA], 
            T.ConsultaID AS HistorialDespachos_ConsultaID, 
            T.Procesado AS HistorialDespachos_Procesado, 
            T.Destinacion AS HistorialDespachos_Destinacion, 
            T.FechaArribo AS HistorialDespachos_FechaArribo, 
            T.Manifiesto AS HistorialDespachos_Manifiesto, 
            T.MedioTransporte AS HistorialDespachos_MedioTransporte, 
            T.MotivoDeAnulacion AS HistorialDespachos_MotivoDeAnulacion, 
            T.Tipo AS HistorialDespachos_Tipo, 
            T.VencimientoTemporal AS HistorialDespachos_VencimientoTemporal, 
            True AS _from0
        FROM CodeFirstDatabase.HistorialDespachos AS T
    ) AS T1");
        }

        private static DbMappingView GetView52()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing HistorialDespachosItems
        [Privenex.Operaciones.Datos.HistorialDespachosItems](T1.HistorialDespachosItems_ID, T1.HistorialDespachosItems_NroDespacho, T1.HistorialDespachosItems_NroItem, T1.HistorialDespachosItems_NroSubitem, T1.HistorialDespachosItems_FechaOficializacion, T1.HistorialDespachosItems_FechaVencimiento, T1.HistorialDespachosItems_UnidadMedida, T1.HistorialDespachosItems_NCM, T1.HistorialDespachosItems_Estado, T1.HistorialDespachosItems_Disponible, T1.HistorialDespachosItems_Declarado, T1.HistorialDespachosItems_CodProducto, T1.HistorialDespachosItems_Procesado, T1.HistorialDespachosItems_ConsultaID)
    FROM (
        SELECT 
            T.ID AS HistorialDespachosItems_ID, 
            T.NroDespacho AS HistorialDespachosItems_NroDespacho, 
            T.NroItem AS HistorialDespachosItems_NroItem, 
            T.NroSubitem AS HistorialDespachosItems_NroSubitem, 
            T.FechaOficializacion AS HistorialDespachosItems_FechaOficializacion, 
            T.FechaVencimiento AS HistorialDespachosItems_FechaVencimiento, 
            T.UnidadMedida AS HistorialDespachosItems_UnidadMedida, 
            T.NCM AS HistorialDespachosItems_NCM, 
            T.Estado AS HistorialDespachosItems_Estado, 
            T.Disponible AS HistorialDespachosItems_Disponible, 
            T.Declarado AS HistorialDespachosItems_Declarado, 
            T.CodProducto AS HistorialDespachosItems_CodProducto, 
            T.Procesado AS HistorialDespachosItems_Procesado, 
            T.ConsultaID AS HistorialDespachosItems_ConsultaID, 
            True AS _from0
        FROM CodeFirstDatabase.HistorialDespachosItems AS T
    ) AS T1");
        }

        private static DbMappingView GetView53()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing CuitAFIP_Empresas
        [Privenex.Operaciones.Datos.CuitAFIP_Empresas](T3.[CuitAFIP_Empresas.CuitAFIP_Empresas_Source], T3.[CuitAFIP_Empresas.CuitAFIP_Empresas_Target])
    FROM (
        SELECT -- Constructing CuitAFIP_Empresas_Source
            CreateRef(DefaultConnection.CuitsAFIP, row(T2.[CuitAFIP_Empresas.CuitAFIP_Empresas_Source.ID]), [Privenex.Operaciones.Datos.CuitAFIP]) AS [CuitAFIP_Empresas.CuitAFIP_Empresas_Source], 
            T2.[CuitAFIP_Empresas.CuitAFIP_Empresas_Target]
        FROM (
            SELECT -- Constructing CuitAFIP_Empresas_Target
                T1.[CuitAFIP_Empresas.CuitAFIP_Empresas_Source.ID], 
                CreateRef(DefaultConnection.Empresas, row(T1.[CuitAFIP_Empresas.CuitAFIP_Empresas_Target.ID]), [Privenex.Operaciones.Datos.Empresa]) AS [CuitAFIP_Empresas.CuitAFIP_Empresas_Target]
            FROM (
                SELECT 
                    T.CuitAFIP_ID AS [CuitAFIP_Empresas.CuitAFIP_Empresas_Source.ID], 
                    T.Empresa_ID AS [CuitAFIP_Empresas.CuitAFIP_Empresas_Target.ID], 
                    True AS _from0
                FROM CodeFirstDatabase.CuitAFIPEmpresa AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        private static DbMappingView GetView54()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Empresa_Despachantes
        [Privenex.Operaciones.Datos.Empresa_Despachantes](T3.[Empresa_Despachantes.Empresa_Despachantes_Source], T3.[Empresa_Despachantes.Empresa_Despachantes_Target])
    FROM (
        SELECT -- Constructing Empresa_Despachantes_Source
            CreateRef(DefaultConnection.Empresas, row(T2.[Empresa_Despachantes.Empresa_Despachantes_Source.ID]), [Privenex.Operaciones.Datos.Empresa]) AS [Empresa_Despachantes.Empresa_Despachantes_Source], 
            T2.[Empresa_Despachantes.Empresa_Despachantes_Target]
        FROM (
            SELECT -- Constructing Empresa_Despachantes_Target
                T1.[Empresa_Despachantes.Empresa_Despachantes_Source.ID], 
                CreateRef(DefaultConnection.Despachantes, row(T1.[Empresa_Despachantes.Empresa_Despachantes_Target.CUIT_DESPACHANTE]), [Privenex.Operaciones.Datos.Despachante]) AS [Empresa_Despachantes.Empresa_Despachantes_Target]
            FROM (
                SELECT 
                    T.Empresa_ID AS [Empresa_Despachantes.Empresa_Despachantes_Source.ID], 
                    T.Despachante_CUIT_DESPACHANTE AS [Empresa_Despachantes.Empresa_Despachantes_Target.CUIT_DESPACHANTE], 
                    True AS _from0
                FROM CodeFirstDatabase.EmpresaDespachante AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        private static DbMappingView GetView55()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ImportadorExportador_Empresas
        [Privenex.Operaciones.Datos.ImportadorExportador_Empresas](T3.[ImportadorExportador_Empresas.ImportadorExportador_Empresas_Source], T3.[ImportadorExportador_Empresas.ImportadorExportador_Empresas_Target])
    FROM (
        SELECT -- Constructing ImportadorExportador_Empresas_Source
            CreateRef(DefaultConnection.ImportadoresExportadores, row(T2.[ImportadorExportador_Empresas.ImportadorExportador_Empresas_Source.CUIT]), [Privenex.Operaciones.Datos.ImportadorExportador]) AS [ImportadorExportador_Empresas.ImportadorExportador_Empresas_Source], 
            T2.[ImportadorExportador_Empresas.ImportadorExportador_Empresas_Target]
        FROM (
            SELECT -- Constructing ImportadorExportador_Empresas_Target
                T1.[ImportadorExportador_Empresas.ImportadorExportador_Empresas_Source.CUIT], 
                CreateRef(DefaultConnection.Empresas, row(T1.[ImportadorExportador_Empresas.ImportadorExportador_Empresas_Target.ID]), [Privenex.Operaciones.Datos.Empresa]) AS [ImportadorExportador_Empresas.ImportadorExportador_Empresas_Target]
            FROM (
                SELECT 
                    T.ImportadorExportador_CUIT AS [ImportadorExportador_Empresas.ImportadorExportador_Empresas_Source.CUIT], 
                    T.Empresa_ID AS [ImportadorExportador_Empresas.ImportadorExportador_Empresas_Target.ID], 
                    True AS _from0
                FROM CodeFirstDatabase.ImportadorExportadorEmpresa AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }

        private static DbMappingView GetView56()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Divisa
        [CodeFirstDatabaseSchema.Divisa](T1.Divisa_ID, T1.Divisa_Codigo, T1.Divisa_Nombre, T1.Divisa_CodigoSIM, T1.Divisa_NombreSIM, T1.Divisa_Conversor)
    FROM (
        SELECT 
            T.ID AS Divisa_ID, 
            T.Codigo AS Divisa_Codigo, 
            T.Nombre AS Divisa_Nombre, 
            T.CodigoSIM AS Divisa_CodigoSIM, 
            T.NombreSIM AS Divisa_NombreSIM, 
            T.Conversor AS Divisa_Conversor, 
            True AS _from0
        FROM DefaultConnection.Divisas AS T
    ) AS T1");
        }

        private static DbMappingView GetView57()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Divisas
        [Privenex.Operaciones.Datos.Divisa](T1.Divisa_ID, T1.Divisa_Codigo, T1.Divisa_Nombre, T1.Divisa_CodigoSIM, T1.Divisa_NombreSIM, T1.Divisa_Conversor)
    FROM (
        SELECT 
            T.ID AS Divisa_ID, 
            T.Codigo AS Divisa_Codigo, 
            T.Nombre AS Divisa_Nombre, 
            T.CodigoSIM AS Divisa_CodigoSIM, 
            T.NombreSIM AS Divisa_NombreSIM, 
            T.Conversor AS Divisa_Conversor, 
            True AS _from0
        FROM CodeFirstDatabase.Divisa AS T
    ) AS T1");
        }

        private static DbMappingView GetView58()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Error
        [CodeFirstDatabaseSchema.Error](T1.Error_ID, T1.Error_Descripcion, T1.Error_Detalle, T1.Error_Controlador, T1.Error_Accion, T1.Error_UsuarioID, T1.Error_Fecha)
    FROM (
        SELECT 
            T.ID AS Error_ID, 
            T.Descripcion AS Error_Descripcion, 
            T.Detalle AS Error_Detalle, 
            T.Controlador AS Error_Controlador, 
            T.Accion AS Error_Accion, 
            T.UsuarioID AS Error_UsuarioID, 
            T.Fecha AS Error_Fecha, 
            True AS _from0
        FROM DefaultConnection.Errores AS T
    ) AS T1");
        }

        private static DbMappingView GetView59()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Errores
        [Privenex.Operaciones.Datos.Error](T1.Error_ID, T1.Error_Descripcion, T1.Error_Detalle, T1.Error_Controlador, T1.Error_Accion, T1.Error_UsuarioID, T1.Error_Fecha)
    FROM (
        SELECT 
            T.ID AS Error_ID, 
            T.Descripcion AS Error_Descripcion, 
            T.Detalle AS Error_Detalle, 
            T.Controlador AS Error_Controlador, 
            T.Accion AS Error_Accion, 
            T.UsuarioID AS Error_UsuarioID, 
            T.Fecha AS Error_Fecha, 
            True AS _from0
        FROM CodeFirstDatabase.Error AS T
    ) AS T1");
        }

        private static DbMappingView GetView60()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ErrorServicio
        [CodeFirstDatabaseSchema.ErrorServicio](T1.ErrorServicio_ID, T1.ErrorServicio_Descripcion, T1.ErrorServicio_Detalle, T1.ErrorServicio_Fecha, T1.ErrorServicio_ConsultaID, T1.ErrorServicio_HistorialDespachoID, T1.ErrorServicio_HistorialItemID)
    FROM (
        SELECT 
            T.ID AS ErrorServicio_ID, 
            T.Descripcion AS ErrorServicio_Descripcion, 
            T.Detalle AS ErrorServicio_Detalle, 
            T.Fecha AS ErrorServicio_Fecha, 
            T.ConsultaID AS ErrorServicio_ConsultaID, 
            T.HistorialDespachoID AS ErrorServicio_HistorialDespachoID, 
            T.HistorialItemID AS ErrorServicio_HistorialItemID, 
            True AS _from0
        FROM DefaultConnection.ErroresServicio AS T
    ) AS T1");
        }

        private static DbMappingView GetView61()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ErroresServicio
        [Privenex.Operaciones.Datos.ErrorServicio](T1.ErrorServicio_ID, T1.ErrorServicio_Descripcion, T1.ErrorServicio_Detalle, T1.ErrorServicio_Fecha, T1.ErrorServicio_ConsultaID, T1.ErrorServicio_HistorialDespachoID, T1.ErrorServicio_HistorialItemID)
    FROM (
        SELECT 
            T.ID AS ErrorServicio_ID, 
            T.Descripcion AS ErrorServicio_Descripcion, 
            T.Detalle AS ErrorServicio_Detalle, 
            T.Fecha AS ErrorServicio_Fecha, 
            T.ConsultaID AS ErrorServicio_ConsultaID, 
            T.HistorialDespachoID AS ErrorServicio_HistorialDespachoID, 
            T.HistorialItemID AS ErrorServicio_HistorialItemID, 
            True AS _from0
        FROM CodeFirstDatabase.ErrorServicio AS T
    ) AS T1");
        }

        private static DbMappingView GetView62()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ErrorServicioClientes
        [CodeFirstDatabaseSchema.ErrorServicioClientes](T1.ErrorServicioClientes_ID, T1.ErrorServicioClientes_Descripcion, T1.ErrorServicioClientes_Detalle, T1.ErrorServicioClientes_Metodo, T1.ErrorServicioClientes_Fecha, T1.ErrorServicioClientes_EmpresaID)
    FROM (
        SELECT 
            T.ID AS ErrorServicioClientes_ID, 
            T.Descripcion AS ErrorServicioClientes_Descripcion, 
            T.Detalle AS ErrorServicioClientes_Detalle, 
            T.Metodo AS ErrorServicioClientes_Metodo, 
            T.Fecha AS ErrorServicioClientes_Fecha, 
            T.EmpresaID AS ErrorServicioClientes_EmpresaID, 
            True AS _from0
        FROM DefaultConnection.ErroresServicioclientes AS T
    ) AS T1");
        }

        private static DbMappingView GetView63()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ErroresServicioclientes
        [Privenex.Operaciones.Datos.ErrorServicioClientes](T1.ErrorServicioClientes_ID, T1.ErrorServicioClientes_Descripcion, T1.ErrorServicioClientes_Detalle, T1.ErrorServicioClientes_Metodo, T1.ErrorServicioClientes_Fecha, T1.ErrorServicioClientes_EmpresaID)
    FROM (
        SELECT 
            T.ID AS ErrorServicioClientes_ID, 
            T.Descripcion AS ErrorServicioClientes_Descripcion, 
            T.Detalle AS ErrorServicioClientes_Detalle, 
            T.Metodo AS ErrorServicioClientes_Metodo, 
            T.Fecha AS ErrorServicioClientes_Fecha, 
            T.EmpresaID AS ErrorServicioClientes_EmpresaID, 
            True AS _from0
        FROM CodeFirstDatabase.ErrorServicioClientes AS T
    ) AS T1");
        }

        private static DbMappingView GetView64()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Estado
        [CodeFirstDatabaseSchema.Estado](T1.Estado_ID, T1.Estado_Nombre, T1.Estado_Descripcion, T1.Estado_Actualizable)
    FROM (
        SELECT 
            T.ID AS Estado_ID, 
            T.Nombre AS Estado_Nombre, 
            T.Descripcion AS Estado_Descripcion, 
            T.Actualizable AS Estado_Actualizable, 
            True AS _from0
        FROM DefaultConnection.Estados AS T
    ) AS T1");
        }

        private static DbMappingView GetView65()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Estados
        [Privenex.Operaciones.Datos.Estado](T1.Estado_ID, T1.Estado_Nombre, T1.Estado_Descripcion, T1.Estado_Actualizable)
    FROM (
        SELECT 
            T.ID AS Estado_ID, 
            T.Nombre AS Estado_Nombre, 
            T.Descripcion AS Estado_Descripcion, 
            T.Actualizable AS Estado_Actualizable, 
            True AS _from0
        FROM CodeFirstDatabase.Estado AS T
    ) AS T1");
        }

        private static DbMappingView GetView66()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing EstadosConsultar
        [CodeFirstDatabaseSchema.EstadosConsultar](T1.EstadosConsultar_ID, T1.EstadosConsultar_Nombre)
    FROM (
        SELECT 
            T.ID AS EstadosConsultar_ID, 
            T.Nombre AS EstadosConsultar_Nombre, 
            True AS _from0
        FROM DefaultConnection.EstadosConsultar AS T
    ) AS T1");
        }

        private static DbMappingView GetView67()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing EstadosConsultar
        [Privenex.Operaciones.Datos.EstadosConsultar](T1.EstadosConsultar_ID, T1.EstadosConsultar_Nombre)
    FROM (
        SELECT 
            T.ID AS EstadosConsultar_ID, 
            T.Nombre AS EstadosConsultar_Nombre, 
            True AS _from0
        FROM CodeFirstDatabase.EstadosConsultar AS T
    ) AS T1");
        }

        private static DbMappingView GetView68()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing LogServicioClientes
        [CodeFirstDatabaseSchema.LogServicioClientes](T1.LogServicioClientes_ID, T1.LogServicioClientes_Log, T1.LogServicioClientes_Fecha)
    FROM (
        SELECT 
            T.ID AS LogServicioClientes_ID, 
            T.Log AS LogServicioClientes_Log, 
            T.Fecha AS LogServicioClientes_Fecha, 
            True AS _from0
        FROM DefaultConnection.LogsServicioClientes AS T
    ) AS T1");
        }

        private static DbMappingView GetView69()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing LogsServicioClientes
        [Privenex.Operaciones.Datos.LogServicioClientes](T1.LogServicioClientes_ID, T1.LogServicioClientes_Log, T1.LogServicioClientes_Fecha)
    FROM (
        SELECT 
            T.ID AS LogServicioClientes_ID, 
            T.Log AS LogServicioClientes_Log, 
            T.Fecha AS LogServicioClientes_Fecha, 
            True AS _from0
        FROM CodeFirstDatabase.LogServicioClientes AS T
    ) AS T1");
        }

        private static DbMappingView GetView70()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ProgresoConsultaMOA
        [CodeFirstDatabaseSchema.ProgresoConsultaMOA](T1.ProgresoConsultaMOA_ID, T1.ProgresoConsultaMOA_UsuarioID, T1.ProgresoConsultaMOA_Progreso, T1.ProgresoConsultaMOA_FechaInicioConsulta, T1.ProgresoConsultaMOA_FechaFinConsulta, T1.ProgresoConsultaMOA_Tipo, T1.ProgresoConsultaMOA_Cancelado, T1.ProgresoConsultaMOA_Error)
    FROM (
        SELECT 
            T.ID AS ProgresoConsultaMOA_ID, 
            T.UsuarioID AS ProgresoConsultaMOA_UsuarioID, 
            T.Progreso AS ProgresoConsultaMOA_Progreso, 
            T.FechaInicioConsulta AS ProgresoConsultaMOA_FechaInicioConsulta, 
            T.FechaFinConsulta AS ProgresoConsultaMOA_FechaFinConsulta, 
            T.Tipo AS ProgresoConsultaMOA_Tipo, 
            T.Cancelado AS ProgresoConsultaMOA_Cancelado, 
            T.Error AS ProgresoConsultaMOA_Error, 
            True AS _from0
        FROM DefaultConnection.ProgresoConsultaMOA AS T
    ) AS T1");
        }

        private static DbMappingView GetView71()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ProgresoConsultaMOA
        [Privenex.Operaciones.Datos.ProgresoConsultaMOA](T1.ProgresoConsultaMOA_ID, T1.ProgresoConsultaMOA_UsuarioID, T1.ProgresoConsultaMOA_Progreso, T1.ProgresoConsultaMOA_FechaInicioConsulta, T1.ProgresoConsultaMOA_FechaFinConsulta, T1.ProgresoConsultaMOA_Tipo, T1.ProgresoConsultaMOA_Cancelado, T1.ProgresoConsultaMOA_Error)
    FROM (
        SELECT 
            T.ID AS ProgresoConsultaMOA_ID, 
            T.UsuarioID AS ProgresoConsultaMOA_UsuarioID, 
            T.Progreso AS ProgresoConsultaMOA_Progreso, 
            T.FechaInicioConsulta AS ProgresoConsultaMOA_FechaInicioConsulta, 
            T.FechaFinConsulta AS ProgresoConsultaMOA_FechaFinConsulta, 
            T.Tipo AS ProgresoConsultaMOA_Tipo, 
            T.Cancelado AS ProgresoConsultaMOA_Cancelado, 
            T.Error AS ProgresoConsultaMOA_Error, 
            True AS _from0
        FROM CodeFirstDatabase.ProgresoConsultaMOA AS T
    ) AS T1");
        }

        private static DbMappingView GetView72()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ProgresoServicio
        [CodeFirstDatabaseSchema.ProgresoServicio](T1.ProgresoServicio_ID, T1.ProgresoServicio_Progreso, T1.ProgresoServicio_FechaInicio, T1.ProgresoServicio_FechaFin, T1.ProgresoServicio_Descripcion, T1.ProgresoServicio_UsuarioID)
    FROM (
        SELECT 
            T.ID AS ProgresoServicio_ID, 
            T.Progreso AS ProgresoServicio_Progreso, 
            T.FechaInicio AS ProgresoServicio_FechaInicio, 
            T.FechaFin AS ProgresoServicio_FechaFin, 
            T.Descripcion AS ProgresoServicio_Descripcion, 
            T.UsuarioID AS ProgresoServicio_UsuarioID, 
            True AS _from0
        FROM DefaultConnection.ProgresoServicio AS T
    ) AS T1");
        }

        private static DbMappingView GetView73()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing ProgresoServicio
        [Privenex.Operaciones.Datos.ProgresoServicio](T1.ProgresoServicio_ID, T1.ProgresoServicio_Progreso, T1.ProgresoServicio_FechaInicio, T1.ProgresoServicio_FechaFin, T1.ProgresoServicio_Descripcion, T1.ProgresoServicio_UsuarioID)
    FROM (
        SELECT 
            T.ID AS ProgresoServicio_ID, 
            T.Progreso AS ProgresoServicio_Progreso, 
            T.FechaInicio AS ProgresoServicio_FechaInicio, 
            T.FechaFin AS ProgresoServicio_FechaFin, 
            T.Descripcion AS ProgresoServicio_Descripcion, 
            T.UsuarioID AS ProgresoServicio_UsuarioID, 
            True AS _from0
        FROM CodeFirstDatabase.ProgresoServicio AS T
    ) AS T1");
        }

        private static DbMappingView GetView74()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Subregimen
        [CodeFirstDatabaseSchema.Subregimen](T1.Subregimen_ID, T1.Subregimen_Nombre)
    FROM (
        SELECT 
            T.ID AS Subregimen_ID, 
            T.Nombre AS Subregimen_Nombre, 
            True AS _from0
        FROM DefaultConnection.Subregimen AS T
    ) AS T1");
        }

        private static DbMappingView GetView75()
        {

            return new DbMappingView(@"
    SELECT VALUE -- Constructing Subregimen
        [Privenex.Operaciones.Datos.Subregimen](T1.Subregimen_ID, T1.Subregimen_Nombre)
    FROM (
        SELECT 
            T.ID AS Subregimen_ID, 
            T.Nombre AS Subregimen_Nombre, 
            True AS _from0
        FROM CodeFirstDatabase.Subregimen AS T
    ) AS T1");
        }
    }
}
