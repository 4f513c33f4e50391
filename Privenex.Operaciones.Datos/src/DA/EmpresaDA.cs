using Privenex.Operaciones.Modelo;
using Privenex.Operaciones.Modelo.Vistas;
using BaseDatos;
using System.Collections.Generic;
using System.Data;


namespace Privenex.Operaciones.Datos.DA
{
    /// <summary>
    /// Clase de acceso a datos de la entidad Empresa
    /// </summary>


    public class EmpresaDA
    {
        /// <summary>
        /// Agrega una empresa nueva
        /// </summary>
        /// <param name="Nombre">Nombre de la empresa</param>
        /// <param name="NroCliente">Número de cliente de la empresa</param>
        /// <param name="Usuarios">Usuarios de la empresa a agregar separados por comas con el formato UserID#UserName</param>
        /// <param name="CuitsAFIP">CUIT de AFIP de la empresa a agregar separados por comas con el formato ID#CUIT#Descripcion</param>
        /// <param name="ImportadoresExportadores">Importadores o exportadores a ser agregados a la empresa separados por comas con el formato CUIT#Nombre</param>
        /// <param name="Despachantes">Despachantes a ser agregados a la empresa separados por comas con el formato CUIT_DESPACHANTE#NOMBRE</param>
        /// <returns>Errores ocurrridos si existen</returns>
        public ErrorSQL Insertar(string Nombre, int NroCliente, string Usuarios, string CuitsAFIP, string ImportadoresExportadores,string Despachantes)
        {
            // Each call takes a connection object from the factory and resets its parameters
            // first, so values from an earlier call on the same object are not sent again.
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();
            objsql.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            objsql.AgregarParametro("NroCliente", NroCliente, ParameterDirection.Input);
            objsql.AgregarParametro("Usuarios", Usuarios, ParameterDirection.Input);
            objsql.AgregarParametro("CuitsAFIP", CuitsAFIP, ParameterDirection.Input);
            objsql.AgregarParametro("ImportadoresExportadores", ImportadoresExportadores, ParameterDirection.Input);
            objsql.AgregarParametro("Despachantes", Despachantes, ParameterDirection.Input);
            objsql.LlamarStoredProcedure("InsertarEmpresa");

            // The stored procedure returns a result set only when it reports an error; an empty
            // result means the insert went through and the method returns null.
            if (objsql.DataSet.Tables.Count > 0)
            {
                if (objsql.DataSet.Tables[0].Rows.Count > 0)
                {
                    DataRow item = objsql.DataSet.Tables[0].Rows[0];
                    ErrorSQL errorSQL = new ErrorSQL();
                    // Every error column is read as text, so a DBNull value becomes an empty
                    // string instead of throwing.
                    errorSQL.ErrorNumber = item["ErrorNumber"].ToString();
                    errorSQL.ErrorSeverity = item["ErrorSeverity"].ToString();
                    errorSQL.ErrorState = item["ErrorState"].ToString();
                    errorSQL.ErrorProcedure = item["ErrorProcedure"].ToString();
                    errorSQL.ErrorLine = item["ErrorLine"].ToString();
                    errorSQL.ErrorMessage = item["ErrorMessage"].ToString();
                    return errorSQL;
                }
            }
            // A null return means no error row came back, not that nothing was inserted.
            return null;
        }

        /// <summary>
        /// Recibe todas las empresas
        /// </summary>        
        /// <returns>Lista de empresas</returns>
        public List<Empresa> Seleccionar()
        {
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();

            objsql.LlamarStoredProcedure("SeleccionarEmpresas");
            List<Empresa> lstEmpresa = new List<Empresa>();
            // This assumes the procedure always returns at least one table; if it returns none,
            // Tables[0] throws.
            foreach (DataRow item in objsql.DataSet.Tables[0].Rows)
            {
                Empresa empresa = new Empresa();
                // int.Parse on the text form throws if ID is DBNull, because DBNull gives an empty
                // string.
                empresa.ID = int.Parse(item["ID"].ToString());                                
                empresa.Nombre = item["Nombre"].ToString();                
                lstEmpresa.Add(empresa);
            }
            return lstEmpresa;

        }

