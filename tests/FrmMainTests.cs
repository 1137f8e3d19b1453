using System.Windows.Forms;
using Calralio.ProjectLocalizer;
using Xunit;

namespace Calralio.Tests
{
    public class FrmMainTests
    {
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void UncheckingAFileLeavesItOutOfGeneration()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                ProjectLocalizerProperties props = (ProjectLocalizerProperties)Find<PropertyGrid>(form, "gridProperties").SelectedObject;
                props.InputFiles = ProjectLocalizerTests.WriteSources(
                    "class A { string a = \"Hello\"; }\n", "class B { string b = \"Bye\"; }\n");
                Find<Button>(form, "butStart").PerformClick();
                CheckedListBox files = Find<CheckedListBox>(form, "lstFiles");

                files.SetItemChecked(0, false);

                Assert.False(((PreProcessedSourceFile)files.Items[0]).Included);
                Assert.True(((PreProcessedSourceFile)files.Items[1]).Included);
            }
        }
    }
}
