/*
 * Every call builds its command on a new SqlConnection from the DefaultConnection string. Ejecutar
 * opens that connection, runs the statement and closes it even when the statement throws.
 * Consultar leaves opening and closing to SqlDataAdapter.Fill. The assembly attribute stops xUnit
 * from running tests in parallel, so tests that share this one database run in turn.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Privenex.Tests
{
    /// <summary>
    /// Runs setup SQL on the DefaultConnection database, with values bound as @p0, @p1, ...
    /// </summary>
    public static class Db
    {
        public static int Ejecutar(string sql, params object[] valores)
        {
            using (SqlCommand comando = Comando(sql, valores))
            {
                comando.Connection.Open();
                try { return comando.ExecuteNonQuery(); }
                finally { comando.Connection.Close(); }
            }
        }

        public static DataTable Consultar(string sql, params object[] valores)
        {
            DataTable tabla = new DataTable();
            using (SqlCommand comando = Comando(sql, valores))
            {
                new SqlDataAdapter(comando).Fill(tabla);
            }
            return tabla;
        }

        private static SqlCommand Comando(string sql, object[] valores)
        {
            SqlCommand comando = new SqlCommand(sql, new SqlConnection(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString));
            for (int i = 0; i < valores.Length; i++)
            {
                // A null value becomes DBNull, because ADO.NET does not send a parameter whose
                // Value is null, and the statement would then fail for a missing parameter.
                comando.Parameters.AddWithValue("@p" + i, valores[i] ?? System.DBNull.Value);
            }
            return comando;
        }
    }
}
