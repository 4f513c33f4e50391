/*
 * Handles despacho history at item level. It writes item rows tagged with a ConsultaID, reads
 * pending item rows back as HistorialDespachoItemView objects, sends item values with a UsuarioID
 * and EmpresaID to InsertarActualizarDespachoItem, and calls a per-ID state procedure. Each method
 * keeps the same order of calls on the clsSQL object from ConnectionFactory:
 * InicializarParametros, the AgregarParametro calls, LlamarStoredProcedure, then the first table
 * of its DataSet when a value is returned.
 */
using Privenex.Operaciones.Modelo;
using Privenex.Operaciones.Modelo.Vistas;
using BaseDatos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Privenex.Operaciones.Datos.DA
{
    public class HistorialDespachoItemDA
    {
        /// <summary>
        /// Writes a DespachoItems entity, with the ConsultaID passed separately rather than read
        /// from the item. Every field is sent without a null check, and nothing is read back.
        /// </summary>
        public void Insertar(DespachoItems DespachoItem, int ConsultaID)
        {
            clsSQL clsSQL = ConnectionFactory.getInstancia.getConnection();
            clsSQL.InicializarParametros();
            clsSQL.AgregarParametro("NroDespacho", DespachoItem.NroDespacho, ParameterDirection.Input);
            clsSQL.AgregarParametro("NroItem", DespachoItem.NroItem, ParameterDirection.Input);
            clsSQL.AgregarParametro("NroSubItem", DespachoItem.NroSubItem, ParameterDirection.Input);
            clsSQL.AgregarParametro("FechaOficializacion", DespachoItem.FechaOficializacion, ParameterDirection.Input);
            clsSQL.AgregarParametro("FechaVencimiento", DespachoItem.FechaVencimiento, ParameterDirection.Input);
            clsSQL.AgregarParametro("UnidadMedida", DespachoItem.UnidadMedida, ParameterDirection.Input);
            clsSQL.AgregarParametro("NCM", DespachoItem.NCM, ParameterDirection.Input);
            clsSQL.AgregarParametro("Estado", DespachoItem.Estado, ParameterDirection.Input);
            clsSQL.AgregarParametro("Disponible", DespachoItem.Disponible, ParameterDirection.Input);
            clsSQL.AgregarParametro("Declarado", DespachoItem.Declarado, ParameterDirection.Input);
            clsSQL.AgregarParametro("CodProducto", DespachoItem.CodProducto, ParameterDirection.Input);
            clsSQL.AgregarParametro("ConsultaID", ConsultaID, ParameterDirection.Input);
            clsSQL.LlamarStoredProcedure("InsertarHistorialDespachoItem");
        }

        /// <summary>
        /// Runs SeleccionarHistorialDespachosItemsPendientes with no parameters and maps each row
        /// of the first table, in the order returned, to a view wrapping a HistorialDespachosItems.
        /// No rows gives an empty list.
        /// </summary>
        public List<HistorialDespachoItemView> SeleccionarPendientes()
        {
            clsSQL clsSQL = ConnectionFactory.getInstancia.getConnection();
            clsSQL.InicializarParametros();
            clsSQL.LlamarStoredProcedure("SeleccionarHistorialDespachosItemsPendientes");
            List<HistorialDespachoItemView> Lstret = new List<HistorialDespachoItemView>();
            foreach (DataRow dr in clsSQL.DataSet.Tables[0].Rows)
            {
                HistorialDespachoItemView _View = new HistorialDespachoItemView();
                HistorialDespachosItems _HistorialDespachosItem = new HistorialDespachosItems();
                _HistorialDespachosItem.ID = int.Parse(dr["ID"].ToString());
                _HistorialDespachosItem.NroDespacho = dr["NroDespacho"].ToString();
                _HistorialDespachosItem.NroItem = dr["NroItem"].ToString();
                // The column is read as NroSubitem, while Insertar sends NroSubItem. DataRow
                // lookup by name falls back to a case-insensitive match, so the column is found as
                // long as no two columns differ only in letter case.
                _HistorialDespachosItem.NroSubitem = dr["NroSubitem"].ToString();
                DateTime fOficializacion;
                // Dates and the Disponible and Declarado amounts use TryParse. A null column,
                // which ToString turns into an empty string, leaves the property at the new item's
                // value instead of throwing.
                if (DateTime.TryParse(dr["FechaOficializacion"].ToString(), out fOficializacion))
                {
                    _HistorialDespachosItem.FechaOficializacion = fOficializacion;
                }

                DateTime fVencimiento;
                if (DateTime.TryParse(dr["FechaVencimiento"].ToString(), out fVencimiento))
                {
                    _HistorialDespachosItem.FechaVencimiento = fVencimiento;
                }

                _HistorialDespachosItem.UnidadMedida = dr["UnidadMedida"].ToString();
                _HistorialDespachosItem.NCM = dr["NCM"].ToString();
                _HistorialDespachosItem.Estado = dr["Estado"].ToString();

                float disponible;
                if (float.TryParse(dr["Disponible"].ToString(), out disponible))
                {
                    _HistorialDespachosItem.Disponible = disponible;
                }

                float declarado;
                if (float.TryParse(dr["Declarado"].ToString(), out declarado))
                {
                    _HistorialDespachosItem.Declarado = declarado;
                }

                _HistorialDespachosItem.CodProducto = dr["CodProducto"].ToString();

                // ID, Procesado, ConsultaID and the view's Fecha, UsuarioID and EmpresaID use
                // Parse, so a null or malformed value in any of them throws and no list is
                // returned.
                _HistorialDespachosItem.Procesado = bool.Parse(dr["Procesado"].ToString());
                _HistorialDespachosItem.ConsultaID = int.Parse(dr["ConsultaID"].ToString());

                _View.Fecha = DateTime.Parse(dr["Fecha"].ToString());
                _View.UsuarioID = int.Parse(dr["UsuarioID"].ToString());
                _View.EmpresaID = int.Parse(dr["EmpresaID"].ToString());
                _View.HistorialDespachosItem = _HistorialDespachosItem;

                Lstret.Add(_View);
            }
            return Lstret;
        }

        /// <summary>
        /// Takes every value as a separate argument, with non-nullable DateTime and float types, so
        /// the caller must supply a date and an amount. Returns the integer in the first cell of
        /// the first table. It throws if that table has no rows or if the cell is not an integer.
        /// </summary>
        public int Actualizar(string NroDespacho,
            string NroItem,
            string NroSubItem,
            DateTime FechaOficializacion,
            DateTime FechaVencimiento,
            string UnidadMedida,
            string NCM,
            string Estado,
            float Disponible,
            float Declarado,
            string CodProducto,
            int UsuarioID, int EmpresaID)
        {
            clsSQL clsSQL = ConnectionFactory.getInstancia.getConnection();
            clsSQL.InicializarParametros();
            clsSQL.AgregarParametro("NroDespacho", NroDespacho, ParameterDirection.Input);
            clsSQL.AgregarParametro("NroItem", NroItem, ParameterDirection.Input);
            clsSQL.AgregarParametro("NroSubItem", NroSubItem, ParameterDirection.Input);
            clsSQL.AgregarParametro("FechaOficializacion", FechaOficializacion, ParameterDirection.Input);
            clsSQL.AgregarParametro("FechaVencimiento", FechaVencimiento, ParameterDirection.Input);
            clsSQL.AgregarParametro("UnidadMedida", UnidadMedida, ParameterDirection.Input);
            clsSQL.AgregarParametro("NCM", NCM, ParameterDirection.Input);
            clsSQL.AgregarParametro("Estado", Estado, ParameterDirection.Input);
            clsSQL.AgregarParametro("Disponible", Disponible, ParameterDirection.Input);
            clsSQL.AgregarParametro("Declarado", Declarado, ParameterDirection.Input);
            clsSQL.AgregarParametro("CodProducto", CodProducto, ParameterDirection.Input);
            clsSQL.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            clsSQL.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            clsSQL.LlamarStoredProcedure("InsertarActualizarDespachoItem");
            return int.Parse(clsSQL.DataSet.Tables[0].Rows[0][0].ToString());
        }


        /// <summary>
        /// Sends only the item row's ID to ActualizarEstadoHistorialDespachoItem and reads no
        /// result.
        /// </summary>
        public void ActualizarEstado(int ID)
        {
            clsSQL clsSQL = ConnectionFactory.getInstancia.getConnection();
            clsSQL.InicializarParametros();
            clsSQL.AgregarParametro("ID", ID, ParameterDirection.Input);
            clsSQL.LlamarStoredProcedure("ActualizarEstadoHistorialDespachoItem");
        }

        private CultureInfo CulturaEspañol = new CultureInfo("es-ES");
    }
}
