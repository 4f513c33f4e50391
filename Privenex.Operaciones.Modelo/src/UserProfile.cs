/*
 * Maps a user; the Key attribute marks UserId as the key, and UserName has no constraint here.
 */
using System.ComponentModel.DataAnnotations;

namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Application user.
    /// </summary>
    public class UserProfile
    {
        [Key]
        public int UserId { get; set; }
        public string UserName { get; set; }
    }
}
