using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace BaseDatos
{
    /// <summary>
    /// Acceso a SQL Server con System.Data.SqlClient. Se cargan los parámetros con
    /// AgregarParametro y cada llamada a LlamarStoredProcedure o EjecutarQuery deja sus
    /// resultados en un DataSet nuevo.
    /// </summary>
    public class clsSQL
    {
        private readonly List<SqlParameter> _parametros = new List<SqlParameter>();

        public clsSQL(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }

        public DataSet DataSet { get; private set; }

        public void InicializarParametros()
        {
            _parametros.Clear();
        }

        /// <summary>
        /// El nombre puede venir con o sin @; un valor null se envía como DBNull.
        /// </summary>
        public void AgregarParametro(string nombre, object valor, ParameterDirection direccion)
        {
            nombre = nombre.Trim();
            SqlParameter parametro = new SqlParameter(nombre.StartsWith("@") ? nombre : "@" + nombre, valor ?? DBNull.Value);
            parametro.Direction = direccion;
            _parametros.Add(parametro);
        }

        public void LlamarStoredProcedure(string nombre)
        {
            Ejecutar(nombre, CommandType.StoredProcedure);
        }

        public void EjecutarQuery(string sql)
        {
            Ejecutar(sql, CommandType.Text);
        }

        private void Ejecutar(string texto, CommandType tipo)
        {
            using (SqlConnection conexion = new SqlConnection(ConnectionString))
            using (SqlCommand comando = new SqlCommand(texto, conexion))
            {
                comando.CommandType = tipo;
                foreach (SqlParameter parametro in _parametros)
                {
                    comando.Parameters.Add(parametro);
                }
                DataSet dataSet = new DataSet();
                try
                {
                    new SqlDataAdapter(comando).Fill(dataSet);
                }
                finally
                {
                    comando.Parameters.Clear();
                }
                DataSet = dataSet;
            }
        }
    }
}
