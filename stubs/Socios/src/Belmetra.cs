// The prescriptions of BELMETRA (034's RecetasElectronicas through ws_pventa's ejecutarMetodoPrestacionExterna, at the
// methods of par.tbl_MetodoPrestacionExterna): a prescription (Receta) and its PDF (RecetaPDF), a customer's
// prescriptions (Cliente) and the sale that dispenses one (Confirmar). A prescription is sold once; the customer's
// prescriptions are those sold to the customer's identification.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EstructuraRecetaElectronica.BELMETRA;

namespace Socios
{
    public static class Belmetra
    {
        static readonly ConcurrentDictionary<string, EnvioVenta> Vendidas = new ConcurrentDictionary<string, EnvioVenta>();

        public static Respuesta Atender(Peticion p)
        {
            string[] ruta = p.Ruta.Split('/');
            if (p.Metodo == "GET" && ruta[0] == "recetas" && ruta.Length == 2)
                return Receta(ruta[1]);
            if (p.Metodo == "GET" && ruta[0] == "recetas" && ruta.Length == 3 && ruta[2] == "pdf")
                return Pdf(ruta[1]);
            if (p.Metodo == "GET" && ruta[0] == "clientes" && ruta.Length == 3 && ruta[2] == "recetas")
                return Cliente(ruta[1]);
            if (p.Metodo == "POST" && p.Ruta == "ventas")
                return Confirmar(p.Como<EnvioVenta>());
            return null;
        }

        static Respuesta Receta(string codigo)
        {
            EnvioVenta venta;
            bool vendida = Vendidas.TryGetValue(codigo, out venta);
            return Respuesta.De(new Receta
            {
                code = "200", message = "OK",
                data = new CabeceraReceta
                {
                    prescriptionId = codigo, prescriptionDate = DateTime.Today.ToString("yyyy-MM-dd"), estado = vendida ? "DESPACHADA" : "VIGENTE",
                    diagnostico = new string[0], detalleReceta = new List<RecetaDetalle>(), cupones = new List<CuponesDetalle>(),
                    datosFactura = vendida ? new List<DatosFactura> { new DatosFactura { razonSocial = venta.invoiceClient, cedula = venta.invoiceRuc } } : new List<DatosFactura>()
                }
            });
        }

        static Respuesta Pdf(string codigo)
        {
            string texto = "Receta " + codigo;
            string contenido = "BT /F1 12 Tf 72 720 Td (" + texto + ") Tj ET";
            string pdf = "%PDF-1.4\n1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n2 0 obj << /Type /Pages /Kids [3 0 R] /Count 1 >> endobj\n"
                + "3 0 obj << /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >> endobj\n"
                + "4 0 obj << /Length " + contenido.Length + " >> stream\n" + contenido + "\nendstream endobj\n"
                + "5 0 obj << /Type /Font /Subtype /Type1 /BaseFont /Helvetica >> endobj\ntrailer << /Root 1 0 R >>\n%%EOF\n";
            return new Respuesta { Tipo = "application/pdf", Cuerpo = Encoding.ASCII.GetBytes(pdf) };
        }

        static Respuesta Cliente(string identificacion)
        {
            return Respuesta.De(new RecetaCliente
            {
                code = 200, message = "OK",
                data = Vendidas.Values.Where(v => v.invoiceRuc == identificacion)
                    .Select(v => new Datos { prescriptionId = v.idPrescripcion, prescriptionDate = v.requestDate, patient = v.invoiceClient, documentId = v.invoiceRuc }).ToList()
            });
        }

        static Respuesta Confirmar(EnvioVenta venta)
        {
            if (string.IsNullOrEmpty(venta.idPrescripcion) || venta.invoiceTotal <= 0 || string.IsNullOrEmpty(venta.invoiceSerie))
                return Respuesta.De(new ErrorEnvioVenta { code = 400, isError = true, error = new error { exceptionMessage = "La venta necesita receta, factura y total" } });
            if (!Vendidas.TryAdd(venta.idPrescripcion, venta))
                return Respuesta.De(new ErrorEnvioVenta { code = 409, isError = true, error = new error { exceptionMessage = "La receta " + venta.idPrescripcion + " ya fue despachada" } });
            return Respuesta.De(new RespuestaEnvio
            {
                code = 200, message = "Venta registrada",
                data = new DataRespuestaEnvio
                {
                    idPrescription = venta.idPrescripcion, invoiceDate = venta.invoiceDate, invoiceSerie = venta.invoiceSerie, invoiceIva = venta.invoiceIva,
                    invoiceTotal = venta.invoiceTotal, invoiceRuc = venta.invoiceRuc, invoiceClient = venta.invoiceClient, prescriptionDetail = venta.prescriptionDetail
                }
            });
        }
    }
}
