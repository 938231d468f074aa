using System;
using System.Collections.Generic;
using LogicaNegociosCaja.Proxy.wcfCajas;
using System.ServiceModel;

namespace LogicaNegociosCaja.Proxy
{
    /// <summary>
    /// Thin wrapper over ServiceBoxClient: every method either uses the configured endpoint or
    /// redirects the same service path to the pharmacy host in IPFarmacia, then forwards its
    /// arguments unchanged and returns the service result.
    /// </summary>
    public class ClsCajas
    {
        /// <summary>
        /// Set once by the constructor and read by every call; a null here makes each method throw
        /// NullReferenceException before any service call is made.
        /// </summary>
        string UbicacionSistema = "";
        /// <summary>
        /// Read at call time rather than at construction, so it can be set or changed after the
        /// object is built and before each call; it is only used when UbicacionSistema is not
        /// "FARMACIA".
        /// </summary>
        public string IPFarmacia = "";

        /// <summary>
        /// The location string decides the routing for the lifetime of the instance.
        /// </summary>
        public ClsCajas(string UbicacionSistema)
        {
            this.UbicacionSistema = UbicacionSistema;
        }


        /// <summary >
        /// Retorna un Metodo para listar los avances pendientes de la caja
        /// Fecha: 17/10/2013
        /// </summary>
        /// <returns>List<BC_MovimientosCaja_Cab></returns>
        public List<BC_MovimientosCaja_Cab> ObtenerAvancesPendientes(GeneralMovimiento gen)
        {
            // Equals is ordinal and case-sensitive, so only the exact text "FARMACIA" takes the
            // configured endpoint; any other value, including "farmacia" or an empty string, goes
            // to the address in IPFarmacia.
            if (UbicacionSistema.Equals("FARMACIA"))
                return new ServiceBoxClient().ObtenerAvancesPendientes(gen);
            else
            {
                // The client is created from its configured binding and only the address is
                // swapped, so the off-site path still depends on the same client configuration as
                // the local one.
                ServiceBoxClient client = new ServiceBoxClient();
                client.Endpoint.Address = new EndpointAddress("http://" + IPFarmacia + "/WcfBoxVault/servicebox.svc");
                return client.ObtenerAvancesPendientes(gen);
            }
        }

        /// <summary >
        /// Retorna un Metodo para listar los movimientos de la caja, consulta optimizada para el reporte
        /// Fecha: 05/11/2013
        /// </summary>
        /// <returns>List<BC_MovimientosCaja_Cab></returns>
        public List<BC_MovimientosCaja_Cab> ObtenerMovimientosCajaReporte(GeneralMovimiento gen)
        {
            if (UbicacionSistema.Equals("FARMACIA"))
                return new ServiceBoxClient().ObtenerMovimientosCajaReporte(gen);
            else
            {
                ServiceBoxClient client = new ServiceBoxClient();
                client.Endpoint.Address = new EndpointAddress("http://" + IPFarmacia + "/WcfBoxVault/servicebox.svc");
                return client.ObtenerMovimientosCajaReporte(gen);
            }
        }

        /// <summary >
        /// Retorna un Metodo para listar los movimientos de apertura de la caja
        /// Fecha: 05/11/2013
        /// </summary>
        /// <returns>List<BC_MovimientosCaja_Cab></returns>
        public List<BC_MovimientosCaja_Cab> ObtenerMovimientosApertura(GeneralMovimiento gen)
        {
            if (UbicacionSistema.Equals("FARMACIA"))
                return new ServiceBoxClient().ObtenerMovimientosApertura(gen);
            else
            {
                ServiceBoxClient client = new ServiceBoxClient();
                client.Endpoint.Address = new EndpointAddress("http://" + IPFarmacia + "/WcfBoxVault/servicebox.svc");
                return client.ObtenerMovimientosApertura(gen);
            }
        }

        /// <summary >
        /// Retorna un Metodo para listar los usuarios
        /// Fecha: 25/11/2013
        /// </summary>
        /// <returns>List<Usuario></returns>
        public List<Usuario> ObtenerUsuarioOficina(string oficina)
        {
            if (UbicacionSistema.Equals("FARMACIA"))
                return new ServiceBoxClient().ObtenerUsuarioOficina(oficina);
            else
            {
                ServiceBoxClient client = new ServiceBoxClient();
                client.Endpoint.Address = new EndpointAddress("http://" + IPFarmacia + "/WcfBoxVault/servicebox.svc");
                return client.ObtenerUsuarioOficina(oficina);
            }
        }

