/*
 * Object graph for a prescription to be created. RecetaCabecera carries typed header values and a
 * list of RecetaDetalle lines. It points to a Paciente and a Prescriptor, and each of those wraps
 * a Persona identified by type id and identification. Dates are DateTime and most ids are ints
 * here, whereas CabeceraDispensacion keeps several of the same values as strings.
 */
using System;
using System.Collections.Generic;

namespace EstructuraDispensacion.Clases
{
    public class RecetaCabecera
    {
       
        public int NumeroReceta { get; set; }
        public string Oid { get; set; }
        public int EstablecimientoId { get; set; }
        public Paciente Paciente { get; set; }
        public string EstadoPaciente { get; set; }
        public Prescriptor Prescriptor { get; set; }
        public DateTime FechaReceta { get; set; }
        public DateTime FechaCaducidad { get; set; }
        public int CieGeneralId { get; set; }
        public int ServicioSaludId { get; set; }
        public int TipoAtencionId { get; set; }
        public String AcompanianteCedula { get; set; }
        public String Acompaniante { get; set; }
        public String AcompanianteTelefono { get; set; }
        public String AcompanianteEmail { get; set; }
        public int FuenteDatosId { get; set; }
        public String UsuarioRegistro { get; set; }
        public String CodigoAtencion { get; set; }
        /// <summary>
        /// Null until a caller assigns a list, because nothing in this class creates one.
        /// </summary>
        public List<RecetaDetalle> RecetaDetalle { get; set; }


        
    }
    /// <summary>
    /// Shared by Paciente and Prescriptor. The identification is text and its type is an integer
    /// id.
    /// </summary>
    public class Persona
    {
        public int TipoIdentificacionId { get; set; }
        public String Identificacion { get; set; }

    }
    public class Paciente
    {
        public String Alergias { get; set; }
        public Persona Persona { get; set; }

    }
    public class Prescriptor
    {
        public String CodigoAcess { get; set; }
        public Int32 Psicotropico { get; set; }
        public Persona Persona { get; set; }

    }
    /// <summary>
    /// Holds line-level fields only. Unlike DetalleDispensacion, it has no price, pharmacy id or
    /// treatment duration.
    /// </summary>
    public class RecetaDetalle
    {
        public int MedicamentoId { get; set; }
        public int CantidadPrescrita { get; set; }
        public int DispensacionExterna { get; set; }
        public int CieId { get; set; }
        public Int32 DosisId { get; set; }
        public Int32 FrecuenciaId { get; set; }
        public String OtraFrecuencia { get; set; }
        public String Indicaciones { get; set; }
        public Int32 DosisCantidad { get; set; }

    }


}
