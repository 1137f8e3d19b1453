/*
 * Drives frmMain through its controls, found by name: each test gives the property grid's selected
 * object input files, clicks the start button, then checks the checked file list or the string
 * grid against the processed files it holds.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Calralio.ProjectLocalizer;
using Xunit;

namespace Calralio.Tests
{
    public class FrmMainTests
    {
        static T Find<T>(Form form, string name) where T : Control
        {
            // Controls.Find with true searches nested containers too; the first match is taken,
            // and a missing name ends in IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Gives the form's own properties, those its property grid shows, the sources as InputFiles.
        /// </summary>
        static void SetInputFiles(Form form, params string[] sources)
        {
            ((ProjectLocalizerProperties)Find<PropertyGrid>(form, "gridProperties").SelectedObject).InputFiles = ProjectLocalizerTests.WriteSources(sources);
        }

        [Fact]
        public void UncheckingAFileLeavesItOutOfGeneration()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                SetInputFiles(form, "class A { string a = \"Hello\"; }\n", "class B { string b = \"Bye\"; }\n");
                Find<Button>(form, "butStart").PerformClick();
                CheckedListBox files = Find<CheckedListBox>(form, "lstFiles");

                // The checked state must reach the item's Included flag, and only for that item.
                files.SetItemChecked(0, false);

                Assert.False(((PreProcessedSourceFile)files.Items[0]).Included);
                Assert.True(((PreProcessedSourceFile)files.Items[1]).Included);
            }
        }

        [Fact]
        public void ShowFullPathsCanBeClearedBeforeTheFirstProcessing()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                SetInputFiles(form, "class A { }\n");

                // Cleared before Start is ever clicked, so the very first listing must already
                // show bare file names rather than full paths.
                Find<CheckBox>(form, "chkShowFullPaths").Checked = false;
                Find<Button>(form, "butStart").PerformClick();

                Assert.Equal("Source0.cs", Find<CheckedListBox>(form, "lstFiles").Items[0].ToString());
            }
        }

        [Fact]
        public void AnEditInASortedGridGoesToTheStringOnThatRow()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                SetInputFiles(form, "class A { string z = \"Zebra\"; string a = \"Apple\"; }\n");
                Find<Button>(form, "butStart").PerformClick();
                CheckedListBox files = Find<CheckedListBox>(form, "lstFiles");
                files.SelectedIndex = 0;
                DataGridView grid = Find<DataGridView>(form, "gridStrings");
                // Ascending by text puts Apple on row 0, though it is the second literal in the
                // file, so row order no longer matches AllStrings order.
                grid.Sort(grid.Columns["colString"], ListSortDirection.Ascending);

                grid.CurrentCell = grid["colVariable", 0];
                grid.BeginEdit(false);
                grid.EditingControl.Text = "Fruit";
                grid.EndEdit();

                // The edit on row 0 must land on AllStrings[1], the Apple literal, not on
                // AllStrings[0].
                Assert.Equal("Fruit", ((PreProcessedSourceFile)files.Items[0]).AllStrings[1].VariableName);
            }
        }
    }
}
