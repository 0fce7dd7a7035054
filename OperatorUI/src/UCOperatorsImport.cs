/*
 * Imports operator records from a delimited text file into the database through a Windows Forms
 * user control. The user picks a separator and opens a file, which CsvFile parses into headers and
 * records. The grid then shows one row per standard field, each with a combo box of the file's
 * column names, prefilled wherever a header equals the field's label. Pressing Import reads those
 * mappings and the chosen date format, builds an OperatorsInfoList from the records whose name and
 * hire date are valid, and passes it to ArDalc. It then reports rejected lines and the names
 * returned as mismatched, and raises ImportComplete. m_csvValues and m_csvRecords are set only by
 * a clean file load and read by the import step, and the Import button stays disabled until that
 * load succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Dalc.AR;
using ErrorsHandling;
using RALMEFEN.Utils;

namespace OperatorUI
{
    /// <summary>
    /// Control for import operators from CSV file.
    /// </summary>
    public class UCOperatorsImport : UserControl
    {
        /// <summary>
        /// Names of the two grid columns. InitGrid uses them to create the columns, and every cell
        /// lookup uses them as indexers, so both uses depend on these same strings.
        /// </summary>
        private struct Column     
        {
            public static string Operator
            { get { return "operator"; } }

            public static string Csv
            { get { return "csv"; } }
        }

        /// <summary>
        /// Localized labels of the standard fields. Each label is the text of a first-column cell,
        /// the key in the dictionary built by GetStandardToCsvDependencies, the text matched
        /// against file headers during auto filling, and the field name shown in warnings, so
        /// editing a resource string changes all four uses.
        /// </summary>
        private struct FieldNames
        {
            public static string OperatorName { get; private set; }
            public static string LocalizedName { get; private set; }
            public static string HireDate { get; private set; }
            public static string Departament { get; private set; }
            public static string Direction { get; private set; }
            public static string Section { get; private set; }
            public static string Group { get; private set; }
            public static string Email { get; private set; }
            public static string Login { get; private set; }

            static FieldNames()
            {// get strings from resurce
                // Reading the outer static field runs UCOperatorsImport's static initialization
                // first, so the resource manager exists before these lookups.
                ResourceManager resources = m_resources;
                OperatorName = resources.GetString("FieldNames.OperatorName");
                LocalizedName = resources.GetString("FieldNames.LocalizedName");
                HireDate = resources.GetString("FieldNames.HireDate");
                Departament = resources.GetString("FieldNames.Departament");
                Direction = resources.GetString("FieldNames.Direction");
                Section = resources.GetString("FieldNames.Section");
                Group = resources.GetString("FieldNames.Group");
                Email = resources.GetString("FieldNames.Email");
                Login = resources.GetString("FieldNames.Login");
            }
        }

        #region Events

        /// <summary>
        /// Event handler definition.
        /// </summary>
        public event EventHandler ImportComplete;

        #endregion

        #region Private fields

        /// <summary>
        /// Components collection.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Logging tool.
        /// </summary>
        private ILogTool m_log;

        /// <summary>
        /// Possible separators value enumeration.
        /// </summary>
        private object[] m_defaultSeparators = { "", "TAB", ",", ";", ":", "|" };

        /// <summary>
        /// Possible dates formats strings.
        /// </summary>
        private object[] m_defaultDates = { "dd.MM.yyyy", "dd/MM/yyyy", "ddMMyyyy" };

        /// <summary>
        /// CSV file headers.
        /// </summary>
        private string[] m_csvValues;

        /// <summary>
        /// CSV file records.
        /// </summary>
        private CsvRecord[] m_csvRecords;

        /// <summary>
        /// Resources of assembly.
        /// </summary>
        private static ComponentResourceManager m_resources = new ComponentResourceManager(typeof(UCOperatorsImport));

        private OpenFileDialog openFileDialog;
        private Button btnOpenFile;
        private DataGridView gridTable;
        private Panel panelFile;
        private Panel panelProperties;
        private Label lblSeparator;
        /// <summary>
        /// cmbSeparator_KeyPress discards typed characters, so the separator can only be changed by
        /// choosing a list entry.
        /// </summary>
        private ComboBox cmbSeparator;
        private Button btnImport;
        private Label lblDate;
        private ComboBox cmbDates;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public UCOperatorsImport()
        {
            // Must run first, because every following line uses controls that it creates.
            InitializeComponent();

            // initialize labels
            btnOpenFile.Text = m_resources.GetString("btnOpenFile.Text");
            btnImport.Text = m_resources.GetString("btnImport.Text");
            lblSeparator.Text = m_resources.GetString("lblSeparator.Text");
            lblDate.Text = m_resources.GetString("lblDate.Text");

            // turn off controls
            btnImport.Enabled = false;
            // The grid, the date format box and the Import button stay disabled until
            // btnOpenFile_Click has loaded a file without line errors.
            gridTable.Enabled = false;
            cmbDates.Enabled = false;

            // logging tool instance
            m_log = Log.Instance;

            // initialize separators values collection
            cmbSeparator.Items.AddRange(m_defaultSeparators);
            // initialize separator to default
            cmbSeparator.SelectedItem = m_defaultSeparators[0];

            // initialize dates formats collection
            cmbDates.Items.AddRange(m_defaultDates);
            // initialize date format to default
            cmbDates.SelectedItem = m_defaultDates[0];

            // Adds the two columns and one row per field in FieldNames.
            InitGrid();
        }

        #endregion

        #region Interface handles

        /// <summary>
        /// Handles pressing of the "Open file" button -  shows open file dialog and performs CSV file parsing.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            // The first separator entry is the empty string, so with the default selection the
            // user is asked to pick a separator before any file dialog opens. This check also
            // keeps GetSeparator from seeing an empty string.
            string separator = cmbSeparator.SelectedItem as string;
            if (string.IsNullOrEmpty(separator))
            {
                MessageBox.Show(string.Format(m_resources.GetString("Message.Warning.ValueIsToBeSet"), m_resources.GetString("lblSeparator.Text")),
                                m_resources.GetString("Message.Warning.Title"));
                return;
            }

            // Cancelling the dialog leaves all earlier loaded state unchanged.
            if (DialogResult.OK == openFileDialog.ShowDialog())
            {
                if (!string.IsNullOrEmpty(openFileDialog.FileName))
                {
                    try
                    {
                        // create CSV file object
                        CsvFile csvFile = new CsvFile(openFileDialog.FileName, GetSeparator());

                        string[] invalids;                        
                        // A non-null invalids array means some lines could not be parsed.
                        csvFile.Load(out invalids);

                        // Any bad line rejects the whole file, and the return comes before
                        // m_csvValues and m_csvRecords are assigned, so the previous load stays in
                        // effect.
                        if (invalids != null)
                        {// collect invalid lines for message box
                            StringBuilder stringBuilder = new StringBuilder();
                            foreach (string invalid in invalids)
                            {
                                stringBuilder.AppendLine(invalid);
                            }
                            string invalidsMessage = stringBuilder.ToString();
                            
                            MessageBox.Show(string.Format(m_resources.GetString("Message.Error.LinesParse"), Environment.NewLine, invalidsMessage),
                                            m_resources.GetString("Message.Error.Title"));
                            return;
                        }

                        // fill CSV file names into grid combo boxes
                        List<string> headerList = new List<string>(csvFile.Columns);
                        // add empty field for cancelling of selections
                        headerList.Add("");
                        // The trailing empty entry lets a row's mapping be cleared. For example,
                        // headers Name and Mail become the list "Name", "Mail", "".
                        m_csvValues = headerList.ToArray();

                        // store loaded records
                        m_csvRecords = csvFile.Records;

                        // The data source must be set before AutoFillCsvValues assigns cell
                        // values, because a combo cell's value needs to be one of its items.
                        SetCsvDataSources(m_csvValues);
                        // perform auto filling of values
                        AutoFillCsvValues();

                        // turn on controls
                        btnImport.Enabled = true;
                        gridTable.Enabled = true;
                        cmbDates.Enabled = true;
                        cmbSeparator.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        // Load and parse exceptions are shown to the user and logged. The Import
                        // button keeps whatever state it had.
                        Errors.Show(m_resources.GetString("Message.Error.Occured"), ex, ParentForm.Icon);
                        m_log.Error("UCOperatorsImport.btnOpenFile_Click(): Exception occured: {0}", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Handles pressing of the "Import" button - performs import.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Any exception in the steps below, including one rethrown by PrepareOperatorsList,
            // ends in the catch at the bottom, and the import is then skipped if the database call
            // has not yet run.
            try
            {
                // collect dependencies of standard values and values loaded from file
                Dictionary<string,string> corresponses = GetStandardToCsvDependencies();

                // get date format
                string dateFormat = GetDateFormat();

                // check is operator name defined
                if(string.IsNullOrEmpty(corresponses[FieldNames.OperatorName]))
                {
                    // The dictionary always has a key for every label because the grid has a row
                    // for each. A null or empty value means the user left that field unmapped.
                    MessageBox.Show(string.Format(m_resources.GetString("Message.Warning.ValueIsToBeSet"),
                                                  FieldNames.OperatorName),
                                    m_resources.GetString("Message.Warning.Title"));
                    return;
                }

                // check is hire date defined
                if (string.IsNullOrEmpty(corresponses[FieldNames.HireDate]))
                {
                    // A hire date mapping is required because every record's date is parsed, and a
                    // record whose date fails to parse is dropped.
                    MessageBox.Show(string.Format(m_resources.GetString("Message.Warning.ValueIsToBeSet"),
                                                  FieldNames.HireDate),
                                    m_resources.GetString("Message.Warning.Title"));
                    return;
                }

                // check date format defined
                if(string.IsNullOrEmpty(dateFormat))
                {
                    // GetDateFormat returns null when no list entry is selected, so this also
                    // catches that case.
                    MessageBox.Show(string.Format(m_resources.GetString("Message.Warning.ValueIsBeNonEmpty"),
                                                  lblDate.Text),
                                    m_resources.GetString("Message.Warning.Title"));
                    return;
                }

                // prepare opeerators collection
                string[] invalids;
                // op holds only records that passed both the date check and the name check.
                // invalids is null when no record failed.
                OperatorsInfoList op = PrepareOperatorsList(corresponses, dateFormat, out invalids);
                
                // report invalid operators
                if (invalids != null)
                {
                    // Rejected lines are reported, but they do not stop the import, and the
                    // remaining valid operators are still sent to the database.
                    StringBuilder invalidsBuilder = new StringBuilder();
                    foreach (string invalid in invalids)
                    {
                        invalidsBuilder.AppendLine(invalid);
                    }

                    // show error message
                    string messageTemplate = m_resources.GetString("Message.Error.ProblemStringsDetailed");
                    string message = string.Format(messageTemplate, Environment.NewLine, Environment.NewLine, invalidsBuilder.ToString());
                    Errors.Show(m_resources.GetString("Message.Error.ProblemStrings"), message, ParentForm.Icon);
                }

                // operators with mismatched rights conter
                StringBuilder operatorMismatchBuilder = new StringBuilder();
                // perform import to database and receive mismatched operators rights
                string[] mismatched = ArDalc.Instance.SetOperatorsInfo(op);
                // Each returned name is mapped back to its source line so that the user sees the
                // original file content.
                if (mismatched.Length != 0)
                {
                    foreach (string name in mismatched)
                    {
                        try
                        {// try find CSV values correspondes with a matched operator
                            // First throws when no record's name column equals the name exactly.
                            // That case is logged and the loop goes on with the next name. Tabs
                            // become semicolons so tab-separated lines display readably.
                            CsvRecord matched = Enumerable.First(m_csvRecords, r => r[corresponses[FieldNames.OperatorName]] == name);
                            operatorMismatchBuilder.AppendLine(matched.SourceString.Replace('\t',';'));
                        }
                        catch (Exception ex)
                        {
                                m_log.Error("UCOperatorsImport.btnImport_Click(): Failed to get record for mismatched operator '{0}': {1}", name, ex);
                        }
                        
                    }
                }
                
                // warn if matched any operator
                if(operatorMismatchBuilder.Length != 0)
                {
                    // Shown in place of the completion message. If every lookup above failed, the
                    // builder is empty and the completion message appears instead.
                    Errors.Show(m_resources.GetString("Message.Error.OperatorsMismatched"),
                                       operatorMismatchBuilder.ToString(),
                                       this.ParentForm.Icon);
                }
                else
                {
                    // show info message to user
                    MessageBox.Show(m_resources.GetString("Message.Info.Completed"),
                                    m_resources.GetString("Message.Info.Title"));
                }

                // rise event
                if (ImportComplete != null)
                {
                    // Raised whenever the database call returns, even if lines were rejected or
                    // names were reported.
                    ImportComplete(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                // This form of Errors.Show passes no icon, unlike the other calls in this control.
                Errors.Show(m_resources.GetString("Message.Error.OccuredGotoLogs"), ex);
                m_log.Error("UCOperatorsImport.btnImport_Click(): Exception occured: {0}", ex);
            }
        }

        /// <summary>
        /// Handles attempts to change separator combo-box items.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void cmbSeparator_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking every key press as handled discards all typed input for the separator box.
            e.Handled = true;
        }

        #endregion

        #region Private fuctions

        /// <summary>
        /// Support method for auto filling of CSV values combo-boxes.
        /// </summary>
        private void AutoFillCsvValues()
        {
            // fill all columns
            for (int indx = 0; indx < gridTable.RowCount; indx++)
            {
                // Runs over every row. The grid does not let users add or delete rows, so these
                // are the rows added by InitGrid.
                DataGridViewCellCollection cells = gridTable.Rows[indx].Cells;

                // operator name
                string commonValue = (string)cells[Column.Operator].Value;

                // clear CSV item
                cells[Column.Csv].Value = "";
                // Exact, case-sensitive match of a header against the field label. For example, a
                // header equal to the Login field's label selects itself. Otherwise the cell keeps
                // the empty trailing entry.
                if (m_csvValues.Contains(commonValue))
                {
                    cells[Column.Csv].Value = commonValue;
                }
            }            
        }

        /// <summary>
        /// Collects and prepare operators collection by given standards correspondences.
        /// </summary>
        /// <param name="_stdToCsv">Standards correspondences.</param>
        /// <param name="_dateFormat">Hire date format.</param>
        /// <param name="_invalids">Failed to prepare data.</param>
        /// <returns>Operators collection.</returns>
        private OperatorsInfoList PrepareOperatorsList(Dictionary<string,string> _stdToCsv, string _dateFormat, out string[] _invalids)
        {
            // Works in two passes. First it records which fields are mapped, then it builds one
            // Operator per record from those fields, collecting rejected lines as "line number
            // :source line".
            OperatorsInfoList opInfo = new OperatorsInfoList();
            List<Operator> progressedList = new List<Operator>();
            List<string> invalidsContainer = new List<string>();

            // add defined properties to update
            if (!string.IsNullOrEmpty(_stdToCsv[FieldNames.OperatorName])) { opInfo.UpdateItems.Add("Name"); }
            // Each mapped field adds its storage name to UpdateItems. Direction is stored as
            // "Office" and Email as "Mail". The same strings decide which properties are copied
            // for each record below.
            if (!string.IsNullOrEmpty(_stdToCsv[FieldNames.LocalizedName])) { opInfo.UpdateItems.Add("LocalName"); }
            if (!string.IsNullOrEmpty(_stdToCsv[FieldNames.Departament])) { opInfo.UpdateItems.Add("Departament"); }
            if (!string.IsNullOrEmpty(_stdToCsv[FieldNames.Direction])) { opInfo.UpdateItems.Add("Office"); }
            if (!string.IsNullOrEmpty(_stdToCsv[FieldNames.Section])) { opInfo.UpdateItems.Add("Section"); }
            if (!string.IsNullOrEmpty(_stdToCsv[FieldNames.Group])) { opInfo.UpdateItems.Add("Group"); }
            if (!string.IsNullOrEmpty(_stdToCsv[FieldNames.Email])) { opInfo.UpdateItems.Add("Mail"); }
            if (!string.IsNullOrEmpty(_stdToCsv[FieldNames.Login])) { opInfo.UpdateItems.Add("Login"); }
            if (!string.IsNullOrEmpty(_stdToCsv[FieldNames.HireDate])) { opInfo.UpdateItems.Add("DateHire"); }

            // With no loaded records, the result holds an empty operator array and no invalids.
            if (m_csvRecords != null)
            {
                foreach (CsvRecord record in m_csvRecords)
                {
                    try
                    {
                        Operator op = new Operator();

                        // add defined properties to update
                        if (opInfo.UpdateItems.Contains("Name")) { op.Name = record[_stdToCsv[FieldNames.OperatorName]]; }
                        // Properties whose field is unmapped are never assigned and keep the
                        // Operator's defaults.
                        if (opInfo.UpdateItems.Contains("LocalName")) { op.LocalizedName = record[_stdToCsv[FieldNames.LocalizedName]]; }
                        if (opInfo.UpdateItems.Contains("Departament")) { op.Departament = record[_stdToCsv[FieldNames.Departament]]; }
                        if (opInfo.UpdateItems.Contains("Office")) { op.Direction = record[_stdToCsv[FieldNames.Direction]]; }
                        if (opInfo.UpdateItems.Contains("Section")) { op.Section = record[_stdToCsv[FieldNames.Section]]; }
                        if (opInfo.UpdateItems.Contains("Group")) { op.Group = record[_stdToCsv[FieldNames.Group]]; }
                        if (opInfo.UpdateItems.Contains("Mail")) { op.Email = record[_stdToCsv[FieldNames.Email]]; }
                        if (opInfo.UpdateItems.Contains("Login")) { op.Login = record[_stdToCsv[FieldNames.Login]]; }

                        // parse hire date
                        DateTime hireDate;
                        // The date must match the chosen format exactly under the invariant
                        // culture. For example, "05.03.2020" parses with "dd.MM.yyyy", while
                        // "5.3.2020" fails. "ddMMyyyy" expects "05032020". AssumeLocal treats the
                        // parsed time as local.
                        if (!DateTime.TryParseExact(record[_stdToCsv[FieldNames.HireDate]], _dateFormat,
                                                    System.Globalization.CultureInfo.InvariantCulture,
                                                    System.Globalization.DateTimeStyles.AssumeLocal,
                                                    out hireDate))
                        {// didn't parsed, |line number :source ravel|
                            // The record is rejected and the continue skips it, so no partly
                            // filled operator is kept.
                            invalidsContainer.Add(string.Format("{0} :{1}", record.StringNumber, record.SourceString));
                            continue;
                        }

                        op.DateHire = hireDate;

                        // A name of only whitespace counts as empty after Trim, and such a record
                        // is rejected.
                        if (!string.IsNullOrEmpty(op.Name.Trim()))
                        {
                            progressedList.Add(op);
                        }
                        else
                        {// name cannot be empty |line number :source ravel|
                            invalidsContainer.Add(string.Format("{0} :{1}", record.StringNumber, record.SourceString));
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception on any one record ends the whole preparation. The wrapped
                        // exception reaches the catch in btnImport_Click, so nothing is sent to
                        // the database.
                        m_log.Warning("UCOperatorsImport.PrepareOperatorsList(): Failed with: {0}{1}{2}", record, Environment.NewLine, ex);
                        throw new Exception(string.Format("Failed to parse : {0}{1}", record, Environment.NewLine), ex);
                    }
                }
            }

            // Holds only the records that passed both checks, in file order.
            opInfo.Operators = progressedList.ToArray();

            // if no errors
            if (invalidsContainer.Count == 0)
            {
                // null, not an empty array, signals success, because the callers test for null.
                _invalids = null;
            }
            else
            {// return errors
                _invalids = invalidsContainer.ToArray();
            }

            return opInfo;
        }

        /// <summary>
        /// Method for population of data source of CSV combo-box.
        /// </summary>
        /// <param name="_csvDataSource">Data source.</param>
        private void SetCsvDataSources(string[] _csvDataSource)
        {
            // Every row shares the same array instance as its item list.
            for (int indx = 0; indx < gridTable.RowCount; indx++)
            {// get each row and save data source to it
                DataGridViewRow row = gridTable.Rows[indx];

                // The cast holds because InitGrid creates the Csv column as a combo box column.
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)row.Cells[Column.Csv];

                cell.DataSource = _csvDataSource;
            }
        }

        /// <summary>
        /// Method for obtaining of user dependencies.
        /// </summary>
        /// <returns>Dependency dictionary.</returns>
        private Dictionary<string, string> GetStandardToCsvDependencies()
        {
            // Maps each field label to the selected header name. For example, a name row mapped to
            // header "FIO" gives the pair label to "FIO".
            Dictionary<string, string> corresponses = new Dictionary<string, string>();

            for (int indx = 0; indx < gridTable.Rows.Count; indx++)
            {// for each row get dependency
                DataGridViewRow row = gridTable.Rows[indx];
                string theirCorrespondence = (string)row.Cells[Column.Operator].Value;
                // After a load, AutoFillCsvValues has set every cell, so this is either a header
                // or the empty entry.
                string csvValue = (string)row.Cells[Column.Csv].Value;
                // Indexer assignment means that a repeated label keeps the last row's value
                // instead of throwing.
                corresponses[theirCorrespondence] = csvValue;
            }

            return corresponses;
        }

        /// <summary>
        /// Gets selected in combo-box date format.
        /// </summary>
        /// <returns>Selected date format.</returns>
        private string GetDateFormat()
        {
            // Returns null when nothing is selected.
            return (string)cmbDates.SelectedItem;
        }

        /// <summary>
        /// Parse selected separator char.
        /// </summary>
        /// <returns>Selected separator char.</returns>
        private char GetSeparator()
        {
            string separator = (string)cmbSeparator.SelectedItem;
            // "TAB" is the only multi-character entry, so it is turned into the tab character.
            if(separator == "TAB")
            {
                return '\t';
            }
            
            // Every other list entry is a single character. btnOpenFile_Click rejects the empty
            // entry before this is called.
            return separator[0];
        }

        /// <summary>
        /// Initializes grid with standrad values.
        /// </summary>
        private void InitGrid()
        {
            // The first column holds the field labels as text, and the second lets the user pick a
            // file header for each one.
            gridTable.Columns.Add(new DataGridViewTextBoxColumn{Name = Column.Operator});
            gridTable.Columns.Add(new DataGridViewComboBoxColumn { Name = Column.Csv, DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox });

            // add labels into columns
            gridTable.Columns[Column.Operator].HeaderText = "";
            // The label column has an empty header, and the row header column is hidden, so only
            // the two columns show.
            gridTable.Columns[Column.Csv].HeaderText = m_resources.GetString("Column.Csv.HeaderText");
            gridTable.RowHeadersVisible = false;

            // add properties names
            AddRow(FieldNames.OperatorName);
            // The order of these calls sets the order of the rows, and every row-walking method
            // covers all of them.
            AddRow(FieldNames.LocalizedName);
            AddRow(FieldNames.HireDate);
            AddRow(FieldNames.Departament);
            AddRow(FieldNames.Direction);
            AddRow(FieldNames.Section);
            AddRow(FieldNames.Group);
            AddRow(FieldNames.Email);
            AddRow(FieldNames.Login);
        }

        /// <summary>
        /// Adds a row into a grid.
        /// </summary>
        /// <param name="_standardValue">First column value.</param>
        private void AddRow(string _standardValue)
        {
            // Only the label cell is filled. The Csv cell gets its items and value after a file is
            // loaded.
            gridTable.Rows.Add(new object[] { _standardValue });
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Component disposer.
        /// </summary>
        /// <param name="disposing">Is disposing.</param>
        protected override void Dispose(bool disposing)
        {
            // components may be null because InitializeComponent never creates it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion       

        #region Component Designer generated code

        /// <summary>
        /// Creates the controls, applies layout and text from the resources, and wires the two
        /// button clicks and the separator key handler. The constructor then overrides some texts
        /// and adds the grid contents.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCOperatorsImport));
            this.openFileDialog = new OpenFileDialog();
            this.btnOpenFile = new Button();
            this.gridTable = new DataGridView();
            this.panelFile = new Panel();
            this.lblDate = new Label();
            this.cmbDates = new ComboBox();
            this.btnImport = new Button();
            this.lblSeparator = new Label();
            this.cmbSeparator = new ComboBox();
            this.panelProperties = new Panel();
            ((ISupportInitialize)(this.gridTable)).BeginInit();
            this.panelFile.SuspendLayout();
            this.panelProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // btnOpenFile
            // 
            resources.ApplyResources(this.btnOpenFile, "btnOpenFile");
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Click += new EventHandler(this.btnOpenFile_Click);
            // 
            // gridTable
            // 
            this.gridTable.AllowUserToAddRows = false;
            this.gridTable.AllowUserToDeleteRows = false;
            this.gridTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridTable.BackgroundColor = SystemColors.Control;
            this.gridTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.gridTable, "gridTable");
            this.gridTable.EditMode = DataGridViewEditMode.EditOnEnter;
            this.gridTable.Name = "gridTable";
            // 
            // panelFile
            // 
            this.panelFile.Controls.Add(this.lblDate);
            this.panelFile.Controls.Add(this.cmbDates);
            this.panelFile.Controls.Add(this.btnImport);
            this.panelFile.Controls.Add(this.lblSeparator);
            this.panelFile.Controls.Add(this.cmbSeparator);
            this.panelFile.Controls.Add(this.btnOpenFile);
            resources.ApplyResources(this.panelFile, "panelFile");
            this.panelFile.Name = "panelFile";
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            // 
            // cmbDates
            // 
            this.cmbDates.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDates, "cmbDates");
            this.cmbDates.Name = "cmbDates";
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            // 
            // lblSeparator
            // 
            resources.ApplyResources(this.lblSeparator, "lblSeparator");
            this.lblSeparator.Name = "lblSeparator";
            // 
            // cmbSeparator
            // 
            this.cmbSeparator.FormattingEnabled = true;
            resources.ApplyResources(this.cmbSeparator, "cmbSeparator");
            this.cmbSeparator.Name = "cmbSeparator";
            this.cmbSeparator.KeyPress += new KeyPressEventHandler(this.cmbSeparator_KeyPress);
            // 
            // panelProperties
            // 
            this.panelProperties.BackColor = SystemColors.Control;
            this.panelProperties.Controls.Add(this.gridTable);
            resources.ApplyResources(this.panelProperties, "panelProperties");
            this.panelProperties.Name = "panelProperties";
            // 
            // UCOperatorsImport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelProperties);
            this.Controls.Add(this.panelFile);
            this.Name = "UCOperatorsImport";
            ((ISupportInitialize)(this.gridTable)).EndInit();
            this.panelFile.ResumeLayout(false);
            this.panelFile.PerformLayout();
            this.panelProperties.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
