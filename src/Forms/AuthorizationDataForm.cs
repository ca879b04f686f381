/*
 * Builds a WinForms dialog entirely in code for editing authorization data. The constructor makes
 * an AuthorizationData from the given data, creates the controls, lays them out and fills them
 * from that object. The OK click handler writes every field back into the same object, so after an
 * OK result the caller reads the AuthorizationData property. Cancel leaves the object as it was
 * loaded. DisableJpkPart can be called after construction to lock the fields that come from a
 * declaration.
 */
using PrilaDex.JPK.ApplicationLayer.Interface;
using PrilaDex.JPK.ApplicationLayer.Upload;
using System;
using System.Windows.Forms;

namespace PrilaDex.JPK.ViewLayer.Forms
{
    /// <summary>
    /// Okno edycji danych autoryzujących. Edytuje kopię przekazanych danych; kopia jest
    /// uzupełniana wartościami z pól po naciśnięciu OK.
    /// </summary>
    public class AuthorizationDataForm : Form
    {
        #region Controls

        private readonly ComboBox identifierTypeComboBox;
        private readonly TextBox identifierTextBox;
        private readonly TextBox firstNameTextBox;
        private readonly TextBox lastNameTextBox;
        private readonly DateTimePicker birthDatePicker;
        private readonly NumericUpDown amountNumericUpDown;
        private readonly Button okButton;
        private readonly Button cancelButton;

        #endregion Controls

        #region Properties

        /// <summary>
        /// Edytowana kopia danych autoryzujących
        /// </summary>
        public AuthorizationData AuthorizationData { get; private set; }

        #endregion Properties

        public AuthorizationDataForm(IAuthorizationData data)
        {
            AuthorizationData = new AuthorizationData(data);

            identifierTypeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            // The items are the boxed enum values themselves, so LoadFields selects one by
            // equality with AuthorizationData.IdentifierType, and OkButton_Click casts the
            // selected item straight back to IdentifierType.
            identifierTypeComboBox.Items.AddRange(new object[] { IdentifierType.NIP, IdentifierType.PESEL });
            identifierTextBox = new TextBox();
            firstNameTextBox = new TextBox();
            lastNameTextBox = new TextBox();
            // The check box is how the picker stands for "no date": unchecked means BirthDate
            // becomes null on OK, and LoadFields unchecks it when the loaded BirthDate is null.
            birthDatePicker = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true };
            // The limits are ±1,000,000,000,000 with two decimal places. Setting
            // NumericUpDown.Value outside this range throws ArgumentOutOfRangeException, so
            // LoadFields fails for an Amount beyond it.
            amountNumericUpDown = new NumericUpDown
            {
                DecimalPlaces = 2,
                Minimum = -1000000000000m,
                Maximum = 1000000000000m,
                ThousandsSeparator = true,
                TextAlign = HorizontalAlignment.Right
            };
            // With a DialogResult on each button, a click closes the modal dialog with that
            // result. Only OK also has a Click handler, and it runs before the dialog closes.
            okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            cancelButton = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            okButton.Click += OkButton_Click;

            InitializeLayout();
            LoadFields();
        }

        /// <summary>
        /// Blokuje pola pochodzące z deklaracji: typ identyfikatora, identyfikator, imię i nazwisko
        /// </summary>
        public void DisableJpkPart()
        {
            // Disabled fields are still copied back in OkButton_Click, so their loaded values
            // reach AuthorizationData unchanged.
            identifierTypeComboBox.Enabled = false;
            identifierTextBox.Enabled = false;
            firstNameTextBox.Enabled = false;
            lastNameTextBox.Enabled = false;
        }

        #region PRIVATE HELPERS

        private void InitializeLayout()
        {
            // There are six rows, one for each AddRow call. The label column sizes to its widest
            // label and the control column takes the rest of the width.
            TableLayoutPanel fieldsPanel = new TableLayoutPanel
            {
                ColumnCount = 2,
                RowCount = 6,
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };
            fieldsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            fieldsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            AddRow(fieldsPanel, 0, "Typ identyfikatora", identifierTypeComboBox);
            AddRow(fieldsPanel, 1, "Identyfikator", identifierTextBox);
            AddRow(fieldsPanel, 2, "Imię", firstNameTextBox);
            AddRow(fieldsPanel, 3, "Nazwisko", lastNameTextBox);
            AddRow(fieldsPanel, 4, "Data urodzenia", birthDatePicker);
            AddRow(fieldsPanel, 5, "Kwota przychodu", amountNumericUpDown);

            FlowLayoutPanel buttonsPanel = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.RightToLeft,
                Dock = DockStyle.Bottom,
                AutoSize = true,
                Padding = new Padding(10, 0, 10, 10)
            };
            // With RightToLeft flow the first control added sits rightmost, so Cancel ends up on
            // the right and OK to its left.
            buttonsPanel.Controls.Add(cancelButton);
            buttonsPanel.Controls.Add(okButton);

            // WinForms docks controls from the last added to the first. The bottom button panel
            // therefore claims its strip first, and the Fill panel takes what remains; reversing
            // these two adds would put the fields under the buttons.
            Controls.Add(fieldsPanel);
            Controls.Add(buttonsPanel);

            Text = "Dane autoryzujące";
            // AcceptButton makes Enter click OK, so the same Click handler stores the fields on
            // Enter as on a mouse click.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(400, 250);
        }

        private static void AddRow(TableLayoutPanel panel, int row, string label, Control control)
        {
            panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // A Left anchor alone keeps the label at the left of its cell and centres it
            // vertically against the docked control beside it.
            panel.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            control.Dock = DockStyle.Fill;
            panel.Controls.Add(control, 1, row);
        }

        private void LoadFields()
        {
            identifierTypeComboBox.SelectedItem = AuthorizationData.IdentifierType;
            identifierTextBox.Text = AuthorizationData.Identifier;
            firstNameTextBox.Text = AuthorizationData.FirstName;
            lastNameTextBox.Text = AuthorizationData.LastName;
            // brak daty urodzenia to odznaczone pole wyboru daty
            if (AuthorizationData.BirthDate.HasValue)
            {
                // The value is set only when a date exists. Otherwise the picker keeps its own
                // default value, and the check box below is left unchecked.
                birthDatePicker.Value = AuthorizationData.BirthDate.Value;
            }
            birthDatePicker.Checked = AuthorizationData.BirthDate.HasValue;
            amountNumericUpDown.Value = AuthorizationData.Amount;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            AuthorizationData.IdentifierType = (IdentifierType)identifierTypeComboBox.SelectedItem;
            AuthorizationData.Identifier = identifierTextBox.Text;
            AuthorizationData.FirstName = firstNameTextBox.Text;
            AuthorizationData.LastName = lastNameTextBox.Text;
            // Date drops any time-of-day part the picker carries, so only the calendar date is
            // stored.
            AuthorizationData.BirthDate = birthDatePicker.Checked ? birthDatePicker.Value.Date : (DateTime?)null;
            AuthorizationData.Amount = amountNumericUpDown.Value;
        }

        #endregion PRIVATE HELPERS
    }
}
