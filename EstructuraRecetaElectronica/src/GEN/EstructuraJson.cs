/*
 * Describes one prescription as a RecetaGen aggregate of several blocks. The blocks are a header,
 * item lines, diagnoses, billing data, policy holders with their dependents, a credit record, a
 * result block and a billing-type string. The classes only hold values and have no behavior.
 * Nothing links them beyond RecetaGen's properties and RecetaTitular's dependent list. Identifiers
 * and codes change type between blocks, so values moved from one block to another may need
 * conversion.
 */
using System;
using System.Collections.Generic;

namespace EstructuraRecetaElectronica.GEN
{
    public class RecetaCab
    {
        /// <summary>
        /// An int here, while RecetaFacturacion.rec_receta is a string and Result.receta is a long.
        /// A number above int.MaxValue (2147483647) fits only in Result.receta.
        /// </summary>
        public int rec_receta { get; set; }
        public string rec_rucEmisorReceta{ get; set; }
        public DateTime rec_fecha { get; set; }
        public string rec_idPaciente { get; set; }
        public string rec_nombrePaciente { get; set; }
        public string rec_telefonoPaciente { get; set; }
        public string rec_medico { get; set; }        
        public string rec_nombreMedico { get; set; }
        public string rec_EspecialidadMedico { get; set; }
        public string rec_filial { get; set; }
        public decimal rec_copago { get; set; }
        public string rec_estado { get; set; }
    }

    public class RecetaGen
    {
        public RecetaCab receta { get; set; }
        /// <summary>
        /// Refers to GEN.RecetaDetalle, the class at the end of this file, not the BELMETRA type of
        /// the same name.
        /// </summary>
        public List<RecetaDetalle> rec_items { get; set; }
        public List<RecetaDiagnostico> rec_diagnostico { get; set; }
        public RecetaFacturacion rec_facturacion { get; set; }
        public List<RecetaTitular> rec_titular { get; set; }
        public RecetaCredito rec_credito { get; set; }
        /// <summary>
        /// Sits beside the data, so one object carries both the prescription and a status flag with
        /// its message, authorization and number.
        /// </summary>
        public Result result { get; set; }
        public string tipo_facturacion { get; set; }       
    }

    public class RecetaDiagnostico
    {
        public string diag_codigo { get; set; }
        public string diag_nombre_diagnostico { get; set; }
    }

    public class RecetaFacturacion
    {
        public string rec_receta { get; set; }
        public string serie_factura { get; set; }
        public string id_cliente { get; set; }
        public string nombre_sucursal { get; set; }
        public string nombre_oficina { get; set; }
        public string autorizacion { get; set; }
        public decimal valor_copago { get; set; }
        public DateTime fecha_factura { get; set; }
        public decimal total_factura { get; set; }
    }

    public class RecetaTitular
    {
        public string ti_tipoident { get; set; }
        public string ti_cedula { get; set; }
        public string ti_estado { get; set; }
        public int ti_autnumcont { get; set; }
        public string ti_codplan { get; set; }
        public int ti_autcodigo { get; set; }
        public string ti_nomplan { get; set; }
        /// <summary>
        /// Each holder nests its own dependents, so a dependent is reached through its holder
        /// rather than directly from RecetaGen.
        /// </summary>
        public List<RecetaDependiente> rec_dependiente { get; set; }
    }

    public class RecetaDependiente
    {
        public string de_tipoident { get; set; }
        public string de_cedula { get; set; }
        public string de_nombre { get; set; }
        public string de_mail { get; set; }
        public string de_telefono { get; set; }
        public string de_tipo { get; set; }
        /// <summary>
        /// A string here, while RecetaCredito.de_autcodigo and RecetaTitular.ti_autcodigo are ints,
        /// so copying between them needs parsing.
        /// </summary>
        public string de_autcodigo { get; set; }
    }

    public class RecetaCredito
    {
        public string de_celular { get; set; }
        public string de_mail { get; set; }
        public int cr_numtrans { get; set; }
        public int cr_autnumcont { get; set; }
        public string cr_autnumplan { get; set; }
        public int de_autcodigo { get; set; }
        public int ti_codigo { get; set; }
        public int cr_autnumdiag { get; set; }
        public string cr_obs { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so an unset one reads as DateTime.MinValue.
        /// </summary>
        public DateTime cr_fecaten { get; set; }
        public DateTime cr_fecexp { get; set; }
    }

    public class Result
    {
        public bool status { get; set; }
        public string mensaje { get; set; }
        public string autorizacion { get; set; }
        public long receta { get; set; }
    }

    public class RecetaDetalle
    {
        //detalle receta
        public string rec_codigoProducto { get; set; }
        public string rec_descripcionProducto { get; set; }
        /// <summary>
        /// An int here, not a text field like the activePrinciple string used by the BELMETRA
        /// shapes.
        /// </summary>
        public int rec_principioActivo { get; set; }
        /// <summary>
        /// rec_cantidad and rec_cantidadEntregada are separate counts, and nothing here ties them
        /// together or caps the delivered count.
        /// </summary>
        public int rec_cantidad { get; set; }
        public int rec_prioridad { get; set; }
        public int rec_cantidadEntregada { get; set; }
        public decimal rec_valor { get; set; }
        public decimal rec_cobertura { get; set; }
    }  
}
