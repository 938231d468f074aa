using System;
using System.Data;
using System.IO;
using ExcelDataReader;

namespace Excel
{
    /// <summary>
    /// Reads an Excel book (.xls or .xlsx) through the ExcelDataReader package.
    /// </summary>
    public static class Import
    {
        /// <summary>
        /// The first sheet as a table named tabla: the first row names the columns, each following
        /// row is a row, every value as its text.
        /// </summary>
        public static DataTable Query(string archivo, string tabla)
        {
            DataTable dt = new DataTable(tabla);
            using (FileStream fs = File.Open(archivo, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader lector = ExcelReaderFactory.CreateReader(fs))
            {
                if (!lector.Read())
                    return dt;
                for (int i = 0; i < lector.FieldCount; i++)
                    dt.Columns.Add(Convert.ToString(lector.GetValue(i)).Trim());
                while (lector.Read())
                {
                    DataRow row = dt.NewRow();
                    for (int i = 0; i < dt.Columns.Count; i++)
                        row[i] = Convert.ToString(lector.GetValue(i));
                    dt.Rows.Add(row);
                }
            }
            return dt;
        }
    }
}
