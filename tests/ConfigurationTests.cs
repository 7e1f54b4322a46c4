/*
 * Tests for the code-generation settings kept in the shared FairyContext.Current: saving and
 * reloading the context, checking and resetting generation options through FairyPropertyGrid, the
 * options dialog, and asynchronous DAL generation. Each test changes the shared context and puts
 * the old values back in a finally block, so tests that run later start from the same state.
 * Private members and internal types are reached through reflection.
 */
namespace Valleza.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;
    using Fairy.Configuration;
    using Fairy.Configuration.Generate;
    using Fairy.Configuration.Option;
    using Xunit;

    /// <summary>
    /// xUnit runs tests of the same collection one at a time, which keeps this class and
    /// DatabaseTests from changing FairyContext.Current at the same moment.
    /// </summary>
    [Collection("FairyContext")]
    public class ConfigurationTests
    {
        [Fact]
        public void ContextIsSavedAndLoadedBack()
        {
            FairyContext context = FairyContext.Current;
            // The current value is kept so that the finally block can write it back and save
            // again, leaving the stored file as it was.
            string file = context.RecorderFile;
            try
            {
                context.RecorderFile = "/tmp/operations.log";
                context.Save();
                // Save is expected to write the context to the isolated-storage file
                // "Environment.dat", so loading that file gives a separate copy whose values can
                // be compared.
                FairyContext loaded = (FairyContext)LgbIsolatedStorage.Load("Environment.dat");
                Assert.Equal("/tmp/operations.log", loaded.RecorderFile);
                Assert.Equal(context.ShowPartial, loaded.ShowPartial);
            }
            finally
            {
                context.RecorderFile = file;
                context.Save();
            }
        }

        [Fact]
        public void OptionGridVerifyReportsEachEmptyField()
        {
            IGenerateOption option = FairyContext.Current.CodeOption;
            // The array keeps the four fields in a fixed order: class name, directory, file name,
            // namespace. The finally block reads them back by index.
            string[] saved = { option.ClassName, option.GenerateFileDirectory, option.GenerateFileName, option.NameSpace };
            try
            {
                using (FairyPropertyGrid grid = new FairyPropertyGrid())
                {
                    // The chained assignment empties all four fields, so Verify must report the
                    // first empty one in the order it checks.
                    option.ClassName = option.GenerateFileDirectory = option.GenerateFileName = option.NameSpace = string.Empty;
                    // Verify is expected to return true while a field is missing and false once
                    // every field has a value.
                    Assert.True(grid.Verify());
                    Assert.Equal("Generate Class Name cannot be empty", grid.ErrorMessage);
                    option.ClassName = "Orders";
                    // Setting the class name is expected to fill the emptied directory with
                    // Application.StartupPath. For that reason the next message is about the file
                    // name and not the directory.
                    Assert.Equal(Application.StartupPath, option.GenerateFileDirectory);
                    Assert.True(grid.Verify());
                    Assert.Equal("Save File Name cannot be empty", grid.ErrorMessage);
                    option.GenerateFileName = "Orders.cs";
                    Assert.True(grid.Verify());
                    Assert.Equal("Code NameSpace cannot be empty", grid.ErrorMessage);
                    option.NameSpace = "Shop";
                    Assert.False(grid.Verify());
                }
            }
            finally
            {
                option.ClassName = saved[0];
                option.GenerateFileDirectory = saved[1];
                option.GenerateFileName = saved[2];
                option.NameSpace = saved[3];
            }
        }

        [Fact]
        public void OptionGridResetsAValueToItsDefaultAndHidesTheDescription()
        {
            IGenerateOption option = FairyContext.Current.CodeOption;
            string nameSpace = option.NameSpace;
            // These binding flags reach the grid's private fields and the menu's private Opening
            // handler.
            const System.Reflection.BindingFlags Members = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            try
            {
                option.NameSpace = "Shop";
                using (Form form = new Form())
                using (FairyPropertyGrid options = new FairyPropertyGrid())
                {
                    form.Controls.Add(options);
                    // The form is shown so that the grid gets its items before the walk reads
                    // SelectedGridItem.
                    form.Show();
                    // The inner WinForms PropertyGrid is a private field, read here so the test
                    // can select items and check HelpVisible.
                    PropertyGrid grid = (PropertyGrid)typeof(FairyPropertyGrid).GetField("propertyGridOption", Members).GetValue(options);
                    Action selectNameSpace = () =>
                    {
                        // The walk climbs from the selected item to the root, then searches the
                        // items of every category for the one labelled "NameSpace". The last match
                        // becomes the selection.
                        GridItem root = grid.SelectedGridItem;
                        while (root.Parent != null) root = root.Parent;
                        foreach (GridItem category in root.GridItems)
                            foreach (GridItem item in category.GridItems)
                                if (item.Label == "NameSpace") grid.SelectedGridItem = item;
                    };
                    selectNameSpace();
                    // The Opening handler is called directly with a null sender because the menu
                    // is never opened. It is expected to decide whether Reset is enabled for the
                    // selected item.
                    typeof(FairyPropertyGrid).GetMethod("contextMenuStripProperty_Opening", Members).Invoke(options, new object[] { null, new System.ComponentModel.CancelEventArgs() });
                    ToolStripMenuItem reset = (ToolStripMenuItem)typeof(FairyPropertyGrid).GetField("menuItemReset", Members).GetValue(options);
                    Assert.True(reset.Enabled);
                    reset.PerformClick();
                    // With "Shop" set, Reset brings the namespace back to an empty string.
                    Assert.Equal(string.Empty, option.NameSpace);
                    option.NameSpace = null;
                    // The item is selected again after the value becomes null, so the second call
                    // to the Opening handler sees the new value and Reset should be disabled.
                    selectNameSpace();
                    typeof(FairyPropertyGrid).GetMethod("contextMenuStripProperty_Opening", Members).Invoke(options, new object[] { null, new System.ComponentModel.CancelEventArgs() });
                    Assert.False(reset.Enabled);
                    ((ToolStripMenuItem)typeof(FairyPropertyGrid).GetField("menuItemDescription", Members).GetValue(options)).PerformClick();
                    // Clicking the description item is expected to hide the grid's help pane.
                    Assert.False(grid.HelpVisible);
                }
            }
            finally
            {
                option.NameSpace = nameSpace;
            }
        }

        /// <summary>
        /// BrokenTable is a table whose field list always throws, so generating code from it fails
        /// partway through.
        /// </summary>
        private sealed class BrokenTable : Valleza.CodeDOM.ITableProvider
        {
            public Valleza.CodeDOM.DatabaseTableType TableType { get; set; }
            public string TableName { get; set; }
            public List<Valleza.CodeDOM.CodeFieldPropertyInfo> GetFieldInfos() { throw new InvalidOperationException("broken"); }
        }

        [Fact]
        public void AsynchronousGenerationOfAFailingTableStillCompletes()
        {
            Type type = typeof(FairyContext).Assembly.GetType("Fairy.Configuration.Generate.GenerateDAL");
            // GenerateDAL is looked up by name and created with its non-public constructor,
            // because the test calls it only through reflection.
            object generate = Activator.CreateInstance(type, true);
            type.GetProperty("UseAsync").SetValue(generate, true);
            type.GetProperty("FairyTable").SetValue(generate, new BrokenTable());
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                // The handler sets the event, so the wait below succeeds only if Completed fires
                // even though GetFieldInfos threw.
                type.GetEvent("Completed").AddEventHandler(generate, new EventHandler<GenerateCompletedEventArgs>((sender, e) => done.Set()));
                type.GetMethod("Generate").Invoke(generate, null);
                // If Completed never fires, the test fails after ten seconds instead of blocking
                // forever.
                Assert.True(done.WaitOne(10000));
            }
        }

        [Fact]
        public void OptionDialogStoresItsChoicesAndResetRestoresDefaults()
        {
            try
            {
                using (Form options = (Form)FairyContext.Current.CreateOptionUI())
                {
                    bool languageChanged = false;
                    ((IFairyOptionFrom)options).UILanguageChanged += (sender, e) => languageChanged = true;
                    options.Show();
                    // Controls are found by name through nested Controls collections, so renaming
                    // a panel, group box or control in the dialog breaks these lookups.
                    Control environment = options.Controls["panEnvironment"];
                    ((CheckBox)environment.Controls["groupBox"].Controls["chkPartial"]).Checked = false;
                    ((RadioButton)environment.Controls["groupBox"].Controls["rdbOver"]).Checked = true;
                    ((RadioButton)options.Controls["panEncode"].Controls["grpEncode"].Controls["rdbUTF8"]).Checked = true;
                    ComboBox language = (ComboBox)options.Controls["panLanguage"].Controls["grpLanguage"].Controls["cboLanguage"];
                    // The value chosen is always the one of zh-CN and en-US that differs from the
                    // current UI culture. This makes sure the language really changes and
                    // UILanguageChanged fires.
                    language.SelectedValue = System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "zh-CN" ? "en-US" : "zh-CN";
                    ((Button)options.Controls["btnOk"]).PerformClick();
                    Assert.False(FairyContext.Current.ShowPartial);
                    Assert.True(FairyContext.Current.OverSaveFile);
                    Assert.Equal(System.Text.Encoding.UTF8, FairyContext.Current.Encoding);
                    Assert.Equal(language.SelectedValue, FairyContext.Current.UILanguage);
                    Assert.True(languageChanged);
                    // The dialog is shown again before Reset is clicked, because clicking OK may
                    // have closed it.
                    options.Show();
                    ((Button)options.Controls["btnReset"]).PerformClick();
                    Assert.True(FairyContext.Current.ShowPartial);
                    Assert.False(FairyContext.Current.OverSaveFile);
                    // After Reset, the expected defaults are partial shown, no overwrite, and the
                    // GB2312 encoding.
                    Assert.Equal(FairyContext.CodeEncode.GB2312, FairyContext.Current.Encode);
                }
            }
            finally
            {
                // Resetting the shared context undoes every choice the dialog stored, even when an
                // assertion fails earlier.
                FairyContext.Current.Reset();
            }
        }

        [Fact]
        public void OptionDialogShowsEachPageFromItsTree()
        {
            using (Form options = (Form)FairyContext.Current.CreateOptionUI())
            {
                options.Show();
                TreeView tree = (TreeView)options.Controls["treeViewOption"];
                // The order of the page names must match the order of the tree's top-level nodes.
                // The count check enforces that both have the same length.
                string[] pages = { "panEnvironment", "panOperation", "panEncode", "panStartup", "panLanguage" };
                Assert.Equal(pages.Length, tree.Nodes.Count);
                for (int i = 0; i < pages.Length; i++)
                {
                    // Each page is shown by selecting the first child of its top-level node.
                    tree.SelectedNode = tree.Nodes[i].Nodes[0];
                    Assert.True(options.Controls[pages[i]].Visible, pages[i]);
                }
            }
        }
    }
}
