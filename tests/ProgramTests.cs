/*
 * Drives the generator's main window through its private controls and handlers, reaching each one
 * by name with reflection. The constructor points the shared FairyContext at the configured SQL
 * Server connection, saves the code options and the overwrite flag, sends generated files to a
 * fresh temporary folder and shows the form. Dispose puts those settings back and deletes the
 * folder. Loading tables and columns finishes in the background, so tests wait with Pump until a
 * condition holds. The class belongs to the FairyContext collection, so xUnit does not run it in
 * parallel with other classes in that collection that touch the same global context.
 */
namespace Valleza.Tests
{
    using System;
    using System.Configuration;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Fairy.Configuration;
    using Fairy.Database;
    using Valleza.Data;
    using Valleza.Forms;
    using Xunit;

    /// <summary>
    /// The program's main window driven through its own controls and handlers, over the SQL
    /// Server stand-in.
    /// </summary>
    [Collection("FairyContext")]
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// These flags reach both private and public instance members, so Get can read the form's
        /// designer fields and Call can invoke its private event handlers.
        /// </summary>
        private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        private readonly Form form;
        /// <summary>
        /// A GUID makes the folder unique to each test instance, so runs do not see each other's
        /// generated files; Dispose deletes it recursively.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "fairy-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds ClassName, GenerateFileDirectory, GenerateFileName and NameSpace, in that order,
        /// as they were before the constructor changed them.
        /// </summary>
        private readonly string[] savedOption;
        private readonly bool savedOverwrite;

