// Part of the ws_pventa web service replacement (see ws_pventa.cs): the tills and the cash vault (Cajas_*).
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Web.Services;
using LogicaNegociosCaja.Proxy;
using LogicaNegociosCaja.Proxy.wcfCajas;
using Pv = LogicaNegociosPV.Proxy.ws_pventa;

namespace WsPventa
{
    // The pharmacy's tills and vault (Cajas_*): handed on to the cash-vault service of this pharmacy through
    // 031's ClsCajas (the client that the pharmacy's own programs use, UbicacionSistema "FARMACIA": the
    // endpoint of the settings) or, for the operations that ClsCajas does not wrap, its contract IServiceBox;
    // the call's values go into the vault's GeneralMovimiento, and its answers are copied, member by
    // member, into the types of ws_pventa's contract.
    public partial class ws_pventa
    {
        /// <summary>A copy of origen as the type destino: the members of the same name, arrays and lists element by element.</summary>
        static object Copiar(object origen, Type destino)
        {
            if (origen == null || destino.IsInstanceOfType(origen))
                return origen;
            if (destino.IsArray)
            {
                object[] elementos = ((IEnumerable)origen).Cast<object>().ToArray();
                Array arreglo = Array.CreateInstance(destino.GetElementType(), elementos.Length);
                for (int i = 0; i < elementos.Length; i++)
                    arreglo.SetValue(Copiar(elementos[i], destino.GetElementType()), i);
                return arreglo;
            }
            object copia = Activator.CreateInstance(destino);
            foreach (PropertyInfo miembro in destino.GetProperties())
            {
                PropertyInfo deOrigen = origen.GetType().GetProperty(miembro.Name);
                if (deOrigen != null && miembro.CanWrite && miembro.Name != "ExtensionData")
                    miembro.SetValue(copia, Copiar(deOrigen.GetValue(origen, null), miembro.PropertyType), null);
            }
            return copia;
        }

        static T[] CopiarLista<T>(IEnumerable origen)
        {
            return (T[])Copiar(origen ?? new object[0], typeof(T[]));
        }

        /// <summary>The vault service's operations that ClsCajas does not wrap, through its contract.</summary>
        static IServiceBox Boveda()
        {
            return new ChannelFactory<IServiceBox>("BasicHttpBinding_IServiceBox").CreateChannel();
        }

        static ClsCajas Cajas()
        {
            return new ClsCajas("FARMACIA");
        }

        [WebMethod]
        public Pv.PV_IPCLIENTES[] Cajas_ObtenerDatosServidor(string ipMaquina)
        {
            return CopiarLista<Pv.PV_IPCLIENTES>(Boveda().ObtenerDatosServidor(ipMaquina));
        }

        [WebMethod]
        public Pv.Usuario[] Cajas_ObtenerDatosUsuario(string usuario)
        {
            return CopiarLista<Pv.Usuario>(Boveda().ObtenerDatosUsuario(usuario));
        }

        [WebMethod]
        public Pv.Usuario[] Cajas_ObtenerUsuarioOficina(string oficina)
        {
            return CopiarLista<Pv.Usuario>(Cajas().ObtenerUsuarioOficina(oficina));
        }

        [WebMethod]
        public Pv.Oficina[] Cajas_ObtenerOficinas()
        {
            return CopiarLista<Pv.Oficina>(Cajas().ObtenerOficinas());
        }

        [WebMethod]
        public Pv.BC_Cajas[] Cajas_CajaAbiertaUsuario(string usuario, string sucursal, string oficina, string estadoCaja)
        {
            GeneralMovimiento gen = new GeneralMovimiento { Usuario = usuario, Sucursal = sucursal, Oficina = oficina, EstadoCaja = estadoCaja };
            return CopiarLista<Pv.BC_Cajas>(Boveda().CajaAbiertaUsuario(gen));
        }

        [WebMethod]
        public Pv.BC_Cajas[] Cajas_CajasAbiertas(string estadoCaja, string sucursal, string oficina, DateTime fechaApertura, DateTime fechaCierre)
        {
            GeneralMovimiento gen = new GeneralMovimiento { EstadoCaja = estadoCaja, Sucursal = sucursal, Oficina = oficina, FechaApertura = fechaApertura, FechaCierre = fechaCierre };
            return CopiarLista<Pv.BC_Cajas>(Boveda().CajasAbiertas(gen));
        }

