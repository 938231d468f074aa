using System;

namespace EasySoft.Excepciones
{
    /// <summary>The data layer's exception: a message with the error that caused it.</summary>
    [Serializable]
    public class EasyExcepcion : Exception
    {
        public EasyExcepcion(string mensaje, Exception interna)
            : base(mensaje, interna)
        {
        }
    }
}
