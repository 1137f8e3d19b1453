/*
 * Holds the settings for one localization run, each as a property with a default value, grouped by
 * Category and Description attributes from System.ComponentModel so a property browser can show
 * them. Four yes/no options share one bit-flag field, and each boolean property tests, sets or
 * clears only its own bit. Setting InputFiles also overwrites InputDirectory with the first file's
 * folder, so InputDirectory must be assigned after InputFiles to change it. Template is resolved
 * against TemplatesDir each time it is read.
 */
using System.Text;
using System.ComponentModel;

namespace Calralio.ProjectLocalizer
{
	/// <summary>
	/// Allows to set all the parameters of the process.
	/// </summary>
	internal class ProjectLocalizerProperties
	{
		#region Modes and  flags
		public enum InputModes
		{
			Directory,
			Files
		}

		/// <summary>
		/// Each value is a distinct power of two so the options can be combined with | in the
		/// single flags field; a new option would need the next free power, 16.
		/// </summary>
		private enum locFlags
		{
			LocalizeEmptyStrings = 1,
			SortClassMembers = 2,
			ScanSubDirectories = 4,
			AllowIgnoreEscape = 8,
		}
		#endregion

		#region Flag-dependent properties
		[Category("Input")]
		[Description("Determines whether strings prefixed with '@' symbol in C# are allowed.")]
		public bool AllowIgnoreEscape
		{
			// A nonzero result after masking means the bit is set: the default flags value 10
			// (SortClassMembers | AllowIgnoreEscape) & 8 gives 8, so true.
			get { return (flags & ProjectLocalizerProperties.locFlags.AllowIgnoreEscape) != 0; }
			set
			{
				// Setting ORs the bit in; clearing ANDs with its complement so only this bit is
				// removed, e.g. 10 & ~8 gives 2, which leaves SortClassMembers on.
				if (value)
					flags = flags | ProjectLocalizerProperties.locFlags.AllowIgnoreEscape;
				else
					flags &= ~ProjectLocalizerProperties.locFlags.AllowIgnoreEscape;
			}
		}

		[Category("Output")]
		[Description("Sets whether localizer entries should be sorted. If not, they will stay as they appear in the source file.")]
		public bool SortClassMembers
		{
			get { return (flags & ProjectLocalizerProperties.locFlags.SortClassMembers) != 0; }
			set
			{
				if (value)
					flags = flags | ProjectLocalizerProperties.locFlags.SortClassMembers;
				else
					flags &= ~ProjectLocalizerProperties.locFlags.SortClassMembers;
			}
		}

		[Category("Input")]
		[Description("Determines whether subdirectories of input folder should be searched for source files.")]
		public bool ScanSubDirectories
		{
			get { return (flags & ProjectLocalizerProperties.locFlags.ScanSubDirectories) != 0; }
			set
			{
				if (value)
					flags = flags | ProjectLocalizerProperties.locFlags.ScanSubDirectories;
				else
					flags &= ~ProjectLocalizerProperties.locFlags.ScanSubDirectories;
			}
		}

		[Category("Input")]
		[Description("Sets whether empty string should be processed.")]
		public bool LocalizeEmptyStrings
		{
			get { return (flags & ProjectLocalizerProperties.locFlags.LocalizeEmptyStrings) != 0; }
			set
			{
				if (value)
					flags = flags | ProjectLocalizerProperties.locFlags.LocalizeEmptyStrings;
				else
					flags &= ~ProjectLocalizerProperties.locFlags.LocalizeEmptyStrings;
			}
		}
		#endregion

		#region Input properties
		[Category("Input")]
		[Description("Sets which property should be used to get input data - InputFiles or InputDirectory.\r\n\t\t" +
			"If Files, then the InputDirectory property is used to get a root directory for generated files.")]
		public InputModes InputType
		{
			get { return inputType; }
			set { inputType = value; }
		}

