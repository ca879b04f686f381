/*
 * Backs a WPF parameters form for generating JPK reports. It holds the choices for report type,
 * monthly periods or free dates, tax office, bank account, inventories, control type, correction
 * and sequence number, declaration data and contact data, and raises PropertyChanged so the view
 * can follow. Setters cascade into one another: a start date resets the end date and the selected
 * periods, and a report type resets the control type, the date types, the sequence and the
 * declaration flags. Lookup lists come lazily from an IJpkParametersAttendant. LoadSettingsCommand
 * restores saved values, mostly by writing fields directly so the cascades don't overwrite them.
 * SaveSettingsCommand runs Validate, which queries the IDataErrorInfo indexer for each property,
 * and then hands a ParamsViewSettings to the attendant.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using PrilaDex.JPK.ApplicationLayer.Domain;
using PrilaDex.JPK.ApplicationLayer.Helpers;
using PrilaDex.JPK.ApplicationLayer.Interface;
using Action = System.Action;

namespace PrilaDex.JPK.ViewLayer.ViewModels
{
    /// <summary>
    /// Validation is pull-based through the string indexer. It reports nothing until Validate has
    /// switched showErrors on.
    /// </summary>
    public class JpkParamsViewModel : IDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Read from the attendant in the constructor and passed to JpkSchemaChooser. The schema
        /// version it yields decides whether a VAT report needs a tax office or a sequence number.
        /// </summary>
        private bool useRecentSchema = true;
        /// <summary>
        /// False until the first Validate call and never reset afterwards. While it is false, the
        /// indexer returns null for every column, so a fresh form shows no errors before the first
        /// save attempt.
        /// </summary>
        private bool showErrors = false;
        /// <summary>
        /// True only while Validate walks the properties. Only then may the DirectoryPath check ask
        /// the user to create a missing directory, and not on every later binding query.
        /// </summary>
        private bool validateDirectory = false;
        private IJpkParametersAttendant parametersAttendant;
        private IJpkSubjectRepository jpkSubjectRepository;
        /// <summary>
        /// Filled once in the constructor from the ReportTypeToShow flags and the requested report
        /// type.
        /// </summary>
        private Dictionary<ReportType, string> reportTypes;
        /// <summary>
        /// Null means not loaded yet. The TaxOffices getter fills it on first read.
        /// </summary>
        private IEnumerable<Tuple<string, string>> taxOffices;
        private IEnumerable<string> bankAccountNumbers;
        private IEnumerable<Tuple<int, string>> inventories;
        /// <summary>
        /// Monthly periods generated from the constructor's period argument. It stays empty when no
        /// period was given, and then the dates are taken as they are, without snapping to periods.
        /// </summary>
        private List<DatePeriod> datePeriods;
        /// <summary>
        /// The same dictionary instance is cleared and refilled by SelectedReportType for FAS and
        /// FAZ. No notification is raised for DateTypes when that happens.
        /// </summary>
        private Dictionary<DateType, string> dateTypes;
        private string directoryPath;
        private DateTime endDate;
        private DateTime startDate;
        private bool includeBufferData;
        private string selectedAccountancyAccount;
        private string selectedBankAccountNumber;
        /// <summary>
        /// Free text typed into the account box when it matches no listed number. It serves as the
        /// fallback wherever selectedBankAccountNumber is empty.
        /// </summary>
        private string bankAccountNumbersEditValue;
        /// <summary>
        /// Holds Tuple&lt;int, string&gt; items typed as object. SaveSettingsCommandExecute casts
        /// each item back to that tuple type.
        /// </summary>
        private List<object> selectedInventories;
        private Tuple<string, string> selectedTaxOffice;
        private DatePeriod startSelectedDatePeriod;
        private DatePeriod endSelectedDatePeriod;
        private KeyValuePair<ReportType, string> selectedReportType;
        /// <summary>
        /// FAS and FAZ keep separate date-type choices, so switching between the two report types
        /// keeps each choice. SelectedDateType picks one of them by the current report type.
        /// </summary>
        private KeyValuePair<DateType, string> selectedDateType_FAZ;
        private KeyValuePair<DateType, string> selectedDateType_FAS;
        private bool correction;
        /// <summary>
        /// AdjustSequence keeps this at 0 for an original submission and within 1..999 for a
        /// correction, where a value was set.
        /// </summary>
        private short? sequence;
        private KeyValuePair<ControlType, string> selectedControlType;
        /// <summary>
        /// Holds the result of the last Validate call.
        /// </summary>
        private bool isValid;
        private HelpParams helpParams;
        private ReportTypeToShow reportTypeToShow;
        private string systemName;
        private string declarationName;
        private bool includeDeclarationData;
        private bool includeEvidenceData;
        private string email;

        /// <summary>
        /// These command fields are assigned in CreateCommands at the end of the constructor, so
        /// they are null until the constructor has finished.
        /// </summary>
        public DevExpress.Mvvm.DelegateCommand BrowseDirectoryCommand;
        public DevExpress.Mvvm.DelegateCommand SaveSettingsCommand;
        public DevExpress.Mvvm.DelegateCommand LoadSettingsCommand;
        public DevExpress.Mvvm.DelegateCommand<bool> ValidateCommand;

        public IJpkParametersAttendant ParametersAttendant
        {
            get => parametersAttendant;
            set => parametersAttendant = value;
        }

        public Dictionary<ReportType, string> ReportTypes
        {
            get => reportTypes;
            set => reportTypes = value;
        }

        /// <summary>
        /// The getter loads the list from the attendant on its first read and caches it. The setter
        /// notifies only when the reference changes.
        /// </summary>
        public IEnumerable<Tuple<string, string>> TaxOffices
        {
            get
            {
                if (taxOffices == null)
                {
                    taxOffices = parametersAttendant.GetTaxOffices();
                }

                return taxOffices;
            }

            set
            {
                if (taxOffices != value)
                {
                    taxOffices = value;
                    OnPropertyChanged("TaxOffices");
                }
            }
        }

        /// <summary>
        /// Loaded lazily from the attendant like TaxOffices. LoadSettingsCommandExecute reads it to
        /// decide whether a saved number is a listed one.
        /// </summary>
        public IEnumerable<string> BankAccountNumbers
        {
            get
            {
                if (bankAccountNumbers == null)
                {
                    bankAccountNumbers = parametersAttendant.GetBankAccountNumbers();
                }

                return bankAccountNumbers;
            }

            set
            {
                if (bankAccountNumbers != value)
                {
                    bankAccountNumbers = value;
                    OnPropertyChanged("BankAccountNumbers");
                }
            }
        }

        /// <summary>
        /// Loaded lazily from the attendant. LoadSettingsCommandExecute maps saved inventory names
        /// back to these tuples by Item2.
        /// </summary>
        public IEnumerable<Tuple<int, string>> Inventories
        {
            get
            {
                if (inventories == null)
                {
                    inventories = parametersAttendant.GetInventories();
                }

                return inventories;
            }

            set
            {
                if (inventories != value)
                {
                    inventories = value;
                    OnPropertyChanged("Inventories");
                }
            }
        }


        /// <summary>
        /// Setting a new list does not recompute the selected periods. FindDatePeriods reads
        /// whatever list is current.
        /// </summary>
        public List<DatePeriod> DatePeriods
        {
            get => datePeriods;
            set
            {
                if (datePeriods != value)
                {
                    datePeriods = value;
                    OnPropertyChanged("DatePeriods");
                }
            }
        }

        public Dictionary<DateType, string> DateTypes
        {
            get => dateTypes;
            set => dateTypes = value;
        }

        /// <summary>
        /// Validation of this path happens in the indexer's DirectoryPath case, not here.
        /// </summary>
        public string DirectoryPath
        {
            get { return directoryPath; }
            set
            {
                if (directoryPath != value)
                {
                    directoryPath = value;
                    OnPropertyChanged("DirectoryPath");
                }
            }
        }

        /// <summary>
        /// Any tick of difference counts as a change, because TotalDays is fractional. After
        /// storing the value it re-picks the period that contains the new date. If that period
        /// differs from the current one, EndSelectedDatePeriod snaps endDate to the period's last
        /// day. If no period contains the date, the end period becomes null and the date stays as
        /// given.
        /// </summary>
        public DateTime EndDate
        {
            get => endDate;
            set
            {
                if (endDate.Subtract(value).TotalDays != 0)
                {
                    endDate = value;
                    EndSelectedDatePeriod = FindDatePeriods(endDate);
                    OnPropertyChanged("EndDate");
                }
            }
        }

        /// <summary>
        /// A non-minimum start first pulls EndDate to the last day of the same month. Then the
        /// matching period is selected, and a different period snaps the start to its first day.
        /// For example, 2024-03-10 with March not yet selected gives start 2024-03-01 and end
        /// 2024-03-31. The start date decides the VAT schema, so the sequence is adjusted and
        /// Sequence and SelectedTaxOffice are re-notified so their errors are re-queried.
        /// </summary>
        public DateTime StartDate
        {
            get => startDate;
            set
            {
                if (startDate.Subtract(value).TotalDays != 0)
                {
                    startDate = value;
                    if (startDate != DateTime.MinValue)
                    {
                        EndDate = GetLastDayOfMonth(startDate);
                    }
                    StartSelectedDatePeriod = FindDatePeriods(startDate);
                    OnPropertyChanged("StartDate");
                    AdjustSequence();
                    OnPropertyChanged("Sequence");
                    OnPropertyChanged("SelectedTaxOffice");
                }
            }
        }

        public bool IncludeBufferData
        {
            get => includeBufferData;
            set
            {
                if (includeBufferData != value)
                {
                    includeBufferData = value;
                    OnPropertyChanged("IncludeBufferData");
                }
            }
        }

        public string SelectedAccountancyAccount
        {
            get => selectedAccountancyAccount;
            set
            {
                if (selectedAccountancyAccount != value)
                {
                    selectedAccountancyAccount = value;
                    OnPropertyChanged("SelectedAccountancyAccount");
                }
            }
        }
        public string SelectedBankAccountNumber
        {
            get => selectedBankAccountNumber;
            set
            {
                if (selectedBankAccountNumber != value)
                {
                    selectedBankAccountNumber = value;
                    OnPropertyChanged("SelectedBankAccountNumber");
                }
            }
        }

        /// <summary>
        /// Also re-notifies SelectedBankAccountNumber, because that column's error check looks at
        /// both the selection and this typed value.
        /// </summary>
        public string BankAccountNumbersEditValue
        {
            get => bankAccountNumbersEditValue;
            set
            {
                if (bankAccountNumbersEditValue != value)
                {
                    bankAccountNumbersEditValue = value;
                    OnPropertyChanged("BankAccountNumbersEditValue");
                    OnPropertyChanged("SelectedBankAccountNumber");
                }
            }
        }

        /// <summary>
        /// Compared by reference. Items added to the same list later raise no notification.
        /// </summary>
        public List<object> SelectedInventories
        {
            get => selectedInventories;
            set
            {
                if (selectedInventories != value)
                {
                    selectedInventories = value;
                    OnPropertyChanged("SelectedInventories");
                }
            }
        }

        /// <summary>
        /// Tuple does not overload the != operator, so a new tuple with equal contents still counts
        /// as a change.
        /// </summary>
        public Tuple<string, string> SelectedTaxOffice
        {
            get => selectedTaxOffice;
            set
            {
                if (selectedTaxOffice != value)
                {
                    selectedTaxOffice = value;
                    OnPropertyChanged("SelectedTaxOffice");
                }
            }
        }

        /// <summary>
        /// The field is assigned before StartDate is set, so when the start date re-looks up the
        /// same period, this setter does nothing and the recursion ends. A null period leaves the
        /// dates unchanged. The call to ProcessDependentProperties then clears any declaration
        /// chosen for SAF_T_Finansewy or VAT_UE.
        /// </summary>
        public DatePeriod StartSelectedDatePeriod
        {
            get => startSelectedDatePeriod;
            set
            {
                if (startSelectedDatePeriod != value)
                {
                    startSelectedDatePeriod = value;
                    if (startSelectedDatePeriod != null)
                    {
                        StartDate = startSelectedDatePeriod.StartDate;
                    }
                    OnPropertyChanged("StartSelectedDatePeriod");
                    ProcessDependentProperties("StartSelectedDatePeriod");
                }
            }
        }

        /// <summary>
        /// Works like StartSelectedDatePeriod but only moves the end date. Nothing here checks that
        /// it comes after the start period; the indexer's EndSelectedDatePeriod case does that.
        /// </summary>
        public DatePeriod EndSelectedDatePeriod
        {
            get => endSelectedDatePeriod;
            set
            {
                if (endSelectedDatePeriod != value)
                {
                    endSelectedDatePeriod = value;
                    if (endSelectedDatePeriod != null)
                    {
                        EndDate = endSelectedDatePeriod.EndDate;
                    }
                    OnPropertyChanged("EndSelectedDatePeriod");
                }
            }
        }

        /// <summary>
        /// Changes are detected by the display Value, not the Key. The default pair has a null
        /// Value, so the first real type always counts as a change. VAT_7 and VAT_7K switch the
        /// control type to WithoutDictionaries, and every other type switches it to
        /// WithDictionaries.
        /// </summary>
        public KeyValuePair<ReportType, string> SelectedReportType
        {
            get => selectedReportType;
            set
            {
                if (selectedReportType.Value != value.Value)
                {
                    selectedReportType = value;

                    if (selectedReportType.Key == ReportType.VAT_7K || selectedReportType.Key == ReportType.VAT_7)
                    {
                        SelectedControlType = new KeyValuePair<ControlType, string>(ControlType.WithoutDictionaries, EnumHelper.GetStringValue(ControlType.WithoutDictionaries));
                    }
                    else
                    {
                        SelectedControlType = new KeyValuePair<ControlType, string>(ControlType.WithDictionaries, EnumHelper.GetStringValue(ControlType.WithDictionaries));
                    }

                    if (selectedReportType.Key == ReportType.VAT_REJ || selectedReportType.Key == ReportType.VAT || selectedReportType.Key == ReportType.VAT_7K || selectedReportType.Key == ReportType.VAT_7)
                    {
                        // The dates are taken from both selected periods when they are set; with
                        // no period from the caller the dates stay. StartDate goes first because
                        // its setter resets EndDate to the start month. Setting EndDate second
                        // restores a multi-month end.
                        if (startSelectedDatePeriod != null && endSelectedDatePeriod != null)
                        {
                            StartDate = startSelectedDatePeriod.StartDate;
                            EndDate = endSelectedDatePeriod.EndDate;
                        }
                    }

                    // For report types other than FAS and FAZ, the dictionary keeps its previous
                    // contents.
                    if (selectedReportType.Key == ReportType.FAS)
                    {
                        dateTypes.Clear();
                        dateTypes.Add(DateType.IssueDate, EnumHelper.GetStringValue(DateType.IssueDate));
                        dateTypes.Add(DateType.SellDate, EnumHelper.GetStringValue(DateType.SellDate));
                        dateTypes.Add(DateType.ReceiptDate, EnumHelper.GetStringValue(DateType.ReceiptDate));
                    }
                    else if (selectedReportType.Key == ReportType.FAZ)
                    {
                        dateTypes.Clear();
                        dateTypes.Add(DateType.IssueDate, EnumHelper.GetStringValue(DateType.IssueDate));
                        dateTypes.Add(DateType.AcquisitionDate, EnumHelper.GetStringValue(DateType.AcquisitionDate));
                        dateTypes.Add(DateType.PaymentDate, EnumHelper.GetStringValue(DateType.PaymentDate));
                    }

                    // The sequence is adjusted again because IsSequenceRequired depends on the
                    // report type.
                    OnPropertyChanged("SelectedReportType");
                    AdjustSequence();
                    OnPropertyChanged("Sequence");
                    ProcessDependentProperties("SelectedReportType");
                }
            }
        }

        /// <summary>
        /// True for March, June, September and December. For example, a start date of 2024-06-01
        /// gives 6 % 3 == 0, which is true, while May gives false.
        /// </summary>
        private bool IsLastMonthOfQuarter => startDate.Month % 3 == 0;

        /// <summary>
        /// Outside correction mode, this forces the inclusion flags for two report types.
        /// SAF_T_Finansewy includes both declaration and evidence data. VAT_UE includes evidence
        /// always and the declaration only in a quarter's last month. Setting
        /// IncludeDeclarationData to false also clears the chosen declaration through that setter.
        /// </summary>
        private void ProcessDependentProperties(string propertyName)
        {
            var type = selectedReportType.Key;

            if (!Correction)
            {
                switch (type)
                {
                    case ReportType.SAF_T_Finansewy:
                        IncludeDeclarationData = true;
                        IncludeEvidenceData = true;
                        break;

                    case ReportType.VAT_UE:
                        IncludeDeclarationData = IsLastMonthOfQuarter;
                        IncludeEvidenceData = true;
                        break;
                }
            }

            if (type == ReportType.SAF_T_Finansewy || type == ReportType.VAT_UE)
            {
                // The declaration is cleared only after a period or report-type change. It
                // survives Correction toggles and the call with null at the end of
                // LoadSettingsCommandExecute.
                if (string.Equals(propertyName, "StartSelectedDatePeriod", StringComparison.Ordinal) || string.Equals(propertyName, "SelectedReportType", StringComparison.Ordinal))
                {
                    DeclarationId = 0;
                    DeclarationName = null;
                }
            }
        }

        /// <summary>
        /// Toggling correction changes the allowed sequence range and whether the inclusion flags
        /// are forced, so both are recomputed here.
        /// </summary>
        public bool Correction
        {
            get => correction;
            set
            {
                if (correction != value)
                {
                    correction = value;
                    OnPropertyChanged("Correction");
                    AdjustSequence();
                    OnPropertyChanged("Sequence");
                    ProcessDependentProperties("Correction");
                }
            }
        }

        /// <summary>
        /// AdjustSequence writes the field directly, so its callers raise "Sequence" themselves.
        /// </summary>
        public short? Sequence
        {
            get => sequence;
            set
            {
                if (sequence != value)
                {
                    sequence = value;
                    OnPropertyChanged("Sequence");
                }
            }
        }

        /// <summary>
        /// For any report type other than FAS or FAZ, the getter returns a placeholder with the
        /// default DateType and empty text, and the setter ignores the value. The setter compares
        /// by the display Value.
        /// </summary>
        public KeyValuePair<DateType, string> SelectedDateType
        {
            get
            {
                if (selectedReportType.Key == ReportType.FAS)
                {
                    return selectedDateType_FAS;
                }
                else if (selectedReportType.Key == ReportType.FAZ)
                {
                    return selectedDateType_FAZ;
                }
                else
                {
                    return new KeyValuePair<DateType, string>(default(DateType), "");
                }
            }
            set
            {
                if (selectedReportType.Key == ReportType.FAS)
                {
                    if (selectedDateType_FAS.Value != value.Value)
                    {
                        selectedDateType_FAS = value;
                        OnPropertyChanged("SelectedDateType");
                    }
                }
                else if (selectedReportType.Key == ReportType.FAZ)
                {
                    if (selectedDateType_FAZ.Value != value.Value)
                    {
                        selectedDateType_FAZ = value;
                        OnPropertyChanged("SelectedDateType");
                    }
                }
            }
        }

        /// <summary>
        /// The constructor fills this with two entries, WithDictionaries first and then
        /// WithoutDictionaries.
        /// </summary>
        public Dictionary<ControlType, string> ControlTypes { get; set; }

        /// <summary>
        /// Compared by Key only, so a pair with the same key but different text is ignored.
        /// </summary>
        public KeyValuePair<ControlType, string> SelectedControlType
        {
            get => selectedControlType;
            set
            {
                if (selectedControlType.Key != value.Key)
                {
                    selectedControlType = value;
                    OnPropertyChanged("SelectedControlType");
                }
            }
        }

        /// <summary>
        /// The setter raises no notification. Validate writes the field directly.
        /// </summary>
        public bool IsValid
        {
            get => isValid;
            set
            {
                isValid = value;
            }
        }

        public HelpParams HelpParams
        {
            get => helpParams;
            set => helpParams = value;
        }

        /// <summary>
        /// Comes from the constructor arguments and has no setter, so the reflection loop in
        /// Validate skips it.
        /// </summary>
        public ReportTypeToShow ReportTypeToShow
        {
            get { return reportTypeToShow; }
        }

        public string SystemName
        {
            get { return systemName; }
            set { systemName = value; }
        }

        /// <summary>
        /// Raises no notification of its own. Callers set it together with DeclarationName, whose
        /// setter notifies both DeclarationName and IncludeDeclarationData.
        /// </summary>
        public int DeclarationId { get; set; }

        /// <summary>
        /// Always notifies, without an equality check. IncludeDeclarationData is notified too,
        /// because the indexer validates both columns with the same rule, which depends on
        /// DeclarationId.
        /// </summary>
        public string DeclarationName
        {
            get { return declarationName; }
            set 
            {
                declarationName = value;
                OnPropertyChanged("DeclarationName");
                OnPropertyChanged("IncludeDeclarationData");
            }
        }

        /// <summary>
        /// Turning the flag off also drops the selected declaration, ID and name. It notifies on
        /// every assignment, even when the value is unchanged.
        /// </summary>
        public bool IncludeDeclarationData
        {
            get { return includeDeclarationData; }
            set
            {
                includeDeclarationData = value;
                if (!includeDeclarationData)
                {
                    DeclarationId = 0;
                    DeclarationName = null;
                }
                OnPropertyChanged("IncludeDeclarationData");
            }
        }

        public bool IncludeEvidenceData
        {
            get { return includeEvidenceData; }
            set
            {
                includeEvidenceData = value;
                OnPropertyChanged("IncludeEvidenceData");
            }
        }

        public string Telephone { get; set; }

        public string Email
        {
            get { return email; }
            set
            {
                email = value;
                OnPropertyChanged("Email");
            }
        }

        public bool IsNaturalPerson { get; set; }

        public string NaturalPersonFirstName { get; set; }

        public string NaturalPersonSurname { get; set; }

        public DateTime NaturalPersonBirthDate { get; set; }

        /// <summary>
        /// Formatted with the current culture's short date pattern on every read. It has no setter,
        /// so Validate does not check it.
        /// </summary>
        public string NaturalPersonBirthDateStr => NaturalPersonBirthDate.ToShortDateString();
                
        private ParamsViewSettings settings = new ParamsViewSettings();
        /// <summary>
        /// Bounds of the period passed to the constructor, used by the SAF_T date-range checks.
        /// When no period was given they stay MinValue, and the range checks are skipped.
        /// </summary>
        private DateTime startDatePeriod = DateTime.MinValue;
        private DateTime endDatePeriod = DateTime.MinValue;

        /// <summary>
        /// Fields are set directly rather than through properties, so no cascade runs until
        /// SelectedReportType is assigned near the end. The two attendant event subscriptions made
        /// here are removed in SaveSettingsCommandExecute.
        /// </summary>
        public JpkParamsViewModel(JpkParamsViewArgs args, IJpkParametersAttendant attendant, IJpkSubjectRepository jpkSubjectRepository)
        {
            parametersAttendant = attendant;
            this.jpkSubjectRepository = jpkSubjectRepository;
            parametersAttendant.AnnounceAccount += ParametersAttendant_AnnounceAccount;
            parametersAttendant.DeclarationSelected += ParametersAttendant_DeclarationSelected;
            useRecentSchema = parametersAttendant.UseRecentSchema();
            directoryPath = args.path;
            reportTypeToShow = args.show;
            reportTypes = new Dictionary<ReportType, string>();
            datePeriods = new List<DatePeriod>();
            dateTypes = new Dictionary<DateType, string>();
            systemName = string.Empty;
            helpParams = args.helpParams;

            // Ustawienie startDate i endDate dla Operatora

            if (args.period != null && args.period.StartDate != DateTime.MinValue && args.period.EndDate != DateTime.MaxValue)
            {
                startDatePeriod = args.period.StartDate;
                endDatePeriod = args.period.EndDate;
                // The start date comes from the period, and the end is the last day of that first
                // month. Both selected periods point at that month.
                datePeriods = GenerateDatePeriods(startDatePeriod, endDatePeriod);
                startDate = args.period.StartDate;
                endDate = GetLastDayOfMonth(startDate);
                startSelectedDatePeriod = endSelectedDatePeriod = FindDatePeriods(startDate);
            }
            else
            {
                // Without a period, the form defaults to the current calendar month and
                // DatePeriods stays empty.
                startDate = GetFirstDayOfMonth(DateTime.Now);
                endDate = GetLastDayOfMonth(DateTime.Now);
            }

            // Under the JPK_VAT flag, AllReports adds FAS, FAZ and KSH, and a specific request
            // adds only that type if it is one of the three.
            if (reportTypeToShow.Has(ReportTypeToShow.JPK_VAT))
            {
                if (args.type == ReportType.AllReports)
                {
                    reportTypes.Add(ReportType.FAS, EnumHelper.GetStringValue(ReportType.FAS));
                    reportTypes.Add(ReportType.FAZ, EnumHelper.GetStringValue(ReportType.FAZ));
                    reportTypes.Add(ReportType.KSH, EnumHelper.GetStringValue(ReportType.KSH));
                }
                else if (args.type == ReportType.FAS || args.type == ReportType.FAZ || args.type == ReportType.KSH)
                {
                    reportTypes.Add(args.type, EnumHelper.GetStringValue(args.type));
                }
            }
            // Under the JPK_FA flag, AllReports adds the five VAT-family and SAF_T_Finansewy
            // types. A specific request adds only itself, and only if it is one of them.
            if (reportTypeToShow.Has(ReportTypeToShow.JPK_FA))
            {
                switch (args.type)
                {
                    case ReportType.AllReports:
                        reportTypes.Add(ReportType.VAT, EnumHelper.GetStringValue(ReportType.VAT));
                        reportTypes.Add(ReportType.SAF_T_Finansewy, EnumHelper.GetStringValue(ReportType.SAF_T_Finansewy));
                        reportTypes.Add(ReportType.VAT_UE, EnumHelper.GetStringValue(ReportType.VAT_UE));
                        reportTypes.Add(ReportType.VAT_7, EnumHelper.GetStringValue(ReportType.VAT_7));
                        reportTypes.Add(ReportType.VAT_7K, EnumHelper.GetStringValue(ReportType.VAT_7K));
                        break;
                    case ReportType.VAT:
                    case ReportType.VAT_7:
                    case ReportType.VAT_7K:
                    case ReportType.SAF_T_Finansewy:
                    case ReportType.VAT_UE:
                        reportTypes.Add(args.type, EnumHelper.GetStringValue(args.type));
                        break;
                }
            }
            // Dictionary.Add throws on a duplicate key, so the three types the other flags may
            // already have added are checked first. VAT_REJ and SAF_T are added only here.
            if (reportTypeToShow.Has(ReportTypeToShow.SAF_T_Finansewy))
            {
                reportTypes.Add(ReportType.VAT_REJ, EnumHelper.GetStringValue(ReportType.VAT_REJ));
                if (!reportTypes.ContainsKey(ReportType.VAT))
                {
                    reportTypes.Add(ReportType.VAT, EnumHelper.GetStringValue(ReportType.VAT));
                }
                if (!reportTypes.ContainsKey(ReportType.SAF_T_Finansewy))
                {
                    reportTypes.Add(ReportType.SAF_T_Finansewy, EnumHelper.GetStringValue(ReportType.SAF_T_Finansewy));
                }
                if (!reportTypes.ContainsKey(ReportType.VAT_UE))
                {
                    reportTypes.Add(ReportType.VAT_UE, EnumHelper.GetStringValue(ReportType.VAT_UE));
                }
                reportTypes.Add(ReportType.SAF_T, EnumHelper.GetStringValue(ReportType.SAF_T));
            }

            // Goes through the setter so the control type, sequence and dependent flags are set
            // up. If the requested type is not in the list, FirstOrDefault gives the default pair,
            // whose null Value equals the current one, so nothing changes.
            if (args.type != ReportType.AllReports)
            {
                SelectedReportType = reportTypes.FirstOrDefault(x => x.Key == args.type);
            }

            ControlTypes = new Dictionary<ControlType, string>();
            ControlTypes.Add(ControlType.WithDictionaries, EnumHelper.GetStringValue(ControlType.WithDictionaries));
            ControlTypes.Add(ControlType.WithoutDictionaries, EnumHelper.GetStringValue(ControlType.WithoutDictionaries));
            CreateCommands();
        }

        /// <summary>
        /// Assigned through the property so the view picks up the account announced by the
        /// attendant.
        /// </summary>
        private void ParametersAttendant_AnnounceAccount(object sender, AnnounceAccountEventArgs e)
        {
            SelectedAccountancyAccount = e.Account;
        }
        /// <summary>
        /// The ID is set before the name because the name's setter triggers re-validation, which
        /// reads DeclarationId.
        /// </summary>
        private void ParametersAttendant_DeclarationSelected(object sender, SelectDeclarationEventArgs e)
        {
            DeclarationId = e.DeclarationId;
            DeclarationName = e.DeclarationName;
        }

        private void CreateCommands()
        {
            BrowseDirectoryCommand = new DevExpress.Mvvm.DelegateCommand(BrowseDirectoryCommandExecute);
            SaveSettingsCommand = new DevExpress.Mvvm.DelegateCommand(SaveSettingsCommandExecute);
            LoadSettingsCommand = new DevExpress.Mvvm.DelegateCommand(LoadSettingsCommandExecute);
        }

        /// <summary>
        /// The WinForms folder dialog opens at the current path. Cancelling leaves DirectoryPath
        /// unchanged.
        /// </summary>
        private void BrowseDirectoryCommandExecute()
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.SelectedPath = DirectoryPath;
            if (folder.ShowDialog() == DialogResult.OK)
            {
                DirectoryPath = folder.SelectedPath;
            }
        }

        /// <summary>
        /// Nothing is saved unless Validate succeeds, which includes the user's answer to the
        /// duplicate-sequence question. Inventories are saved by name (Item2), not as tuples.
        /// </summary>
        private void SaveSettingsCommandExecute()
        {
            if (Validate())
            {
                List<string> selectedInventoriesNames = new List<string>();
                if (selectedInventories != null)
                {
                    foreach (Tuple<int, string> tuple in selectedInventories)
                    {
                        selectedInventoriesNames.Add(tuple.Item2);
                    }
                }

                // Uses the picked account number, or else the typed text. It is written through
                // the property so the view shows it, and the initializer below then reads the
                // updated field.
                SelectedBankAccountNumber = (!string.IsNullOrEmpty(selectedBankAccountNumber)) ? selectedBankAccountNumber : bankAccountNumbersEditValue;
                // The tax office is saved by Item1 only, and LoadSettingsCommandExecute looks it
                // up by Item1 again. A null sequence is saved as 0. Both the FAS and the FAZ date
                // type are packed into one string.
                ParamsViewSettings settings = new ParamsViewSettings()
                {
                    DirectoryPath = directoryPath,
                    EndDate = endDate,
                    StartDate = startDate,
                    IncludeBufferData = includeBufferData,
                    SelectedAccountancyAccount = selectedAccountancyAccount,
                    SelectedTaxOffice = (selectedTaxOffice != null) ? selectedTaxOffice.Item1 : null,
                    SelectedReportType = selectedReportType.Key,
                    SelectedInventories = selectedInventoriesNames,
                    SelectedBankAccountNumber = selectedBankAccountNumber,
                    DateType = DateTypeToString(selectedDateType_FAS.Key, selectedDateType_FAZ.Key),
                    SelectedControlType = selectedControlType.Key,
                    Correction = correction,
                    Sequence = (sequence != null) ? sequence.Value : (short)0,
                    DeclarationId = DeclarationId,
                    DeclarationName = DeclarationName,
                    IncludeDeclarationData = IncludeDeclarationData,
                    IncludeEvidenceData = IncludeEvidenceData,
                    Telephone = Telephone,
                    Email = Email
                };
                
                // The handlers are detached before saving, so later AnnounceAccount or
                // DeclarationSelected events no longer change this model.
                parametersAttendant.AnnounceAccount -= ParametersAttendant_AnnounceAccount;
                parametersAttendant.DeclarationSelected -= ParametersAttendant_DeclarationSelected;

                parametersAttendant.SaveSettings(settings);
            }
        }

        /// <summary>
        /// Most values are written to fields rather than through setters. This avoids the setter
        /// cascades, such as end-date reset, sequence adjustment and declaration clearing, which
        /// would overwrite loaded values. Those direct writes raise no PropertyChanged.
        /// </summary>
        private void LoadSettingsCommandExecute()
        {
            ParamsViewSettings settings = parametersAttendant.LoadSettings();

            // The saved report type is applied only if none was chosen yet; the constructor
            // preselects one for a specific request. If the saved type is missing from the list,
            // the next check falls back to the first entry.
            if (selectedReportType.Value == null)
            {
                SelectedReportType = SelectedReportType = reportTypes.FirstOrDefault(x => x.Key == settings.SelectedReportType);
            }

            if (string.IsNullOrEmpty(selectedReportType.Value))
            {
                SelectedReportType = reportTypes.FirstOrDefault();
            }

            // A directory passed to the constructor wins. Otherwise the saved path is used, and if
            // that is empty, a subfolder of the user's Personal (Documents) folder.
            if (string.IsNullOrEmpty(directoryPath))
            {
                if (!string.IsNullOrEmpty(settings.DirectoryPath))
                {
                    directoryPath = settings.DirectoryPath;
                }
                else
                {
                    directoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Sage\\JPK");
                }
            }

            includeBufferData = settings.IncludeBufferData;
            selectedAccountancyAccount = settings.SelectedAccountancyAccount;
            correction = settings.Correction;

            // A saved number that appears in the list becomes the selection. Any other value,
            // including null, goes into the free-text edit value.
            if (BankAccountNumbers.Count(x => x == settings.SelectedBankAccountNumber) > 0)
            {
                selectedBankAccountNumber = settings.SelectedBankAccountNumber;
            }
            else
            {
                BankAccountNumbersEditValue = settings.SelectedBankAccountNumber;
            }

            // The tax office is looked up by its Item1 code. If none matches, SelectedTaxOffice
            // becomes null.
            if (settings.SelectedTaxOffice != null)
            {
                Tuple<string, string> selectedTaxOffice = TaxOffices.Where(x => x.Item1 == settings.SelectedTaxOffice).FirstOrDefault();
                SelectedTaxOffice = selectedTaxOffice;
            }

            // The new empty list is assigned through the setter first, and items are then added to
            // that same list through the field. Saved names with no matching inventory are
            // dropped.
            if (settings.SelectedInventories != null)
            {
                SelectedInventories = new List<object>();
                foreach (var item in settings.SelectedInventories)
                {
                    Tuple<int, string> tuple = Inventories.Where(x => x.Item2 == item).FirstOrDefault();
                    if (tuple != null)
                    {
                        selectedInventories.Add(tuple);
                    }
                }
            }

            // This overrides the control type that SelectedReportType chose. Undefined falls back
            // to the first ControlTypes entry.
            if (settings.SelectedControlType != ControlType.Undefined)
            {
                KeyValuePair<ControlType, string> kvp = ControlTypes.Where(x => x.Key == settings.SelectedControlType).FirstOrDefault();
                SelectedControlType = kvp;
            }
            else
            {
                SelectedControlType = ControlTypes.FirstOrDefault();
            }

            // With generated periods, saved dates are accepted only if some period contains them.
            // The start also resets the end to its month's last day. For example, with periods
            // Jan–Dec 2024 and saved dates 2024-04-01 and 2024-06-30, the result is April to June
            // with the end period June. Dates outside every period keep the constructor's values.
            if (datePeriods.Count > 0)
            {
                if (settings.StartDate != DateTime.MinValue)
                {
                    DatePeriod datePeriod = FindDatePeriods(settings.StartDate);
                    if (datePeriod != null)
                    {
                        startDate = settings.StartDate;
                        endDate = GetLastDayOfMonth(startDate);
                        startSelectedDatePeriod = endSelectedDatePeriod = datePeriod;
                    }
                }

                if (settings.EndDate != DateTime.MinValue && settings.EndDate > startDate)
                {
                    DatePeriod datePeriod = FindDatePeriods(settings.EndDate);
                    if (datePeriod != null)
                    {
                        endDate = settings.EndDate;
                        endSelectedDatePeriod = datePeriod;
                    }
                }
            }
            else
            {
                // Without periods, the saved dates are taken as they are, each one only when it is
                // not MinValue.
                if (settings.StartDate != DateTime.MinValue)
                {
                    startDate = settings.StartDate;
                }

                if (settings.EndDate != DateTime.MinValue)
                {
                    endDate = settings.EndDate;
                }
            }

            // The sequence is restored and then reconciled with the restored correction flag. For
            // example, a saved sequence of 3 with correction false becomes 0.
            sequence = settings.Sequence;

            AdjustSequence();
            // Parses the combined string written by DateTypeToString back into the separate FAS
            // and FAZ choices.
            GetSelectedDateType(settings.DateType, out DateType fas, out DateType faz);

            selectedDateType_FAS = new KeyValuePair<DateType, string>(fas, EnumHelper.GetStringValue(fas));
            selectedDateType_FAZ = new KeyValuePair<DateType, string>(faz, EnumHelper.GetStringValue(faz));

            // The order matters: when the saved IncludeDeclarationData is false, its setter clears
            // the ID and name that were just loaded.
            DeclarationId = settings.DeclarationId;
            DeclarationName = settings.DeclarationName;
            IncludeDeclarationData = settings.IncludeDeclarationData;
            IncludeEvidenceData = settings.IncludeEvidenceData;

            // Contact and natural-person data are filled in only when the repository returns
            // subject data. A saved telephone or email wins, and a blank one falls back to the
            // subject's value.
            if (jpkSubjectRepository != null)
            {
                JpkSubjectData jpkSubjectData = jpkSubjectRepository.GetJpkSubjectData();

                if (jpkSubjectData != null)
                {
                    Telephone = settings.Telephone;
                    if (string.IsNullOrWhiteSpace(Telephone))
                    {
                        Telephone = jpkSubjectData.Telephone;
                    }

                    Email = settings.Email;
                    if (string.IsNullOrWhiteSpace(Email))
                    {
                        Email = jpkSubjectData.Email;
                    }

                    IsNaturalPerson = jpkSubjectData.IsNaturalPerson;
                    NaturalPersonFirstName = jpkSubjectData.NaturalPersonFirstName;
                    NaturalPersonSurname = jpkSubjectData.NaturalPersonSurname;
                    NaturalPersonBirthDate = jpkSubjectData.NaturalPersonBirthDate;
                }
            }

            // Passing null recomputes the forced inclusion flags without clearing the loaded
            // declaration, because only the period and report-type names clear it.
            ProcessDependentProperties(null);
        }

        /// <summary>
        /// Drops the time of day and steps from the first of the next month back one day. For
        /// example, 2024-02-15 gives 2024-02-01, then 2024-03-01, then 2024-02-29.
        /// </summary>
        private DateTime GetLastDayOfMonth(DateTime dateTime)
        {
            DateTime firstDayOfTheMonth = new DateTime(dateTime.Year, dateTime.Month, 1);
            return firstDayOfTheMonth.AddMonths(1).AddDays(-1);
        }

        private DateTime GetFirstDayOfMonth(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, 1);
        }

        /// <summary>
        /// Produces one whole-month period per step while dt &lt; endDate. For example, 2024-01-01
        /// to 2024-12-31 gives twelve periods labelled "2024-01" to "2024-12". Equal bounds give an
        /// empty list, and a MinValue bound also gives an empty list.
        /// </summary>
        private List<DatePeriod> GenerateDatePeriods(DateTime startDate, DateTime endDate)
        {
            List<DatePeriod> periods = new List<DatePeriod>();
            if (startDate != DateTime.MinValue && endDate != DateTime.MinValue)
            {
                for (DateTime dt = startDate; dt < endDate; dt = dt.AddMonths(1))
                {
                    periods.Add(new DatePeriod(dt.Year + "-" + dt.Month.ToString("D2"), GetFirstDayOfMonth(dt), GetLastDayOfMonth(dt)));
                }
            }

            return periods;
        }

        /// <summary>
        /// Returns the first period whose bounds contain the date, both ends inclusive, or null
        /// when none does or the list is empty.
        /// </summary>
        private DatePeriod FindDatePeriods(DateTime date)
        {
            return datePeriods.Where(x => x.StartDate <= date && x.EndDate >= date).FirstOrDefault();
        }

        /// <summary>
        /// Splitting "FAS:(SellDate); FAZ:(PaymentDate)" on both parentheses gives five parts, with
        /// the FAS value at index 1 and the FAZ value at index 3. A name TryParse cannot read
        /// leaves default(DateType). An empty string, or one with fewer than four parts, gives
        /// IssueDate for both.
        /// </summary>
        private void GetSelectedDateType(string dateType, out DateType fas, out DateType faz)
        {
            if (!string.IsNullOrEmpty(dateType))
            {
                if (dateType.Split('(', ')').Length >= 4)
                {
                    Enum.TryParse(dateType.Split('(', ')')[1], out fas);
                    Enum.TryParse(dateType.Split('(', ')')[3], out faz);
                }
                else
                {
                    fas = faz = DateType.IssueDate;
                }
            }
            else
            {
                fas = faz = DateType.IssueDate;
            }
        }

        /// <summary>
        /// This format is the one GetSelectedDateType splits on '(' and ')'.
        /// </summary>
        private string DateTypeToString(DateType FAS, DateType FAZ)
        {
            return string.Format("FAS:({0}); FAZ:({1})", FAS, FAZ);
        }

        #region INOTIFYPROPERTICHANGE

        public event PropertyChangedEventHandler PropertyChanged;
        
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region IDATAERRORINFO

        /// <summary>
        /// Switches error reporting on for good and enables the directory-creation prompt only for
        /// this pass. Every public property that can be both read and written is checked through
        /// the indexer, and each failing one is notified so the view re-queries it and shows the
        /// message. The DirectoryPath check in that pass may create the directory or write a test
        /// file.
        /// </summary>
        private bool Validate()
        {
            showErrors = true;
            validateDirectory = true;
            isValid = true;
            PropertyInfo[] propertyInfo = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo item in propertyInfo)
            {
                if (item.CanWrite && item.CanRead)
                {
                    if (this[item.Name] != null)
                    {
                        OnPropertyChanged(item.Name);
                        isValid = false;
                    }
                }
            }
            validateDirectory = false;

            if (isValid)
            {
                // Even a valid form can be stopped here. If the attendant reports an existing
                // report with the same start month, type and sequence, answering No makes Validate
                // fail.
                if (parametersAttendant.CheckExistsSequence(startDate, selectedReportType.Key, sequence.Value, reportTypeToShow.Has(ReportTypeToShow.JPK_FA)))
                {
                    if (DXMessageBox.Show(String.Format("Raport {0} za okres sprawozdawczy {1}\no numerze kolejnym {2} już istnieje." 
                        + "\n\nCzy kontynuować generowanie raportu o tym samym numerze?", 
                        EnumHelper.GetXslPrefix(selectedReportType.Key), 
                        startDate.ToString("yyyy-MM"), 
                        sequence.Value), "Jednolity Plik Kontrolny", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                    {
                        isValid = false;
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// There is no object-level error; all messages are per column.
        /// </summary>
        public string Error => null;

        /// <summary>
        /// Only a VAT report can skip the tax office, when the schema chosen for startDate is
        /// version 3 or higher. Every other report type requires it.
        /// </summary>
        private bool IsTaxOfficeRequired()
        {
            if (selectedReportType.Key == ReportType.VAT)
            {
                var schema = new JPK_VAT_Serializer(new JpkSchemaChooser(startDate, useRecentSchema));
                if (schema.SchemaVersion >= 3)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The counterpart of IsTaxOfficeRequired. Only a VAT report on schema version 3 or higher
        /// requires a sequence number.
        /// </summary>
        public bool IsSequenceRequired()
        {
            if (selectedReportType.Key == ReportType.VAT)
            {
                var schema = new JPK_VAT_Serializer(new JpkSchemaChooser(startDate, useRecentSchema));
                if (schema.SchemaVersion >= 3)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For a correction of a VAT report on schema 3 or higher, the next number comes from the
        /// attendant and is capped at 999; for example, 1005 becomes 999. A correction with 0
        /// becomes 1, and a non-correction above 0 becomes 0. A null sequence stays null in the
        /// last two rules.
        /// </summary>
        private void AdjustSequence()
        {
            if (correction && IsSequenceRequired())
            {
                sequence = parametersAttendant.GetNextSequence(startDate, selectedReportType.Key, reportTypeToShow.Has(ReportTypeToShow.JPK_FA));
                if (sequence > 999)
                {
                    sequence = 999;
                }
            }

            if (correction && sequence == 0)
            {
                sequence = 1;
            }

            if (!correction && sequence > 0)
            {
                sequence = 0;
            }
        }

        /// <summary>
        /// Returns null for every column until Validate has set showErrors. The local kor is true
        /// for VAT_UE and SAF_T_Finansewy, and it gates the declaration, evidence, email and
        /// natural-person checks.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (showErrors)
                {
                    ReportType reportType = selectedReportType.Key;
                    bool kor = (reportType == ReportType.VAT_UE || reportType == ReportType.SAF_T_Finansewy);

                    switch (columnName)
                    {
                        // The date checks apply only to FAS, FAZ, SAF_T and KSH. An out-of-range
                        // start is reported only for SAF_T, and only when the constructor received
                        // a period.
                        case "StartDate":
                            if (selectedReportType.Key == ReportType.FAS || selectedReportType.Key == ReportType.FAZ || selectedReportType.Key == ReportType.SAF_T || selectedReportType.Key == ReportType.KSH)
                            {
                                if (startDate.Date == DateTime.MinValue.Date)
                                {
                                    return "Data nie może być pusta";
                                }
                                else if (startDatePeriod != DateTime.MinValue)
                                {
                                    if (startDatePeriod > startDate || endDatePeriod < startDate)
                                    {
                                        if (selectedReportType.Key == ReportType.SAF_T)
                                        {
                                            return "Data rozpoczęcia jest poza zakresem wybranego roku finansowego";
                                        }
                                    }
                                }
                            }
                            return null;

                        // An end earlier than the start is reported for all four report types. The
                        // out-of-range message is reported only for SAF_T.
                        case "EndDate":
                            if (selectedReportType.Key == ReportType.FAS || selectedReportType.Key == ReportType.FAZ || selectedReportType.Key == ReportType.SAF_T || selectedReportType.Key == ReportType.KSH)
                            {
                                if (endDate == DateTime.MinValue.Date)
                                {
                                    return "Data nie może być pusta";
                                }
                                else if (startDate.Date > endDate.Date)
                                {
                                    return "Data zakończenia nie może być wcześniejsza niż data początku";
                                }
                                else if (endDatePeriod != DateTime.MinValue)
                                {
                                    if (endDatePeriod < endDate || startDatePeriod > endDate)
                                    {
                                        if (selectedReportType.Key == ReportType.SAF_T)
                                        {
                                            return "Data zakończenia jest poza zakresem wybranego roku finansowego";
                                        }
                                    }
                                }
                            }
                            return null;

                        // An account is required only for SAF_T, and its format is judged by the
                        // attendant's ValidateAccount.
                        case "SelectedAccountancyAccount":
                            if (selectedReportType.Key == ReportType.SAF_T)
                            {
                                if (string.IsNullOrEmpty(selectedAccountancyAccount))
                                {
                                    return "Konto księgowe nie może być puste";
                                }
                                else if (!parametersAttendant.ValidateAccount(selectedAccountancyAccount))
                                {
                                    return "Niepoprawny numer konta";
                                }
                            }
                            return null;

                        case "SelectedBankAccountNumber":
                            if (selectedReportType.Key == ReportType.SAF_T)
                            {
                                if (string.IsNullOrEmpty(selectedBankAccountNumber) && string.IsNullOrEmpty(bankAccountNumbersEditValue))
                                {
                                    return "Numer rachunku bankowego nie może być pusty";
                                }
                                else 
                                {
                                    // The pattern is not anchored, so it succeeds if any substring
                                    // fits: two uppercase letters, two digits, then 10 to 30
                                    // uppercase letters or digits. For example, "XX12" followed by
                                    // twenty digits passes. A number with spaces after every four
                                    // characters fails, because no run of ten allowed characters
                                    // follows the check digits.
                                    var regex = new Regex(@"[A-Z]{2}[0-9]{2}[0-9A-Z]{10,30}");
                                    if (!string.IsNullOrEmpty(selectedBankAccountNumber) && regex.Match(selectedBankAccountNumber).Success)
                                    {
                                        return null;
                                    }
                                    else if (!string.IsNullOrEmpty(bankAccountNumbersEditValue) && regex.Match(bankAccountNumbersEditValue).Success)
                                    {
                                        return null;
                                    }
                                    return "Wprowadź numer rachunku bankowego w formacie IBAN";
                                }
                            }
                            return null;

                        // KSH needs at least one selected inventory.
                        case "SelectedInventories":
                            if (selectedReportType.Key == ReportType.KSH)
                            {
                                if (selectedInventories == null || selectedInventories.ToList().Count == 0)
                                {
                                    return "Magazyn nie może być pusty";
                                }
                            }
                            return null;

                        case "SelectedTaxOffice":
                            if (IsTaxOfficeRequired())
                            {
                                // A tax office whose display text (Item2) is empty counts as
                                // missing.
                                if (selectedTaxOffice == null || string.IsNullOrEmpty(selectedTaxOffice.Item2))
                                {
                                    return "Urząd Skarbowy nie może być pusty";
                                }
                            }
                            return null;

                        // The period pickers are checked only for VAT_REJ, VAT, VAT_7 and VAT_7K,
                        // the types that use monthly periods.
                        case "StartSelectedDatePeriod":
                            if (selectedReportType.Key == ReportType.VAT_REJ || selectedReportType.Key == ReportType.VAT || selectedReportType.Key == ReportType.VAT_7 || selectedReportType.Key == ReportType.VAT_7K)
                            {
                                if (startSelectedDatePeriod == null)
                                {
                                    return "Okres nie może być pusty";
                                }
                            }
                            return null;

                        case "EndSelectedDatePeriod":
                            if (selectedReportType.Key == ReportType.VAT_REJ || selectedReportType.Key == ReportType.VAT || selectedReportType.Key == ReportType.VAT_7 || selectedReportType.Key == ReportType.VAT_7K)
                            {
                                if (endSelectedDatePeriod == null)
                                {
                                    return "Okres nie może być pusty";
                                }
                                else if (startSelectedDatePeriod != null && startSelectedDatePeriod.EndDate > endSelectedDatePeriod.EndDate)
                                {
                                    return "Okres zakończenia nie może być wcześniejszy od okresu początku";
                                }
                            }
                            return null;

                        case "SelectedControlType":
                            // A control type is required only when HelpParams.ProductLine is
                            // "ERP".
                            if (helpParams.ProductLine == "ERP" && selectedControlType.Key == ControlType.Undefined)
                            {
                                return "Typ kontroli nie może być pusty";
                            }
                            return null;

                        // Mirrors the rules AdjustSequence enforces. It is checked only when
                        // IsSequenceRequired is true, so a value typed by hand can still break
                        // them.
                        case "Sequence":
                            if (IsSequenceRequired())
                            {
                                if (!sequence.HasValue)
                                {
                                    return "Numer kolejny raportu nie może być pusty";
                                }
                                else if (correction && sequence == 0)
                                {
                                    return "Numer kolejny raportu w przypadku korekty musi być większy od zera";
                                }
                                else if (correction && sequence > 999)
                                {
                                    return "Numer kolejny raportu w przypadku korekty nie może być większy od 999";
                                }
                                else if (!correction && sequence > 0)
                                {
                                    return "Numer kolejny raportu w przypadku złożenia musi być równy zero";
                                }
                            }
                            return null;

                        case "DirectoryPath":
                            if (string.IsNullOrEmpty(directoryPath))
                            {
                                return "Lokalizacja pliku nie może być pusta";
                            }
                            
                            // Building a FileInfo throws on a malformed or over-long path. The
                            // resulting Directory value itself is not used.
                            try
                            {
                                FileInfo fileInfo = new FileInfo(directoryPath);
                                var directory = fileInfo.Directory;
                            }
                            catch (ArgumentException)
                            {
                                return "Ścieżka ma niedozwolony format";
                            }
                            catch (PathTooLongException)
                            {
                                return "Ścieżka jest za długa";
                            }
                            catch (NotSupportedException)
                            {
                                return "Ścieżka ma niedozwolony format";
                            }
                            catch (UnauthorizedAccessException)
                            {
                                return "Nie można uzyskać dostępu do katalogu";
                            }
                            catch (System.Security.SecurityException)
                            {
                                return "Nie można uzyskać dostępu do katalogu";
                            }

                            if (!Directory.Exists(directoryPath))
                            {
                                // A relative path that does not exist is rejected before any
                                // creation is offered.
                                if (!Path.IsPathRooted(directoryPath))
                                {
                                    return "Ścieżka ma niedozwolony format";
                                }

                                if (validateDirectory && 
                                    DXMessageBox.Show("Podany katalog nie istnieje. Czy utworzyć katalog w podanej lokalizacji?", 
                                    "Jednolity Plik Kontrolny", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                                {
                                    try
                                    {
                                        Directory.CreateDirectory(directoryPath);
                                        // Re-notifies so the binding re-queries the path, which
                                        // now exists, and clears the error.
                                        OnPropertyChanged("DirectoryPath");
                                    }
                                    catch
                                    {
                                        DXMessageBox.Show("Nie można utworzyć katalogu w podanej lokalizacji",
                                            "Jednolity Plik Kontrolny",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Error);
                                        return "Nie można utworzyć katalogu w podanej lokalizacji";
                                    }
                                }
                                else
                                {
                                    // Turning the prompt off means any later query in the same
                                    // Validate pass reports the missing directory without asking
                                    // again.
                                    validateDirectory = false;
                                    return "Podany katalog nie istnieje";
                                }
                            }
                            
                            // The write test creates and then deletes a file under a random
                            // name, so no file of the user's is touched. This runs every time the
                            // binding re-queries the property after the first Validate.
                            string testFilePath = Path.Combine(directoryPath, Path.GetRandomFileName());
                            try
                            {
                                using (File.Create(testFilePath))
                                { }
                            }
                            catch (UnauthorizedAccessException)
                            {
                                return "Brak uprawnień do zapisu w wybranym katalogu";
                            }
                            catch (Exception)
                            {
                                return "Ścieżka ma niedozwolony format";
                            }
                            finally
                            {
                                if (File.Exists(testFilePath))
                                { 
                                    File.Delete(testFilePath);
                                }
                            }

                            return null;

                        
                        // For SAF_T_Finansewy and VAT_UE, a correction must include declaration
                        // data, evidence data or both.
                        case "Correction":
                            if (Correction)
                            {
                                if (kor)
                                {
                                    if (!IncludeDeclarationData && !IncludeEvidenceData)
                                    {
                                        return Resources.CorrectedDataNotIndicated;
                                    }
                                }
                            }
                            
                            return null;


                        // Outside correction mode, SAF_T_Finansewy needs the flag and a nonzero
                        // DeclarationId. VAT_UE needs a declaration in a quarter's last month and
                        // forbids one in other months. For example, May with declaration 7 is
                        // rejected, and June without one is rejected too.
                        case "DeclarationName":
                        case "IncludeDeclarationData":
                            if (kor && !Correction)
                            {
                                var withDeclarationData = IncludeDeclarationData && DeclarationId != 0;

                                if (reportType == ReportType.SAF_T_Finansewy)
                                {
                                    if (!IncludeDeclarationData || DeclarationId == 0)
                                    {
                                        return Resources.DeclarationDataAreRequired;
                                    }
                                }
                                else if (reportType == ReportType.VAT_UE)
                                {
                                    if (IsLastMonthOfQuarter && !withDeclarationData)
                                    {
                                        return Resources.DeclarationDataAreRequired;
                                    }
                                    else if (!IsLastMonthOfQuarter && withDeclarationData)
                                    {
                                        return Resources.DeclarationDataAreNotPossibleInMonth;
                                    }
                                }
                            }
                            return null;

                        case "IncludeEvidenceData":
                            // Evidence data may be left out only for a correction.
                            if (kor)
                            {
                                if (!IncludeEvidenceData && !Correction)
                                {
                                    return Resources.EvidenceDataAreRequired;
                                }
                            }
                            return null;

                        case "Telephone":
                            return null;

                        case "Email":
                            // Email is validated only for SAF_T_Finansewy and VAT_UE.
                            if (kor)
                            {
                                if (!EmailValidator.IsEmailValid(Email))
                                {
                                    return Resources.EmailIsInvalid;
                                }
                            }
                            return null;

                        case "NaturalPersonFirstName":
                            // The name and birth-date checks apply only when the subject data
                            // marked the subject as a natural person.
                            if (kor && IsNaturalPerson && string.IsNullOrWhiteSpace(NaturalPersonFirstName))
                            {
                                return Resources.FirstNameIsRequired;
                            }
                            return null;

                        case "NaturalPersonSurname":
                            if (kor && IsNaturalPerson && string.IsNullOrWhiteSpace(NaturalPersonSurname))
                            {
                                return Resources.SurnameIsRequired;
                            }
                            return null;

                        case "NaturalPersonBirthDate":
                            if (kor && IsNaturalPerson)
                            {
                                // An unset birth date, which is year 1, fails the year-1800 bound,
                                // and so does any date after the current moment.
                                if (NaturalPersonBirthDate.Year < 1800 || NaturalPersonBirthDate > DateTime.Now)
                                {
                                    return Resources.BirthDateIsInvalid;
                                }
                            }
                            return null;
                    }
                }
                // Reached while showErrors is still false, and for any column not listed above.
                return null;
            }
        }

        #endregion

    }
}