        /// <summary>
        /// Busca una empresa por su ID
        /// </summary>
        /// <param name="ID">ID de la empresa a buscar</param>
        /// <returns>Empresa con el ID buscado</returns>
        public Empresa SeleccionarPorID(int ID)
        {
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();
            objsql.AgregarParametro("ID", ID, ParameterDirection.Input);
            objsql.LlamarStoredProcedure("SeleccionarEmpresa");

            // When no row matches, the caller still gets a new Empresa with default values rather
            // than null, so callers must check the ID to tell it is missing.
            Empresa empresa = new Empresa();

            if (objsql.DataSet.Tables[0].Rows.Count > 0)
            {
                empresa.ID = int.Parse(objsql.DataSet.Tables[0].Rows[0]["ID"].ToString());
                empresa.Nombre = objsql.DataSet.Tables[0].Rows[0]["Nombre"].ToString();
                // NroCliente must not be null in the database, or int.Parse throws.
                empresa.NroCliente = int.Parse(objsql.DataSet.Tables[0].Rows[0]["NroCliente"].ToString());

                //obtengo los usuarios de esta empresa
                objsql.InicializarParametros();
                // The same connection object is reused for each child query, so its parameters are
                // reset before every call and each DataSet read replaces the previous one.
                objsql.AgregarParametro("EmpresaID", empresa.ID, ParameterDirection.Input);
                // The child lists are added to collections that Empresa already holds; this relies
                // on the model creating them non-null.
                objsql.LlamarStoredProcedure("SeleccionarUsuariosEmpresa");
                foreach (DataRow item in objsql.DataSet.Tables[0].Rows)
                {
                    UserProfile user = new UserProfile();
                    user.UserId = int.Parse(item["UserId"].ToString());
                    user.UserName = item["UserName"].ToString();
                    empresa.Usuarios.Add(user);
                }
                //obtengo los CUITs AFIP de esta empresa
                objsql.InicializarParametros();
                objsql.AgregarParametro("EmpresaID", empresa.ID, ParameterDirection.Input);
                objsql.LlamarStoredProcedure("SeleccionarCuitsAFIPEmpresa");
                foreach (DataRow item in objsql.DataSet.Tables[0].Rows)
                {
                    CuitAFIP cuit = new CuitAFIP();
                    cuit.ID = int.Parse(item["ID"].ToString());
                    cuit.CUIT = item["CUIT"].ToString();
                    cuit.Descripcion = item["Descripcion"].ToString();
                    empresa.CuitsAFIP.Add(cuit);
                }
                //obtengo los Importadores o Exportadores de esta empresa
                objsql.InicializarParametros();
                objsql.AgregarParametro("EmpresaID", empresa.ID, ParameterDirection.Input);
                objsql.LlamarStoredProcedure("SeleccionarImportadoresExportadoresEmpresa");
                foreach (DataRow item in objsql.DataSet.Tables[0].Rows)
                {
                    ImportadorExportador i = new ImportadorExportador();
                    i.CUIT = item["CUIT"].ToString();
                    i.Nombre = item["Nombre"].ToString();
                    empresa.ImportadoresExportadores.Add(i);
                }

                //obtengo los Despachantes de esta empresa
                objsql.InicializarParametros();
                objsql.AgregarParametro("EmpresaID", empresa.ID, ParameterDirection.Input);
                objsql.LlamarStoredProcedure("SeleccionarDespachantesEmpresa");
                // Column names here are upper case because they follow the Despachante properties,
                // unlike the other child queries.
                foreach (DataRow item in objsql.DataSet.Tables[0].Rows)
                {
                    Despachante d = new Despachante();
                    d.CUIT_DESPACHANTE = item["CUIT_DESPACHANTE"].ToString();
                    d.NOMBRE = item["NOMBRE"].ToString();
                    empresa.Despachantes.Add(d);
                }

                
            }
            return empresa;
        }

        /// <summary>
        /// Obtiene si la empresa está habilitada
        /// </summary>
        /// <param name="EmpresaID">ID de la empresa</param>
        /// <returns>true si está habilitada, de lo contrario false</returns>
        public bool Habilitada(int EmpresaID)
        {
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();
            objsql.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            objsql.LlamarStoredProcedure("EmpresaHabilitada");
            // Only the first column of the first row is read. It must be text that bool.Parse
            // accepts, "True" or "False", and a missing row counts as disabled.
            if (objsql.DataSet.Tables[0].Rows.Count > 0)
            {
                return bool.Parse(objsql.DataSet.Tables[0].Rows[0][0].ToString());
            }
            return false;
            
        }

        /// <summary>
        /// Habilita una empresa
        /// </summary>
        /// <param name="EmpresaID">ID de la empresa a habilitar</param>
        public void Habilitar(int EmpresaID)
        {
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();
            objsql.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            objsql.LlamarStoredProcedure("HabilitarEmpresa");
            
        }

        /// <summary>
        /// Obtiene la cantidad de adicionales de una empresa
        /// </summary>
        /// <param name="EmpresaID">ID de la empresa</param>
        /// <returns>Cantidad de adicionales. 0 si no se encontraron datos</returns>
        public int CantidadAdicionales(int EmpresaID)
        {
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();
            objsql.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            objsql.LlamarStoredProcedure("CantidadAdicionales");
            if (objsql.DataSet.Tables[0].Rows.Count > 0)
            {
                // A missing row returns 0, the same as a real count of 0, so callers cannot tell
                // the two apart.
                return int.Parse(objsql.DataSet.Tables[0].Rows[0][0].ToString());
            }
            return 0;

        }

