/*
 * Shows a modal dialog that lists stored tests and test results from a Session, filtered by test
 * name, user name and a date range. The user can open one, export its XML to a file, or import an
 * XML file as a new test. Construction builds the controls and the backing DataTable, sets the
 * start date to seven days back, runs a first query and sets which buttons are enabled. Each query
 * fills the table from two session calls, plain tests first and then results, and a non-null
 * ResultDate is what marks a row as a result everywhere else. Opening a row sets Test and
 * IsTestResult and closes with DialogResult.OK, so callers read those properties after ShowDialog
 * returns OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using valdelin.clcs;
using valdelin.gt;

namespace valdelin.fo
{
public class
FileOpen : System.Windows.Forms.Form
{
  /// <summary>
  /// InitializeComponent must run before init, because init binds the grid and reads the pickers;
  /// the result fields start empty until a row is opened.
  /// </summary>
  public
  FileOpen(
    Session i_session)
    : base()
  {
    InitializeComponent();

    m_session = i_session;
    m_isTestResult = false;
    m_test = null;
    init();
  }

  protected override void
  Dispose(
    Boolean disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.components = new System.ComponentModel.Container();
    System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileOpen));
    this.m_testNameLabel = new System.Windows.Forms.Label();
    this.m_testName = new System.Windows.Forms.TextBox();
    this.m_cancelButton = new System.Windows.Forms.Button();
    this.m_queryButton = new System.Windows.Forms.Button();
    this.m_openButton = new System.Windows.Forms.Button();
    this.m_userName = new System.Windows.Forms.TextBox();
    this.m_userNameLabel = new System.Windows.Forms.Label();
    this.m_dateFromLabel = new System.Windows.Forms.Label();
    this.m_dateToLabel = new System.Windows.Forms.Label();
    this.m_dateTimeBegin = new System.Windows.Forms.DateTimePicker();
    this.m_dateTimeEnd = new System.Windows.Forms.DateTimePicker();
    this.m_testGrid = new DevExpress.XtraGrid.GridControl();
    this.m_testGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
    this.m_colTestName = new DevExpress.XtraGrid.Columns.GridColumn();
    this.m_colUserName = new DevExpress.XtraGrid.Columns.GridColumn();
    this.m_colCreatedDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
    this.m_colResultDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
    this.m_colId = new DevExpress.XtraGrid.Columns.GridColumn();
    this.m_toolTipController = new DevExpress.Utils.ToolTipController(this.components);
    this.m_importButton = new System.Windows.Forms.Button();
    this.m_exportButton = new System.Windows.Forms.Button();
    this.m_selectionCriteriaGroupBox = new System.Windows.Forms.GroupBox();
    this.m_dateRangeErrorProvider = new System.Windows.Forms.ErrorProvider();
    ((System.ComponentModel.ISupportInitialize)(this.m_testGrid)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.m_testGridView)).BeginInit();
    this.SuspendLayout();
    // 
    // m_testNameLabel
    // 
    this.m_testNameLabel.Location = new System.Drawing.Point(40, 24);
    this.m_testNameLabel.Name = "m_testNameLabel";
    this.m_testNameLabel.Size = new System.Drawing.Size(72, 23);
    this.m_testNameLabel.TabIndex = 0;
    this.m_testNameLabel.Text = "Test Name:";
    this.m_testNameLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // m_testName
    // 
    this.m_testName.Location = new System.Drawing.Point(128, 24);
    this.m_testName.Name = "m_testName";
    this.m_testName.Size = new System.Drawing.Size(208, 20);
    this.m_testName.TabIndex = 1;
    this.m_testName.Text = "";
    this.m_testName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.onKeyUp);
    // 
    // m_cancelButton
    // 
    this.m_cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
    this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.m_cancelButton.Location = new System.Drawing.Point(392, 424);
    this.m_cancelButton.Name = "m_cancelButton";
    this.m_cancelButton.TabIndex = 13;
    this.m_cancelButton.Text = "&Close";
    // 
    // m_queryButton
    // 
    this.m_queryButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
    this.m_queryButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.m_queryButton.Location = new System.Drawing.Point(24, 424);
    this.m_queryButton.Name = "m_queryButton";
    this.m_queryButton.TabIndex = 9;
    this.m_queryButton.Text = "&Query";
    this.m_queryButton.Click += new System.EventHandler(this.onQuery);
    // 
    // m_openButton
    // 
    this.m_openButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
    this.m_openButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.m_openButton.Location = new System.Drawing.Point(304, 424);
    this.m_openButton.Name = "m_openButton";
    this.m_openButton.TabIndex = 12;
    this.m_openButton.Text = "&Open";
    this.m_openButton.Click += new System.EventHandler(this.onOpen);
    // 
    // m_userName
    // 
    this.m_userName.Location = new System.Drawing.Point(128, 56);
    this.m_userName.Name = "m_userName";
    this.m_userName.Size = new System.Drawing.Size(152, 20);
    this.m_userName.TabIndex = 3;
    this.m_userName.Text = "";
    this.m_userName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.onKeyUp);
    // 
    // m_userNameLabel
    // 
    this.m_userNameLabel.Location = new System.Drawing.Point(40, 56);
    this.m_userNameLabel.Name = "m_userNameLabel";
    this.m_userNameLabel.Size = new System.Drawing.Size(72, 23);
    this.m_userNameLabel.TabIndex = 2;
    this.m_userNameLabel.Text = "User Name:";
    this.m_userNameLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // m_dateFromLabel
    // 
    this.m_dateFromLabel.Location = new System.Drawing.Point(72, 88);
    this.m_dateFromLabel.Name = "m_dateFromLabel";
    this.m_dateFromLabel.Size = new System.Drawing.Size(40, 23);
    this.m_dateFromLabel.TabIndex = 4;
    this.m_dateFromLabel.Text = "Date:";
    this.m_dateFromLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // m_dateToLabel
    // 
    this.m_dateToLabel.Location = new System.Drawing.Point(248, 88);
    this.m_dateToLabel.Name = "m_dateToLabel";
    this.m_dateToLabel.Size = new System.Drawing.Size(24, 23);
    this.m_dateToLabel.TabIndex = 6;
    this.m_dateToLabel.Text = "To";
    this.m_dateToLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    // 
    // m_dateTimeBegin
    // 
    this.m_dateTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
    this.m_dateTimeBegin.Location = new System.Drawing.Point(128, 88);
    this.m_dateTimeBegin.MinDate = new System.DateTime(2005, 1, 1, 0, 0, 0, 0);
    this.m_dateTimeBegin.Name = "m_dateTimeBegin";
    this.m_dateTimeBegin.Size = new System.Drawing.Size(112, 20);
    this.m_dateTimeBegin.TabIndex = 5;
    this.m_dateTimeBegin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.onKeyUp);
    this.m_dateTimeBegin.Validated += new System.EventHandler(this.onDateRangeValidated);
    this.m_dateTimeBegin.ValueChanged += new System.EventHandler(this.onDateRangeValidated);
    // 
    // m_dateTimeEnd
    // 
    this.m_dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
    this.m_dateTimeEnd.Location = new System.Drawing.Point(280, 88);
    this.m_dateTimeEnd.MinDate = new System.DateTime(2005, 1, 1, 0, 0, 0, 0);
    this.m_dateTimeEnd.Name = "m_dateTimeEnd";
    this.m_dateTimeEnd.Size = new System.Drawing.Size(112, 20);
    this.m_dateTimeEnd.TabIndex = 7;
    this.m_dateTimeEnd.KeyUp += new System.Windows.Forms.KeyEventHandler(this.onKeyUp);
    this.m_dateTimeEnd.Validated += new System.EventHandler(this.onDateRangeValidated);
    this.m_dateTimeEnd.ValueChanged += new System.EventHandler(this.onDateRangeValidated);
    // 
    // m_testGrid
    // 
    this.m_testGrid.Anchor = ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Top));
    this.m_testGrid.EmbeddedNavigator.Name = "";
    this.m_testGrid.Location = new System.Drawing.Point(16, 128);
    this.m_testGrid.MainView = this.m_testGridView;
    this.m_testGrid.Name = "m_testGrid";
    this.m_testGrid.Size = new System.Drawing.Size(448, 288);
    this.m_testGrid.TabIndex = 8;
    this.m_testGrid.ToolTipController = this.m_toolTipController;
    this.m_testGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_testGridView});
    this.m_testGrid.DoubleClick += new System.EventHandler(this.onGridDoubleClick);
    // 
    // m_testGridView
    // 
    this.m_testGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_colTestName,
            this.m_colUserName,
            this.m_colCreatedDateTime,
            this.m_colResultDateTime,
            this.m_colId});
    this.m_testGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
    this.m_testGridView.GridControl = this.m_testGrid;
    this.m_testGridView.GroupCount = 1;
    this.m_testGridView.GroupFormat = "{1}";
    this.m_testGridView.IndicatorWidth = 4;
    this.m_testGridView.Name = "m_testGridView";
    this.m_testGridView.OptionsMenu.EnableColumnMenu = false;
    this.m_testGridView.OptionsMenu.EnableFooterMenu = false;
    this.m_testGridView.OptionsMenu.EnableGroupPanelMenu = false;
    this.m_testGridView.OptionsView.ShowFilterPanel = false;
    this.m_testGridView.OptionsView.ShowGroupPanel = false;
    this.m_testGridView.OptionsView.ShowIndicator = false;
    this.m_testGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.m_colTestName, DevExpress.Data.ColumnSortOrder.Ascending)});
    this.m_testGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.onTestGridSelectionChange);
    // 
    // m_colTestName
    // 
    this.m_colTestName.Caption = "Test Name";
    this.m_colTestName.FieldName = "TestName";
    this.m_colTestName.Name = "m_colTestName";
    this.m_colTestName.OptionsColumn.AllowFocus = false;
    this.m_colTestName.OptionsColumn.AllowMove = false;
    this.m_colTestName.OptionsColumn.ShowInCustomizationForm = false;
    this.m_colTestName.OptionsFilter.AllowFilter = false;
    this.m_colTestName.Width = 149;
    // 
    // m_colUserName
    // 
    this.m_colUserName.Caption = "User Name";
    this.m_colUserName.FieldName = "UserName";
    this.m_colUserName.Name = "m_colUserName";
    this.m_colUserName.OptionsColumn.AllowFocus = false;
    this.m_colUserName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
    this.m_colUserName.OptionsColumn.AllowMove = false;
    this.m_colUserName.OptionsColumn.ShowInCustomizationForm = false;
    this.m_colUserName.OptionsFilter.AllowFilter = false;
    this.m_colUserName.Visible = true;
    this.m_colUserName.VisibleIndex = 0;
    this.m_colUserName.Width = 165;
    // 
    // m_colCreatedDateTime
    // 
    this.m_colCreatedDateTime.Caption = "Created";
    this.m_colCreatedDateTime.FieldName = "CreatedDate";
    this.m_colCreatedDateTime.Name = "m_colCreatedDateTime";
    this.m_colCreatedDateTime.OptionsColumn.AllowFocus = false;
    this.m_colCreatedDateTime.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
    this.m_colCreatedDateTime.OptionsColumn.AllowMove = false;
    this.m_colCreatedDateTime.OptionsColumn.ShowInCustomizationForm = false;
    this.m_colCreatedDateTime.OptionsFilter.AllowFilter = false;
    this.m_colCreatedDateTime.Visible = true;
    this.m_colCreatedDateTime.VisibleIndex = 1;
    this.m_colCreatedDateTime.Width = 116;
    // 
    // m_colResultDateTime
    // 
    this.m_colResultDateTime.Caption = "Result Date";
    this.m_colResultDateTime.FieldName = "ResultDate";
    this.m_colResultDateTime.Name = "m_colResultDateTime";
    this.m_colResultDateTime.OptionsColumn.AllowFocus = false;
    this.m_colResultDateTime.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
    this.m_colResultDateTime.OptionsColumn.AllowMove = false;
    this.m_colResultDateTime.OptionsColumn.ShowInCustomizationForm = false;
    this.m_colResultDateTime.OptionsFilter.AllowFilter = false;
    this.m_colResultDateTime.Visible = true;
    this.m_colResultDateTime.VisibleIndex = 2;
    this.m_colResultDateTime.Width = 213;
    // 
    // m_colId
    // 
    this.m_colId.Caption = "ID (Hidden)";
    this.m_colId.FieldName = "ID";
    this.m_colId.Name = "m_colId";
    this.m_colId.OptionsColumn.AllowFocus = false;
    this.m_colId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
    this.m_colId.OptionsColumn.AllowMove = false;
    this.m_colId.OptionsColumn.AllowSize = false;
    this.m_colId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    this.m_colId.OptionsColumn.ShowInCustomizationForm = false;
    this.m_colId.OptionsFilter.AllowFilter = false;
    // 
    // m_toolTipController
    // 
    this.m_toolTipController.Rounded = true;
    this.m_toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.onGetActiveObjectInfo);
    // 
    // m_importButton
    // 
    this.m_importButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
    this.m_importButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.m_importButton.Location = new System.Drawing.Point(112, 424);
    this.m_importButton.Name = "m_importButton";
    this.m_importButton.TabIndex = 10;
    this.m_importButton.Text = "&Import";
    this.m_importButton.Click += new System.EventHandler(this.onImport);
    // 
    // m_exportButton
    // 
    this.m_exportButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
    this.m_exportButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.m_exportButton.Location = new System.Drawing.Point(200, 424);
    this.m_exportButton.Name = "m_exportButton";
    this.m_exportButton.TabIndex = 11;
    this.m_exportButton.Text = "&Export";
    this.m_exportButton.Click += new System.EventHandler(this.onExport);
    // 
    // m_selectionCriteriaGroupBox
    // 
    this.m_selectionCriteriaGroupBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
    this.m_selectionCriteriaGroupBox.Location = new System.Drawing.Point(16, 8);
    this.m_selectionCriteriaGroupBox.Name = "m_selectionCriteriaGroupBox";
    this.m_selectionCriteriaGroupBox.Size = new System.Drawing.Size(448, 112);
    this.m_selectionCriteriaGroupBox.TabIndex = 14;
    this.m_selectionCriteriaGroupBox.TabStop = false;
    this.m_selectionCriteriaGroupBox.Text = " Selection Criteria ";
    // 
    // m_dateRangeErrorProvider
    // 
    this.m_dateRangeErrorProvider.ContainerControl = this;
    // 
    // FileOpen
    // 
    this.AcceptButton = this.m_openButton;
    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
    this.CancelButton = this.m_cancelButton;
    this.ClientSize = new System.Drawing.Size(480, 462);
    this.Controls.Add(this.m_testGrid);
    this.Controls.Add(this.m_importButton);
    this.Controls.Add(this.m_dateTimeBegin);
    this.Controls.Add(this.m_dateToLabel);
    this.Controls.Add(this.m_openButton);
    this.Controls.Add(this.m_queryButton);
    this.Controls.Add(this.m_cancelButton);
    this.Controls.Add(this.m_testName);
    this.Controls.Add(this.m_userName);
    this.Controls.Add(this.m_testNameLabel);
    this.Controls.Add(this.m_userNameLabel);
    this.Controls.Add(this.m_dateFromLabel);
    this.Controls.Add(this.m_dateTimeEnd);
    this.Controls.Add(this.m_exportButton);
    this.Controls.Add(this.m_selectionCriteriaGroupBox);
    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "FileOpen";
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.Text = "Open Test";
    ((System.ComponentModel.ISupportInitialize)(this.m_testGrid)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.m_testGridView)).EndInit();
    this.ResumeLayout(false);

  }

  /// <summary>
  /// Null until openSelectedItem runs; after that it holds whatever the session filled in through
  /// its ref argument.
  /// </summary>
  public Test
  Test
  {
    get
    {
      return m_test;
    }
  }

  /// <summary>
  /// False unless the row last opened had a ResultDate.
  /// </summary>
  public Boolean
  IsTestResult
  {
    get
    {
      return m_isTestResult;
    }
  }

  /// <summary>
  /// True only for a non-null row whose ResultDate is not DBNull; query passes null for plain
  /// tests, which leaves that column at its DBNull default.
  /// </summary>
  public bool
  isTestResult(DataRow i_row)
  {
    bool iResult = false;
    if (i_row != null)
    {
      iResult = (i_row["ResultDate"] != System.DBNull.Value);
    }
    return iResult;
  }

  /// <summary>
  /// These column names must match the FieldName of each grid column and the keys read by
  /// isTestResult, openSelectedItem and onExport. The short-date strings that query adds are
  /// converted to the DateTime column type.
  /// </summary>
  private void
  createColumns()
  {
    m_dataTable.BeginInit();

    DataColumn iColumn = new DataColumn("TestName", System.Type.GetType("System.String"));
    m_dataTable.Columns.Add(iColumn);
    iColumn = new DataColumn("UserName", System.Type.GetType("System.String"));
    m_dataTable.Columns.Add(iColumn);
    iColumn = new DataColumn("CreatedDate", System.Type.GetType("System.DateTime"));
    m_dataTable.Columns.Add(iColumn);
    iColumn = new DataColumn("ResultDate", System.Type.GetType("System.DateTime"));
    m_dataTable.Columns.Add(iColumn);
    iColumn = new DataColumn("ID", System.Type.GetType("System.Int32"));
    m_dataTable.Columns.Add(iColumn);

    m_dataTable.EndInit();

    m_testGrid.DataSource = m_dataTable;
  }

  private void
  init()
  {
    // The grid groups rows by test name (GroupCount 1 with the TestName sort), so the grouping
    // column is hidden from the cells and shown only as group headings.
    m_testGridView.OptionsView.ShowGroupedColumns = false;
    m_dataTable = new DataTable("ColumnsTable");
    createColumns();

    // For example, if now is 10 March at 14:20, the start becomes 3 March at 14:20; the time of
    // day is kept here and only dropped in query.
    m_dateTimeBegin.Value = System.DateTime.Now - new TimeSpan(7, 0, 0, 0);
    // The Custom format with no CustomFormat shows the short date on Windows but nothing under
    // Mono, so the pickers name the short date pattern.
    m_dateTimeBegin.CustomFormat = m_dateTimeEnd.CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

    query();
    updateButtons();
  }

  /// <summary>
  /// A focused group heading or an empty grid gives a negative handle, which keeps Open and Export
  /// disabled.
  /// </summary>
  bool
  isDataRowSelected()
  {
    return (m_testGridView.FocusedRowHandle >= 0);
  }

  private void
  onKeyUp(
    object i_sender,
    KeyEventArgs i_eventArgs)
  {
    // Enter in any criteria field runs the query again.
    if (i_eventArgs.KeyCode == Keys.Enter)
    {
      query();
    }
  }

  protected override bool
  ProcessDialogKey(
    Keys i_keyData)
  {
    // Enter in a criteria field is left to onKeyUp, which runs the query; elsewhere it presses the
    // accept button (Open), which would open the row focused by the last query.
    if ((i_keyData == Keys.Enter) &&
        ((ActiveControl == m_testName) || (ActiveControl == m_userName) ||
         (ActiveControl == m_dateTimeBegin) || (ActiveControl == m_dateTimeEnd)))
    {
      // Returning true marks Enter as handled, so the accept button is not pressed as well.
      return true;
    }
    return base.ProcessDialogKey(i_keyData);
  }

  private void
  onQuery(
    object i_sender,
    System.EventArgs i_eventArgs)
  {
    query();
  }

  private void
  query()
  {
    // When the end is before the begin, nothing runs and the current rows stay.
    if (isValidDateRange())
    {
      using (WaitCursor iWait = new WaitCursor())
      {
        // Cleared first so that repeated queries do not duplicate rows.
        m_dataTable.Clear();

        Session.TestInfoList iTestInfoList = null;

        // Begin is cut to midnight and end is pushed to 23:59:59 of its day, so both end days are
        // covered; e.g. 3 Mar 14:20 to 10 Mar 09:00 becomes 3 Mar 00:00 to 10 Mar 23:59:59, passed
        // on as ticks.
        System.DateTime iBeginDate = new System.DateTime(m_dateTimeBegin.Value.Year, m_dateTimeBegin.Value.Month, m_dateTimeBegin.Value.Day);
        System.DateTime iEndDate = new System.DateTime(m_dateTimeEnd.Value.Year, m_dateTimeEnd.Value.Month, m_dateTimeEnd.Value.Day, 23, 59, 59);

        m_session.GetTestList(m_testName.Text, m_userName.Text, iBeginDate.Ticks, iEndDate.Ticks, ref iTestInfoList);
        // The list is read right after the call, so it relies on GetTestList always filling it in.
        if (iTestInfoList.Count > 0)
        {
          foreach (Session.TestInfo iInfo in iTestInfoList)
          {
            System.DateTime iCreatedDate = new System.DateTime(iInfo.dateTime);
            // The null ResultDate is what later makes this row count as a plain test.
            m_dataTable.Rows.Add(new object[] { iInfo.testName,
                                  iInfo.userName,
                                  iCreatedDate.ToShortDateString(),
                                  null,
                                   iInfo.id } );
          }
        }
        // The same list variable is passed again and refilled with results.
        m_session.GetTestResultList(m_testName.Text, m_userName.Text, iBeginDate.Ticks, iEndDate.Ticks, ref iTestInfoList);
        if (iTestInfoList.Count > 0)
        {
          foreach (Session.TestInfo iInfo in iTestInfoList)
          {
            System.DateTime iResultDate = new System.DateTime(iInfo.dateTime);
            // A result puts its single timestamp in both date columns; the non-null ResultDate
            // routes Open and Export to the result calls.
            m_dataTable.Rows.Add(new object[] { iInfo.testName,
                                  iInfo.userName,
                                  iResultDate.ToShortDateString(),
                                  iResultDate.ToShortDateString(),
                                   iInfo.id } );
          }
        }

        if (m_dataTable.Rows.Count > 0)
        {
          // Focuses the first row after a refill so Open and Export become available.
          m_testGridView.FocusedRowHandle = 0;
          m_testGridView.MakeRowVisible(-1, false);
        }

        updateButtons();
      }
    }
  }

  private void
  updateButtons()
  {
    // Recomputed after each query, focus change and date change.
    m_openButton.Enabled = isDataRowSelected();
    m_exportButton.Enabled = isDataRowSelected();
    m_queryButton.Enabled = isValidDateRange();
  }

  private void
  onTestGridSelectionChange(
    object sender,
    DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
  {
    updateButtons();
  }

  private void
  onGridDoubleClick(
    object sender,
    EventArgs e)
  {
    openSelectedItem();
  }

  private void
  onOpen(
    object i_sender,
    System.EventArgs i_eventArgs)
  {
    openSelectedItem();
  }

  private void
  openSelectedItem()
  {
    if (isDataRowSelected())
    {
      System.Data.DataRow iSelectedRow = m_testGridView.GetDataRow(m_testGridView.FocusedRowHandle);
      int iId = (int)iSelectedRow["ID"];
      // Stored before opening so the caller can tell which kind was loaded.
      m_isTestResult = isTestResult(iSelectedRow);
      if (isTestResult(iSelectedRow))
      {
        m_session.OpenTestResult(iId, ref m_test);
      }
      else
      {
        m_session.OpenTest(iId, ref m_test);
      }
      // OK, together with the filled Test, is how the caller learns a row was opened.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }
  }

  private void
  onImport(
    object i_sender,
    System.EventArgs i_eventArgs)
  {
    OpenFileDialog iOpen = new OpenFileDialog();
    iOpen.Filter="xml files (*.xml)|*.xml";
    iOpen.RestoreDirectory = true;

    if (iOpen.ShowDialog() == DialogResult.OK)
    {
      System.IO.Stream iInput = iOpen.OpenFile();
      if (iInput != null)
      {
        string iSuccessMessage = String.Empty;
        using (WaitCursor iWait = new WaitCursor())
        {
          try
          {
            using (StreamReader iReader = new StreamReader(iInput))
            {
              string iTestXml = String.Empty;
              string iLine;
              // Lines are joined with no separator, so line breaks are dropped from the imported
              // XML text.
              while ((iLine = iReader.ReadLine()) != null)
              {
                iTestXml += iLine;
              }

              Test iTest = null;
              // The session creates an empty test, the XML is loaded into it, and it is saved
              // under "appXml" and closed; a failure at any step jumps to the failure message.
              m_session.CreateTest(ref iTest);
              iTest._SetXml(iTestXml, false);
              iTest.Save("appXml");
              iTest.Close();

              iSuccessMessage = Resource.Manager["Res.ImportSuccessful", iOpen.FileName];
            }
          }
          catch (Exception i_exception)
          {
            // Any exception becomes a failure message holding the file name and the exception
            // text, instead of leaving the dialog.
            iSuccessMessage = Resource.Manager["Res.ImportFailed", iOpen.FileName, i_exception.Message];
          }
        }
        // Shown after the wait cursor is disposed, so the normal cursor is back while the box is
        // open.
        MessageBox.Show(iSuccessMessage);
      }
    }
  }

  private void
  onExport(
    object i_sender,
    System.EventArgs i_eventArgs)
  {
    if (isDataRowSelected())
    {
      System.Data.DataRow iSelectedRow = m_testGridView.GetDataRow(m_testGridView.FocusedRowHandle);

      SaveFileDialog iSave = new SaveFileDialog();
      iSave.Filter="xml files (*.xml)|*.xml";
      iSave.RestoreDirectory = true;
      // The test name is offered as the default file name.
      iSave.FileName = (string)iSelectedRow["TestName"];
      if (iSave.ShowDialog() == DialogResult.OK)
      {
        string iSuccessMessage = String.Empty;
        System.IO.Stream iOutput;
        using (WaitCursor iWait = new WaitCursor())
        {
          try
          {
            if ((iOutput = iSave.OpenFile()) != null)
            {
              int iId = (int)iSelectedRow["ID"];
              string iTestXml = String.Empty;

              // The same ResultDate test used by Open picks which XML the session returns.
              if (isTestResult(iSelectedRow))
              {
                m_session.GetTestResultXml(iId, ref iTestXml);
              }
              else
              {
                m_session.GetTestXml(iId, ref iTestXml);
              }

              StreamWriter iWriter = new StreamWriter(iOutput);
              iWriter.Write(iTestXml);
              // Closing the writer flushes the text and closes the output stream.
              iWriter.Close();

              iSuccessMessage = Resource.Manager["Res.ExportSuccessful", iSave.FileName];
            }
          }
          catch (Exception i_exception)
          {
            iSuccessMessage = Resource.Manager["Res.ExportFailed", iSave.FileName, i_exception.Message];
          }
        }
        MessageBox.Show(iSuccessMessage);
      }
    }
  }

  private void
  onGetActiveObjectInfo(
    object i_sender,
    DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs i_eventArgs)
  {
    // Get information about the element under the mouse pointer.
    DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = m_testGridView.CalcHitInfo(i_eventArgs.ControlMousePosition);
    // The tooltip is given only when the hovered cell's group heading is scrolled out of view, so
    // the user can still see which test the row belongs to.
    if (hitInfo.InRowCell &&
        m_testGridView.IsRowVisible(m_testGridView.GetParentRowHandle(hitInfo.RowHandle)) == DevExpress.XtraGrid.Views.Grid.RowVisibleState.Hidden)
    {
      string iToolTipText = Resource.Manager["Res.TestNameToolTip", m_testGridView.GetRowCellDisplayText(hitInfo.RowHandle, m_colTestName)];
       i_eventArgs.Info = new DevExpress.Utils.ToolTipControlInfo("", iToolTipText);
    }
  }

  bool isValidDateRange()
  {
    // Full values are compared, including time of day: begin 5 Mar 15:00 and end 5 Mar 09:00 count
    // as invalid, even though query would cover that whole day.
    return (m_dateTimeEnd.Value >= m_dateTimeBegin.Value);
  }

  void onDateRangeValidated(object i_sender, System.EventArgs e)
  {
    // The error is shown next to the end picker, and an empty message clears it; this handler runs
    // on both Validated and ValueChanged of both pickers.
    string iErrorMessage = isValidDateRange() ? "" : Resource.Manager["Res.DateRangeError"];
    m_dateRangeErrorProvider.SetError(m_dateTimeEnd, iErrorMessage);
    updateButtons();
  }

  /// <summary>
  /// Backing store for the grid; created in init and refilled by each query.
  /// </summary>
  private System.Data.DataTable m_dataTable;
  private Session m_session;
  private Test m_test;
  private Boolean m_isTestResult;
  private System.Windows.Forms.Label m_testNameLabel;
  private System.Windows.Forms.TextBox m_testName;
  private System.ComponentModel.IContainer components;
  private System.Windows.Forms.Button m_cancelButton;
  private System.Windows.Forms.Button m_queryButton;
  private System.Windows.Forms.Button m_openButton;
  private System.Windows.Forms.TextBox m_userName;
  private System.Windows.Forms.Label m_userNameLabel;
  private System.Windows.Forms.Label m_dateFromLabel;
  private System.Windows.Forms.Label m_dateToLabel;
  private System.Windows.Forms.DateTimePicker m_dateTimeBegin;
  private System.Windows.Forms.DateTimePicker m_dateTimeEnd;
  private DevExpress.XtraGrid.GridControl m_testGrid;
  private DevExpress.XtraGrid.Views.Grid.GridView m_testGridView;
  private DevExpress.XtraGrid.Columns.GridColumn m_colTestName;
  private DevExpress.XtraGrid.Columns.GridColumn m_colUserName;
  private DevExpress.XtraGrid.Columns.GridColumn m_colCreatedDateTime;
  private DevExpress.XtraGrid.Columns.GridColumn m_colResultDateTime;
  private System.Windows.Forms.Button m_importButton;
  private System.Windows.Forms.Button m_exportButton;
  private System.Windows.Forms.GroupBox m_selectionCriteriaGroupBox;
  private DevExpress.Utils.ToolTipController m_toolTipController;
  private DevExpress.XtraGrid.Columns.GridColumn m_colId;
  private System.Windows.Forms.ErrorProvider m_dateRangeErrorProvider;
}
}
