/*
 * Flat header record for one dispensation. Patient, prescriber and companion are plain strings
 * here, and both dates are text. RecetaCabecera differs: it nests Paciente and Prescriptor objects
 * and types the dates as DateTime. Each property only stores and returns a value, with no checks
 * or conversion.
 */
using System;

namespace EstructuraDispensacion.Clases
{
    public class CabeceraDispensacion
    {
        /// <summary>
        /// NumeroReceta is an int, while Oid and NumeroRecetaOid are strings, and nothing in this
        /// class links the three.
        /// </summary>
        public int NumeroReceta { get; set; }
        public String Oid { get; set; }
        public String EstablecimientoId { get; set; }
        public String Paciente { get; set; }
        public String EstadoPaciente { get; set; }
        public String PacienteAlergias { get; set; }
        public String PrescriptorId { get; set; }
        public String FechaReceta { get; set; }
        public String FechaCaducidad { get; set; }
        public Int32 CieGeneralId { get; set; }
        public Int32 ServicioSaludId { get; set; }
        public Int32 TipoAtencionId { get; set; }
        public String AcompanianteCedula { get; set; }
        public String Acompaniante { get; set; }
        public String ParentescoId { get; set; }
        public String AcompanianteTelefono { get; set; }
        public String AcompanianteEmail { get; set; }
        public String FuenteDatosId { get; set; }
        public String UsuarioRegistro { get; set; }
        public String CodigoAtencion { get; set; }
        public String NumeroRecetaOid { get; set; }

        public String AcompanianteCedulaNombres { get; set; }
        public String CodigoAutorizacion { get; set; }

        public Int32 ZonaMsp { get; set; }




    }
}