        [WebMethod]
        public Pv.BC_Cajas[] Cajas_CajasAbiertasFechas(string estadoCaja, string sucursal, string oficina, DateTime fechaApertura, DateTime fechaCiere)
        {
            GeneralMovimiento gen = new GeneralMovimiento { EstadoCaja = estadoCaja, Sucursal = sucursal, Oficina = oficina, FechaApertura = fechaApertura, FechaCierre = fechaCiere };
            return CopiarLista<Pv.BC_Cajas>(Cajas().CajasAbiertasFechas(gen));
        }

        [WebMethod]
        public Pv.Response Cajas_GuardarListCaja(Pv.BC_Cajas[] BC_Cajas)
        {
            return (Pv.Response)Copiar(Cajas().GuardarListCaja(CopiarLista<BC_Cajas>(BC_Cajas).ToList()), typeof(Pv.Response));
        }

        [WebMethod]
        public Pv.Response Cajas_GuardarDescuentoCaja(string serieMovimiento, string descuentoAplicado, string observacionSobrantes, string observacionCaja, bool esDescuentoCaja)
        {
            GeneralMovimiento gen = new GeneralMovimiento { SerieMovimiento = serieMovimiento, DescuentoAplicado = descuentoAplicado, ObservacionSobrantes = observacionSobrantes, ObservacionCaja = observacionCaja, EsDescuentoCaja = esDescuentoCaja };
            return (Pv.Response)Copiar(Boveda().GuardarDescuentoCaja(gen), typeof(Pv.Response));
        }

        [WebMethod]
        public Pv.BC_MovimientosCaja_Cab[] Cajas_ObtenerAvancesPendientes(string oficina, string estadoAvance, DateTime fechaInicio, DateTime fechaFin)
        {
            GeneralMovimiento gen = new GeneralMovimiento { Oficina = oficina, EstadoAvance = estadoAvance, filFechaInicio = fechaInicio, filFechaFin = fechaFin };
            return CopiarLista<Pv.BC_MovimientosCaja_Cab>(Cajas().ObtenerAvancesPendientes(gen));
        }

        [WebMethod]
        public Pv.BC_MovimientosCaja_Cab[] Cajas_ObtenerMovimientoPorSerie(string oficina, string serieMovimiento)
        {
            return CopiarLista<Pv.BC_MovimientosCaja_Cab>(Cajas().ObtenerMovimientoPorSerie(new GeneralMovimiento { Oficina = oficina, SerieMovimiento = serieMovimiento }));
        }

        [WebMethod]
        public Pv.BC_MovimientosCaja_Cab[] Cajas_ObtenerMovimientosApertura(string estadoCaja, string sucursal, string oficina, DateTime fechaApertura, DateTime fechaCierre)
        {
            GeneralMovimiento gen = new GeneralMovimiento { EstadoCaja = estadoCaja, Sucursal = sucursal, Oficina = oficina, FechaApertura = fechaApertura, FechaCierre = fechaCierre };
            return CopiarLista<Pv.BC_MovimientosCaja_Cab>(Cajas().ObtenerMovimientosApertura(gen));
        }

        [WebMethod]
        public Pv.BC_MovimientosCaja_Cab[] Cajas_ObtenerMovimientosCajaReporte(DateTime fechaApertura, DateTime fechaCierre, string oficina)
        {
            GeneralMovimiento gen = new GeneralMovimiento { FechaApertura = fechaApertura, FechaCierre = fechaCierre, Oficina = oficina };
            return CopiarLista<Pv.BC_MovimientosCaja_Cab>(Cajas().ObtenerMovimientosCajaReporte(gen));
        }

        [WebMethod]
        public Pv.BC_REL_TipoProcesoMovimientos[] Cajas_ObtenerTipoProcesosMovimiento()
        {
            return CopiarLista<Pv.BC_REL_TipoProcesoMovimientos>(Boveda().ObtenerTipoProcesosMovimiento());
        }

