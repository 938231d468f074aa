/*
 * Reads and writes supplier-user accounts, the invoices charged to them and their ledger
 * movements. New ids are computed here as the current maximum plus one. The three tables are then
 * handed together to ADParametros.Guardar, each tagged by ADParametros.Clave with its table name
 * and key columns.
 */
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos
{
    /// <summary>
    /// The suppliers' users of the payment accounts (Usuario_CDP, with their mail), the invoices charged
    /// to them (Facturas_CDP) and the ledger movements they make (Kardex_Lab).
    /// </summary>
    public class ADCtaCDP : ADGenerico
    {
        public ADCtaCDP(string aplicacion, string basedatos) : base(aplicacion, basedatos) { }

        public DataTable SacarUsuario(string usuario)
        {
            return ADParametros.Consultar(this, "Usuario_CDP", "SELECT * FROM Usuario_CDP WITH(NOLOCK) WHERE usuario=@p0", usuario);
        }

        public bool GuardarDatosCDP(DataTable dtUsuario, DataTable dtFacturas, DataTable dtKardex)
        {
            // Users are keyed by one id, invoices by supplier and invoice number, and ledger
            // movements by one id. The tables reach Guardar in this order.
            return ADParametros.Guardar(this, ADParametros.Clave(dtUsuario, "Usuario_CDP", "id_usuario_cdp"),
                ADParametros.Clave(dtFacturas, "Facturas_CDP", "numero_idproveedor", "numero_factura"),
                ADParametros.Clave(dtKardex, "Kardex_Lab", "id_kardex"));
        }

        public long SacarCodUserCDP()
        {
            // ISNULL makes the first id 1 on an empty table; when the highest id is 41, the next
            // is 42.
            return ADParametros.Escalar(this, "SELECT ISNULL(MAX(id_usuario_cdp),0)+1 FROM Usuario_CDP WITH(NOLOCK)");
        }

        public long SacarCodKardex()
        {
            // Same max-plus-one rule as for users, applied to ledger movements.
            return ADParametros.Escalar(this, "SELECT ISNULL(MAX(id_kardex),0)+1 FROM Kardex_Lab WITH(NOLOCK)");
        }

        public DataTable SacarEstrKardex()
        {
            return ADParametros.Estructura(this, "Kardex_Lab");
        }

        public DataTable SacarEstrFacturas()
        {
            return ADParametros.Estructura(this, "Facturas_CDP");
        }

        /// <summary>The mail addresses of the supplier's active users.</summary>
        public DataTable SacarCorreos(string numero_idproveedor)
        {
            // Users not in state 'A' are skipped, and rows come ordered by name.
            return ADParametros.Consultar(this, "Usuario_CDP", "SELECT nombre, correo FROM Usuario_CDP WITH(NOLOCK) WHERE numero_idproveedor=@p0 AND estado='A' ORDER BY nombre", numero_idproveedor);
        }
    }
}
