namespace garreVio.PVME.CapaDatos
{
    /// <summary>
    /// The maker's point-of-sale data layer: the connection that the screens hand to the facade
    /// (FacturacionPV), which in LOCAL mode reaches the database through its business classes and their
    /// settings, so none is opened here.
    /// </summary>
    public static class ConexionComponente
    {
        public static object Conexion;
    }
}
