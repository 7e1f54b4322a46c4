namespace Valleza.Tests
{
    using System.Windows.Forms;
    using Fairy.Configuration;
    using Fairy.Configuration.Generate;
    using Fairy.Configuration.Option;
    using Xunit;

    [Collection("FairyContext")]
    public class ConfigurationTests
    {
        [Fact]
        public void ContextIsSavedAndLoadedBack()
        {
            FairyContext context = FairyContext.Current;
            string file = context.RecorderFile;
            try
            {
                context.RecorderFile = "/tmp/operations.log";
                context.Save();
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
            string[] saved = { option.ClassName, option.GenerateFileDirectory, option.GenerateFileName, option.NameSpace };
            try
            {
                using (FairyPropertyGrid grid = new FairyPropertyGrid())
                {
                    option.ClassName = option.GenerateFileDirectory = option.GenerateFileName = option.NameSpace = string.Empty;
                    Assert.True(grid.Verify());
                    Assert.Equal("Generate Class Name cannot be empty", grid.ErrorMessage);
                    option.ClassName = "Orders";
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
        public void OptionDialogShowsEachPageFromItsTree()
        {
            using (Form options = (Form)FairyContext.Current.CreateOptionUI())
            {
                options.Show();
                TreeView tree = (TreeView)options.Controls["treeViewOption"];
                string[] pages = { "panEnvironment", "panOperation", "panEncode", "panStartup", "panLanguage" };
                Assert.Equal(pages.Length, tree.Nodes.Count);
                for (int i = 0; i < pages.Length; i++)
                {
                    tree.SelectedNode = tree.Nodes[i].Nodes[0];
                    Assert.True(options.Controls[pages[i]].Visible, pages[i]);
                }
            }
        }
    }
}
