/*
 * Moves despacho history records between the HistorialDespachos entity and SQL stored procedures,
 * using a clsSQL object obtained from ConnectionFactory. Every method follows the same order of
 * calls: get the connection, call InicializarParametros, add named input parameters, call
 * LlamarStoredProcedure, and read the first table of clsSQL.DataSet when a result is needed. The
 * two Insertar overloads write a history row tagged with a ConsultaID. SeleccionarPendientes reads
 * rows back as views that also carry Fecha, UsuarioID and EmpresaID. ActualizarDespacho sends an
 * entity plus a UsuarioID and EmpresaID pair to InsertarActualizarDespacho and returns the integer
 * it yields, and ActualizarEstadoHistorialDespacho acts on a single row by ID.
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
    public class HistorialDespachoDA
    {
        #region Insertar
        /// <summary>
        /// Sends the entity's fields to InsertarHistorialDespachos, including Procesado, which the
        /// field-by-field overload does not send. Nothing is read back, so the caller gets no ID
        /// for the new row.
        /// </summary>
        public void Insertar(HistorialDespachos historialDespacho)
        {
            try
            {
                // InicializarParametros is called before the first AgregarParametro, the same
                // order every method here keeps.
                clsSQL clsSQL = ConnectionFactory.getInstancia.getConnection();
                clsSQL.InicializarParametros();
                clsSQL.AgregarParametro("CUIT_DESPACHANTE", historialDespacho.CUIT_DESPACHANTE, ParameterDirection.Input);
                clsSQL.AgregarParametro("CUIT_IMPOEXPO", historialDespacho.CUIT_IMPOEXPO, ParameterDirection.Input);
                clsSQL.AgregarParametro("VIA", historialDespacho.VIA, ParameterDirection.Input);
                // Nullable fields are added only when they hold a value. For a null, the parameter
                // is left out altogether, so the stored procedure handles the missing parameter by
                // its own rules instead of receiving a null. Example: a null FECHA_OFICIALIZACION
                // means no FECHA_OFICIALIZACION parameter is sent at all.
                if (historialDespacho.FECHA_OFICIALIZACION != null)
                {
                    clsSQL.AgregarParametro("FECHA_OFICIALIZACION", historialDespacho.FECHA_OFICIALIZACION, ParameterDirection.Input);
                }

                if (historialDespacho.FechaEstado != null)
                {
                    clsSQL.AgregarParametro("FechaEstado", historialDespacho.FechaEstado, ParameterDirection.Input);
                }


                // Reference-type fields such as strings are always sent, whether or not they are
                // null. Only the nullable value-type fields are filtered.
                clsSQL.AgregarParametro("NroDespacho", historialDespacho.NroDespacho, ParameterDirection.Input);
                clsSQL.AgregarParametro("Estado", historialDespacho.Estado, ParameterDirection.Input);
                clsSQL.AgregarParametro("CANAL", historialDespacho.CANAL, ParameterDirection.Input);
                clsSQL.AgregarParametro("VENDEDOR", historialDespacho.VENDEDOR, ParameterDirection.Input);
                clsSQL.AgregarParametro("CondicionVenta", historialDespacho.CondicionVenta, ParameterDirection.Input);
                clsSQL.AgregarParametro("DescripcionCondicionVenta", historialDespacho.DescripcionCondicionVenta, ParameterDirection.Input);
                // The amount is optional but its currency is not. With FOB null and FOB_MONEDA
                // set, only FOB_MONEDA reaches the procedure. FLETE and SEGURO follow the same
                // pairing below.
                if (historialDespacho.FOB != null)
                {
                    clsSQL.AgregarParametro("FOB", historialDespacho.FOB, ParameterDirection.Input);
                }
                clsSQL.AgregarParametro("FOB_MONEDA", historialDespacho.FOB_MONEDA, ParameterDirection.Input);
                if (historialDespacho.FLETE != null)
                {
                    clsSQL.AgregarParametro("FLETE", historialDespacho.FLETE, ParameterDirection.Input);
                }
                clsSQL.AgregarParametro("FLETE_MONEDA", historialDespacho.FLETE_MONEDA, ParameterDirection.Input);
                if (historialDespacho.SEGURO != null)
                {
                    clsSQL.AgregarParametro("SEGURO", historialDespacho.SEGURO, ParameterDirection.Input);
                }
                clsSQL.AgregarParametro("SEGURO_MONEDA", historialDespacho.SEGURO_MONEDA, ParameterDirection.Input);
                clsSQL.AgregarParametro("AGENTE_TRANSPORTE", historialDespacho.AGENTE_TRANSPORTE, ParameterDirection.Input);
                clsSQL.AgregarParametro("NUMERO_TRANSPORTE", historialDespacho.NUMERO_TRANSPORTE, ParameterDirection.Input);
                clsSQL.AgregarParametro("DOCUMENTO_TRANSPORTE", historialDespacho.DOCUMENTO_TRANSPORTE, ParameterDirection.Input);
                // The package count and the two weights are each skipped independently, so any
                // subset of the three may be sent.
                if (historialDespacho.TOTAL_BULTOS != null)
                {
                    clsSQL.AgregarParametro("TOTAL_BULTOS", historialDespacho.TOTAL_BULTOS, ParameterDirection.Input);
                }
                if (historialDespacho.PESO_BRUTO != null)
                {
                    clsSQL.AgregarParametro("PESO_BRUTO", historialDespacho.PESO_BRUTO, ParameterDirection.Input);
                }
                if (historialDespacho.PESO_GUIA != null)
                {
                    clsSQL.AgregarParametro("PESO_GUIA", historialDespacho.PESO_GUIA, ParameterDirection.Input);
                }

                // ConsultaID and Procesado are always sent. SeleccionarPendientes later reads both
                // columns with Parse rather than TryParse, so the stored values must be readable
                // as an int and a bool.
                clsSQL.AgregarParametro("ConsultaID", historialDespacho.ConsultaID, ParameterDirection.Input);
                clsSQL.AgregarParametro("Procesado", historialDespacho.Procesado, ParameterDirection.Input);
                clsSQL.AgregarParametro("DescripcionDespachante", historialDespacho.DescripcionDespachante, ParameterDirection.Input);
                clsSQL.AgregarParametro("DescripcionImpoExpo", historialDespacho.DescripcionImpoExpo, ParameterDirection.Input);
                clsSQL.AgregarParametro("Destinacion", historialDespacho.Destinacion, ParameterDirection.Input);
                if (historialDespacho.FechaArribo != null)
                {
                    clsSQL.AgregarParametro("FechaArribo", historialDespacho.FechaArribo, ParameterDirection.Input);
                }

                clsSQL.AgregarParametro("Manifiesto", historialDespacho.Manifiesto, ParameterDirection.Input);
                clsSQL.AgregarParametro("MedioTransporte", historialDespacho.MedioTransporte,     ParameterDirection.Input);
                clsSQL.AgregarParametro("Tipo", historialDespacho.Tipo, ParameterDirection.Input);
                if (historialDespacho.VencimientoTemporal != null)
                {
                    clsSQL.AgregarParametro("VencimientoTemporal", historialDespacho.VencimientoTemporal, ParameterDirection.Input);
                }

                clsSQL.AgregarParametro("MotivoDeAnulacion", historialDespacho.MotivoDeAnulacion, ParameterDirection.Input);
                // The procedure runs as the last step. An exception from any AgregarParametro call
                // or from the procedure reaches the catch below and is rethrown to the caller.
                clsSQL.LlamarStoredProcedure("InsertarHistorialDespachos");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Same insert as the entity overload, taking the fields one by one. It sends no Procesado,
        /// so the procedure's default decides the flag. Exceptions propagate directly with their
        /// stack trace intact.
        /// </summary>
        public void Insertar(string CUIT_DESPACHANTE,
            string CUIT_IMPOEXPO,
            string VIA,
            DateTime? FECHA_OFICIALIZACION,
            string NroDespacho,
            string CANAL,
            string VENDEDOR,
            string CondicionVenta,
            string DescripcionCondicionVenta,
            float? FOB,
            string FOB_MONEDA,
            float? FLETE,
            string FLETE_MONEDA,
            float? SEGURO,
            string SEGURO_MONEDA,
            string AGENTE_TRANSPORTE,
            string NUMERO_TRANSPORTE,
            string DOCUMENTO_TRANSPORTE,
            float? TOTAL_BULTOS,
            float? PESO_BRUTO,
            float? PESO_GUIA,
            int ConsultaID,
            string DescripcionDespachante,
            string DescripcionImpoExpo,
            DateTime? FechaEstado,
            string Estado,
            string Destinacion,
            DateTime? FechaArribo,
            string Manifiesto,
            string MedioTransporte,
            int Tipo,
            DateTime? VencimientoTemporal,
            string MotivoDeAnulacion
            )
        {
            // Uses the same parameter names and the same null-skipping as the entity overload, so
            // both reach InsertarHistorialDespachos in the same shape apart from Procesado; a
            // renamed parameter must be changed in both. The signature order differs from the
            // order parameters are added: FechaEstado and Estado are the 25th and 26th arguments
            // but are sent right after FECHA_OFICIALIZACION and NroDespacho.
            clsSQL clsSQL = ConnectionFactory.getInstancia.getConnection();
            clsSQL.InicializarParametros();
            clsSQL.AgregarParametro("CUIT_DESPACHANTE", CUIT_DESPACHANTE, ParameterDirection.Input);
            clsSQL.AgregarParametro("CUIT_IMPOEXPO", CUIT_IMPOEXPO, ParameterDirection.Input);
            clsSQL.AgregarParametro("VIA", VIA, ParameterDirection.Input);
            if (FECHA_OFICIALIZACION != null)
            {
                clsSQL.AgregarParametro("FECHA_OFICIALIZACION", FECHA_OFICIALIZACION, ParameterDirection.Input);
            }

            if (FechaEstado != null)
            {
                clsSQL.AgregarParametro("FechaEstado", FechaEstado, ParameterDirection.Input);
            }


            clsSQL.AgregarParametro("NroDespacho", NroDespacho, ParameterDirection.Input);
            clsSQL.AgregarParametro("Estado", Estado, ParameterDirection.Input);
            clsSQL.AgregarParametro("CANAL", CANAL, ParameterDirection.Input);
            clsSQL.AgregarParametro("VENDEDOR", VENDEDOR, ParameterDirection.Input);
            clsSQL.AgregarParametro("CondicionVenta", CondicionVenta, ParameterDirection.Input);
            clsSQL.AgregarParametro("DescripcionCondicionVenta", DescripcionCondicionVenta, ParameterDirection.Input);
            if (FOB != null)
            {
                clsSQL.AgregarParametro("FOB", FOB, ParameterDirection.Input);
            }
            clsSQL.AgregarParametro("FOB_MONEDA", FOB_MONEDA, ParameterDirection.Input);
            if (FLETE != null)
            {
                clsSQL.AgregarParametro("FLETE", FLETE, ParameterDirection.Input);
            }
            clsSQL.AgregarParametro("FLETE_MONEDA", FLETE_MONEDA, ParameterDirection.Input);
            if (SEGURO != null)
            {
                clsSQL.AgregarParametro("SEGURO", SEGURO, ParameterDirection.Input);
            }
            clsSQL.AgregarParametro("SEGURO_MONEDA", SEGURO_MONEDA, ParameterDirection.Input);
            clsSQL.AgregarParametro("AGENTE_TRANSPORTE", AGENTE_TRANSPORTE, ParameterDirection.Input);
            clsSQL.AgregarParametro("NUMERO_TRANSPORTE", NUMERO_TRANSPORTE, ParameterDirection.Input);
            clsSQL.AgregarParametro("DOCUMENTO_TRANSPORTE", DOCUMENTO_TRANSPORTE, ParameterDirection.Input);
            if (TOTAL_BULTOS != null)
            {
                clsSQL.AgregarParametro("TOTAL_BULTOS", TOTAL_BULTOS, ParameterDirection.Input);
            }

            if (PESO_BRUTO != null)
            {
                clsSQL.AgregarParametro("PESO_BRUTO", PESO_BRUTO, ParameterDirection.Input);
            }
            if (PESO_GUIA != null)
            {
                clsSQL.AgregarParametro("PESO_GUIA", PESO_GUIA, ParameterDirection.Input);
            }

            // ConsultaID and Tipo are non-nullable ints in this overload, so they are always sent.
            // A value of 0 is sent as 0, not omitted.
            clsSQL.AgregarParametro("ConsultaID", ConsultaID, ParameterDirection.Input);
            clsSQL.AgregarParametro("DescripcionDespachante", DescripcionDespachante, ParameterDirection.Input);
            clsSQL.AgregarParametro("DescripcionImpoExpo", DescripcionImpoExpo, ParameterDirection.Input);
            clsSQL.AgregarParametro("Destinacion", Destinacion, ParameterDirection.Input);
            if (FechaArribo != null)
            {
                clsSQL.AgregarParametro("FechaArribo", FechaArribo, ParameterDirection.Input);
            }

            clsSQL.AgregarParametro("Manifiesto", Manifiesto, ParameterDirection.Input);
            clsSQL.AgregarParametro("MedioTransporte", MedioTransporte, ParameterDirection.Input);
            clsSQL.AgregarParametro("Tipo", Tipo, ParameterDirection.Input);
            if (VencimientoTemporal != null)
            {
                clsSQL.AgregarParametro("VencimientoTemporal", VencimientoTemporal, ParameterDirection.Input);
            }

            clsSQL.AgregarParametro("MotivoDeAnulacion", MotivoDeAnulacion, ParameterDirection.Input);
            clsSQL.LlamarStoredProcedure("InsertarHistorialDespachos");
        }
        #endregion

        #region Seleccionar 

        /// <summary>
        /// Runs SeleccionarHistorialDespachosPendientes with no parameters and turns each row of
        /// its first result table into a HistorialDespachoView, keeping the procedure's row order.
        /// No rows gives an empty list. Which rows count as pending is decided by the procedure,
        /// not here.
        /// </summary>
        public List<HistorialDespachoView> SeleccionarPendientes()
        {
            clsSQL clsSQL = ConnectionFactory.getInstancia.getConnection();
            clsSQL.InicializarParametros();
            clsSQL.LlamarStoredProcedure("SeleccionarHistorialDespachosPendientes");
            List<HistorialDespachoView> Lstret = new List<HistorialDespachoView>();
            // Tables[0] is read straight after the call, so if the DataSet holds no table this
            // index throws instead of yielding an empty list.
            foreach (DataRow dr in clsSQL.DataSet.Tables[0].Rows)
            {
                HistorialDespachoView _View = new HistorialDespachoView();
                HistorialDespachos _HistorialDespacho = new HistorialDespachos();
                // ID, ConsultaID, Procesado and the view's Fecha, UsuarioID and EmpresaID use
                // Parse. A null column, which ToString turns into an empty string, or a malformed
                // value therefore throws and aborts the whole list, not just that row.
                _HistorialDespacho.ID = int.Parse(dr["ID"].ToString());

                // Text columns are copied through ToString, so a null column becomes an empty
                // string rather than null.
                _HistorialDespacho.CUIT_DESPACHANTE = dr["CUIT_DESPACHANTE"].ToString();
                _HistorialDespacho.CUIT_IMPOEXPO = dr["CUIT_IMPOEXPO"].ToString();
                _HistorialDespacho.VIA = dr["VIA"].ToString();

                DateTime fOficializacion;
                // Optional dates use TryParse. A DBNull column gives an empty string, parsing
                // fails, and the property keeps the value the new entity started with. ToString
                // and TryParse both use the current culture, so the column's formatted date is
                // read back under the same rules.
                if (DateTime.TryParse(dr["FECHA_OFICIALIZACION"].ToString(), out fOficializacion))
                {
                    _HistorialDespacho.FECHA_OFICIALIZACION = fOficializacion;
                }

                DateTime fEstado;
                if (DateTime.TryParse(dr["FechaEstado"].ToString(), out fEstado))
                {
                    _HistorialDespacho.FechaEstado = fEstado;
                }

                _HistorialDespacho.NroDespacho = dr["NroDespacho"].ToString();
                _HistorialDespacho.CANAL = dr["CANAL"].ToString();
                _HistorialDespacho.Estado = dr["Estado"].ToString();
                _HistorialDespacho.VENDEDOR = dr["VENDEDOR"].ToString();
                _HistorialDespacho.CondicionVenta = dr["CondicionVenta"].ToString();
                _HistorialDespacho.DescripcionCondicionVenta = dr["DescripcionCondicionVenta"].ToString();

                // The currency is read on its own, so a row can yield a currency while the amount
                // stays unset. This matches how Insertar can send a currency without its amount.
                _HistorialDespacho.FOB_MONEDA = dr["FOB_MONEDA"].ToString();
                float fob;
                // Example: a FOB column holding 1250.5 is formatted and re-parsed as the float
                // 1250.5, while a null column leaves FOB unset. The value passes through float, so
                // a column with more digits than a float holds may come back rounded.
                if (float.TryParse(dr["FOB"].ToString(), out fob))
                {
                    _HistorialDespacho.FOB = fob;
                }
                _HistorialDespacho.FLETE_MONEDA = dr["FLETE_MONEDA"].ToString();
                float flete;
                if (float.TryParse(dr["FLETE"].ToString(), out flete))
                {
                    _HistorialDespacho.FLETE = flete;
                }
                _HistorialDespacho.SEGURO_MONEDA = dr["SEGURO_MONEDA"].ToString();
                float seguro;
                if (float.TryParse(dr["SEGURO"].ToString(), out seguro))
                {
                    _HistorialDespacho.SEGURO = seguro;
                }

                _HistorialDespacho.AGENTE_TRANSPORTE = dr["AGENTE_TRANSPORTE"].ToString();
                _HistorialDespacho.NUMERO_TRANSPORTE = dr["NUMERO_TRANSPORTE"].ToString();
                _HistorialDespacho.DOCUMENTO_TRANSPORTE = dr["DOCUMENTO_TRANSPORTE"].ToString();
                float totalBultos;
                if (float.TryParse(dr["TOTAL_BULTOS"].ToString(), out totalBultos))
                {
                    _HistorialDespacho.TOTAL_BULTOS = totalBultos;
                }

                float pesoBruto;
                if (float.TryParse(dr["PESO_BRUTO"].ToString(), out pesoBruto))
                {
                    _HistorialDespacho.PESO_BRUTO = pesoBruto;
                }
                float pesoGuia;
                if (float.TryParse(dr["PESO_GUIA"].ToString(), out pesoGuia))
                {
                    _HistorialDespacho.PESO_GUIA = pesoGuia;
                }

                _HistorialDespacho.Destinacion = dr["Destinacion"].ToString();


                DateTime fechaArribo;
                if (DateTime.TryParse(dr["FechaArribo"].ToString(), out fechaArribo))
                {
                    _HistorialDespacho.FechaArribo = fechaArribo;
                }

                _HistorialDespacho.Manifiesto = dr["Manifiesto"].ToString();
                _HistorialDespacho.MedioTransporte = dr["MedioTransporte"].ToString();
                _HistorialDespacho.MotivoDeAnulacion = dr["MotivoDeAnulacion"].ToString();

                int tipo;
                // Tipo uses TryParse here, although the field-by-field Insertar takes it as a
                // plain int. An unreadable value leaves Tipo at the new entity's value.
                if (int.TryParse(dr["Tipo"].ToString(), out tipo))
                {
                    _HistorialDespacho.Tipo = tipo;
                }

                DateTime vencimietoTemporal;
                if (DateTime.TryParse(dr["VencimientoTemporal"].ToString(), out vencimietoTemporal))
                {
                    _HistorialDespacho.VencimientoTemporal = vencimietoTemporal;
                }


                _HistorialDespacho.ConsultaID = int.Parse(dr["ConsultaID"].ToString());
                // bool.Parse accepts only the words True or False, in any letter case. A boolean
                // column parses, while text such as 1 or 0, or a null, throws.
                _HistorialDespacho.Procesado = bool.Parse(dr["Procesado"].ToString());
                _HistorialDespacho.DescripcionDespachante = dr["DescripcionDespachante"].ToString();
                _HistorialDespacho.DescripcionImpoExpo = dr["DescripcionImpoExpo"].ToString();

                // The entity goes inside the view, while Fecha, UsuarioID and EmpresaID from the
                // same row sit on the view itself. UsuarioID and EmpresaID are the same pair
                // ActualizarDespacho takes alongside an entity.
                _View.HistorialDespachos = _HistorialDespacho;
                _View.Fecha = DateTime.Parse(dr["Fecha"].ToString());
                _View.UsuarioID = int.Parse(dr["UsuarioID"].ToString());
                _View.EmpresaID = int.Parse(dr["EmpresaID"].ToString());
                Lstret.Add(_View);
            }
            return Lstret;
        }

        #endregion

        #region Actualizar
        /// <summary>
        /// Sends the entity together with UsuarioID and EmpresaID to InsertarActualizarDespacho.
        /// Unlike Insertar, every nullable field is passed unconditionally, so a null value goes to
        /// AgregarParametro instead of the parameter being left out. ConsultaID and Procesado are
        /// not sent.
        /// </summary>
        public int ActualizarDespacho(HistorialDespachos HistorialDespacho, int UsuarioID, int EmpresaID)
        {
            clsSQL clsSQL = ConnectionFactory.getInstancia.getConnection();
            clsSQL.InicializarParametros();
            clsSQL.AgregarParametro("CUIT_DESPACHANTE", HistorialDespacho.CUIT_DESPACHANTE, ParameterDirection.Input);
            clsSQL.AgregarParametro("CUIT_IMPOEXPO", HistorialDespacho.CUIT_IMPOEXPO, ParameterDirection.Input);
            clsSQL.AgregarParametro("VIA", HistorialDespacho.VIA, ParameterDirection.Input);
            clsSQL.AgregarParametro("FECHA_OFICIALIZACION", HistorialDespacho.FECHA_OFICIALIZACION, ParameterDirection.Input);
            clsSQL.AgregarParametro("NroDespacho", HistorialDespacho.NroDespacho, ParameterDirection.Input);
            clsSQL.AgregarParametro("CANAL", HistorialDespacho.CANAL, ParameterDirection.Input);
            clsSQL.AgregarParametro("Estado", HistorialDespacho.Estado, ParameterDirection.Input);
            clsSQL.AgregarParametro("VENDEDOR", HistorialDespacho.VENDEDOR, ParameterDirection.Input);
            clsSQL.AgregarParametro("DescripcionCondicionVenta", HistorialDespacho.DescripcionCondicionVenta, ParameterDirection.Input);
            clsSQL.AgregarParametro("CondicionVenta", HistorialDespacho.CondicionVenta, ParameterDirection.Input);
            clsSQL.AgregarParametro("FOB", HistorialDespacho.FOB, ParameterDirection.Input);
            clsSQL.AgregarParametro("FOB_MONEDA", HistorialDespacho.FOB_MONEDA, ParameterDirection.Input);
            clsSQL.AgregarParametro("FLETE", HistorialDespacho.FLETE, ParameterDirection.Input);
            clsSQL.AgregarParametro("FLETE_MONEDA", HistorialDespacho.FLETE_MONEDA, ParameterDirection.Input);
            clsSQL.AgregarParametro("SEGURO", HistorialDespacho.SEGURO, ParameterDirection.Input);
            clsSQL.AgregarParametro("SEGURO_MONEDA", HistorialDespacho.SEGURO_MONEDA, ParameterDirection.Input);
            clsSQL.AgregarParametro("AGENTE_TRANSPORTE", HistorialDespacho.AGENTE_TRANSPORTE, ParameterDirection.Input);
            clsSQL.AgregarParametro("NUMERO_TRANSPORTE", HistorialDespacho.NUMERO_TRANSPORTE, ParameterDirection.Input);
            clsSQL.AgregarParametro("DOCUMENTO_TRANSPORTE", HistorialDespacho.DOCUMENTO_TRANSPORTE, ParameterDirection.Input);
            clsSQL.AgregarParametro("TOTAL_BULTOS", HistorialDespacho.TOTAL_BULTOS, ParameterDirection.Input);
            clsSQL.AgregarParametro("PESO_BRUTO", HistorialDespacho.PESO_BRUTO, ParameterDirection.Input);
            clsSQL.AgregarParametro("PESO_GUIA", HistorialDespacho.PESO_GUIA, ParameterDirection.Input);
            clsSQL.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            clsSQL.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            clsSQL.AgregarParametro("DescripcionDespachante", HistorialDespacho.DescripcionDespachante, ParameterDirection.Input);
            clsSQL.AgregarParametro("DescripcionImpoExpo", HistorialDespacho.DescripcionImpoExpo, ParameterDirection.Input);


            clsSQL.AgregarParametro("Destinacion", HistorialDespacho.Destinacion, ParameterDirection.Input);
            clsSQL.AgregarParametro("FechaArribo", HistorialDespacho.FechaArribo, ParameterDirection.Input);
            clsSQL.AgregarParametro("Manifiesto", HistorialDespacho.Manifiesto, ParameterDirection.Input);
            clsSQL.AgregarParametro("MedioTransporte", HistorialDespacho.MedioTransporte, ParameterDirection.Input);
            clsSQL.AgregarParametro("MotivoDeAnulacion", HistorialDespacho.MotivoDeAnulacion, ParameterDirection.Input);
            clsSQL.AgregarParametro("Tipo", HistorialDespacho.Tipo, ParameterDirection.Input);
            clsSQL.AgregarParametro("VencimientoTemporal", HistorialDespacho.VencimientoTemporal, ParameterDirection.Input);



            clsSQL.LlamarStoredProcedure("InsertarActualizarDespacho");
            // Tables[0].Rows[0][0] must exist and format as an integer. An empty result throws
            // IndexOutOfRangeException, and a null or non-numeric cell throws FormatException.
            // Example: a cell holding 42 returns 42.
            return int.Parse(clsSQL.DataSet.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// Passes only the row ID to ActualizarEstadoHistorialDespacho and reads no result, so the
        /// caller cannot tell from here whether any row matched. The change made is whatever that
        /// procedure does.
        /// </summary>
        public void ActualizarEstadoHistorialDespacho(int ID)
        {
            clsSQL clsSQL = ConnectionFactory.getInstancia.getConnection();
            clsSQL.InicializarParametros();
            clsSQL.AgregarParametro("ID", ID, ParameterDirection.Input);
            clsSQL.LlamarStoredProcedure("ActualizarEstadoHistorialDespacho");

        }
        #endregion

        private CultureInfo CulturaEspañol = new CultureInfo("es-ES");
    }
}
