using Privenex.Operaciones.Modelo;
using BaseDatos;
using System;
using System.Collections.Generic;
using System.Data;

namespace Privenex.Operaciones.Datos.DA
{
    /// <summary>
    /// Clase de acceso a datos de la entidad Error
    /// </summary>
    public class ErrorDA
    {
        /// <summary>
        /// Inserta un error en el sistema
        /// </summary>
        /// <param name="Descripcion">Descripción del error en el sistema</param>
        /// <param name="Detalle">Detalle del error en el sistema</param>
        /// <param name="Controlador">Controlador en el que ocurrió el error</param>
        /// <param name="Accion">Acción en la que ocurrió el error</param>
        /// <param name="UsuarioID">ID del usuario en el que ocurrió el error</param>
        public void Insertar(string Descripcion, string Detalle, string Controlador, string Accion, int UsuarioID)
        {
  
            // The caller's user ID is sent as is; no check is made here that the user exists.
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();
            objsql.AgregarParametro("Descripcion", Descripcion, ParameterDirection.Input);
            objsql.AgregarParametro("Detalle", Detalle, ParameterDirection.Input);
            objsql.AgregarParametro("Controlador", Controlador, ParameterDirection.Input);
            objsql.AgregarParametro("Accion", Accion, ParameterDirection.Input);
            objsql.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            objsql.LlamarStoredProcedure("InsertarError");
        }


        /// <summary>
        /// Recibe los errores ocurridos en el sistema
        /// </summary>        
        /// <returns>Lista de errores</returns>
        public List<Error> Seleccionar()
        {
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();

            objsql.LlamarStoredProcedure("SeleccionarErrores");
            List<Error> lstError = new List<Error>();
            foreach (DataRow item in objsql.DataSet.Tables[0].Rows)
            {
                Error error = new Error();
                error.ID = int.Parse(item["ID"].ToString());
                error.Accion = item["Accion"].ToString();
                error.Controlador = item["Controlador"].ToString();
                error.Descripcion = item["Descripcion"].ToString();
                error.Detalle = item["Detalle"].ToString();
                // Fecha and UsuarioNombre may be null, so they are skipped when DBNull and keep
                // their default values.
                if (!Convert.IsDBNull(item["Fecha"]))
                    error.Fecha = DateTime.Parse(item["Fecha"].ToString());
                if (!Convert.IsDBNull(item["UsuarioNombre"]))
                    error.UsuarioNombre = item["UsuarioNombre"].ToString();
                // UsuarioID has no DBNull check, so a null value makes int.Parse throw.
                error.UsuarioID = int.Parse(item["UsuarioID"].ToString());
                lstError.Add(error);
            }
            return lstError;

        }


    }
}
