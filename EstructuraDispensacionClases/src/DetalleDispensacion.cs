/*
 * One prescribed medicine line of a dispensation, with integer ids and quantities and a decimal
 * pharmacy price. Compared with RecetaDetalle, it names the dose id DosisMedidaId and adds
 * treatment duration, price and pharmacy id.
 */
using System;

namespace EstructuraDispensacion.Clases
{
    public class DetalleDispensacion
    {

        public Int32 MedicamentoId { get; set; }
        public Int32 CantidadPrescrita { get; set; }
        public Int32 DispensacionExterna { get; set; }
        public Int32 CieId { get; set; }
        public Int32 DosisMedidaId { get; set; }
        public Int32  FrecuenciaId { get; set; }
        public String OtraFrecuencia { get; set; }
        public String Indicaciones { get; set; }
        public Int32 DosisCantidad { get; set; }
        public Int32 DuracionTratamiento { get; set; }
        public Decimal PrecioFarmacia { get; set; }
        public Int32 FarmaciaId { get; set; }
    }
}
