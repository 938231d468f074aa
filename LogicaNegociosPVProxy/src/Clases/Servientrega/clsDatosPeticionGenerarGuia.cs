/*
 * Carries every field of a request to generate a shipping guide: logistics type, three shipment
 * detail lines, origin and destination cities, recipient and sender identity, address and phone
 * data, product, contents and piece count, declared and insured values, package dimensions and
 * weight, plus a login and password.
 */
namespace LogicaNegociosPV.Proxy.Clases.Servientrega
{
    public class clsDatosPeticionGenerarGuia
    {
        public int id_tipo_logistica { get; set; }
        public string detalle_envio_1 { get; set; }
        public string detalle_envio_2 { get; set; }
        public string detalle_envio_3 { get; set; }
        /// <summary>
        /// City ids are ints here, while clsDatosCiudades keeps its id as a string, so those ids
        /// must be converted before they are assigned.
        /// </summary>
        public int id_ciudad_origen { get; set; }
        public int id_ciudad_destino { get; set; }
        public string id_destinatario_ne_cl { get; set; }
        public string razon_social_desti_ne { get; set; }
        public string nombre_destinatario_ne { get; set; }
        public string apellido_destinatar_ne { get; set; }
        public string direccion1_destinat_ne { get; set; }
        public string sector_destinat_ne { get; set; }
        public string telefono1_destinat_ne { get; set; }
        public string telefono2_destinat_ne { get; set; }
        public string codigo_postal_dest_ne { get; set; }
        public string id_remitente_cl { get; set; }
        public string razon_social_remite { get; set; }
        public string nombre_remitente { get; set; }
        public string apellido_remite { get; set; }
        public string direccion1_remite { get; set; }
        public string sector_remite { get; set; }
        public string telefono1_remite { get; set; }
        public string telefono2_remite { get; set; }
        public string codigo_postal_remi { get; set; }
        public int id_producto { get; set; }
        public string contenido { get; set; }
        public int numero_piezas { get; set; }
        /// <summary>
        /// Both amounts are whole numbers, so any fractional part cannot be stored.
        /// </summary>
        public int valor_mercancia { get; set; }
        public int valor_asegurado { get; set; }
        public int largo { get; set; }
        public int ancho { get; set; }
        public int alto { get; set; }
        /// <summary>
        /// Weight is the only fractional measure; the three dimensions above are whole numbers.
        /// </summary>
        public double peso_fisico { get; set; }
        public string login_creacion { get; set; }
        public string password { get; set; }
    }
}
