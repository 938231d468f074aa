/*
 * Models a prescription as a header holding identifiers, doctor and patient data, validity days,
 * copay and total amounts, a token and a message. The header also carries a list of product lines,
 * each with code, quantity, price and total.
 */
using System;
using System.Collections.Generic;

namespace EstructuraRecetaElectronica.MSP
{

    public class CabeceraReceta
    {
        public string NumeroReceta { get; set; }
        public string UnidadOperativa { get; set; }
        public string IdentificacionMedico { get; set; }
        public string NombreMedico { get; set; }
        public string EspecialidadMedico { get; set; }
        public DateTime FechaReceta { get; set; }
        public int DiasVigencia { get; set; }
        public string Estado { get; set; }
        public string IdentificacionPaciente { get; set; }
        public string NombrePaciente { get; set; }
        public string ExoneracionPorcentajeDispensacion { get; set; }
        /// <summary>
        /// The copay percentage and totals are independent decimals, and nothing here computes one
        /// from another.
        /// </summary>
        public decimal PorcentajeCopago { get; set; }
        public decimal TotalCopago { get; set; }
        public decimal TotalIvaCopago { get; set; }
        public decimal TotalReceta { get; set; }
        public string Token { get; set; }
        public string mensaje { get; set; }
        public List<DetalleReceta> detalle { get; set; }
    }

    public class DetalleReceta
    {
        public string CodigoProducto { get; set; }
        public string NombreProducto { get; set; }
        public int Cantidad { get; set; }
        public decimal Precio { get; set; }
        /// <summary>
        /// Total is stored, not derived. A line with Cantidad 2 and Precio 1.50 keeps whatever
        /// Total it was given rather than 3.00.
        /// </summary>
        public decimal Total { get; set; }
        public string CodigoFarmaenlace { get; set; }        
    }
}
