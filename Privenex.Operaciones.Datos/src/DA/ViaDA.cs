/*
 * Loads the full list of Via entries from the SeleccionarVias procedure, which takes no
 * parameters.
 */
using System.Collections.Generic;
using BaseDatos;
using System.Data.SqlClient;
using System.Data;
using Privenex.Operaciones.Modelo;

namespace Privenex.Operaciones.Datos.DA
{
  public class ViaDA
  {
    public List<Via> Seleccionar()
    {
        clsSQL conex = ConnectionFactory.getInstancia.getConnection();
      conex.InicializarParametros();
      conex.LlamarStoredProcedure("SeleccionarVias");
      List<Via> retCol = new List<Via>();
      foreach (DataRow drFila in conex.DataSet.Tables[0].Rows)
      {
        Via via = new Via();
        // Both columns are copied as text through ToString, so a database null becomes an empty
        // string rather than null.
        via.VIA	= drFila["VIA"].ToString();
        via.DESCRIPCION	= drFila["DESCRIPCION"].ToString();
        retCol.Add(via);
      }
      return retCol;
    }
  }
}
