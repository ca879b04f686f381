/*
 * Shows a single non-modal export-parameters window and, when it closes with a valid model, turns
 * the user's choices into a list of export parameter objects published through ExportParamsReady.
 * ShowParamsWindow builds a fresh view model and window from the given arguments and ignores calls
 * while a window is open; HideParamsWindow closes it, which runs the same Closed handler as a
 * close by the user. The window, model and view arguments are state shared between those calls and
 * the event builder, and a null window field is what marks the service as idle. Depending on the
 * report type, one set of choices expands into one item per inventory or currency, a single item,
 * or a declaration-specific item.
 */
using PrilaDex.JPK.ApplicationLayer.Domain;
using PrilaDex.JPK.ApplicationLayer.Interface;
using PrilaDex.JPK.ViewLayer.ViewModels;
using PrilaDex.JPK.ViewLayer.Windows;
using System;
using System.Collections.Generic;

namespace PrilaDex.JPK.ViewLayer.Services
{
    public class JpkParametersUIService : IJpkParametersUIService
    {
        private IJpkParametersAttendant attendant;
        private IJpkSubjectRepository jpkSubjectRepository;
        private JpkParamsViewArgs viewArgs;
        private JpkParamsViewModel model;
        private JpkParamsWindow window;

        public event EventHandler<ExportParamsListEventArgs> ExportParamsReady;

        /// <summary>
        /// True from ShowParamsWindow until the Closed handler clears the field.
        /// </summary>
        public bool IsParamsWindowVisible => window != null;

        public JpkParametersUIService(IJpkParametersAttendant attendant, IJpkSubjectRepository jpkSubjectRepository)
        {
            this.attendant = attendant;
            this.jpkSubjectRepository = jpkSubjectRepository;
        }

        public void ShowParamsWindow(JpkParamsViewArgs args)
        {
            if (this.IsParamsWindowVisible == true)
            {
                // A second call while the window is open keeps the existing window and model and
                // discards the new arguments.
                return;
            }

            viewArgs = args;
            model = new JpkParamsViewModel(viewArgs, attendant, jpkSubjectRepository);
            window = new JpkParamsWindow(model);
            // Subscribing before Show makes the handler run for every close, including one
            // triggered by HideParamsWindow.
            window.Closed += ParamsWindow_Closed;
            window.Show();
        }

        public void HideParamsWindow()
        {
            if (window != null)
            {
                window.Close();
            }
        }

        private void ParamsWindow_Closed(object sender, EventArgs e)
        {
            if (model.IsValid)
            {
                this.FireExportParamsReadyEvent();
            }

            // Clearing the window only after the event lets handlers still see
            // IsParamsWindowVisible as true, and lets the next ShowParamsWindow open a new window.
            window = null;
        }

