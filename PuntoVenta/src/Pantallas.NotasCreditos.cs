using System.Windows.Forms;
using NotasCreditos;

namespace PuntoVenta
{
    static partial class Pantallas
    {
        // 042: the inventory screens, as the back office's menu opens them: its menu entry, and the company,
        // branch, office, warehouse, till, user and currency of this installation from the settings. The head
        // office ("001") works on every office; any other office is a pharmacy, kept to its own.
        static readonly object CargaInicial = Program.Registrar("CargaInicial", args => new CargaInicial(new ToolStripMenuItem(),
            Program.Parametro("Compania", "002"), Program.Parametro("IdBodega", "001"), Program.Parametro("Oficina", "001") != "001",
            Program.Parametro("Sucursal", "003"), Program.Parametro("Oficina", "001"), Program.Parametro("Caja", "1"),
            Program.Parametro("Usuario", "usuario_demo"), "", Program.Parametro("Moneda", "USD")));

        static readonly object CrearKit = Program.Registrar("CrearKit", args => new CrearKit(new ToolStripMenuItem(),
            Program.Parametro("Compania", "002"), Program.Parametro("Usuario", "usuario_demo"), Program.Parametro("Sucursal", "003"),
            Program.Parametro("Oficina", "001"), Program.Parametro("IdBodega", "001")));

        // With the argument "articulo" the report asks for an article first (the menu's kardex by article).
        static readonly object MovimientosKardex = Program.Registrar("MovimientosKardex", args => new MovimientosKardex(new ToolStripMenuItem(),
            Program.Parametro("Sucursal", "003"), Program.Parametro("Compania", "002"), Program.Parametro("Oficina", "001"),
            Program.Parametro("Oficina", "001") != "001", args.Length > 0 && args[0] == "articulo"));

        static readonly object ResumenMovimiento = Program.Registrar("ResumenMovimiento", args => new ResumenMovimiento(
            Program.Parametro("Sucursal", "003"), Program.Parametro("Compania", "002"), Program.Parametro("Oficina", "001"),
            Program.Parametro("Oficina", "001") != "001"));
    }
}
