using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Calralio.ProjectLocalizer
{
	/// <summary>
	/// Represents a source file processed by parser. Contains string blocks, which will be isolated, and
	/// code blocks, which are surrounding the strings.
	/// </summary>
	internal class PreProcessedSourceFile
	{
		/// <summary>
		/// Basic block in a source file.
		/// </summary>
		public abstract class Block
		{
			/// <summary>
			/// A file, from which this block has been derived.
			/// </summary>
			public PreProcessedSourceFile ParentFile
			{
				get { return parentFile; }
				set { parentFile = value; }
			}

			/// <summary>
			/// Line number in the given file.
			/// </summary>
			public int LineNumber
			{
				get { return lineNumber; }
			}

			/// <summary>
			/// Content of this block.
			/// </summary>
			public string BlockContent
			{
				get { return blockContent; }
			}

			protected string blockContent;
			protected int lineNumber;
			private PreProcessedSourceFile parentFile;
		}


		/// <summary>
		/// A block corresponding to actual code.
		/// </summary>
		public class CodeBlock : Block
		{
			/// <summary>
			/// Creates a CodeBlock class.
			/// </summary>
			/// <param name="content">Content corresponding to the code intercepted from the source.</param>
			public CodeBlock(string content, int line)
			{
				blockContent = content;
				lineNumber = line;
			}
		}

		/// <summary>
		/// A block corresponding to a string.
		/// </summary>
		public class StringBlock : Block
		{
			/// <summary>
			/// Maximum length of a variable name.
			/// </summary>
			private const int MAX_VARIABLE_LENGTH = 100;

			/// <summary>
			/// Creates a StringBlock class.
			/// </summary>
			/// <param name="content">String content, without the quotes.</param>
			/// <param name="line">Line, at which this string is.</param>
			/// <param name="parent">A file, from which this string comes.</param>
			public StringBlock(string content, int line, PreProcessedSourceFile parent)
			{
				ParentFile = parent;
				blockContent = content;
				lineNumber = line;
				// Must run after ParentFile and blockContent are set, since SuggestedVariableName
				// reads the parent's SourcePath and the content; a null parent would throw here.
				variableName = SuggestedVariableName;
				// Reads variableName, so it depends on the line above: an empty suggested name
				// makes both flags start false.
				useInSourceFile = createResource = SuggestedCreateAndUse;
			}
		
			/// <summary>
			/// Determines if the modification to use this string in source file has to be made.
			/// </summary>
			public bool UseInSourceFile
			{
				get { return useInSourceFile; }
				set { useInSourceFile = value; }
			}

			/// <summary>
			/// Determines if a localizer with this string has to be created.
			/// </summary>
			public bool CreateResource
			{
				get { return createResource; }
				set { createResource = value; }
			}

			/// <summary>
			/// Shortcut - sets or gets createResource and useInSourceFile simultaneously.
			/// </summary>
			public bool CreateAndUse
			{
				get { return createResource && useInSourceFile; }
				set { createResource = useInSourceFile = value; }
			}

			/// <summary>
			/// Sets or gets a name of the variable to use in source file to take
			/// a localized version of the string.
			/// </summary>
			public string VariableName
			{
				get { return variableName; }
				set { variableName = value; }
			}

			/// <summary>
			/// Suggested name of the variable.
			/// </summary>
			public string SuggestedVariableName
			{
				get 
				{
					// Joins the file part and the content part with "_", so a file "Main.cs" and
					// content "hello world" give "Main_HelloWorld".
					return GenerateSuggestedVariableName(Path.GetFileNameWithoutExtension(ParentFile.SourcePath)) +
						"_" + GenerateSuggestedVariableName(blockContent);
				}
			}

			/// <summary>
			/// Generates the suggested variable name for given content.
			/// </summary>
			/// <param name="content">Content to analyze.</param>
			/// <returns>Suggested variable name.</returns>
			public static string GenerateSuggestedVariableName(string content)
			{
				StringBuilder sb = new StringBuilder();
				bool capitalizeNext = true;
				// Only the first 100 characters of the content are scanned, which bounds the
				// length of each name part.
				int len = Math.Min(MAX_VARIABLE_LENGTH, content.Length);
				char c;
				for (int i = 0; i < len; i++)
				{
					c = content[i];
					// A digit is kept only after a letter has been appended, so the name never
					// starts with a digit; "2 items" yields "Items".
					if(Char.IsLetter(c) || (Char.IsDigit(c) && sb.Length != 0))
					{
						if(capitalizeNext)
						{
							// Only the first character after whitespace (or at the start) is
							// uppercased; punctuation is dropped without starting a new word, so
							// "don't stop" gives "DontStop".
							c = c.ToString().ToUpperInvariant()[0];
						}
						sb.Append(c);
						capitalizeNext = false;
					}
					else if(Char.IsWhiteSpace(c))
					{
						capitalizeNext = true;
					}
				}
				return sb.ToString();
			}

			/// <summary>
			/// Determinates whether this string is suggested to be both localized and used in source file.
			/// </summary>
			public bool SuggestedCreateAndUse
			{
				get
				{
					// An empty suggested name means the content had no letters, so the entry is
					// not suggested.
					if (variableName.Length > 0)
					{
						for (int i = 0; i < blockContent.Length; i++)
						{
							// Content made only of digits, spaces or symbols is never suggested,
							// because it has nothing to translate.
							if (Char.IsLetter(blockContent[i]))
							{
								return true;
							}
						}
					}
					return false;
				}
			}

			/// <summary>
			/// True if the variable name does not contain any invalid chars.
			/// </summary>
			public bool IsCorrectVariableName
			{
				get
				{
					char c;
					int len = variableName.Length;
					for(int i = 0; i < len; i++)
					{
						c = variableName[i];
						// Underscore is accepted anywhere, including first, so "_1" passes this
						// loop.
						if(Char.IsLetter(c) || (i != 0 && Char.IsDigit(c)) || c == '_')
						{
							// good!
							continue;
						}
						else
						{
							return false;
						}
					}

					// Rejects the empty name, which the loop above lets through since it checks no
					// characters.
					return variableName.Trim().Length > 0;
				}
			}

			private bool useInSourceFile;
			private bool createResource;
			private string variableName = "";

		}


		/// <summary>
		/// Creates a PreProcessedSourceFile class.
		/// </summary>
		/// <param name="_filePath">Path to process this file.</param>
		internal PreProcessedSourceFile(string _filePath)
		{
			filePath = _filePath;
		}

		/// <summary>
		/// Returns a path to the source file.
		/// </summary>
		/// <returns>File path or filename depends on ShowFullPath flag.</returns>
		public override string ToString()
		{
			// ShowFullPath defaults to true, so the full path is shown unless a caller clears it.
			return showFullPath ? filePath : Path.GetFileName(filePath);
		}

		/// <summary>
		/// Determines whether this file should be processed.
		/// </summary>
		public bool Included
		{
			get { return included; }
			set { included = value; }
		}

		/// <summary>
		/// Determines whether full path should be returned in ToString method or only file name.
		/// </summary>
		public bool ShowFullPath
		{
			get { return showFullPath; }
			set { showFullPath = value; }
		}

		/// <summary>
		/// Path to the source file.
		/// </summary>
		public string SourcePath
		{
			get { return filePath; }
		}

		/// <summary>
		/// Blocks list, which code in the same order that it appened in source file.
		/// </summary>
		public List<Block> FileContent
		{
			get { return fileContent; }
		}

		/// <summary>
		/// All strings in the source file.
		/// </summary>
		public List<StringBlock> AllStrings
		{
			get
			{
				// Builds a new list on every call, so adding to or removing from the result does
				// not change FileContent.
				List<StringBlock> ret = new List<StringBlock>();
				foreach (Block block in fileContent)
				{
					// Keeps source order; code blocks in between are skipped.
					if (block is StringBlock)
					{
						ret.Add((StringBlock)block);
					}
				}
				return ret;
			}
		}

		private string filePath;
		private List<Block> fileContent = new List<Block>();
		private bool showFullPath = true;
		private bool included = true;

	}
}
