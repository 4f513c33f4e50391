/*
 * Maps user rows and changes a user's company through the clsSQL helper returned by
 * ConnectionFactory. Each call sets parameters, runs a stored procedure, and then reads rows from
 * the first table of the helper's DataSet.
 */
using System.Collections.Generic;
using BaseDatos;
using System.Data;
using System.Data.SqlClient;
using Privenex.Operaciones.Modelo.Vistas;

namespace Privenex.Operaciones.Datos.DA
{
  public class UsuarioDA
  {
    /// <summary>
    /// UserID is turned into text and parsed back to an int, so a non-numeric or null value throws
    /// a FormatException. That exception is not caught here.
    /// </summary>
    public List<Usuario> Seleccionar(string Usuario)
    {
        clsSQL conex = ConnectionFactory.getInstancia.getConnection();
      conex.InicializarParametros();
      conex.AgregarParametro("UserName", Usuario, ParameterDirection.Input);
      conex.LlamarStoredProcedure("SeleccionarUsuarios");
      List<Usuario> retColeccion = new List<Usuario>();
      foreach (DataRow draFila in conex.DataSet.Tables[0].Rows)
      {
        Usuario user = new Usuario();

        user.ID = int.Parse(draFila["UserID"].ToString());
        user.UserName = draFila["UserName"].ToString();

        retColeccion.Add(user);
      }
      return retColeccion;
    }


    /// <summary>
    /// The method never returns null. When no row matches, the new Usuario comes back with its
    /// default values, and when a row is found, ID is taken from the argument rather than from the
    /// row.
    /// </summary>
    public Usuario SeleccionarPorID(int ID)
    {
        clsSQL conex = ConnectionFactory.getInstancia.getConnection();

      conex.AgregarParametro("ID", ID, ParameterDirection.Input);
      conex.LlamarStoredProcedure("SeleccionarUsuarioPorID");
      Usuario retUsuario = new Usuario();
      if (conex.DataSet.Tables[0].Rows.Count > 0)
      {
        DataRow draFila = conex.DataSet.Tables[0].Rows[0];
        retUsuario.ID = ID;
        retUsuario.UserName = draFila["UserName"].ToString();
        retUsuario.Contraseña = draFila["Password"].ToString();
      }
      return retUsuario;
    }
        /// <summary>
        /// Passes both ids to the procedure and reads no result from it.
        /// </summary>
        public void ModificarEmpresaUsuario(int UsuarioID, int EmpresaID)
        {
            clsSQL conex = ConnectionFactory.getInstancia.getConnection();
            conex.InicializarParametros();
            conex.AgregarParametro("UsuarioID", UsuarioID, ParameterDirection.Input);
            conex.AgregarParametro("EmpresaID", EmpresaID, ParameterDirection.Input);
            conex.LlamarStoredProcedure("ModificarEmpresaUsuario");
        }
  }
}
