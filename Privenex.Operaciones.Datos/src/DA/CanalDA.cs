/*
 * Lists the channels visible to a user as key/value pairs. It runs SeleccionarCanalBusqueda
 * through the clsSQL helper and reads the Canal column of the first result table.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using BaseDatos;
using Privenex.Operaciones.Modelo.Modelo;
using Privenex.Operaciones.Modelo.Vistas;
using System.Data;

namespace Privenex.Operaciones.Datos.DA
{
    public class CanalDA
    {
        public List<ClaveValor> Seleccionar(int UsuarioID)
        {
            clsSQL conexionSql = ConnectionFactory.getInstancia.getConnection();
            conexionSql.InicializarParametros();
            conexionSql.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            conexionSql.LlamarStoredProcedure("SeleccionarCanalBusqueda");
            List<ClaveValor> retorno = new List<ClaveValor>();       
            foreach (DataRow fila in conexionSql.DataSet.Tables[0].Rows)
            {
                ClaveValor item = new ClaveValor();
                item.Clave = fila["Canal"].ToString();
                // The channel text serves as both key and value. Rows keep the procedure's order,
                // and duplicates are kept.
                item.Valor = item.Clave;
                retorno.Add(item);
               
            }
            return retorno;
        }
    }
}