		[Category("Input")]
		[Description("Sets input files if InputType is set to \"Files\".")]
		public string[] InputFiles
		{
			get { return inputFiles; }
			set 
			{
				// A null array is rejected, but an empty array is accepted and leaves
				// InputDirectory as it was.
				if (value == null)
				{
					throw new System.ArgumentNullException();
				}
				if(value.Length > 0)
				{
					// Only the first file decides InputDirectory; later files in other folders do
					// not change it, and per the InputType description this folder is the root for
					// generated files in Files mode.
					inputDirectory = System.IO.Path.GetDirectoryName(value[0]);
				}
				inputFiles = value;
			}
		}

		[Category("Input")]
		[Description("Sets a pattern used to search for source files in the input directory.")]
		public string SearchPattern
		{
			get { return searchPattern; }
			set { searchPattern = value; }
		}

		[Category("Input")]
		[Description("Sets a directory with files to process if InputType is set to Directory.")]
		public string InputDirectory
		{
			get { return inputDirectory; }
			set { inputDirectory = value; }
		}

		[Category("Input")]
		[Description("Sets a quote character (default '\"').")]
		public char QuoteChar
		{
			get { return quoteChar; }
			set { quoteChar = value; }
		}
		#endregion

		#region Output properties
		[Category("Output")]
		[Description("Sets a path to a folder with template files.")]
		public string TemplatesDir
		{
			get { return templatesDir; }
			set { templatesDir = value; }
		}

		[Category("Output")]
		[Description("Sets a template used to generate localizers ('hard.txt', 'xml.txt')")]
		public string Template
		{
			get
			{
				// A rooted template path skips TemplatesDir; a relative name such as the default
				// "hard.txt" is combined into "templates" plus the platform separator plus
				// "hard.txt".
				if (System.IO.Path.IsPathRooted(template))
				{
					return template;
				}
				else
				{
					return System.IO.Path.Combine(templatesDir, template);
				}
			}
			set { template = value; }
		}

		[Category("Output")]
		[Description("Sets a directory in which generated files will be written.")]
		public string OutputDirectory
		{
			get { return outputDirectory; }
			set { outputDirectory = value; }
		}

		[Category("Output")]
		[Description("Sets a name of subdirectory with localizer files.")]
		public string LocalizersDir
		{
			get { return localizersDir; }
			set { localizersDir = value; }
		}

		[Category("Output")]
		[Description("Sets an encoding used to write files.")]
		public Encoding Encoding
		{
			get { return encoding; }
			set { encoding = value; }
		}

		[Category("Output")]
		[Description("Sets a name of the language is currently used in the source files.")]
		public string LanguageName
		{
			get { return languageName; }
			set { languageName = value; }
		}
		#endregion

		#region Private fields
		/// <summary>
		/// These two are plain internal fields with no attributes, so a property browser does not
		/// list them; both start empty.
		/// </summary>
		internal string getter = "";
		internal string header = "";

		private string outputDirectory = "Localized";
		private string inputDirectory = "";
		private string searchPattern = "*.cs";
		/// <summary>
		/// Encoding.Default varies by runtime: the system ANSI code page on .NET Framework, UTF-8
		/// on .NET Core and later.
		/// </summary>
		private Encoding encoding = Encoding.Default;
		private char quoteChar = '"';
		/// <summary>
		/// This default sits under the default output folder name "Localized" but is a fixed value
		/// and does not follow later changes to OutputDirectory.
		/// </summary>
		private string localizersDir = System.IO.Path.Combine("Localized", "Localizers");
		private string languageName = "English";
		private string template = "hard.txt";
		private InputModes inputType = InputModes.Files;
		private string[] inputFiles = new string[0];
		private string templatesDir = "templates";
		/// <summary>
		/// Defaults equal 10: sorting and '@' strings are on, while empty strings and subdirectory
		/// scanning stay off until set.
		/// </summary>
		private locFlags flags = locFlags.SortClassMembers | locFlags.AllowIgnoreEscape;
		#endregion
	}
}