        [WebMethod]
        public Pv.BC_PAR_Custodios[] Cajas_ObtenerCustodioOficina(string sucursal, string oficina)
        {
            return CopiarLista<Pv.BC_PAR_Custodios>(Cajas().obtenerCustodioOficina(new GeneralParametrizacion { Sucursal = sucursal, Oficina = oficina }));
        }

        [WebMethod]
        public bool Cajas_ValidarCustodio(string oficina, string sucursal)
        {
            return Boveda().existeCustodios(new GeneralParametrizacion { Oficina = oficina, Sucursal = sucursal });
        }

        /// <summary>The vault's deposits of that day.</summary>
        [WebMethod]
        public Pv.BC_MovimientosBoveda_Cab[] Cajas_ObtenerDepositosFecha(DateTime fechaMovimiento)
        {
            return CopiarLista<Pv.BC_MovimientosBoveda_Cab>(Boveda().ObtenerDepositos())
                .Where(deposito => deposito.movb_fecha_movimiento.Date == fechaMovimiento.Date).ToArray();
        }

        [WebMethod]
        public decimal Cajas_ObtenerValorApertura(string estadoCaja, string serieMovimiento, string oficina)
        {
            return Boveda().ObtenerValorApertura(new GeneralMovimiento { EstadoCaja = estadoCaja, SerieMovimiento = serieMovimiento, Oficina = oficina });
        }

        /// <summary>The cheques of the opening's movements.</summary>
        [WebMethod]
        public decimal Cajas_ObtenerValorAperturaCheque(string estadoCaja, string serieMovimiento, string oficina)
        {
            return Cajas().ObtenerMovimientoPorSerie(new GeneralMovimiento { EstadoCaja = estadoCaja, SerieMovimiento = serieMovimiento, Oficina = oficina })
                .Sum(movimiento => movimiento.movc_cantidad_cheque ?? 0);
        }

        /// <summary>The cash of the opening's movements.</summary>
        [WebMethod]
        public decimal Cajas_ObtenerValorAperturaEfectivo(string estadoCaja, string serieMovimiento, string oficina)
        {
            return Cajas().ObtenerMovimientoPorSerie(new GeneralMovimiento { EstadoCaja = estadoCaja, SerieMovimiento = serieMovimiento, Oficina = oficina })
                .Sum(movimiento => movimiento.movc_cantidad_efectivo ?? 0);
        }

        [WebMethod]
        public decimal Cajas_ObtenerVentasCierreCaja(DateTime fechaApertura, DateTime fechaCierre, string usuario, string sucursal, string oficina, string formaPago, string visualizaResumenV)
        {
            GeneralMovimiento gen = new GeneralMovimiento { FechaApertura = fechaApertura, FechaCierre = fechaCierre, Usuario = usuario, Sucursal = sucursal, Oficina = oficina, VisualizaResumenventas = visualizaResumenV };
            return Cajas().ObtenerVentasCierreCaja(gen, formaPago);
        }

        [WebMethod]
        public decimal Cajas_ObtenerVentasCierreCajaGeneral(DateTime fechaApertura, DateTime fechaCierre, string sucursal, string oficina, string formaPago, string visualizaResumenV)
        {
            GeneralMovimiento gen = new GeneralMovimiento { FechaApertura = fechaApertura, FechaCierre = fechaCierre, Sucursal = sucursal, Oficina = oficina, VisualizaResumenventas = visualizaResumenV };
            return Cajas().ObtenerVentasCierreCajaGeneral(gen, formaPago);
        }

        [WebMethod]
        public decimal Cajas_ObtenerVentasPorTipoTransaccion(DateTime fechaApertura, DateTime fechaCierre, string usuario, string sucursal, string oficina, string codigoMovimiento, string observacioncaja, string tipoOperacion, string formaPago)
        {
            GeneralMovimiento gen = new GeneralMovimiento { FechaApertura = fechaApertura, FechaCierre = fechaCierre, Usuario = usuario, Sucursal = sucursal, Oficina = oficina, CodigoMovimiento = codigoMovimiento, ObservacionCaja = observacioncaja, TipoOperacion = tipoOperacion };
            return Boveda().ObtenerVentasPorTipoTransaccion(gen, formaPago);
        }
    }
}
