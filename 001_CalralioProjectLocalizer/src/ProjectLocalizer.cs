/*
 * Turns C# sources into localized copies by splitting each file into code blocks and
 * string-literal blocks, then writing the copy with chosen literals replaced by a getter
 * expression and generating companion localizer files from a template. The public PreProcess
 * gathers the input files and scans each one character by character, tracking comments, escapes
 * and verbatim strings, into a PreProcessedSourceFile. The public Write then handles each included
 * file, and WriteLocalizers runs first because it stores the getter and header in the shared
 * properties object that the copy is written with. Template rendering goes through
 * ProcessTemplate, which expands $name$ placeholders and repeats $loop$ bodies once per qualifying
 * string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace Calralio.ProjectLocalizer
{
    internal static class ProjectLocalizer
    {
        private enum isInCommentState
        {
            None = 0,
            SingleLine = 1,
            MultiLine = 2,
        }

        /// <summary>
        /// Fills in defaults and returns one preprocessed file per input, in the order found. A
        /// given InputDirectory becomes the current directory, so the default output folder
        /// "Localized", a relative LocalizersDir and relative InputFiles all resolve against it; an
        /// empty one is replaced by the current directory instead. Both output folders are created
        /// before any file is read.
        /// </summary>
        public static List<PreProcessedSourceFile> PreProcess(ProjectLocalizerProperties props)
        {
            List<PreProcessedSourceFile> inclFiles = new List<PreProcessedSourceFile>();

            if ((props.InputDirectory ?? "") == "")
            {
                props.InputDirectory = Directory.GetCurrentDirectory();
            }
            else
            {
                Directory.SetCurrentDirectory(props.InputDirectory);
            }

            if ((props.OutputDirectory ?? "") == "")
            {
                props.OutputDirectory = "Localized";
            }

            if (!Directory.Exists(props.OutputDirectory))
            {
                Directory.CreateDirectory(props.OutputDirectory);
            }

            if (!Directory.Exists(props.LocalizersDir))
            {
                Directory.CreateDirectory(props.LocalizersDir);
            }

            // Stays empty when InputType is neither mode, so the result is then an empty list.
            string[] sourceFiles = new string[0];

            if (props.InputType == ProjectLocalizerProperties.InputModes.Directory)
            {
                if (props.ScanSubDirectories)
                {
                    List<string> foundFiles = new List<string>();
                    // A missing SearchPattern defaults to *.* here and in the flat search below.
                    GetFiles(props.InputDirectory, foundFiles, props.SearchPattern ?? "*.*");
                    sourceFiles = foundFiles.ToArray();
                }
                else
                {
                    sourceFiles = Directory.GetFiles(props.InputDirectory, props.SearchPattern ?? "*.*");
                }
            }
            else if (props.InputType == ProjectLocalizerProperties.InputModes.Files)
            {
                sourceFiles = props.InputFiles;
            }

            foreach (string input in sourceFiles)
            {
                inclFiles.Add(PreProcess(props, input));
            }

            return inclFiles;
        }

        /// <summary>
        /// Depth-first collection: a directory's own matching files are added before those of each
        /// subdirectory. The pattern filters files only, so every subdirectory is entered.
        /// </summary>
        private static void GetFiles(string path, List<string> list, string pattern)
        {
            string[] files = Directory.GetFiles(path, pattern);
            string[] directories = Directory.GetDirectories(path);

            list.AddRange(files);

            foreach (string directory in directories)
            {
                GetFiles(directory, list, pattern);
            }
        }

        private static PreProcessedSourceFile PreProcess(ProjectLocalizerProperties props, string srcFile)
        {
            char prevc = '\0', c;
            // Starts at 1 and grows only for '\n' read outside literals, so with \r\n endings each
            // line counts once. A code block gets the value at its flush, which is the line where
            // it ends, not where it begins.
            int lineno = 1;
            StreamReader sr;
            bool esc;
            // True while reading a verbatim (@) literal, where backslashes are plain characters.
            bool escIgnore = false;
            isInCommentState isInComment = isInCommentState.None;

            StringBuilder whole, block;
            PreProcessedSourceFile file = new PreProcessedSourceFile(srcFile);

            // Read with props.Encoding, which Write also uses for the copy.
            sr = new StreamReader(srcFile, props.Encoding);
            whole = new StringBuilder();

            while (sr.Peek() != -1)
            {
                c = Convert.ToChar(sr.Read());

                if (isInComment == isInCommentState.None)
                {
                    // An opening quote, or '@' when such strings are allowed, starts a string
                    // block. Text gathered before it is flushed as a code block that carries the
                    // current line number.
                    if (c == props.QuoteChar || (c == '@' && props.AllowIgnoreEscape))
                    {
                        if (whole.Length > 0)
                        {
                            file.FileContent.Add(new PreProcessedSourceFile.CodeBlock(whole.ToString(), lineno));
                        }

                        block = new StringBuilder();

                        if (props.AllowIgnoreEscape)
                        {
                            // Assigns and tests at once: escIgnore is true for '@', false for a
                            // plain quote. For @"abc" the loop stores '@', reads the quote and
                            // leaves it for the Append below.
                            if (escIgnore = (c == '@'))
                            {
                                do
                                {
                                    block.Append(c);
                                    if (sr.Peek() == -1)
                                    {
                                        break;
                                    }
                                    c = Convert.ToChar(sr.Read());
                                }
                                while (c != '\"');
                            }
                        }

                        block.Append(c);
                        // The opening quote is already in block, so the scan starts unescaped; at
                        // end of input the literal is kept unterminated.
                        esc = false;

                        while (sr.Peek() != -1)
                        {
                            c = Convert.ToChar(sr.Read());
                            block.Append(c);
                            // A backslash escapes only the next character, so \\ followed by a
                            // quote still ends the string. In a verbatim string a doubled quote
                            // stands for one quote, so its first half escapes the second.
                            if ((!esc) && ((!escIgnore && c == '\\') || (escIgnore && c == props.QuoteChar && sr.Peek() == props.QuoteChar)))
                            {
                                esc = true;
                            }
                            else
                            {
                                // For the literal "a\"b", the backslash sets esc, the following
                                // quote only clears it, and the final quote, seen with esc false,
                                // ends the loop.
                                if ((!esc) && (c == props.QuoteChar))
                                {
                                    break;
                                }
                                else
                                {
                                    esc = false;
                                }
                            }
                        }

                        // A string block is recorded only if code came right before it or empty
                        // strings are allowed. Otherwise the literal is kept as a code block, so it
                        // is written out unchanged.
                        if (whole.Length > 0 || props.LocalizeEmptyStrings)
                        {
                            PreProcessedSourceFile.StringBlock stringBlock =
                                new PreProcessedSourceFile.StringBlock(block.ToString(), lineno, file);
                            file.FileContent.Add(stringBlock);
                        }
                        else
                        {
                            file.FileContent.Add(new PreProcessedSourceFile.CodeBlock(block.ToString(), lineno));
                        }

                        // Resets for the next run of code. prevc becomes the closing quote, so a
                        // '/' right after the literal can't pair with a '/' from before it, and
                        // continue keeps that quote out of the comment and line checks.
                        escIgnore = false;
                        whole = new StringBuilder();
                        prevc = c;
                        continue;
                    }
                }

                // Two consecutive slashes outside a literal open a line comment.
                if ((c == '/') && (prevc == '/'))
                {
                    isInComment = isInCommentState.SingleLine;
                }

                if (c == '\n')
                {
                    // Only a line comment ends at the line break; a block comment continues.
                    if (isInComment == isInCommentState.SingleLine)
                    {
                        isInComment = isInCommentState.None;
                    }

                    lineno++;
                }

                if ((prevc == '/') && (c == '*'))
                {
                    isInComment = isInCommentState.MultiLine;
                }

                if ((prevc == '*') && (c == '/') && (isInComment == isInCommentState.MultiLine))
                {
                    isInComment = isInCommentState.None;
                }

                // Comment text is kept in the code block too, so comments reach the localized copy
                // unchanged.
                whole.Append(c);
                prevc = c;
            }

            // Flushes the code after the last literal with the final line count; an empty file
            // yields no blocks.
            if (whole.Length > 0)
            {
                file.FileContent.Add(new PreProcessedSourceFile.CodeBlock(whole.ToString(), lineno));
            }

            sr.Close();

            return file;
        }

        /// <summary>
        /// Writes the files in list order; since each call rereads props.getter and props.header
        /// from the template, a file's copy uses the values read just before it.
        /// </summary>
        public static void Write(ProjectLocalizerProperties props, List<PreProcessedSourceFile> files)
        {
            foreach (PreProcessedSourceFile file in files)
            {
                Write(props, file);
            }
        }

        public static void Write(ProjectLocalizerProperties props, PreProcessedSourceFile file)
        {
            // Files marked as not included get neither localizers nor an output copy.
            if (!file.Included)
            {
                return;
            }

            // Must come before the copy is written, because it sets the props.getter and
            // props.header used below. Without a template file it returns early, and the values
            // left by earlier calls, or their initial ones, are used.
            WriteLocalizers(props, file);

            // A file from a subdirectory of InputDirectory goes to the same subdirectory of
            // OutputDirectory, so files of the same name don't overwrite each other.
            string outputPath = Path.Combine(props.OutputDirectory, RelativeSourcePath(props, file));
            // Creates the mirrored subdirectory; nothing happens when it exists.
            Directory.CreateDirectory(Path.GetDirectoryName(outputPath));
            // Overwrites any existing file, since append is false.
            StreamWriter outputFile = new StreamWriter(
                outputPath,
                false,
                props.Encoding);

            if (props.header != "")
            {
                outputFile.Write(props.header);
            }

            foreach (PreProcessedSourceFile.Block block in file.FileContent)
            {
                // Only string blocks flagged UseInSourceFile are replaced; code blocks and other
                // literals are written exactly as read, so the rest of the file is unchanged.
                if (block is PreProcessedSourceFile.StringBlock
                    && ((PreProcessedSourceFile.StringBlock)block).UseInSourceFile)
                {
                    // Every '$' in the getter becomes the block's variable name: a getter Res.$
                    // with the name Title writes Res.Title in place of the literal.
                    StringBuilder sb = new StringBuilder(props.getter);
                    sb.Replace("$", ((PreProcessedSourceFile.StringBlock)block).VariableName);
                    outputFile.Write(sb.ToString());
                }
                else
                {
                    outputFile.Write(block.BlockContent);
                }
            }

            outputFile.Close();
        }

        /// <summary>
        /// Returns the source's path relative to InputDirectory, or its file name when it lies
        /// elsewhere.
        /// </summary>
        private static string RelativeSourcePath(ProjectLocalizerProperties props, PreProcessedSourceFile file)
        {
            // Trimming and then appending one separator makes "src" and "src/" give the same root,
            // and the separator stops "src" from matching "src2/A.cs". With / as separator,
            // "src/Sub/A.cs" gives "Sub/A.cs".
            string root = props.InputDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return file.SourcePath.StartsWith(root) ? file.SourcePath.Substring(root.Length) : Path.GetFileName(file.SourcePath);
        }

        /// <summary>
        /// Removes entries equal to an earlier one in both name and content, then numbers names
        /// still shared. For Msg/"Hi", Msg/"Hi", Msg/"Bye" the second entry is removed and the
        /// others become Msg1 and Msg2. The list is changed in place, and Count is reread on each
        /// pass as it shrinks.
        /// </summary>
        private static void MakeUnique(List<PreProcessedSourceFile.StringBlock> blocks)
        {
            for (int i = 0; i < blocks.Count; i++)
            {
                List<PreProcessedSourceFile.StringBlock> findResults = blocks.FindAll(
                    delegate(PreProcessedSourceFile.StringBlock test)
                    {
                        return test.VariableName == blocks[i].VariableName
                            && test.BlockContent == blocks[i].BlockContent;
                    });
                // blocks[i] is the first match, because an earlier equal entry would already have
                // removed it, so only later copies go and i stays valid.
                if (findResults.Count > 1)
                {
                    for (int j = 1; j < findResults.Count; j++)
                    {
                        blocks.Remove(findResults[j]);
                    }
                }

                List<PreProcessedSourceFile.StringBlock> nameResults = blocks.FindAll(
                    delegate(PreProcessedSourceFile.StringBlock test)
                    {
                        return test.VariableName == blocks[i].VariableName;
                    });
                if (nameResults.Count > 1)
                {
                    // Numbers start at 1 and follow list order.
                    for (int j = 0; j < nameResults.Count; j++)
                    {
                        nameResults[j].VariableName += (j + 1).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Copies template text from startIndex to writer, expanding $name$ commands, and returns
        /// where the caller goes on: the index after a $endLoop$ that closes this level, or
        /// template.Length at the end. Recursion handles loops, so each nested loop needs its own
        /// $endLoop$. Unknown commands write nothing.
        /// </summary>
        private static int ProcessTemplate(int startIndex, string template, StreamWriter writer,
            PreProcessedSourceFile.StringBlock currentBlock, ProjectLocalizerProperties props,
            List<PreProcessedSourceFile.StringBlock> allStrings, PreProcessedSourceFile file)
        {
            for (int i = startIndex; i < template.Length; i++)
            {
                char c = template[i];

                if (c == '$')
                {
                    StringBuilder cmd = new StringBuilder();
                    i++;
                    // Collects the command up to the next '$'; i then rests on that closing '$',
                    // which the for loop's increment steps past.
                    for (; i < template.Length && template[i] != '$'; ++i)
                    {
                        cmd.Append(template[i]);
                    }

                    if (cmd.ToString() == "loop")
                    {
                        // Moves past the closing '$'; the body starts at i + 1, so the one
                        // character right after $loop$, such as a line break, is left out.
                        i++;
                        // One pass of the body into StreamWriter.Null finds the index after
                        // $endLoop$, so a loop with no qualifying string writes nothing.
                        int newIndex = ProcessTemplate(i + 1, template, StreamWriter.Null, null, props, allStrings, file);
                        foreach (PreProcessedSourceFile.StringBlock block in allStrings)
                        {
                            // A string gets a pass only when its name is valid, it is marked for a
                            // resource, and it is not the empty literal "" unless empty strings
                            // are localized; @"" does not count as empty here.
                            if (block.IsCorrectVariableName && block.CreateResource && (block.BlockContent != @"""""" || props.LocalizeEmptyStrings))
                            {
                                newIndex = ProcessTemplate(i + 1, template, writer, block, props, allStrings, file);
                            }
                        }
                        // The outer expansion resumes after $endLoop$.
                        i = newIndex;
                    }
                    else if (cmd.ToString() == "endLoop")
                    {
                        // Returns the index after the closing '$'. The caller's increment then
                        // skips that character too, so the character after $endLoop$ is also
                        // dropped.
                        return i + 1;
                    }
                    else if (cmd.ToString() == "language")
                    {
                        writer.Write(props.LanguageName);
                    }
                    else if (cmd.ToString() == "localizersDir")
                    {
                        writer.Write(props.LocalizersDir);
                    }
                    else if (currentBlock != null)
                    {
                        if (cmd.ToString() == "variableName")
                        {
                            writer.Write(currentBlock.VariableName);
                        }
                        else if (cmd.ToString() == "content")
                        {
                            // The literal as written in the source, with its quotes and any '@'.
                            writer.Write(currentBlock.BlockContent);
                        }
                        else if (cmd.ToString() == "contentXml")
                        {
                            string content = currentBlock.BlockContent;
                            bool verbatim = content.StartsWith("@\"");

                            // Strips the literal's delimiters: @" for verbatim strings, or a
                            // single leading quote, then the closing quote, so "" gives an empty
                            // value.
                            if (verbatim && (content.Length > 2))
                            {
                                content = content.Substring(2);
                            }
                            else if (content.StartsWith("\"") && (content.Length > 1))
                            {
                                content = content.Substring(1);
                            }

                            if (content.EndsWith("\"") && (content.Length > 0))
                            {
                                content = content.Substring(0, content.Length - 1);
                            }

                            StringBuilder sb = new StringBuilder(content);

                            // '&' must be escaped first. If it came later, the '&' in "&lt;" and
                            // "&gt;" would be escaped again into "&amp;lt;".
                            sb.Replace("&", "&amp;");
                            sb.Replace("<", "&lt;");
                            sb.Replace(">", "&gt;");
                            // The C# escape sequences are turned back into the characters they
                            // stand for, so the XML holds the runtime text. For example, "a\tb"
                            // becomes a, a tab, then b. They are read once from the left, so
                            // "\\t" gives a backslash and t. A verbatim string has no escapes;
                            // only its doubled quotes stand for one quote.
                            if (verbatim)
                            {
                                sb.Replace("\"\"", "\"");
                            }
                            else
                            {
                                for (int k = 0; k < sb.Length - 1; k++)
                                {
                                    // Both strings list the escapes in the same order, so the
                                    // index of the letter after a backslash picks its character
                                    // from the second string.
                                    int escape = "\"tnr'bav\\".IndexOf(sb[k + 1]);
                                    if (sb[k] == '\\' && escape != -1)
                                    {
                                        sb.Remove(k, 1);
                                        sb[k] = "\"\t\n\r'\b\a\v\\"[escape];
                                    }
                                }
                            }

                            writer.Write(sb.ToString());
                        }
                    }

                    // An empty command, from $$, writes a single '$'; so does a lone '$' at the
                    // end of the template.
                    if (cmd.Length == 0)
                    {
                        writer.Write('$');
                    }
                }
                else
                {
                    writer.Write(c);
                }
            }

            // Reached when the text ends without a closing $endLoop$.
            return template.Length;
        }

        /// <summary>
        /// Reads the template line by line: ### SET getter lines set the getter, ### HEADER lines
        /// build the header, and each ### FILE to ### END FILE section is rendered into its own
        /// file in LocalizersDir; other lines are ignored. Strings are deduplicated, renamed and
        /// optionally sorted first, so every $loop$ sees the final names.
        /// </summary>
        private static void WriteLocalizers(ProjectLocalizerProperties props, PreProcessedSourceFile file)
        {
            List<PreProcessedSourceFile.StringBlock> allStrings = file.AllStrings;

            if (!File.Exists(props.Template))
            {
                return;
            }

            // File.OpenText reads the template as UTF-8, whatever props.Encoding is.
            StreamReader templateFile = File.OpenText(props.Template);

            MakeUnique(allStrings);

            if (props.SortClassMembers)
            {
                // Orders by variable name with the culture-sensitive String.Compare, replacing the
                // source order.
                allStrings.Sort(delegate(PreProcessedSourceFile.StringBlock x, PreProcessedSourceFile.StringBlock y)
                {
                    return String.Compare(x.VariableName, y.VariableName);
                });
            }

            string filename;
            string line;
            StringBuilder templateBlock;
            StringBuilder header = new StringBuilder();

            while (templateFile.Peek() != -1)
            {
                line = templateFile.ReadLine();

                if (line.StartsWith("### SET "))
                {
                    // Splits on the first '=' only, so the value may itself contain '='; "### SET
                    // getter = Res.$" gives the key getter and the value Res.$ after trimming.
                    // Keys other than getter are ignored.
                    string[] setting = line.Substring("### SET".Length).Split(new char[] { '=' }, 2);

                    if (setting[0].Trim() == "getter")
                    {
                        props.getter = setting[1].Trim();
                    }
                }
                else
                {
                    if (line.StartsWith("### HEADER "))
                    {
                        // The text after the prefix is kept with a line break; together the lines
                        // become props.header at the end.
                        header.AppendLine(line.Substring("### HEADER ".Length));
                    }

                    if (line.StartsWith("### FILE"))
                    {
                        templateBlock = new StringBuilder();

                        // A source in a subdirectory names its localizers after its relative
                        // path, so "Sub/Program.cs" gives "Sub.Program".
                        filename = line.Substring("### FILE".Length).Trim().Replace(
                            "$sourceName$", Path.ChangeExtension(RelativeSourcePath(props, file), null).Replace(Path.DirectorySeparatorChar, '.'));

                        // The body is the lines between the ### FILE and ### END FILE markers,
                        // each with a line break; the markers themselves are left out.
                        line = templateFile.ReadLine();
                        for (; templateFile.Peek() != -1 && !line.StartsWith("### END FILE"); line = templateFile.ReadLine())
                        {
                            templateBlock.AppendLine(line);
                        }

                        // A section with no body writes no file.
                        if (templateBlock.Length > 0)
                        {
                            // An existing file of the same name in LocalizersDir is overwritten.
                            StreamWriter outputFile = new StreamWriter(
                                Path.Combine(props.LocalizersDir, filename),
                                false,
                                props.Encoding);

                            // The whole section is rendered as one template; at this level the
                            // returned index is not needed.
                            ProcessTemplate(0, templateBlock.ToString(), outputFile, null, props, allStrings, file);

                            outputFile.Close();
                        }
                    }
                }
            }

            // Replaced on every call, so the header comes from this template alone and is empty
            // when it has no ### HEADER lines, in which case Write skips it.
            props.header = header.ToString();

            templateFile.Close();
        }
    }
}
