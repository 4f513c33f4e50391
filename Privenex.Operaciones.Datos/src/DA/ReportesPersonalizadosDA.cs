/*
 * Reads and writes ReportesPersonalizados records and runs a report for an ID and a date range.
 * Each method uses one stored procedure over a new SqlConnection built from the ConnectionFactory
 * connection string. SelectFirstBy and selectAll map reader rows into objects: selectAll through
 * loadReportesPersonalizados, SelectFirstBy with the same mapping written inline. Insert and
 * UpDate send an object's fields as parameters, and getConsultaReportesPersonalizados fills a
 * DataTable. Failures are logged and reported as null for reads and -1 for writes, so callers
 * check those values instead of catching exceptions.
 */
using System;
using System.Collections.Generic;

using System.Data.SqlClient;
using System.Data;
using Privenex.Operaciones.Modelo;
using Privenex.Operaciones.Datos;

using BaseDatos;
using System.Data.Entity;
using System.Data.Entity.Validation;
using Privenex.Operaciones.Datos.DA;
using Privenex.Util.Log;

namespace Privenex.Operaciones.Datos.DA
{
    public class ReportesPersonalizadosDA
    {
        /// <summary>
        /// Returns the first row for the given ID, or null both when no row comes back and when an
        /// exception is logged. The 10-second timeout is short compared with the 90 seconds used
        /// for running a report.
        /// </summary>
        public ReportesPersonalizados SelectFirstBy(int id)
        {
            SqlDataReader dr = null;
            ReportesPersonalizados d = null;
            try
            {
                clsSQL conn = ConnectionFactory.getInstancia.getConnection();

                using (var connection = new SqlConnection(conn.ConnectionString))
                using (var command = new SqlCommand())
                {
                    connection.Open();

                    command.Connection = connection;
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "LoadDynamicallyReportesPersonalizados";

                    command.CommandTimeout = 10;

                    command.Parameters.AddWithValue("@ID", id);




                    // Every column parameter other than @ID is sent as DBNull, so only the ID
                    // carries a value to the procedure.
                    command.Parameters.AddWithValue("@CreadoPor", System.DBNull.Value);
                    command.Parameters.AddWithValue("@Creadoel", System.DBNull.Value);
                    command.Parameters.AddWithValue("@ModificadoPor", System.DBNull.Value);
                    command.Parameters.AddWithValue("@ModificadoEl", System.DBNull.Value);
                    command.Parameters.AddWithValue("@Nombre", System.DBNull.Value);
                    command.Parameters.AddWithValue("@Campos", System.DBNull.Value);
                    command.Parameters.AddWithValue("@Notas", System.DBNull.Value);

                    dr = command.ExecuteReader();
                    // Only the first row is read; any further rows are ignored.
                    if (dr.Read())
                    {
                        d = new ReportesPersonalizados();

                        if (!Convert.IsDBNull(dr["ID"]))
                            d.ID = System.Convert.ToInt32(dr["ID"]);
                        if (!Convert.IsDBNull(dr["CreadoPor"]))
                            d.CreadoPor = System.Convert.ToInt32(dr["CreadoPor"]);
                        if (!Convert.IsDBNull(dr["Creadoel"]))
                            d.Creadoel = System.Convert.ToDateTime(dr["Creadoel"]);
                        if (!Convert.IsDBNull(dr["ModificadoPor"]))
                            d.ModificadoPor = System.Convert.ToInt32(dr["ModificadoPor"]);
                        if (!Convert.IsDBNull(dr["ModificadoEl"]))
                            d.ModificadoEl = System.Convert.ToDateTime(dr["ModificadoEl"]);
                        if (!Convert.IsDBNull(dr["Nombre"]))
                            d.Nombre = dr["Nombre"].ToString();
                        if (!Convert.IsDBNull(dr["Campos"]))
                            d.Campos = dr["Campos"].ToString();
                        if (!Convert.IsDBNull(dr["Notas"]))
                            d.Notas = dr["Notas"].ToString();

                    }

                    return d;
                }

            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return null;

            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }

        }


