/*
 * Drives the localizer's user interface. Settings are edited in a property grid, and Process Files
 * runs ProjectLocalizer.PreProcess to fill the checked file list. Selecting a file shows its
 * string blocks in a grid, and Generate Files passes the same settings and files to
 * ProjectLocalizer.Write. Grid edits, the bulk toggle buttons and the list's check boxes all write
 * straight into the PreProcessedSourceFile and StringBlock objects held in preFiles. The grid
 * handlers rely on the column order 0 Create, 1 Use, 2 Create and Use, then Line, text and
 * variable name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calralio.ProjectLocalizer {
	/// <summary>
	/// Main window. preFiles holds the result of the last processing run. allStrings is the literal
	/// list of the file selected in lstFiles, and each grid row's Tag holds its StringBlock.
	/// </summary>
	public  class frmMain : Form {
		/// <summary>
		/// The one settings object shared by the property grid, PreProcess and Write.
		/// </summary>
		ProjectLocalizerProperties props = new ProjectLocalizerProperties();

		List<PreProcessedSourceFile> preFiles;
		List<PreProcessedSourceFile.StringBlock> allStrings;
		/// <summary>
		/// Each flag holds the value the next bulk click writes into its column; both start false,
		/// so the first click clears every box.
		/// </summary>
		bool _butDontUseSwitched = false;
		bool _butDontCreateSwitched = false;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button butStart;
		private System.Windows.Forms.PropertyGrid gridProperties;
		private System.Windows.Forms.Button butGenerate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panTop;
		private System.Windows.Forms.Panel panFill;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Label lblCategoryInfo;
		private System.Windows.Forms.CheckBox chkShowFullPaths;
		private System.Windows.Forms.Panel panGrid;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.CheckedListBox lstFiles;
		private System.Windows.Forms.Button butDontCreate;
		private System.Windows.Forms.Button butDontUse;
		private System.Windows.Forms.Button butBrowseInput;
		private System.Windows.Forms.DataGridView gridStrings;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colCreate;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colUse;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colCreateAndUse;
		private System.Windows.Forms.DataGridViewTextBoxColumn colLine;
		private System.Windows.Forms.DataGridViewTextBoxColumn colString;
		private System.Windows.Forms.DataGridViewTextBoxColumn colVariable;

		public frmMain() {
			InitializeComponent();
		}

		private void butStart_Click(object sender, EventArgs e) {
			Cursor.Current = Cursors.WaitCursor;
			// Lets the wait cursor show before PreProcess blocks the UI thread.
			Application.DoEvents();
			// Replaces preFiles, so Write later works only on this run's files.
			preFiles = ProjectLocalizer.PreProcess(props);
			LoadFileList();
			Cursor.Current = Cursors.Default;
		}

		private void LoadFileList() 
		{
			lstFiles.Items.Clear();
			// Cleared together with the grid so gridStrings_CellEndEdit ignores edits until a file
			// is selected again.
			allStrings = null;
			gridStrings.Rows.Clear();

			foreach (PreProcessedSourceFile file in preFiles)
			{
				file.ShowFullPath = chkShowFullPaths.Checked;
				lstFiles.Items.Add(file, file.Included);
			}
		}

		private void frmMain_Load(object sender, EventArgs e) { 
			// Set before the grid is bound so the default appears when the form opens.
			props.TemplatesDir = System.IO.Path.Combine(Application.StartupPath, "templates"); // Default templates dir path
			gridProperties.SelectedObject = props;
		}

		private void lstFiles_SelectedIndexChanged(object sender, EventArgs e) {
			if (lstFiles.SelectedIndex != -1)
			{
				// Get the selected file
				PreProcessedSourceFile file = (PreProcessedSourceFile)lstFiles.SelectedItem;
				// Clear the grid
				gridStrings.Rows.Clear();
				// Add strings from the selected file to the grid
				allStrings = file.AllStrings;
				// Each row keeps its StringBlock in Tag, so CellEndEdit finds it even after the
				// user sorts the grid by a column.
				foreach (PreProcessedSourceFile.StringBlock block in allStrings)
				{
					// Rows.Add returns the new row's index; values are given in column order, with
					// the three check boxes first.
					gridStrings.Rows[gridStrings.Rows.Add(block.CreateResource, block.UseInSourceFile, block.CreateAndUse, block.LineNumber, block.BlockContent, block.VariableName)].Tag = block;
				}
			}
		}

		private void butGenerate_Click(object sender, EventArgs e) {
			// Sets the form's own cursor; any exception from Write is reported in a message box
			// instead of leaving the handler.
			Cursor = Cursors.WaitCursor;
			try
			{
				ProjectLocalizer.Write(props, preFiles);
				MessageBox.Show("Files successfully generated and placed in the folder '" + props.OutputDirectory + "'.", "Operation finished", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error occured: '" + ex.Message + "'.", "Operation failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			Cursor = Cursors.Default;
		}

		private void gridStrings_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
			if (allStrings != null && lstFiles.SelectedIndex != -1)
			{
				PreProcessedSourceFile.StringBlock block = (PreProcessedSourceFile.StringBlock)gridStrings.Rows[e.RowIndex].Tag;
				// Keyed by column name; the read-only Line and text columns have no case. The bulk
				// toggle buttons also call this directly, since setting a cell's Value in code
				// does not raise CellEndEdit.
				switch (gridStrings.Columns[e.ColumnIndex].Name)
				{
					case "colVariable":
						block.VariableName = (string)gridStrings[e.ColumnIndex, e.RowIndex].Value;
						break;
					case "colUse":
						block.UseInSourceFile = (bool)gridStrings[e.ColumnIndex, e.RowIndex].Value;
						break;
					case "colCreateAndUse":
						block.CreateAndUse = (bool)gridStrings[e.ColumnIndex, e.RowIndex].Value;
						break;
					case "colCreate":
						block.CreateResource = (bool)gridStrings[e.ColumnIndex, e.RowIndex].Value;
						break;
				}
			}
		}

		private void chkShowFullPaths_CheckedChanged(object sender, EventArgs e) {
			// Before the first "Process Files" there is no file list to show again.
			if (preFiles != null)
				LoadFileList();
		}

		/// <summary>
		/// ItemCheck fires before the check state changes, so the new state must be read from
		/// e.NewValue rather than from the list.
		/// </summary>
		private void lstFiles_ItemCheck(object sender, ItemCheckEventArgs e) {
			((PreProcessedSourceFile)lstFiles.Items[e.Index]).Included = e.NewValue == CheckState.Checked;
		}

		/// <summary>
		/// Included is also synced from the check state of the selected item on click.
		/// </summary>
		private void lstFiles_Click(object sender, EventArgs e) {
			if (lstFiles.SelectedIndex > -1)
			{
				((PreProcessedSourceFile)lstFiles.SelectedItem).Included = lstFiles.GetItemChecked(lstFiles.SelectedIndex);
			}
		}

		private void butDontUse_Click(object sender, EventArgs e) {
			for (int i = 0; i < gridStrings.RowCount; i++)
			{
				// Column 1 is Use. Example: with the flag false, the first click unchecks every
				// row and pushes each value into its block. It then relabels the button "Use all"
				// and sets the flag true for the next click.
				gridStrings[1, i].Value = _butDontUseSwitched;
				gridStrings_CellEndEdit(gridStrings, new DataGridViewCellEventArgs(1, i));
			}
			if (_butDontUseSwitched)
				butDontUse.Text = "Don't use";
			else
				butDontUse.Text = "Use all";
			_butDontUseSwitched = !_butDontUseSwitched;
		}

		private void butDontCreate_Click(object sender, EventArgs e) {
			for (int i = 0; i < gridStrings.RowCount; i++)
			{
				// Column 0 is Create; the same toggle as butDontUse_Click.
				gridStrings[0, i].Value = _butDontCreateSwitched;
				gridStrings_CellEndEdit(gridStrings, new DataGridViewCellEventArgs(0, i));
			}
			if (_butDontCreateSwitched)
				butDontCreate.Text = "Don't create";
			else
				butDontCreate.Text = "Create all";
			_butDontCreateSwitched = !_butDontCreateSwitched;
		}

		private void butBrowseInput_Click(object sender, EventArgs e) {
			// Only the Directory and Files input modes open a dialog; any other mode does nothing.
			switch (props.InputType)
			{
				case ProjectLocalizerProperties.InputModes.Directory:
					if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
						props.InputDirectory = folderBrowserDialog.SelectedPath;
					break;
				case ProjectLocalizerProperties.InputModes.Files:
					if (openFileDialog.ShowDialog() == DialogResult.OK)
						props.InputFiles = openFileDialog.FileNames;
					break;
			}
		}

		private void gridStrings_CellContentClick(object sender, DataGridViewCellEventArgs e) {
			// A negative row index is a header click and is skipped.
			if (e.RowIndex >= 0)
			{
				// At this point the clicked cell's new state is only in EditedFormattedValue,
				// while the other cells' committed Value is read. Example: with Use already
				// checked, ticking Create also ticks the C & U box.
				if (e.ColumnIndex == 2)
					// If 'create and use' checkbox is selected, select also create and use checkboxes.
					gridStrings[0, e.RowIndex].Value = gridStrings[1, e.RowIndex].Value = gridStrings[2, e.RowIndex].EditedFormattedValue;
				else if (e.ColumnIndex == 1)
					// If 'use' checkbox is selected, select 'create and use' checkbox if both 'create' and 'use' are already selected.
					gridStrings[2, e.RowIndex].Value = (bool)gridStrings[0, e.RowIndex].Value && (bool)gridStrings[1, e.RowIndex].EditedFormattedValue;
				else if (e.ColumnIndex == 0)
					// If 'create' checkbox is selected, select 'create and use' checkbox if both 'create' and 'use' are already selected.
					gridStrings[2, e.RowIndex].Value = (bool)gridStrings[0, e.RowIndex].EditedFormattedValue && (bool)gridStrings[1, e.RowIndex].Value;
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// Designer layout; the AddRange order of the grid columns sets the indices 0 to 5 used by
		/// the handlers above. CheckedChanged on chkShowFullPaths is attached after Checked is set,
		/// so no event fires during setup.
		/// </summary>
		private void InitializeComponent() {
			this.butStart = new System.Windows.Forms.Button();
			this.gridProperties = new System.Windows.Forms.PropertyGrid();
			this.gridStrings = new System.Windows.Forms.DataGridView();
			this.butGenerate = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.panTop = new System.Windows.Forms.Panel();
			this.butBrowseInput = new System.Windows.Forms.Button();
			this.lblCategoryInfo = new System.Windows.Forms.Label();
			this.panFill = new System.Windows.Forms.Panel();
			this.butDontCreate = new System.Windows.Forms.Button();
			this.butDontUse = new System.Windows.Forms.Button();
			this.chkShowFullPaths = new System.Windows.Forms.CheckBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panGrid = new System.Windows.Forms.Panel();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.lstFiles = new System.Windows.Forms.CheckedListBox();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.colCreate = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colUse = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colCreateAndUse = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colLine = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colString = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colVariable = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.gridStrings)).BeginInit();
			this.panTop.SuspendLayout();
			this.panFill.SuspendLayout();
			this.panGrid.SuspendLayout();
			this.SuspendLayout();
			// 
			// butStart
			// 
			this.butStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butStart.BackColor = System.Drawing.Color.MistyRose;
			this.butStart.Location = new System.Drawing.Point(695, 134);
			this.butStart.Name = "butStart";
			this.butStart.Size = new System.Drawing.Size(115, 23);
			this.butStart.TabIndex = 1;
			this.butStart.Text = "Process Files";
			this.butStart.UseVisualStyleBackColor = false;
			this.butStart.Click += new System.EventHandler(this.butStart_Click);
			// 
			// gridProperties
			// 
			this.gridProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gridProperties.Location = new System.Drawing.Point(3, 0);
			this.gridProperties.Name = "gridProperties";
			this.gridProperties.Size = new System.Drawing.Size(686, 157);
			this.gridProperties.TabIndex = 2;
			this.gridProperties.ToolbarVisible = false;
			// 
			// gridStrings
			// 
			this.gridStrings.AllowUserToAddRows = false;
			this.gridStrings.AllowUserToDeleteRows = false;
			this.gridStrings.AllowUserToResizeRows = false;
			this.gridStrings.BackgroundColor = System.Drawing.Color.White;
			this.gridStrings.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridStrings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridStrings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCreate,
            this.colUse,
            this.colCreateAndUse,
            this.colLine,
            this.colString,
            this.colVariable});
			this.gridStrings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridStrings.GridColor = System.Drawing.Color.DarkGray;
			this.gridStrings.Location = new System.Drawing.Point(179, 0);
			this.gridStrings.Name = "gridStrings";
			this.gridStrings.RowHeadersVisible = false;
			this.gridStrings.ShowEditingIcon = false;
			this.gridStrings.Size = new System.Drawing.Size(628, 394);
			this.gridStrings.TabIndex = 3;
			this.gridStrings.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridStrings_CellEndEdit);
			this.gridStrings.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridStrings_CellContentClick);
			// 
			// butGenerate
			// 
			this.butGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butGenerate.BackColor = System.Drawing.Color.MistyRose;
			this.butGenerate.Location = new System.Drawing.Point(695, 419);
			this.butGenerate.Name = "butGenerate";
			this.butGenerate.Size = new System.Drawing.Size(115, 21);
			this.butGenerate.TabIndex = 1;
			this.butGenerate.Text = "Generate Files";
			this.butGenerate.UseVisualStyleBackColor = false;
			this.butGenerate.Click += new System.EventHandler(this.butGenerate_Click);
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point(0, 414);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(816, 2);
			this.label3.TabIndex = 4;
			// 
			// panTop
			// 
			this.panTop.Controls.Add(this.butBrowseInput);
			this.panTop.Controls.Add(this.lblCategoryInfo);
			this.panTop.Controls.Add(this.gridProperties);
			this.panTop.Controls.Add(this.butStart);
			this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panTop.Location = new System.Drawing.Point(0, 0);
			this.panTop.Name = "panTop";
			this.panTop.Size = new System.Drawing.Size(813, 163);
			this.panTop.TabIndex = 6;
			// 
			// butBrowseInput
			// 
			this.butBrowseInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butBrowseInput.BackColor = System.Drawing.Color.White;
			this.butBrowseInput.Location = new System.Drawing.Point(695, 105);
			this.butBrowseInput.Name = "butBrowseInput";
			this.butBrowseInput.Size = new System.Drawing.Size(115, 23);
			this.butBrowseInput.TabIndex = 4;
			this.butBrowseInput.Text = "Browse for input";
			this.butBrowseInput.UseVisualStyleBackColor = false;
			this.butBrowseInput.Click += new System.EventHandler(this.butBrowseInput_Click);
			// 
			// lblCategoryInfo
			// 
			this.lblCategoryInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCategoryInfo.Location = new System.Drawing.Point(698, 0);
			this.lblCategoryInfo.Name = "lblCategoryInfo";
			this.lblCategoryInfo.Size = new System.Drawing.Size(115, 113);
			this.lblCategoryInfo.TabIndex = 3;
			this.lblCategoryInfo.Text = "Properties in the \"Output\" category can be set after the Process button is pressed" +
				".";
			// 
			// panFill
			// 
			this.panFill.Controls.Add(this.butDontCreate);
			this.panFill.Controls.Add(this.butDontUse);
			this.panFill.Controls.Add(this.chkShowFullPaths);
			this.panFill.Controls.Add(this.splitter1);
			this.panFill.Controls.Add(this.butGenerate);
			this.panFill.Controls.Add(this.label3);
			this.panFill.Controls.Add(this.panGrid);
			this.panFill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panFill.Location = new System.Drawing.Point(0, 163);
			this.panFill.Name = "panFill";
			this.panFill.Size = new System.Drawing.Size(813, 443);
			this.panFill.TabIndex = 7;
			// 
			// butDontCreate
			// 
			this.butDontCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.butDontCreate.BackColor = System.Drawing.Color.White;
			this.butDontCreate.Location = new System.Drawing.Point(182, 417);
			this.butDontCreate.Name = "butDontCreate";
			this.butDontCreate.Size = new System.Drawing.Size(96, 23);
			this.butDontCreate.TabIndex = 9;
			this.butDontCreate.Text = "Don\'t create";
			this.butDontCreate.UseVisualStyleBackColor = false;
			this.butDontCreate.Click += new System.EventHandler(this.butDontCreate_Click);
			// 
			// butDontUse
			// 
			this.butDontUse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.butDontUse.BackColor = System.Drawing.Color.White;
			this.butDontUse.Location = new System.Drawing.Point(284, 417);
			this.butDontUse.Name = "butDontUse";
			this.butDontUse.Size = new System.Drawing.Size(75, 24);
			this.butDontUse.TabIndex = 9;
			this.butDontUse.Text = "Don\'t use";
			this.butDontUse.UseVisualStyleBackColor = false;
			this.butDontUse.Click += new System.EventHandler(this.butDontUse_Click);
			// 
			// chkShowFullPaths
			// 
			this.chkShowFullPaths.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkShowFullPaths.AutoSize = true;
			this.chkShowFullPaths.Checked = true;
			this.chkShowFullPaths.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowFullPaths.Location = new System.Drawing.Point(3, 422);
			this.chkShowFullPaths.Name = "chkShowFullPaths";
			this.chkShowFullPaths.Size = new System.Drawing.Size(98, 17);
			this.chkShowFullPaths.TabIndex = 8;
			this.chkShowFullPaths.Text = "Show full paths";
			this.chkShowFullPaths.CheckedChanged += new System.EventHandler(this.chkShowFullPaths_CheckedChanged);
			this.chkShowFullPaths.UseVisualStyleBackColor = true;
			// 
			// splitter1
			// 
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(813, 10);
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;
			// 
			// panGrid
			// 
			this.panGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panGrid.Controls.Add(this.gridStrings);
			this.panGrid.Controls.Add(this.splitter2);
			this.panGrid.Controls.Add(this.lstFiles);
			this.panGrid.Location = new System.Drawing.Point(3, 16);
			this.panGrid.Name = "panGrid";
			this.panGrid.Size = new System.Drawing.Size(807, 394);
			this.panGrid.TabIndex = 7;
			// 
			// splitter2
			// 
			this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitter2.Location = new System.Drawing.Point(169, 0);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(10, 394);
			this.splitter2.TabIndex = 6;
			this.splitter2.TabStop = false;
			// 
			// lstFiles
			// 
			this.lstFiles.Dock = System.Windows.Forms.DockStyle.Left;
			this.lstFiles.FormattingEnabled = true;
			this.lstFiles.Location = new System.Drawing.Point(0, 0);
			this.lstFiles.Name = "lstFiles";
			this.lstFiles.Size = new System.Drawing.Size(169, 394);
			this.lstFiles.TabIndex = 7;
			this.lstFiles.SelectedIndexChanged += new System.EventHandler(this.lstFiles_SelectedIndexChanged);
			this.lstFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstFiles_ItemCheck);
			this.lstFiles.Click += new System.EventHandler(this.lstFiles_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "All Files (*.*)|*.*";
			this.openFileDialog.Multiselect = true;
			this.openFileDialog.RestoreDirectory = true;
			// 
			// colCreate
			// 
			this.colCreate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			this.colCreate.HeaderText = "Create";
			this.colCreate.Name = "colCreate";
			this.colCreate.Width = 44;
			// 
			// colUse
			// 
			this.colUse.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			this.colUse.HeaderText = "Use";
			this.colUse.Name = "colUse";
			this.colUse.Width = 32;
			// 
			// colCreateAndUse
			// 
			this.colCreateAndUse.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			this.colCreateAndUse.HeaderText = "C & U";
			this.colCreateAndUse.Name = "colCreateAndUse";
			this.colCreateAndUse.Width = 40;
			// 
			// colLine
			// 
			this.colLine.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colLine.HeaderText = "Line";
			this.colLine.Name = "colLine";
			this.colLine.ReadOnly = true;
			this.colLine.Width = 52;
			// 
			// colString
			// 
			this.colString.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colString.HeaderText = "Text in the file";
			this.colString.Name = "colString";
			this.colString.ReadOnly = true;
			// 
			// colVariable
			// 
			this.colVariable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colVariable.HeaderText = "Name of the variable";
			this.colVariable.Name = "colVariable";
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(813, 606);
			this.Controls.Add(this.panFill);
			this.Controls.Add(this.panTop);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "frmMain";
			this.Text = "Project Localizer";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridStrings)).EndInit();
			this.panTop.ResumeLayout(false);
			this.panFill.ResumeLayout(false);
			this.panFill.PerformLayout();
			this.panGrid.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
