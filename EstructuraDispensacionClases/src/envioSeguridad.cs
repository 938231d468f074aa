/*
 * Two request wrappers around a single data string. The login variant also carries an integer
 * cadenafarmacia.
 */
using System;

namespace EstructuraDispensacion.Clases
{
    public class EnvioSeguridad
    {
        public String data { get; set; }
    }


    public class EnvioSeguridadLogin
    {
        public Int32 cadenafarmacia { get; set; }
        public String data { get; set; }
    }
}
