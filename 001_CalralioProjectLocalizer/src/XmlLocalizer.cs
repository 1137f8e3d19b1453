/*
 * Loads localized strings from XML files in one directory and serves them by ID. Each *.xml file
 * must have a localizer root element. Its language children carry a name attribute and hold string
 * children keyed by an id attribute. Setting Language scans every file, merges that language's
 * strings into a fresh dictionary, and swaps the dictionary in only when the language was found.
 * The indexer then looks IDs up in it. Missing languages and missing IDs are handled by the two
 * OnErrorActions settings, and Encoding controls how the files are read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

namespace Calralio.ProjectLocalizer
{
    /// <summary>
    /// Provides properties and methods used for localization.
    /// </summary>
    internal class XmlLocalizer
    {
        /// <summary>
        /// The language whose entries, gathered from every *.xml file in localizersDir, are in data.
        /// </summary>
        private string languageName;
        /// <summary>
        /// Scanned again on each Languages read and each Language set; changing it through
        /// LocalizersDir does not reload data until Language is set again.
        /// </summary>
        private string localizersDir;

        /// <summary>
        /// Starts empty, so with the one-argument constructor every lookup takes the missing-entry
        /// path until a language is loaded. The Language setter replaces this reference instead of
        /// filling it.
        /// </summary>
        private Dictionary<string, string> data = new Dictionary<string, string>();

        /// <summary>
        /// Both actions default to throwing, so the two-argument constructor throws
        /// LanguageNotFoundException when initialLanguage is absent from every file.
        /// </summary>
        private OnErrorActions actionOnEntryNotFound = OnErrorActions.ThrowException;
        private OnErrorActions actionOnLanguageNotFound = OnErrorActions.ThrowException;
        /// <summary>
        /// Used for each StreamReader opened by Languages and the Language setter; a value set
        /// after construction does not affect the load already done by the two-argument
        /// constructor.
        /// </summary>
        private Encoding encoding = Encoding.Default;

        /// <summary>
        /// Two switches handle these values. In the Language setter, Ignore and any unlisted value
        /// do nothing. In the indexer, Ignore and any unlisted value return the ID wrapped in
        /// square brackets.
        /// </summary>
        public enum OnErrorActions
        {
            ThrowException = 0,
            Ignore = 1,
            ConsoleErrorMessage = 2
        }

        /// <summary>
        /// Creates an instance of the localizer with specified localizers directory and sets the current language.
        /// </summary>
        /// <param name="localizersDir">Path to the localizers folder.</param>
        /// <param name="initialLanguage">Initial language to load.</param>
        public XmlLocalizer(string localizersDir, string initialLanguage)
        {
            this.localizersDir = localizersDir;
            // Assigned after localizersDir because the Language setter reads that directory
            // immediately.
            this.Language = initialLanguage;
        }

        /// <summary>
        /// Creates an instance of the localizer with specified localizers directory.
        /// </summary>
        /// <param name="localizersDir">Path to the localizers folder.</param>
        public XmlLocalizer(string localizersDir)
        {
            this.localizersDir = localizersDir;
        }

        /// <summary>
        /// Indicates what should be done on 'entry not found' localization errors.
        /// </summary>
        public OnErrorActions ActionOnEntryNotFound
        {
            get
            {
                return this.actionOnEntryNotFound;
            }
            set
            {
                this.actionOnEntryNotFound = value;
            }
        }

        /// <summary>
        /// Indicates what should be done on 'language not found' localization errors.
        /// </summary>
        public OnErrorActions ActionOnLanguageNotFound
        {
            get
            {
                return this.actionOnLanguageNotFound;
            }
            set
            {
                this.actionOnLanguageNotFound = value;
            }
        }

        /// <summary>
        /// Gets or sets encoding for reading localizer files.
        /// </summary>
        public Encoding Encoding
        {
            get
            {
                return this.encoding;
            }
            set
            {
                this.encoding = value;
            }
        }

        /// <summary>
        /// Gets or sets a path to the localizers folder.
        /// </summary>
        public string LocalizersDir
        {
            get
            {
                return this.localizersDir;
            }
            set
            {
                this.localizersDir = value;
            }
        }

        #region Exception classes
        /// <summary>
        /// Each exception class keeps its arguments in fields and builds Message from them on every
        /// read, passing nothing to the base constructor.
        /// </summary>
        [Serializable]
        public class LanguageNotFoundException : Exception
        {
            private string langName;

            public LanguageNotFoundException(string _langName)
            {
                this.langName = _langName;
            }

            public override string Message
            {
                get
                {
                    return "Language " + this.langName + " not found.";
                }
            }
        }

        [Serializable]
        public class LocalizerNotLoadedException : Exception
        {
            public LocalizerNotLoadedException()
            {
            }

            public override string Message
            {
                get
                {
                    return "No language is yet loaded.";
                }
            }
        }

        [Serializable]
        public class LocalizationEntryNotFoundException : Exception
        {
            private string langName, locEntry;

            public LocalizationEntryNotFoundException(string _langName, string _locEntry)
            {
                this.langName = _langName;
                this.locEntry = _locEntry;
            }

            public override string Message
            {
                get
                {
                    return "Localization entry \"" + this.locEntry + "\" not found in the language \"" + this.langName + "\".";
                }
            }
        }
        #endregion
        #region Public Fields
        /// <summary>
        /// Returns the live dictionary; after a later successful Language set, a reference obtained
        /// earlier still holds the old language's entries.
        /// </summary>
        public Dictionary<string, string> Dictionary
        {
            get
            {
                return this.data;
            }
        }

        /// <summary>
        /// Gets a list of available languages.
        /// </summary>
        public string[] Languages
        {
            get
            {
                string[] files = Directory.GetFiles(this.localizersDir, "*.xml");
                List<string> langs = new List<string>();

                for (int file = 0; file < files.Length; file++)
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, Load does not fetch external resources such as DTDs that a
                    // file references.
                    doc.XmlResolver = null;
                    using (StreamReader reader = new StreamReader(files[file], this.encoding))
                    {
                        doc.Load(reader);
                    }
                    XmlNode xl = doc["localizer"];
                    if (xl == null)
                    {
                        // One file without a localizer root aborts the whole listing, and names
                        // already gathered from earlier files are discarded.
                        throw new IOException("Invalid localizer file format: \"" + files[file] + "\". Root node must be 'localizer'.");
                    }
                    foreach (XmlNode xn in xl.ChildNodes)
                    {
                        // The duplicate check is case-sensitive, so "English" and "english" in
                        // different files both appear here, while the Language setter treats them
                        // as one language.
                        if (xn.Name == "language" &&
                                xn.Attributes["name"] != null &&
                                !langs.Contains(xn.Attributes["name"].Value)
                            )
                        {
                            langs.Add(xn.Attributes["name"].Value);
                        }
                    }
                }

                return langs.ToArray();
            }
        }

        /// <summary>
        /// Gets or sets current language.
        /// </summary>
        public string Language
        {
            get
            {
                return this.languageName;
            }
            set
            {
                string[] files = Directory.GetFiles(this.localizersDir, "*.xml");
                bool found = false;
                // Entries go into a separate dictionary so that a missing language, or an
                // IOException or XmlException partway through the files, leaves languageName and
                // data unchanged.
                Dictionary<string, string> tmpData = new Dictionary<string, string>();
                for (int file = 0; file < files.Length; file++)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    using (StreamReader reader = new StreamReader(files[file], this.encoding))
                    {
                        doc.Load(reader);
                    }
                    XmlNode xl = doc["localizer"];
                    if (xl == null)
                    {
                        throw new IOException("Invalid localizer file format: \"" + files[file] + "\". Root node must be 'localizer'.");
                    }
                    #region Read localization entries from the requested language
                    foreach (XmlNode xn in xl.ChildNodes)
                    {
                        // The name match ignores case, and every matching node is read, so a
                        // language split across several files or repeated in one file is merged.
                        if (xn.Name == "language" &&
                                xn.Attributes["name"] != null &&
                                xn.Attributes["name"].Value.ToLower() == value.ToLower()
                            )
                        {
                            // A matching language node counts as found even if it holds no string
                            // entries, which leaves data empty after the swap.
                            found = true;
                            foreach (XmlNode str in xn)
                            {
                                // The first string with a given id wins, with files taken in the
                                // order Directory.GetFiles returns them. Example: id "Ok" with
                                // text "OK" in a.xml and "Okay" in b.xml gives "OK" if a.xml comes
                                // first.
                                if (str.Name == "string" &&
                                        str.Attributes["id"] != null &&
                                        !tmpData.ContainsKey(str.Attributes["id"].Value)
                                    )
                                {
                                    tmpData.Add(str.Attributes["id"].Value, str.InnerText);
                                }
                            }
                        }
                    }
                    #endregion
                }
                if (!found)
                {
                    switch(this.actionOnLanguageNotFound)
                    {
                        case OnErrorActions.Ignore:
                        default:
                            break;

                        case OnErrorActions.ConsoleErrorMessage:
                            Console.WriteLine("LOCALIZER ERROR: Language " + value + " not found.");
                            break;

                        case OnErrorActions.ThrowException:
                            throw new LanguageNotFoundException(value);
                    }
                }
                else
                {
                    // The name is stored as the caller passed it, not as spelled in the file.
                    // Setting "ENGLISH" for a file that declares "English" makes Language return
                    // "ENGLISH".
                    this.languageName = value;
                    this.data = tmpData;
                }
            }
        }

        /// <summary>
        /// Gets a localized string for specified entry. 
        /// If the entry is not found, an exception is thrown or other error handling could be set.
        /// </summary>
        /// <param name="varName">An ID of a string.</param>
        /// <returns>String value of a localized entry.</returns>
        public string this[string varName]
        {
            get
            {
                if (!this.data.ContainsKey(varName))
                {
                    switch (actionOnEntryNotFound)
                    {
                        case OnErrorActions.ThrowException:
                            // Before any language is loaded languageName is null, so the message
                            // shows an empty language name.
                            throw new LocalizationEntryNotFoundException(this.languageName, varName);

                        case OnErrorActions.Ignore:
                            // Example: a missing ID "Title" returns "[Title]", so the gap shows in
                            // the text instead of failing.
                            return "[" + varName + "]";

                        case OnErrorActions.ConsoleErrorMessage:
                            Console.WriteLine("LOCALIZER ERROR: Localization entry \"" + varName + "\" not found in the language \"" + this.languageName + "\".");
                            return "[" + varName + "]";

                        default:
                            return "[" + varName + "]";
                    }
                }
                else
                {
                    return this.data[varName];
                }
            }
        }
        #endregion
    }
}