        /// <summary>
        /// Returns every row from ReportesPersonalizadosLoadAll through loadReportesPersonalizados.
        /// The result is an empty list when there are no rows and null after a logged exception.
        /// </summary>
        public List<ReportesPersonalizados> selectAll()
        {
            SqlDataReader dr = null;
            try
            {

                clsSQL conn = ConnectionFactory.getInstancia.getConnection();
                using (var connection = new SqlConnection(conn.ConnectionString))




                using (var command = new SqlCommand())
                {
                    connection.Open();
                    List<ReportesPersonalizados> lista = new List<ReportesPersonalizados>();
                    ReportesPersonalizados d;


                    command.Connection = connection;
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "ReportesPersonalizadosLoadAll";


                    command.CommandTimeout = 10;



                    dr = command.ExecuteReader();
                    while (dr.Read())
                    {
                        d = loadReportesPersonalizados(dr);



                        lista.Add(d);
                    }
                    return lista;
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
                return null;

            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }


        }

        public int Insert(ReportesPersonalizados reportespersonalizados)
        {
            try
            {
                clsSQL conn = ConnectionFactory.getInstancia.getConnection();
                using (var connection = new SqlConnection(conn.ConnectionString))




                using (var command = new SqlCommand())
                {
                    connection.Open();

                    command.Connection = connection;
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "InsertReportesPersonalizados";


                    command.CommandTimeout = 10;

                    // @ID is declared as an Int output parameter so the procedure can hand back
                    // the new key. Its Value can only be read after ExecuteNonQuery.
                    SqlParameter oPIDOUT = command.Parameters.Add("@ID", System.Data.SqlDbType.Int);
                    oPIDOUT.Direction = System.Data.ParameterDirection.Output;


                    command.Parameters.AddWithValue("@CreadoPor", reportespersonalizados.CreadoPor);
                    command.Parameters.AddWithValue("@Creadoel", reportespersonalizados.Creadoel);
                    command.Parameters.AddWithValue("@ModificadoPor", reportespersonalizados.ModificadoPor);
                    command.Parameters.AddWithValue("@ModificadoEl", reportespersonalizados.ModificadoEl);
                    command.Parameters.AddWithValue("@Nombre", (object)reportespersonalizados.Nombre ?? DBNull.Value);
                    command.Parameters.AddWithValue("@Campos", (object)reportespersonalizados.Campos ?? DBNull.Value);
                    command.Parameters.AddWithValue("@Notas", (object)reportespersonalizados.Notas ?? DBNull.Value);



                    // A ReturnValue parameter picks up the procedure's RETURN code whatever its
                    // position in the collection. SQL Server returns 0 when the procedure has no
                    // explicit RETURN.
                    SqlParameter ret = command.Parameters.Add("@Return", SqlDbType.Int);
                    ret.Direction = ParameterDirection.ReturnValue;

                    command.ExecuteNonQuery();

                    if (Convert.ToInt32(ret.Value) > 0)
                        return -1;
                    reportespersonalizados.ID = Convert.ToInt32(oPIDOUT.Value);

                    return reportespersonalizados.ID;
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());

                return -1;
            }
        }
        public int UpDate(ReportesPersonalizados reportespersonalizados)
        {
            try
            {
                clsSQL conn = ConnectionFactory.getInstancia.getConnection();
                using (var connection = new SqlConnection(conn.ConnectionString))




                using (var command = new SqlCommand())
                {
                    connection.Open();

                    command.Connection = connection;
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "UpdateReportesPersonalizados";


                    command.CommandTimeout = 10;



                    // AddWithValue infers each SQL type from the .NET value; a null text property
                    // is sent as DBNull, since a null value would count as not supplied.
                    command.Parameters.AddWithValue("@ID", reportespersonalizados.ID);
                    command.Parameters.AddWithValue("@CreadoPor", reportespersonalizados.CreadoPor);
                    command.Parameters.AddWithValue("@Creadoel", reportespersonalizados.Creadoel);
                    command.Parameters.AddWithValue("@ModificadoPor", reportespersonalizados.ModificadoPor);
                    command.Parameters.AddWithValue("@ModificadoEl", reportespersonalizados.ModificadoEl);
                    command.Parameters.AddWithValue("@Nombre", (object)reportespersonalizados.Nombre ?? DBNull.Value);
                    command.Parameters.AddWithValue("@Campos", (object)reportespersonalizados.Campos ?? DBNull.Value);
                    command.Parameters.AddWithValue("@Notas", (object)reportespersonalizados.Notas ?? DBNull.Value);

                    return command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());

                return -1;
            }
        }

        /// <summary>
        /// Maps the reader's current row, so it must only be called after Read returned true.
        /// Columns that are DBNull keep their default values. The column handling matches the
        /// inline mapping in SelectFirstBy, so a new column must be added in both places.
        /// </summary>
        public ReportesPersonalizados loadReportesPersonalizados(SqlDataReader dr)
        {
            ReportesPersonalizados reportespersonalizados = new ReportesPersonalizados();
            if (!Convert.IsDBNull(dr["ID"]))
                reportespersonalizados.ID = Convert.ToInt32(dr["ID"]);
            if (!Convert.IsDBNull(dr["CreadoPor"]))
                reportespersonalizados.CreadoPor = Convert.ToInt32(dr["CreadoPor"]);
            if (!Convert.IsDBNull(dr["Creadoel"]))
                reportespersonalizados.Creadoel = Convert.ToDateTime(dr["Creadoel"]);
            if (!Convert.IsDBNull(dr["ModificadoPor"]))
                reportespersonalizados.ModificadoPor = Convert.ToInt32(dr["ModificadoPor"]);
            if (!Convert.IsDBNull(dr["ModificadoEl"]))
                reportespersonalizados.ModificadoEl = Convert.ToDateTime(dr["ModificadoEl"]);
            if (!Convert.IsDBNull(dr["Nombre"]))
                reportespersonalizados.Nombre = dr["Nombre"].ToString();
            if (!Convert.IsDBNull(dr["Campos"]))
                reportespersonalizados.Campos = dr["Campos"].ToString();
            if (!Convert.IsDBNull(dr["Notas"]))
                reportespersonalizados.Notas = dr["Notas"].ToString();

            return reportespersonalizados;
        }

        /// <summary>
        /// Runs the report for IdReporte between Fecha_Desde and Fecha_Hasta and returns the result
        /// set as a DataTable whose columns come from the procedure. The timeout is 90 seconds.
        /// Errors go to Logger with only the message text, not to MyLog, and the method returns
        /// null.
        /// </summary>
        public DataTable getConsultaReportesPersonalizados(int IdReporte, DateTime Fecha_Desde, DateTime Fecha_Hasta)
        {
            DataTable dt = new DataTable();
            SqlDataAdapter da = null;

            try
            {
                var connection = ConnectionFactory.getInstancia.getConnection();
                using (var conexion = new SqlConnection(connection.ConnectionString))

                using (var command = new SqlCommand())
                {
                    conexion.Open();
                    command.Connection = conexion;
                    command.CommandType = CommandType.StoredProcedure;

                    command.CommandText = "SelectDespachosReportesPersonalizadosNCargar";


                    command.CommandTimeout = 90;
                    command.Parameters.AddWithValue("@Id", IdReporte);
                    command.Parameters.AddWithValue("@FechaDesde", Fecha_Desde);
                    command.Parameters.AddWithValue("@FechaHasta", Fecha_Hasta);




                    // Fill loads the first result set into dt. Because the connection is already
                    // open, Fill leaves it open, and the using block closes it.
                    da = new SqlDataAdapter(command);
                    da.Fill(dt);

                    return dt;
                }
            }
            catch (Exception ex)
            {
                Privenex.Util.Log.Logger.Error("Error:" + ex.Message);
                return null;
            }
        }
    }
}
