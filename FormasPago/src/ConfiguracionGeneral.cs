/*
 * Holds process-wide settings in private static fields, each read and written through a plain
 * get/set property with no validation. Values stay null until some caller assigns them, and every
 * assignment is seen by all code in the process. Nothing here loads or saves the values and access
 * is not synchronised, so callers must set them before reading.
 */
using System;
namespace FormasPago
{
    public static class ConfiguracionGeneral
    {
        private static String usu;
        private static String clave;
        private static string strNombreOficina;
        private static string strServidorCorreo;
        private static string strcorreo_electronico;
        private static string usuariocheque;

        private static string passcheque;
        private static string pedido_SD;
        private static string mf_SD;

        public static String Usu
        {
            get { return usu; }
            set { usu = value; }
        }
        public static String Clave
        {
            get { return clave; }
            set { clave = value; }
        }

        private static String[] argumentos;

        /// <summary>
        /// The getter returns the stored array reference itself, so a change to one of its elements
        /// is visible to every later reader.
        /// </summary>
        public static String[] Args
        {
            get { return argumentos; }
            set { argumentos = value; }
        }

        public static string StrNombreOficina
        {
            get { return strNombreOficina; }
            set { strNombreOficina = value; }
        }
        public static string Strcorreo_electronico
        {
            get { return strcorreo_electronico; }
            set { strcorreo_electronico = value; }
        }
        public static string Servidor_Correo
        {
            get { return strServidorCorreo; }
            set { strServidorCorreo = value; }
        }
        public static string Usuariocheque
        {
            get { return usuariocheque; }
            set { usuariocheque = value; }
        }
        public static string Passcheque
        {
            get { return passcheque; }
            set { passcheque = value; }
        }
        public static string Pedido_SD
        {
            get { return pedido_SD; }
            set { pedido_SD = value; }
        }
        public static string Mf_SD
        {
            get { return mf_SD; }
            set { mf_SD = value; }
        }
    }
}
