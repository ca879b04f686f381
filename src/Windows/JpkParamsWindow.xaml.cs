/*
 * Dialog for editing report parameters, bound to a JpkParamsViewModel. The constructor loads saved
 * settings into the view model before building the XAML, then fills the InnerItems list with
 * parameter controls picked by the selected report type. Changing the report type or start period
 * combo box rebuilds that list. Some cases also depend on view model state such as sequence
 * requirement, natural-person status or CSV output. Save closes only when the view model reports
 * itself valid. Cancel marks it invalid and closes.
 */
using DevExpress.Xpf.Core;
using PrilaDex.JPK.ApplicationLayer.Domain;
using PrilaDex.JPK.ApplicationLayer.Helpers;
using PrilaDex.JPK.ViewLayer.Controls;
using PrilaDex.JPK.ViewLayer.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Windows
{
    public partial class JpkParamsWindow : DXWindow
    {
        /// <summary>
        /// Backing store for ViewModel; the code uses the field and the property interchangeably.
        /// </summary>
        private JpkParamsViewModel viewModel;

        public JpkParamsViewModel ViewModel
        {
            get { return viewModel; }
            set { viewModel = value; }
        }

        /// <summary>
        /// Kept across rebuilds, so SAF_T_Finansewy and VAT_UE reuse one selector instance; every
        /// other control is recreated on each refresh.
        /// </summary>
        private SelectDeclarationControl selectDeclarationControl;

        /// <summary>
        /// The view model is dereferenced at once, so it must not be null and its HelpParams must
        /// already be set.
        /// </summary>
        public JpkParamsWindow(JpkParamsViewModel viewModel)
        {
            ViewModel = viewModel;
            DataContext = viewModel;
            // Loading runs before InitializeComponent, so the values are already in the view model
            // when the XAML bindings attach.
            viewModel.LoadSettingsCommand.Execute(null);
            InitializeComponent();
            // Must follow InitializeComponent, since cbeReportType and InnerItems only exist after
            // it.
            RefreshLayout();
            HelpProvider.OnlineHelp = true;
            HelpProvider.ModuleCode = viewModel.HelpParams.ModuleCode;
            HelpProvider.ProductLine = viewModel.HelpParams.ProductLine;
            HelpProvider.ModuleVersion = viewModel.HelpParams.VersionString;
            HelpProvider.Helpfile = "Asystent.chm";
        }

        private void btnSelectPath_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.BrowseDirectoryCommand.Execute(null);
        }

        private void ComboBoxEdit_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // Any combo box routed here is filtered by name; only report type and start period
            // changes rebuild, so renaming either in XAML stops the refresh.
            if ((e.OriginalSource is DevExpress.Xpf.Editors.ComboBoxEdit combo))
                if (combo.Name == "cbeReportType" || combo.Name == "cbeStartPeriod")
                {
                    RefreshLayout();
                }
        }

        private void RefreshLayout()
        {
            // Cleared first so each call rebuilds from scratch; with no report type selected the
            // list stays empty.
            InnerItems.Items.Clear();
            if (cbeReportType.SelectedItem == null)
            {
                return;
            }
            // Combo items must be KeyValuePair<ReportType, string>; any other item type makes this
            // cast throw.
            var reportType = (System.Collections.Generic.KeyValuePair<ReportType, string>)cbeReportType.SelectedItem;
            switch (reportType.Key)
            {
                case ReportType.FAS:
                    {
                        InnerItems.Items.Add(new DateTypeControl());
                        InnerItems.Items.Add(new DateControl());
                        InnerItems.Items.Add(new CorrectionControl());
                        break;
                    }
                case ReportType.KSH:
                    {
                        InnerItems.Items.Add(new DateControl());
                        InnerItems.Items.Add(new InventoryControl());
                        InnerItems.Items.Add(new CorrectionControl());
                        break;
                    }
                case ReportType.VAT_REJ:
                case ReportType.VAT_7:
                case ReportType.VAT_7K:
					{
						InnerItems.Items.Add(new DatePeriodsControl());
						InnerItems.Items.Add(new CorrectionControl());
						InnerItems.Items.Add(new DataBufferControl());
						break;
					}
				case ReportType.VAT:
					{
						InnerItems.Items.Add(new DatePeriodsControl());
						// For VAT the correction control varies: the sequence variant when the
						// view model requires one, otherwise the plain one.
						if (ViewModel.IsSequenceRequired())
						{
							InnerItems.Items.Add(new CorrectionSequenceControl());
						}
						else
						{
							InnerItems.Items.Add(new CorrectionControl());
						}
						InnerItems.Items.Add(new DataBufferControl());
						break;
					}
				case ReportType.SAF_T_Finansewy:
                case ReportType.VAT_UE:
                    {
                        InnerItems.Items.Add(new DatePeriodControl());
                        InnerItems.Items.Add(new DataBufferControl());
                        if (ViewModel.IsSequenceRequired())
                        {
                            InnerItems.Items.Add(new CorrectionSequenceControl());
                        }
                        else
                        {
                            InnerItems.Items.Add(new CorrectionControl());
                        }

                        // Created once with the view model and then re-added on later refreshes.
                        if (selectDeclarationControl == null)
						{
                            selectDeclarationControl = new SelectDeclarationControl(viewModel);
                        }
                        InnerItems.Items.Add(selectDeclarationControl);
                        InnerItems.Items.Add(new EvidenceDataControl());
                        // The natural-person fields appear only when the view model flags the
                        // taxpayer as a natural person.
                        if (viewModel.IsNaturalPerson)
                        {
                            InnerItems.Items.Add(new NaturalPersonControl());
                        }
                        InnerItems.Items.Add(new TelephoneAndEmailControl());
                        break;
                    }
                case ReportType.SAF_T:
                    { 
                        InnerItems.Items.Add(new DateControl());
                        InnerItems.Items.Add(new CorrectionControl());
                        InnerItems.Items.Add(new DataBufferControl());
                        InnerItems.Items.Add(new AccountancyAccountControl());
                        InnerItems.Items.Add(new BankAccountNumberControl());
                        break;
                    }
                case ReportType.FAZ:
                    {
                        InnerItems.Items.Add(new DateTypeControl());
                        InnerItems.Items.Add(new DateControl());
                        InnerItems.Items.Add(new CorrectionControl());
                        // FAZ gets the data buffer control only when the view model's output type
                        // is CSV.
                        if (viewModel.ReportTypeToShow == ReportTypeToShow.CSV)
                        {
                            InnerItems.Items.Add(new DataBufferControl());
                        }
                        break;
                    }
                // Unlisted report types leave InnerItems empty.
                default:
                    break;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting IsValid to false means the view model reads as invalid after Cancel closes
            // the window.
            viewModel.IsValid = false;
            Close();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Topmost is off while the save command runs, so any window it opens is not held
            // beneath this one, then switched back on.
            Topmost = false;
            viewModel.SaveSettingsCommand.Execute(null);
            Topmost = true;
            // After a failed save the window stays open for correction.
            if (viewModel.IsValid)
            {
                Close();
            }
        }
    }
}
