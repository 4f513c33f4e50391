using System;
using System.Data.SqlClient;
using BaseDatos;
using Privenex.Operaciones.Modelo.Modelo;
using Privenex.Operaciones.Modelo.Vistas;
using System.Data;

namespace Privenex.Operaciones.Datos.DA
{
    public class ControlClientesPrivenexDA
    {
        /// <summary>
        /// The client ID is joined straight into the SQL text and queried on the Privenex connection,
        /// not the default one.
        /// </summary>
        public bool ClienteActivo(int ID)
        {
            clsSQL conexionSql = ConnectionFactory.getInstancia.getConnectionPrivenex();
            conexionSql.EjecutarQuery("Select CLServicioCortadoSN from Clientes where ClaveCliente = " + ID);
            if (conexionSql.DataSet.Tables[0].Rows.Count > 0)
            {
                // A client is active unless its service is cut: "S" (ignoring case and surrounding
                // spaces, so "s " also counts) gives false, any other value true; no matching
                // client gives false.
                if (conexionSql.DataSet.Tables[0].Rows[0][0].ToString().ToUpper().Trim() != "S")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Counts subscriptions whose code starts with 33, minus one; for example 3 matches give 2
        /// and no matches give 0.
        /// </summary>
        public int CantidadAdicionalesHabilitados(int ID)
        {
            clsSQL conexionSql = ConnectionFactory.getInstancia.getConnectionPrivenex();
            conexionSql.EjecutarQuery("Select count(*) - 1 as Cantidad from CLIENTESAbonos where AbClaveCliente = " + ID + " and AbCodigoAbono like '33%'");
            int res = int.Parse(conexionSql.DataSet.Tables[0].Rows[0][0].ToString());
            
                // With no matching rows the count is zero, so minus one gives -1, which is clamped
                // to 0 here.
                if (res < 0)
                {
                    return 0;
                }
                else
                {
                    return res;
                }

        }
    }
}
