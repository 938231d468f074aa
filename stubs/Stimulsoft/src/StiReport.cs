// Stand-in for Stimulsoft Reports.Net, a commercial report engine that no package registry here serves.
// It holds only the members that 037's LN_GenerarExcel.PrintTable calls: a report made in code from a
// registered DataTable, with a page of bands and text boxes. Render fills each data band's text boxes
// ("{data.Column}") once per row of its data source; ExportDocument writes what was rendered as an HTML
// table, which spreadsheet programs open as an .xls file. Nothing else of the engine is rebuilt.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report
{
    public enum StiExportFormat { Excel }

    public class StiReport : IDisposable
    {
        private readonly List<string[]> renderizado = new List<string[]>();

        public StiReport()
        {
            Dictionary = new StiDictionary();
            Pages = new List<StiPage> { new StiPage() };
        }

        public StiDictionary Dictionary { get; private set; }

        public List<StiPage> Pages { get; private set; }

        public void RegData(string nombre, DataTable datos)
        {
            Dictionary.Registrados[nombre] = datos;
        }

        /// <summary>One line per header band (its captions) and per row of each data band's source.</summary>
        public void Render(bool mostrarProgreso)
        {
            renderizado.Clear();
            foreach (StiPage pagina in Pages)
                foreach (StiComponent banda in pagina.Components)
                {
                    StiDataBand datos = banda as StiDataBand;
                    if (datos == null)
                    {
                        renderizado.Add(Textos(banda, null));
                        continue;
                    }
                    StiDataSource fuente = Dictionary.DataSources.Find(f => f.Name == datos.DataSourceName);
                    if (fuente != null)
                        foreach (DataRow fila in fuente.Tabla.Rows)
                            renderizado.Add(Textos(banda, fila));
                }
        }

        public void ExportDocument(StiExportFormat formato, string archivo)
        {
            StringBuilder html = new StringBuilder("<html><body><table border=\"1\">");
            foreach (string[] linea in renderizado)
            {
                html.Append("<tr>");
                foreach (string celda in linea)
                    html.Append("<td>").Append(WebUtility.HtmlEncode(celda)).Append("</td>");
                html.Append("</tr>");
            }
            File.WriteAllText(archivo, html.Append("</table></body></html>").ToString(), Encoding.UTF8);
        }

        public void Dispose()
        {
        }

        private static string[] Textos(StiComponent banda, DataRow fila)
        {
            List<string> textos = new List<string>();
            foreach (StiComponent componente in banda.Components)
            {
                StiText texto = componente as StiText;
                if (texto == null) continue;
                string valor = texto.Text.Value ?? "";
                if (fila != null)
                    valor = Regex.Replace(valor, @"\{data\.([^}]+)\}", m => fila.Table.Columns.Contains(m.Groups[1].Value) ? Convert.ToString(fila[m.Groups[1].Value]) : "");
                textos.Add(valor);
            }
            return textos.ToArray();
        }
    }

    /// <summary>The report's data: the tables registered by name, and their sources once synchronized.</summary>
    public class StiDictionary
    {
        internal readonly Dictionary<string, DataTable> Registrados = new Dictionary<string, DataTable>();

        public StiDictionary()
        {
            DataSources = new List<StiDataSource>();
        }

        public List<StiDataSource> DataSources { get; private set; }

        public void Synchronize()
        {
            DataSources.Clear();
            foreach (KeyValuePair<string, DataTable> registrado in Registrados)
                DataSources.Add(new StiDataSource { Name = registrado.Key, Alias = registrado.Key, Tabla = registrado.Value });
        }
    }

    public class StiDataSource
    {
        public string Name { get; set; }

        public string Alias { get; set; }

        internal DataTable Tabla { get; set; }
    }
}

namespace Stimulsoft.Report.Components
{
    using Stimulsoft.Base.Drawing;
    using Stimulsoft.Report.Components.TextFormats;

    public enum StiPageOrientation { Portrait, Landscape }

    public enum StiPrintOnType { AllPages, OnlyFirstPage }

    public class StiComponent
    {
        public StiComponent()
        {
            Components = new List<StiComponent>();
        }

        public string Name { get; set; }

        public double Height { get; set; }

        public List<StiComponent> Components { get; private set; }
    }

    public class StiPage : StiComponent
    {
        private StiPageOrientation orientacion = StiPageOrientation.Portrait;

        /// <summary>The page's printable width in centimetres (A4 less its margins), by orientation.</summary>
        public double Width { get { return orientacion == StiPageOrientation.Portrait ? 19 : 27.7; } }

        public StiPageOrientation Orientation
        {
            get { return orientacion; }
            set { orientacion = value; }
        }
    }

    public class StiHeaderBand : StiComponent
    {
        public StiPrintOnType PrintOn { get; set; }
    }

    public class StiReportTitleBand : StiComponent
    {
    }

    public class StiDataBand : StiComponent
    {
        public string DataSourceName { get; set; }
    }

    public class StiExpression
    {
        public string Value { get; set; }
    }

    public class StiBorder
    {
        public StiBorderSides Side { get; set; }
    }

    public class StiText : StiComponent
    {
        public StiText(RectangleD rectangulo)
        {
            ClientRectangle = rectangulo;
            Text = new StiExpression();
            Border = new StiBorder();
        }

        public RectangleD ClientRectangle { get; set; }

        public StiExpression Text { get; private set; }

        public System.Drawing.Font Font { get; set; }

        public StiTextHorAlignment HorAlignment { get; set; }

        public StiBorder Border { get; private set; }

        public StiFormatService TextFormat { get; set; }
    }
}

namespace Stimulsoft.Report.Components.TextFormats
{
    public class StiFormatService
    {
    }

    /// <summary>A number format (decimals, separators...): not applied by this stand-in.</summary>
    public class StiNumberFormatService : StiFormatService
    {
        public StiNumberFormatService(int negativoPatron, int decimales, string separadorDecimal, int tamanoGrupo, string separadorGrupo,
            int digitos, bool usarLocal, bool usarGrupo, string nulo)
        {
        }
    }
}

namespace Stimulsoft.Report.CodeDom
{
    public static class StiCodeDomSerializator
    {
        /// <summary>A column name as it may stand in an expression: what is not a letter, digit or '_' becomes '_'.</summary>
        public static string ReplaceSymbols(string nombre)
        {
            return Regex.Replace(nombre, @"[^\p{L}\p{N}_]", "_");
        }
    }
}

namespace Stimulsoft.Base
{
    public static class StiAlignValue
    {
        /// <summary>The value rounded down to a multiple of the grid's step.</summary>
        public static double AlignToMinGrid(double valor, double paso, bool alinear)
        {
            return Math.Floor(valor / paso) * paso;
        }
    }
}

namespace Stimulsoft.Base.Drawing
{
    public enum StiTextHorAlignment { Left, Center, Right }

    [Flags]
    public enum StiBorderSides { None = 0, Top = 1, Left = 2, Right = 4, Bottom = 8, All = 15 }

    public struct RectangleD
    {
        public RectangleD(double x, double y, double ancho, double alto)
        {
            X = x; Y = y; Width = ancho; Height = alto;
        }

        public double X, Y, Width, Height;
    }
}
