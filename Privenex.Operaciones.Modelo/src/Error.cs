/*
 * Records one application error with the controller and action it came from. UsuarioNombre is
 * NotMapped, so it is not stored and stays null unless set after loading.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Application error logged for a user.
    /// </summary>
    public class Error
    {
        public int ID { get; set; }
        public string Descripcion { get; set; }
        public string Detalle { get; set; }
        public string Controlador { get; set; }
        public string Accion { get; set; }
        public int UsuarioID { get; set; }
        public DateTime? Fecha { get; set; }
        [NotMapped]
        public string UsuarioNombre { get; set; }
    }
}
