using Privenex.Operaciones.Modelo.Vistas;
using BaseDatos;
using System;
using System.Collections.Generic;
using System.Data;

namespace Privenex.Operaciones.Datos.DA
{
    /// <summary>
    /// Clase de acceso a datos de la entidad ErrorServicio
    /// </summary>
    public class ErrorServicioDA
    {
        /// <summary>
        /// Inserta un error del servicio en el sistema
        /// </summary>
        /// <param name="Descripcion">Descripción del error en el despacho</param>
        /// <param name="Detalle">Detalle del error en el despacho</param>
        /// <param name="Fecha">Fecha de inserción del error</param>
        /// <param name="ConsultaID">ID de la consulta asociada</param>
        /// <param name="HistorialDespachoID">ID del despacho asociado</param>
        /// <param name="HistorialItemID">ID del item asociado</param>
        public void Insertar(string Descripcion, string Detalle, DateTime? Fecha, int ConsultaID, int HistorialDespachoID, int HistorialItemID)
        {
  
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();
            objsql.AgregarParametro("Descripcion", Descripcion, ParameterDirection.Input);
            objsql.AgregarParametro("Detalle", Detalle, ParameterDirection.Input);
            // Fecha may be null, as in the other error inserts.
            objsql.AgregarParametro("Fecha", Fecha, ParameterDirection.Input);
            // The three related IDs are plain ints, so every call must pass a value, even when
            // only one of them applies.
            objsql.AgregarParametro("ConsultaID", ConsultaID, ParameterDirection.Input);
            objsql.AgregarParametro("HistorialDespachoID", HistorialDespachoID, ParameterDirection.Input);
            objsql.AgregarParametro("HistorialItemID", HistorialItemID, ParameterDirection.Input);
            objsql.LlamarStoredProcedure("InsertarErrorServicio");
        }


        /// <summary>
        /// Recibe los errores ocurridos en el checker de servicio
        /// </summary>        
        /// <returns>Lista de errores</returns>
        public List<ErrorServicioView> Seleccionar()
        {
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();

            objsql.LlamarStoredProcedure("SeleccionarErroresServicio");
            List<ErrorServicioView> lstError = new List<ErrorServicioView>();
            foreach (DataRow item in objsql.DataSet.Tables[0].Rows)
            {
                ErrorServicioView error = new ErrorServicioView();
                error.Descripcion = item["Descripcion"].ToString();
                error.Detalle = item["Detalle"].ToString();
                // Only Fecha is checked for DBNull; the three IDs are parsed directly and throw if
                // any is null.
                if (!Convert.IsDBNull(item["Fecha"]))
                    error.Fecha = DateTime.Parse(item["Fecha"].ToString());
                error.ConsultaID = int.Parse(item["ConsultaID"].ToString());
                error.HistorialDespachoID = int.Parse(item["HistorialDespachoID"].ToString());
                error.HistorialItemID = int.Parse(item["HistorialItemID"].ToString());
                // Usuario is read as text, so a null value becomes an empty string.
                error.Usuario = item["Usuario"].ToString();
                lstError.Add(error);
            }
            return lstError;

        }


    }
}
