namespace InvInicialPDA
{
    /// <summary>
    /// The count session, filled in when the user logs in: the user, the inventory database and
    /// its server, and the request with its type and count number.
    /// </summary>
    public static class parametros
    {
        public static string usuariosis = "";
        public static string Bdd = "";
        public static string User = "";
        public static string Pass = "";
        public static string IpServer = "";
        public static string tipo = "";
        public static int conteo = 1;
        public static int solicitud = 0;
    }
}
