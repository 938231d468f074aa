// Stand-in for the maker's promotion engine: the promotions' rules are nowhere in the tree, so it finds none met.
using System.Data;
using System.Windows.Forms;

namespace Promociones.Clases
{
    /// <summary>
    /// The promotion engine that the payment screens run over a sale: datos holds the sale's facts (one row
    /// per condition code and value, header and detail), tablas the promotions in force. iniciarProceso
    /// tells whether any promotion is met and leaves its conditions, prizes and values in the results.
    /// </summary>
    public class clsProcesarDatos
    {
        private readonly DataTable datos;
        private readonly DataSet tablas;
        private readonly DataGridView dtgDetalleProductos;

        public bool DesdeLoadCE;
        public decimal ValorFactura;
        public decimal ValorFacturaPVP;
        public DataSet dsCondiciones = new DataSet();
        public DataSet dsPremios = new DataSet();
        public DataTable dtTablaResultadoPromocion = new DataTable();
        public DataTable dtPromocionesCumplidas = new DataTable();
        public DataTable DtValorPorPromocion = new DataTable();

        public clsProcesarDatos(DataTable datos, DataSet tablas, string ip, string strUsuario, string strOficina, string strSucursal, ref DataGridView dtgDetalleProductos)
        {
            this.datos = datos;
            this.tablas = tablas;
            this.dtgDetalleProductos = dtgDetalleProductos;
        }

        public bool iniciarProceso()
        {
            return false;
        }
    }
}