        /// <summary>
        /// Deshabilita una empresa
        /// </summary>
        /// <param name="EmpresaID">ID de la empresa a deshabilitar</param>
        public void Deshabilitar(int EmpresaID)
        {
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();
            objsql.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            objsql.LlamarStoredProcedure("DeshabilitarEmpresa");

        }

        /// <summary>
        /// Modifica los datos de una empresa
        /// </summary>
        /// <param name="ID">ID de la empresa a modificar</param>
        /// <param name="Nombre">Nuevo nombre</param>
        /// <param name="NroCliente">Nuevo número de cliente</param>
        /// <param name="Usuarios">Usuarios para agregar a la empresa con el formato UserID#UserName separados por comas</param>
        /// <param name="CuitsAFIP">CUIT AFIP para agregar a la empresa con el formato ID#CUIT#Descripcion separados por comas</param>
        /// <param name="ImportadoresExportadores">Importadores o exportadores para agregar a la empresa con el formato CUIT#Nombre separados por comas</param>
        public void Modificar(int ID, string Nombre, int NroCliente, string Usuarios, string CuitsAFIP, string ImportadoresExportadores, string Despachantes)
        {
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();
            objsql.AgregarParametro("ID", ID, ParameterDirection.Input);
            objsql.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            objsql.AgregarParametro("NroCliente", NroCliente, ParameterDirection.Input);
            objsql.AgregarParametro("Usuarios", Usuarios, ParameterDirection.Input);
            objsql.AgregarParametro("CuitsAFIP", CuitsAFIP, ParameterDirection.Input);
            objsql.AgregarParametro("ImportadoresExportadores", ImportadoresExportadores, ParameterDirection.Input);
            objsql.AgregarParametro("Despachantes", Despachantes, ParameterDirection.Input);
            // Unlike Insertar, this call does not read any error result set, so failures reported
            // as rows are ignored here.
            objsql.LlamarStoredProcedure("ModificarEmpresa");

        }

        /// <summary>
        /// Actualiza la cantidad de adicionales de una empresa
        /// </summary>
        /// <param name="CantidadAdicionales">Cantidad de adicionales</param>
        /// <param name="EmpresaID">ID de la empresa</param>
        public void ActualizarCantidadAdicionales(int CantidadAdicionales,int CantidadAdicionalesPrivenex, int EmpresaID)
        {
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();
            objsql.AgregarParametro("CantidadAdicionales", CantidadAdicionales, ParameterDirection.Input);
            objsql.AgregarParametro("CantidadAdicionalesPrivenex", CantidadAdicionalesPrivenex, ParameterDirection.Input);
            objsql.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            // Both counts are sent together, and the procedure decides what to do with them.
            objsql.LlamarStoredProcedure("ActualizarCantidadAdicionales");
        }

        /// <summary>
        /// Recibe el listado de empresas con diferencias de adicionales
        /// </summary>        
        /// <returns>Lista de empresas</returns>
        public List<Empresa> SeleccionarConDiferenciasAdicionales()
        {
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();

            objsql.LlamarStoredProcedure("SeleccionarEmpresasConDiferenciasAdicionales");
            List<Empresa> lstEmpresa = new List<Empresa>();
            foreach (DataRow item in objsql.DataSet.Tables[0].Rows)
            {
                Empresa empresa = new Empresa();
                empresa.ID = int.Parse(item["ID"].ToString());
                empresa.Nombre = item["Nombre"].ToString();
                // Both counts must be non-null in this result, or int.Parse throws.
                empresa.CantidadAdicionales = int.Parse(item["CantidadAdicionales"].ToString());
                empresa.CantidadAdicionalesPrivenex = int.Parse(item["CantidadAdicionalesPrivenex"].ToString());
                lstEmpresa.Add(empresa);
            }
            return lstEmpresa;

        }

        /// <summary>
        /// Busca una empresa por ID de usuario
        /// </summary>
        /// <param name="UsuarioID">ID del usuario del cual se quiere obtener la empresa</param>
        /// <returns>Empresa asociada al usuario</returns>
        public Empresa SeleccionarPorUsuario(int UsuarioID)
        {
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();
            objsql.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            objsql.LlamarStoredProcedure("SeleccionarEmpresaDeUsuario");

            // As in SeleccionarPorID, an unknown user yields a default Empresa, not null.
            Empresa empresa = new Empresa();

            if (objsql.DataSet.Tables[0].Rows.Count > 0)
            {
                var dr = objsql.DataSet.Tables[0].Rows[0];
                empresa.ID = int.Parse(dr["ID"].ToString());
                empresa.Nombre = dr["Nombre"].ToString();
                empresa.CantidadAdicionales = int.Parse(dr["CantidadAdicionales"].ToString());
                empresa.CantidadAdicionalesPrivenex = int.Parse(dr["CantidadAdicionalesPrivenex"].ToString());
                // Habilitado must be stored as a bit, or as text that bool.Parse accepts; a null
                // value throws.
                empresa.Habilitado = bool.Parse(dr["Habilitado"].ToString());
            }
            return empresa;
        }


    }
}
