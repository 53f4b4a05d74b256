// Stand-in for the paid Aspose.Cells library: only the members FrmVIPIm calls (Workbook(path),
// Worksheets, Worksheet.Cells, Cells.MaxRow/MaxColumn and [row, column].StringValue), reading
// .xls and .xlsx files through the ExcelDataReader package.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ExcelDataReader;

namespace Aspose.Cells
{
    public class Workbook
    {
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();

        public Workbook(string path)
        {
            using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    List<string[]> rows = new List<string[]>();
                    while (reader.Read())
                    {
                        string[] row = new string[reader.FieldCount];
                        for (int c = 0; c < row.Length; c++)
                            row[c] = Convert.ToString(reader.GetValue(c), CultureInfo.InvariantCulture) ?? "";
                        rows.Add(row);
                    }
                    Worksheets.Add(new Worksheet(new Cells(rows)));
                } while (reader.NextResult());
            }
        }
    }

    public class WorksheetCollection : List<Worksheet>
    {
    }

    public class Worksheet
    {
        public Cells Cells { get; }

        internal Worksheet(Cells cells)
        {
            Cells = cells;
        }
    }

    public class Cells
    {
        private readonly List<string[]> rows;

        /// <summary>Zero-based index of the last row holding data; -1 for an empty sheet.</summary>
        public int MaxRow { get; } = -1;

        /// <summary>Zero-based index of the last column holding data; -1 for an empty sheet.</summary>
        public int MaxColumn { get; } = -1;

        internal Cells(List<string[]> rows)
        {
            this.rows = rows;
            for (int r = 0; r < rows.Count; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c] != "")
                    {
                        MaxRow = r;
                        MaxColumn = Math.Max(MaxColumn, c);
                    }
        }

        public Cell this[int row, int column]
        {
            get { return new Cell(row < rows.Count && column < rows[row].Length ? rows[row][column] : ""); }
        }
    }

    public class Cell
    {
        public string StringValue { get; }

        internal Cell(string value)
        {
            StringValue = value;
        }
    }
}