        private void FireExportParamsReadyEvent()
        {
            if (ExportParamsReady != null && model.IsValid == true)
            {
                List<JpkExportParams> items = new List<JpkExportParams>();

                // The base object collects every shared choice; a missing tax office gives a null
                // office code and a missing sequence gives 0.
                JpkExportParams exportParams = new JpkExportParams
                {
                    Type = model.SelectedReportType.Key,
                    Bufor = model.IncludeBufferData,
                    DataOd = model.StartDate,
                    DataDo = model.EndDate,
                    KodUrzedu = model.SelectedTaxOffice != null ? model.SelectedTaxOffice.Item1 : null,
                    Folder = model.DirectoryPath,
                    ControlType = model.SelectedControlType.Key,
                    Korekta = model.Correction,
                    NumerKolejny = model.Sequence ?? 0,
                    NazwaSystemu = viewArgs.systemName
                };

                switch (exportParams.Type)
                {
                    // One item per selected inventory, e.g. inventories (1, A) and (2, B) give two
                    // items with MagazynId 1 and 2; correction, sequence and system name are not
                    // carried over, and no selected inventory means no item.
                    case ReportType.KSH:
                        foreach (Tuple<int, string> z in model.SelectedInventories)
                        {
                            items.Add(new JpkExportParams
                            {
                                Type = exportParams.Type,
                                DataOd = exportParams.DataOd,
                                DataDo = exportParams.DataDo,
                                KodUrzedu = exportParams.KodUrzedu,
                                Folder = exportParams.Folder,
                                Bufor = exportParams.Bufor,
                                ControlType = exportParams.ControlType,
                                MagazynId = z.Item1,
                                Magazyn = z.Item2
                            });
                        }
                        break;
                    case ReportType.SAF_T:
                        // The account fields are set on the base object before it is passed to
                        // GetCurrencies, then each returned currency gets its own item, e.g. two
                        // currencies give two items.
                        exportParams.KontoRachunku = model.SelectedAccountancyAccount;
                        exportParams.NumerRachunku = model.SelectedBankAccountNumber;
                        IEnumerable<string> currencies1 = attendant.GetCurrencies(exportParams);
                        foreach (string z in currencies1)
                        {
                            items.Add(new JpkExportParams
                            {
                                Type = exportParams.Type,
                                DataOd = exportParams.DataOd,
                                DataDo = exportParams.DataDo,
                                KodUrzedu = exportParams.KodUrzedu,
                                Folder = exportParams.Folder,
                                Bufor = exportParams.Bufor,
                                KontoRachunku = exportParams.KontoRachunku,
                                NumerRachunku = exportParams.NumerRachunku,
                                ControlType = exportParams.ControlType,
                                Waluta = z
                            });
                        }
                        break;
                    case ReportType.FAS:
                    case ReportType.FAZ:
                        exportParams.DateType = model.SelectedDateType.Key;
                        IEnumerable<string> currencies2 = attendant.GetCurrencies(exportParams);
                        // Within this case the flag is always true, so the loop adds a single item
                        // with an empty currency on the first returned currency, and none when
                        // GetCurrencies returns nothing.
                        bool isCurrencyItemForMultipleCurrencies = exportParams.Type == ReportType.FAS || exportParams.Type == ReportType.FAZ;
                        foreach (string z in currencies2)
                        {
                            items.Add(new JpkExportParams
                            {
                                Type = exportParams.Type,
                                DataOd = exportParams.DataOd,
                                DataDo = exportParams.DataDo,
                                KodUrzedu = exportParams.KodUrzedu,
                                Folder = exportParams.Folder,
                                Bufor = exportParams.Bufor,
                                ControlType = exportParams.ControlType,
                                Waluta = isCurrencyItemForMultipleCurrencies ? string.Empty : z,
                                DateType = exportParams.DateType
                            });
                            if(isCurrencyItemForMultipleCurrencies)
                            {
                                break;
                            }
                        }
                        break;
                    case ReportType.VAT:
                    case ReportType.VAT_REJ:
                    case ReportType.VAT_7:
                    case ReportType.VAT_7K:
                        // These types use the base object itself as the only item.
                        items.Add(exportParams);
                        break;
                    case ReportType.SAF_T_Finansewy:
                    case ReportType.VAT_UE:
                        // These types get a JpkV7ExportParams that adds declaration, contact and
                        // natural-person fields from the model to the shared values.
                        items.Add(new JpkV7ExportParams
                        {
                            Type = exportParams.Type,
                            DataOd = exportParams.DataOd,
                            DataDo = exportParams.DataDo,
                            KodUrzedu = exportParams.KodUrzedu,
                            Bufor = exportParams.Bufor,
                            Folder = exportParams.Folder,
                            ControlType = exportParams.ControlType,
                            Korekta = exportParams.Korekta,
                            NumerKolejny = exportParams.NumerKolejny,
                            NazwaSystemu = exportParams.NazwaSystemu,
                            IncludeDeclarationData = model.IncludeDeclarationData,
                            DeclarationId = model.DeclarationId,
                            DeclarationName = model.DeclarationName,
                            IncludeEvidenceData = model.IncludeEvidenceData,
                            Telephone = model.Telephone,
                            Email = model.Email,
                            IsNaturalPerson = model.IsNaturalPerson,
                            NaturalPersonFirstName = model.NaturalPersonFirstName,
                            NaturalPersonSurname = model.NaturalPersonSurname,
                            NaturalPersonBirthDate = model.NaturalPersonBirthDate
                        });
                        break;
                }
                // Report types without a case fall through the switch, so the event is still
                // raised, with an empty list.
                ExportParamsReady.Invoke(this, new ExportParamsListEventArgs() { ExportParamsList = items });
            }
        }
    }
}
