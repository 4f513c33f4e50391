/*
 * Builds the list of sellers available to a user for searches.
 */
using System.Collections.Generic;
using BaseDatos;
using System.Data;
using System.Data.SqlClient;
using Privenex.Operaciones.Modelo.Vistas;

namespace Privenex.Operaciones.Datos.DA
{
  public class VendedorDA
  {
    public List<ClaveValor> Seleccionar(int UsuarioID)
    {
        clsSQL conex = ConnectionFactory.getInstancia.getConnection();
      conex.InicializarParametros();
      conex.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
      conex.LlamarStoredProcedure("SeleccionarVendedoresBusqueda");
      List<ClaveValor> retCol = new List<ClaveValor>();
      foreach (DataRow drFila in conex.DataSet.Tables[0].Rows)
      {
        ClaveValor cv = new ClaveValor();
        // Clave and Valor both hold the Vendedor text, so the display value and the key are the
        // same.
        cv.Clave = drFila["Vendedor"].ToString();
        cv.Valor = cv.Clave;
        retCol.Add(cv);
      }
      return retCol;
    }
  }
}
