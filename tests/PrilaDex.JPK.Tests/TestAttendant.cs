/*
 * Stands in for the host in tests: each test fills the public fields, and each getter returns the
 * matching field as it is. SaveSettings replaces Settings, so a later LoadSettings returns what
 * was saved. Accounts always validate, no sequence ever exists, and SelectDeclaration raises
 * DeclarationSelected at once.
 */
using PrilaDex.JPK.ApplicationLayer.Domain;
using PrilaDex.JPK.ApplicationLayer.Interface;
using System;
using System.Collections.Generic;

namespace PrilaDex.JPK.Tests
{
    /// <summary>
    /// The host's part for the tests: its data is set by each test.
    /// </summary>
    public class TestAttendant : IJpkParametersAttendant
    {
        public bool RecentSchema;
        public List<Tuple<string, string>> TaxOffices = new List<Tuple<string, string>>();
        public List<string> BankAccountNumbers = new List<string>();
        public List<Tuple<int, string>> Inventories = new List<Tuple<int, string>>();
        public ParamsViewSettings Settings = new ParamsViewSettings();
        public short NextSequence;

        /// <summary>
        /// Nothing in this class raises AnnounceAccount.
        /// </summary>
        public event EventHandler<AnnounceAccountEventArgs> AnnounceAccount;
        public event EventHandler<SelectDeclarationEventArgs> DeclarationSelected;

        public bool UseRecentSchema() => RecentSchema;
        public IEnumerable<Tuple<string, string>> GetTaxOffices() => TaxOffices;
        public IEnumerable<string> GetBankAccountNumbers() => BankAccountNumbers;
        public IEnumerable<Tuple<int, string>> GetInventories() => Inventories;
        public ParamsViewSettings LoadSettings() => Settings;
        /// <summary>
        /// Keeps the given object itself, so later edits to it show through LoadSettings.
        /// </summary>
        public void SaveSettings(ParamsViewSettings settings) => Settings = settings;
        public bool ValidateAccount(string account) => true;
        public bool CheckExistsSequence(DateTime period, ReportType type, short sequence, bool jpkFa) => false;
        /// <summary>
        /// Ignores its arguments; yields 0 unless a test sets NextSequence.
        /// </summary>
        public short GetNextSequence(DateTime period, ReportType type, bool jpkFa) => NextSequence;
        public IEnumerable<string> GetCurrencies(JpkExportParams exportParams) => new[] { "PLN" };
        public void SelectDeclaration(DateTime period, ReportType type)
        {
            // The id is fixed at 7, and the name is the type, a space, then the period's year and
            // month; with no subscriber nothing happens.
            DeclarationSelected?.Invoke(this, new SelectDeclarationEventArgs { DeclarationId = 7, DeclarationName = type + " " + period.ToString("yyyy-MM") });
        }
    }
}
