/*
 * Response that holds only an access token string.
 */
using System;

namespace EstructuraDispensacion.Clases
{
    public class RespuestaToken
    {
        public String access_token { get; set; }
    }
}
