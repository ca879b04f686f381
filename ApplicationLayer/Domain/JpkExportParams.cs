using System;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    /// <summary>
    /// One export to run, built from the parameters window.
    /// </summary>
    public class JpkExportParams
    {
        public ReportType Type { get; set; }

        public bool Bufor { get; set; }

        public DateTime DataOd { get; set; }

        public DateTime DataDo { get; set; }

        public string KodUrzedu { get; set; }

        public string Folder { get; set; }

        public ControlType ControlType { get; set; }

        public bool Korekta { get; set; }

        public short NumerKolejny { get; set; }

        public string NazwaSystemu { get; set; }

        public int MagazynId { get; set; }

        public string Magazyn { get; set; }

        public string KontoRachunku { get; set; }

        public string NumerRachunku { get; set; }

        public string Waluta { get; set; }

        public DateType DateType { get; set; }
    }
}