        /// <summary >
        /// Retorna un Metodo para listar obtener el cierre de caja del usuario en cuestion con un date time especifico
        /// Fecha: 25/11/2013
        /// </summary>
        /// <returns>decimal</returns>
        public decimal ObtenerVentasCierreCajaGeneral(GeneralMovimiento gen, string formaPago)
        {
            // Returns the service total for one payment method; the result is a decimal passed
            // through without local rounding or validation.
            if (UbicacionSistema.Equals("FARMACIA"))
                return new ServiceBoxClient().ObtenerVentasCierreCajaGeneral(gen, formaPago);
            else
            {
                ServiceBoxClient client = new ServiceBoxClient();
                client.Endpoint.Address = new EndpointAddress("http://" + IPFarmacia + "/WcfBoxVault/servicebox.svc");
                return client.ObtenerVentasCierreCajaGeneral(gen, formaPago);
            }
        }

        /// <summary >
        /// Retorna un Metodo para listar obtener el cierre de caja del usuario en cuestion con un date time especifico
        /// Fecha: 25/11/2013
        /// </summary>
        /// <returns>decimal</returns>
        public decimal ObtenerVentasCierreCaja(GeneralMovimiento gen, string formaPago)
        {
            if (UbicacionSistema.Equals("FARMACIA"))
                return new ServiceBoxClient().ObtenerVentasCierreCaja(gen, formaPago);
            else
            {
                ServiceBoxClient client = new ServiceBoxClient();
                client.Endpoint.Address = new EndpointAddress("http://" + IPFarmacia + "/WcfBoxVault/servicebox.svc");
                return client.ObtenerVentasCierreCaja(gen, formaPago);
            }
        }

        /// <summary >
        /// Retorna un Metodo para listar los movimientos de la caja por serie
        /// Fecha: 05/11/2013
        /// </summary>
        /// <returns>List<BC_MovimientosCaja_Cab></returns>
        public List<BC_MovimientosCaja_Cab> ObtenerMovimientoPorSerie(GeneralMovimiento gen)
        {
            if (UbicacionSistema.Equals("FARMACIA"))
                return new ServiceBoxClient().ObtenerMovimientoPorSerie(gen);
            else
            {
                ServiceBoxClient client = new ServiceBoxClient();
                client.Endpoint.Address = new EndpointAddress("http://" + IPFarmacia + "/WcfBoxVault/servicebox.svc");
                return client.ObtenerMovimientoPorSerie(gen);
            }
        }


        /// <summary>
        /// Saves the whole list in one service call and returns the service's Response as is;
        /// errors raised by the call propagate to the caller.
        /// </summary>
        public Response GuardarListCaja(List<BC_Cajas> bcCajas)
        {
            if (UbicacionSistema.Equals("FARMACIA"))
                return new ServiceBoxClient().GuardarListCaja(bcCajas);
            else
            {
                ServiceBoxClient client = new ServiceBoxClient();
                client.Endpoint.Address = new EndpointAddress("http://" + IPFarmacia + "/WcfBoxVault/servicebox.svc");
                return client.GuardarListCaja(bcCajas);
            }
        }


        /// <summary >
        /// Retorna un Metodo para listar las oficinas
        /// Fecha: 05/11/2013
        /// </summary>
        /// <returns>List<Oficina></returns>
        public List<Oficina> ObtenerOficinas()
        {
            if (UbicacionSistema.Equals("FARMACIA"))
                return new ServiceBoxClient().ObtenerOficinas();
            else
            {
                ServiceBoxClient client = new ServiceBoxClient();
                client.Endpoint.Address = new EndpointAddress("http://" + IPFarmacia + "/WcfBoxVault/servicebox.svc");
                return client.ObtenerOficinas();
            }
        }

        /// <summary >
        /// Retorna un Metodo BC_cajas lista de acuerdo a las fechas y numero de caja
        /// Fecha: 05/11/2013
        /// </summary>
        /// <returns>List<BC_cajas></returns>
        public List<BC_Cajas> CajasAbiertasFechas(GeneralMovimiento gen)
        {
            if (UbicacionSistema.Equals("FARMACIA"))
                return new ServiceBoxClient().CajasAbiertasFechas(gen);
            else
            {
                ServiceBoxClient client = new ServiceBoxClient();
                client.Endpoint.Address = new EndpointAddress("http://" + IPFarmacia + "/WcfBoxVault/servicebox.svc");
                return client.CajasAbiertasFechas(gen);
            }
        }

        /// <summary >
        /// Retorna la lista de custodios
        /// Fecha: 02/12/2013
        /// </summary>
        /// <returns>List<BC_PAR_Custodios></returns>
        public List<BC_PAR_Custodios> obtenerCustodioOficina(GeneralParametrizacion genP)
        {
            // The public name differs in case and wording from the service operation
            // ObtenerCustodios, which is the one actually called on both paths.
            if (UbicacionSistema.Equals("FARMACIA"))
                return new ServiceBoxClient().ObtenerCustodios(genP);
            else
            {
                ServiceBoxClient client = new ServiceBoxClient();
                client.Endpoint.Address = new EndpointAddress("http://" + IPFarmacia + "/WcfBoxVault/servicebox.svc");
                return client.ObtenerCustodios(genP);
            }
        }
    }
}
