/*
 * Holds product data: a wrapper whose ProductList property carries code-and-name pairs, each
 * filled through a two-argument constructor.
 */
using System.Collections.Generic;

namespace LogicaNegociosPV.Proxy.Clases.Seguros
{
    public  class cls_lista_productos
    {
        /// <summary>
        /// Not initialized here, so it stays null until assigned.
        /// </summary>
        public List<cls_producto> ProductList { get; set; }
    }
    
    public class cls_producto
    {
        public string CodigoProducto;
        public string NombreProducto;

        public cls_producto(string CodigoProducto, string NombreProducto)
        {
            this.CodigoProducto = CodigoProducto;
            this.NombreProducto = NombreProducto;
        }
    }
}
