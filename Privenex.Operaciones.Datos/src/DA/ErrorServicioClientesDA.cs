using BaseDatos;
using System;
using System.Data;

namespace Privenex.Operaciones.Datos.DA
{
    /// <summary>
    /// Clase de acceso a datos de la entidad ErrorServicioClientes
    /// </summary>
    public class ErrorServicioClientesDA
    {
        /// <summary>
        /// Inserta un error del servicio de Clientes en el sistema
        /// </summary>
        /// <param name="Descripcion">Descripción del error en el servicio de Clientes</param>
        /// <param name="Detalle">Detalle del error en el servicio de Clientes</param>
        /// <param name="Metodo">Método en el que ocurre el error</param>
        /// <param name="Fecha">Fecha de inserción del error</param>
        /// <param name="EmpresaID">ID de la empresa a la que pertenece el error</param>
        public void Insertar(string Descripcion, string Detalle, string Metodo, DateTime? Fecha, int EmpresaID)
        {
  
            // Fecha is nullable; this relies on AgregarParametro sending null as the database null
            // value.
            clsSQL objsql = ConnectionFactory.getInstancia.getConnection();
            objsql.InicializarParametros();
            objsql.AgregarParametro("Descripcion", Descripcion, ParameterDirection.Input);
            objsql.AgregarParametro("Detalle", Detalle, ParameterDirection.Input);
            objsql.AgregarParametro("Metodo", Metodo, ParameterDirection.Input);
            objsql.AgregarParametro("Fecha", Fecha, ParameterDirection.Input);
            objsql.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            objsql.LlamarStoredProcedure("InsertarErrorServicioClientes");
        }


    }
}
