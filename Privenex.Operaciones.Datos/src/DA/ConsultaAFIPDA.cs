/*
 * Stores and reads ConsultaAFIP records through stored procedures, using the clsSQL helper
 * returned by ConnectionFactory. Each public method takes that helper, calls
 * InicializarParametros, adds its input parameters, runs one procedure with LlamarStoredProcedure
 * and then reads the first table of sql.DataSet. Insertar returns the first cell as an integer.
 * SeleccionarPendientes and SeleccionarPorID turn rows into objects through LlenarObjeto, and
 * SeleccionarUltimaFecha reads a single date. ConsultaAFIPProcesada passes an ID and reads nothing
 * back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Privenex.Operaciones.Datos;
using Privenex.Operaciones.Modelo;
using BaseDatos;

namespace Privenex.Operaciones.Datos.DA
{
    public class ConsultaAFIPDA
    {
       /// <summary>
       /// The result is the first column of the first row of the procedure's first table. An empty
       /// result set makes the Rows[0] lookup throw, and a non-numeric value makes int.Parse throw;
       /// neither is caught here.
       /// </summary>
       public int Insertar(int UsuarioID, int EmpresaID, string XML, int Tipo, DateTime? FechaDesde, DateTime? FechaHasta
            , string CuitDespachante, string CuitImpoExpo)
        {
            clsSQL sql = ConnectionFactory.getInstancia.getConnection();
            // Every method in this class calls this on the helper before adding parameters for its
            // procedure.
            sql.InicializarParametros();
            sql.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            sql.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            sql.AgregarParametro("XML", XML, ParameterDirection.Input);
            sql.AgregarParametro("Tipo", Tipo, ParameterDirection.Input);
            sql.AgregarParametro("FechaDesde", FechaDesde, ParameterDirection.Input);
            sql.AgregarParametro("FechaHasta", FechaHasta, ParameterDirection.Input);
            sql.AgregarParametro("CuitDespachante", CuitDespachante, ParameterDirection.Input);
            sql.AgregarParametro("CuitImpoExpo", CuitImpoExpo, ParameterDirection.Input);

            sql.LlamarStoredProcedure("InsertarConsultaAFIP");
            // Worked example: if the procedure's first cell holds 57, ToString gives "57" and
            // int.Parse returns 57.
            return int.Parse(sql.DataSet.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// A null TipoID is passed on as the Tipo parameter unchanged. No matching rows gives an
        /// empty list, never null.
        /// </summary>
        public List<ConsultaAFIP> SeleccionarPendientes(int? TipoID)
        {
            clsSQL sql = ConnectionFactory.getInstancia.getConnection();
            sql.InicializarParametros();
            sql.AgregarParametro("Tipo", TipoID, ParameterDirection.Input);
            sql.LlamarStoredProcedure("SeleccionarConsultasAFIPPendientes");
            List<ConsultaAFIP> Items = new List<ConsultaAFIP>();
            foreach (DataRow r in sql.DataSet.Tables[0].Rows)
            {
                Items.Add(LlenarObjeto(r));
            }
            return Items;
        }

        public void ConsultaAFIPProcesada(int ID)
        {
            clsSQL sql = ConnectionFactory.getInstancia.getConnection();
            sql.InicializarParametros();
            sql.AgregarParametro("ID", ID, ParameterDirection.Input);
            sql.LlamarStoredProcedure("ConsultaAFIPProcesada");
        }

        /// <summary>
        /// Returns null when the procedure yields no rows. If it yields several, only the first is
        /// mapped.
        /// </summary>
        public ConsultaAFIP SeleccionarPorID(int ID)
        {
            clsSQL sql = ConnectionFactory.getInstancia.getConnection();
            sql.InicializarParametros();
            sql.AgregarParametro("ID", ID, ParameterDirection.Input);
            sql.LlamarStoredProcedure("SeleccionarConsultaAFIP");
            if (sql.DataSet.Tables[0].Rows.Count > 0)
            {
                return LlenarObjeto(sql.DataSet.Tables[0].Rows[0]);
            }
            else return null;
        }

        /// <summary>
        /// CuitDespachante, CuitImpoExpo and XML are read without a DBNull check, so a DBNull
        /// becomes an empty string. Every other column keeps the ConsultaAFIP default when it is
        /// DBNull. Values go through their text form, so DateTime.Parse relies on current-culture
        /// formatting. A bit column Procesado of 1 gives "True", which bool.Parse turns into true.
        /// </summary>
        private ConsultaAFIP LlenarObjeto(DataRow Fila)
        {
            ConsultaAFIP item = new ConsultaAFIP();
            item.CuitDespachante = Fila["CuitDespachante"].ToString();
            item.CuitImpoExpo = Fila["CuitImpoExpo"].ToString();
            if (!Convert.IsDBNull(Fila["Fecha"]))
            {
                item.Fecha = DateTime.Parse(Fila["Fecha"].ToString());
            }
            if (!Convert.IsDBNull(Fila["FechaDesde"]))
            {
                item.FechaDesde = DateTime.Parse(Fila["FechaDesde"].ToString());
            }
            if (!Convert.IsDBNull(Fila["FechaHasta"]))
            {
                item.FechaHasta = DateTime.Parse(Fila["FechaHasta"].ToString());
            }
            if (!Convert.IsDBNull(Fila["ID"]))
            {
                item.ID = int.Parse(Fila["ID"].ToString());
            }
            if (!Convert.IsDBNull(Fila["Procesado"]))
            {
                item.Procesado = bool.Parse(Fila["Procesado"].ToString());
            }
            if (!Convert.IsDBNull(Fila["TipoConsultaAFIP_ID"]))
            {
                // The TipoConsultaAFIP_ID column fills the Tipo property.
                item.Tipo = int.Parse(Fila["TipoConsultaAFIP_ID"].ToString());
            }
            if (!Convert.IsDBNull(Fila["UsuarioID"]))
            {
                item.UsuarioID = int.Parse(Fila["UsuarioID"].ToString());
            }
            item.XML = Fila["XML"].ToString();
            return item;
        }

        /// <summary>
        /// Returns null only when there are no rows. A row whose first cell is DBNull turns into an
        /// empty string, and DateTime.Parse throws on it.
        /// </summary>
        public DateTime? SeleccionarUltimaFecha(int UsuarioID)
        {
            clsSQL sql = ConnectionFactory.getInstancia.getConnection();
            sql.InicializarParametros();
            sql.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            sql.LlamarStoredProcedure("SeleccionarUltimaFechaConsultaAFIP");
            if (sql.DataSet.Tables[0].Rows.Count > 0)
            {
                return DateTime.Parse(sql.DataSet.Tables[0].Rows[0][0].ToString());
            }
            else
            {
                return null;
            }
        }

    }
}
