/*
 * Exercises the localizer end to end on throwaway folders: sources are written to a fresh temp
 * folder and run through PreProcess with the templates beside the test binaries. Some strings are
 * then tweaked before Write. Results are read back from the output directory under the input
 * directory, compiled with the C# CodeDOM compiler, or loaded through XmlLocalizer; the last test
 * drives XmlLocalizer alone on a hand-written file.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using Calralio.ProjectLocalizer;
using Microsoft.CSharp;
using Xunit;

namespace Calralio.Tests
{
    using ProjectLocalizer = Calralio.ProjectLocalizer.ProjectLocalizer;

    public class ProjectLocalizerTests
    {
        internal static string NewFolder()
        {
            // A random name under the temp folder keeps each test's inputs and outputs apart.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Writes each source as SourceN.cs into a new folder and returns their paths.
        /// </summary>
        internal static string[] WriteSources(params string[] sources)
        {
            string dir = NewFolder();
            string[] files = new string[sources.Length];
            for (int i = 0; i < sources.Length; i++)
            {
                // Names follow the source index, so the first source is Source0.cs; tests rely on
                // this for output names and getter prefixes.
                files[i] = Path.Combine(dir, "Source" + i + ".cs");
                File.WriteAllText(files[i], sources[i]);
            }
            return files;
        }

        /// <summary>
        /// Processes the sources with the shipped templates, as "Process Files" does.
        /// </summary>
        static List<PreProcessedSourceFile> Process(ProjectLocalizerProperties props, params string[] sources)
        {
            props.InputFiles = WriteSources(sources);
            props.TemplatesDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "templates");
            return ProjectLocalizer.PreProcess(props);
        }

        static string OutputFile(ProjectLocalizerProperties props, string name)
        {
            // Outputs sit in OutputDirectory combined with InputDirectory; an absolute
            // OutputDirectory would replace InputDirectory entirely, as Path.Combine does.
            return File.ReadAllText(Path.Combine(props.InputDirectory, props.OutputDirectory, name));
        }

        static CompilerErrorCollection CompileOutput(ProjectLocalizerProperties props)
        {
            string[] sources = Directory.GetFiles(Path.Combine(props.InputDirectory, props.OutputDirectory), "*.cs", SearchOption.AllDirectories);
            // Every generated .cs file, the Localizers subfolder included, is compiled together;
            // WarningLevel 0 keeps warnings out, so an empty collection means no errors.
            return new CSharpCodeProvider().CompileAssemblyFromFile(new CompilerParameters { WarningLevel = 0 }, sources).Errors;
        }

        [Fact]
        public void HardTemplateReplacesChosenLiteralsWithLocalizerGetters()
        {
            ProjectLocalizerProperties props = new ProjectLocalizerProperties();
            List<PreProcessedSourceFile> files = Process(props,
                "class A\n{\n    string a = \"Hello world\";\n    string b = \"Keep me\";\n}\n",
                "class B { string c = @\"C:\\Good bye\"; }\n");
            // AllStrings[1] is "Keep me"; turning CreateAndUse off must keep it as a literal in
            // the output and out of the localizer.
            files[0].AllStrings[1].CreateAndUse = false;

            ProjectLocalizer.Write(props, files);

            // The using line ends with Environment.NewLine while the body keeps the source's own
            // \n endings; getter names join the base file name and the literal's letters with
            // spaces and punctuation dropped and words capitalized, so "Hello world" gives
            // Source0_HelloWorld and @"C:\Good bye" gives Source1_CGoodBye.
            Assert.Equal("using Calralio.ProjectLocalizers.LC;" + Environment.NewLine +
                "class A\n{\n    string a = LC.Localizer.Source0_HelloWorld;\n    string b = \"Keep me\";\n}\n",
                OutputFile(props, "Source0.cs"));
            Assert.Contains("class B { string c = LC.Localizer.Source1_CGoodBye; }", OutputFile(props, "Source1.cs"));
            // Each source gets its own class and interface files under Localizers, named after the
            // source.
            string localizer = OutputFile(props, Path.Combine("Localizers", "HardCodedLocalization.Source0.cs"));
            Assert.Contains("public string Source0_HelloWorld", localizer);
            Assert.Contains("get { return \"Hello world\"; }", localizer);
            Assert.DoesNotContain("Keep me", localizer);
            Assert.Contains("string Source1_CGoodBye { get; }", OutputFile(props, Path.Combine("Localizers", "IHardCodedLocalization.Source1.cs")));
            Assert.Empty(CompileOutput(props));
        }

        [Fact]
        public void HardTemplateGivesCompleteLocalizersForASourceWithNoString()
        {
            ProjectLocalizerProperties props = new ProjectLocalizerProperties();
            List<PreProcessedSourceFile> files = Process(props, "class Program { static int n = 5; }");

            ProjectLocalizer.Write(props, files);

            // The interface file must still end with closed braces, so an empty member list still
            // gives a complete file.
            Assert.EndsWith("{" + Environment.NewLine + "    }" + Environment.NewLine + "}" + Environment.NewLine,
                OutputFile(props, Path.Combine("Localizers", "IHardCodedLocalization.Source0.cs")));
            Assert.Empty(CompileOutput(props));
        }

        [Fact]
        public void NumbersLinesFromOne()
        {
            List<PreProcessedSourceFile> files = Process(new ProjectLocalizerProperties(),
                "class A\n{\n    string a = \"Hi\";\n}\n");

            // "Hi" sits on the third line (class A, the brace, then the field), so 3 means the
            // first line is counted as 1.
            Assert.Equal(3, files[0].AllStrings[0].LineNumber);
        }

        [Fact]
        public void XmlTemplateWritesStringsThatXmlLocalizerReads()
        {
            ProjectLocalizerProperties props = new ProjectLocalizerProperties();
            props.Template = "xml.txt";
            List<PreProcessedSourceFile> files = Process(props,
                "class A { string a = \"Fish & chips <b> \\\"fried\\\"\"; string b = \"Second\"; }\n");
            string first = files[0].AllStrings[0].VariableName, second = files[0].AllStrings[1].VariableName;

            ProjectLocalizer.Write(props, files);

            Assert.Contains("string a = LC.Localizer[\"" + first + "\"];", OutputFile(props, "Source0.cs"));
            // The XML files are read from LocalizersDir under the input directory.
            XmlLocalizer localizer = new XmlLocalizer(Path.Combine(props.InputDirectory, props.LocalizersDir), "English");
            Assert.Equal(new string[] { "English" }, localizer.Languages);
            // The stored value is the text the program would see: the backslash escapes are gone
            // and the XML characters come back unchanged.
            Assert.Equal("Fish & chips <b> \"fried\"", localizer[first]);
            Assert.Equal("Second", localizer[second]);
        }

        [Fact]
        public void XmlTemplateStoresEachLiteralAsTheProgramWouldSeeIt()
        {
            ProjectLocalizerProperties props = new ProjectLocalizerProperties();
            props.Template = "xml.txt";
            props.LocalizeEmptyStrings = true;
            List<PreProcessedSourceFile> files = Process(props,
                "class A { string a = \"C:\\\\new\\\\tab\"; string b = @\"C:\\new \"\"x\"\"\"; string c = \"\"; }\n");
            List<PreProcessedSourceFile.StringBlock> strings = files[0].AllStrings;
            strings[2].CreateResource = true;

            ProjectLocalizer.Write(props, files);

            XmlLocalizer localizer = new XmlLocalizer(Path.Combine(props.InputDirectory, props.LocalizersDir), "English");
            // \\ in a regular literal is one backslash, so the stored text has no newline or tab
            // character in it.
            Assert.Equal(@"C:\new\tab", localizer[strings[0].VariableName]);
            // In a verbatim literal the backslash is kept and each doubled quote is one quote.
            Assert.Equal(@"C:\new ""x""", localizer[strings[1].VariableName]);
            Assert.Equal("", localizer[strings[2].VariableName]);
        }

        [Fact]
        public void ReadsAnAtSignStringAsOneLiteralOnlyWhenAllowed()
        {
            List<PreProcessedSourceFile> files = Process(new ProjectLocalizerProperties(),
                "class A { string s = @\"say \"\"hi\"\"\"; }\n");
            ProjectLocalizerProperties props = new ProjectLocalizerProperties();
            // With AllowIgnoreEscape off, the @ is not read as part of the literal: the block is
            // only the quoted "Hi".
            props.AllowIgnoreEscape = false;
            List<PreProcessedSourceFile> plain = Process(props, "class A { string s = @\"Hi\"; }\n");

            // By default the whole verbatim literal, @ and doubled quotes included, is one block.
            Assert.Equal(new string[] { "@\"say \"\"hi\"\"\"" }, files[0].AllStrings.ConvertAll(block => block.BlockContent));
            Assert.Equal(new string[] { "\"Hi\"" }, plain[0].AllStrings.ConvertAll(block => block.BlockContent));
        }

        [Fact]
        public void WritesBackALiteralThatIsNotOffered()
        {
            ProjectLocalizerProperties props = new ProjectLocalizerProperties();
            List<PreProcessedSourceFile> files = Process(props, "\"Lead\" starts this file;\n");

            ProjectLocalizer.Write(props, files);

            // EndsWith allows for text added before it; the literal itself must come back
            // unchanged.
            Assert.EndsWith("\"Lead\" starts this file;\n", OutputFile(props, "Source0.cs"));
        }

        [Fact]
        public void SameNamedSourcesInSubdirectoriesKeepTheirOwnOutputs()
        {
            ProjectLocalizerProperties props = new ProjectLocalizerProperties();
            // Directory mode with subfolders finds both Program.cs files, which share a file name.
            props.InputType = ProjectLocalizerProperties.InputModes.Directory;
            props.ScanSubDirectories = true;
            props.InputDirectory = NewFolder();
            props.TemplatesDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "templates");
            Directory.CreateDirectory(Path.Combine(props.InputDirectory, "Sub"));
            File.WriteAllText(Path.Combine(props.InputDirectory, "Program.cs"), "class A { string a = \"Top\"; }\n");
            File.WriteAllText(Path.Combine(props.InputDirectory, "Sub", "Program.cs"), "class B { string b = \"Inner\"; }\n");

            ProjectLocalizer.Write(props, ProjectLocalizer.PreProcess(props));

            Assert.Contains("Program_Top;", OutputFile(props, "Program.cs"));
            Assert.Contains("Program_Inner;", OutputFile(props, Path.Combine("Sub", "Program.cs")));
            Assert.Contains("\"Top\"", OutputFile(props, Path.Combine("Localizers", "HardCodedLocalization.Program.cs")));
            // Localizer files take the subfolder as a dotted prefix, so Sub\Program.cs gets
            // HardCodedLocalization.Sub.Program.cs and the two do not overwrite each other.
            Assert.Contains("\"Inner\"", OutputFile(props, Path.Combine("Localizers", "HardCodedLocalization.Sub.Program.cs")));
        }

        [Fact]
        public void XmlLocalizerMatchesLanguagesCaseInsensitivelyAndReportsWhatIsMissing()
        {
            string dir = NewFolder();
            File.WriteAllText(Path.Combine(dir, "A.xml"),
                "<localizer><language name=\"English\"><string id=\"Hi\">Hello</string></language></localizer>");

            // The file names English while "english" is asked for, which must still match.
            XmlLocalizer localizer = new XmlLocalizer(dir, "english");

            Assert.Equal("Hello", localizer["Hi"]);
            Assert.Throws<XmlLocalizer.LocalizationEntryNotFoundException>(() => localizer["Bye"]);
            localizer.ActionOnEntryNotFound = XmlLocalizer.OnErrorActions.Ignore;
            // Ignore turns a missing id into the id in square brackets instead of an exception.
            Assert.Equal("[Bye]", localizer["Bye"]);
            // An unknown language fails already in the constructor.
            Assert.Throws<XmlLocalizer.LanguageNotFoundException>(() => new XmlLocalizer(dir, "Polish"));
        }
    }
}
