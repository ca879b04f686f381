// Stands in for the host program: it implements the attendant and the subject repository, and
// opens the parameters window through JpkParametersUIService.
using PrilaDex.JPK.ApplicationLayer.Domain;
using PrilaDex.JPK.ApplicationLayer.Interface;
using PrilaDex.JPK.ViewLayer.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace PrilaDex.JPK.Example
{
    public class ExampleAttendant : IJpkParametersAttendant
    {
        private ParamsViewSettings settings = new ParamsViewSettings();

        public List<JpkExportParams> Exports { get; } = new List<JpkExportParams>();

        public event EventHandler<AnnounceAccountEventArgs> AnnounceAccount;
        public event EventHandler<SelectDeclarationEventArgs> DeclarationSelected;

        public bool UseRecentSchema() => true;

        public IEnumerable<Tuple<string, string>> GetTaxOffices() => new[]
        {
            Tuple.Create("0202", "Urząd Skarbowy Wrocław-Fabryczna"),
            Tuple.Create("1471", "Urząd Skarbowy Warszawa-Mokotów")
        };

        public IEnumerable<string> GetBankAccountNumbers() => new[] { "PL61109010140000071219812874" };

        public IEnumerable<Tuple<int, string>> GetInventories() => new[] { Tuple.Create(1, "Magazyn główny"), Tuple.Create(2, "Hurtownia") };

        public IEnumerable<string> GetCurrencies(JpkExportParams exportParams) => new[] { "PLN", "EUR" };

        public ParamsViewSettings LoadSettings() => settings;

        public void SaveSettings(ParamsViewSettings settings) => this.settings = settings;

        public bool ValidateAccount(string account) => !string.IsNullOrWhiteSpace(account);

        public bool CheckExistsSequence(DateTime period, ReportType type, short sequence, bool jpkFa)
        {
            return Exports.Any(x => x.Type == type && x.DataOd.Year == period.Year && x.DataOd.Month == period.Month && x.NumerKolejny == sequence);
        }

        public short GetNextSequence(DateTime period, ReportType type, bool jpkFa)
        {
            var sent = Exports.Where(x => x.Type == type && x.DataOd.Year == period.Year && x.DataOd.Month == period.Month);
            return (short)(sent.Select(x => (int)x.NumerKolejny).DefaultIfEmpty(0).Max() + 1);
        }

        public void SelectDeclaration(DateTime period, ReportType type)
        {
            DeclarationSelected?.Invoke(this, new SelectDeclarationEventArgs { DeclarationId = 1, DeclarationName = "Deklaracja za " + period.ToString("yyyy-MM") });
        }
    }

    public class ExampleSubjectRepository : IJpkSubjectRepository
    {
        public JpkSubjectData GetJpkSubjectData() => new JpkSubjectData { Telephone = "71 000 00 00", Email = "biuro@firma.pl" };
    }

    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var application = new Application();
            var attendant = new ExampleAttendant();
            var service = new JpkParametersUIService(attendant, new ExampleSubjectRepository());
            service.ExportParamsReady += (sender, e) =>
            {
                foreach (JpkExportParams item in e.ExportParamsList)
                {
                    attendant.Exports.Add(item);
                    Console.WriteLine("{0} {1:yyyy-MM-dd}..{2:yyyy-MM-dd} urząd {3} korekta {4} nr {5} magazyn {6} waluta {7} folder {8}",
                        item.Type, item.DataOd, item.DataDo, item.KodUrzedu, item.Korekta, item.NumerKolejny, item.Magazyn, item.Waluta, item.Folder);
                }
            };

            int year = DateTime.Today.Year;
            service.ShowParamsWindow(new JpkParamsViewArgs
            {
                type = ReportType.AllReports,
                period = new DatePeriod(year.ToString(), new DateTime(year, 1, 1), new DateTime(year, 12, 31)),
                show = ReportTypeToShow.JPK_VAT | ReportTypeToShow.JPK_FA | ReportTypeToShow.SAF_T_Finansewy | ReportTypeToShow.CSV,
                helpParams = new HelpParams { ModuleCode = "JPK", ProductLine = "ERP", VersionString = "1.0" },
                systemName = "Przykład"
            });
            application.Run();
        }
    }
}
