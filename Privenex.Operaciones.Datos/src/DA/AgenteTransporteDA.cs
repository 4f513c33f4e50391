/*
 * Lists the transport agents for a user as key/value pairs. It runs the
 * SeleccionarAgentesTransporteBusqueda stored procedure through the clsSQL helper and reads the
 * first result table.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using BaseDatos;
using Privenex.Operaciones.Modelo.Modelo;
using Privenex.Operaciones.Modelo.Vistas;
using System.Data;

namespace Privenex.Operaciones.Datos.DA
{
    public class AgenteTransporteDA
    {
        public List<ClaveValor> Seleccionar(int UsuarioID)
        {
            clsSQL conexionSql = ConnectionFactory.getInstancia.getConnection();
            conexionSql.InicializarParametros();
            conexionSql.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            conexionSql.LlamarStoredProcedure("SeleccionarAgentesTransporteBusqueda");
            List<ClaveValor> retorno = new List<ClaveValor>();
            foreach (DataRow fila in conexionSql.DataSet.Tables[0].Rows)
            {
                ClaveValor item = new ClaveValor();
                item.Clave = fila["AGENTE_TRANSPORTE"].ToString();
                // Key and value both hold the agent name, so either one gives the same text. An
                // empty result table gives an empty list.
                item.Valor = item.Clave;
                retorno.Add(item);

            }
            return retorno;
        }
    }
}
