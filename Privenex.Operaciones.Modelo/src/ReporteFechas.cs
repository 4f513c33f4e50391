/*
 * Flat row of a date report for one Despacho, holding identifiers, channel, parties, amounts,
 * weight and state, plus one date per named state such as arribo, oficializado or cancelado. Every
 * value-type member is nullable, so a value that was never loaded stays null instead of becoming 0
 * or DateTime.MinValue.
 */
#pragma warning disable CS1591

using System;

namespace Privenex.Operaciones.Modelo
{
    public class ReporteFechas
    {
        public int? ID { get; set; }
        public string NroDespacho { get; set; }
        public string CANAL { get; set; }
        public string CUIT_DESPACHANTE { get; set; }
        public string VENDEDOR { get; set; }
        /// <summary>
        /// float keeps only about seven significant digits, so large amounts are stored
        /// approximately.
        /// </summary>
        public float? FOB { get; set; }
        public string FOB_MONEDA { get; set; }
        public string DOCUMENTO_TRANSPORTE { get; set; }
        public float? PESO_BRUTO { get; set; }
        public string Destinacion { get; set; }
        public string Estado { get; set; }
        /// <summary>
        /// Each of these dates is independent; any of them may be null while the others are set.
        /// </summary>
        public DateTime? FechaArribo { get; set; }
        public DateTime? FechaOficializado { get; set; }
        public DateTime? FechaPresentado { get; set; }
        public DateTime? FechaAutorizado { get; set; }
        public DateTime? FechaCancelado { get; set; }
        public DateTime? FechaSalida { get; set; }
        public DateTime? FechaBloqueado { get; set; }
        public DateTime? FechaDenunciado { get; set; }
    }
}
