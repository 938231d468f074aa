/*
 * Models a nested convenio result: RespuestaConvenio carries a status, message strings and a list
 * of Dato; each Dato holds one Titular and a list of Beneficiario, and each Beneficiario holds a
 * list of BeneficioPlan. Every collection is a plain auto-property, so it stays null until
 * assigned and readers must check it before iterating.
 */
using System.Collections.Generic;

namespace EstructuraConvenioExterno.Clases
{
    public class RespuestaConvenio
    {
        public string Estado { get; set; }
        /// <summary>
        /// A list here, where every other response class holds a single Datos object.
        /// </summary>
        public List<Dato> Datos { get; set; }
        public string[] Mensajes { get; set; }

    }

    /// <summary>
    /// One contract (plan) of the member: its holder, its beneficiaries and their benefits.
    /// </summary>
    public class Dato
    {
        public int Codigo { get; set; }
        public string Numero { get; set; }
        public string CodigoPlan { get; set; }
        public string NombrePlan { get; set; }
        public string Producto { get; set; }
        public string Estado { get; set; }
        public bool EsMoroso { get; set; }
        public string Observaciones { get; set; }
        public Titular Titular { get; set; }
        public List<Beneficiario> Beneficiarios { get; set; }
    }

    public class Titular
    {
        public int Numero { get; set; }
        public string TipoDocumento { get; set; }
        public string NumeroDocumento { get; set; }
        public string Nombres { get; set; }
        public string Apellidos { get; set; }
    }

    public class Beneficiario
    {
        /// <summary>
        /// A string here, whereas Titular.Numero is an int, so comparing the two needs a
        /// conversion.
        /// </summary>
        public string NumeroPersona { get; set; }
        public string TipoDocumento { get; set; }
        public string NumeroDocumento { get; set; }
        public string Nombres { get; set; }
        public string Apellidos { get; set; }
        public string RelacionDependiente { get; set; }
        public string Observaciones { get; set; }
        public List<BeneficioPlan> BeneficiosPlan { get; set; }
    }

    public class BeneficioPlan
    {
        public string Nombre { get; set; }
        public bool Credito { get; set; }
        public decimal Valor { get; set; }
    }

    /// <summary>
    /// Has no members; RespuestaConvenio keeps its messages as string[] instead.
    /// </summary>
    public class Mensaje
    {
        public Mensaje()
        {
        }
    }
}
