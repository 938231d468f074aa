using System;
using System.Data;
using FormasPago;
using LogicaNegociosPV.Proxy;

namespace PuntoVenta
{
    static partial class Pantallas
    {
        /// <summary>
        /// 016's choice of the customer the invoice is made out to, as the invoice screen opens it before payment:
        /// PuntoVenta ClientesFacturacion [consulta] [cedula] (the customer of the sale so far, looked up through the facade;
        /// none: consumer final, and the cashier types the ID or swipes the discount card). On accept it writes the customer's
        /// ID type, whether it came from a card or is a public body, and the customer's row.
        /// </summary>
        static readonly object ClientesFacturacion = Program.Registrar("ClientesFacturacion", argumentos =>
        {
            bool consulta = argumentos.Length > 0 && argumentos[0] == "consulta";
            string[] args = consulta ? Array.FindAll(argumentos, a => a != "consulta") : argumentos;
            string ubicacion = Program.Parametro("UbicacionLogicaNegocio", "LOCAL");
            // The sale's customer, as the invoice screen hands it: the one of the cédula, or consumer final.
            string cedula = args.Length > 0 ? args[0] : "9999999999999";
            DataTable cliente = new FacturacionPV(ubicacion, null).ObtenerCliente("", cedula, "");
            cliente.DefaultView.RowFilter = "numero_idcliente = '" + cedula.Replace("'", "''") + "'";
            cliente = cliente.DefaultView.ToTable();
            frmClientesFacturacion clientes = new frmClientesFacturacion(cliente, args.Length > 0 ? args[0] : "", consulta ? "CONSULTA" : "FACTURA",
                ubicacion, null, Program.Parametro("UbicacionSistema", "FARMACIA"), Program.Parametro("Usuario", "usuario_demo"), Program.Parametro("Oficina", "001"));
            clientes.FormClosed += (s, e) =>
            {
                if (!clientes.Aceptar)
                    return;
                Console.WriteLine(clientes.Tipo_IdCliente + "\t" + clientes.esTarjeta + "\t" + clientes.esSecPublico);
                EscribirFilas(clientes.dtClientes);
            };
            return clientes;
        }, true);
    }
}
