/*
 * Has no members, so an instance carries no data.
 */
namespace Privenex.Operaciones.Modelo.Vistas
{
    public class ErrorView
    {
    }
}
