/*
 * Reads every row returned by SeleccionarSubregimen into Subregimen objects holding ID and Nombre,
 * in the order the procedure returns them.
 */
using Privenex.Operaciones.Modelo;
using BaseDatos;
using System.Collections.Generic;
using System.Data;

namespace Privenex.Operaciones.Datos.DA
{
    public class SubregimenDA
    {
        //Metodos
        #region Select
        public List<Subregimen> Seleccionar()
        {
            clsSQL clsSQL = ConnectionFactory.getInstancia.getConnection();
            clsSQL.InicializarParametros();
            clsSQL.LlamarStoredProcedure("SeleccionarSubregimen");
            List<Subregimen> LstSubregimen = new List<Subregimen>();
            foreach (DataRow dr in clsSQL.DataSet.Tables[0].Rows)
            {
                Subregimen _Subregimen = new Subregimen();
                // A null or non-integer ID throws FormatException and no list is returned. A null
                // Nombre becomes an empty string.
                _Subregimen.ID = int.Parse(dr["ID"].ToString());
                _Subregimen.Nombre = dr["Nombre"].ToString();
                LstSubregimen.Add(_Subregimen);
            }
            return LstSubregimen;
        }
        #endregion
    }
}
