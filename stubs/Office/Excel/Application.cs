// The Office stand-in (stubs/Office): Excel's application, its open workbooks and their sheets.
// Office is not on these machines; see shared/office-stand-in.md and README.md. Workbooks.Open
// reads the .xlsx with DocumentFormat.OpenXml (Reader.cs).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public partial class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
    }

    public partial class Workbooks
    {
        /// <summary>Reads the workbook from the .xlsx file; nothing is written back.</summary>
        public Workbook Open(string Filename)
        {
            return Reader.Read(Filename);
        }
    }

    public partial class Workbook
    {
        /// <summary>The worksheets in tab order (chart sheets are in Charts).</summary>
        public Sheets Worksheets { get; } = new Sheets();
        /// <summary>The chart sheets in tab order.</summary>
        public Sheets Charts { get; } = new Sheets();
    }

    /// <summary>A 1-based collection of sheets.</summary>
    public partial class Sheets : IEnumerable
    {
        internal readonly List<object> Items = new List<object>();

        public object this[object Index] { get { return Items[System.Convert.ToInt32(Index) - 1]; } }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }
}
