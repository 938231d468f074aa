using System;
using FormasPago;

namespace PuntoVenta
{
    static partial class Pantallas
    {
        /// <summary>
        /// 016's choice of bank, card, credit type and term for a card payment, as the payment screen opens it once the
        /// card's BIN has given its issuer: PuntoVenta DeslizarTarjeta [financiadora] (none: the cashier chooses the bank
        /// and card). On accept it writes the choice.
        /// </summary>
        static readonly object DeslizarTarjeta = Program.Registrar("DeslizarTarjeta", args =>
        {
            string financiadora = args.Length > 0 ? args[0] : "";
            frmDeslizarTarjeta tarjeta = new frmDeslizarTarjeta(financiadora, Program.Parametro("UbicacionLogicaNegocio", "LOCAL"), null);
            tarjeta.codigofinanciadora = financiadora;
            tarjeta.FormClosed += (s, e) =>
            {
                if (tarjeta.procesocorrecto)
                    Console.WriteLine(string.Join("\t", tarjeta.banco, tarjeta.tarjeta, tarjeta.tipo_creditoswitch, tarjeta.tipo_creditovtc,
                        tarjeta.plazoCredito, tarjeta.nombretarjeta, tarjeta.nombrediferido));
            };
            return tarjeta;
        }, true);
    }
}
