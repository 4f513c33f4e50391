/*
 * Wraps the importer/exporter stored procedures, where each record is a CUIT with a Nombre,
 * through the clsSQL object. Each method resets the parameters, adds its inputs and runs one
 * procedure. The list reads map the rows of DB.DataSet.Tables[0] with
 * LlenarObjetoImportadorExportador, and SeleccionarPorCUIT maps its single row inline. No method
 * catches exceptions, and the write methods return nothing.
 */
using BaseDatos;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Privenex.Operaciones.Datos.DA
{
    public class ImportadorExportadorDA
    {
        // Seleccionar todos los Importadores / Exportadores
        public List<Modelo.ImportadorExportador> Seleccionar()
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.LlamarStoredProcedure("SeleccionarImportadoresExportadores");
            List<Modelo.ImportadorExportador> Lista = new List<Modelo.ImportadorExportador>();
            foreach (DataRow Fila in DB.DataSet.Tables[0].Rows)
            {
                Lista.Add(LlenarObjetoImportadorExportador(Fila));
            }
            return Lista;
        }

        // Seleccionar Importador / Exportador por CUIT
        public Modelo.ImportadorExportador SeleccionarPorCUIT(string CUIT)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.AgregarParametro("CUIT", CUIT, ParameterDirection.Input);
            DB.LlamarStoredProcedure("SeleccionarImportadorExportadorPorCUIT");
            // When the CUIT matches nothing, this empty object is returned instead of null, so
            // callers cannot detect a miss with a null check; if several rows match, only the
            // first is used.
            Modelo.ImportadorExportador ImportadorExportador = new Modelo.ImportadorExportador();
            if (DB.DataSet.Tables[0].Rows.Count > 0)
            {
                DataRow Fila = DB.DataSet.Tables[0].Rows[0];
                ImportadorExportador.CUIT = Fila["CUIT"].ToString();
                ImportadorExportador.Nombre = Fila["Nombre"].ToString();
            }
            return ImportadorExportador;
        }

        // Seleccionar Importador / Exportador por Empresa
        public List<Modelo.ImportadorExportador> SeleccionarPorEmpresa(int EmpresaID)
        {
            // Filters by EmpresaID and otherwise maps rows exactly as Seleccionar does.
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            DB.LlamarStoredProcedure("SeleccionarImportadoresExportadoresPorEmpresa");
            List<Modelo.ImportadorExportador> Lista = new List<Modelo.ImportadorExportador>();
            foreach (DataRow Fila in DB.DataSet.Tables[0].Rows)
            {
                Lista.Add(LlenarObjetoImportadorExportador(Fila));
            }
            return Lista;
        }

        // Actualizar Importador / Exportador
        public void Modificar(string CUIT, string Nombre)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.AgregarParametro("CUIT", CUIT, ParameterDirection.Input);
            DB.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            DB.LlamarStoredProcedure("ModificarImportadorExportador");
        }

        /// <summary>
        /// Sends both CUIT and Nombre as given, including null or empty values, so the filtering is
        /// left entirely to the procedure.
        /// </summary>
        public List<Modelo.ImportadorExportador> SeleccionarComboBox(string CUIT, string Nombre)
        {
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.AgregarParametro("CUIT", CUIT, ParameterDirection.Input);
            DB.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            DB.LlamarStoredProcedure("SeleccionarImportadoresExportadoresComboBox");
            List<Modelo.ImportadorExportador> Lista = new List<Modelo.ImportadorExportador>();
            foreach (DataRow Fila in DB.DataSet.Tables[0].Rows)
            {
                Lista.Add(LlenarObjetoImportadorExportador(Fila));
            }
            return Lista;
        }

        // Insertar Importador / Exportador
        public void Insertar(string CUIT, string Nombre)
        {
            // Returns nothing, so this method reports neither an existing CUIT nor the outcome of
            // the insert.
            clsSQL DB = ConnectionFactory.getInstancia.getConnection();
            DB.InicializarParametros();
            DB.AgregarParametro("CUIT", CUIT, ParameterDirection.Input);
            DB.AgregarParametro("Nombre", Nombre, ParameterDirection.Input);
            DB.LlamarStoredProcedure("InsertarImportadorExportador");
        }


        /// <summary>
        /// Reads only the CUIT and Nombre columns; a DBNull in either becomes an empty string
        /// through ToString, and any extra columns are ignored.
        /// </summary>
        public Modelo.ImportadorExportador LlenarObjetoImportadorExportador(DataRow Fila)
        {
            Modelo.ImportadorExportador ImportadorExportador = new Modelo.ImportadorExportador();
            ImportadorExportador.CUIT = Fila["CUIT"].ToString();
            ImportadorExportador.Nombre = Fila["Nombre"].ToString();
            return ImportadorExportador;
        }
    }
}
