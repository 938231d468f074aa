using System;
using FormasPago;

namespace PuntoVenta
{
    static partial class Pantallas
    {
        /// <summary>
        /// 016's cash-credit quota of a customer, as the cash payment screen opens it (F7):
        /// PuntoVenta TarjetaEfectivo [tarjeta] cedula [tipo]. With "tarjeta" the customer's cash-discount card is checked
        /// first, as that screen does with a card it reads, and its discount written (percentage, quota authorised and used).
        /// </summary>
        static readonly object TarjetaEfectivo = Program.Registrar("TarjetaEfectivo", argumentos =>
        {
            bool conTarjeta = argumentos.Length > 0 && argumentos[0] == "tarjeta";
            string[] args = conTarjeta ? Array.FindAll(argumentos, a => a != "tarjeta") : argumentos;
            if (args.Length < 1)
                throw new ArgumentException("Uso: PuntoVenta TarjetaEfectivo [tarjeta] <cedula> [tipo]");
            frmTarjetaEfectivo cupo = new frmTarjetaEfectivo(Program.Parametro("UbicacionLogicaNegocio", "LOCAL"), null, Program.Parametro("Oficina", "001"));
            cupo.Cedula = args[0];
            cupo.Tipo_IdCliente = args.Length > 1 ? args[1] : "C";
            if (conTarjeta)
            {
                cupo.aceptarTarjeta(args[0]);
                cupo.validarCupos();
                Console.WriteLine(cupo.BandPorcentaje + "\t" + cupo.Porcentaje + "\t" + cupo.MontoAutor + "\t" + cupo.MontoUtilizado);
            }
            return cupo;
        }, true);
    }
}
