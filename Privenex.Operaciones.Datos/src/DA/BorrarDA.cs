/*
 * Provides three maintenance operations, each passing a single @clave string to a stored
 * procedure: ReprocesarItems, ReprocesarBaseDeDatos or VaciarBaseDeDatos. Each call takes a
 * connection from ConnectionFactory, resets its parameters and invokes the procedure. Any result
 * set is ignored and nothing is returned.
 */
using System.Data.SqlClient;
using BaseDatos;
using Privenex.Operaciones.Modelo.Modelo;
using Privenex.Operaciones.Modelo.Vistas;

namespace Privenex.Operaciones.Datos.DA
{
    public class BorrarDA
    {
        public void ReprocesarItems(string clave)
        {
            clsSQL conexionSql = ConnectionFactory.getInstancia.getConnection();
            conexionSql.InicializarParametros();
            conexionSql.AgregarParametro("@clave", clave, System.Data.ParameterDirection.Input);
            conexionSql.LlamarStoredProcedure("ReprocesarItems");
        }
        public void ReprocesarBaseDeDatos(string clave)
        {
            clsSQL conexionSql = ConnectionFactory.getInstancia.getConnection();
            conexionSql.InicializarParametros();
            conexionSql.AgregarParametro("@clave", clave, System.Data.ParameterDirection.Input);
            conexionSql.LlamarStoredProcedure("ReprocesarBaseDeDatos");
        }
        public void BorrarBaseDeDatos(string clave)
        {
            clsSQL conexionSql = ConnectionFactory.getInstancia.getConnection();
            conexionSql.InicializarParametros();
            conexionSql.AgregarParametro("@clave", clave, System.Data.ParameterDirection.Input);
            conexionSql.LlamarStoredProcedure("VaciarBaseDeDatos");
        }
    }
}
