using System;
using System.Collections.Generic;
using PrilaDex.JPK.ApplicationLayer.Domain;

namespace PrilaDex.JPK.ApplicationLayer.Interface
{
    /// <summary>
    /// The host's side of the parameters window: lists to choose from, stored settings and
    /// checks against existing reports.
    /// </summary>
    public interface IJpkParametersAttendant
    {
        event EventHandler<AnnounceAccountEventArgs> AnnounceAccount;

        /// <summary>
        /// Raised with the declaration the user chose after SelectDeclaration.
        /// </summary>
        event EventHandler<SelectDeclarationEventArgs> DeclarationSelected;

        bool UseRecentSchema();

        /// <summary>
        /// Tax offices as (code, name).
        /// </summary>
        IEnumerable<Tuple<string, string>> GetTaxOffices();

        IEnumerable<string> GetBankAccountNumbers();

        /// <summary>
        /// Warehouses as (id, name).
        /// </summary>
        IEnumerable<Tuple<int, string>> GetInventories();

        ParamsViewSettings LoadSettings();

        void SaveSettings(ParamsViewSettings settings);

        bool ValidateAccount(string account);

        bool CheckExistsSequence(DateTime period, ReportType type, short sequence, bool jpkFa);

        short GetNextSequence(DateTime period, ReportType type, bool jpkFa);

        IEnumerable<string> GetCurrencies(JpkExportParams exportParams);

        void SelectDeclaration(DateTime period, ReportType type);
    }
}