        public ProgramTests()
        {
            ClientConfiguration.Restore();
            // Every test starts from this connection string with the SqlClient provider;
            // StartsWithSavedConnectionAndItsTexts checks that the toolbar shows exactly these
            // values.
            FairyContext.Current.DBAccessSetting = new DBAccessSetting("saved", ProviderName.System_Data_SqlClient, ConfigurationManager.ConnectionStrings["SqlServerStandIn"].ConnectionString);
            OptionValues option = new OptionValues();
            // The snapshot is taken before the directory and namespace are overwritten two lines
            // below, so Dispose can restore the real values.
            savedOption = option.Values;
            savedOverwrite = FairyContext.Current.OverSaveFile;
            Directory.CreateDirectory(folder);
            FairyContext.Current.CodeOption.GenerateFileDirectory = folder;
            FairyContext.Current.CodeOption.NameSpace = "Shop.Data";
            // FrmFairy is looked up by its type name in the assembly that holds FrmBatch, and it
            // is created with nonPublic set to true, so a non-public constructor is accepted.
            form = (Form)Activator.CreateInstance(typeof(GenerateCodeTools.FrmBatch).Assembly.GetType("GenerateCodeTools.FrmFairy"), true);
            form.Show();
            // A single DoEvents lets the newly shown form process its pending messages before any
            // test reads its controls.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // The form is disposed before the options are restored, so none of its handlers can
            // write to them after the restore.
            form.Dispose();
            // Writing through a fresh OptionValues restores all four saved strings, which undoes
            // the folder and namespace set here and the class and file names set when a table is
            // picked.
            new OptionValues().Values = savedOption;
            FairyContext.Current.OverSaveFile = savedOverwrite;
            // The recursive delete also removes the subdirectory that
            // BatchWritesEachTablesOwnFields creates under a file's name.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Reads and writes the four CodeOption strings as one array so they can be saved and
        /// restored together. The setter expects at least four elements, in the same order the
        /// getter produces them.
        /// </summary>
        private sealed class OptionValues
        {
            public string[] Values
            {
                get
                {
                    Fairy.Configuration.Generate.IGenerateOption o = FairyContext.Current.CodeOption;
                    return new[] { o.ClassName, o.GenerateFileDirectory, o.GenerateFileName, o.NameSpace };
                }

                set
                {
                    Fairy.Configuration.Generate.IGenerateOption o = FairyContext.Current.CodeOption;
                    o.ClassName = value[0];
                    o.GenerateFileDirectory = value[1];
                    o.GenerateFileName = value[2];
                    o.NameSpace = value[3];
                }
            }
        }

        /// <summary>
        /// Looks the field up on the form's runtime type. If the name is misspelt, GetField returns
        /// null and the GetValue call throws a NullReferenceException, which fails the test.
        /// </summary>
        private T Get<T>(string name)
        {
            return (T)form.GetType().GetField(name, Members).GetValue(form);
        }

        private void Call(string name, params object[] args)
        {
            // The arguments must match the handler's parameter list, for example a null sender and
            // EventArgs.Empty for a click handler, or none at all for EditDropDownOpening.
            form.GetType().GetMethod(name, Members).Invoke(form, args);
        }

        /// <summary>
        /// Runs the message loop about every 10 ms so that background work and its UI callbacks can
        /// finish. It gives up after 20 seconds and then asserts done, so a stalled load fails the
        /// test instead of hanging it.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        private void LoadTables()
        {
            Get<ToolStripButton>("toolStripLoadButton").PerformClick();
            // Clicking Load fills the table combo asynchronously; the example database has four
            // tables, so a count of 4 marks the end of loading.
            Pump(() => Get<ToolStripComboBox>("toolStripComboTable").Items.Count == 4);
        }

        private void PickTable(string name, int columns)
        {
            Get<ToolStripComboBox>("toolStripComboTable").SelectedItem = name;
            // Waits for two things: the grid must hold the table's column count, and Generate must
            // become enabled, because Generate starts disabled.
            Pump(() => Get<ColumnInfoGrid>("columnInfoGrid").Rows.Count == columns && Get<ToolStripSplitButton>("toolStripGenerate").Enabled);
        }

        private string Code
        {
            get { return Get<LgbTextEditorControl>("lgbTextBox").Text; }
        }

        [Fact]
        public void StartsWithSavedConnectionAndItsTexts()
        {
            Assert.Equal("System_Data_SqlClient", Get<ToolStripComboBox>("toolStripComboDBType").Text);
            Assert.Equal(FairyContext.Current.DBAccessSetting.ConnectionString, Get<ToolStripTextBox>("toolStripConnectStringTextBox").Text);
            // The startup log must equal this text exactly, which means nothing else was logged
            // while the form opened.
            Assert.Equal("Loading the environment... done.", Get<UserControl>("logManager").Text);
            Assert.Equal("About Fairy Code Generator...", Get<ToolStripMenuItem>("menuItemAbout").Text);
            Assert.False(Get<ToolStripSplitButton>("toolStripGenerate").Enabled);
        }

        [Fact]
        public void LoadedTableFillsTheColumnsAndNamesTheFile()
        {
            LoadTables();
            PickTable("orders", 9);
            // Picking a table derives both names from it: "orders" gives the class name "orders"
            // and the file name "orders.CS", with an upper-case extension.
            Assert.Equal("orders.CS", FairyContext.Current.CodeOption.GenerateFileName);
            Assert.Equal("orders", FairyContext.Current.CodeOption.ClassName);
            Assert.Contains("Loading the columns of orders... done.", Get<UserControl>("logManager").Text);
        }

        [Fact]
        public void DalThenBllAreShownAndSaved()
        {
            LoadTables();
            PickTable("orders", 9);
            string file = Path.Combine(folder, "orders.CS");
            Get<ToolStripMenuItem>("toolStripGenerateDAL").PerformClick();
            // The DAL click writes the file straight into the temporary folder. The file is read
            // with the context's encoding so its text decodes the way it was written.
            Assert.Contains("public virtual bool Insert()", File.ReadAllText(file, FairyContext.Current.Encoding));
            Assert.Equal("Code - orders.CS", Get<TabPage>("tabPageCode").Text);
            // Overwriting is switched on before the BLL run; the assertion after it checks that
            // the BLL code replaced the DAL code in the same orders.CS.
            FairyContext.Current.OverSaveFile = true;
            Get<ToolStripMenuItem>("menuItemGenerateBAL").PerformClick();
            // The split button's caption changes to the kind of code that was generated last.
            Assert.Equal("BLL code", Get<ToolStripSplitButton>("toolStripGenerate").Text);
            Assert.DoesNotContain("Insert()", File.ReadAllText(file, FairyContext.Current.Encoding));
            Assert.Contains("public virtual long order_id", Code);
        }

        [Fact]
        public void EmptyOptionIsReportedAndNothingIsWritten()
        {
            LoadTables();
            PickTable("customers", 5);
            // With the namespace blanked, generating reports the empty option in the status label
            // and writes no file.
            FairyContext.Current.CodeOption.NameSpace = string.Empty;
            Get<ToolStripMenuItem>("toolStripGenerateDAL").PerformClick();
            Assert.Equal("Code NameSpace cannot be empty", Get<ToolStripStatusLabel>("toolStripLabelMessage").Text);
            Assert.False(File.Exists(Path.Combine(folder, "customers.CS")));
        }

        [Fact]
        public void EditPageHoldsTheTablesColumns()
        {
            LoadTables();
            PickTable("customers", 5);
            Get<ToolStripMenuItem>("toolStripEditHtmlCode").PerformClick();
            // The edit page names customers.aspx.cs as its code-behind file. It has a text box
            // called "txt" plus the column name for each column except customer_id.
            Assert.StartsWith("<%@ Page language=\"c#\" Codebehind=\"customers.aspx.cs\"", Code);
            Assert.Contains("id=\"txtname\"", Code);
            Assert.DoesNotContain("txtcustomer_id", Code);
            // The code tab's Tag holds a string that ends in .aspx for this page.
            Assert.EndsWith(".aspx", (string)Get<TabPage>("tabPageCode").Tag);
        }

        [Fact]
        public void BatchWritesEachTablesOwnFields()
        {
            LoadTables();
            PickTable("orders", 9);
            // Picking orders and then customers means the batch must read each table's own
            // columns, not those of the table that is loaded last.
            PickTable("customers", 5);
            // The batch panel sits in the main form's frmBatch1 field; its own controls are
            // reached by reflection in the same way.
            GenerateCodeTools.FrmBatch batch = Get<GenerateCodeTools.FrmBatch>("frmBatch1");
            Func<string, Control> control = name => (Control)batch.GetType().GetField(name, Members).GetValue(batch);
            ((CheckBox)control("chkAll")).Checked = true;
            control("txtFolder").Text = folder;
            // The batch tab is selected before the click, as a user would do.
            Get<TabControl>("tabControlMain").SelectedTab = Get<TabPage>("tabPageBatch");
            ((Button)control("btnGenerate")).PerformClick();
            // With every table checked, the batch writes one file per table, four in all, and the
            // status label names the folder it wrote to.
            Pump(() => control("lblStatus").Text == "4 files written to " + folder + ".");
            Assert.Contains("order_id", File.ReadAllText(Path.Combine(folder, "orders.cs"), FairyContext.Current.Encoding));
            // The orders file has no email field, which belongs to customers, so the columns of
            // one table never leak into another table's file.
            Assert.DoesNotContain("email", File.ReadAllText(Path.Combine(folder, "orders.cs"), FairyContext.Current.Encoding));
            Assert.Contains("email", File.ReadAllText(Path.Combine(folder, "customers.cs"), FairyContext.Current.Encoding));
            // Batch files use a lower-case .cs extension, and this folder holds exactly the four
            // files from the batch.
            Assert.Equal(4, Directory.GetFiles(folder, "*.cs").Length);
            // A file that cannot be written stops the batch, and the tab says so.
            File.Delete(Path.Combine(folder, "orders.cs"));
            // A directory created under the file's name makes writing orders.cs fail.
            Directory.CreateDirectory(Path.Combine(folder, "orders.cs"));
            ((Button)control("btnGenerate")).PerformClick();
            // The failure replaces the count message in the same status label.
            Pump(() => control("lblStatus").Text == "The files could not be generated.");
        }

        [Fact]
        public void BatchTabAndDialogsFollowTheChineseInterface()
        {
            // The UI culture is restored in finally, so later tests on this thread keep their own
            // culture.
            CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
            try
            {
                // The forms are only constructed, never shown; their localized zh-CN texts are
                // already set once the constructors return.
                using (GenerateCodeTools.FrmBatch batch = new GenerateCodeTools.FrmBatch())
                using (Form connection = new GenerateCodeTools.FrmConnectString())
                using (Form about = new GenerateCodeTools.FrmAbout())
                {
                    Assert.Equal("所有表", ((Control)batch.GetType().GetField("chkAll", Members).GetValue(batch)).Text);
                    Assert.Equal("连接字符串", connection.Text);
                    Assert.Equal("关于", about.Text);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }

        [Fact]
        public void FilesOpenSaveAndCloseInTabs()
        {
            TabControl tabs = Get<TabControl>("tabControlMain");
            string first = Path.Combine(folder, "a.cs"), second = Path.Combine(folder, "b.cs");
            File.WriteAllText(first, "class A { }", FairyContext.Current.Encoding);
            File.WriteAllText(second, "class B { }", FairyContext.Current.Encoding);
            // AddCodeTabPage opens each file in a new tab. The form starts with three tabs, so
            // after two files there are five.
            Call("AddCodeTabPage", first);
            Call("AddCodeTabPage", second);
            Assert.Equal(5, tabs.TabPages.Count);
            // Index 3 is the first opened file, a.cs, because indexes 0 to 2 are the form's own
            // tabs.
            tabs.SelectedIndex = 3;
            LgbTextEditorControl editor = (LgbTextEditorControl)tabs.SelectedTab.Controls[0];
            Assert.Equal("class A { }", editor.Text);
            editor.Text = "class A2 { }";
            // The save handler is invoked directly with a null sender, and it writes the selected
            // tab's editor back to that tab's file.
            Call("menuItemSave_Click", null, EventArgs.Empty);
            Assert.Equal("class A2 { }", File.ReadAllText(first, FairyContext.Current.Encoding));
            // "Close all but this" keeps the three fixed tabs and the selected a.cs, which is why
            // the count is 4 and a.cs is still at index 3.
            Get<ToolStripMenuItem>("menuItemCloseAllButThis").PerformClick();
            Assert.Equal(new[] { "a.cs" }, new[] { tabs.TabPages[3].Text });
            Assert.Equal(4, tabs.TabPages.Count);
            // Close removes the selected file tab, which leaves only the three fixed tabs.
            Get<ToolStripMenuItem>("menuItemClose").PerformClick();
            Assert.Equal(3, tabs.TabPages.Count);
        }

        [Fact]
        public void EditMenuActsOnTheSelectedEditor()
        {
            LgbTextEditorControl editor = Get<LgbTextEditorControl>("lgbTextBox");
            editor.Text = "abc";
            // Select all and cut empty the editor and put "abc" on the clipboard. Paste brings it
            // back, undo removes the paste, and redo applies it again.
            Get<ToolStripMenuItem>("tsSelectAll").PerformClick();
            Get<ToolStripMenuItem>("tsCut").PerformClick();
            Assert.Equal(string.Empty, editor.Text);
            Get<ToolStripMenuItem>("tsPaste").PerformClick();
            Assert.Equal("abc", editor.Text);
            Get<ToolStripMenuItem>("tsUndo").PerformClick();
            Assert.Equal(string.Empty, editor.Text);
            Get<ToolStripMenuItem>("tsRedo").PerformClick();
            Assert.Equal("abc", editor.Text);
            // The opening handler refreshes the menu's enabled states; Undo stays enabled because
            // the editor has an edit history.
            Call("EditDropDownOpening");
            Assert.True(Get<ToolStripMenuItem>("tsUndo").Enabled);
            // The batch tab holds no editor: the edit menu is off there and opening it changes nothing.
            Get<TabControl>("tabControlMain").SelectedTab = Get<TabPage>("tabPageBatch");
            Assert.False(Get<ToolStripMenuItem>("menuItemEdit").Enabled);
            // The handler is called with no editor on the selected tab; the test passes only if
            // this call does not throw.
            Call("EditDropDownOpening");
        }

        [Fact]
        public void ViewMenuHidesAndShowsPanels()
        {
            SplitContainer property = Get<SplitContainer>("splProperty");
            // Hiding the log also collapses the first panel of splProperty, the panel that holds
            // it.
            Get<ToolStripMenuItem>("miLogPanel").PerformClick();
            Assert.False(Get<UserControl>("logManager").Visible);
            Assert.True(property.Panel1Collapsed);
            // Hiding the property grid collapses the first panel of splMain.
            Get<ToolStripMenuItem>("miPropertyGridPanel").PerformClick();
            Assert.True(Get<SplitContainer>("splMain").Panel1Collapsed);
            // Showing the log again expands both first panels, even though the property grid was
            // hidden after the log.
            Get<ToolStripMenuItem>("miLogPanel").PerformClick();
            Assert.False(property.Panel1Collapsed);
            Assert.False(Get<SplitContainer>("splMain").Panel1Collapsed);
        }

        [Fact]
        public void MinimizeHidesToTheTrayAndTheTrayMenuShowsAgain()
        {
            // The message, built as minimize, is passed straight into the form's WndProc, and the
            // form hides itself instead of staying visible.
            Message minimize = Message.Create(form.Handle, 0x0112, (IntPtr)0xF020, IntPtr.Zero);
            form.GetType().GetMethod("WndProc", Members).Invoke(form, new object[] { minimize });
            Assert.False(form.Visible);
            // Opening the tray menu while the form is hidden sets the main item's text to Show;
            // clicking that item makes the form visible again.
            Call("contextMenuStripNotify_Opening", null, new System.ComponentModel.CancelEventArgs());
            Assert.Equal("Show", Get<ToolStripMenuItem>("menuItemAppMain").Text);
            Get<ToolStripMenuItem>("menuItemAppMain").PerformClick();
            Assert.True(form.Visible);
        }

        [Fact]
        public void LogIsRecordedToTheFileWhenTheOptionIsOn()
        {
            string file = Path.Combine(folder, "operations.log");
            // Both recorder settings are global, so they are saved here and restored in finally.
            bool record = FairyContext.Current.RecorderOperation;
            string recordFile = FairyContext.Current.RecorderFile;
            try
            {
                FairyContext.Current.RecorderOperation = true;
                FairyContext.Current.RecorderFile = file;
                UserControl log = Get<UserControl>("logManager");
                // Each change to the log's text appends only the newly added part to the file. The
                // file therefore holds "\r\nfirst\r\nsecond" and not the startup line that was
                // already in the log.
                log.Text += "\r\nfirst";
                log.Text += "\r\nsecond";
                Assert.Equal("\r\nfirst\r\nsecond", File.ReadAllText(file, FairyContext.Current.Encoding));
                FairyContext.Current.RecorderOperation = false;
                log.Text += "\r\nthird";
                // Once recording is off, new text still reaches the log but is no longer added to
                // the file.
                Assert.DoesNotContain("third", File.ReadAllText(file, FairyContext.Current.Encoding));
            }
            finally
            {
                FairyContext.Current.RecorderOperation = record;
                FairyContext.Current.RecorderFile = recordFile;
            }
        }
    }
}
