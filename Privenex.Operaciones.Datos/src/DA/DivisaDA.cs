/*
 * Loads the full currency list by calling a stored procedure through clsSQL and copying each row
 * of its first result table into a Divisa object.
 */
using Privenex.Operaciones.Modelo;
using BaseDatos;
using System.Collections.Generic;
using System.Data;

namespace Privenex.Operaciones.Datos.DA
{
    public class DivisaDA
    {
        public List<Divisa> Seleccionar()
        {
            clsSQL conexionSql = ConnectionFactory.getInstancia.getConnection();
            conexionSql.InicializarParametros();
            conexionSql.LlamarStoredProcedure("SeleccionarDivisas");

            List<Divisa> listDivisas = new List<Divisa>();
            foreach (DataRow row in conexionSql.DataSet.Tables[0].Rows)
            {
                Divisa divisa = new Divisa();
                // int.Parse throws on a NULL or non-numeric ID, and that exception reaches the
                // caller because this method catches nothing.
                divisa.ID = int.Parse(row["ID"].ToString());
                divisa.Codigo = row["Codigo"].ToString();
                divisa.Nombre = row["Nombre"].ToString();
                divisa.CodigoSIM = row["CodigoSIM"].ToString();
                divisa.NombreSIM = row["NombreSIM"].ToString();
                listDivisas.Add(divisa);
            }
            return listDivisas;

        }
      
      
    }
}
