namespace Privenex.Operaciones.Modelo
{
    /// <summary>
    /// Error row returned by a stored procedure (the T-SQL ERROR_* values, as text).
    /// </summary>
    public class ErrorSQL
    {
        public string ErrorNumber { get; set; }
        public string ErrorSeverity { get; set; }
        public string ErrorState { get; set; }
        public string ErrorProcedure { get; set; }
        public string ErrorLine { get; set; }
        public string ErrorMessage { get; set; }
    }
}
