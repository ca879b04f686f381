/*
 * Drives JpkParamsViewModel through a TestAttendant and JpkParamsViewArgs, with no window
 * involved. Create gives a period from January 1 of one year to December 31 of another and passes
 * null as the third constructor argument. The tests cover the report types listed, restoring saved
 * settings, sequence rules, start and end dates, the include flags and a declaration chosen
 * through the attendant.
 */
using PrilaDex.JPK.ApplicationLayer.Domain;
using PrilaDex.JPK.ApplicationLayer.Helpers;
using PrilaDex.JPK.ViewLayer.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace PrilaDex.JPK.Tests
{
    public class JpkParamsViewModelTests
    {
        private static JpkParamsViewModel Create(TestAttendant attendant, ReportType type, ReportTypeToShow show, int fromYear, int toYear)
        {
            // The path and helpParams are filled so that only the type, the flags shown and the
            // period vary between tests.
            var args = new JpkParamsViewArgs
            {
                type = type,
                show = show,
                path = "C:\\JPK",
                period = new DatePeriod("okres", new DateTime(fromYear, 1, 1), new DateTime(toYear, 12, 31)),
                helpParams = new HelpParams()
            };
            return new JpkParamsViewModel(args, attendant, null);
        }

        private static KeyValuePair<ReportType, string> Pair(ReportType type)
        {
            return new KeyValuePair<ReportType, string>(type, EnumHelper.GetStringValue(type));
        }

        [Fact]
        public void ListsTheReportTypesOfTheFlagsShown()
        {
            // Both flags together must give exactly these eight report types, in this order.
            var model = Create(new TestAttendant(), ReportType.AllReports, ReportTypeToShow.JPK_VAT | ReportTypeToShow.SAF_T_Finansewy, 2024, 2024);

            Assert.Equal(new[] { ReportType.FAS, ReportType.FAZ, ReportType.KSH, ReportType.VAT_REJ, ReportType.VAT, ReportType.SAF_T_Finansewy, ReportType.VAT_UE, ReportType.SAF_T },
                model.ReportTypes.Keys.ToArray());
            // Each entry's value is the display string EnumHelper gives for its report type.
            Assert.Equal("Faktury sprzedaży", model.ReportTypes[ReportType.FAS]);
        }

        [Fact]
        public void LoadSettingsCommandRestoresSavedSettings()
        {
            var attendant = new TestAttendant();
            // The saved office code 1471 matches the second tuple's first item, so the restored
            // office is "US Warszawa".
            attendant.TaxOffices.Add(Tuple.Create("0202", "US Wrocław"));
            attendant.TaxOffices.Add(Tuple.Create("1471", "US Warszawa"));
            // The saved inventory names are "Hurtownia" and "Usunięty", but only "Hurtownia" is in
            // this list. The restored selection is therefore just the tuple (2, "Hurtownia"); the
            // unknown name is dropped.
            attendant.Inventories.Add(Tuple.Create(1, "Główny"));
            attendant.Inventories.Add(Tuple.Create(2, "Hurtownia"));
            // The saved account number differs from the only listed one. The selected account
            // therefore stays null, while the edit text still shows the saved number.
            attendant.BankAccountNumbers.Add("PL61109010140000071219812874");
            attendant.Settings = new ParamsViewSettings
            {
                SelectedReportType = ReportType.VAT_7,
                SelectedTaxOffice = "1471",
                SelectedInventories = new List<string> { "Hurtownia", "Usunięty" },
                SelectedBankAccountNumber = "PL27114020040000300201355387",
                SelectedControlType = ControlType.Undefined
            };
            var model = Create(attendant, ReportType.AllReports, ReportTypeToShow.JPK_FA, 2024, 2024);
            var changed = new List<string>();
            // The recorded names show whether the restore raised PropertyChanged for
            // SelectedInventories.
            model.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            model.LoadSettingsCommand.Execute(null);

            Assert.Equal(ReportType.VAT_7, model.SelectedReportType.Key);
            Assert.Equal("US Warszawa", model.SelectedTaxOffice.Item2);
            Assert.Equal(new object[] { Tuple.Create(2, "Hurtownia") }, model.SelectedInventories);
            Assert.Contains("SelectedInventories", changed);
            Assert.Null(model.SelectedBankAccountNumber);
            Assert.Equal("PL27114020040000300201355387", model.BankAccountNumbersEditValue);
            // VAT_7 defaults to control without dictionaries; a saved Undefined takes the first entry.
            Assert.Equal(ControlType.WithDictionaries, model.SelectedControlType.Key);
        }

        [Fact]
        public void VatSchemaFromTheStartDecidesTheSequence()
        {
            // With a start date of 2017-01-01 no sequence is required. Moving the start to
            // 2018-01-01 makes one required, and an attendant with RecentSchema set requires one
            // even for 2016.
            var model = Create(new TestAttendant(), ReportType.VAT, ReportTypeToShow.JPK_FA, 2017, 2018);
            Assert.False(model.IsSequenceRequired());

            model.StartDate = new DateTime(2018, 1, 1);
            Assert.True(model.IsSequenceRequired());

            var recent = Create(new TestAttendant { RecentSchema = true }, ReportType.VAT, ReportTypeToShow.JPK_FA, 2016, 2016);
            Assert.True(recent.IsSequenceRequired());
        }

        [Fact]
        public void VatCorrectionTakesTheNextSequenceCappedAt999()
        {
            // The attendant offers 1200 as the next sequence. Before Correction is set the
            // sequence is null or 0; once it is set, the value is cut down to 999.
            var model = Create(new TestAttendant { NextSequence = 1200 }, ReportType.VAT, ReportTypeToShow.JPK_FA, 2018, 2018);
            Assert.Equal((short)0, model.Sequence ?? 0);

            model.Correction = true;

            Assert.Equal((short)999, model.Sequence);
        }

        [Fact]
        public void NewStartDateMovesTheEndDateToItsMonthsLastDay()
        {
            // These args carry no period, so only the two dates set here are in play.
            var model = new JpkParamsViewModel(new JpkParamsViewArgs { helpParams = new HelpParams() }, new TestAttendant(), null);
            model.EndDate = new DateTime(2024, 12, 31);

            // February 2024 is in a leap year, so the end date moves from December 31 to February
            // 29.
            model.StartDate = new DateTime(2024, 2, 10);

            Assert.Equal(new DateTime(2024, 2, 29), model.EndDate);
        }

        [Fact]
        public void VatTypeWithoutACallerPeriodKeepsTheCurrentMonth()
        {
            // Without a period from the caller, the start is the first day of the current month.
            var model = new JpkParamsViewModel(new JpkParamsViewArgs { type = ReportType.VAT, show = ReportTypeToShow.JPK_FA, helpParams = new HelpParams() }, new TestAttendant(), null);

            Assert.Equal(ReportType.VAT, model.SelectedReportType.Key);
            Assert.Equal(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), model.StartDate);
        }

        [Fact]
        public void DeclarationTypesSetTheIncludeFlagsWhenNotACorrection()
        {
            var model = Create(new TestAttendant(), ReportType.AllReports, ReportTypeToShow.JPK_FA, 2024, 2024);

            // This is not a correction, so choosing this type switches both include flags on.
            model.SelectedReportType = Pair(ReportType.SAF_T_Finansewy);
            Assert.True(model.IncludeDeclarationData);
            Assert.True(model.IncludeEvidenceData);

            // VAT_UE takes declaration data only in a quarter's last month.
            model.SelectedReportType = Pair(ReportType.VAT_UE);
            Assert.False(model.IncludeDeclarationData);
            model.StartSelectedDatePeriod = model.DatePeriods[2];
            Assert.True(model.IncludeDeclarationData);

            // For a correction the user's flags stand.
            model.Correction = true;
            // Here the user clears the evidence flag after Correction is set, and choosing the
            // type again leaves it false.
            model.IncludeEvidenceData = false;
            model.SelectedReportType = Pair(ReportType.SAF_T_Finansewy);
            Assert.False(model.IncludeEvidenceData);
        }

        [Fact]
        public void SelectedDeclarationComesBackThroughTheAttendant()
        {
            var model = Create(new TestAttendant(), ReportType.SAF_T_Finansewy, ReportTypeToShow.JPK_FA, 2024, 2024);

            // What SelectDeclarationControl's button does.
            model.ParametersAttendant.SelectDeclaration(model.StartDate, model.SelectedReportType.Key);

            // The id 7 and the name built from the report type and the January 2024 start month
            // come from the attendant's answer, not from the view model itself.
            Assert.Equal(7, model.DeclarationId);
            Assert.Equal("SAF_T_Finansewy 2024-01", model.DeclarationName);
        }
    }
}
